using System;
using System.Text;
using System.Data;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// A row path within the view.
    /// </summary>
    internal abstract class FlatTableRowPath
    {
        internal FlatView m_view;

        /// <summary>
        /// Gets the table name.
        /// </summary>
        internal abstract string BandName
        {
            get;
        }

        /// <summary>
        /// Gets the group name.
        /// </summary>
        internal abstract string GroupName
        {
            get;
        }

        /// <summary>
        /// Gets the group caption.
        /// </summary>
        internal abstract string GroupCaption
        {
            get;
        }

        /// <summary>
        /// Gets the row path name.
        /// </summary>
        internal abstract string RowPathName
        {
            get;
        }
        /// <summary>
        /// Gets whether the row path is related to the compound.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal abstract bool IsCompoundRelated(CompoundKey key);

        /// <summary>
        /// Gets whether the row path is in the tune step.
        /// </summary>
        /// <param name="tsfi"></param>
        /// <returns></returns>
        internal abstract bool MatchesTuneStep(TuneStepFilterInfo tsfi);

        /// <summary>
        /// Finds the row of the table.
        /// </summary>
        /// <param name="rowView"></param>
        /// <returns>
        /// A <see cref="System.Data.DataRow">DataRow</see>: the row of the row path;
        /// null: the row of the row path isn't available;
        /// <see cref="Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.NotFoundValue">NotFoundValue</see>: the row of the row path isn't exist;
        /// <see cref="Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.DuplicatedValue">DuplicatedValue</see>: the row of the row path is duplicated.
        /// </returns>
        internal abstract object GetRow(DataRowView rowView);

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="view"></param>
        internal FlatTableRowPath(FlatView view)
        {
            m_view = view;
        }

        /// <summary>
        /// Gets the parent row path of the current row path.
        /// </summary>
        internal virtual FlatTableRowPath Parent
        {
            get { return null; }
        }

        /// <summary>
        /// Gets the CompoundKey.
        /// </summary>
        internal virtual CompoundKey CompoundKey
        {
            get { return default(CompoundKey); }
        } 
    }

    /// <summary>
    /// Row path for the batch (sample) band itself. Its row is the row view's own row.
    /// </summary>
    internal class FlatTableSampleRowPath : FlatTableRowPath
    {
        string m_groupCaption;
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="view"></param>
        internal FlatTableSampleRowPath(FlatView view)
            :base(view)
        {
            m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
        }

        /// <summary>
        /// Gets the name of "BatchTable".
        /// </summary>
        internal override string BandName
        {
            get
            {
                return SchemaConsts.BatchTableName;
            }
        }

        /// <summary>
        /// Gets the name of "BatchTable".
        /// </summary>
        internal override string GroupName
        {
            get { return SchemaConsts.BatchTableName; }
        }

        /// <summary>
        /// Gets Batch as a group caption.
        /// </summary>
        internal override string GroupCaption
        {
            get { return m_groupCaption; }
        }

        /// <summary>
        /// Gets false.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        internal override bool IsCompoundRelated(CompoundKey key)
        {
            return false;
        }

        /// <summary>
        /// Gets false.
        /// </summary>
        /// <param name="tsfi"></param>
        /// <returns></returns>
        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return false;
        }

        /// <summary>
        /// The sample path has an empty name, unlike compound paths, which carry a
        /// "TargetCompound[...]" name.
        /// </summary>
        internal override string RowPathName
        {
            get { return ""; }
        }

        /// <summary>
        /// Gets the row of the row view.
        /// </summary>
        /// <param name="rowView"></param>
        /// <returns>
        /// A **DataRow**: the row of the row path;
        /// **null**: the row of the row path isn't exist or deleted.
        /// </returns>
        internal override object GetRow(DataRowView rowView)
        {
            try
            {
                // Reading a deleted or detached row's values throws, so those rows give null.
                if (DataRowState.Deleted != rowView.Row.RowState &&
                    DataRowState.Detached != rowView.Row.RowState)
                {
                    return rowView.Row;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, "[Error] FlatTableSampleRowPath GetRow");
            }
            return null;
        }
    }

    /// <summary>
    /// The relation "BatchTargetCompound" path.
    /// </summary>
    internal class FlatTableTargetCompoundRowPath : FlatTableRowPath
    {
        /// <summary>
        /// Row path to one sample's target compound row, chosen by its CompoundKey. It can be
        /// marked as the ISTD variant, which changes only the band name.
        /// </summary>
        protected CompoundKey m_compoundKey;
        protected string m_rowPathName;
        protected string m_groupCaption;
        bool m_isISTDRowPath = false;
        /// <summary>
        /// The index of the last match. Starts at 0, and the search for the next sample begins here
        /// because compounds tend to sit at the same position in each sample.
        /// </summary>
        int m_cachedCompoundIndex;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="compoundKey"></param>
        internal FlatTableTargetCompoundRowPath(FlatView view, CompoundKey compoundKey)
            : base(view)
        {
            m_isISTDRowPath = false;
            m_compoundKey = compoundKey;
            // The key's tune step, name and m/z make up both the group name and the row path name,
            // so two keys that agree on all three share a group.
            m_rowPathName = string.Format("TargetCompound[{0}:{1}:{2}]", m_compoundKey.TuneStep, m_compoundKey.CompoundName, m_compoundKey.MZ);
            m_groupCaption = compoundKey.ToString(WorktableTabKey.FinalResult);
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="view"></param>
        /// <param name="compoundKey"></param>
        /// <param name="isISTDRowPath"></param>
        internal FlatTableTargetCompoundRowPath(FlatView view, CompoundKey compoundKey, bool isISTDRowPath)
            : base(view)
        {
            m_isISTDRowPath  = isISTDRowPath;
            m_compoundKey = compoundKey;
            m_rowPathName = string.Format("TargetCompound[{0}:{1}:{2}]", m_compoundKey.TuneStep, m_compoundKey.CompoundName, m_compoundKey.MZ);
            m_groupCaption = compoundKey.ToString(WorktableTabKey.FinalResult);
        }

        internal void BuildGroupCaption(System.Text.StringBuilder builder)
        {
            // Build the caption
            builder.Replace("$(TuneStep)", m_compoundKey.TuneStep.ToString());
            // The caption uses SQElementName, while the path name uses CompoundName.
            builder.Replace("$(CompoundName)", m_compoundKey.SQElementName);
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
            if (m_compoundKey.Equals(key))
            {
                return true;
            }
            return false;
        }

        internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return tsfi.Matches(m_compoundKey);
        }

        /// <summary>
        /// Finds the target compound row of the sample row.
        /// </summary>
        /// <param name="rowView"></param>
        /// <returns>
        /// A **DataRow**: the row of the row path;
        /// **null**: CommandManger is suspended;
        /// **NotFoundValue**: the row of the row path isn't exist;
        /// **DuplicatedValue**: the row of the row path is duplicated;
        /// </returns>
        internal override object GetRow(DataRowView rowView)
        {
            // No lookup is done while list change events are suspended or a command is running.
            // Returning null means "not available" here, which is different from NotFoundValue.
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }

            if (m_view.IsCommandRunning)
            {
                Trace.WriteLineIf(ts.TraceInfo, "IsCommandRunning", "SQFlatTableTargetCompoundRowPath");
                return null;
            }

            DataRow resultRow = null;
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = null;
            // The search widens outward from the cached index on both sides. With a cache of 3 and
            // 6 rows, it checks 3 and 4, then 2 and 5, then 1, then 0. Every row is checked so
            // that a duplicate is always found.
            int leftIndex = m_cachedCompoundIndex;
            int rightIndex = m_cachedCompoundIndex + 1;
            QuantitationDataSet.TargetCompoundRow compoundRow;

            try
            {
                QuantitationDataSet.BatchRow batchRow = rowView.Row as QuantitationDataSet.BatchRow;

                // The cast to BatchRow assumes the row view holds a BatchRow. Any exception here
                // is traced and ends as NotFoundValue.
                targetCompoundRows = batchRow.GetTargetCompoundRows();
                if (targetCompoundRows.Length == 0)
                {
                    return Grid.NotFoundValue.Instance;
                }

                while (true)
                {
                    // Finish (not match)
                    if (0 > leftIndex && rightIndex >= targetCompoundRows.Length)
                    {
                        break;
                    }
                    // leftWork
                    if (0 <= leftIndex && leftIndex < targetCompoundRows.Length)
                    {
                        compoundRow = targetCompoundRows[leftIndex];
                        if (m_compoundKey.Matches(compoundRow))
                        {
                            // A second match returns DuplicatedValue straight away. The cache may
                            // already point at the first match by then.
                            if (null != resultRow)
                            {
                                return Grid.DuplicatedValue.Instance; // duplicated
                            }
                            resultRow = compoundRow;
                            m_cachedCompoundIndex = leftIndex;
                        }
                    }
                    // rightWork
                    if (rightIndex < targetCompoundRows.Length)
                    {
                        compoundRow = targetCompoundRows[rightIndex];
                        if (m_compoundKey.Matches(compoundRow))
                        {
                            if (null != resultRow)
                            {
                                return Grid.DuplicatedValue.Instance; // duplicated
                            }
                            resultRow = compoundRow;
                            m_cachedCompoundIndex = rightIndex;
                        }
                    }
                    leftIndex--;
                    rightIndex++;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e.Message, "[Error] FlatTableTargetCompoundRowPath GetRow");
            }

            if (null == resultRow)
            {
                return Grid.NotFoundValue.Instance; // not found;
            }
            return resultRow;
        }
    }
}
