/*
 * Declares the enumerations for QC categories, QC pass and fail, quantitation mode, RT recognition
 * window units, reference values, criteria names and criteria components. Each type names the same
 * resource assembly, and each member carries a DisplayTextResource key, so its display text is
 * looked up by that key and not taken from the member name. No member sets an explicit value, so
 * each enum numbers its members from 0 in declaration order. Inserting or reordering a member
 * changes the number of every member after it.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region  Enumerations

    /// <summary>
    /// QC カテゴリ種別
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum QCCategory
    {
        /// <summary>
        /// Sample is 0, so it is the default of a QCCategory that is never assigned; None, further
        /// down, is 12, not 0.
        /// </summary>
        [DisplayTextResource("QCCategory_Sample")]             Sample,
        [DisplayTextResource("QCCategory_Blank")]               Blank,
        [DisplayTextResource("QCCategory_Calib")]               Calib,
        [DisplayTextResource("QCCategory_CalibCheck")]          CalibCheck,
        [DisplayTextResource("QCCategory_Spike")]               Spike,
        [DisplayTextResource("QCCategory_Duplicate")]           Duplicate,
        [DisplayTextResource("QCCategory_Dilution")]            Dilution,
        [DisplayTextResource("QCCategory_ISTD")]                ISTD,
        [DisplayTextResource("QCCategory_DilStd")]              DilStd,
        [DisplayTextResource("QCCategory_Background")]          Background,
        [DisplayTextResource("QCCategory_SQCalib")]             SQCalib,
        [DisplayTextResource("QCCategory_IsoCalib")]            IsoCalib,
        // The category of a sample type that has none (IcpBatchUtilities).
        [DisplayTextResource("QCCategory_None")]                None,
        // The categories the QC configuration editor (IcpQCConfig) counts and sets apart.
        [DisplayTextResource("QCCategory_QC")] QC,
        [DisplayTextResource("QCCategory_STANDARD")] STANDARD,
        [DisplayTextResource("QCCategory_CHECKSTD")] CHECKSTD,
        [DisplayTextResource("QCCategory_CHECKSAMPLE")] CHECKSAMPLE,
        /// <summary>
        /// SAMPLE (17) and Sample (0) are separate members that differ only in case, so choosing
        /// between them by name needs a case-sensitive comparison.
        /// </summary>
        [DisplayTextResource("QCCategory_SAMPLE")] SAMPLE,
        [DisplayTextResource("QCCategory_ICV")] ICV,
        [DisplayTextResource("QCCategory_ICB")] ICB,
        [DisplayTextResource("QCCategory_CCV")] CCV,
        /// <summary>
        /// Ending with CCB, the enum has 22 members valued 0 through 21.
        /// </summary>
        [DisplayTextResource("QCCategory_CCB")] CCB
    }

    /// <summary>
    /// 定性パス判定種別
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum QCResultPassFail
    {
        /// <summary>
        /// Pass is 0, so a QCResultPassFail left at its default reads as Pass rather than Fail.
        /// </summary>
        [DisplayTextResource("QCResultPassFail_Pass")]          Pass,
        [DisplayTextResource("QCResultPassFail_Fail")]          Fail
    }

    /// <summary>
    /// 定定量モード
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum QuantitationMode
    {
        /// <summary>
        /// Area is 0 and Height is 1, so Area is the default of an unassigned QuantitationMode.
        /// </summary>
        [DisplayTextResource("QuantitationMode_Area")]          Area,
        [DisplayTextResource("QuantitationMode_Height")]        Height
    }

    /// <summary>
    /// 保持時間認識幅単位
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum RTRecognitionWindowUnits
    {
        /// <summary>
        /// Minutes (0) is the default, Percent is 1 and Seconds is 2, so a stored number maps back
        /// to a unit only through this order.
        /// </summary>
        [DisplayTextResource("RTRecognitionWindowUnits_Minutes")]          Minutes,
        [DisplayTextResource("RTRecognitionWindowUnits_Percent")]          Percent,
        [DisplayTextResource("RTRecognitionWindowUnits_Seconds")]          Seconds
    }

    /// <summary>
    /// 基準値種別
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum RefValue
    {
        /// <summary>
        /// None is 0, so an unassigned RefValue is None; the members from None to
        /// ReferenceSampleConc run 0 to 9.
        /// </summary>
        [DisplayTextResource("RefValue_None")]                     None,
        [DisplayTextResource("RefValue_ExpectedValue")]            ExpectedValue,
        [DisplayTextResource("RefValue_LDR")]                      LDR,
        [DisplayTextResource("RefValue_CalibrationRange")]         CalibrationRange,
        [DisplayTextResource("RefValue_DL")]                       DL,
        [DisplayTextResource("RefValue_IDL")]                      IDL,
        [DisplayTextResource("RefValue_MDL")]                      MDL,
        [DisplayTextResource("RefValue_CRDL")]                     CRDL,
        [DisplayTextResource("RefValue_PrepBlankConc")]            PrepBlankConc,
        [DisplayTextResource("RefValue_ReferenceSampleConc")]      ReferenceSampleConc,
        // Named expected values shared between sample types (IcpBatchUtilities QCDataSetWrapper).
        [DisplayTextResource("RefValue_Blank")]                    Blank,
        [DisplayTextResource("RefValue_Uncalibrated")]             Uncalibrated,
        [DisplayTextResource("RefValue_Spike1")]                   Spike1,
        [DisplayTextResource("RefValue_Spike2_Mass_ng_L")]         Spike2_Mass_ng_L,
        [DisplayTextResource("RefValue_Spike2_ppm")]               Spike2_ppm,
        [DisplayTextResource("RefValue_DACalcB")] DACalcB,
        [DisplayTextResource("RefValue_ISTDConc")] ISTDConc,
        [DisplayTextResource("RefValue_ISTDECPS")] ISTDECPS,
        [DisplayTextResource("RefValue_ISTDICPS")] ISTDICPS,
        [DisplayTextResource("RefValue_ISTDIntegrated")] ISTDIntegrated,
        [DisplayTextResource("RefValue_ISTDRCPS")] ISTDRCPS,
        // Reference values of the QC criteria lists (IcpQCConfig RefValueListBuilder).
        [DisplayTextResource("RefValue_Unspecified")] Unspecified,
        [DisplayTextResource("RefValue_EightyPer")] EightyPer,
        [DisplayTextResource("RefValue_NinetyPer")] NinetyPer,
        [DisplayTextResource("RefValue_HundredTenPer")] HundredTenPer,
        [DisplayTextResource("RefValue_HundredTwentyPer")] HundredTwentyPer,
        [DisplayTextResource("RefValue_TenTimes")] TenTimes,
        [DisplayTextResource("RefValue_TwentyTimes")] TwentyTimes,
        [DisplayTextResource("RefValue_ObsSud")] ObsSud,
        /// <summary>
        /// CPSRecovery is the last member, 29; C# allows the trailing comma after it, and the comma
        /// adds no member.
        /// </summary>
        [DisplayTextResource("RefValue_CPSRecovery")] CPSRecovery,
    }

    /// <summary>
    /// クライテリア名
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum QCCriteriaName
    {
        /// <summary>
        /// QC1, QC2 and ISTD are 0, 1 and 2, while QCCategory.ISTD is 7, so casting between the two
        /// enums by number does not keep the name.
        /// </summary>
        [DisplayTextResource("QCCriteriaName_QC1")]           QC1,
        [DisplayTextResource("QCCriteriaName_QC2")]           QC2,
        [DisplayTextResource("QCCriteriaName_ISTD")]          ISTD
    }

    /// <summary>
    /// クライテリア成分名
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum QCCriteriaComponents
    {
        /// <summary>
        /// LowerLimit is 0 and UpperLimit is 1; LocalConc and BlankConc follow as 2 and 3.
        /// </summary>
        [DisplayTextResource("QCCriteriaComponents_LowerLimit")]           LowerLimit,
        [DisplayTextResource("QCCriteriaComponents_UpperLimit")]           UpperLimit,
        // The terms of a criterion's formula that the QC parameters table shows (IcpQCParameters).
        [DisplayTextResource("QCCriteriaComponents_LocalConc")]            LocalConc,
        [DisplayTextResource("QCCriteriaComponents_BlankConc")]            BlankConc
    }

    #endregion

}
