/*
 * Describes how to get from one batch row of a flat grid to the data row that a group of columns
 * reads. That row is the batch row itself, the target compound row for one compound key, or a row
 * reached from that compound row: the peak for a replicate, the primary hit peak, the internal
 * standard compound row, or the n-th qualifier. Child paths keep their parent target compound path
 * and call its GetRow first. This means the compound lookup, and the index it caches, are shared
 * by every child of that compound. Each path supplies the band name, group name and caption used
 * to group columns. Compound and tune step matching are passed on to the parent. GetRow returns a
 * DataRow, null while the view holds back list changes, or the NotFoundValue or DuplicatedValue
 * marker.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base of all row paths. m_view is read in GetRow to skip work while the view suspends list
    /// change events or runs a command.
    /// </summary>
    internal abstract class FlatTableRowPath
    {
        internal FlatView m_view;

        internal FlatTableRowPath(FlatView view)
        {
            m_view = view;
        }
        internal abstract string BandName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
        internal abstract string RowPathName { get; }
        /// <summary>
        /// Top-level paths have no parent. Paths built on a target compound path return that path
        /// here.
        /// </summary>
        internal virtual FlatTableRowPath Parent
        {
            get { return null; }
        }
        /// <summary>
        /// Paths that are not tied to one compound return the default key.
        /// </summary>
        internal virtual CompoundKey CompoundKey
        {
            get { return default(CompoundKey); }
        }
        internal abstract bool IsCompoundRelated(CompoundKey key);
        internal abstract bool MatchesTuneStep(TuneStepFilterInfo tsfi);
        /// <summary>
        /// Maps a grid row view to the row the columns read, or to a marker object when there is no
        /// single such row.
        /// </summary>
        internal abstract object GetRow(DataRowView rowView);
    }

    internal class FlatTableSampleRowPath : FlatTableRowPath
    {
        private string m_groupCaption;

        internal FlatTableSampleRowPath(FlatView view) : base(view)
        {
            // The caption is read once from the grid configuration when the path is built.
            m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
        }
        internal override string BandName
        {
            get { return SchemaConsts.BatchTableName; }
        }
        internal override string GroupName
        {
            get { return SchemaConsts.BatchTableName; }
        }
        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return false;
        }
        /// <summary>
        /// Batch columns belong to no compound, so both compound and tune step matching report
        /// false.
        /// </summary>
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return false;
        }
        internal override string RowPathName
        {
            // The batch path has no name suffix, unlike the compound paths built on
            // RowPathNameCreater.
            get { return string.Empty; }
        }
        internal override object GetRow(DataRowView rowView)
        {
            try
            {
                DataRow row = rowView.Row;
                // Reading values of a deleted row throws, so deleted and detached rows give null
                // instead of a row.
                if (DataRowState.Deleted != row.RowState && DataRowState.Detached != row.RowState)
                {
                    return row;
                }
            }
#pragma warning disable 168
            catch (Exception ex)
#pragma warning restore 168
            {
                // Any failure is traced and the method falls through to return null.
                Trace.WriteLineIf(ts.TraceError, ex.Message, "[Error] FlatTableSampleRowPath");
            }
            return null;
        }
    }

    internal class FlatTableTargetCompoundRowPath : FlatTableRowPath
    {
        protected CompoundKey m_compoundKey;
        protected string m_rowPathName;
        protected string m_groupCaption;
        /// <summary>
        /// For example, tune step 2, compound "Fe" and MZ 56 give "TargetCompound[2:Fe:56]". This
        /// serves as both the group name and the row path name.
        /// </summary>
        private const string ColumnKeyFormat = "TargetCompound[{0}:{1}:{2}]";
        private bool m_isISTDRowPath;
        /// <summary>
        /// Index in the batch row's compound rows where the key last matched. It starts at 0 and is
        /// the centre of the next search.
        /// </summary>
        private int m_cachedCompoundIndex;

        internal FlatTableTargetCompoundRowPath(FlatView view, CompoundKey compoundKey) : base(view)
        {
            m_isISTDRowPath = false;
            m_compoundKey = compoundKey;
            m_rowPathName = RowPathNameCreater(m_compoundKey);
            m_groupCaption = compoundKey.ToString();
        }
        /// <summary>
        /// isISTDRowPath only changes which band name the path reports.
        /// </summary>
        internal FlatTableTargetCompoundRowPath(FlatView view, CompoundKey compoundKey, bool isISTDRowPath) : base(view)
        {
            m_isISTDRowPath = isISTDRowPath;
            m_compoundKey = compoundKey;
            m_rowPathName = RowPathNameCreater(m_compoundKey);
            m_groupCaption = compoundKey.ToString();
        }

        internal static string RowPathNameCreater(CompoundKey ck)
        {
            return string.Format(ColumnKeyFormat, ck.TuneStep, ck.CompoundName, ck.MZ);
        }

        /// <summary>
        /// Fills the compound placeholders of a caption template in place. For example,
        /// "$(CompoundName) $(MZ)" becomes "Fe 56". Child paths call this to reuse the compound
        /// part of their captions.
        /// </summary>
        internal void BuildGroupCaption(StringBuilder builder)
        {
            builder.Replace("$(TuneStep)", m_compoundKey.TuneStep.ToString());
            builder.Replace("$(CompoundName)", m_compoundKey.CompoundName);
            builder.Replace("$(MZ)", m_compoundKey.MZ.ToString());
        }

        internal override CompoundKey CompoundKey
        {
            get { return m_compoundKey; }
        }
        internal override string BandName
        {
            get
            {
                // The band name depends on whether the path was built as an internal standard
                // path.
                if (!m_isISTDRowPath)
                {
                    return SchemaConsts.RelationFkBatchTargetCompound;
                }
                else
                {
                    return SchemaConsts.RelationTargetCompoundISTDCompoundID;
                }
            }
        }
        internal override string GroupName
        {
            get { return m_rowPathName; }
        }
        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }
        internal override string RowPathName
        {
            get { return m_rowPathName; }
        }
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return m_compoundKey.Equals(key);
        }
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return tsfi.Matches(m_compoundKey);
        }
        internal override object GetRow(DataRowView rowView)
        {
            // While list change events are suspended, no lookup is made and null is returned.
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }
            if (m_view.IsCommandRunning)
            {
                Trace.WriteLineIf(ts.TraceInfo, "IsCommandRunning", "[Info] FlatTableTargetCompoundRowPath");
                return null;
            }

            QuantitationDataSet.TargetCompoundRow row = null;
            try
            {
                QuantitationDataSet.BatchRow batchRow = rowView.Row as QuantitationDataSet.BatchRow;
                QuantitationDataSet.TargetCompoundRow[] compoundRows = batchRow.GetTargetCompoundRows();
                // A batch row with no compounds gives NotFoundValue.
                if (0 == compoundRows.Length)
                {
                    return NotFoundValue.Instance;
                }
                // The search moves outward from the cached index, testing one row to the left and
                // one to the right on each pass. The left start is clamped so that a list that has
                // since shrunk still works. With a cached index of 3 and 5 rows, the order is 3,
                // 4, 2, 1, 0. Every row is visited exactly once, so a second match anywhere is
                // still found.
                int prevIndex = Math.Min(m_cachedCompoundIndex, compoundRows.Length - 1);
                int nextIndex = m_cachedCompoundIndex + 1;
                while (0 <= prevIndex || nextIndex < compoundRows.Length)
                {
                    //compound index左
                    if (0 <= prevIndex && m_compoundKey.Matches(compoundRows[prevIndex]))
                    {
                        // A second matching row makes the key ambiguous. DuplicatedValue is
                        // returned, and the index of the first match stays cached.
                        if (null != row)
                        {
                            return DuplicatedValue.Instance;
                        }
                        else
                        {
                            row = compoundRows[prevIndex];
                            m_cachedCompoundIndex = prevIndex;
                        }
                    }
                    //compound index右
                    if (nextIndex < compoundRows.Length && m_compoundKey.Matches(compoundRows[nextIndex]))
                    {
                        if (null != row)
                        {
                            return DuplicatedValue.Instance;
                        }
                        else
                        {
                            row = compoundRows[nextIndex];
                            m_cachedCompoundIndex = nextIndex;
                        }
                    }
                    prevIndex--;
                    nextIndex++;
                }
            }
#pragma warning disable 168
            catch (Exception ex)
#pragma warning restore 168
            {
                // A failure, for example a row view that does not hold a BatchRow, is traced. The
                // path then reports NotFoundValue unless a row was already taken.
                Trace.WriteLineIf(ts.TraceError, ex.Message, "[Error] FlatTableTargetCompoundRowPath");
            }
            if (null == row)
            {
                return NotFoundValue.Instance;
            }
            return row;
        }
    }

    /// <summary>
    /// Resolves the peak row of one replicate of the parent compound. The replicate number is used
    /// as the peak ID.
    /// </summary>
    internal class FlatTableAnalyteReplicateRowPath : FlatTableRowPath
    {
        private FlatTableTargetCompoundRowPath m_targetCompoundRowPath;
        protected string m_groupCaption;
        private string m_rowPathName;
        private short m_peakID;

        internal FlatTableAnalyteReplicateRowPath(FlatView view, FlatTableTargetCompoundRowPath targetCompoundRowPath,
                    short replicateCount) : base(view)
        {
            m_targetCompoundRowPath = targetCompoundRowPath;
            // For example, parent "TargetCompound[2:Fe:56]" and replicate 3 give
            // "TargetCompound[2:Fe:56]_Rep3".
            m_rowPathName = m_targetCompoundRowPath.RowPathName + "_Rep" + replicateCount.ToString();
            m_peakID = replicateCount;

            // The caption comes from a resource template whose $(GroupCap) is replaced by the
            // parent's caption.
            StringBuilder builder = new StringBuilder(Resources.RepGroupCaptionFormat);
            BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();
        }

        internal void BuildGroupCaption(StringBuilder builder)
        {
            builder.Replace("$(GroupCap)", m_targetCompoundRowPath.GroupCaption);
        }

        internal override FlatTableRowPath Parent
        {
            get { return m_targetCompoundRowPath; }
        }
        internal override string BandName
        {
            get { return SchemaConsts.RelationFkTargetCompoundPeak; }
        }
        internal override string GroupName
        {
            // Every replicate of the same compound shares this group name, while RowPathName
            // differs for each replicate.
            get { return m_targetCompoundRowPath.RowPathName + "/Replicate"; }
        }
        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }
        internal override string RowPathName
        {
            get { return m_rowPathName; }
        }
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return m_targetCompoundRowPath.IsCompoundRelated(key);
        }
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return m_targetCompoundRowPath.MatchesTuneStep(tsfi);
        }
        internal short Replicate
        {
            get { return m_peakID; }
        }
        internal override object GetRow(DataRowView rowView)
        {
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }
            if (m_view.IsCommandRunning)
            {
                return null;
            }

            try
            {
                // Markers or null from the parent fail the cast, so they end in NotFoundValue.
                QuantitationDataSet.TargetCompoundRow targetRow = m_targetCompoundRowPath.GetRow(rowView)
                    as QuantitationDataSet.TargetCompoundRow;
                if (null != targetRow)
                {
                    QuantitationDataSet dataSet = (targetRow.Table.DataSet) as QuantitationDataSet;
                    // The peak is found by the compound row's batch, sample and compound IDs plus
                    // the replicate number.
                    QuantitationDataSet.PeakRow peakRow = dataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                        targetRow.BatchID, targetRow.SampleID, targetRow.CompoundID, m_peakID);
                    if (null != peakRow)
                    {
                        return peakRow;
                    }
                }
            }
#pragma warning disable 168
            catch (Exception)
#pragma warning restore 168
            {
            }
            // A missing peak, a missing compound row and any exception all give NotFoundValue.
            return NotFoundValue.Instance;
        }
    }

    internal class FlatTablePrimaryHitPeakRowPath : FlatTableRowPath
    {
        private FlatTableTargetCompoundRowPath m_targetCompoundRowPath;
        protected string m_groupCaption;
        private string m_rowPathName;

        internal FlatTablePrimaryHitPeakRowPath(FlatView view,
            FlatTableTargetCompoundRowPath targetCompoundRowPath, string groupCaptionBase)
            : base(view)
        {
            m_targetCompoundRowPath = targetCompoundRowPath;
            m_rowPathName = m_targetCompoundRowPath.RowPathName + "/PrimaryHitPeak";

            // The caption template of the target compound peak relation is filled with the parent
            // compound's placeholders.
            StringBuilder builder = new StringBuilder(
                GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkTargetCompoundPeak));
            BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();
        }

        internal void BuildGroupCaption(StringBuilder builder)
        {
            m_targetCompoundRowPath.BuildGroupCaption(builder);
        }

        internal override FlatTableRowPath Parent
        {
            get { return m_targetCompoundRowPath; }
        }
        internal override string BandName
        {
            get { return SchemaConsts.RelationFkTargetCompoundPeak; }
        }
        internal override string GroupName
        {
            get { return m_rowPathName; }
        }
        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }
        internal override string RowPathName
        {
            get { return m_rowPathName; }
        }
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return m_targetCompoundRowPath.IsCompoundRelated(key);
        }
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return m_targetCompoundRowPath.MatchesTuneStep(tsfi);
        }
        internal override object GetRow(DataRowView rowView)
        {
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }

            object rowObj = m_targetCompoundRowPath.GetRow(rowView);
            QuantitationDataSet.TargetCompoundRow targetRow = rowObj as QuantitationDataSet.TargetCompoundRow;
            if (null != targetRow)
            {
                // The null test and the read of PrimaryHitPeakID are done under the row's lock
                // object, so code holding the same lock cannot change the ID between them.
                lock (targetRow.PrimaryHitPeakIDLockObj)
                {
                    if (!targetRow.IsPrimaryHitPeakIDNull())
                    {
                        QuantitationDataSet dataSet = (targetRow.Table.DataSet) as QuantitationDataSet;
                        DataRow row = dataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
                            targetRow.BatchID, targetRow.SampleID, targetRow.CompoundID, targetRow.PrimaryHitPeakID);
                        if (null != row)
                        {
                            return row;
                        }
                    }
                }
            }
            return NotFoundValue.Instance;
        }
    }

    /// <summary>
    /// Reuses the target compound path for its key and caption helper, but its row is the internal
    /// standard compound named by the parent's compound row. The compound passed in is that
    /// standard's key. Caption placeholders therefore show the standard, while compound and tune
    /// step matching follow the parent.
    /// </summary>
    internal class FlatTableISTDCompoundRowPath : FlatTableTargetCompoundRowPath
    {
        private FlatTableTargetCompoundRowPath m_targetCompoundRowPath;
        protected CompoundKey m_istdCompoundKey;

        internal FlatTableISTDCompoundRowPath(FlatView view,
            FlatTableTargetCompoundRowPath targetCompoundRowPath, CompoundKey compoundKey) : base(view, compoundKey)
        {
            m_targetCompoundRowPath = targetCompoundRowPath;
            // Replaces the name set by the base constructor. The inherited GroupName returns this
            // field, so it changes too, for example to "TargetCompound[2:Fe:56]/ISTDCompound".
            m_rowPathName = m_targetCompoundRowPath.RowPathName + "/ISTDCompound";

            StringBuilder builder = new StringBuilder(
                GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationTargetCompoundISTDCompoundID));
            // The inherited BuildGroupCaption fills the placeholders from this path's own key,
            // which is the internal standard's key.
            BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();

            m_istdCompoundKey = compoundKey;
        }

        internal override FlatTableRowPath Parent
        {
            get { return m_targetCompoundRowPath; }
        }
        internal override string BandName
        {
            get { return SchemaConsts.RelationTargetCompoundISTDCompoundID; }
        }
        internal override string RowPathName
        {
            get { return m_rowPathName; }
        }
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return m_targetCompoundRowPath.IsCompoundRelated(key);
        }
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return m_targetCompoundRowPath.MatchesTuneStep(tsfi);
        }
        internal override object GetRow(DataRowView rowView)
        {
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }
            //targetrow 에서 istdrow 뽑는다.
            try
            {
                object rowObj = m_targetCompoundRowPath.GetRow(rowView);
                QuantitationDataSet.TargetCompoundRow targetRow = rowObj as QuantitationDataSet.TargetCompoundRow;
                if (null != targetRow)
                {
                    // ISTDCompoundID names a compound in the same batch and sample as the target
                    // row.
                    if (!targetRow.IsISTDCompoundIDNull())
                    {
                        QuantitationDataSet dataSet = (targetRow.Table.DataSet) as QuantitationDataSet;
                        DataRow row = dataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                            targetRow.BatchID, targetRow.SampleID, targetRow.ISTDCompoundID);
                        if (null != row)
                        {
                            return row;
                        }
                    }
                }
            }
#pragma warning disable 168
            catch (Exception ex)
#pragma warning restore 168
            {
                Trace.WriteLineIf(ts.TraceError, ex.Message, "[Error] FlatTableISTDCompoundRowPath");
            }
            return NotFoundValue.Instance;
        }
    }

    /// <summary>
    /// Its parent is an internal standard path, so the inherited GetRow first resolves the
    /// standard's compound row and then that row's primary hit peak.
    /// </summary>
    internal class FlatTableISTDCompoundPrimaryHitPeakRowPath : FlatTablePrimaryHitPeakRowPath
    {
        internal FlatTableISTDCompoundPrimaryHitPeakRowPath(FlatView view,
            FlatTableISTDCompoundRowPath istdCompoundRowPath, string groupCaptionBase)
            : base(view, istdCompoundRowPath, groupCaptionBase)
        {
            // This replaces the caption that the base constructor built from the target compound
            // peak template.
            StringBuilder builder = new StringBuilder(GridConfiguration.GetColumnGroupCaption(Peak.RelationISTDCompoundPeak));
            BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();
        }
        internal override string BandName
        {
            get { return Peak.RelationISTDCompoundPeak; }
        }
    }

    /// <summary>
    /// Resolves the qualifier at a fixed position among the compound's qualifier rows. The MZ given
    /// is used only in the caption.
    /// </summary>
    internal class FlatTableTargetQualifierRowPath : FlatTableRowPath
    {
        private FlatTableTargetCompoundRowPath m_targetCompoundRowPath;
        private string m_groupCaption;
        private string m_rowPathName;
        private int m_index;
        private double m_mz;

        /// <summary>
        /// The number format of the qualifier MZ column, shared by all instances and used to write
        /// $(mz) in captions.
        /// </summary>
        internal static readonly string s_formatMz = NumberFormats.GetColumnNumberFormat(SchemaConsts.TargetQualifierMZ);

        internal FlatTableTargetQualifierRowPath(FlatView view,
            FlatTableTargetCompoundRowPath targetCompoundRowPath, string groupCaptionBase, int index, double mz) : base(view)
        {
            m_targetCompoundRowPath = targetCompoundRowPath;
            m_index = index;
            m_mz = mz;
            // For example, index 0 appends "/TargetQualifier0" to the parent's name.
            m_rowPathName = m_targetCompoundRowPath.RowPathName + "/TargetQualifier" + index;

            StringBuilder builder = new StringBuilder(
                GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkTargetCompoundTargetQualifier));
            BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();
        }

        internal void BuildGroupCaption(StringBuilder builder)
        {
            m_targetCompoundRowPath.BuildGroupCaption(builder);
            // The shown index is one-based, so index 0 appears as "1".
            builder.Replace("$(index)", (m_index + 1).ToString());
            builder.Replace("$(mz)", m_mz.ToString(s_formatMz));
        }

        internal override FlatTableRowPath Parent
        {
            get { return m_targetCompoundRowPath; }
        }
        internal override string BandName
        {
            get { return SchemaConsts.RelationFkTargetCompoundTargetQualifier; }
        }
        internal override string GroupName
        {
            get { return m_rowPathName; }
        }
        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }
        internal override string RowPathName
        {
            get { return m_rowPathName; }
        }
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return m_targetCompoundRowPath.IsCompoundRelated(key);
        }
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return m_targetCompoundRowPath.MatchesTuneStep(tsfi);
        }
        internal override object GetRow(DataRowView rowView)
        {
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }

            QuantitationDataSet.TargetCompoundRow targetCompoundRow
                = m_targetCompoundRowPath.GetRow(rowView) as QuantitationDataSet.TargetCompoundRow;
            if (null != targetCompoundRow)
            {
                DataRow[] qualifierRows = targetCompoundRow.GetTargetQualifierRows();
                // Position follows the order that GetTargetQualifierRows returns. An index past
                // the end gives NotFoundValue.
                if (m_index < qualifierRows.Length)
                {
                    return qualifierRows[m_index];
                }
            }
            return NotFoundValue.Instance;
        }
    }
}
