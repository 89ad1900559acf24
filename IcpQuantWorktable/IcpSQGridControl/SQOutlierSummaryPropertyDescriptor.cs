using System;
using System.Data;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// Batch-level column of the semi-quant grid summarising a sample's flags: the flag messages
    /// of the displayed compounds when exporting, otherwise a marker (empty text) for a sample
    /// with flags and DBNull for one without. Written from its callers (the flat and nested views,
    /// the draw filter); the full-quant grid's is OutlierSummaryPropertyDescriptor (src/).
    /// </summary>
    internal class SQOutlierSummaryPropertyDescriptor : WorktablePropertyDescriptor
    {
        internal const string ColName = "_SQOutlier_Summary_";

        private SQGridControl m_grid;

        internal SQOutlierSummaryPropertyDescriptor(SQGridControl grid)
            : base(ColName)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get { return SchemaConsts.BatchTableName; }
        }

        public override string ColumnName
        {
            get { return ColName; }
        }

        public override string GroupName
        {
            get { return SchemaConsts.BatchTableName; }
        }

        public override string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName); }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        public override object GetValue(object component)
        {
            DataRowView rowView = component as DataRowView;
            QuantitationDataSet.BatchRow batchRow = rowView == null ? null : rowView.Row as QuantitationDataSet.BatchRow;
            if (batchRow == null)
            {
                return DBNull.Value;
            }
            if (m_grid.Exporting)
            {
                StringBuilder messages = new StringBuilder();
                if (m_grid.FlagFilterManager.SummaryMatch(batchRow, m_grid.GetDisplayedCompoundKeys(), messages))
                {
                    return messages.ToString();
                }
            }
            else if (m_grid.OutlierDataManager.CacheData.ContainsKey(batchRow.SampleID)
                && m_grid.OutlierDataManager.CacheData[batchRow.SampleID])
            {
                return "";
            }
            return DBNull.Value;
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
