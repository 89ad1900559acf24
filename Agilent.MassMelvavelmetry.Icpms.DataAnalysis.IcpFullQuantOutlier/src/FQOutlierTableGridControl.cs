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
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid of the full quant outlier settings: one row per outlier check with its enabled flag
    /// (a user setting), its limits and its reference (columns of the method's target compounds
    /// that are used for full quant, set through method commands).
    /// </summary>
    internal class FQOutlierTableGridControl : GridControlBase
    {
        private PresentationState m_state;
        private EditMethodState m_methodState;
        private ToolbarsManagerBase m_toolbarsMgr;
        private FQOutlierConfig m_config;
        private FQOutlierDataSet m_dataSet;
        private bool m_cellEditError;
        private string m_selectedHeaderColumn;

        public FQOutlierTableGridControl()
        {
            ((ISupportInitialize)(this)).BeginInit();
            ((ISupportInitialize)(this)).EndInit();

            m_config = new FQOutlierConfig(this);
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
                m_methodState = null;
                ToolbarsManager = null;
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
            m_methodState = state.EditMethodState;
            m_state.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
            m_state.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);

            FQOutlierView view = new FQOutlierView(this);
            this.DataSource = view;
            DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            view.Initialize();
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

        internal FQOutlierConfig Config
        {
            get { return m_config; }
        }

        internal FQOutlierDataSet FQOutlierDataSet
        {
            get
            {
                if (m_dataSet == null)
                {
                    m_dataSet = new FQOutlierDataSet();
                }
                return m_dataSet;
            }
        }

        /// <summary>The key of the column whose header was clicked last, or null.</summary>
        internal string SelectedHeaderColumn
        {
            get { return m_selectedHeaderColumn; }
        }

        internal ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting -= new CancelEventHandler(OnToolExecuting);
                }
                m_toolbarsMgr = value;
                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting += new CancelEventHandler(OnToolExecuting);
                }
            }
        }

        #endregion Properties

        #region Levels

        /// <summary>
        /// The calibration levels of the method's full quant target compounds (those named by a
        /// whole number), in ascending order, at most 20.
        /// </summary>
        internal List<string> GetLevels()
        {
            List<int> levels = new List<int>();
            QuantitationDataSet dataSet = m_state.Context.MethodDataSet;
            foreach (QuantitationDataSet.CalibrationRow row in dataSet.Calibration.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.IsLevelNameNull())
                    continue;
                int level;
                if (int.TryParse(row.LevelName, NumberStyles.Integer, CultureInfo.InvariantCulture, out level) &&
                    !levels.Contains(level))
                {
                    levels.Add(level);
                }
            }
            levels.Sort();
            List<string> result = new List<string>();
            foreach (int level in levels)
            {
                if (result.Count == 20)
                    break;
                result.Add(level.ToString(CultureInfo.InvariantCulture));
            }
            return result;
        }

        /// <summary>The caption of a reference level in the level list.</summary>
        internal static string LevelCaptionConverter(string level)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}", Properties.Resources.Reference_Level, level);
        }

        #endregion Levels

        #region Editing

        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_state == null || m_state.Context.IsCommandRunning || !m_state.EditingMethod)
                return false;

            OutlierPropertyDescriptorBase desc = cell.Column.PropertyDescriptor as OutlierPropertyDescriptorBase;
            return desc != null && desc.IsEditableCell(cell);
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

        /// <summary>
        /// The grid never writes to its rows: an enabled flag goes to the user settings, a limit
        /// or a reference to the method through a command.
        /// </summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            if (e.Cancel)
                return;
            e.Cancel = true;

            if (!IsEditable(e.Cell))
                return;

            DataRowView view = e.Cell.Row.ListObject as DataRowView;
            FQOutlierDataSet.FQOutlierRow row = view == null ? null : view.Row as FQOutlierDataSet.FQOutlierRow;
            if (row == null || row.IsOutlierTypeNull())
                return;

            string columnName = e.Cell.Column.PropertyDescriptor.Name;
            if (columnName == FQOutlier.OutlierEnabled)
            {
                SetOutlierEnabled(row, e.NewValue);
                return;
            }

            object value = e.NewValue;
            if (columnName == FQOutlier.Reference && value is ReferenceComboItem)
            {
                // "None": the check applies whatever the reference.
                value = null;
            }
            AppCommandBase cmd = _CreateCommand(row, columnName, value);
            ExecuteCmdUtil(cmd, value);
        }

        private void SetOutlierEnabled(FQOutlierDataSet.FQOutlierRow row, object value)
        {
            Dictionary<string, bool> changed = new Dictionary<string, bool>();
            OutlierConverter.GetInstance().SetOutlierEnabled(row.OutlierType, value, changed);
            if (changed.Count == 0)
                return;

            OutlierConverter.GetInstance().ApplyOutlierEnabled();
            foreach (KeyValuePair<string, bool> pair in changed)
            {
                row[FQOutlier.OutlierEnabled] = pair.Value;
                row.AcceptChanges();
                if (m_methodState != null)
                {
                    m_methodState.InformFQOutlierEnabledChange(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Makes the command that sets the method column behind a limit or reference cell of an
        /// outlier row, on every target compound used for full quant; null when the cell has no
        /// column in the method or no compound is used for full quant.
        /// </summary>
        internal AppCommandBase _CreateCommand(FQOutlierDataSet.FQOutlierRow row, string outlierColumn, object value)
        {
            if (m_state == null || row == null || row.IsOutlierTypeNull())
                return null;
            if (value is DBNull)
                value = null;

            string quantColumn = OutlierConverter.GetInstance().GetQuantitaionDataSetColumn(row.OutlierType, outlierColumn);
            if (string.IsNullOrEmpty(quantColumn))
                return null;

            QuantitationDataSet dataSet = m_state.Context.MethodDataSet;
            List<short> compoundIds = new List<short>();
            foreach (QuantitationDataSet.TargetCompoundRow compound in dataSet.TargetCompound.Rows)
            {
                if (compound.RowState != DataRowState.Deleted && !compound.IsFQUsedFlagNull() && compound.FQUsedFlag)
                {
                    compoundIds.Add(compound.CompoundID);
                }
            }
            if (compoundIds.Count == 0)
                return null;

            return new CmdSetMethodTargetCompoundAttributes(m_state.Context, compoundIds.ToArray(),
                new NameValue[] { new NameValue(quantColumn, value) });
        }

        internal void ExecuteCmdUtil(AppCommandBase cmd, object newValue)
        {
            if (cmd != null)
            {
                object result;
                m_state.ExecuteCommand(this, cmd, out result);
            }
        }

        /// <summary>A reference that is chosen from levels opens the level list instead of the drop-down.</summary>
        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {
            base.OnBeforeCellListDropDown(e);
            if (e.Cancel || e.Cell.Column.PropertyDescriptor.Name != FQOutlier.Reference)
                return;

            DataRowView view = e.Cell.Row.ListObject as DataRowView;
            FQOutlierDataSet.FQOutlierRow row = view == null ? null : view.Row as FQOutlierDataSet.FQOutlierRow;
            if (row == null || row.IsOutlierTypeNull() || GetLevels().Count == 0)
                return;

            e.Cancel = true;
            UIElement element = e.Cell.GetUIElement();
            Rectangle bounds = element == null ? Rectangle.Empty : this.RectangleToScreen(element.Rect);
            using (SelectLevelDialog dlg = new SelectLevelDialog())
            {
                dlg.SetDataItems(this, bounds, row);
                dlg.ShowDialog(this);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            UIElement element = DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            HeaderUIElement header = element == null ? null : element.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
            Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = header == null ? null : header.Header as Infragistics.Win.UltraWinGrid.ColumnHeader;
            string key = (columnHeader == null || columnHeader.Column == null) ? null : columnHeader.Column.Key;
            if (header != null && key != m_selectedHeaderColumn)
            {
                m_selectedHeaderColumn = key;
                Invalidate();
            }
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new FQOutlierDrawFilter(this);
        }

        #endregion Editing

        #region Commands and bindings

        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            if ((CurrentState & UltraGridState.InEdit) != 0)
            {
                if (!this.PerformAction(UltraGridAction.ExitEditMode) || m_cellEditError)
                {
                    e.Cancel = true;
                }
            }
        }

        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdIcpImportMethodFromSample || e.Command is CmdNewMethod)
            {
                SuspendBindings();
            }
        }

        /// <summary>
        /// The limits and references are read from the method, so every method command that ends
        /// redraws the rows.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            if (IsSuspendBindings)
            {
                ResumeBindings();
            }
            if (!IsDisposed)
            {
                Invalidate();
            }
        }

        #endregion Commands and bindings
    }
}
