/*
 * Declares the sample types as one enumeration of 38 members, and each member carries a display
 * text resource key in the shared resource assembly. The values follow declaration order, from
 * Sample as 0 to QCUnknown as 37, with no explicit values. Adding a type anywhere but at the end
 * therefore renumbers every type after it.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// サンプルタイプ
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum SampleType
    {
        /// <summary>
        /// Sample is 0, the default of an unassigned SampleType; Unknown is 25, not 0.
        /// </summary>
        [DisplayTextResource("SampleType_Sample")]             Sample,
        [DisplayTextResource("SampleType_CalBlk")]             CalBlk,
        [DisplayTextResource("SampleType_CalStd")]             CalStd,
        [DisplayTextResource("SampleType_Bkgnd")]              Bkgnd,
        [DisplayTextResource("SampleType_FQBlk")]              FQBlk,
        [DisplayTextResource("SampleType_SQBlk")]              SQBlk,
        [DisplayTextResource("SampleType_SQStd")]              SQStd,
        [DisplayTextResource("SampleType_SQISTD")]             SQISTD,
        [DisplayTextResource("SampleType_IsoStd")]             IsoStd,
        [DisplayTextResource("SampleType_DilIS")]              DilIS,
        [DisplayTextResource("SampleType_DilStd")]             DilStd,
        [DisplayTextResource("SampleType_DriftChk")]           DriftChk,
        [DisplayTextResource("SampleType_BlkVrfy")]            BlkVrfy,
        /// <summary>
        /// QC1, QC2 and QC3 are 13, 14 and 15, while QCCriteriaName.QC1 and QC2 are 0 and 1, so
        /// casting between the two enums by number does not keep the name.
        /// </summary>
        [DisplayTextResource("SampleType_QC1")]                QC1,
        [DisplayTextResource("SampleType_QC2")]                QC2,
        [DisplayTextResource("SampleType_QC3")]                QC3,
        [DisplayTextResource("SampleType_CalVrfy")]            CalVrfy,
        // Sample types the batch utilities (IcpBatchUtilities) tell standards and blanks by.
        [DisplayTextResource("SampleType_Blank")]              Blank,
        [DisplayTextResource("SampleType_Std")]                Std,
        [DisplayTextResource("SampleType_Tune")]               Tune,
        [DisplayTextResource("SampleType_ISTD")]               ISTD,
        [DisplayTextResource("SampleType_ISTD_Check")]         ISTD_Check,
        [DisplayTextResource("SampleType_GlobalISTD")]         GlobalISTD,
        [DisplayTextResource("SampleType_ReSlope")]            ReSlope,
        [DisplayTextResource("SampleType_Resolution")]         Resolution,
        [DisplayTextResource("SampleType_Unknown")]            Unknown,
        // Short names of the fixed rows of a QC configuration (IcpQCConfig QCConfigGridControl).
        [DisplayTextResource("SampleType_STDLOW")] STDLOW,
        [DisplayTextResource("SampleType_STDHIGH")] STDHIGH,
        [DisplayTextResource("SampleType_CALIBBLANK")] CALIBBLANK,
        /// <summary>
        /// CALIBBLANK (28) and CALIBBLK (29) are separate members with separate keys, as are
        /// STDBLANK (30) and STDBLK (31).
        /// </summary>
        [DisplayTextResource("SampleType_CALIBBLK")] CALIBBLK,
        [DisplayTextResource("SampleType_STDBLANK")] STDBLANK,
        [DisplayTextResource("SampleType_STDBLK")] STDBLK,
        [DisplayTextResource("SampleType_QCBlank")] QCBlank,
        [DisplayTextResource("SampleType_QCBlankSpike")] QCBlankSpike,
        [DisplayTextResource("SampleType_QCISTD")] QCISTD,
        [DisplayTextResource("SampleType_QCNormalizationStandard")] QCNormalizationStandard,
        [DisplayTextResource("SampleType_QCStandard")] QCStandard,
        [DisplayTextResource("SampleType_QCUnknown")] QCUnknown,
    };

    #endregion

}
