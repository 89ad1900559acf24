namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The fixed choices of a report template cell's drop-down besides a template file.
    /// </summary>
    internal enum TemplateComboItem
    {
        None,
        QuickFQBatchReport,
        Browse
    }
}
