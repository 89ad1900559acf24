/*
 * Lists the items of the report template XML as one enumeration, and each member carries a display
 * text resource key. The keys are not built from the member names: FQReportTemplate uses
 * ReportTemplateXmlItems_FQ, and SQSemiQtitativeTemplate uses
 * ReportTemplateXmlItems_SQSemiQuantitative. Renaming a member therefore leaves its display text
 * unchanged, and renaming a key means changing the resources to match.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// ReportTemplate.XMLの項目一覧
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum ReportTemplateXmlItems
    {
        //定量ごとのレポートテンプレートにどういう種類があるか
        [DisplayTextResource("ReportTemplateXmlItems_FQ")] FQReportTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_SQ")] SQReportTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_QC")] QCReportTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_IR")] IRReportTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_ID")] IDReportTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_QuantReport")] QuantReport,
        [DisplayTextResource("ReportTemplateXmlItems_QuantPDFReport")] QuantPDFReport,
        [DisplayTextResource("ReportTemplateXmlItems_QCReport")] QCReport,
        [DisplayTextResource("ReportTemplateXmlItems_CalCurveReport")] CalCurveReport,
        [DisplayTextResource("ReportTemplateXmlItems_FQBatchResult")] FQBatchResultTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_FQSampleResult")] FQSampleResultTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_SQSemiQuantitative")] SQSemiQtitativeTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_IRIsotopeRatio")] IRIsotopeRatioTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_PA")] PATemplate,
        // The analysis method table's caption column and the templates its batch report columns stand for (IcpAnalysisMethodTable).
        [DisplayTextResource("ReportTemplateXmlItems_Format")] Format,
        [DisplayTextResource("ReportTemplateXmlItems_ReportType")] ReportType,
        [DisplayTextResource("ReportTemplateXmlItems_FQCAExcelTemplate")] FQCAExcelTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_SQReportExcelTemplate")] SQReportExcelTemplate,
        [DisplayTextResource("ReportTemplateXmlItems_ISReportExcelTemplate")] ISReportExcelTemplate,
        /// <summary>
        /// IDReportExcelTemplate is 19, the last of 20 members; the trailing comma and the
        /// semicolon after the closing brace are both allowed and change nothing.
        /// </summary>
        [DisplayTextResource("ReportTemplateXmlItems_IDReportExcelTemplate")] IDReportExcelTemplate,
    };
    #endregion
}
