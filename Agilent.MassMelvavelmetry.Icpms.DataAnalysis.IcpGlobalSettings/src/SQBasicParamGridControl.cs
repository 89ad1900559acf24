using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid of the SQ basic parameters dialog: the element parameters (base mass, semi quant
    /// factor, reported masses) of the open SQ global file (SQGlobDataSetWrapper). Edits go to the
    /// file's data set through commands; the file is written when the dialog's OK saves it.
    /// </summary>
    internal class SQBasicParamGridControl : GridControlBase
    {
        private PresentationState m_state;
        private ToolbarsManagerBase m_toolbarsMgr;
        private SQBasicParamConfig m_config;
        private ElementData[] m_elementData;
        private string m_selectedHeaderColumn;
        private bool m_sqParamChanged;
        private bool m_cellEditError;

        public SQBasicParamGridControl()
        {
            ((ISupportInitialize)(this)).BeginInit();
            ((ISupportInitialize)(this)).EndInit();
            m_config = new SQBasicParamConfig(this);
            m_config.SetDefault(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CloseView();
                if (m_state != null)
                {
                    m_state.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);
                    m_state = null;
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
            m_state.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);
            if (SQGlobDataSet != null)
            {
                OpenView();
            }
        }

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
        }

        #region Properties

        internal PresentationState PresentationState
        {
            get { return m_state; }
        }

        internal SQBasicParamConfig Config
        {
            get { return m_config; }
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

        /// <summary>The elements of the element database, by atomic number - 1.</summary>
        internal ElementData[] ElementData
        {
            get
            {
                if (m_elementData == null)
                {
                    IcpElemDatabase database = new IcpElemDatabase();
                    database.Read();
                    m_elementData = database.ElementArray;
                }
                return m_elementData;
            }
        }

        /// <summary>The data set of the open SQ global file, or null when none is open.</summary>
        internal IcpSQGlobDataSet SQGlobDataSet
        {
            get
            {
                if (m_state == null)
                    return null;
                SQGlobDataSetWrapper wrapper = SQGlobDataSetWrapper.GetInstance(m_state.Context);
                return wrapper == null ? null : wrapper.SQGlobDataSet;
            }
        }

        internal bool HasSQFile
        {
            get { return SQGlobDataSet != null; }
        }

        /// <summary>Whether a parameter of the open file was set since it was opened or saved.</summary>
        internal bool IsSQFileDirty
        {
            get { return m_sqParamChanged; }
        }

        /// <summary>Whether a parameter was set through this grid or its dialog since the file was opened.</summary>
        internal bool IsSQParamChanged
        {
            get { return m_sqParamChanged; }
        }

        /// <summary>The global settings row of the open file (the first one).</summary>
        internal IcpSQGlobDataSet.SqGlobalInfoRow CurrentSqGlobalInfoRow
        {
            get
            {
                IcpSQGlobDataSet dataSet = SQGlobDataSet;
                if (dataSet == null)
                    return null;
                foreach (IcpSQGlobDataSet.SqGlobalInfoRow row in dataSet.SqGlobalInfo.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                        return row;
                }
                return null;
            }
        }

        internal short CurrentGlobalInfoID
        {
            get
            {
                IcpSQGlobDataSet.SqGlobalInfoRow row = CurrentSqGlobalInfoRow;
                return row == null ? (short)0 : row.GlobalInfoID;
            }
        }

        internal int MinimumPeak
        {
            get
            {
                IcpSQGlobDataSet.SqGlobalInfoRow row = CurrentSqGlobalInfoRow;
                return (row == null || row.IsNull(SQSchema.SQGlobDataSet.SqGlobalInfo.MinimumPeak)) ? 0 : row.MinimumPeak;
            }
        }

        internal string SQTitle
        {
            get { return GlobalInfoText(SQSchema.SQGlobDataSet.SqGlobalInfo.Title); }
        }

        internal string ConcUnit
        {
            get { return GlobalInfoText(SQSchema.SQGlobDataSet.SqGlobalInfo.ConcUnit); }
        }

        internal string SQMode
        {
            get { return GlobalInfoText("SQMode"); }
        }

        private string GlobalInfoText(string column)
        {
            IcpSQGlobDataSet.SqGlobalInfoRow row = CurrentSqGlobalInfoRow;
            if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
                return null;
            return row[column].ToString();
        }

        internal string SelectedHeaderColumn
        {
            get { return m_selectedHeaderColumn; }
        }

        /// <summary>
        /// The factor by which a stored semi quant factor (per ppb) is shown in the file's
        /// concentration unit: 1 for ppb, 1000 for ppm, 0.001 for ppt.
        /// </summary>
        internal double GetReadSQFMultiplier()
        {
            SQFactorUnit unit;
            string concUnit = ConcUnit;
            if (string.IsNullOrEmpty(concUnit) || !Enum.IsDefined(typeof(SQFactorUnit), concUnit))
                return 1.0;
            unit = (SQFactorUnit)Enum.Parse(typeof(SQFactorUnit), concUnit);
            switch (unit)
            {
                case SQFactorUnit.PPM:
                    return 1000.0;
                case SQFactorUnit.PPT:
                    return 0.001;
                default:
                    return 1.0;
            }
        }

        #endregion Properties

        #region Editable cells

        private IcpSQGlobDataSet.ElemParamRow GetElemParamRow(UltraGridCell cell)
        {
            DataRowView view = cell == null ? null : cell.Row.ListObject as DataRowView;
            if (view == null || view.Row.RowState == DataRowState.Deleted || view.Row.RowState == DataRowState.Detached)
                return null;
            return view.Row as IcpSQGlobDataSet.ElemParamRow;
        }

        private int IsotopeCount(IcpSQGlobDataSet.ElemParamRow row)
        {
            if (row == null || row.IsNull(SQSchema.SQGlobDataSet.ElemParam.AtomicNumber))
                return 0;
            int index = row.AtomicNumber - 1;
            if (index < 0 || index >= ElementData.Length || ElementData[index] == null || ElementData[index].Isotopes == null)
                return 0;
            return ElementData[index].Isotopes.Length;
        }

        /// <summary>A base mass can be chosen where the element has more than one isotope.</summary>
        internal bool IsBaseMassEditable(UltraGridCell cell)
        {
            return IsotopeCount(GetElemParamRow(cell)) > 1;
        }

        /// <summary>Reported masses can be chosen where the element has isotopes.</summary>
        internal bool IsReportedMassEditable(UltraGridCell cell)
        {
            return IsotopeCount(GetElemParamRow(cell)) > 0;
        }

        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_state == null || m_state.Context.IsCommandRunning || GetElemParamRow(cell) == null)
                return false;
            string name = cell.Column.PropertyDescriptor.Name;
            if (name == SQSchema.SQGlobDataSet.ElemParam.BaseMass)
                return IsBaseMassEditable(cell);
            if (name == SQSchema.SQGlobDataSet.ElemParam.ReportedMass)
                return IsReportedMassEditable(cell);
            return name == SQSchema.SQGlobDataSet.ElemParam.SemiqFactor;
        }

        #endregion Editable cells

        #region Editing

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

        /// <summary>The grid does not write its rows: each edit becomes a command on the file's data set.</summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            if (e.Cancel)
                return;
            e.Cancel = true;
            if (!IsEditable(e.Cell))
                return;

            IcpSQGlobDataSet.ElemParamRow row = GetElemParamRow(e.Cell);
            string name = e.Cell.Column.PropertyDescriptor.Name;
            object value = e.NewValue is DBNull ? null : e.NewValue;
            if (value != null && name == SQSchema.SQGlobDataSet.ElemParam.SemiqFactor)
            {
                // The cell shows the factor in the file's unit; the file keeps it per ppb.
                value = Convert.ToDouble(value, CultureInfo.CurrentCulture) / GetReadSQFMultiplier();
            }
            else if (value != null && name == SQSchema.SQGlobDataSet.ElemParam.BaseMass)
            {
                value = Convert.ToInt32(value, CultureInfo.CurrentCulture);
            }
            AppCommandBase cmd = new CmdSetSQGlobElementAttributes(m_state.Context, row.GlobalInfoID,
                new short[] { row.ElemParamID }, name, value);
            ExecuteCmdUtil(cmd, value);
        }

        internal void ExecuteCmdUtil(AppCommandBase cmd, object newValue)
        {
            if (cmd != null)
            {
                object result;
                if (m_state.ExecuteCommand(this, cmd, out result))
                {
                    m_sqParamChanged = true;
                }
            }
        }

        /// <summary>The reported masses are chosen in the report mass list instead of the drop-down.</summary>
        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {
            base.OnBeforeCellListDropDown(e);
            if (e.Cancel || e.Cell.Column.PropertyDescriptor.Name != SQSchema.SQGlobDataSet.ElemParam.ReportedMass)
                return;
            e.Cancel = true;
            ShowReportMassDialog(e.Cell);
        }

        protected override void OnDoubleClickCell(DoubleClickCellEventArgs e)
        {
            base.OnDoubleClickCell(e);
            if (e.Cell.Column.PropertyDescriptor.Name == SQSchema.SQGlobDataSet.ElemParam.ReportedMass)
                ShowReportMassDialog(e.Cell);
        }

        private void ShowReportMassDialog(UltraGridCell cell)
        {
            if (!IsEditable(cell))
                return;
            UIElement element = cell.GetUIElement();
            Rectangle bounds = element == null ? Rectangle.Empty : this.RectangleToScreen(element.Rect);
            using (SelectReportMassDialog dlg = new SelectReportMassDialog())
            {
                dlg.SetDataItems(this, GetElemParamRow(cell));
                dlg.SetCellBounds(bounds);
                dlg.ShowDialog(this);
            }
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
            UltraGridColumn column = null;
            object value = null;
            short globalInfoId = 0;
            List<short> ids = new List<short>();
            foreach (UltraGridCell cell in Selected.Cells)
            {
                IcpSQGlobDataSet.ElemParamRow row = GetElemParamRow(cell);
                if (row == null)
                    continue;
                if (column == null)
                {
                    column = cell.Column;
                    value = row[column.PropertyDescriptor.Name];
                    globalInfoId = row.GlobalInfoID;
                }
                else if (cell.Column == column && IsEditable(cell))
                {
                    ids.Add(row.ElemParamID);
                }
            }
            if (column == null || ids.Count == 0)
                return;
            ExecuteCmdUtil(new CmdSetSQGlobElementAttributes(m_state.Context, globalInfoId, ids.ToArray(),
                column.PropertyDescriptor.Name, value is DBNull ? null : value), value);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            UIElement element = DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            HeaderUIElement header = element == null ? null : element.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
            Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = header == null ? null : header.Header as Infragistics.Win.UltraWinGrid.ColumnHeader;
            if (header != null)
            {
                m_selectedHeaderColumn = (columnHeader == null || columnHeader.Column == null) ? null : columnHeader.Column.Key;
                Invalidate();
            }
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new SQBasicParamDrawFilter(this);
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

        #region File open and close

        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdOpenSQGlobFile)
            {
                m_sqParamChanged = false;
                OpenView();
            }
            else if (e.Command is CmdCloseSQGlobFile)
            {
                CloseView();
            }
            else if (e.Command is CmdSaveSQGlobFileAs)
            {
                m_sqParamChanged = false;
            }
            else if (!IsDisposed)
            {
                Invalidate();
            }
        }

        private void OpenView()
        {
            CloseView();
            if (SQGlobDataSet == null)
                return;
            SQBasicParamView view = new SQBasicParamView(this);
            this.DataSource = view;
            view.Initialize();
        }

        private void CloseView()
        {
            SQBasicParamView view = this.DataSource as SQBasicParamView;
            if (view != null)
            {
                view.OnSQFileClosed();
                this.DataSource = null;
                view.Dispose();
            }
        }

        #endregion File open and close
    }

    /// <summary>
    /// Column layout of the SQ basic parameters grid: the element parameter band of the SQ global
    /// file, with the columns and captions of the global table settings.
    /// </summary>
    internal class SQBasicParamConfig : GridConfigBase
    {
        private SQBasicParamGridControl m_grid;

        internal SQBasicParamConfig(SQBasicParamGridControl grid)
        {
            m_grid = grid;
        }

        public override GridConfigBase Clone()
        {
            SQBasicParamConfig that = new SQBasicParamConfig(m_grid);
            that.CopyFrom(this);
            return that;
        }

        public override void SetDefault(bool readConfigFile)
        {
            Clear();
            using (IcpSQGlobDataSet dataSet = new IcpSQGlobDataSet())
            {
                BandConfig band = new BandConfig(SQSchema.SQGlobDataSet.Consts.ElemParamTableName);
                band.SetDefault("GlobalTablePane", this, dataSet.ElemParam, readConfigFile, null);
                ColumnConfig column = new ColumnConfig(SQBasicParamPropertyDescriptor.ElementCol);
                column.Caption = GlobalTableConfiguration.GetColumnCaption(band.Name, column.Name);
                band.AddColumn(column.Name, column);
                BandConfigs.Add(band.Name, band);

                string[] defaults = new string[] {
                    SQSchema.SQGlobDataSet.ElemParam.AtomicNumber, SQBasicParamPropertyDescriptor.ElementCol,
                    SQSchema.SQGlobDataSet.ElemParam.BaseMass, SQSchema.SQGlobDataSet.ElemParam.SemiqFactor,
                    SQSchema.SQGlobDataSet.ElemParam.ReportedMass };
                band.SetVisibleColumnNames(readConfigFile ? GlobalTableConfiguration.GetVisibleColumns(band.Name, defaults) : defaults);
            }
        }

        protected override void UpdateColumns(UltraGrid grid)
        {
            string bandName = SQSchema.SQGlobDataSet.Consts.ElemParamTableName;
            if (!grid.DisplayLayout.Bands.Exists(bandName))
                return;
            UltraGridBand band = grid.DisplayLayout.Bands[bandName];
            BandConfig config = BandConfigs[bandName];
            band.HeaderVisible = false;
            foreach (UltraGridColumn column in band.Columns)
            {
                SQBasicParamPropertyDescriptor pd = column.PropertyDescriptor as SQBasicParamPropertyDescriptor;
                if (pd == null)
                    continue;
                column.SortComparer = ColumnSortComparer.Instance;
                UpdateColumnAttributes(column);
                column.Hidden = config.IsColumnHidden(pd.ColumnName) || !config.IsColumnVisible(pd.ColumnName);
                column.Header.Caption = config.GetColumnCaption(pd.ColumnName);
                if (pd.ColumnName == SQSchema.SQGlobDataSet.ElemParam.ReportedMass)
                {
                    column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
                }
            }
        }
    }
}
