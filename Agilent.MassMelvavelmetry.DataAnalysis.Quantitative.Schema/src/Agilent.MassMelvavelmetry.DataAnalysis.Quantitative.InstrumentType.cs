namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Unspecified is listed first, so it is the value a new or cleared field gets by default.
    /// </summary>
    public enum InstrumentType
    {
        Unspecified, //Not set
        QQQ, // TripleQuad or "Regular Quad" in CDS
        GCMS,
        QTOF,
        TOF,
        CCC
    }
}
