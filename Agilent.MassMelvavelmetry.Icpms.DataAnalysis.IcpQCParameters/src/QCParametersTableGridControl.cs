using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// One of the five grids of the QC parameters table, after its QCTableViewMode: the QC samples
    /// of the method's QC configuration (QCSmaple), the error flags of the current QC sample
    /// (QCSampleFlag), its analytes (QCAnalyte), the analytes of its ISTD type (QCISTD) and its
    /// actions (QCAction). The rows are those of the method setup session's QC configuration; edits
    /// go to it through the QC commands.
    /// </summary>
    internal class QCParametersTableGridControl : GridControlBase
    {
        private PresentationState m_state;
        private EditMethodState m_methodState;
        private ToolbarsManagerBase m_toolbarsMgr;
        private QCParametersTableConfig m_config;
        private QCTableViewMode m_viewMode = QCTableViewMode.QCSmaple;
        private QCConfigDataSet m_qcConfigDataSet;
        private QCSampleKey m_qcSampleKey;
        private bool m_applyGlobalSamples;
        private bool m_lockSampleColumns;
        private bool m_cellEditError;
        private string m_selectedHeaderColumn;

        public QCParametersTableGridControl()
        {
            ((ISupportInitialize)(this)).BeginInit();
            ((ISupportInitialize)(this)).EndInit();
            m_config = new QCParametersTableConfig(this);
            m_config.SetDefault(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unbind();
                if (m_state != null)
                {
                    m_state.Context.CommandStart -= new CommandEventHandler(this.OnCommandStart);
                    m_state.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);
                    m_state = null;
                }
                if (m_methodState != null)
                {
                    m_methodState.QCSampleNavigateChange -= new EventHandler<QCSampleNavigateEventArgs>(this.OnQCSampleNavigateChange);
                    m_methodState = null;
                }
                ToolbarsManager = null;
                if (m_config != null)
                {
                    m_config.Dispose();
                    m_config = null;
                }
            }
            base.Dispose(disposing);
        }

        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;
            m_state.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
            m_state.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);
            if (m_methodState != null)
            {
                m_methodState.QCSampleNavigateChange += new EventHandler<QCSampleNavigateEventArgs>(this.OnQCSampleNavigateChange);
            }
            Bind();
        }

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
            if (m_viewMode == QCTableViewMode.QCSmaple)
            {
                DisplayLayout.Override.SelectTypeRow = SelectType.Single;
                DisplayLayout.Override.SelectTypeCell = SelectType.Single;
                DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
            }
            else
            {
                DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
                DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            }
        }

        #region Properties

        internal PresentationState PresentationState
        {
            get { return m_state; }
        }

        internal QCParametersTableConfig Config
        {
            get { return m_config; }
        }

        /// <summary>Which of the QC parameter tables the grid shows; set before SetPresentationState.</summary>
        internal QCTableViewMode QCTableViewMode
        {
            get { return m_viewMode; }
            set
            {
                m_viewMode = value;
                m_config.SetDefault(false);
            }
        }

        /// <summary>The QC configuration of the method being edited (an empty one when no method is edited).</summary>
        internal QCConfigDataSet QCConfigDataSet
        {
            get
            {
                if (m_qcConfigDataSet == null)
                {
                    m_qcConfigDataSet = MethodQCConfigDataSet() ?? new QCConfigDataSet();
                }
                return m_qcConfigDataSet;
            }
        }

        /// <summary>The QC sample whose flags, analytes and actions are shown, or null.</summary>
        internal QCSampleKey QCSampleKey
        {
            get { return m_qcSampleKey; }
        }

        internal QCConfigDataSet.QCSampleRow CurrentQCSampleRow
        {
            get { return m_qcSampleKey == null ? null : FindQCSample(m_qcSampleKey.GroupID, m_qcSampleKey.QCSampleID); }
        }

        /// <summary>Whether a QC sample setting edited in the flag table is set in every QC sample of the group.</summary>
        internal bool ApplyGlobalSamlpes
        {
            get { return m_applyGlobalSamples; }
            set { m_applyGlobalSamples = value; }
        }

        internal bool LockSampleColumns
        {
            get { return m_lockSampleColumns; }
            set { m_lockSampleColumns = value; }
        }

        internal string SelectedHeaderColumn
        {
            get { return m_selectedHeaderColumn; }
        }

        internal List<UltraGridCell> SelectedCells
        {
            get
            {
                List<UltraGridCell> cells = new List<UltraGridCell>();
                foreach (UltraGridCell cell in Selected.Cells)
                    cells.Add(cell);
                return cells;
            }
        }

        /// <summary>The analysis mode of the method (its batch-wide row).</summary>
        internal string GetCurrentAnalysisMode
        {
            get
            {
                if (m_state == null || !MethodSetupSession.IsActive(m_state.Context))
                    return null;
                QuantitationDataSet.BatchRow row = MethodSetupSession.GetInstance(m_state.Context).BatchWideMethodRow;
                if (row == null || !row.Table.Columns.Contains(Schema.Batch.AnalysisMode) || row.IsNull(Schema.Batch.AnalysisMode))
                    return null;
                return row[Schema.Batch.AnalysisMode].ToString();
            }
        }

        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (null != m_toolbarsMgr)
                    m_toolbarsMgr.ToolExecuting -= new CancelEventHandler(OnToolExecuting);
                m_toolbarsMgr = value;
                if (null != m_toolbarsMgr)
                    m_toolbarsMgr.ToolExecuting += new CancelEventHandler(OnToolExecuting);
            }
        }

        #endregion Properties

        #region Binding

        private QCConfigDataSet MethodQCConfigDataSet()
        {
            if (m_state == null || !MethodSetupSession.IsActive(m_state.Context))
                return null;
            QCDataSetWrapper wrapper = MethodSetupSession.GetInstance(m_state.Context).MethodQCDataSetWrapper;
            return wrapper == null ? null : wrapper.QCDataSet;
        }

        /// <summary>Binds the grid to the QC configuration of the method being edited.</summary>
        private void Bind()
        {
            QCConfigDataSet dataSet = MethodQCConfigDataSet();
            if (dataSet == null)
                return;
            Unbind();
            m_qcConfigDataSet = dataSet;

            QCParametersTableViewBase view;
            switch (m_viewMode)
            {
                case QCTableViewMode.QCAnalyte:
                    view = new QCAnalyteTableView(this);
                    break;
                case QCTableViewMode.QCISTD:
                    view = new QCISTDTableView(this);
                    break;
                case QCTableViewMode.QCAction:
                    view = new QCActionTableView(this);
                    break;
                default:
                    view = new QCSampleTableView(this);
                    break;
            }
            if (m_qcSampleKey == null)
            {
                m_qcSampleKey = FirstQCSample();
            }
            view.RowFilter = RowFilter();
            this.DataSource = view;
            view.Initialize();
            SetupFilters();
            view.OnConfigApplied();
            if (m_viewMode == QCTableViewMode.QCSmaple)
            {
                SelectCurrentSample();
            }
        }

        private void Unbind()
        {
            QCParametersTableViewBase view = this.DataSource as QCParametersTableViewBase;
            if (view != null)
            {
                this.DataSource = null;
                view.Dispose();
            }
        }

        /// <summary>
        /// The analytes and actions of the current QC sample; the analytes of its ISTD type in the
        /// ISTD table.
        /// </summary>
        private string RowFilter()
        {
            QCSampleKey key = m_qcSampleKey;
            if (m_viewMode == QCTableViewMode.QCISTD)
            {
                QCConfigDataSet.QCSampleRow istd = IstdTypeRow(CurrentQCSampleRow);
                key = istd == null ? null : new QCSampleKey(istd.GroupID, istd.QCSampleID);
            }
            switch (m_viewMode)
            {
                case QCTableViewMode.QCAnalyte:
                case QCTableViewMode.QCISTD:
                case QCTableViewMode.QCAction:
                    return key == null ? "GroupID IS NULL" : string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "GroupID={0} AND QCSampleID={1}", key.GroupID, key.QCSampleID);
                default:
                    return string.Empty;
            }
        }

        /// <summary>The QC sample list hides the ISTD types; the flag table shows the current QC sample.</summary>
        private void SetupFilters()
        {
            if (m_viewMode != QCTableViewMode.QCSmaple && m_viewMode != QCTableViewMode.QCSampleFlag)
                return;
            foreach (UltraGridBand band in DisplayLayout.Bands)
            {
                if (band.Key != QCSchemaConsts.QCSampleTableName || !band.Columns.Exists(QCSchema.QCSample.QCSampleID))
                    continue;
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();
                ColumnFilter filter = band.ColumnFilters[QCSchema.QCSample.QCSampleID];
                filter.FilterConditions.Clear();
                if (m_viewMode == QCTableViewMode.QCSmaple)
                    filter.FilterConditions.Add(new QCSampleTableFilterCondition(this));
                else
                    filter.FilterConditions.Add(new QCSampleFlagTableFilterCondition(this));
            }
            RefreshFilters();
        }

        private QCSampleKey FirstQCSample()
        {
            foreach (QCConfigDataSet.QCSampleRow row in QCConfigDataSet.QCSample)
            {
                if (row.RowState != DataRowState.Deleted && (row.IsISTDFlagNull() || !row.ISTDFlag))
                    return new QCSampleKey(row.GroupID, row.QCSampleID);
            }
            return null;
        }

        private QCConfigDataSet.QCSampleRow FindQCSample(short groupId, short qcSampleId)
        {
            foreach (QCConfigDataSet.QCSampleRow row in QCConfigDataSet.QCSample)
            {
                if (row.RowState != DataRowState.Deleted && row.GroupID == groupId && row.QCSampleID == qcSampleId)
                    return row;
            }
            return null;
        }

        /// <summary>The ISTD type of a QC sample (its parent in the ISTDType_QCType relation).</summary>
        internal static QCConfigDataSet.QCSampleRow IstdTypeRow(QCConfigDataSet.QCSampleRow row)
        {
            if (row == null || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                return null;
            return row.GetParentRow(QCSchemaConsts.RelationISTDTypeQCType) as QCConfigDataSet.QCSampleRow;
        }

        private void SelectCurrentSample()
        {
            QCConfigDataSet.QCSampleRow current = CurrentQCSampleRow;
            foreach (UltraGridRow row in Rows)
            {
                DataRowView view = row.ListObject as DataRowView;
                if (view != null && view.Row == current)
                {
                    ActiveRow = row;
                    row.Selected = true;
                    return;
                }
            }
        }

        /// <summary>Another QC sample was chosen: the flags, analytes and actions follow it.</summary>
        private void OnQCSampleNavigateChange(object sender, QCSampleNavigateEventArgs e)
        {
            m_qcSampleKey = new QCSampleKey(e.GroupID, e.QCSampleID);
            QCParametersTableViewBase view = this.DataSource as QCParametersTableViewBase;
            if (view == null)
                return;
            view.RowFilter = RowFilter();
            RefreshFilters();
            Invalidate();
        }

        /// <summary>The QC sample list tells the method state which QC sample is chosen.</summary>
        internal void OnBeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            if (m_methodState == null || e.NewSelections == null)
                return;
            UltraGridRow chosen = e.NewSelections.Rows.Count == 1 ? e.NewSelections.Rows[0]
                : (e.NewSelections.Cells.Count == 1 ? e.NewSelections.Cells[0].Row : null);
            DataRowView view = chosen == null ? null : chosen.ListObject as DataRowView;
            QCConfigDataSet.QCSampleRow row = view == null ? null : view.Row as QCConfigDataSet.QCSampleRow;
            if (row == null)
                return;
            m_methodState.InformQCSampleNavigateChange(row.GroupID, row.QCSampleID, new QCConfigDataSet.QCSampleRow[] { row });
        }

        /// <summary>Selections in the analyte and ISTD tables stay within one table.</summary>
        internal void OnBeforeSelectChangeAnalyteTable(object sender, BeforeSelectChangeEventArgs e)
        {
        }

        #endregion Binding

        #region Criteria columns

        internal bool IsFilterCriteriaColumn(string columnName)
        {
            return columnName == QCSchema.Analyte.FilterLowerExpectedValue || columnName == QCSchema.Analyte.FilterLowerErrorLimit
                || columnName == QCSchema.Analyte.FilterUpperExpectedValue || columnName == QCSchema.Analyte.FilterUpperErrorLimit;
        }

        internal bool IsMainCriteriaColumn(string columnName)
        {
            return columnName == QCSchema.Analyte.MainLowerExpectedValue || columnName == QCSchema.Analyte.MainLowerError1Limit
                || columnName == QCSchema.Analyte.MainLowerError2Limit || columnName == QCSchema.Analyte.MainUpperExpectedValue
                || columnName == QCSchema.Analyte.MainUpperError1Limit || columnName == QCSchema.Analyte.MainUpperError2Limit;
        }

        /// <summary>A filter limit is set where the analyte's QC sample checks the filter criterion on that side.</summary>
        internal bool IsFilterCriteriaColumnEditable(UltraGridCell cell)
        {
            QCConfigDataSet.QCSampleRow sample = SampleOf(cell);
            if (sample == null || sample.IsFilterCheckOnNull() || !sample.FilterCheckOn)
                return false;
            string name = cell.Column.PropertyDescriptor.Name;
            bool lower = name == QCSchema.Analyte.FilterLowerExpectedValue || name == QCSchema.Analyte.FilterLowerErrorLimit;
            return HasText(sample, lower ? QCSchema.QCSample.FilterLowerReferenceValue : QCSchema.QCSample.FilterUpperReferenceValue);
        }

        /// <summary>A main limit is set where the QC sample checks the main criterion on that side; the second error limits only with the second error.</summary>
        internal bool IsMainCriteriaColumnEditable(UltraGridCell cell)
        {
            QCConfigDataSet.QCSampleRow sample = SampleOf(cell);
            if (sample == null)
                return false;
            string name = cell.Column.PropertyDescriptor.Name;
            if ((name == QCSchema.Analyte.MainLowerError2Limit || name == QCSchema.Analyte.MainUpperError2Limit)
                && (sample.IsUseError2Null() || !sample.UseError2))
                return false;
            bool lower = name == QCSchema.Analyte.MainLowerExpectedValue || name == QCSchema.Analyte.MainLowerError1Limit
                || name == QCSchema.Analyte.MainLowerError2Limit;
            return HasText(sample, lower ? QCSchema.QCSample.MainLowerReferenceValue : QCSchema.QCSample.MainUpperReferenceValue);
        }

        private static bool HasText(DataRow row, string column)
        {
            return !row.IsNull(column) && row[column].ToString().Length > 0;
        }

        private QCConfigDataSet.QCSampleRow SampleOf(UltraGridCell cell)
        {
            DataRow row = DataRowOf(cell);
            if (row == null || !row.Table.Columns.Contains(QCSchema.QCSample.GroupID) || !row.Table.Columns.Contains(QCSchema.QCSample.QCSampleID))
                return null;
            if (row is QCConfigDataSet.QCSampleRow)
                return (QCConfigDataSet.QCSampleRow)row;
            return FindQCSample((short)row[QCSchema.QCSample.GroupID], (short)row[QCSchema.QCSample.QCSampleID]);
        }

        private static DataRow DataRowOf(UltraGridCell cell)
        {
            DataRowView view = cell == null ? null : cell.Row.ListObject as DataRowView;
            if (view == null || view.Row.RowState == DataRowState.Deleted || view.Row.RowState == DataRowState.Detached)
                return null;
            return view.Row;
        }

        #endregion Criteria columns

        #region Editing

        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_state == null || m_state.Context.IsCommandRunning || !m_state.EditingMethod || DataRowOf(cell) == null)
                return false;
            PropertyDescriptor pd = cell.Column.PropertyDescriptor;
            if (pd == null || pd.IsReadOnly || pd is RTPropertyDescriptor)
                return false;
            string name = ColumnOf(pd);
            if (name == QCSchema.QCSample.GroupID || name == QCSchema.QCSample.QCSampleID
                || name == QCSchema.Analyte.AnalyteID || name == QCSchema.Action.ActionID)
                return false;
            switch (m_viewMode)
            {
                case QCTableViewMode.QCSmaple:
                    return false;
                case QCTableViewMode.QCAnalyte:
                case QCTableViewMode.QCISTD:
                    if (name == QCSchema.Analyte.Name || name == QCSchema.Analyte.MZ || name == QCSchema.Analyte.TuneStep)
                        return false;
                    if (IsFilterCriteriaColumn(name))
                        return IsFilterCriteriaColumnEditable(cell);
                    if (IsMainCriteriaColumn(name))
                        return IsMainCriteriaColumnEditable(cell);
                    return true;
                case QCTableViewMode.QCAction:
                    return name != QCSchema.Action.Title;
                default:
                    return true;
            }
        }

        /// <summary>The column of the QC configuration that a grid column stands for.</summary>
        private static string ColumnOf(PropertyDescriptor pd)
        {
            QCParametersPropertyDescriptor qcPd = pd as QCParametersPropertyDescriptor;
            return qcPd == null ? pd.Name : qcPd.ColumnName;
        }

        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();
            m_cellEditError = false;
        }

        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);
            e.StayInEditMode = false;
            m_cellEditError = true;
        }

        /// <summary>The grid does not write its rows: each edit becomes a QC command on the method's QC configuration.</summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            if (e.Cancel)
                return;
            e.Cancel = true;
            if (!IsEditable(e.Cell))
                return;
            object value = e.NewValue is DBNull ? null : e.NewValue;
            ExecuteCmdUtil(CreateCommand(e.Cell, value));
        }

        private AppCommandBase CreateCommand(UltraGridCell cell, object value)
        {
            DataRow row = DataRowOf(cell);
            PropertyDescriptor pd = cell.Column.PropertyDescriptor;
            string name = ColumnOf(pd);
            AppCommandContext context = m_state.Context;

            QCConfigDataSet.AnalyteRow analyte = row as QCConfigDataSet.AnalyteRow;
            if (analyte != null)
                return new CmdSetQCAnalyteAttribute(context, analyte.GroupID, analyte.QCSampleID, new short[] { analyte.AnalyteID }, name, value);

            QCConfigDataSet.ActionRow action = row as QCConfigDataSet.ActionRow;
            if (action != null)
                return new CmdSetQCActionAttribute(context, action.GroupID, action.QCSampleID, new short[] { action.ActionID }, name, value);

            QCConfigDataSet.QCSampleRow sample = row as QCConfigDataSet.QCSampleRow;
            if (sample == null)
                return null;
            IstdFlagPropertyDescriptor istdFlag = pd as IstdFlagPropertyDescriptor;
            if (istdFlag != null)
            {
                // The ISTD flags are those of the QC sample's ISTD type.
                sample = IstdTypeRow(sample);
                if (sample == null)
                    return null;
                name = istdFlag.FlagColumn;
            }
            return new CmdSetQCSampleAttribute(context, sample.GroupID, SampleIds(sample), name, value);
        }

        private short[] SampleIds(QCConfigDataSet.QCSampleRow sample)
        {
            if (!m_applyGlobalSamples)
                return new short[] { sample.QCSampleID };
            List<short> ids = new List<short>();
            foreach (QCConfigDataSet.QCSampleRow row in QCConfigDataSet.QCSample)
            {
                if (row.RowState != DataRowState.Deleted && row.GroupID == sample.GroupID && (row.IsISTDFlagNull() || !row.ISTDFlag))
                    ids.Add(row.QCSampleID);
            }
            return ids.ToArray();
        }

        private void ExecuteCmdUtil(AppCommandBase cmd)
        {
            if (cmd != null)
            {
                object result;
                m_state.ExecuteCommand(this, cmd, out result);
            }
        }

        /// <summary>Sets the engineering report template of the current QC sample.</summary>
        internal void SetQCTemplate(string xmlPath)
        {
            QCConfigDataSet.QCSampleRow sample = CurrentQCSampleRow;
            if (sample == null || m_state == null)
                return;
            ExecuteCmdUtil(new CmdSetQCSampleAttribute(m_state.Context, sample.GroupID, new short[] { sample.QCSampleID },
                QCSchema.QCSample.ReportTemplate, xmlPath));
        }

        /// <summary>Whether the flag column (QC check, report) can be set in every analyte of the table.</summary>
        internal bool CanApplyFlagToAll(string columnName)
        {
            if (m_viewMode != QCTableViewMode.QCAnalyte && m_viewMode != QCTableViewMode.QCISTD)
                return false;
            if (m_state == null || m_state.Context.IsCommandRunning || !m_state.EditingMethod)
                return false;
            return AnalyteRowsShown().Count > 0;
        }

        /// <summary>Sets the flag column (QC check, report) in every analyte of the table.</summary>
        internal void ApplyFlagToAll(string columnName)
        {
            if (!CanApplyFlagToAll(columnName))
                return;
            List<QCConfigDataSet.AnalyteRow> rows = AnalyteRowsShown();
            List<short> ids = new List<short>();
            foreach (QCConfigDataSet.AnalyteRow row in rows)
                ids.Add(row.AnalyteID);
            ExecuteCmdUtil(new CmdSetQCAnalyteAttribute(m_state.Context, rows[0].GroupID, rows[0].QCSampleID, ids.ToArray(), columnName, true));
        }

        private List<QCConfigDataSet.AnalyteRow> AnalyteRowsShown()
        {
            List<QCConfigDataSet.AnalyteRow> rows = new List<QCConfigDataSet.AnalyteRow>();
            DataView view = this.DataSource as DataView;
            if (view == null)
                return rows;
            foreach (DataRowView rowView in view)
            {
                QCConfigDataSet.AnalyteRow row = rowView.Row as QCConfigDataSet.AnalyteRow;
                if (row != null)
                    rows.Add(row);
            }
            return rows;
        }

        internal bool CanFillDown()
        {
            UltraGridCell cell = ActiveCell;
            return cell != null && Selected.Cells.Count > 1 && IsEditable(cell);
        }

        /// <summary>Sets the value of the first selected cell in the other selected cells of its column.</summary>
        internal void FillDown()
        {
            if (!CanFillDown())
                return;
            UltraGridCell first = null;
            foreach (UltraGridCell cell in Selected.Cells)
            {
                if (first == null)
                {
                    first = cell;
                    continue;
                }
                if (cell.Column == first.Column && IsEditable(cell))
                {
                    object value = first.Value is DBNull ? null : first.Value;
                    ExecuteCmdUtil(CreateCommand(cell, value));
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            UIElement element = DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            HeaderUIElement header = element == null ? null : element.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
            Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = header == null ? null : header.Header as Infragistics.Win.UltraWinGrid.ColumnHeader;
            if (header != null)
            {
                m_selectedHeaderColumn = (columnHeader == null || columnHeader.Column == null) ? null : columnHeader.Column.PropertyDescriptor.Name;
                Invalidate();
            }
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new QCParamDrawFilter(this);
        }

        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            if ((CurrentState & UltraGridState.InEdit) != 0)
            {
                if (!this.PerformAction(UltraGridAction.ExitEditMode) || m_cellEditError)
                    e.Cancel = true;
            }
        }

        #endregion Editing

        #region Commands and bindings

        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdIcpImportMethodFromSample || e.Command is CmdNewMethod || e.Command is CmdIcpImportMethodFromBatch)
            {
                SuspendBindings();
            }
        }

        /// <summary>
        /// A command can replace the method's QC configuration (new or imported method) or change
        /// its rows; the grid binds again or rebuilds its view after it.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            if (IsSuspendBindings)
                ResumeBindings();
            if (IsDisposed)
                return;
            QCConfigDataSet dataSet = MethodQCConfigDataSet();
            QCParametersTableViewBase view = this.DataSource as QCParametersTableViewBase;
            if (dataSet != null && (dataSet != m_qcConfigDataSet || view == null))
            {
                if (FindQCSampleIn(dataSet, m_qcSampleKey) == null)
                    m_qcSampleKey = null;
                Bind();
            }
            else if (view != null)
            {
                view.OnCommandEnd();
                view.RowFilter = RowFilter();
                RefreshFilters();
            }
        }

        private static QCConfigDataSet.QCSampleRow FindQCSampleIn(QCConfigDataSet dataSet, QCSampleKey key)
        {
            if (key == null)
                return null;
            foreach (QCConfigDataSet.QCSampleRow row in dataSet.QCSample)
            {
                if (row.RowState != DataRowState.Deleted && row.GroupID == key.GroupID && row.QCSampleID == key.QCSampleID)
                    return row;
            }
            return null;
        }

        #endregion Commands and bindings
    }

    /// <summary>The key of a QC sample: its group and its ID in the group.</summary>
    internal sealed class QCSampleKey
    {
        private readonly short m_groupId;
        private readonly short m_qcSampleId;

        internal QCSampleKey(short groupId, short qcSampleId)
        {
            m_groupId = groupId;
            m_qcSampleId = qcSampleId;
        }

        internal short GroupID
        {
            get { return m_groupId; }
        }

        internal short QCSampleID
        {
            get { return m_qcSampleId; }
        }
    }
}
