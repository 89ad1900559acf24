namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The analysis a column of the analysis method table belongs to. None is the value for a
    /// column of no analysis.
    /// </summary>
    public enum AnalysisKey
    {
        None,
        FQ,
        QC,
        SQ,
        IR,
        ID
    }
}
