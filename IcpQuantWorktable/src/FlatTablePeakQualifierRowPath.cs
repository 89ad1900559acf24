/*
 * Finds the peak-qualifier row at a fixed position under the row that a target-qualifier row path
 * resolves, for a flat grid view. The constructor builds a path name and a group caption once,
 * from the parent path and this path's index. Compound matching, tune-step matching and caption
 * building all go straight to the parent path. GetRow asks the parent for its row, then picks the
 * child at the index.
 */
using System;
using System.Data;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class FlatTablePeakQualifierRowPath : FlatTableRowPath
    {
        private FlatTableTargetQualifierRowPath m_targetQualifierRowPath;
        private Int32 m_index;

        private String m_groupCaption;
        private String m_rowPathName;

        internal FlatTablePeakQualifierRowPath(FlatView view, FlatTableTargetQualifierRowPath targetQualifierRowPath, String groupCaptionBase, Int32 index) : base(view)
        {
            m_targetQualifierRowPath = targetQualifierRowPath;
            m_index = index;

            // A parent path name P with index 2 gives P/PeakQualifier2. GroupName and RowPathName
            // both return this same string.
            m_rowPathName = m_targetQualifierRowPath.RowPathName +
                "/PeakQualifier" + m_index;

            StringBuilder builder = new StringBuilder(
                GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkTargetQualifierPeakQualifier));
            // The caption is computed once here and cached, so later changes to the parent's
            // caption do not show in GroupCaption.
            this.BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();
        }

        internal void BuildGroupCaption(StringBuilder builder)
        {
            m_targetQualifierRowPath.BuildGroupCaption(builder);
        }

        internal override FlatTableRowPath Parent
        {
            get { return m_targetQualifierRowPath; }
        }

        internal override String BandName
        {
            get { return SchemaConsts.RelationFkTargetQualifierPeakQualifier; }
        }

        internal override String GroupName { get { return m_rowPathName; } }

        internal override String GroupCaption { get { return m_groupCaption; } }

        internal override String RowPathName { get { return m_rowPathName; } }

        internal override Boolean IsCompoundRelated(CompoundKey key)
        {
            return m_targetQualifierRowPath.IsCompoundRelated(key);
        }

        internal override Boolean MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return m_targetQualifierRowPath.MatchesTuneStep(tsfi);
        }

        internal override Object GetRow(DataRowView rowView)
        {
            // Returns null, not NotFoundValue, while the view reports suspended list-changed
            // events, so callers can tell an in-progress change from a missing row.
            if (m_view.SuspendListChangedEvent == true)
            {
                return null;
            }

            QuantitationDataSet.TargetQualifierRow parent = m_targetQualifierRowPath.GetRow(rowView) as QuantitationDataSet.TargetQualifierRow;

            if (parent != null)
            {
                DataRow[] childRows = parent.GetPeakQualifierRows();
                // With two peak-qualifier rows, index 2 or higher falls through to NotFoundValue.
                // A parent that is not a TargetQualifierRow does the same.
                if (m_index < childRows.Length)
                {
                    return childRows[m_index];
                }
            }

            return Grid.NotFoundValue.Instance;
        }
    }
}
