namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Options of the mzData export.
    /// </summary>
    public interface IPSetMzDataExportOptions : IParameterSet
    {
    }
}
