using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Each value packs the table byte, the category byte and a low 16-bit column id. For example,
    /// 0x010A0007 is TargetCompound, SemiQuant, id 7.
    /// </summary>
    [Flags()]
    public enum OutlierColumns : uint
    {
        CurveFitR = 0x01030001,
        CalibConc = 0x01030002,

        CountRSD = 0x01020004,
        IstdRecoveryPercent = 0x01020005,
        BlankConcCheck = 0x01020006,


        /// <summary>
        /// The SQ checks share category 0x0A (SemiQuant) and take consecutive ids.
        /// </summary>
        BKG = 0x010A0007,
        OXIDE = 0x010A0008,
        HYDRIDE = 0x010A0009,
        DCHARGE = 0x010A000A,
        DIMER = 0x010A000B,
        ARGIDE = 0x010A000C,
        ISOTOPE = 0x010A000D,

        // QC Level
        QCLevel1 = 0x0103000E,
        QCLevel2 = 0x0103000F,
        QCLevel3 = 0x01030010,

        // Categories the worktable configuration (IcpUiConfigurations) names that no check above stands for.
        QCConc = 0x01040011,
        NAComp = 0x01030012,
        ISTDWash = 0x010A0013,

        // The checks the full-quant worktable names (IcpQuantWorktable) that no detector here defines.
        FQQualificationRatioOutlier = 0x01020014,
        NumAbsZ = 0x01020015,
        QCUnusable = 0x01040016,
        QCIstdOnly = 0x01040017,
        QCFlagged = 0x01040018,

        // The reference kinds of check that the full-quant outlier settings table (IcpFullQuantOutlier) names and
        // no detector here defines.
        AnalyteIStd_Analyte = 0x01020019,
        AnalyteIStd_IStd = 0x0102001A,
        ISTDComparison_Analyte = 0x0102001B,
        ISTDComparison_IStd = 0x0102001C,
        Precision_AnalyteConc = 0x0102001D,
        Precision_SpikedConc = 0x0102001E,
        OutlierIdentification_SpikedConc = 0x0102001F
    }
}
