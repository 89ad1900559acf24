/*
 * Names each item of the timechart integration parameters XML as an enum member, tying it to a
 * display-text key looked up in the named resources assembly. Values are implicit and count up
 * from 0 in declaration order, so inserting or reordering members changes every later number.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// TimechartIntegParam.XMLの項目一覧
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum TimechartIntegParamXmlItems
    {
        /// <summary>
        /// Start and end times are separate items; their values are stored independently of each
        /// other.
        /// </summary>
        [DisplayTextResource("TimechartIntegParamXmlItems_IntegrationStartTime")]  IntegrationStartTime,
        [DisplayTextResource("TimechartIntegParamXmlItems_IntegrationEndTime")]    IntegrationEndTime,
        /// <summary>
        /// CorrectionPointsNum is 2, the first item after the start and end time pair.
        /// </summary>
        [DisplayTextResource("TimechartIntegParamXmlItems_CorrectionPointsNum")]   CorrectionPointsNum,
        [DisplayTextResource("TimechartIntegParamXmlItems_NoiseAlgorithmType")] NoiseAlgorithmType,
        [DisplayTextResource("TimechartIntegParamXmlItems_PeakBaseCorrectionFlag")] PeakBaseCorrectionFlag,
        [DisplayTextResource("TimechartIntegParamXmlItems_PeakHeightFlag")] PeakHeightFlag,
        [DisplayTextResource("TimechartIntegParamXmlItems_TimechartIntegWidth")] TimechartIntegWidth,
        [DisplayTextResource("TimechartIntegParamXmlItems_TimechartIntegOffset")] TimechartIntegOffset,
        /// <summary>
        /// PolymerBackgroundPercent is 8, the last item before the analyte list columns.
        /// </summary>
        [DisplayTextResource("TimechartIntegParamXmlItems_PolymerBackgroundPercent")] PolymerBackgroundPercent,
        // The analyte list's timechart integration columns (IcpAnalyteListTable).
        [DisplayTextResource("TimechartIntegParamXmlItems_Baseline")] Baseline,
        [DisplayTextResource("TimechartIntegParamXmlItems_Threshold")] Threshold,
        [DisplayTextResource("TimechartIntegParamXmlItems_AreaThreshold")] AreaThreshold,
        /// <summary>
        /// The short members keep their names as they stand in their resource keys; BL is 12.
        /// </summary>
        [DisplayTextResource("TimechartIntegParamXmlItems_BL")] BL,
        [DisplayTextResource("TimechartIntegParamXmlItems_SN")] SN,
        [DisplayTextResource("TimechartIntegParamXmlItems_TL")] TL,
        [DisplayTextResource("TimechartIntegParamXmlItems_CHMeanX1")] CHMeanX1,
        [DisplayTextResource("TimechartIntegParamXmlItems_CHMeanX2")] CHMeanX2,
        /// <summary>
        /// CHWindowOverlap is 17, the highest value; a member added after it leaves all earlier
        /// numbers unchanged.
        /// </summary>
        [DisplayTextResource("TimechartIntegParamXmlItems_CHWindowOverlap")] CHWindowOverlap,
    };
    #endregion
}
