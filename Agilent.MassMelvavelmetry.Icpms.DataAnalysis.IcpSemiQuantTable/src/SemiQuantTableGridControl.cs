using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// One of the three grids of the semi quant table, after its SQViewMode: the method's global
    /// semi quant settings (SQGlobal), the standard elements (SQElement) or the internal standards
    /// (SQIstd). Edits go to the method setup session through commands.
    /// </summary>
    internal class SemiQuantTableGridControl : GridControlBase
    {
        private PresentationState m_state;
        private SemiQuantTableConfig m_config;
        private SQMethodDataSet m_dataSet;
        private SQViewMode m_viewMode = SQViewMode.SQElement;
        private bool m_showAdvancedTask;
        private string m_selectedHeaderColumn;

        public SemiQuantTableGridControl()
        {
            ((ISupportInitialize)(this)).BeginInit();
            ((ISupportInitialize)(this)).EndInit();
            m_config = new SemiQuantTableConfig(this);
            m_config.SetDefault(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.DataSource is IDisposable)
                {
                    IDisposable view = (IDisposable)this.DataSource;
                    this.DataSource = null;
                    view.Dispose();
                }
                if (m_state != null)
                {
                    m_state.Context.CommandStart -= new CommandEventHandler(this.OnCommandStart);
                    m_state.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);
                    m_state = null;
                }
                if (m_config != null)
                {
                    m_config.Dispose();
                    m_config = null;
                }
                if (m_dataSet != null)
                {
                    m_dataSet.Dispose();
                    m_dataSet = null;
                }
            }
            base.Dispose(disposing);
        }

        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_state.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
            m_state.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);

            SQTableViewBase view;
            switch (m_viewMode)
            {
                case SQViewMode.SQGlobal:
                    view = new SQGlobalView(this);
                    break;
                case SQViewMode.SQIstd:
                    view = new SQISTDView(this);
                    break;
                default:
                    view = new SQElementView(this);
                    break;
            }
            this.DataSource = view;
            DisplayLayout.ViewStyle = (m_viewMode == SQViewMode.SQIstd) ? ViewStyle.MultiBand : ViewStyle.SingleBand;
            if (SemiQMethodSetupSession.IsActive(m_state.Context))
            {
                view.Initialize();
            }
        }

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
            DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.SelectTypeRow = SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
        }

        #region Properties

        internal PresentationState PresentationState
        {
            get { return m_state; }
        }

        internal SemiQuantTableConfig Config
        {
            get { return m_config; }
        }

        internal SQMethodDataSet SQMethodDataSet
        {
            get
            {
                if (m_dataSet == null)
                {
                    m_dataSet = new SQMethodDataSet();
                }
                return m_dataSet;
            }
        }

        /// <summary>Which of the semi quant tables the grid shows; set before SetPresentationState.</summary>
        internal SQViewMode SQViewMode
        {
            get { return m_viewMode; }
            set { m_viewMode = value; }
        }

        /// <summary>Whether the internal standard (advanced) part of the table is shown; kept in the user settings.</summary>
        internal bool ShowAdvancedTask
        {
            get { return m_showAdvancedTask; }
            set { m_showAdvancedTask = value; }
        }

        internal string SelectedHeaderColumn
        {
            get { return m_selectedHeaderColumn; }
        }

        #endregion Properties

        #region Internal standards

        /// <summary>Builds the rows of the internal standard grid from the method.</summary>
        internal void InitializeISTDTable()
        {
            SQTableViewBase view = this.DataSource as SQTableViewBase;
            if (view != null && m_state != null && SemiQMethodSetupSession.IsActive(m_state.Context))
            {
                view.Initialize();
            }
        }

        /// <summary>Shows the concentration column of the internal standards.</summary>
        internal void SetISTDConcColumnsDisplay()
        {
            ShowIstdColumn(SQISTDConcPropertyDescriptor.ColName);
        }

        /// <summary>Shows the unit column of the internal standards.</summary>
        internal void SetISTDConcUnitColumnsDisplay()
        {
            ShowIstdColumn(SQISTDInfo.SQISTDUnit);
        }

        private void ShowIstdColumn(string columnName)
        {
            if (!DisplayLayout.Bands.Exists(Consts.RelationFkSQISTDGlobalSQISTDInfo))
                return;
            UltraGridBand band = DisplayLayout.Bands[Consts.RelationFkSQISTDGlobalSQISTDInfo];
            if (band.Columns.Exists(columnName))
            {
                band.Columns[columnName].Hidden = false;
            }
        }

        #endregion Internal standards

        #region Elements

        /// <summary>Adds the elements (atomic numbers) to the standard elements, or to the internal standards in the ISTD grid.</summary>
        internal void AddStandardElement(List<int> atomicNumbers)
        {
            if (m_state == null || atomicNumbers == null || atomicNumbers.Count == 0)
                return;
            SemiQMethodSetupSession session = SemiQMethodSetupSession.GetInstance(m_state.Context);
            List<int> present = IsIstd ? session.ISTDAtomicNumbers : session.AtomicNumbers;
            foreach (int atomicNumber in atomicNumbers)
            {
                if (present.Contains(atomicNumber))
                    continue;
                if (IsIstd)
                    session.AddMethodSQISTD(atomicNumber);
                else
                    session.AddMethodSQElement(atomicNumber);
            }
            InitializeISTDTable();
        }

        /// <summary>Removes the elements (atomic numbers) from the grid's list.</summary>
        internal void RemoveElement(List<int> atomicNumbers)
        {
            if (m_state == null || atomicNumbers == null || atomicNumbers.Count == 0)
                return;
            ExecuteCmdUtil(new CmdRemoveSQElements(m_state.Context, atomicNumbers.ToArray(), IsIstd));
        }

        internal bool CanRemoveElement
        {
            get { return !IsIstd && SelectedAtomicNumbers().Count > 0; }
        }

        /// <summary>Removes the elements of the selected rows.</summary>
        internal void RemoveElement()
        {
            RemoveElement(SelectedAtomicNumbers());
        }

        internal bool CanRemoveISTD
        {
            get { return IsIstd && SelectedAtomicNumbers().Count > 0; }
        }

        internal void RemoveISTD()
        {
            RemoveElement(SelectedAtomicNumbers());
        }

        private bool IsIstd
        {
            get { return m_viewMode == SQViewMode.SQIstd; }
        }

        private List<int> SelectedAtomicNumbers()
        {
            List<int> result = new List<int>();
            if (m_state == null || m_state.Context.IsCommandRunning)
                return result;
            List<UltraGridRow> rows = new List<UltraGridRow>();
            foreach (UltraGridRow row in Selected.Rows)
                rows.Add(row);
            foreach (UltraGridCell cell in Selected.Cells)
                rows.Add(cell.Row);
            if (rows.Count == 0 && ActiveRow != null)
                rows.Add(ActiveRow);
            foreach (UltraGridRow row in rows)
            {
                int atomicNumber;
                if (TryGetAtomicNumber(row, out atomicNumber) && !result.Contains(atomicNumber))
                    result.Add(atomicNumber);
            }
            return result;
        }

        private static bool TryGetAtomicNumber(UltraGridRow row, out int atomicNumber)
        {
            atomicNumber = 0;
            DataRowView view = row == null ? null : row.ListObject as DataRowView;
            if (view == null || view.Row.RowState == DataRowState.Deleted || view.Row.RowState == DataRowState.Detached)
                return false;
            SQMethodDataSet.SQElementInfoRow element = view.Row as SQMethodDataSet.SQElementInfoRow;
            if (element != null)
            {
                atomicNumber = element.SQAtomicNumber;
                return true;
            }
            SQMethodDataSet.SQISTDInfoRow istd = view.Row as SQMethodDataSet.SQISTDInfoRow;
            if (istd != null)
            {
                atomicNumber = istd.SQISTDAtomicNumber;
                return true;
            }
            return false;
        }

        #endregion Elements

        #region Fill down

        internal bool CanFillDown()
        {
            UltraGridCell cell = ActiveCell;
            return cell != null && Selected.Cells.Count > 1 && IsEditable(cell);
        }

        /// <summary>Sets the value of the first selected cell of a column in the other selected cells of that column.</summary>
        internal void FillDown()
        {
            if (!CanFillDown())
                return;
            Dictionary<UltraGridColumn, object> first = new Dictionary<UltraGridColumn, object>();
            List<int> targets = new List<int>();
            UltraGridColumn column = null;
            object value = null;
            foreach (UltraGridCell cell in Selected.Cells)
            {
                if (column == null)
                {
                    column = cell.Column;
                    value = cell.Value;
                    continue;
                }
                int atomicNumber;
                if (cell.Column == column && TryGetAtomicNumber(cell.Row, out atomicNumber))
                    targets.Add(atomicNumber);
            }
            if (column == null || targets.Count == 0)
                return;
            ExecuteCmdUtil(CreateElementCommand(targets.ToArray(), column.PropertyDescriptor.Name, value));
        }

        #endregion Fill down

        #region Editing

        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_state == null || m_state.Context.IsCommandRunning || !m_state.EditingMethod)
                return false;

            string name = cell.Column.PropertyDescriptor.Name;
            switch (m_viewMode)
            {
                case SQViewMode.SQGlobal:
                    if (name == AdvancedTaskPropertyDescriptor.ColName)
                        return true;
                    return name != Schema.Batch.BatchID && name != Schema.Batch.SampleID && !cell.Column.PropertyDescriptor.IsReadOnly;
                case SQViewMode.SQIstd:
                    return name == SQISTDModePropertyDescriptor.ColName || name == SQISTDConcPropertyDescriptor.ColName || name == SQISTDInfo.SQISTDUnit;
                default:
                    return name == SQElementInfo.SQFactorConcentration || name == SQElementInfo.SQFactorUnit;
            }
        }

        /// <summary>The grid does not write its rows: each edit becomes a command on the method.</summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            if (e.Cancel)
                return;

            string name = e.Cell.Column.PropertyDescriptor.Name;
            if (m_viewMode == SQViewMode.SQGlobal && name == AdvancedTaskPropertyDescriptor.ColName)
            {
                // The flag is a user setting, not a method value.
                m_showAdvancedTask = Convert.ToBoolean(e.NewValue, CultureInfo.InvariantCulture);
                MethodTableConfiguration.ShowSQAdvancedTask = m_showAdvancedTask;
                e.Cancel = true;
                return;
            }

            e.Cancel = true;
            if (!IsEditable(e.Cell))
                return;

            object value = e.NewValue is DBNull ? null : e.NewValue;
            AppCommandBase cmd = null;
            if (m_viewMode == SQViewMode.SQGlobal)
            {
                cmd = new CmdSetMethodSampleAttributes(m_state.Context, name, value);
            }
            else if (m_viewMode == SQViewMode.SQIstd && name == SQISTDModePropertyDescriptor.ColName)
            {
                cmd = new CmdSetSQElementAttributes(m_state.Context, new int[0], true,
                    SQISTDCorrectionParametersXmlItems.ISTDMode.ToString(), value == null ? null : value.ToString());
            }
            else
            {
                int atomicNumber;
                if (TryGetAtomicNumber(e.Cell.Row, out atomicNumber))
                    cmd = CreateElementCommand(new int[] { atomicNumber }, name, value);
            }
            ExecuteCmdUtil(cmd);
        }

        /// <summary>The command that sets a concentration or unit of standard elements or internal standards.</summary>
        private AppCommandBase CreateElementCommand(int[] atomicNumbers, string name, object value)
        {
            string item;
            object typed;
            if (name == SQElementInfo.SQFactorConcentration || name == SQISTDConcPropertyDescriptor.ColName)
            {
                item = IsIstd ? SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString()
                    : SQFactorCorrectionParametersXmlItems.StdElementN_Concentration.ToString();
                typed = value == null ? 0.0 : Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            else if (name == SQElementInfo.SQFactorUnit || name == SQISTDInfo.SQISTDUnit)
            {
                item = IsIstd ? SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString()
                    : SQFactorCorrectionParametersXmlItems.StdElementN_Unit.ToString();
                typed = value == null ? null : value.ToString();
            }
            else
            {
                return null;
            }
            return new CmdSetSQElementAttributes(m_state.Context, atomicNumbers, IsIstd, item, typed);
        }

        private void ExecuteCmdUtil(AppCommandBase cmd)
        {
            if (cmd != null)
            {
                object result;
                m_state.ExecuteCommand(this, cmd, out result);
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
            return new SemiQuantTableDrawFilter(this);
        }

        #endregion Editing

        #region Commands and bindings

        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdIcpImportMethodFromSample || e.Command is CmdNewMethod)
            {
                SuspendBindings();
            }
            SQTableViewBase view = this.DataSource as SQTableViewBase;
            if (view != null)
                view.OnCommandStart();
        }

        /// <summary>The rows are read from the method setup session, so they are built again after each command.</summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            if (IsSuspendBindings)
                ResumeBindings();
            SQTableViewBase view = this.DataSource as SQTableViewBase;
            if (view != null && !IsDisposed && m_state != null && SemiQMethodSetupSession.IsActive(m_state.Context))
            {
                view.OnCommandEnd();
            }
        }

        #endregion Commands and bindings
    }
}
