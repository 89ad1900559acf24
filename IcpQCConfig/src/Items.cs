namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

    #region Step group

    public enum StepGroup
    {
        Category,
        Filter,
        Main
    }

    #endregion

    #region IComboItem

    /// <summary>
    /// IComboItem
    /// </summary>
    internal interface IComboItem
    {
        string ItemValue
        {
            get;
        }

        string QCSampleColumn
        {
            get;
        }
    }
    #endregion
}
