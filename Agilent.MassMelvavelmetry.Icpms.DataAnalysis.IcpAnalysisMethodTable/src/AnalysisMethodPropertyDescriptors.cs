namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;

    using Agilent.MassMelvavelmetry.Icpms;
    using Agilent.MassMelvavelmetry.Utilities;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    /// <summary>
    /// A column of the analysis method grids that is not a column of the batch table: its value
    /// comes from the batch-wide method row the row path finds. Edits go through the grid's
    /// commands, never through the descriptor.
    /// </summary>
    internal abstract class AnalysisMethodItemPropertyDescriptor : AnalysisMethodTablePropertyDescriptor
    {
        private AnalysisMethodRowPath m_rowPath;
        private string m_itemName;

        internal AnalysisMethodItemPropertyDescriptor(AnalysisMethodRowPath rowPath, string itemName)
            : base(itemName, null)
        {
            m_rowPath = rowPath;
            m_itemName = itemName;
        }

        internal AnalysisMethodRowPath RowPath { get { return m_rowPath; } }
        internal override string BandName { get { return m_rowPath.BandName; } }
        internal override string ColumnName { get { return m_itemName; } }
        internal override string GroupName { get { return m_rowPath.GroupName; } }
        internal override string GroupCaption { get { return m_rowPath.GroupCaption; } }

        public override Type ComponentType { get { return typeof(DataRowView); } }
        public override Type PropertyType { get { return typeof(string); } }
        public override bool IsReadOnly { get { return false; } }
        public override bool CanResetValue(object component) { return false; }
        public override bool ShouldSerializeValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) { }

        protected Quantitative.QuantitationDataSet.BatchRow GetBatchRow(object component)
        {
            return m_rowPath.GetRow(component as DataRowView) as Quantitative.QuantitationDataSet.BatchRow;
        }

        /// <summary>The item of the method XML that the batch row holds in the column, or an empty string.</summary>
        internal static string GetXmlItem(Quantitative.QuantitationDataSet.BatchRow batchRow, string columnName, string itemName)
        {
            if (batchRow == null || batchRow.IsNull(columnName))
            {
                return string.Empty;
            }
            string xml = Convert.ToString(batchRow[columnName]);
            if (string.IsNullOrEmpty(xml))
            {
                return string.Empty;
            }
            Dictionary<string, string> items = XmlUtil.ParseXMLMethodItem(xml);
            string value;
            return (items.TryGetValue(itemName, out value) && value != null) ? value : string.Empty;
        }
    }

    /// <summary>
    /// A check box of an analysis the method enables (an EnabledAnalysisMethods XML item).
    /// </summary>
    internal class EnabledAnalysisMethodsPropertyDescriptor : AnalysisMethodItemPropertyDescriptor
    {
        internal EnabledAnalysisMethodsPropertyDescriptor(AnalysisMethodRowPath rowPath, string itemName)
            : base(rowPath, itemName)
        {
        }

        public override Type PropertyType { get { return typeof(bool); } }

        public override object GetValue(object component)
        {
            bool value;
            return bool.TryParse(GetXmlItem(GetBatchRow(component), Batch.EnabledAnalysisMethods, ColumnName), out value) && value;
        }
    }

    /// <summary>
    /// The report template file of one analysis (a ReportTemplateFiles XML item): the cell shows
    /// the file name, the tooltip the whole path.
    /// </summary>
    internal class ReportTemplateFieldsPropertyDescriptor : AnalysisMethodItemPropertyDescriptor
    {
        internal ReportTemplateFieldsPropertyDescriptor(AnalysisMethodRowPath rowPath, string itemName)
            : base(rowPath, itemName)
        {
        }

        internal static string GetData(Quantitative.QuantitationDataSet.BatchRow batchRow, string itemName)
        {
            return GetXmlItem(batchRow, Batch.ReportTemplateFiles, itemName);
        }

        public override object GetValue(object component)
        {
            string path = GetData(GetBatchRow(component), ColumnName);
            return string.IsNullOrEmpty(path) ? Properties.Resources.CellText_NoFile : Path.GetFileName(path);
        }
    }

    /// <summary>
    /// The batch report template file of one analysis (a BatchReportTemplateFiles XML item); the
    /// full quant one shows the quick batch report when the method asks for it.
    /// </summary>
    internal class BatchReportTemplateFieldsPropertyDescriptor : AnalysisMethodItemPropertyDescriptor
    {
        internal BatchReportTemplateFieldsPropertyDescriptor(AnalysisMethodRowPath rowPath, string itemName)
            : base(rowPath, itemName)
        {
        }

        internal static string GetData(Quantitative.QuantitationDataSet.BatchRow batchRow, string itemName)
        {
            return GetXmlItem(batchRow, Batch.BatchReportTemplateFiles, itemName);
        }

        public override object GetValue(object component)
        {
            Quantitative.QuantitationDataSet.BatchRow batchRow = GetBatchRow(component);
            if (batchRow != null && ColumnName == BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString() &&
                !batchRow.IsNull(Batch.QuickFQBatchReport) && Convert.ToBoolean(batchRow[Batch.QuickFQBatchReport]))
            {
                return Properties.Resources.CellText_QuickBqtchReport;
            }
            string path = GetData(batchRow, ColumnName);
            return string.IsNullOrEmpty(path) ? Properties.Resources.CellText_NoFile : Path.GetFileName(path);
        }
    }

    /// <summary>
    /// The caption column ("Format") at the head of each analysis method grid: read-only, it shows
    /// the caption of the grid's column group.
    /// </summary>
    internal class CaptionAnalysisMethodPropertyDescriptor : AnalysisMethodItemPropertyDescriptor
    {
        internal CaptionAnalysisMethodPropertyDescriptor(AnalysisMethodRowPath rowPath)
            : base(rowPath, BatchReportTemplateXmlItems.Format.ToString())
        {
        }

        public override bool IsReadOnly { get { return true; } }

        public override object GetValue(object component)
        {
            return RowPath.GroupCaption;
        }
    }

    /// <summary>
    /// An empty read-only column that keeps the analysis method grid as wide as its neighbours.
    /// </summary>
    internal class DummyPropertyDescriptor : AnalysisMethodItemPropertyDescriptor
    {
        internal DummyPropertyDescriptor(AnalysisMethodRowPath rowPath)
            : base(rowPath, "Dummy")
        {
        }

        public override bool IsReadOnly { get { return true; } }

        public override object GetValue(object component)
        {
            return string.Empty;
        }
    }
}
