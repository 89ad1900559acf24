namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// The table view mode, which determines the table style to display.
	/// </summary>
    public enum QCTableViewMode
	{
        /// <summary>
        /// Names are used as spelled, and other code compares against QCSmaple.
        /// </summary>
        QCSmaple,
		QCAnalyte,
        QCISTD,
        QCAction,
        QCSampleFlag
    }

    internal enum TemplateComboItem
    {
        None,
        Browse
    }
}
