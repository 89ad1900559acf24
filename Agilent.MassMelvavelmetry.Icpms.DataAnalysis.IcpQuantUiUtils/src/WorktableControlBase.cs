using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base of the worktable grids (full quant, semi-quant, isotope ratio): the views and modes
    /// that each grid defines, and what they share: moving between the samples (batch rows) in the
    /// order the grid shows them, the sort states that the worktable reads, holding the grid back
    /// while a batch opens or an analysis runs, and the checks for pasted and filled values.
    /// </summary>
    public abstract class WorktableControlBase : GridControlBase
    {
        private const string CatBase = "WorktableControlBase";
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;

        /// <summary>Batch columns whose value a fill down copies to the cells below.</summary>
        public static readonly string[] FillDownColumns = new string[]
        {
            Schema.Batch.SampleName,
            Schema.Batch.SampleType,
            Schema.Batch.LevelName,
            Schema.Batch.Comment,
            Schema.Batch.SampleInformation,
            Schema.Batch.Dilution,
            Schema.Batch.Disabled,
            "ReportedElementsWrapper",
        };

        /// <summary>Batch columns that take a pasted value.</summary>
        public static readonly string[] PasteColumns = new string[]
        {
            Schema.Batch.SampleName,
            Schema.Batch.SampleType,
            Schema.Batch.LevelName,
            Schema.Batch.Comment,
            Schema.Batch.SampleInformation,
            Schema.Batch.Dilution,
        };

        /// <summary>Batch columns whose cells Delete clears.</summary>
        public static readonly string[] DeleteColumns = new string[]
        {
            Schema.Batch.SampleName,
            Schema.Batch.LevelName,
            Schema.Batch.Comment,
            Schema.Batch.SampleInformation,
        };

        private readonly WorktableTabKey m_controlTabKey;
        private int m_bindingsSuspended;
        private bool m_isResetSorting;
        private string m_batchAnalysisMode;

        /// <summary>True while the grid sorts its rows by process order.</summary>
        protected bool m_isSpecifying;
        /// <summary>True while a command that the grid started runs.</summary>
        protected bool m_isCommandRunning;
        /// <summary>True while the grid applies a custom compound order to its columns.</summary>
        protected bool m_isCompoundKeyCustomSorting;
        /// <summary>True while the grid sets up its group-by-calibration sort.</summary>
        protected bool m_isGrouping;

        protected WorktableControlBase(WorktableTabKey controlTabKey)
        {
            m_controlTabKey = controlTabKey;
        }

        /// <summary>The worktable tab that this grid shows.</summary>
        public WorktableTabKey ControlTabKey
        {
            get { return m_controlTabKey; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string BatchAnalysisMode
        {
            get { return m_batchAnalysisMode; }
            set { m_batchAnalysisMode = value; }
        }

        #region Views and modes each grid defines

        public abstract bool SingleCompoundView { get; set; }
        public abstract short CurrentLevelId { get; }
        public abstract bool DisplayAllSampleTypes { get; set; }
        public abstract bool GetDisplaySampleType(string sampleType);
        public abstract void SetDisplaySampleType(string sampleType, bool display);
        public abstract bool LockSampleColumns { get; set; }
        public abstract bool GroupByStyle { get; set; }
        public abstract bool SpecifyProcessOrder { get; set; }
        public abstract bool HasISTD { get; }
        public abstract bool CanStartAutoReview { get; }
        public abstract void StartAutoReview(bool reviewCompounds);
        public abstract GridConfigBase ConfigBase { get; }
        protected abstract GridConfigBase WorktableConfigBase { get; }
        public abstract string CurrentDisplayMode { get; }
        public abstract List<string> FixedBatchColumns { get; }
        public abstract bool IsAnalysisMatchedColumn(string relation, string columnName, string analysisMode);
        public abstract bool IsAddedColumn(string relation, string columnName, string displayMode);
        public abstract bool IsDetailCategory(string relation, string column);
        public abstract void HiddenAddedUnmatchedColumns();
        protected abstract CompoundKeySortType CurrentCompoundKeySortType { get; }
        public abstract void ScrollToCurrentElement();
        public abstract CompoundKey[] GetDisplayedCompoundKeys();
        public abstract bool CheckOutlierMatchedRow(QuantitationDataSet.BatchRow batchRow, bool qcCheckOn, CompoundKey[] displayedKeys);
        public abstract bool CanFillDown { get; }
        public abstract void FillDown();

        /// <summary>Moves to the sample that a newly shown batch starts on.</summary>
        protected abstract void MoveToDefaultSampleRow();

        /// <summary>The qualifier of the active row; -1 when the grid has none.</summary>
        public virtual short CurrentQualifierId
        {
            get { return -1; }
        }

        public virtual bool CanGroupByStyle
        {
            get { return false; }
        }

        public virtual bool HasIstdStabilityGraph
        {
            get { return false; }
        }

        public virtual bool CanResetISTDReferenceValue
        {
            get { return false; }
        }

        public virtual void ShowOutlierColumns()
        {
        }

        public virtual void ShowIstdStabilityGraph()
        {
        }

        public virtual void ISTDReferenceValue()
        {
        }

        public virtual void DoConcMode()
        {
        }

        public virtual void DoCountMode()
        {
        }

        #endregion

        #region Sort states

        public bool IsResetSorting
        {
            get { return m_isResetSorting; }
        }

        public bool IsGrouping
        {
            get { return m_isGrouping; }
        }

        public bool IsSpecifying
        {
            get { return m_isSpecifying; }
        }

        public bool IsCompoundKeyCustomSorting
        {
            get { return m_isCompoundKeyCustomSorting; }
        }

        /// <summary>
        /// Drops every sort the user set: the samples go back to their acquisition order.
        /// </summary>
        public override void ResetSort()
        {
            try
            {
                m_isResetSorting = true;
                foreach (UltraGridBand band in DisplayLayout.Bands)
                {
                    band.SortedColumns.Clear();
                }
                if (DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                {
                    UltraGridBand batchBand = DisplayLayout.Bands[SchemaConsts.BatchTableName];
                    if (batchBand.Columns.Exists(Schema.Batch.AcqDateTime))
                    {
                        batchBand.SortedColumns.Add(Schema.Batch.AcqDateTime, false);
                    }
                }
            }
            finally
            {
                m_isResetSorting = false;
            }
        }

        /// <summary>
        /// Samples can be put in process order only when each of them has one.
        /// </summary>
        protected bool CanSpecificOrderSort(QuantitationDataSet.BatchRow[] batchRows)
        {
            foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                if (batchRow.IsNull(Schema.Batch.ProcessOrder))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The compounds of the sample in the order that the grid shows its compound rows.
        /// </summary>
        public List<CompoundKey> GetCustomSortedCompoundKeys(QuantitationDataSet.BatchRow batchRow)
        {
            List<CompoundKey> keys = new List<CompoundKey>();
            if (batchRow == null)
            {
                return keys;
            }
            UltraGridRow row = FindBatchRowFromSampleID(Rows, batchRow.SampleID);
            if (row == null || !row.ChildBands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                return keys;
            }
            foreach (UltraGridRow child in row.ChildBands[SchemaConsts.RelationFkBatchTargetCompound].Rows)
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = GetDataRow(child) as QuantitationDataSet.TargetCompoundRow;
                if (compoundRow != null)
                {
                    keys.Add(new CompoundKey(compoundRow));
                }
            }
            return keys;
        }

        #endregion

        #region Samples

        public bool HasRow
        {
            get { return 0 < Rows.Count; }
        }

        public bool HasPrevSample
        {
            get { return 0 < CurrentSampleIndex(); }
        }

        public bool HasNextSample
        {
            get
            {
                int index = CurrentSampleIndex();
                return 0 <= index && index + 1 < GetShownBatchRows().Count;
            }
        }

        /// <summary>
        /// Activates the sample above the active one; the grid's row-activation handling then
        /// navigates to it.
        /// </summary>
        public void GotoPrevSample()
        {
            int index = CurrentSampleIndex();
            if (0 < index)
            {
                ActivateSampleRow(GetShownBatchRows()[index - 1]);
            }
        }

        public void GotoNextSample()
        {
            int index = CurrentSampleIndex();
            List<UltraGridRow> rows = GetShownBatchRows();
            if (0 <= index && index + 1 < rows.Count)
            {
                ActivateSampleRow(rows[index + 1]);
            }
        }

        /// <summary>
        /// The samples of the selected rows and cells; the current sample when none is selected.
        /// </summary>
        public short[] SelectedSampleIDs(short currentSampleId)
        {
            List<short> sampleIds = new List<short>();
            foreach (UltraGridRow row in Selected.Rows)
            {
                AddSampleId(sampleIds, row);
            }
            foreach (UltraGridCell cell in Selected.Cells)
            {
                AddSampleId(sampleIds, cell.Row);
            }
            if (sampleIds.Count == 0)
            {
                sampleIds.Add(currentSampleId);
            }
            return sampleIds.ToArray();
        }

        public override void ExpandRow(short sampleID)
        {
            UltraGridRow row = FindBatchRowFromSampleID(Rows, sampleID);
            if (row != null)
            {
                row.Expanded = true;
            }
        }

        /// <summary>
        /// The band of the column last clicked, as the worktable names it.
        /// </summary>
        public string LogicalLastBandName
        {
            get { return GetLogicalBandName(m_lastRawBandName, m_lastRawColumnName); }
        }

        /// <summary>
        /// Activates the first sample the grid shows and returns its batch row; null when the grid
        /// shows none.
        /// </summary>
        protected QuantitationDataSet.BatchRow _MoveToDefaultSampleRow()
        {
            List<UltraGridRow> rows = GetShownBatchRows();
            if (rows.Count == 0)
            {
                return null;
            }
            if (ActiveRow != rows[0])
            {
                ActiveRow = rows[0];
            }
            return GetDataRow(rows[0]) as QuantitationDataSet.BatchRow;
        }

        /// <summary>
        /// The batch row of the sample among the rows, looking inside group-by rows; null when it
        /// is not there.
        /// </summary>
        public static UltraGridRow FindBatchRowFromSampleID(RowsCollection rows, short sampleId)
        {
            foreach (UltraGridRow row in rows)
            {
                UltraGridGroupByRow groupRow = row as UltraGridGroupByRow;
                if (groupRow != null)
                {
                    UltraGridRow found = FindBatchRowFromSampleID(groupRow.Rows, sampleId);
                    if (found != null)
                    {
                        return found;
                    }
                }
                else if (row.Band.Key == SchemaConsts.BatchTableName)
                {
                    object value = GetSampleId(row);
                    if (value is short && (short)value == sampleId)
                    {
                        return row;
                    }
                }
            }
            return null;
        }

        private int CurrentSampleIndex()
        {
            UltraGridRow row = ActiveRow;
            while (row != null && row.Band.Key != SchemaConsts.BatchTableName)
            {
                row = row.ParentRow;
            }
            return (row == null) ? -1 : GetShownBatchRows().IndexOf(row);
        }

        private void ActivateSampleRow(UltraGridRow row)
        {
            ActiveRow = row;
            Selected.Rows.Clear();
            Selected.Cells.Clear();
        }

        /// <summary>The batch rows the grid shows, top to bottom.</summary>
        private List<UltraGridRow> GetShownBatchRows()
        {
            List<UltraGridRow> list = new List<UltraGridRow>();
            AddShownBatchRows(list, Rows);
            return list;
        }

        private static void AddShownBatchRows(List<UltraGridRow> list, RowsCollection rows)
        {
            foreach (UltraGridRow row in rows)
            {
                if (row.Hidden || row.IsFilteredOut)
                {
                    continue;
                }
                UltraGridGroupByRow groupRow = row as UltraGridGroupByRow;
                if (groupRow != null)
                {
                    AddShownBatchRows(list, groupRow.Rows);
                }
                else if (row.Band.Key == SchemaConsts.BatchTableName)
                {
                    list.Add(row);
                }
            }
        }

        private static void AddSampleId(List<short> sampleIds, UltraGridRow row)
        {
            while (row != null && row.Band.Key != SchemaConsts.BatchTableName)
            {
                row = row.ParentRow;
            }
            object sampleId = GetSampleId(row);
            if (sampleId is short && !sampleIds.Contains((short)sampleId))
            {
                sampleIds.Add((short)sampleId);
            }
        }

        /// <summary>The sample id of the batch row's data; null when it has none.</summary>
        private static object GetSampleId(UltraGridRow row)
        {
            DataRow dataRow = GetDataRow(row);
            if (dataRow == null || !dataRow.Table.Columns.Contains(SchemaConsts.BatchSampleID))
            {
                return null;
            }
            return dataRow[SchemaConsts.BatchSampleID];
        }

        private static DataRow GetDataRow(UltraGridRow row)
        {
            if (row == null)
            {
                return null;
            }
            DataRowView view = row.ListObject as DataRowView;
            return (view != null) ? view.Row : row.ListObject as DataRow;
        }

        #endregion

        #region Bindings

        /// <summary>
        /// Holds back the grid's drawing and row updates (while a batch opens or closes, or an
        /// analysis runs) until the matching ResumeBindings.
        /// </summary>
        public void SuspendBindings()
        {
            if (m_bindingsSuspended++ == 0)
            {
                BeginUpdate();
            }
        }

        public void ResumeBindings()
        {
            if (m_bindingsSuspended == 0)
            {
                return;
            }
            if (--m_bindingsSuspended == 0)
            {
                EndUpdate();
            }
        }

        #endregion

        #region Checks of pasted and filled values

        /// <summary>
        /// A value for a list column must be one of its list's values or captions.
        /// </summary>
        public static bool ComboListChecker(object newValue, UltraGridCell cell)
        {
            ValueList list = cell.Column.ValueList as ValueList;
            if (list == null)
            {
                return true;
            }
            if (newValue == null || newValue == DBNull.Value)
            {
                return false;
            }
            if (list.FindByDataValue(newValue) != null)
            {
                return true;
            }
            return 0 <= list.FindStringExact(newValue.ToString());
        }

        /// <summary>
        /// A value must convert to the column's type; an empty value clears the cell and passes.
        /// </summary>
        public static bool TypeChangeChecker(Type type, object newValue, string columnName)
        {
            if (newValue == null || newValue == DBNull.Value || (newValue is string && ((string)newValue).Length == 0))
            {
                return true;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(newValue))
            {
                return true;
            }
            try
            {
                if (target == typeof(bool) && newValue is string)
                {
                    bool.Parse((string)newValue);
                }
                else
                {
                    Convert.ChangeType(newValue, target, CultureInfo.CurrentCulture);
                }
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }

        /// <summary>Orders cells top to bottom as the grid shows them.</summary>
        public static int VisibleIndexComparer(UltraGridCell x, UltraGridCell y)
        {
            return x.Row.VisibleIndex.CompareTo(y.Row.VisibleIndex);
        }

        /// <summary>
        /// Splits a text into the part before its trailing number, the number and the number's
        /// format: "Std05" gives "Std", 5 and "00", so that the rows filled below it read "Std06",
        /// "Std07". A text with no trailing digits gives itself as the head and false.
        /// </summary>
        public bool StrEndNumberTryParse(string text, out int number, out string head, out string format)
        {
            text = text ?? string.Empty;
            int start = text.Length;
            while (0 < start && char.IsDigit(text[start - 1]) && text[start - 1] <= '9' && '0' <= text[start - 1])
            {
                start--;
            }
            head = text.Substring(0, start);
            string digits = text.Substring(start);
            format = new string('0', digits.Length);
            if (digits.Length == 0 || !int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out number))
            {
                head = text;
                number = 0;
                format = string.Empty;
                return false;
            }
            return true;
        }

        #endregion

        #region States and rows the worktable views read

        /// <summary>A command of the grid's own runs (the views then leave its rows alone).</summary>
        public bool IsCommandRunning
        {
            get { return m_isCommandRunning; }
        }

        /// <summary>The grid's bindings are held back (SuspendBindings).</summary>
        public bool IsSuspending
        {
            get { return 0 < m_bindingsSuspended; }
        }

        /// <summary>
        /// Activates the grid row of the compound under its sample's row, expanding the sample.
        /// </summary>
        public void SetActiveRowTo(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            UltraGridRow batchRow = FindBatchRowFromSampleID(Rows, compoundRow.SampleID);
            if (batchRow == null || !batchRow.ChildBands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                return;
            }
            batchRow.Expanded = true;
            foreach (UltraGridRow child in batchRow.ChildBands[SchemaConsts.RelationFkBatchTargetCompound].Rows)
            {
                if (GetDataRow(child) == compoundRow)
                {
                    ActiveRow = child;
                    return;
                }
            }
        }

        /// <summary>
        /// Sorts the compound rows under each sample as the compound order asks: by name or by
        /// mass; a custom order keeps the rows as they stand.
        /// </summary>
        public void DetailCompoundResetSort(UltraGridBand band)
        {
            string column = null;
            switch (CurrentCompoundKeySortType)
            {
                case CompoundKeySortType.Analyte:
                    column = SchemaConsts.TargetCompoundCompoundName;
                    break;
                case CompoundKeySortType.Mass:
                case CompoundKeySortType.TuneMass:
                    column = SchemaConsts.TargetCompoundMZ;
                    break;
            }
            if (column != null && band.Columns.Exists(column))
            {
                band.SortedColumns.Add(column, false);
            }
        }

        #endregion
    }
}
