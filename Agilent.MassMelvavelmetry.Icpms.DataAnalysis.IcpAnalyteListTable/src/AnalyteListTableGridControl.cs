/*
 * Grid control that shows and edits a method's analyte list in one of three view modes (global,
 * target compound, peak list), binding a view object and band filters chosen by the mode.
 * Committed cell edits are cancelled in the grid and turned into commands run through the
 * presentation state; paste, delete, fill down and header-click fills take the same route, and
 * extra commands keep ISTD links, qualifiers and integration in step. SetPresentationState must be
 * called before editing. It subscribes to the state's command and data-load events, whose start
 * handlers suspend bindings and whose end handlers resume them and rebuild the view and filters.
 * Header clicks, paste and navigation share the flags m_headerColumnName, m_headerClicking and
 * m_pasting, which decide whether an edit touches one cell or a whole column. Highlighting passes
 * compound ids between this grid and the method edit state in both directions.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;
using ErrorEventArgs = Infragistics.Win.UltraWinGrid.ErrorEventArgs;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class AnalyteListTableGridControl : GridControlBase
    {
        /// <summary>
        /// Category strings passed as the second argument of Trace.WriteLineIf. Each trace line is
        /// tagged with its kind and the table name, so Enter and Finish lines of one method can be
        /// paired in a trace log.
        /// </summary>
        private const string CatBase = "AnalyteListTable";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Key of the column whose header was last clicked. It is null or empty when no column-wide
        /// edit is pending. ClickHeaderAction sets it, OnBeforeCellUpdate reads it to fill the
        /// whole column, and moving to another cell, finishing an edit or a paste clears it.
        /// </summary>
        private string m_headerColumnName;
        /// <summary>
        /// True only while ClickHeaderAction is selecting a column's cells. OnBeforeCellDeactivate
        /// and OnInformMethodNavigateChange check it to ignore the selection changes that loop
        /// causes.
        /// </summary>
        private bool m_headerClicking;

        /// <summary>
        /// Columns that ResetSort sets to ascending outside Chromatogram mode and outside the
        /// qualifier band. The array order is the order in which sort indicators are set, so MZ is
        /// the first key, then tune step, name and retention time.
        /// </summary>
        private static readonly string[] defaultSortColumns = new string[] 
            {
                TargetCompound.MZ,
                TargetCompound.TuneStep,
                TargetCompound.CompoundName,
                TargetCompound.MethodRetentionTime
            };
        /// <summary>
        /// Count of MZ or MethodRetentionTime cells met by OnBeforeMultiCellOperation during
        /// pastes. OnBeforeCellUpdate uses up one count for each matching update that arrives while
        /// m_pasting is true.
        /// </summary>
        private int PasteCount;

        /// <summary>
        /// Fixed in the constructor. It picks the view class, the band filters, the context menu
        /// key, which events are followed and which actions are allowed.
        /// </summary>
        private AnalyteTableViewMode m_mode;
        /// <summary>
        /// Created in the constructor with this grid and owned by it; Dispose disposes it and sets
        /// it to null.
        /// </summary>
        private AnalyteListTableConfig m_config;
        /// <summary>
        /// Null until SetPresentationState is called. IsEditable treats a null state as read-only,
        /// and every command built here takes this state's Context.
        /// </summary>
        private PresentationState m_state;
        /// <summary>
        /// The EditMethodState of m_state, stored in SetPresentationState. It supplies the analysis
        /// mode and the current compound, and receives the navigation reports sent from this grid.
        /// </summary>
        private EditMethodState m_methodState;

        /// <summary>
        /// Set through the ToolbarsManager property. OnMouseUp looks up context menu tools in it,
        /// and its ToolExecuting event runs OnToolExecuting.
        /// </summary>
        private ToolbarsManagerBase m_toolbarsMgr;
        /// <summary>
        /// True between SuspendBindings and ResumeBindings. IsSuspending exposes it, and
        /// OnCommandEnd uses it to tell a standard data open from a plain integration.
        /// </summary>
        private bool m_suspendBindings;

        /// <summary>
        /// Set by OnCellDataError when the grid rejects a typed value and cleared by
        /// OnAfterEnterEditMode, so it describes the latest edit session only.
        /// </summary>
        private bool m_cellEditError;

        /// <summary>
        /// Latest task mode from the EditMethodTaskChangeInfo event. While it is
        /// StandardDataReviewing, reloads and the default highlight run later through BeginInvoke
        /// instead of inside the current event.
        /// </summary>
        private MethodEditTaskMode m_currentTaskMode;
        /// <summary>
        /// True only inside Paste, so OnBeforeCellUpdate can tell pasted updates from typed ones.
        /// </summary>
        private bool m_pasting = false;

        /// <summary>
        /// Compound followed by the peak list view. A negative value means no compound;
        /// SetHighlightMZ then copies it into m_currentHighlightMZ.
        /// </summary>
        private Int16 m_currentHighlightCompoundID;
        /// <summary>
        /// Integer m/z of the highlighted compound, shown in the peak group caption. A negative
        /// value removes the m/z from the caption.
        /// </summary>
        private int m_currentHighlightMZ;

        /// <summary>
        /// True between the start and end of CmdOpenIntegStandardData in target compound mode.
        /// OnCommandStart and OnCommandEnd read it so that an integration run during that open does
        /// not call BeginUpdate or EndUpdate.
        /// </summary>
        private bool m_openingStdData = false;

        /// <summary>
        /// Adds only Enter and Finish trace lines around the base layout initialization.
        /// </summary>
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInitializeLayout", CatEnter);
            base.OnInitializeLayout(e);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInitializeLayout", CatFinish);
        }
     
        /// <summary>
        /// Left clicks go to OnLeftClick for header selection. Right clicks find the band and
        /// column under the pointer and open the context menu tool picked by view mode, column and
        /// analysis mode. Other buttons get only the base handling.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (System.Windows.Forms.MouseButtons.Left == e.Button)
            {
                OnLeftClick(e);
                return;
            }

            if (System.Windows.Forms.MouseButtons.Right != e.Button)
            {
                return;
            }

			// The pointer position is hit-tested against the grid's element tree; a click on no
			// element ends here without a menu.
			Point mousePt = new Point(e.X, e.Y);
			UIElement displayLayout = this.DisplayLayout.UIElement;
            
            UIElement mousePointElement = displayLayout.ElementFromPoint(mousePt);
            if (mousePointElement == null)
            {
                return;
            }
            
            string bandName = null;
            string colName = null;
            UIElement element = null;
            bool isRowSelector = false;

            // Ancestors are checked in the order cell, header, row selector, and the first match
            // fills the names. A band or group header sets only bandName, so colName stays null,
            // and only the row selector branch sets isRowSelector.
            if (null != (element = mousePointElement.GetAncestor(typeof(CellUIElement))))
            {
                CellUIElement cellUIElement = (CellUIElement)element;
                bandName = cellUIElement.Cell.Band.Key;
                colName = cellUIElement.Cell.Column.Key;
            }
            else if (null != (element = mousePointElement.GetAncestor(typeof(HeaderUIElement))))
            {
                HeaderUIElement headerUIElement = (HeaderUIElement)element;
                ISelectableItem selectableItem = headerUIElement.SelectableItem;
                if (selectableItem as ColumnHeader != null)
                {
                    ColumnHeader columnHeader = (ColumnHeader)selectableItem;
                    bandName = columnHeader.Column.Band.Key;
                    colName = columnHeader.Column.Key;
                }
                else if (selectableItem as BandHeader != null)
                {
                    BandHeader bandHeader = (BandHeader)selectableItem;
                    bandName = bandHeader.Band.Key;
                }
                else if(selectableItem as GroupHeader != null)
                {
                    GroupHeader groupHeader= (GroupHeader)selectableItem;
                    bandName = groupHeader.Band.Key;
                }
            }
            else if (null != (element = mousePointElement.GetAncestor(typeof(RowSelectorUIElement))))
            {
                RowSelectorUIElement rowSelectorUIElement = (RowSelectorUIElement)element;
                bandName = rowSelectorUIElement.Row.Band.Key;

                isRowSelector = true;
            }

            // The menu is shown only when the grid sits inside an AnalyteListTable. Without one,
            // the method returns before the clicked band and column are stored.
            AnalyteListTable parent = GetParent();
            if (parent == null)
            {
                return;
            }

            m_lastRawBandName = bandName;
            m_lastRawColumnName = colName;

            // Target compound mode decides first by column: a time chart parameter column gets its
            // own menu whatever the analysis mode. Otherwise Chromatogram mode and the other modes
            // each have a cell menu and a row selector menu. For example a right click on a row
            // selector in Chromatogram mode picks the ChromRowHeader key.
            string productId = string.Empty;
            switch (m_mode)
            {
                case AnalyteTableViewMode.AnalyteGlobal:
                    productId = "ContextMenu.MethodTable.AnalyteListGlobal";
                    break;

                case AnalyteTableViewMode.AnalyteTargetCompound:

                    if (IsTimechartIntegParameters(colName))
                    {
                        productId = "ContextMenu.MethodTable.IntegrationParametersTimachart";
                    }
                    else if(m_methodState.GetAnalysisMode == AnalysisMode.Chromatogram.ToString())
                    {
                        if (!isRowSelector)
                        {
                            productId = "ContextMenu.MethodTable.AnalyteListChrom";
                        }
                        else
                        {
                            productId = "ContextMenu.MethodTable.AnalyteListChromRowHeader";
                        }
                    }
                    else
                    {
                        if (!isRowSelector)
                        {
                            productId = "ContextMenu.MethodTable.AnalyteListTargetCompound";
                        }
                        else
                        {
                            productId = "ContextMenu.MethodTable.AnalyteListTargetCompoundRowHeader";
                        }
                    }
                    break;
                case AnalyteTableViewMode.AnalytePeakList:
                    productId = "ContextMenu.MethodTable.IntegrationPeakList";
                    break;
            }

            // A mode without a menu leaves the key empty and nothing is shown.
            if (productId == string.Empty)
            {
                return;
            }

            // With no toolbar manager, or when the tool under that key is not a popup menu,
            // nothing is shown.
            IPopupMenuToolState popupMenu = m_toolbarsMgr != null ? m_toolbarsMgr.GetTool(productId) as IPopupMenuToolState : null;
            if (popupMenu != null)
            {
                popupMenu.ShowPopupMenu();
            }
        }

        /// <summary>
        /// Walks up the parent chain and returns the nearest AnalyteListTable ancestor, or null
        /// when the top is reached without one.
        /// </summary>
        private AnalyteListTable GetParent()
        {
            Control element = Parent;
            while (element != null)
            {
                if (element is AnalyteListTable)
                {
                    return (AnalyteListTable)element;
                }

                element = element.Parent;
            }
            return null;
        }

        /// <summary>
        /// Cells are painted through an AnalyteListDrawFilter that is given this grid.
        /// </summary>
        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new AnalyteListDrawFilter(this);
        }

        /// <summary>
        /// Checks a paste before the grid applies it. Each cell's new value is tested by a checker
        /// chosen by its column: combo-style columns must match one of their allowed texts, and
        /// other columns must convert to the column's type. Failures are gathered by column, so one
        /// warning names each failing column once, and the whole paste is then cancelled. Other
        /// operations go straight to the base.
        /// </summary>
        protected override void OnBeforeMultiCellOperation(BeforeMultiCellOperationEventArgs e)
        {

            if (e.Operation == MultiCellOperation.Paste)
            {
                bool hasInvalidData = false;
                bool hasComboBoxError = false; 
                // Keyed by property name, so one column is reported once however many of its cells
                // fail. The Type values are stored, but only the keys are read when the message is
                // built.
                Dictionary<string, Type> invalidHT = new Dictionary<string, Type>();
                Dictionary<string, Type> comboBoxHT = new Dictionary<string, Type>();
                foreach (UltraGridCell cell in e.Cells)
                {
                    string propertyName = cell.Column.PropertyDescriptor.Name;
                    // The value the paste would write into this cell, looked up by the cell in
                    // NewValues.
                    object value = e.NewValues[(cell)].Value;
                    Type valueType = cell.Column.PropertyDescriptor.PropertyType;
                    
                    if (propertyName == TargetCompound.MethodRetentionTime
                        || propertyName == TargetCompound.MZ)
                    {   
                        // Pasting into MZ or MethodRetentionTime cancels the paste. The loop still
                        // goes on, so every such cell in the selection is counted.
                        e.Cancel = true;
                        PasteCount++;
                    }
                    else if (propertyName == "TargetQualifier")
                    {
                        // The Target/Qualifier column accepts only its two localized texts.
                        if (!TaregtQualifierTypeChecker(value))
                        {
                            hasComboBoxError = true;
                            if (!comboBoxHT.ContainsKey(propertyName))
                            {
                                comboBoxHT.Add(propertyName, valueType);
                            }
                        }

                    }
                    else if (propertyName == TargetCompound.CompoundType)
                    {
                        if (!CompoundTypeChecker(value))
                        {
                            hasComboBoxError = true;
                            if (!comboBoxHT.ContainsKey(propertyName))
                            {
                                comboBoxHT.Add(propertyName, valueType);
                            }
                        }
                    }
                    else if (propertyName == "QualifierMZ")
                    {
                        // QualifierMZ needs the cell as well, since the valid values depend on the
                        // row and on the other rows' m/z.
                        if (!QualifierMZChecker(value, cell))
                        {
                            hasComboBoxError = true;
                            if (!comboBoxHT.ContainsKey(propertyName))
                            {
                                comboBoxHT.Add(propertyName, valueType);
                            }
                        }
                    }
                    else if (propertyName == "_ReferenceWindowPercentOrMinutes_"
                        || propertyName == NonReferenceWindowPerMinPropertyDescriptor.ColName
                        || propertyName == Schema.TargetCompound.RetentionTimeWindowUnits
                        || propertyName == Schema.TargetCompound.RetentionTimeDeltaUnits)
                    {
                        // The three retention time window unit columns and the delta units column
                        // accept only the localized Percent or Minutes text.
                        if (!ReferenceWinUnitsChecker(value))
                        {
                            hasComboBoxError = true;
                            if (!comboBoxHT.ContainsKey(propertyName))
                            {
                                comboBoxHT.Add(propertyName, valueType);
                            }
                        }
                    }
                    else if (propertyName == Schema.TargetCompound.TuneStep)
                    {
                        // TuneStep is checked against the display texts in the column's own
                        // drop-down list.
                        if (!ComboListChecker(value, cell))
                        {
                            hasComboBoxError = true;
                            if (!comboBoxHT.ContainsKey(propertyName))
                            {
                                comboBoxHT.Add(propertyName, valueType);
                            }
                        }
                    }
                    else if (propertyName == "_ChromRetentionTimeUpdate_"
                        || propertyName == "_ChromQualifierRatioUpdate_")
                    {
                        // The two Chromatogram update columns are checked against their drop-down
                        // lists, as TuneStep is.
                        if (!ComboListChecker(value, cell))
                        {
                            hasComboBoxError = true;
                            if (!comboBoxHT.ContainsKey(propertyName))
                            {
                                comboBoxHT.Add(propertyName, valueType);
                            }
                        }
                    }
                    else if (!TypeChangeChecker(valueType, value, propertyName))
                    {
                        hasInvalidData = true;
                        if (!invalidHT.ContainsKey(propertyName))
                        {
                            invalidHT.Add(propertyName, valueType);
                        }
                    }
                }

                // Builds the warning from the explanation text, then one line per column with
                // invalid data and one per column with a bad drop-down value. $(ColumnKey) in each
                // template is replaced by the column's caption, so a bad TuneStep shows the
                // drop-down message with the tune step caption.
                if (hasInvalidData || hasComboBoxError)
                {
                    StringBuilder strB = new StringBuilder(Properties.Resources.Msg_PasteErrorExplain);
                    strB.AppendFormat("\n");
                    foreach (string colummKey in invalidHT.Keys)
                    {
                        StringBuilder strT = new StringBuilder(Properties.Resources.Msg_PasteInvalidDataValueError);
                        strT.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, colummKey));
                        strT.AppendFormat("\n");
                        strB.AppendFormat(strT.ToString());
                    }

                    foreach (string colummKey in comboBoxHT.Keys)
                    {
                        StringBuilder strT = new StringBuilder(Properties.Resources.Msg_PasteComboBoxError);
                        strT.Replace("$(ColumnKey)", MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, colummKey));
                        strT.AppendFormat("\n");
                        strB.AppendFormat(strT.ToString());
                    }
                    

                    UiUtilities.ShowMessage(this, strB.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling here drops the whole paste, including cells whose values were
                    // valid.
                    e.Cancel = true;
                    return;
                }
            }
            // Reached for other operations, and for a paste that passed every check even when
            // e.Cancel was already set for MZ or retention time cells.
            base.OnBeforeMultiCellOperation(e);
        }

        internal static bool TypeChangeChecker(Type type, object value, string key)
        {
            // An empty value is accepted. A format error or an overflow counts as invalid.
            if(value.ToString() == string.Empty)
            {
                return true;
            }
            try
            {
                // Only tests whether the conversion succeeds; the converted value is discarded.
                // For example "abc" for a double column throws FormatException and fails, and
                // "300" for a byte column throws OverflowException and fails.
                Convert.ChangeType(value, type);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            return true;
        }

        internal bool ComboListChecker(object newValue, UltraGridCell cell)
        {
            // DBNull and null are rejected. The value must match a display text in the column's
            // ValueList.
            if (newValue is System.DBNull || newValue == null)
            {
                return false;
            }

            string displayValue = newValue.ToString();
            // A column without a ValueList rejects every value.
            ValueList valuelist = cell.Column.ValueList as ValueList;
            if (valuelist == null)
            {
                return false;
            }

            foreach (ValueListItem item in valuelist.ValueListItems)
            {
                // The comparison is exact and case-sensitive against each item's display text.
                if (item.DisplayText == displayValue)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool TaregtQualifierTypeChecker(object value)
        {
            // Both the localized true and false texts are accepted. Raw enum names are not.
            string localizeTrue = EnumUtils.LocalizeEnumString(TargetQualifierType.Target);
            // Each localized text is looked up again on every call, so a change of display
            // language is followed.
            string localizeFalse = EnumUtils.LocalizeEnumString(TargetQualifierType.Qualifier);
            if (value.ToString() == localizeTrue
               || value.ToString() == localizeFalse)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts only the localized Target or ISTD text, compared exactly. ChangeCompoundType,
        /// which applies the value afterwards, also accepts the enum names.
        /// </summary>
        internal bool CompoundTypeChecker(object value)
        {
            string localizeTrue = EnumUtils.LocalizeEnumString(CompoundType.Target);
            string localizeFalse = EnumUtils.LocalizeEnumString(CompoundType.ISTD);
            if (value.ToString() == localizeTrue || value.ToString() == localizeFalse)
            {
                return true;
            }
            return false;
        }

        internal bool QualifierMZChecker(object value, UltraGridCell cell)
        {
            // The no-qualifier text is always allowed.
            if(Convert.ToString(value) == MethodTableConfiguration.GetCellTextNoQulifier)
            {
                return true;
            }

            double qMzValue;
            try
            {
                qMzValue = Convert.ToDouble(value);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }

            // The row must be a target compound row bound through a DataRowView; rows of other
            // bands fail.
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return false;
            }

            QuantitationDataSet.TargetCompoundRow compoundRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (compoundRow == null)
            {
                return false;
            }

            // The value is valid only if it names a qualifier m/z that this row's drop-down would
            // offer.
            object[] selections = GetSelections(compoundRow);

            bool isFindSelections = false;
            foreach (object selection in selections)
            {
                if(selection.ToString() == MethodTableConfiguration.GetCellTextNoQulifier)
                {
                    continue;
                }

                Value qualifierItem = selection as Value;
                // Both sides are rounded to integers before comparing, so 7.4 matches a qualifier
                // at 7.0. Convert.ToInt32 rounds halves to even, so 6.5 becomes 6.
                if (Convert.ToInt32(qualifierItem.CompoundMZ) == Convert.ToInt32(qMzValue))
                {
                    isFindSelections = true;
                    break;
                }
            }
            return isFindSelections;
        }

        /// <summary>
        /// Accepts only the localized Percent or Minutes text, compared exactly.
        /// </summary>
        internal bool ReferenceWinUnitsChecker(object value)
        {
            string localizeTrue = EnumUtils.LocalizeEnumString(RTRecognitionWindowUnits.Percent);
            string localizeFalse = EnumUtils.LocalizeEnumString(RTRecognitionWindowUnits.Minutes);
            if (value.ToString() == localizeTrue
               || value.ToString() == localizeFalse)
            {
                return true;
            }
            return false;
        }

        protected override void OnError(ErrorEventArgs e)
        {
            if (e.MultiCellOperationErrorInfo != null && e.MultiCellOperationErrorInfo.Operation == MultiCellOperation.Paste)
            {
                // The grid's own error text is replaced by a single warning, and the error is
                // cancelled.
                e.ErrorText = "";
                UiUtilities.ShowMessage(this, Properties.Resources.Msg_PasteError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }
            // Errors from operations other than paste keep the grid's default handling.
            base.OnError(e);
        }
        
        /// <summary>
        /// The base runs first for every cell button; only the IntegrationParameters button opens
        /// the integration dialog.
        /// </summary>
        protected override void OnClickCellButton(CellEventArgs e)
        {
            base.OnClickCellButton(e);
            if(e.Cell.Column.PropertyDescriptor.Name == TargetCompound.IntegrationParameters)
            {
                OnClickIntegratorCellButton(e);
            }
        }

        /// <summary>
        /// Opens the integration dialog modally for the clicked target compound row, passing the
        /// presentation state and this grid. A row that is not a target compound row opens nothing,
        /// and the dialog is disposed once it closes.
        /// </summary>
        private void OnClickIntegratorCellButton(CellEventArgs e)
        {
            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            DataRow row = rowView != null ? rowView.Row : null;
            if (row == null)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow compoundRow;
            if ((compoundRow = row as QuantitationDataSet.TargetCompoundRow) != null)
            {
                using (MethodDataIntegrationDialog dg = new MethodDataIntegrationDialog(m_state, compoundRow, this))
                {
                    dg.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Hit-tests the click as OnMouseUp does but reacts only to column headers, which go to
        /// ClickHeaderAction. Clicks on cells, band headers and group headers do nothing here.
        /// </summary>
        private void OnLeftClick(MouseEventArgs e)
        {
            Point mousePt = new Point(e.X, e.Y);
            UIElement displayLayout = this.DisplayLayout.UIElement;

            UIElement mousePointElement = displayLayout.ElementFromPoint(mousePt);
            if (mousePointElement == null)
            {
                return;
            }

            string bandName = null;
            string colName = null;
            UIElement element = null;

            if (null != (element = mousePointElement.GetAncestor(typeof(HeaderUIElement))))
            {
                HeaderUIElement headerUIElement = (HeaderUIElement)element;
                ISelectableItem selectableItem = headerUIElement.SelectableItem;
                if (selectableItem as ColumnHeader != null)
                {
                    ColumnHeader columnHeader = (ColumnHeader)selectableItem;
                    bandName = columnHeader.Column.Band.Key;
                    colName = columnHeader.Column.Key;

                    this.ClickHeaderAction(columnHeader, bandName, colName);
                }
            }
        }

        
        /// <summary>
        /// Selects every visible cell of a column when its header is clicked, activating the cell
        /// in the first visible row, and records the column so the next edit fills the whole
        /// column. Only columns accepted by IsSelectHeaderActionColumn qualify, and a grid with no
        /// visible rows does nothing. The finally clears m_headerClicking and ends the update even
        /// if selecting throws.
        /// </summary>
        private void ClickHeaderAction(ColumnHeader columnHeader, string bandName, string columnName)
        {
            UltraGridColumn column = columnHeader.Column;
            if (!this.IsSelectHeaderActionColumn(column))
            {
                return;
            }

            if (this.Rows.VisibleRowCount == 0)
            {
                return;
            }

            try
            {
                // While this is true, OnBeforeCellDeactivate keeps m_headerColumnName, and
                // OnInformMethodNavigateChange ignores the selection changes made by this loop.
                this.m_headerClicking = true;
                this.BeginUpdate();

                // Earlier cell and row selections are dropped, so only the clicked column ends up
                // selected.
                this.Selected.Cells.Clear();
                this.Selected.Rows.Clear();

                int index = 0;
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex >= 0)
                    {
                        bool isActivate = false;
                        // index stays 0, so only the row at visible index 0 is activated. Hidden
                        // rows have a negative VisibleIndex and are skipped.
                        if (row.VisibleIndex == index)
                        {
                            isActivate = true;
                        }

                        // Rows of a band without this column are skipped.
                        if (row.Cells.Exists(columnName))
                        {
                            UltraGridCell cell = row.Cells[columnName];
                            if (isActivate)
                            {
                                cell.Activated = true;
                                try
                                {
                                    // The flag is dropped for this one cell only, so selecting the
                                    // active cell reports navigation once. The finally puts it
                                    // back for the remaining rows.
                                    m_headerClicking = false;
                                    cell.Selected = true;
                                }
                                finally
                                {
                                    m_headerClicking = true;
                                }
                            }
                            else
                            {
                                cell.Selected = true;
                            }
                        }
                    }
                }

                // OnBeforeCellUpdate reads this name and turns the next edit into a fill down of
                // the whole column.
                this.m_headerColumnName = columnName;
            }
            finally
            {

                this.m_headerClicking = false;
                this.EndUpdate();
                
            }
        }

        protected override void OnBeforeCellDeactivate(CancelEventArgs e)
        {
            // The base runs before the header check, so the grid's own deactivation logic always
            // runs.
            base.OnBeforeCellDeactivate(e);

            // Activating a cell inside ClickHeaderAction raises this event; returning here keeps
            // the column that ClickHeaderAction is about to record.
            if (this.m_headerClicking)
            {
                return;
            }

            // Moving to another cell after a header click ends the column-wide edit mode.
            // Invalidate repaints so the column no longer shows as header-selected.
            if (!string.IsNullOrEmpty(this.m_headerColumnName))
            {
                this.m_headerColumnName = string.Empty;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Runs before the grid applies a new sort; it can cancel the sort or add a second key. For
        /// example clicking the TuneStep header gives SortedColumns with TuneStep only, so MZ
        /// ascending is appended and rows sort by tune step, then m/z.
        /// </summary>
        protected override void OnBeforeSortChange(BeforeSortChangeEventArgs e)
        {
            base.OnBeforeSortChange(e);

            // Dissable sorting by header selection
            foreach (UltraGridColumn column in e.SortedColumns)
            {
                // A click on these headers selects the column's cells, so it must not also sort
                // the column.
                if (this.IsSelectHeaderActionColumn(column))
                {
                    e.Cancel = true;
                    return;
                }

                // Sorting by TuneStep alone adds MZ as a second, ascending sort key (false means
                // not descending). Rows with the same tune step then stay in m/z order.
                if (e.SortedColumns.Count == 1 && column.PropertyDescriptor.Name == TargetCompound.TuneStep)
                {
                    if (!e.Band.Columns.Exists(TargetCompound.MZ))
                    {
                        break;
                    }

                    // Break right away, because SortedColumns has just changed while it is being
                    // enumerated.
                    e.SortedColumns.Add(TargetCompound.MZ, false);
                    break;
                }
            }
        }

        protected override void OnAfterSortChange(BandEventArgs e)
        {
            base.OnAfterSortChange(e);
        }

        /// <summary>
        /// Exposes m_headerColumnName to other classes in the assembly. It is non-empty only while
        /// a header-click edit is pending.
        /// </summary>
        internal string SelectedHeaderColumn
        {
            get 
            {
                return this.m_headerColumnName;
            }
        }

        /// <summary>
        /// Decides which headers select their column instead of sorting it: every time chart
        /// integration parameter column and a fixed list of drop-down, window and delta columns.
        /// ClickHeaderAction and OnBeforeSortChange both call it, so a column added here both gains
        /// column selection and loses sorting.
        /// </summary>
        private bool IsSelectHeaderActionColumn(UltraGridColumn column)
        {
            string propertyName = column.PropertyDescriptor.Name;
            if (column.PropertyDescriptor is TimeChartIntegParamPropertyDescriptor)
            {
                return true;
            }

            if (propertyName == TargetCompound.CompoundType || propertyName == "TargetQualifier"
                || propertyName == TargetCompound.RetentionTimeWindow || propertyName == TargetCompound.RetentionTimeWindowUnits
                || propertyName == "QualifierMZ"
                ||propertyName == "ChildRelativeResponse"
                ||propertyName == "ChildUncertainty"
                ||propertyName == TargetCompound.RightRetentionTimeDelta
                ||propertyName == TargetCompound.LeftRetentionTimeDelta
                ||propertyName == TargetCompound.RetentionTimeDeltaUnits
                ||propertyName == TargetCompound.SumPeaksIntegWindow
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The mode is stored before InitializeComponent and before the config is built with this
        /// grid. Cell tips are hidden, the config gets its defaults with false, and the highlight
        /// starts at compound 0 and m/z 0.
        /// </summary>
        public AnalyteListTableGridControl(AnalyteTableViewMode mode)
        {
            m_mode = mode;

            InitializeComponent();
            
            this.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;
            
            m_config = new AnalyteListTableConfig(this);
            m_config.SetDefault(false);

            m_currentHighlightCompoundID = 0;
            m_currentHighlightMZ = 0;
        }

        ~AnalyteListTableGridControl()
        {

        }

        /// <summary>
        /// When disposing, releases what this control owns or subscribed to: the bound view, the
        /// config, every handler on the presentation state and the method edit state, and the
        /// toolbar handler. Each reference is set to null once released, so a second call skips it.
        /// base.Dispose runs last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // DataSource is cleared before the view is disposed, so the grid never binds to a
                // disposed view.
                if (this.DataSource is System.IDisposable)
                {
                    System.IDisposable dataSource = this.DataSource as System.IDisposable;
                    this.DataSource = null;
                    dataSource.Dispose();
                }

                if (m_config != null)
                {
                    // The config was created by this control, so this control disposes it.
                    m_config.Dispose();
                    m_config = null;
                }

                // Unsubscribes everything SetPresentationState added, so the shared state does not
                // keep this control alive.
                if (m_state != null)
                {
                    m_state.Context.CommandStart -= OnCommandStart;
                    m_state.Context.CommandEnd -= OnCommandEnd;

                    m_state.ResetMethodStart -= OnResetMethodStart;
                    m_state.ResetMethodEnd -= OnResetMethodEnd;

                    m_state.MethodDataOpening -= OnMethodDataOpening;
                    m_state.MethodDataOpened -= OnMethodDataOpened;

                    this.m_state.LoadAnalyteStart -= OnLoadAnalyteStart;
                    this.m_state.LoadAnalyteEnd -= OnLoadAnalyteEnd;

                    this.m_state.UpdateAnalyteListStart -= OnUpdateAnalyteListStart;
                    this.m_state.UpdateAnalyteListEnd -= OnUpdateAnalyteListEnd;

                    m_state.ImportMethodStart -= OnImportMethodStart;
                    m_state.ImportMethodEnd -= OnImportMethodEnd;

                    m_state.ImportCSCalibStart -= OnImportCSCalibStart;
                    m_state.ImportCSCalibEnd -= OnImportCSCalibEnd;
                    m_state = null;
                }

                if (m_methodState != null)
                {
                    this.m_methodState.IcpHighlightMethodInfo -= OnIcpHighlightMethodInfo;
                    this.m_methodState.EditMethodTaskChangeInfo -= OnEditMethodTaskChangeInfo;
                    // MethodNavigateChange was subscribed only in peak list mode, so it is
                    // unsubscribed only in that mode.
                    if (m_mode == AnalyteTableViewMode.AnalytePeakList)
                    {
                        this.m_methodState.MethodNavigateChange -= OnMethodNavigateChange;
                    }
                    m_methodState = null;
                }

                if (m_toolbarsMgr != null)
                {
                    // Removal works with a new delegate because delegates compare by target and
                    // method.
                    m_toolbarsMgr.ToolExecuting -= new System.ComponentModel.CancelEventHandler(OnToolExecuting);
                    m_toolbarsMgr = null;
                }
            }



            base.Dispose(disposing);
        }

        /// <summary>
        /// Stores the state and its method edit state, subscribes the event handlers and binds a
        /// view for the mode. Each subscription made here has a matching removal in Dispose; a
        /// handler added here needs its removal added there too.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;
            // Command start and end events suspend bindings or freeze painting around some
            // commands; see OnCommandStart and OnCommandEnd.
            m_state.Context.CommandStart += OnCommandStart;
            m_state.Context.CommandEnd += OnCommandEnd;

            // Each Start handler below suspends bindings, and the matching End handler resumes
            // them and refreshes the view and filters.
            this.m_state.ResetMethodStart += OnResetMethodStart;
            this.m_state.ResetMethodEnd += OnResetMethodEnd;

            this.m_state.MethodDataOpening += OnMethodDataOpening;
            this.m_state.MethodDataOpened += OnMethodDataOpened;

            this.m_state.LoadAnalyteStart += OnLoadAnalyteStart;
            this.m_state.LoadAnalyteEnd += OnLoadAnalyteEnd;

            this.m_state.UpdateAnalyteListStart += OnUpdateAnalyteListStart;
            this.m_state.UpdateAnalyteListEnd += OnUpdateAnalyteListEnd;

            this.m_state.ImportMethodStart += OnImportMethodStart;
            this.m_state.ImportMethodEnd += OnImportMethodEnd;

            m_state.ImportCSCalibStart += OnImportCSCalibStart;
            m_state.ImportCSCalibEnd += OnImportCSCalibEnd;

            // Highlight requests from other views move the focus in this grid, and task mode
            // changes are recorded for the deferred reload paths.
            this.m_methodState.IcpHighlightMethodInfo += OnIcpHighlightMethodInfo;
            this.m_methodState.EditMethodTaskChangeInfo += OnEditMethodTaskChangeInfo;

            // Only the peak list follows navigation, because its peak view depends on the
            // highlighted compound.
            if (m_mode == AnalyteTableViewMode.AnalytePeakList)
            {
                this.m_methodState.MethodNavigateChange += OnMethodNavigateChange;
            }

            // false keeps an existing view and creates one only if none is bound yet.
            SetTableView(false);
        }
        
        /// <summary>
        /// Applies layout defaults after the base: row numbers in row selectors outside global
        /// mode, a raised border for the peak list only, hidden filtered rows, single-cell drag
        /// selection, extended row selection, and column moves only within a group.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();

            if (m_mode != AnalyteTableViewMode.AnalyteGlobal)
            {
                // Row selectors show visible row numbers, except in global mode.
                this.DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
            }

            if (m_mode == AnalyteTableViewMode.AnalytePeakList)
            {
                this.DisplayLayout.BorderStyle = UIElementBorderStyle.Raised;
            }
            else
            {
                this.DisplayLayout.BorderStyle = UIElementBorderStyle.None;
            }
            
           
            // Rows rejected by the filters from SetupFilters are hidden. The loops in this class
            // skip hidden rows by their negative VisibleIndex.
            this.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
            // 0 leaves column widths to the grid's own defaults instead of one fixed width.
            this.DisplayLayout.Override.DefaultColWidth = 0;
            this.DisplayLayout.Override.SelectTypeCell = SelectType.SingleAutoDrag;
            this.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            this.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            this.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            
            this.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;

        }

        /// <summary>
        /// Binds a view matching m_mode. With reset false an existing view stays bound; with reset
        /// true a new one is bound and the old one is disposed. All three modes use the multi-band
        /// view style.
        /// </summary>
        private void SetTableView(bool reset)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetTableView", CatEnter);
           
            AnalyteListTableViewBase currentView = this.DataSource as AnalyteListTableViewBase;
            // A new view is built when none is bound or a reset is asked for. The old view is
            // disposed only after the grid points at the new one.
            if ((currentView == null) || (reset))
            {
                AnalyteListTableViewBase newView;

                // Each mode gets its own view class, constructed with this grid and bound as
                // DataSource before the view style is set.
                switch (m_mode)
                {
                    case AnalyteTableViewMode.AnalyteGlobal:
                        newView = new AnalyteGlobalView(this);
                        this.DataSource = newView;

                        DisplayLayout.ViewStyle = ViewStyle.MultiBand;
                        break;

                    case AnalyteTableViewMode.AnalyteTargetCompound:
                        newView = new AnalyteTargetCompoundView(this);
                        this.DataSource = newView;

                        DisplayLayout.ViewStyle = ViewStyle.MultiBand;
                        break;

                    case AnalyteTableViewMode.AnalytePeakList:
                        newView = new PeakListView(this);
                        this.DataSource = newView;
                        DisplayLayout.ViewStyle = ViewStyle.MultiBand;
                        break;
                }
            }

            // ReferenceEquals stops the view still bound to the grid from being disposed.
            if (currentView != null && !Object.ReferenceEquals(currentView, this.DataSource))
            {
                currentView.Dispose();
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetTableView", CatFinish);
        }

#region Component Designer generated code

        /// <summary>
        /// Only opens and closes an ISupportInitialize block; no designer settings are applied
        /// between BeginInit and EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

#endregion

        /// <summary>
        /// Rebuilds the row filters of each band that exists: sets band-wide filtering, clears
        /// every column filter, then adds one condition on the band's batch id column chosen by
        /// mode. It runs after each view rebuild or data reload. Each condition object is built
        /// with this grid.
        /// </summary>
        internal void SetupFilters()
        {
            //Set Analyte QualifierTable Filter
            if (DisplayLayout.Bands.Exists(SchemaConsts.TargetQualifierTableName))
            {
                UltraGridBand band = DisplayLayout.Bands[SchemaConsts.TargetQualifierTableName];
                // AllRowsInBand applies one filter to every row of the band, not separately to
                // each group of sibling rows.
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();

                ColumnFilter columnFilter = band.ColumnFilters[TargetQualifier.BatchID];
                columnFilter.FilterConditions.Clear();
                // The qualifier band is filtered only in global mode. The compound band is
                // filtered by FQUsedFlag only in target compound mode. Other modes get these bands
                // with no condition.
                if (m_mode == AnalyteTableViewMode.AnalyteGlobal)
                {
                    columnFilter.FilterConditions.Add(new GlobalFilterCondition(this));
                }
            }

            //Set Analyte TargetCompoundTable Filter
            if (DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
            {
                UltraGridBand band = DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();

                ColumnFilter columnFilter = band.ColumnFilters[TargetCompound.BatchID];
                columnFilter.FilterConditions.Clear();
                if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound)
                {
                    columnFilter.FilterConditions.Add(new FQUsedFlagFilterCondition(this));
                }
            }

            // Set Peak 
            if (DisplayLayout.Bands.Exists(SchemaConsts.PeakTableName) && m_mode == AnalyteTableViewMode.AnalytePeakList)
            {
                UltraGridBand band = DisplayLayout.Bands[SchemaConsts.PeakTableName];
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();

                ColumnFilter columnFilter = band.ColumnFilters[SchemaConsts.PeakBatchID];
                columnFilter.FilterConditions.Clear();
                columnFilter.FilterConditions.Add(new PeakListFilterCondition(this));
            }

        }

        private void SuspendBindings()
        {
            // Guards against suspending twice. ResumeBindings clears the flag without checking it,
            // so suspend and resume are not counted in pairs.
            if (m_suspendBindings)
            {
                return;
            }

            m_suspendBindings = true;
            // BindingContext holds currency managers through WeakReference. Dead entries are
            // skipped.
            foreach (DictionaryEntry deBinding in BindingContext)
            {
                WeakReference weakRef = deBinding.Value as WeakReference;
                if (weakRef == null || weakRef.IsAlive)
                {
                    // Entries that are not WeakReference are used as they are; only
                    // CurrencyManager values are suspended.
                    CurrencyManager cm = (weakRef != null ? weakRef.Target : deBinding.Value) as CurrencyManager;
                    if (cm != null)
                    {
                        cm.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same BindingContext entries as SuspendBindings and resumes every live currency
        /// manager, whether or not the flag was set, then clears the flag.
        /// </summary>
        private void ResumeBindings()
        {
            foreach (DictionaryEntry deBinding in BindingContext)
            {
                WeakReference weakRef = deBinding.Value as WeakReference;
                if (weakRef == null || weakRef.IsAlive)
                {
                    CurrencyManager cm = (weakRef != null ? weakRef.Target : deBinding.Value) as CurrencyManager;
                    if (cm != null)
                    {
                        cm.ResumeBinding();
                    }
                }
            }

            m_suspendBindings = false;
        }

        /// <summary>
        /// Handler for the toolbar's ToolExecuting event, set up through the ToolbarsManager
        /// property.
        /// </summary>
        void OnToolExecuting(object sender, CancelEventArgs e)
        {
            // Before a toolbar tool runs, a pending cell edit is committed. The tool is cancelled
            // if leaving edit mode fails or the value was rejected.
            if ((CurrentState & UltraGridState.InCellEditMode) != 0)
            {
                // PerformAction returns false when the grid could not leave edit mode; the tool is
                // then cancelled.
                if (!this.PerformAction(UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                    return;
                }

                if (this.CellEditError)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// True when the grid rejected the value typed in the latest edit session.
        /// </summary>
        internal bool CellEditError
        {
            get { return this.m_cellEditError; }
        }

        protected override void OnAfterEnterEditMode()
        {
            base.OnAfterEnterEditMode();
            // The error flag covers only the current edit session.
            m_cellEditError = false;
        }

        protected override void OnCellDataError(CellDataErrorEventArgs e)
        {
            base.OnCellDataError(e);
            // A rejected value leaves edit mode instead of trapping the user in the cell. The flag
            // lets OnToolExecuting cancel the tool that caused the commit.
            e.StayInEditMode = false;
            m_cellEditError = true;
        }

        /// <summary>
        /// Null until SetPresentationState is called.
        /// </summary>
        internal PresentationState PresentationState
        {
            get
            {
                return m_state;
            }
        }

        internal AnalyteListTableConfig Config
        {
            get { return m_config; }
        }

        /// <summary>
        /// The view mode given to the constructor.
        /// </summary>
        internal AnalyteTableViewMode GetTableViewMode
        {
            get
            {
                return this.m_mode;
            }
        }

        internal ToolbarsManagerBase ToolbarsManager
        {
            set 
            {
                // The old manager is unsubscribed before the new one is stored, so a manager never
                // holds this handler twice.
                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting -= new System.ComponentModel.CancelEventHandler(OnToolExecuting);
                }
                m_toolbarsMgr = value;

                if (m_toolbarsMgr != null)
                {
                    m_toolbarsMgr.ToolExecuting += new System.ComponentModel.CancelEventHandler(OnToolExecuting);
                }
            }
        }

        /// <summary>
        /// Empty before SetPresentationState, so comparisons with a mode name are false then.
        /// Otherwise the method state's analysis mode, which callers compare with AnalysisMode
        /// members turned into strings.
        /// </summary>
        internal string GetCurrentAnalysisMode
        {
            get
            {
                if (m_methodState == null)
                {
                    return string.Empty;
                }
                return m_methodState.GetAnalysisMode;
            }
        }

        /// <summary>
        /// Set from navigation events. Negative values mean no compound; SetHighlightMZ copies them
        /// into the m/z.
        /// </summary>
        internal short CurrentHightlightCompoundID
        {
            get
            {
                return m_currentHighlightCompoundID;
            }
            set
            {
                m_currentHighlightCompoundID = value;
            }
        }
 
        /// <summary>
        /// Set by SetHighlightMZ and read when the peak group caption is built.
        /// </summary>
        internal int CurrentHighlightMZ
        {
            get
            {
                return m_currentHighlightMZ;
            }
            set
            {
                m_currentHighlightMZ = value;
            }
        }

        /// <summary>
        /// Start half of a pairing with OnCommandEnd. Each branch here has a matching branch there
        /// that resumes bindings, clears m_openingStdData or ends the update started here.
        /// </summary>
        void OnCommandStart(Object sender, CommandEventArgs e)
        {
            // Turning FQUsedFlag off hides rows through the filter. Bindings are suspended during
            // the command and filters are refreshed in OnCommandEnd.
            if (ChangedFQUsedFlagToFalse(e.Command))
            {
                SuspendBindings();
            }
            else if (e.Command is CmdOpenIntegStandardData)
            {
                // While standard data is being opened, the integration it triggers must not call
                // BeginUpdate here. m_openingStdData marks that window, and only in target
                // compound mode.
                if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound)
                {
                    m_openingStdData = true;
                }
                SuspendBindings();
            }
            else if (e.Command is CmdIntegrateIntegStandardDataForMethodDataSet)
            {
                // BeginUpdate here is matched by EndUpdate in OnCommandEnd under the same mode and
                // m_openingStdData condition. Changing one side without the other leaves the grid
                // frozen or unbalanced.
                if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound && !m_openingStdData)
                {
                    this.BeginUpdate();
                }
            }
            else if (e.Command is CmdSetMethodSampleAttributes)
            {
                SuspendBindings();
            }
        }

        /// <summary>
        /// Undoes what OnCommandStart did for the same command and refreshes the grid. The branch
        /// tests come in the same order as in OnCommandStart, so a command goes through matching
        /// branches at start and end.
        /// </summary>
        void OnCommandEnd(Object sender, CommandEventArgs e)
        {
            if (ChangedFQUsedFlagToFalse(e.Command))
            {
                ResumeBindings();
                // Refiltering hides the rows whose flag was just turned off.
                this.RefreshFilters();
            }
            else if (e.Command is CmdOpenIntegStandardData)
            {
                if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound)
                {
                    m_openingStdData = false;
                }
            }
            else if (e.Command is CmdIntegrateIntegStandardDataForMethodDataSet)
            {
                // Bindings that are still suspended mean the integration came from opening
                // standard data, so the data is reloaded instead of simply repainted.
                if (!this.IsSuspending)
                {
                    // Integrate new standard data
                    if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound && !m_openingStdData)
                    {
                        // Reselects the compound the method state holds as current, then ends the
                        // BeginUpdate made in OnCommandStart under the same condition.
                        this.SelectedHighlightRow(m_methodState.CurrentMethodDataCompoundID);
                        this.EndUpdate();
                    }
                }
                else
                {
                    // Open standard data
                    this.OpenStdData();
                    // In Timechart the default row is highlighted after the data is open. While
                    // reviewing standard data this is deferred through BeginInvoke, because the
                    // reload itself is deferred the same way.
                    if (this.GetCurrentAnalysisMode == AnalysisMode.Timechart.ToString())
                    {
                        if (m_currentTaskMode == MethodEditTaskMode.StandardDataReviewing)
                        {
                            this.AsyncHighlightDeafultRow(false);
                        }
                        else
                        {
                            this.HighlightDefaultRow(true);
                        }
                    }
                }
            }
            else if (e.Command is CmdSetMethodSampleAttributes)
            {
                ResumeBindings();
                // The command's parameters are read again here, after it has run.
                Object[] objects = e.Command.GetParameters();
                // objects[0] is the attribute key. Only an AnalysisMode change rebuilds the view
                // and the filters.
                string modeKey = objects[0].ToString();
                if (modeKey == Schema.Batch.AnalysisMode)
                {
                    AnalyteListTableViewBase view = DataSource as AnalyteListTableViewBase;
                    if (view != null)
                    {
                        view.OnCommandEnd();
                    }
                    SetupFilters();
                }

            }
        }

        /// <summary>
        /// Method reset start: bindings are suspended until OnResetMethodEnd.
        /// </summary>
        void OnResetMethodStart(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnResetMethodStart", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnResetMEthodStart", CatFinish);
        }
        
        /// <summary>
        /// After a method reset: resume bindings, let the bound view finish, then reapply filters.
        /// OnMethodDataOpened and OnLoadAnalyteEnd run the same three steps.
        /// </summary>
        void OnResetMethodEnd(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnResetMethodEnd", CatEnter);
            ResumeBindings();
            AnalyteListTableViewBase view = DataSource as AnalyteListTableViewBase;
            if (view != null)
            {
                view.OnCommandEnd();
            }
            SetupFilters();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnResetMethodEnd", CatFinish);
        }

        /// <summary>
        /// Method data open start: bindings are suspended until OnMethodDataOpened.
        /// </summary>
        void OnMethodDataOpening(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodDataOpening", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodDataOpening", CatFinish);
        }

        void OnMethodDataOpened(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodDataOpend", CatEnter);
            ResumeBindings();

            AnalyteListTableViewBase view = DataSource as AnalyteListTableViewBase; 
            if (view != null)
            {
                view.OnCommandEnd();
            }

            SetupFilters();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodDataOpened", CatFinish);
        }

        /// <summary>
        /// Analyte list update start: bindings are suspended, and UpdateAnalyteList resumes them,
        /// possibly later through BeginInvoke.
        /// </summary>
        void OnUpdateAnalyteListStart(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnUpdateAnalyteListdStart", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnUpdateAnalyteListEnd", CatFinish);
        }

        /// <summary>
        /// Hands over to UpdateAnalyteList, which resumes bindings and refreshes the view now or
        /// later, depending on the task mode.
        /// </summary>
        void OnUpdateAnalyteListEnd(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnUpdateAnalyteListStart", CatEnter);
            UpdateAnalyteList();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnUpdateAnalyteListEnd", CatFinish);
        }

        /// <summary>
        /// Analyte load start: bindings are suspended until OnLoadAnalyteEnd.
        /// </summary>
        void OnLoadAnalyteStart(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnLoadAnalyteStart", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnLoadAnalyteStart", CatFinish);
        }

        void OnLoadAnalyteEnd(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnLoadAnalyteEnd", CatEnter);
            ResumeBindings();
            AnalyteListTableViewBase view = DataSource as AnalyteListTableViewBase;
            if (view != null)
            {
                view.OnCommandEnd();
            }
            SetupFilters();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnLoadAnalyteEnd", CatFinish);
        }

        void OnImportMethodStart(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OmImportMethodStart", CatEnter);
            this.SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportMethodStart", CatFinish);
        }

        /// <summary>
        /// Method import ends in ImportMethod, which rebuilds the bound view with a reset.
        /// </summary>
        void OnImportMethodEnd(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportMethodEnd", CatEnter);
            ImportMethod();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportMethodEnd", CatFinish);
        }

        /// <summary>
        /// Calibration import start: bindings are suspended like a method import.
        /// </summary>
        void OnImportCSCalibStart(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportCSCalibStart", CatEnter);
            SuspendBindings();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportCACalibStart", CatFinish);
        }

        /// <summary>
        /// Calibration import finishes the same way as a method import, through ImportMethod.
        /// </summary>
        void OnImportCSCalibEnd(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportCSCalibEnd", CatEnter);
            ImportMethod();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportCSCalibEnd", CatFinish);
        }

        /// <summary>
        /// Used by both OnCommandStart and OnCommandEnd. The same command's parameters are read at
        /// both times, so both handlers pick the same branch. Convert.ToBoolean accepts a bool or
        /// the strings "True" and "False".
        /// </summary>
        private bool ChangedFQUsedFlagToFalse(Agilent.MassMelvavelmetry.CommandModel.Model.ICommand cmd)
        {
            if (cmd is CmdSetMethodTargetCompoundAttribute)
            {
                object[] objects = cmd.GetParameters();
                string attrKey = objects[1].ToString();
                if (attrKey == TargetCompound.FQUsedFlag)
                {
                    // True only when the command sets FQUsedFlag to false, which removes the
                    // compound from the list. objects[1] is the attribute key and objects[2] is
                    // its new value.
                    return !Convert.ToBoolean(objects[2]);
                }
            }
            return false;
        }

        /// <summary>
        /// Moves focus to the compound or qualifier named in the highlight event, and to its cell
        /// when the column is in this table.
        /// </summary>
        private void OnIcpHighlightMethodInfo(object sender, IcpHighlightMethodInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnIcpHighlightMethodInfo", CatEnter);
            // A qualifier id goes through FocusTargetQualifierRow, which also maps qualifier
            // column names; a compound id focuses its row directly. Other id types do nothing.
            if (e.RowId is TargetQualifierRowId)
            {
                TargetQualifierRowId qualifierId = (TargetQualifierRowId)e.RowId;
                FocusTargetQualifierRow(qualifierId.CompoundId, qualifierId.QualifierId, e.ColumnName);
            }
            else if (e.RowId is TargetCompoundRowId)
            {
                UltraGridRow row = FindTargetCompoundRow(((TargetCompoundRowId)e.RowId).CompoundId);
                if (row != null)
                {
                    this.ActiveRow = row;
                    if (!string.IsNullOrEmpty(e.ColumnName) && row.Cells.Exists(e.ColumnName))
                    {
                        row.Cells[e.ColumnName].Selected = true;
                        row.Cells[e.ColumnName].Activate();
                    }
                }
                // Focus moves to this grid even when no matching row was found.
                this.Focus();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnIcpHighlightMethodInfo", CatFinish);
        }

        private UltraGridRow FindTargetCompoundRow( Int16 compoundId)
        {
            // -1 for the batch and sample ids, with only the compound id given, to look the row up
            // in the method data set.
            TargetCompoundRowId tarRowID = new TargetCompoundRowId(-1, -1, compoundId);
            System.Data.DataRow targetCompoundRow = tarRowID.FindRow(m_state.Context.MethodDataSet);
            if (targetCompoundRow == null)
            {
                return null;
            }

            // FindRow matches by reference, so a row is found only when the grid shows rows of the
            // same method data set that FindRow's lookup searched.
            return FindRow(this.Rows, targetCompoundRow);
        }

        /// <summary>
        /// Activates the compound row, found by compound id, and selects and activates the named
        /// cell when that column exists in the row. Focus moves to the grid in every case.
        /// </summary>
        private void FocusTargetQualifierRow(Int16 compoundId, Int16 qualifierId, string columnName)
        {
            UltraGridRow row = FindTargetCompoundRow(compoundId);
            if (!string.IsNullOrEmpty(columnName))
            {
                // Qualifier table column names are mapped to the names of the matching grid
                // columns.
                if (columnName == TargetQualifier.RelativeResponse || columnName == TargetQualifier.MethodRelativeResponse)
                {
                    columnName = "ChildRelativeResponse";
                }
                else if (columnName == TargetQualifier.QualifierMZ)
                {
                    columnName = "QualifierMZ";
                }
            }

            if (row != null)
            {
                this.ActiveRow = row;
                if (!string.IsNullOrEmpty(columnName))
                {
                    if (row.Cells.Exists(columnName))
                    {
                        row.Cells[columnName].Selected = true;
                        row.Cells[columnName].Activate();
                    }
                }
            }

            this.Focus();
        }

        /// <summary>
        /// Depth-first search through child bands. Rows are matched by reference to the underlying
        /// DataRow, not by key values.
        /// </summary>
        private static UltraGridRow FindRow(RowsCollection rows, DataRow dataRow)
        {
            foreach (UltraGridRow row in rows)
            {
                DataRowView dataRowView = row.ListObject as DataRowView;
                if (dataRowView != null && Object.ReferenceEquals(dataRowView.Row, dataRow))
                {
                    return row;
                }

                if (row.ChildBands != null)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        UltraGridRow findRow = FindRow(childBand.Rows, dataRow);
                        if (findRow != null)
                        {
                            return findRow;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reports one compound from a new selection to the method edit state, so other views can
        /// follow it. Only target compound rows take part, hidden rows are ignored, and nothing is
        /// reported during a header click or when the selection is being cleared.
        /// </summary>
        internal void OnInformMethodNavigateChange(Object sender, BeforeSelectChangeEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - OnInformMethodNavigateChange", CatEnter);

                // While a header click selects a whole column, each selected cell would report
                // navigation. This flag stops that, except for the active cell, which
                // ClickHeaderAction lets through.
                if (this.m_headerClicking)
                {
                    return;
                }

                // A change that clears the selection does not move navigation.
                if (e.NewSelections.Cells.Count <= 0 && e.NewSelections.Rows.Count <= 0)
                {
                    return;
                }

                // Keyed by compound id, so a compound with several selected cells counts once.
                Dictionary<int, QuantitationDataSet.TargetCompoundRow> info = new Dictionary<int, QuantitationDataSet.TargetCompoundRow>();

                if (e.NewSelections.Cells.Count > 0)
                {
                    foreach (UltraGridCell cell in e.NewSelections.Cells)
                    {
                        // Hidden rows in the new selection are not considered.
                        if (cell.Row.VisibleIndex >= 0)
                        {
                            DataRowView dataRowView = cell.Row.ListObject as DataRowView;
                            QuantitationDataSet.TargetCompoundRow targetRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                            if (targetRow == null)
                            {
                                // If any selected visible row is not a target compound row,
                                // navigation is not reported at all.
                                return;
                            }

                            if (!info.ContainsKey(targetRow.CompoundID))
                            {
                                info.Add(targetRow.CompoundID, targetRow);
                            }
                        }
                    }
                }

                if (e.NewSelections.Rows.Count > 0)
                {
                    foreach (UltraGridRow row in e.NewSelections.Rows)
                    {
                        // Row selections are handled like cell selections: visible rows only, and
                        // a non-compound row stops the report.
                        if (row.VisibleIndex >= 0)
                        {
                            DataRowView dataRowView = row.ListObject as DataRowView;
                            QuantitationDataSet.TargetCompoundRow targetRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                            if (targetRow == null)
                            {
                                return;
                            }

                            if (!info.ContainsKey(targetRow.CompoundID))
                            {
                                info.Add(targetRow.CompoundID, targetRow);
                            }
                        }
                    }
                }

                if (info.Count == 0)
                {
                    return;
                }

                // Only one compound is reported for navigation: whichever key the loop reaches
                // last. Int16.MinValue is only a starting value, because info has at least one
                // entry here.
                Int32 compoundId = Int16.MinValue;
                foreach (Int32 key in info.Keys)
                {
                    compoundId = key;
                }

                QuantitationDataSet.TargetCompoundRow targetCompoundRow = info[compoundId];
                // The compound is reported with its batch and sample ids, as read from its own
                // row.
                this.m_methodState.InformMethodNavigateChange(targetCompoundRow.BatchID, targetCompoundRow.SampleID, targetCompoundRow.CompoundID);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnInformMethodNavigateChange", CatFinish);
            }
        }

        /// <summary>
        /// Subscribed only in peak list mode. The order matters: the compound is stored, the peak
        /// view and filters are rebuilt, then the m/z is derived, and the caption is built last
        /// from that m/z.
        /// </summary>
        void OnMethodNavigateChange(Object sender, MethodCompoundNavigateEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodNavigateChange", CatEnter);
            this.CurrentHightlightCompoundID = e.CompoundID;
            this.ChangePeakView();
            this.SetHighlightMZ();
            this.ChangePeakGroupHeaderCaption();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodNavigateChange", CatFinish);
        }

        /// <summary>
        /// Records the task mode for the deferred paths. On entering standard data review in target
        /// compound mode, the default row is selected without a navigation report.
        /// </summary>
        void OnEditMethodTaskChangeInfo(Object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);
            m_currentTaskMode = e.NewMethodEditTaskMode;
            if(m_mode == AnalyteTableViewMode.AnalyteTargetCompound && e.NewMethodEditTaskMode == MethodEditTaskMode.StandardDataReviewing)
            {
                this.HighlightDefaultRow(false);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnEditMethodTaskChangeInfo", CatFinish);
        }

        protected override void OnBeforeCellListDropDown(CancelableCellEventArgs e)
        {

            base.OnBeforeCellListDropDown(e);

            // Cells that IsEditable rejects cannot open their drop-down, so a read-only or busy
            // state cannot change a value through the list.
            if (!IsEditable(e.Cell))
            {
                e.Cancel = true;
                return;
            }
            // The qualifier m/z list depends on the row, so the shared ValueList is rebuilt every
            // time it drops down.
            if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound && "QualifierMZ" == e.Cell.Column.Key)
            {
                DataRowView dataRowView = e.Cell.Row.ListObject as DataRowView;
                QuantitationDataSet.TargetCompoundRow compoundRow = dataRowView != null ? dataRowView.Row as QuantitationDataSet.TargetCompoundRow : null;
                if (compoundRow == null)
                {
                    e.Cancel = true;
                    return;
                }

                // The column's ValueList is shared by all rows, so it is cleared and refilled from
                // GetSelections for the row being opened.
                ValueList valueList = e.Cell.Column.ValueList as ValueList;
                valueList.ValueListItems.Clear();
                foreach (object selection in GetSelections(compoundRow))
                {
                    // Value objects are added as items; their ToString gives the text shown, and
                    // QualifierMZChecker checks a value against the same GetSelections list.
                    valueList.ValueListItems.Add(selection);
                }
            }
        }
        
        /// <summary>
        /// Item in the qualifier m/z drop-down. Its text is the "no qualifier" text, an error text,
        /// the m/z, or a placeholder built from the compound id, in that order.
        /// </summary>
        private class Value
        {
            /// <summary>
            /// Set only by the parameterless constructor, and ToString checks it before anything
            /// else.
            /// </summary>
            private bool m_noQualifier;
            private Int16 m_compoundId;
            private string m_compoundMZ;
            private string m_error;

            internal Value()
            {
                this.m_noQualifier = true;
            }

            /// <summary>
            /// Entry for one qualifier row: its compound id and its m/z as text.
            /// </summary>
            internal Value(Int16 compoundId, string compoundMZ)
            {
                this.m_compoundId = compoundId;
                this.m_compoundMZ = compoundMZ;
            }

            internal Value(string error)
            {
                this.m_error = error;
            }

            internal bool NoQualifier
            {
                get
                {
                    return this.m_noQualifier;
                }
            }

            internal Int16 CompoundId
            {
                get
                {
                    return this.m_compoundId;
                }
            }

            internal string CompoundMZ
            {
                get
                {
                    return this.m_compoundMZ;
                }
            }

            public override string ToString()
            {
                if(m_noQualifier)
                {
                    return MethodTableConfiguration.GetCellTextNoQulifier;
                }

                if (m_error != null && m_error.Length > 0)
                {
                    return m_error;
                }

                if (m_compoundMZ != null && m_compoundMZ.Length > 0)
                {
                    return m_compoundMZ;
                }

                // Shows the compound id plus one in angle brackets. For example, id 0 gives "<1>".
                return string.Format("<{0}>", m_compoundId + 1);
            }
        }

        /// <summary>
        /// A qualifier row offers only the no-qualifier entry. A target row offers that entry plus
        /// one entry per distinct positive m/z among qualifier rows. The first row with a given m/z
        /// supplies the compound id.
        /// </summary>
        private Object[] GetSelections(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            List<object> list = new List<object>();

            // A null QualifierFlag counts as a target row, which gets the full list.
            if (!compoundRow.IsQualifierFlagNull() && compoundRow.QualifierFlag)
            {
                list.Add(new Value());
            }
            else
            {
                list.Add(new Value());
                List<double> mzList = new List<double>(0);
                foreach (QuantitationDataSet.TargetCompoundRow row in compoundRow.Table.Rows)
                {
                    // mzList holds the m/z values already added, so a second qualifier at the same
                    // m/z is skipped and zero or negative m/z values are left out. For example
                    // qualifier rows at 7, 7 and 0 give the no-qualifier entry plus one entry for
                    // 7.
                    if (row.IsQualifierFlagNull() == false 
                        && row.QualifierFlag 
                        && row.IsMZNull() == false 
                        && !mzList.Contains(row.MZ)
                        && row.MZ > 0)
                    {
                        list.Add(new Value(row.CompoundID,row.IsQualifierFlagNull() ? null : Convert.ToString(row.MZ)));
                        mzList.Add(row.MZ);
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Decides whether a cell may change. It needs a state and no running command, and the
        /// column must be writable and not IntegrationParameters. Batch attribute rows then pass,
        /// and other rows go through IsAnalyteListEditable. Drop-down, paste, delete and edit
        /// checks all call it, so a change here affects every one of them.
        /// </summary>
        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_state == null)
            {
                return false;
            }

            if (m_state.Context.IsCommandRunning)
            {
                return false;
            }

            if (cell != null)
            {
                if (cell.Column.PropertyDescriptor.IsReadOnly)
                {
                    return false;
                }
                if (cell.Column.PropertyDescriptor.Name == TargetCompound.IntegrationParameters)
                {
                    return false;
                }
            }

            // Batch attribute rows are editable once they pass the read-only checks. Note that
            // cell is used here without the null check above.
            if (cell.Row.ListObject is BatchAttributes)
            {
                return true;
            }

            if (IsAnalyteListEditable(cell))
            {
                return true;
            }

            return false;
        }

        private bool IsAnalyteListEditable(UltraGridCell cell)
        {
            // Outside Chromatogram mode every remaining cell is editable.
            if (GetCurrentAnalysisMode != AnalysisMode.Chromatogram.ToString())
            {
                return true;
            }

            string columnName = cell.Column.PropertyDescriptor.Name;

            // In Chromatogram mode, relative response and uncertainty can be edited only on a target row
            // that has a real qualifier m/z selected.
            if (columnName == "ChildRelativeResponse" || columnName == "ChildUncertainty")
            {
                UltraGridRow row = cell.Row;
                // Both cells are read as display strings. For example a target row whose
                // QualifierMZ shows the no-qualifier text cannot have its relative response
                // edited.
                string target = row.Cells["TargetQualifier"].Value.ToString();  
                string qualifierMZ = row.Cells["QualifierMZ"].Value.ToString();

                if (string.IsNullOrEmpty(target))
                {
                    return false;
                }

                if (string.IsNullOrEmpty(qualifierMZ))
                {
                    return false;
                }

                // Accepts both the raw enum name and its localized text, because the cell can hold
                // either.
                if (target == TargetQualifierType.Target.ToString()
                    || target == EnumUtils.LocalizeEnumString(TargetQualifierType.Target))
                {
                    if (qualifierMZ != MethodTableConfiguration.GetCellTextNoQulifier)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        private bool IsAnalyteListFDColumn(string columnName)
        {
            // These columns are excluded from fill down.
            if(columnName == VirtualPeakColumn.VTargetResponse.ToString())
            {
                return false;
            }

            if (columnName == TargetCompound.IntegrationParameters)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns a committed cell edit into commands. After the header-column and paste cases,
        /// columns with their own handlers are sent there. MZ and TuneStep edits first update the
        /// rows that depend on this row, unit and update-mode texts are turned back into enum keys,
        /// and then one generic attribute command runs, followed by a rename and an integration
        /// where they apply.
        /// </summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            // A cancel set by the base is respected and nothing runs.
            if (e.Cancel)
            {
                return;
            }

            // The grid never writes an edited value itself. The update is always cancelled here,
            // and every change goes through a command so it stays in the method data set and in
            // command history.
            e.Cancel = true;

            if (!IsEditable(e.Cell))
            {
                return;
            }

            // Kept apart from e.NewValue because the enum key conversions below can replace it.
            object newValue = e.NewValue;

            // After a column header click, every visible cell of that column is selected. Editing
            // the active cell then applies the new value to the whole column. Paste is left out
            // because it walks the selected cells itself. The header column is cleared so the next
            // edit touches one cell again.
            if (!string.IsNullOrEmpty(m_headerColumnName) && !this.m_pasting)
            {
                this.HeaderClickFillDown(m_headerColumnName, newValue);
                this.m_headerColumnName = string.Empty;
                return;
            }

            // -100 means no retention time or m/z change. Any other value is the compound whose
            // standard data is integrated again after the edit.
            Int16 changeISTDCompoundId = -100;
            if (e.Cell.Column.PropertyDescriptor.Name == TargetCompound.MethodRetentionTime
                || e.Cell.Column.PropertyDescriptor.Name == TargetCompound.MZ)
            {
                // Each MZ or MethodRetentionTime update that arrives during a paste uses one
                // PasteCount and is dropped. For example, pasting into three MZ cells leaves a
                // count of 3, and up to three such updates made while pasting are skipped.
                if (PasteCount != 0 && this.m_pasting)
                {
                    PasteCount--;
                    return;
                }
                // Read before the command runs, so the compound can be integrated again once its
                // m/z or retention time has changed.
                changeISTDCompoundId = Convert.ToInt16(e.Cell.Row.Cells[TargetCompound.CompoundID].Value);
            }
            
            // TargetQualifier, QualifierMZ, CompoundType and time chart parameter columns are
            // handled completely by their own methods and skip the generic command below.
            if (e.Cell.Column.PropertyDescriptor.Name == "TargetQualifier")
            {
                ChangeTargetQualifierType(e.Cell, newValue);
                return;
            }

            if (e.Cell.Column.PropertyDescriptor.Name == "QualifierMZ")
            {
                // A QualifierMZ value that this row's list would not offer is dropped. The grid
                // keeps the old value because the update was already cancelled.
                if (!this.QualifierMZChecker(e.NewValue, e.Cell))
                {
                    return;
                }
                ChangeQualifierMZ(e.Cell, newValue);
                return;
            }
            
            if (e.Cell.Column.PropertyDescriptor.Name == TargetCompound.CompoundType)
            {
                ChangeCompoundType(e.Cell, newValue);
                return;
            }
            
            if (IsTimechartIntegParameters(e.Cell.Column.PropertyDescriptor.Name))
            {
                ChangeTimechartParameters(e.Cell, newValue, true);
                return;
            }

            // Rows that point at this row's m/z as an ISTD or a qualifier are updated before the
            // m/z itself changes, while they still match the old value.
            string elementName = null;
            if (e.Cell.Column.PropertyDescriptor.Name == TargetCompound.MZ)
            {
                // When the typed m/z brings back a hidden analyte, the edited row is removed
                // instead, and nothing else here runs.
                if (ShowHiddenAnalyteOfMZ(e.Cell, newValue))
                {
                    return;
                }
                ChangeISTDRowMZ(e.Cell);
                ChangeQualifierRowMZ(e.Cell);
                // Computed before the m/z command runs, because it compares the current name with
                // the element of the current m/z.
                elementName = ElementNameOfNewMZ(e.Cell, newValue);
            }

            if (e.Cell.Column.PropertyDescriptor.Name == TargetCompound.TuneStep)
            {
                // A tune step edit relinks the ISTD before the generic command stores the new tune
                // step.
                MatchedISTDMZ(e.Cell, newValue);
            }

            if (e.Cell.Column.PropertyDescriptor.Name == TargetCompound.RetentionTimeWindowUnits
                || e.Cell.Column.PropertyDescriptor.Name == "_ReferenceWindowPercentOrMinutes_"
                || e.Cell.Column.PropertyDescriptor.Name == NonReferenceWindowPerMinPropertyDescriptor.ColName)
            {
                string originValue = newValue.ToString();
                // When ConvertToRestrictEnumKey returns true, the text it rewrote through ref
                // replaces the value; otherwise the value goes on as typed.
                if (EnumUtils.ConvertToRestrictEnumKey(ref originValue, typeof(RTRecognitionWindowUnits)))
                {
                    newValue = originValue;
                }
            }

            if(e.Cell.Column.PropertyDescriptor.Name == "_ChromRetentionTimeUpdate_")
            {
                string originValue = newValue.ToString();
                if (EnumUtils.ConvertToRestrictEnumKey(ref originValue, typeof(ChromRetentionTimeUpdate)))
                {
                    newValue = originValue;
                }
            }

            if (e.Cell.Column.PropertyDescriptor.Name == "_ChromQualifierRatioUpdate_")
            {
                string originValue = newValue.ToString();
                if (EnumUtils.ConvertToRestrictEnumKey(ref originValue, typeof(ChromQualifierRatioUpdate)))
                {
                    newValue = originValue;
                }
            }
     

            // CreateCommand may return null. ExecuteCmdUtil skips a null command.
            AppCommandBase cmd = AnalyteListTableViewBase.CreateCommand(m_state.Context,
                                                         e.Cell.Row.ListObject,
                                                         e.Cell.Column.PropertyDescriptor.Name,
                                                         newValue);
            ExecuteCmdUtil(cmd);

            if (elementName != null)
            {
                // elementName is set only for MZ edits, where changeISTDCompoundId holds the
                // edited compound, so the rename applies to that compound.
                ExecuteCmdUtil(new CmdSetMethodTargetCompoundAttribute(m_state.Context, changeISTDCompoundId, TargetCompound.CompoundName, elementName));
            }

            // Runs for MZ and MethodRetentionTime edits after every other command, so integration
            // sees the new values.
            if(changeISTDCompoundId != -100)
            {
                CmdIntegrateIntegStandardDataForMethodDataSet cmdInteg = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context,
                                                                                                                            changeISTDCompoundId);
                ExecuteCmdUtil(cmdInteg);
            }
        }

        /// <summary>
        /// Sets a compound's type and keeps its related fields in step. The type and ISTDFlag are
        /// set first; an ISTD then loses its own ISTD link and gets the curve fit type from the
        /// enum, and for a target the rows sharing its ISTD m/z are handled. Its own ISTD m/z is
        /// cleared in both cases, and finally targets are unlinked from it or ISTD defaults are
        /// applied. Null, DBNull or unknown texts change nothing, and each step runs as its own
        /// command in this order.
        /// </summary>
        private void ChangeCompoundType(UltraGridCell cell, object value)
        {
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return;
            }

            // DBNull is treated like null, and both end the method before any command runs.
            if (value is System.DBNull)
            {
                value = null;
            }

            if (value == null)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
            {
                return;
            }

            string localizeTrue = EnumUtils.LocalizeEnumString(CompoundType.Target);
            string localizeFalse = EnumUtils.LocalizeEnumString(CompoundType.ISTD);
            bool isISTD;
            // Accepts the enum name or its localized text, and always stores the enum name.
            if (value.ToString() == CompoundType.Target.ToString() || value.ToString() == localizeTrue)
            {
                isISTD = false;
                if (value.ToString() == localizeTrue)
                {
                    value = CompoundType.Target.ToString();
                }
            }
            else if (value.ToString() == CompoundType.ISTD.ToString() || value.ToString() == localizeFalse)
            {
                isISTD = true;
                if (value.ToString() == localizeFalse)
                {
                    value = CompoundType.ISTD.ToString();
                }
            }
            else
            {
                return;
            }

            AppCommandBase cmd;
            cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                         (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                                         TargetCompound.CompoundType,
                                                         value);
            ExecuteCmdUtil(cmd);

            //ISTDFlag
            cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                         (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                                         TargetCompound.ISTDFlag,
                                                         isISTD);
            ExecuteCmdUtil(cmd);
            
            // A compound that becomes an ISTD loses its own ISTD link (ISTDCompoundID -1) and its
            // curve fit. Defaults are applied at the end of this method.
            if (isISTD)
            {
                // IstdCompoundID
                cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                             (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                                             TargetCompound.ISTDCompoundID,
                                                             -1);
                ExecuteCmdUtil(cmd);

                //ISTDCF
                cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                            (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                                            TargetCompound.CurveFit,
                                                            IcpCurveFitType.IS.ToString());
                ExecuteCmdUtil(cmd);
            }
            else
            {
                string istdMZ = dataRowView[TargetCompound.ISTDMZ] as string;
                List<QuantitationDataSet.TargetCompoundRow> rows = new List<QuantitationDataSet.TargetCompoundRow>();
                foreach (QuantitationDataSet.TargetCompoundRow row in ((QuantitationDataSet.TargetCompoundRow)updateRow).Table.Rows)
                {
                    if (row == null)
                    {
                        continue;
                    }
                    if (row.BatchID == updateRow.BatchID && row.SampleID == updateRow.SampleID && row.CompoundID == updateRow.CompoundID)
                    {
                        continue;
                    }
                    if (!row.IsISTDMZNull() && row.ISTDMZ == istdMZ)
                    {
                        rows.Add(row);
                    }
                }

                foreach (QuantitationDataSet.TargetCompoundRow row in rows)
                {
                    cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                       (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                       TargetCompound.ISTDMZ,
                        string.Empty);
                    ExecuteCmdUtil(cmd);
                }
            }

            //IstdMZ
            cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                         (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                                         TargetCompound.ISTDMZ,
                                                         string.Empty);
            ExecuteCmdUtil(cmd);

            // When a row becomes a target, rows that used its m/z as their ISTD are unlinked. A
            // new ISTD gets default curve fit values and a level concentration of 1.
            if (!isISTD)
            {
                CorrespondSelectedISTDChange(updateRow);
            }
            else
            {
                SetDefaultCFValue(updateRow.CompoundID);
                SetDefaultISTDLevelConcValue(updateRow);
            }
        }

        /// <summary>
        /// Switches a row between target and qualifier by setting QualifierFlag, then rebuilds the
        /// qualifier rows that depend on it. The enum name or its localized text is accepted; null,
        /// DBNull or any other text changes nothing.
        /// </summary>
        private void ChangeTargetQualifierType(UltraGridCell cell, object value)
        {   
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return;
            }

            if (value is System.DBNull)
            {
                value = null;
            }

            if (value == null)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
            {
                return;
            }

            bool qualifierFlag;
            string localizeTrue = EnumUtils.LocalizeEnumString(TargetQualifierType.Target);
            string localizeFalse = EnumUtils.LocalizeEnumString(TargetQualifierType.Qualifier);
            // Qualifier makes the row a qualifier (QualifierFlag true). Its own qualifier children
            // are replaced by a single blank qualifier.
            if (value.ToString() == TargetQualifierType.Qualifier.ToString() || value.ToString() == localizeFalse)
            {
                qualifierFlag = true;
                if (value.ToString() == localizeFalse)
                {
                    value = TargetQualifierType.Qualifier.ToString();
                }
            }
            else if (value.ToString() == TargetQualifierType.Target.ToString() || value.ToString() == localizeTrue)
            {
                qualifierFlag = false;
                if (value.ToString() == localizeTrue)
                {
                    value = TargetQualifierType.Target.ToString();
                }
            }
            else
            {
                return;
            }

            AppCommandBase cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                         (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                                         TargetCompound.QualifierFlag,
                                                         qualifierFlag);
            ExecuteCmdUtil(cmd);
            if (qualifierFlag)
            {
                // GetChildRows returns the children as an array before any removal command runs,
                // so removals do not disturb the loop.
                foreach (DataRow row in ((DataRow)updateRow).GetChildRows(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
                {
                    QuantitationDataSet.TargetQualifierRow qualifierRow = row as QuantitationDataSet.TargetQualifierRow;
                    if (qualifierRow == null)
                    {
                        continue;
                    }
                    cmd = new CmdRemoveMethodTargetQualifier(m_state.Context,
                                                qualifierRow.CompoundID,
                                                qualifierRow.QualifierID); 
                    ExecuteCmdUtil(cmd);
                }

                // Without a qualifier id argument, the add command chooses the new qualifier's id.
                cmd = new CmdAddMethodTargetQualifier(m_state.Context, updateRow.CompoundID);
                ExecuteCmdUtil(cmd);
            }
            else
            {
                // When the row becomes a target, other rows whose first qualifier points at this
                // row's m/z are reset to one blank qualifier.
                List<QuantitationDataSet.TargetCompoundRow> rows = new List<QuantitationDataSet.TargetCompoundRow>();

                foreach (QuantitationDataSet.TargetCompoundRow row in ((DataRow)updateRow).Table.Rows)
                {
                    if (row == null)
                    {
                        continue;
                    }
                    if (row.BatchID == updateRow.BatchID && row.SampleID == updateRow.SampleID && row.CompoundID == updateRow.CompoundID)
                    {
                        continue;
                    }
                    QuantitationDataSet.TargetQualifierRow[] qualifierRows = row.GetTargetQualifierRows();
                    // Only the first qualifier of each other row is compared. Both m/z values must
                    // be non-null and exactly equal.
                    if (qualifierRows.Length == 0 || qualifierRows[0].IsMZNull() || updateRow.IsMZNull() || qualifierRows[0].MZ != updateRow.MZ)
                    {
                        continue;
                    }
                    rows.Add(row);
                }

                foreach (QuantitationDataSet.TargetCompoundRow row in rows)
                {
                    foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in row.GetTargetQualifierRows())
                    {
                        cmd = new CmdRemoveMethodTargetQualifier(m_state.Context,
                            qualifierRow.CompoundID,
                            qualifierRow.QualifierID);
                        ExecuteCmdUtil(cmd);
                    }

                    cmd = new CmdAddMethodTargetQualifier(m_state.Context, row.CompoundID);
                    ExecuteCmdUtil(cmd);
                }
            }
        }
    
        private void ChangeQualifierMZ(UltraGridCell cell, object value)
        {
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return;
            }

            if (value is System.DBNull || value.ToString() == MethodTableConfiguration.GetCellTextNoQulifier)
            {
                value = null;
            }

            try
            {
                // Only checks that the value converts. A text such as "abc" ends the method before
                // any qualifier is removed.
                Convert.ToDouble(value);
            }
            catch 
            { 
                return; 
            }

            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
            {
                return;
            }

            {
                // All existing qualifiers are removed and one qualifier with id 0 is added, so the
                // m/z is always stored on qualifier 0.
                foreach (DataRow row in ((DataRow)updateRow).GetChildRows(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
                {
                    QuantitationDataSet.TargetQualifierRow qualifierRow = row as QuantitationDataSet.TargetQualifierRow;
                    if (qualifierRow == null)
                    {
                        continue;
                    }
                    AppCommandBase cmd = new CmdRemoveMethodTargetQualifier(m_state.Context,
                                                qualifierRow.CompoundID,
                                                qualifierRow.QualifierID);
                    ExecuteCmdUtil(cmd);
                }

                {
                    // The qualifier is added with id 0 so the attribute command below can address
                    // it by that id.
                    AppCommandBase cmd = new CmdAddMethodTargetQualifier(m_state.Context, updateRow.CompoundID, (short)0);
                    ExecuteCmdUtil(cmd);
                }

                List<QuantitationDataSet.TargetCompoundRow> rows = new List<QuantitationDataSet.TargetCompoundRow>();
                
                foreach (QuantitationDataSet.TargetCompoundRow row in ((DataRow)updateRow).Table.Rows)
                {
                    if (row == null)
                    {
                        continue;
                    }

                    if (row.BatchID == updateRow.BatchID && row.SampleID == updateRow.SampleID && row.CompoundID == updateRow.CompoundID)
                    {
                        continue;
                    }

                    // Looks for another used qualifier row at exactly this m/z. The first one
                    // found is used to calculate the relative response.
                    if (!row.IsFQUsedFlagNull() && row.FQUsedFlag &&
                        !row.IsQualifierFlagNull() && row.QualifierFlag
                        && !row.IsMZNull() && row.MZ == Convert.ToDouble(value))
                    {
                        rows.Add(row);
                    }                   
                }

                // A null value clears the qualifier m/z; otherwise it is stored as a double.
                AppCommandBase cmd1 = new CmdSetMethodTargetQualifierAttribute(m_state.Context, updateRow.CompoundID, (short)0, TargetQualifier.QualifierMZ, value == null ? value : Convert.ToDouble(value));
                ExecuteCmdUtil(cmd1);

                if (rows.Count != 0)
                {
                    QuantitationDataSet.TargetQualifierRow[] qualifierRows = rows[0].GetChildRows(SchemaConsts.RelationFkTargetCompoundTargetQualifier) as QuantitationDataSet.TargetQualifierRow[];
                    if (qualifierRows == null)
                    {
                        return;
                    }
                    // The calculation needs the matched row to have at least one qualifier row.
                    if (qualifierRows.Length == 0)
                    {
                        return;
                    }

                    // The matched row's compound id is passed first and this row's second.
                    AppCommandBase cmd = new CmdCalculateQualifierRelativeResponse(m_state.Context, rows[0].CompoundID, updateRow.CompoundID);
                    ExecuteCmdUtil(cmd);                
                }
            }
        }

        /// <summary>
        /// Rewrites one time chart integration parameter of a row through
        /// CreateTimechartParamCommand and, when isIntegrate is true, integrates that compound
        /// again. Non-compound rows are skipped, and exceptions are traced and rethrown.
        /// </summary>
        private void ChangeTimechartParameters(UltraGridCell cell, object value, bool isIntegrate)
        {
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
                return;

            // DBNull becomes null, which Convert.ToString in CreateTimechartParamCommand turns
            // into an empty parameter value.
            if (value is System.DBNull)
                value = null;
            
            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
                return;

            // The column name must be a TimechartIntegParamXmlItems member name, or Enum.Parse
            // throws.
            TimechartIntegParamXmlItems integKey = (TimechartIntegParamXmlItems)Enum.Parse(typeof(TimechartIntegParamXmlItems), cell.Column.PropertyDescriptor.Name); 
            
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - ChangeTimechartParameters ", CatEnter);

                AppCommandBase cmd = CreateTimechartParamCommand(integKey, value, updateRow.CompoundID, updateRow);
                ExecuteCmdUtil(cmd);

                // Fill down passes false and integrates all touched compounds once at the end.
                if (isIntegrate)
                {
                    CmdIntegrateIntegStandardDataForMethodDataSet cmdIntegrate = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, updateRow.CompoundID);
                    ExecuteCmdUtil(cmdIntegrate);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finifh - ChangeTimechartParameters ", CatFinish);
            }
        }

        /// <summary>
        /// After a tune step change, relinks the row to the ISTD compound with the same integer m/z
        /// and the new tune step, or clears the link when none matches. Rows without an ISTD m/z,
        /// or with the no-ISTD or labeled virtual ISTD entry, are left alone.
        /// </summary>
        private void MatchedISTDMZ(UltraGridCell cell, object newValue)
        {
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return;
            }
            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
            {
                return;
            }

            // Only rows that already have an ISTD m/z are relinked after a tune step change.
            if (updateRow.IsISTDMZNull())
            {
                return;
            }

            // A null tune step just clears the ISTD m/z.
            if (newValue is System.DBNull)
            {
                AppCommandBase cmd_if_null = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                                            updateRow.CompoundID,
                                                                            TargetCompound.ISTDMZ,
                                                                            String.Empty);
                ExecuteCmdUtil(cmd_if_null);
                return;
            }
            
            string localizedLabeled = EnumUtils.LocalizeEnumString(VirtualISTD.Labeled);
            // No-ISTD and labeled virtual ISTD entries do not depend on tune step.
            if (updateRow.ISTDMZ.ToString() == MethodTableConfiguration.GetCellTextNoIstd 
                || updateRow.ISTDMZ == VirtualISTD.Labeled.ToString() || updateRow.ISTDMZ == localizedLabeled)
            {
                return;
            }
            
            if (updateRow.IsISTDMZNull() || updateRow.ISTDMZ == string.Empty)
            {
                return;
            }
            
            List<QuantitationDataSet.TargetCompoundRow> rows = new List<QuantitationDataSet.TargetCompoundRow>();
            foreach (QuantitationDataSet.TargetCompoundRow row in ((DataRow)updateRow).Table.Rows)
            {
                if (row == null)
                {
                    continue;
                }
                if (row.BatchID == updateRow.BatchID && row.SampleID == updateRow.SampleID && row.CompoundID == updateRow.CompoundID)
                {
                    continue;
                }
                // Candidate ISTDs are other rows flagged ISTD, with a tune step and an m/z that
                // rounds to the same integer as the stored ISTD m/z. For example an ISTD m/z of
                // "45" matches rows at m/z 45.0 or 44.6.
                if(row.IsISTDFlagNull() == false
                    && row.ISTDFlag
                    && row.IsTuneStepNull() == false
                    && row.IsMZNull() == false
                    && Convert.ToInt32(row.MZ) == Convert.ToInt32(updateRow.ISTDMZ))
                {
                    rows.Add(row);
                }           
            }

            QuantitationDataSet.TargetCompoundRow tagetISTDCompoundRow = null;
            // The last ISTD row with the new tune step wins. If none matches, the ISTD link is
            // cleared.
            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                if (updateRow.IsTuneStepNull() == false && row.IsTuneStepNull() == false
                    &&Convert.ToInt32(newValue) == row.TuneStep)
                {
                    tagetISTDCompoundRow = row;
                }    
            }
            if (tagetISTDCompoundRow == null)
            {
                AppCommandBase cmd_istdmz = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                                            updateRow.CompoundID,
                                                                            TargetCompound.ISTDMZ,
                                                                            String.Empty);
                ExecuteCmdUtil(cmd_istdmz);

                AppCommandBase cmd_id = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                                        updateRow.CompoundID,
                                                                        TargetCompound.ISTDCompoundID,
                                                                        null);
                ExecuteCmdUtil(cmd_id);
                return;
            }

            // On a match the ISTD compound id is stored first, then the ISTD's m/z, both on the
            // edited row.
            AppCommandBase cmd_ISTDCompoundID = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                                           updateRow.CompoundID,
                                                                           TargetCompound.ISTDCompoundID,
                                                                           tagetISTDCompoundRow.CompoundID);
            ExecuteCmdUtil(cmd_ISTDCompoundID);

            AppCommandBase cmd_ISTDMZ = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                                                        updateRow.CompoundID,
                                                                        TargetCompound.ISTDMZ,
                                                                        tagetISTDCompoundRow.MZ);
            ExecuteCmdUtil(cmd_ISTDMZ);
        }

        /// <summary>
        /// The name an analyte takes with the m/z typed: the element whose isotope it is (the
        /// element database), when the analyte has no name or the name of the element of its
        /// m/z so far; null when the name stays.
        /// </summary>
        private string ElementNameOfNewMZ(UltraGridCell cell, object newValue)
        {
            DataRowView dataRowView = cell.Row.ListObject as DataRowView;
            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null || (!updateRow.IsCompoundNameNull() && updateRow.CompoundName.Length > 0
                && updateRow.CompoundName != ElementNameOfMZ(updateRow.IsMZNull() ? 0 : updateRow.MZ)))
            {
                return null;
            }
            // For example an unnamed row typed 56 is named after the one element with an isotope
            // of mass 56. When no single element matches, the name returned is empty.
            string name = ElementNameOfMZ(newValue);
            return updateRow.IsCompoundNameNull() || updateRow.CompoundName != name ? name : null;
        }

        /// <summary>
        /// A new analyte (New Analyte gives it m/z 2) typed the m/z of a hidden analyte of its tune
        /// step (one the samples were added with, or one Remove Analyte hid) gives way to that
        /// analyte, which is shown again as Load from Acquired Data shows it: two analytes of one
        /// m/z would both take the samples' compound of that m/z when the method is applied.
        /// </summary>
        private bool ShowHiddenAnalyteOfMZ(UltraGridCell cell, object newValue)
        {
            DataRowView dataRowView = cell.Row.ListObject as DataRowView;
            QuantitationDataSet.TargetCompoundRow newRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            double mz;
            // Runs only for a row whose current m/z is 2 and has a tune step, and only for a value
            // that parses as a number.
            if (newRow == null || newRow.IsMZNull() || newRow.MZ != 2 || newRow.IsTuneStepNull() || !double.TryParse(Convert.ToString(newValue), out mz))
            {
                return false;
            }
            foreach (QuantitationDataSet.TargetCompoundRow row in newRow.Table.Select())
            {
                // The hidden analyte must be at exactly the typed m/z and the same tune step, and
                // not flagged by IRUsedFlag or SQDuplicatedRow.
                if (!row.IsFQUsedFlagNull() && !row.FQUsedFlag && !row.IsMZNull() && row.MZ == mz && !row.IsTuneStepNull() && row.TuneStep == newRow.TuneStep
                    && (row.IsIRUsedFlagNull() || !row.IRUsedFlag) && (row.IsSQDuplicatedRowNull() || !row.SQDuplicatedRow))
                {
                    // The new row's QC analyte and compound are removed first. The hidden row is
                    // then marked used and, when a QC data set exists, gets a QC analyte that uses
                    // its integer m/z.
                    ExecuteCmdUtil(new CmdRemoveQCAnalyte(m_state.Context, newRow.CompoundID));
                    ExecuteCmdUtil(new CmdRemoveMethodTargetCompound(m_state.Context, newRow.CompoundID));
                    ExecuteCmdUtil(new CmdSetMethodTargetCompoundAttribute(m_state.Context, row.CompoundID, TargetCompound.FQUsedFlag, true));
                    QCDataSetWrapper qc = MethodSetupSession.GetInstance(m_state.Context).MethodQCDataSetWrapper;
                    if (qc != null && qc.QCDataSet != null)
                    {
                        qc.AddQCAnalyte(row.CompoundID, (int)row.MZ, row.TuneStep, row.IsCompoundNameNull() ? null : row.CompoundName, AddingMode.Unique);
                    }
                    // Refiltering shows the revived row before it is selected.
                    this.RefreshFilters();
                    SelectedHighlightRow(row.CompoundID);
                    return true;
                }
            }
            return false;
        }

        /// <summary>The one element with an isotope of the nominal mass, else empty.</summary>
        private string ElementNameOfMZ(object mz)
        {
            double mass;
            string name = string.Empty;
            if (!double.TryParse(Convert.ToString(mz), out mass))
            {
                return name;
            }
            foreach (ElementData element in m_state.ElementData)
            {
                // The mass is rounded to the nearest integer by Math.Round, which rounds halves to
                // even, and a second matching element makes the result empty. For example 7.4
                // checks isotopes of mass 7.
                if (element.IsIsotope((int)Math.Round(mass)))
                {
                    if (name.Length > 0)
                    {
                        return string.Empty;
                    }
                    name = element.SymbolName;
                }
            }
            return name;
        }

        private void ChangeISTDRowMZ(UltraGridCell cell)
        {
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return;
            }
            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
            {
                return;
            }

            // A null ISTDFlag passes, so the row is treated as a possible ISTD.
            if (updateRow.IsISTDFlagNull() == false && updateRow.ISTDFlag == false)
            {
                return;
            }

            if (updateRow.IsMZNull())
            {
                return;
            }

            // Target rows that used this row's current m/z as their ISTD are unlinked before its
            // m/z changes.
            CorrespondSelectedISTDChange(updateRow);
        }

        private void ChangeQualifierRowMZ(UltraGridCell cell)
        {
            object item = cell.Row.ListObject;
            DataRowView dataRowView = item as DataRowView;
            if (dataRowView == null)
            {
                return;
            }
            QuantitationDataSet.TargetCompoundRow updateRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (updateRow == null)
            {
                return;
            }

            // Only qualifier rows (or rows with a null flag) change other rows' qualifiers. Those
            // whose first qualifier m/z equals this row's m/z are reset to one blank qualifier.
            if (updateRow.IsQualifierFlagNull() == false && updateRow.QualifierFlag == false)
            {
                return;
            }

            if (updateRow.IsMZNull())
            {
                return;
            }

            List<QuantitationDataSet.TargetCompoundRow> rows = new List<QuantitationDataSet.TargetCompoundRow>();
            foreach (QuantitationDataSet.TargetCompoundRow row in ((DataRow)updateRow).Table.Rows)
            {
                if (row == null)
                {
                    continue;
                }
                if (row.BatchID == updateRow.BatchID && row.SampleID == updateRow.SampleID && row.CompoundID == updateRow.CompoundID)
                {
                    continue;
                }

                // Only target rows are examined. Their first qualifier m/z is compared exactly
                // with this row's current m/z.
                if (row.IsQualifierFlagNull() == false && row.QualifierFlag == false)
                {
                    QuantitationDataSet.TargetQualifierRow[] qualifierRows = row.GetTargetQualifierRows();
                    if (qualifierRows.Length == 0 
                        || ((DataRow)qualifierRows[0]).IsNull(TargetQualifier.QualifierMZ)
                        || Convert.ToDouble(((DataRow)qualifierRows[0])[TargetQualifier.QualifierMZ]) != updateRow.MZ)
                    {
                        continue;
                    }
                    rows.Add(row);
                }
            }
            if (rows.Count == 0)
            {
                return;
            }

            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                foreach (DataRow childRow in ((DataRow)row).GetChildRows(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
                {
                    QuantitationDataSet.TargetQualifierRow qualifierRow = childRow as QuantitationDataSet.TargetQualifierRow;
                    if (qualifierRow == null)
                    {
                        continue;
                    }
                    AppCommandBase cmd = new CmdRemoveMethodTargetQualifier(m_state.Context,
                                                qualifierRow.CompoundID,
                                                qualifierRow.QualifierID);
                    ExecuteCmdUtil(cmd);
                }

                AppCommandBase cmd_add = new CmdAddMethodTargetQualifier(m_state.Context, row.CompoundID, (short)0);
                ExecuteCmdUtil(cmd_add);
            }
        }

        /// <summary>
        /// Unlinks every other target row whose ISTD m/z equals the given row's current m/z. Rows
        /// with an empty, no-ISTD or labeled virtual ISTD entry are skipped before any parsing.
        /// </summary>
        private void CorrespondSelectedISTDChange(QuantitationDataSet.TargetCompoundRow targetRow)
        {         
            string localizedVirtualLabeled = EnumUtils.LocalizeEnumString(VirtualISTD.Labeled);
            List<QuantitationDataSet.TargetCompoundRow> istdTargetRow = new List<QuantitationDataSet.TargetCompoundRow>();
            foreach (QuantitationDataSet.TargetCompoundRow row in ((DataRow)targetRow).Table.Rows)
            {
                if (row == null)
                {
                    continue;
                }
                if (row.BatchID == targetRow.BatchID && row.SampleID == targetRow.SampleID && row.CompoundID == targetRow.CompoundID)
                {
                    continue;
                }
                // Rows with an empty, no-ISTD or virtual labeled ISTD entry are left alone. Other
                // ISTD m/z values are parsed as numbers.
                if (row.IsISTDMZNull() 
                    || row.ISTDMZ == string.Empty 
                    || row.ISTDMZ == MethodTableConfiguration.GetCellTextNoIstd
                    || row.ISTDMZ == VirtualISTD.Labeled.ToString()
                    || row.ISTDMZ == localizedVirtualLabeled)
                {
                    continue;
                }
                if (row.IsISTDFlagNull() == false 
                    && row.ISTDFlag == false
                    &&Convert.ToDouble(row.ISTDMZ) == targetRow.MZ)
                {
                    istdTargetRow.Add(row);
                }                
            }

            if (istdTargetRow.Count == 0)
            {
                return;
            }

            // Every target row that used this m/z as its ISTD loses both its ISTD m/z and its ISTD
            // compound id.
            foreach (QuantitationDataSet.TargetCompoundRow row in istdTargetRow)
            {
                AppCommandBase cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                    row.CompoundID,
                    TargetCompound.ISTDMZ,
                    string.Empty);
                ExecuteCmdUtil(cmd);

                cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                    row.CompoundID,
                    TargetCompound.ISTDCompoundID,
                    null);
                ExecuteCmdUtil(cmd);
            }
        }

        private void SetDefaultCFValue(Int16 compoundID)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetDefaultCFValue", CatEnter);
            List<NameValue> attributeList = new List<NameValue>();
            // Default curve fit for a new ISTD: linear, no origin, weight 1.
            attributeList.Add(new NameValue(TargetCompound.CurveFit, IcpCurveFitType.fitLinear.ToString()));
            attributeList.Add(new NameValue(TargetCompound.CurveFitOrigin, IcpCurveFitOrigin.originIgnore.ToString()));
            attributeList.Add(new NameValue(TargetCompound.CurveFitWeight, IcpCurveFitWeighting.weightEqual.ToString()));
            AppCommandBase cmd;
            // All three defaults go in one multi-attribute command for the single compound.
            cmd = new CmdSetMethodTargetCompoundAttributes(m_state.Context, new Int16[] { compoundID }, attributeList.ToArray());

            ExecuteCmdUtil(cmd);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetDefaultCFValue", CatFinish);
        }

        private void SetDefaultISTDLevelConcValue(QuantitationDataSet.TargetCompoundRow targetRow)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetISTDConcValue", CatEnter);
            List<AppCommandBase> cmds = new List<AppCommandBase>();
            QuantitationDataSet.CalibrationRow[] rows = targetRow.GetCalibrationRows();
            // A null level array means no levels are changed.
            if (rows == null)
            {
                return;
            }
            // Every calibration level of the ISTD gets concentration 1.
            foreach (QuantitationDataSet.CalibrationRow row in rows)
            {
                cmds.Add(new CmdSetMethodCalibrationAttribute(m_state.Context, 
                                                                                                    row.CompoundID, 
                                                                                                    row.LevelID,
                                                                                                    Schema.Calibration.LevelConcentration,
                                                                                                    1d));
            }

            // Commands are built first, then run one by one through ExecuteCmdUtil.
            foreach (AppCommandBase cmd in cmds)
            {
                ExecuteCmdUtil(cmd);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetISTDConcValue", CatFinish);
        }

        /// <summary>
        /// Runs one command through the presentation state with this grid as the owner; the result
        /// object is not used. A null command is skipped without error.
        /// </summary>
        private void ExecuteCmdUtil(AppCommandBase cmd)
        {
            try
            {
                if (cmd != null)
                {
                    Object result;
                    m_state.ExecuteCommand(this, cmd, out result);
                }
            }
            catch (Exception e)
            {
                // Security and command errors are shown to the user and then swallowed. Any other
                // exception is traced and rethrown.
                Exception[] knownExceptions = UiUtilities.FindKnownExceptions(e, new Type[] 
                {
                    typeof(SecurityException),
                    typeof(ApplicationCommandException)
                });
                if (knownExceptions != null && knownExceptions.Length > 0)
                {
                    UiUtilities.ShowExceptionMessage(this, e);
                }
                else
                {
                    Trace.WriteLineIf(ts.TraceError, e.Message);
                    throw;
                }
            }
        }

        /// <summary>
        /// True for the three column keys named after TimechartIntegParamXmlItems members. Edits to
        /// these columns rebuild the IntegrationParameters XML instead of setting one attribute.
        /// </summary>
        private bool IsTimechartIntegParameters(string columnKey)
        {
            if (columnKey == TimechartIntegParamXmlItems.BL.ToString()
                || columnKey == TimechartIntegParamXmlItems.SN.ToString()
                || columnKey == TimechartIntegParamXmlItems.TL.ToString())
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Returns a single IntegrationParameters command carrying a whole new XML text. For
        /// example, changing one of three parameters keeps the other two values as
        /// GetTimechartIntegParamXMLData reads them from the row.
        /// </summary>
        private AppCommandBase CreateTimechartParamCommand(TimechartIntegParamXmlItems integItem, object newValue, Int16 compoundId, QuantitationDataSet.TargetCompoundRow targetRow)
        {
            string key = Convert.ToString(integItem);
            string value = Convert.ToString(newValue);
            Dictionary<string, string> items = new Dictionary<string, string>();
            // The XML is rebuilt with every parameter. Parameters not being changed keep their
            // stored values, or become empty if none are stored.
            foreach (TimechartIntegParamXmlItems keyitem in Enum.GetValues(typeof(TimechartIntegParamXmlItems)))
            {
                if (integItem == keyitem)
                {
                    items.Add(key, value);
                }
                else
                {
                    items.Add(keyitem.ToString(), GetTimechartIntegParamXMLData(keyitem, targetRow));
                }
            }

            string methodItem = XmlUtil.BuildXMLMethodItem(items);
            return new CmdSetMethodTargetCompoundAttribute(m_state.Context, compoundId, TargetCompound.IntegrationParameters, methodItem); 
        }

        internal string GetTimechartIntegParamXMLData(TimechartIntegParamXmlItems integItem, QuantitationDataSet.TargetCompoundRow targetCompoundRow)
        {
            // An empty or missing XML gives an empty value for every parameter.
            string allString = Convert.ToString(targetCompoundRow[TargetCompound.IntegrationParameters]);
            if (string.IsNullOrEmpty(allString))
            {
                return string.Empty;
            }

            Dictionary<string, string> methodItems = XmlUtil.ParseXMLMethodItem(allString);
            string dataKey = Convert.ToString(integItem);
            // A key missing from the parsed XML also gives an empty value.
            return methodItems.ContainsKey(dataKey) ? methodItems[dataKey] : string.Empty;
        }

        public override bool CanPaste
        {
            get
            {
                // Paste needs only cells selected, no rows or columns, and at least one editable
                // column other than MZ, MethodRetentionTime or IntegrationParameters.
                if (m_state.Context.IsCommandRunning || m_state.Context.RunningScript)
                {
                    return false;
                }

                if (this.Selected.Cells.Count == 0)
                {
                    return false;
                }

                if (this.Selected.Rows.Count > 0)
                {
                    return false;
                }

                if (this.Selected.Columns.Count > 0)
                {
                    return false;
                }

                List<string> columnNamesList = new List<string>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (this.IsEditable(cell) && !columnNamesList.Contains(cell.Column.PropertyDescriptor.Name))
                    {
                        columnNamesList.Add(cell.Column.PropertyDescriptor.Name);
                    }
                }

                if (columnNamesList.Count == 0)
                {
                    return false;
                }

                List<string> excludeColumnList = new List<string>();

                foreach (string columnName in columnNamesList)
                {
                    if (columnName == TargetCompound.MZ
                        || columnName == TargetCompound.MethodRetentionTime
                        || columnName == TargetCompound.IntegrationParameters)
                    {
                        excludeColumnList.Add(columnName);
                    }
                }

                if (columnNamesList.Count == excludeColumnList.Count)
                {
                    return false;
                }

                return true;
            }
        }

        public override void Paste()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - Paste", CatEnter);
                this.m_pasting = true;
                // While m_pasting is true, OnBeforeCellUpdate does not fill a header column and
                // applies the PasteCount skip.
                base.Paste();
            }
            finally
            {
                this.m_pasting = false;
                // After a paste, any pending header-column edit is cleared between BeginUpdate and
                // EndUpdate so the header selection repaints.
                if(!string.IsNullOrEmpty( m_headerColumnName))
                {
                    try
                    {
                        this.BeginUpdate();
                        this.m_headerColumnName = String.Empty;
                    }
                    finally
                    {
                        this.EndUpdate();
                    }
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Paste", CatFinish);
            }
        }

        public override bool CanDelete 
        { 
            get 
            { 
                // Rows are selected and no cell or column is selected
                if (this.Selected.Rows.Count >= 1
                    && this.Selected.Cells.Count == 0 && this.Selected.Columns.Count == 0)
                {
                    // Whole-row delete is offered only in target compound mode and only while some
                    // row is visible.
                    return this.GetTableViewMode == AnalyteTableViewMode.AnalyteTargetCompound && this.DisplayLayout.Rows.VisibleRowCount > 0;
                }

                // Single cell is selected
                if (this.Selected.Cells.Count == 1)
                {
                    if (this.Selected.Rows.Count == 0
                        && this.Selected.Columns.Count == 0
                        && CanDeleteCell(this.Selected.Cells[0]))
                    {
                        return true;
                    }

                    return false;
                }

                // Multiple cells are selected and no row and column are selected
                if (this.Selected.Cells.Count > 0
                    && this.Selected.Rows.Count == 0
                    && this.Selected.Columns.Count == 0)
                {
                    int count = 0;

                    foreach (UltraGridCell cell in this.Selected.Cells)
                    {
                        if (!CanDeleteCell(cell))
                        {
                            count++;
                        }
                    }

                    // With several cells selected, Delete is allowed if at least one cell can be
                    // cleared.
                    if (count == this.Selected.Cells.Count)
                    {
                        return false;
                    }

                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Clears each deletable selected cell with a command that sets a null value. An MZ cell
        /// first unlinks dependent ISTD and qualifier rows through commands run at once; the
        /// clearing commands are collected and run after the loop.
        /// </summary>
        public override void Delete()
        {

            List<AppCommandBase> cmds = new List<AppCommandBase>(); 
            if (this.Selected.Cells.Count > 0)
            {
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (CanDeleteCell(cell))
                    {   
                        if(cell.Column.PropertyDescriptor.Name == TargetCompound.TuneStep)
                        {
                            MatchedISTDMZ(cell, null);
                        }
                        if (cell.Column.PropertyDescriptor.Name == TargetCompound.MZ)
                        {
                            ChangeISTDRowMZ(cell);
                            ChangeQualifierRowMZ(cell);
                        }
                        AppCommandBase cmd = AnalyteListTableViewBase.CreateCommand(m_state.Context,
                                                                                                             cell.Row.ListObject,
                                                                                                             cell.Column.PropertyDescriptor.Name,
                                                                                                             null);
                        if (cmd != null)
                        {
                            cmds.Add(cmd);
                        }
                    }
                }
            }
            object result;
            foreach (AppCommandBase cmd in cmds)
            {
                // Commands run in selection order and stop at the first one that fails. Earlier
                // ones stay applied.
                if (!m_state.ExecuteCommand(this, cmd, out result))
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Drop-down columns and time chart parameter columns can be changed but not emptied, so
        /// Delete skips them.
        /// </summary>
        private bool CanDeleteCell(UltraGridCell cell)
        {
            if (!IsEditable(cell))
            {
                return false;
            }

            if (cell.Column.PropertyDescriptor.Name == "TargetQualifier"
                || cell.Column.PropertyDescriptor.Name == TargetCompound.CompoundType
                || cell.Column.PropertyDescriptor.Name == "QualifierMZ"
                || cell.Column.PropertyDescriptor.Name == TargetCompound.TuneStep)
            {
                return false;
            }
            if (IsTimechartIntegParameters(cell.Column.PropertyDescriptor.Name))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// True when some row is visible and at least one row is selected.
        /// </summary>
        internal bool CanRemoveElement
        {
            get 
            {
                return (this.Rows.VisibleRowCount > 0) && this.Selected.Rows.Count > 0;
            }
        }

        /// <summary>
        /// Hides the selected rows by turning FQUsedFlag off and removing their QC analytes, then
        /// moves the highlight to a neighbour row. The neighbour is chosen before the commands run,
        /// because hiding rows changes visible indexes.
        /// </summary>
        internal void RemoveElement()
        {
            List<AppCommandBase> cmds = new List<AppCommandBase>();

            // Largest visible index among the selected rows, or -1 when no selected row has a
            // DataRowView.
            Int32 selectRowVisibleMaxIndex = -1;
            if (this.Selected.Rows.Count > 0)
            {
                foreach (UltraGridRow row in this.Selected.Rows)
                {
                    DataRowView dataRowView = row.ListObject as DataRowView;
                    if (dataRowView != null)
                    {
                        // Removing a row only sets FQUsedFlag to false. The row stays in the data
                        // and is hidden by the filter.
                        cmds.Add(new CmdSetMethodTargetCompoundAttribute(m_state.Context,
                                         (Int16)dataRowView[SchemaConsts.TargetCompoundCompoundID],
                                         TargetCompound.FQUsedFlag,
                                         false));
                        // Get Max Visible Index
                        if(selectRowVisibleMaxIndex < row.VisibleIndex)
                        {
                            selectRowVisibleMaxIndex = row.VisibleIndex;
                        }
                    }
                }
            }

            // Get Active Row Next to SelectRows
            QuantitationDataSet.TargetCompoundRow lastRow = null;
            QuantitationDataSet.TargetCompoundRow activeRow = null;
            if (selectRowVisibleMaxIndex >= 0)
            {
                bool isActiveRowFinded = false;
                bool isLastRowFinded = false;
                // For example with visible rows 0 to 5 and only row 5 selected, activeRow is row 4
                // and no row 6 exists, so lastRow falls back to row 4 and row 4 is highlighted.
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex >= 0)
                    {
                        // activeRow is the row just above the lowest selected row and lastRow the
                        // one just below it. After removal the row below is highlighted, or the
                        // one above if there is none below.
                        if (row.VisibleIndex == selectRowVisibleMaxIndex - 1)
                        {
                            activeRow = row.ListObject as DataRowView !=null ? ((DataRowView)row.ListObject).Row as QuantitationDataSet.TargetCompoundRow : null;
                            isActiveRowFinded = true;
                        }

                        if (row.VisibleIndex == selectRowVisibleMaxIndex + 1)
                        {
                            lastRow = row.ListObject as DataRowView != null ? ((DataRowView)row.ListObject).Row as QuantitationDataSet.TargetCompoundRow : null;
                            isLastRowFinded = true;
                        }

                        if (isLastRowFinded)
                        {
                            if (isActiveRowFinded)
                            {
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }

                if (lastRow == null)
                {
                    lastRow = activeRow;
                }
            }
            
            foreach (AppCommandBase cmd in cmds)
            {
                object result;
                if (!m_state.ExecuteCommand(this, cmd, out result))
                {
                    break;
                }
                object[] paras = cmd.GetParameters();
                // paras[0] is the compound id given to the FQUsedFlag command, so the QC analyte
                // of the same compound is removed next.
                CmdRemoveQCAnalyte cmdRemoveQC = new CmdRemoveQCAnalyte(m_state.Context, (Int16)paras[0]);
                if (!m_state.ExecuteCommand(this, cmdRemoveQC, out result))
                {
                    break;
                }
            }

            // SelectedHighlightRow picks the neighbour by compound id, which still identifies it
            // after the indexes shift.
            if (lastRow != null)
            {
                // Memory the  highlight row
                SelectedHighlightRow(lastRow.CompoundID);
            }
            else
            {
                // Set Default Highlight Row
                HighlightDefaultRow(false);
            }

            // With no visible rows left, a leftover selection would point at hidden rows, so it is
            // cleared.
            if (this.Rows.VisibleRowCount == 0)
            {
                if (this.Selected.Rows.Count > 0)
                {
                    this.Selected.Rows.Clear();
                }

                if (this.Selected.Cells.Count > 0)
                {
                    this.Selected.Cells.Clear();
                }
            }
        }

        /// <summary>
        /// Adds one analyte: a new compound, default attributes, one qualifier, as many calibration
        /// levels as the last listed compound, an integration and a QC analyte, each as its own
        /// command.
        /// </summary>
        internal void AddTargetCompoundRow()
        {
            List<Int16> compoundIDList = new List<short>();

            int calibRowCount = 0;
            for (int i = 0; i < this.DisplayLayout.Rows.Count; i++)
            {
                DataRowView dataRowView = this.DisplayLayout.Rows[i].ListObject as DataRowView;
                if (dataRowView == null)
                {
                    return;
                }

                QuantitationDataSet.TargetCompoundRow targetRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (targetRow == null)
                {
                    return;
                }

                // The new compound gets as many calibration levels as the last listed compound. If
                // any row is not a target compound row, nothing is added.
                calibRowCount = targetRow.GetCalibrationRows().Length;
                compoundIDList.Add(targetRow.CompoundID);
            }
            
            CmdIcpAddMethodTargetCompound cmdAdd = new CmdIcpAddMethodTargetCompound(m_state.Context);
            ExecuteCmdUtil(cmdAdd);
            // The add command gives the new compound id as its first parameter once it has run.
            object[] objects = cmdAdd.GetParameters();
            short newCompoundid;
            try
            {
                newCompoundid = Convert.ToInt16(objects[0]);
            }
            catch
            {
                throw;
            }

            List<NameValue> list = new List<NameValue>();
            // Defaults for a new analyte: m/z 2, tune step 1, used in the list. Chromatogram mode also
            // excludes results below the minimum concentration.
            list.Add(new NameValue(TargetCompound.MZ, 2));
            list.Add(new NameValue(TargetCompound.TuneStep, 1)); 
            list.Add(new NameValue(TargetCompound.FQUsedFlag, true));

            if (GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
            {
                list.Add(new NameValue(TargetCompound.MinimumConcentrationToReport, MinConc.ExcludeBelow.ToString()));
            }
            
            AppCommandBase cmd;
            cmd = new CmdSetMethodTargetCompoundAttributes(m_state.Context, new Int16[] { newCompoundid }, list.ToArray());

            ExecuteCmdUtil(cmd);

            // The new compound gets one qualifier, its id left to the command.
            cmd = new CmdAddMethodTargetQualifier(m_state.Context, newCompoundid);
            ExecuteCmdUtil(cmd);

            for (int i = 0; i < calibRowCount; i++)
            {
                cmd = new CmdAddMethodCalibration(m_state.Context, newCompoundid, (short)i);
                ExecuteCmdUtil(cmd);

                // Levels are named from 1, so level id 0 gets the name "1".
                cmd = new CmdSetMethodCalibrationAttribute(m_state.Context, newCompoundid, (short)i, Calibration.LevelName, Convert.ToString(i + 1));
                ExecuteCmdUtil(cmd); 
            }
            // The new compound is integrated once its m/z, tune step and levels are in place.
            cmd = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, newCompoundid);
            ExecuteCmdUtil(cmd);

            cmd = new CmdAddQCAnalyte(m_state.Context, newCompoundid);
            ExecuteCmdUtil(cmd);
        }

        /// <summary>
        /// Lets the user pick an acquired method directory and imports its analytes into the
        /// batch's method. A method whose sample data mode differs from the batch's is refused, and
        /// with several tune steps the user picks which ones to import. In Timechart mode the
        /// visible compounds are integrated afterwards.
        /// </summary>
        internal void LoadListFromAcqMethod()
        {
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            // Demands unmanaged code permission before the native directory dialog opens.
            perm.Demand();

            string filename = string.Empty;
            String userPathFileName = Path.GetFullPath(UiFileUtilities.DefaulMethodPath); 
            string dirs = null;
            using (AcquiredMethodDirectoriesDialog fileDialog = new AcquiredMethodDirectoriesDialog())
            {
                fileDialog.AllowMultiSelect = false;
                fileDialog.DirectoryMustExist = true;
                fileDialog.Title = Properties.Resources.DlgTitle_AcqMethod;
                // The dialog starts in the default method path when that directory exists, and
                // otherwise has no starting directory.
                fileDialog.InitialDir = Directory.Exists(userPathFileName) ? userPathFileName : null;
                fileDialog.HelpFile = UiUtilities.HelpFile;
                // The filter string uses the null-separated pairs of the native file dialog and
                // ends in a double null.
                fileDialog.FileTypeDisplay = Properties.Resources.DlgFilter_AcquiredMethod + " (*.m)\0*.m\0\0";
                fileDialog.HelpTopicId = (int)(MethodHelpTopic.IDOpenAcquiredMethodDataDirectoryDia);

                if (fileDialog.ShowDialog(this))
                {
                    // With multi-select off, the returned directories text is used as the single
                    // path.
                    dirs = fileDialog.Directories;
                    filename = dirs;
                }
            }

            // A cancelled dialog leaves the name empty and nothing is imported.
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }
            string mode = m_state.GetDataModeOfSampleFromMethodFile(filename);
            // A method whose sample data mode differs from the batch's is refused.
            if(m_state.HasDataModeOfSample && m_state.DataModeOfSampleInBatch != mode)
            {
                UiUtilities.ShowMessage(this, Properties.Resources.Msg_LoadAppropriateMode, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            List<Int32> tunesteps = MethodSetupSession.GetInstance(m_state.Context).GetTuneStepsFromAcqMethod(filename);
            // With several tune steps the user picks which ones to import. Cancelling imports
            // nothing.
            if (tunesteps.Count > 1)
            {
                using (MultiTuneDialog multiTuneDlg = new MultiTuneDialog())
                {
                    multiTuneDlg.InitializeItems(tunesteps);
                    if (multiTuneDlg.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    CmdImportAnalyteFromAcqMethod cmdImportAnalyte = new
                        CmdImportAnalyteFromAcqMethod(
                       m_state.Context, filename, m_state.BatchId, multiTuneDlg.ImportedTuneSteps.ToArray());
                    ExecuteCmdUtil(cmdImportAnalyte);
                }
            }
            else
            {
                // With one tune step or none, the import runs without a tune step list.
                CmdImportAnalyteFromAcqMethod cmdImportAnalyte = new CmdImportAnalyteFromAcqMethod(m_state.Context,
                    filename, m_state.BatchId);
                ExecuteCmdUtil(cmdImportAnalyte);
            }
            // In Timechart every visible compound is integrated once after the import, and then the
            // default row is highlighted.
            if (this.GetCurrentAnalysisMode == AnalysisMode.Timechart.ToString())
            {
                // Each visible compound id is collected once, and all of them are integrated by
                // one command.
                List<Int16> datacompoundIDs = new List<short>();
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex != -1)
                    {
                        DataRowView dataRowView = row.ListObject as DataRowView;
                        if (dataRowView == null)
                        {
                            continue;
                        }

                        QuantitationDataSet.TargetCompoundRow targetRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                        if (targetRow == null)
                        {
                            continue;
                        }

                        if (datacompoundIDs.Contains(targetRow.CompoundID))
                        {
                            continue;
                        }
                        datacompoundIDs.Add(targetRow.CompoundID);
                    }                   
                }

                CmdIntegrateIntegStandardDataForMethodDataSet cmd =
                    new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, datacompoundIDs.ToArray());

                ExecuteCmdUtil(cmd);
                this.HighlightDefaultRow(false);
            }
        }

        /// <summary>
        /// Same flow as LoadListFromAcqMethod for an acquired data directory, starting in the batch
        /// directory. It also stops when the data has no tune steps.
        /// </summary>
        internal void LoadListFromAcqData()
        {
            SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            perm.Demand();

            string filename = string.Empty;
            String userPathFileName = Path.GetFullPath(m_state.BatchDirectory);
            string dirs = null;
            using (SampleDirectoriesDialog fileDialog = new SampleDirectoriesDialog())
            {
                fileDialog.AllowMultiSelect = false;
                fileDialog.DirectoryMustExist = true;
                fileDialog.Title = Properties.Resources.DlgTitle_AcuiredData;
                fileDialog.InitialDir = Directory.Exists(userPathFileName) ? userPathFileName : null;
                fileDialog.HelpFile = UiUtilities.HelpFile;
                fileDialog.FileTypeDisplay = Properties.Resources.DlgFilter_AcquiredData + " (*.d)\0*.d\0\0";
                fileDialog.HelpTopicId = (int)(MethodHelpTopic.IDOpenAcquiredMethodDataDirectoryDia);

                if (fileDialog.ShowDialog(this))
                {
                    dirs = fileDialog.Directories;
                    filename = dirs;
                }
            }

            if (string.IsNullOrEmpty(filename))
            {
                return;
            }
            string mode = m_state.GetDataModeOfSampleFrom(filename);
            if (m_state.HasDataModeOfSample && m_state.DataModeOfSampleInBatch != mode)
            {
                UiUtilities.ShowMessage(this, Properties.Resources.Msg_LoadAppropriateMode, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            List<Int32> tunesteps = MethodSetupSession.GetInstance(m_state.Context).GetTuneSteps(filename);
            // Data with no tune steps imports nothing.
            if (tunesteps.Count == 0)
            {
                return;
            }

            if (tunesteps.Count > 1)
            {
                using (MultiTuneDialog multiTuneDlg = new MultiTuneDialog())
                {
                    multiTuneDlg.InitializeItems(tunesteps);
                    if (multiTuneDlg.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    CmdImportAnalyteFromSample cmdImportAnalyte = new
                        CmdImportAnalyteFromSample(
                       m_state.Context, filename, m_state.BatchId, multiTuneDlg.ImportedTuneSteps.ToArray());
                    ExecuteCmdUtil(cmdImportAnalyte);
                }
            }
            else
            {
                CmdImportAnalyteFromSample cmdImportAnalyte = new CmdImportAnalyteFromSample(m_state.Context,
                    filename, m_state.BatchId);
                ExecuteCmdUtil(cmdImportAnalyte);
            }

            if (this.GetCurrentAnalysisMode == AnalysisMode.Timechart.ToString())
            {
                List<Int16> datacompoundIDs = new List<short>();
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex != -1)
                    {
                        DataRowView dataRowView = row.ListObject as DataRowView;
                        if (dataRowView == null)
                        {
                            continue;
                        }

                        QuantitationDataSet.TargetCompoundRow targetRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                        if (targetRow == null)
                        {
                            continue;
                        }

                        if (datacompoundIDs.Contains(targetRow.CompoundID))
                        {
                            continue;
                        }
                        datacompoundIDs.Add(targetRow.CompoundID);
                    }
                }

                CmdIntegrateIntegStandardDataForMethodDataSet cmd =
                    new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, datacompoundIDs.ToArray());

                ExecuteCmdUtil(cmd);
                this.HighlightDefaultRow(false);
            }
        }

        /// <summary>
        /// Restores the default sort inside one BeginUpdate and EndUpdate pair, so the grid
        /// repaints once.
        /// </summary>
        public override void ResetSort()
        {
            try
            {
                this.BeginUpdate();
                foreach (UltraGridBand band in DisplayLayout.Bands)
                {
                    // Sorted columns are cleared before the batch check, so the batch band also
                    // loses its sort but gets no default.
                    band.ResetSortedColumns();
                    // Sorting is reset on every band up to and including the batch band. Later
                    // bands are not touched.
                    if (band.Key == SchemaConsts.BatchTableName)
                    {
                        break;
                    }
                    // The order in which indicators are set gives the sort priority: retention
                    // time, m/z, name here; defaultSortColumns for the other modes.
                    if (SchemaConsts.TargetQualifierTableName == band.Key)
                    {
                        if (band.Columns.Exists(TargetCompound.MethodRetentionTime))
                        {
                            band.Columns[TargetCompound.MethodRetentionTime].SortIndicator = SortIndicator.Ascending;
                        }
                        if (band.Columns.Exists(TargetCompound.MZ))
                        {
                            band.Columns[TargetCompound.MZ].SortIndicator = SortIndicator.Ascending;
                        }
                        if(band.Columns.Exists(TargetCompound.CompoundName))
                        {
                            band.Columns[TargetCompound.CompoundName].SortIndicator = SortIndicator.Ascending;
                        }
                    }
                    else if (GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
                    {
                        if (band.Columns.Exists(TargetCompound.MethodRetentionTime))
                        {
                            band.Columns[TargetCompound.MethodRetentionTime].SortIndicator = SortIndicator.Ascending;
                        }
                        if (band.Columns.Exists(TargetCompound.MZ))
                        {
                            band.Columns[TargetCompound.MZ].SortIndicator = SortIndicator.Ascending;
                        }
                        if (band.Columns.Exists(TargetCompound.CompoundName))
                        {
                            band.Columns[TargetCompound.CompoundName].SortIndicator = SortIndicator.Ascending;
                        }
                    }
                    else
                    {
                        foreach (string columnName in defaultSortColumns)
                        {
                            if (band.Columns.Exists(columnName))
                            {
                                band.Columns[columnName].SortIndicator = SortIndicator.Ascending;
                            }
                        }
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Copies the topmost selected value of each selected column to the rest of that column's
        /// selection, using the same per-column handling as OnBeforeCellUpdate. Special columns run
        /// their commands at once; plain columns are collected and run column by column, stopping
        /// at the first failure. Compounds whose time chart parameters changed are integrated
        /// together at the end.
        /// </summary>
        internal void FillDown()
        {
            // Fill down needs a contiguous run of visible rows in every selected column.
            if (!CanFillDown())
            {
                return;
            }
            List<string> columnNames = new List<string>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string columnName = cell.Column.PropertyDescriptor.Name;

                if (!columnNames.Contains(columnName))
                {
                    columnNames.Add(columnName);
                }
            }

            List<string> columns = new List<string>();
            foreach (string name in columnNames)
            {
                if (this.IsAnalyteListFDColumn(name))
                {
                    columns.Add(name);
                }
            }

            // Cells in columns that cannot be filled are deselected.
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string name = cell.Column.PropertyDescriptor.Name;
                if (!columns.Contains(name))
                {
                    cell.Selected = false;
                }
            }

            List<Int16> changeISTDCompoundIDs = new List<short>();
            foreach (string columnName in columns)
            {
                List<UltraGridCell> matchedCells = new List<UltraGridCell>();
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    if (cell.Column.PropertyDescriptor.Name != columnName || matchedCells.Contains(cell))
                    {
                        continue;
                    }
                    matchedCells.Add(cell);
                }

                // The template is the topmost selected cell of the column. Every other selected
                // cell copies its value.
                int rowIndex = matchedCells[0].Row.VisibleIndex;
                UltraGridCell template = matchedCells[0];
                foreach (UltraGridCell cell in matchedCells)
                {
                    if (rowIndex > cell.Row.VisibleIndex)
                    {
                        rowIndex = cell.Row.VisibleIndex;
                        template = cell;
                    }
                }

                List<AppCommandBase> cmds = new List<AppCommandBase>();
                foreach (UltraGridCell cell in matchedCells)
                {
                    if (cell == template)
                    {
                        continue;
                    }

                    // Cells that fail IsAnalyteListEditable, such as relative response without a
                    // qualifier in Chromatogram mode, keep their values.
                    if (IsAnalyteListEditable(cell))
                    {
                        if (cell.Column.PropertyDescriptor.Name == "TargetQualifier")
                        {
                            ChangeTargetQualifierType(cell, template.Value);
                        }
                        else if (cell.Column.PropertyDescriptor.Name == "QualifierMZ")
                        {
                            // A template qualifier m/z that this cell's row would not offer is
                            // skipped for that cell.
                            if(this.QualifierMZChecker(template.Value, cell))
                            {
                                ChangeQualifierMZ(cell, template.Value);
                            }
                        }
                        else if (cell.Column.PropertyDescriptor.Name == TargetCompound.CompoundType)
                        {
                            ChangeCompoundType(cell, template.Value);
                        }
                        else if (IsTimechartIntegParameters(cell.Column.PropertyDescriptor.Name))
                        {
                            // Integration is left until every column is filled, and then runs once
                            // per touched compound.
                            ChangeTimechartParameters(cell, template.Value, false);
                            Int16 compoundId = Convert.ToInt16(cell.Row.Cells[TargetCompound.CompoundID].Value);
                            if (!changeISTDCompoundIDs.Contains(compoundId))
                            {
                                changeISTDCompoundIDs.Add(compoundId);
                            }
                        }
                        else if (cell.Column.PropertyDescriptor.Name == TargetCompound.MZ)
                        {
                            ChangeISTDRowMZ(cell);
                            ChangeQualifierRowMZ(cell);
                            AppCommandBase cmd = AnalyteListTableViewBase.CreateCommand(m_state.Context,
                                                                                                             cell.Row.ListObject,
                                                                                                             cell.Column.PropertyDescriptor.Name,
                                                                                                             template.Value);
                            ExecuteCmdUtil(cmd);
                        }
                        else if (cell.Column.PropertyDescriptor.Name == TargetCompound.TuneStep)
                        {
                            MatchedISTDMZ(cell, template.Value);
                            AppCommandBase cmd = AnalyteListTableViewBase.CreateCommand(m_state.Context,
                                                                                                            cell.Row.ListObject,
                                                                                                            cell.Column.PropertyDescriptor.Name,
                                                                                                            template.Value);
                            ExecuteCmdUtil(cmd);
                        }
                        else
                        {
                            AppCommandBase cmd = AnalyteListTableViewBase.CreateCommand(m_state.Context,
                                                                                                             cell.Row.ListObject,
                                                                                                             cell.Column.PropertyDescriptor.Name,
                                                                                                             template.Value);
                            if (cmd != null)
                            {
                                cmds.Add(cmd); 
                            }
                        }
                    }
                }
                object result;
                foreach (AppCommandBase cmd in cmds)
                {   
                    if (!m_state.ExecuteCommand(this, cmd, out result))
                    {
                        break;
                    }
                }
            }

            if (changeISTDCompoundIDs.Count != 0)
            {
                CmdIntegrateIntegStandardDataForMethodDataSet cmd =
                  new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, changeISTDCompoundIDs.ToArray());
                ExecuteCmdUtil(cmd);
            }
        }

        internal bool CanFillDown()
        {
            if (this.Selected.Cells.Count == 0)
            {
                return false;
            }

            List<string> columns = new List<string>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                string columnName = cell.Column.PropertyDescriptor.Name;

                if (!columns.Contains(columnName))
                {
                    columns.Add(columnName);
                }
            }

            if (columns.Count == 0)
            {
                return false;
            }
            
            foreach (string columnName in columns)
            { 
                // Get fill down column's displayInded list
                List<int> displayIndeds = new List<int>();
                // Get disply index of range
                for (int i = 0; i < this.Selected.Cells.Count; i++)
                {
                    if (this.Selected.Cells[i].Column.PropertyDescriptor.Name == columnName)
                    {
                        if (!displayIndeds.Contains(this.Selected.Cells[i].Row.VisibleIndex))
                        {
                            displayIndeds.Add(this.Selected.Cells[i].Row.VisibleIndex);
                        }
                    }
                }

                displayIndeds.Sort();

                // Check display index is continual
                for (int i = 0; i < displayIndeds.Count - 1; i++)
                {
                    // Visible indexes must be consecutive. For example 3, 4, 5 passes and 3, 5
                    // fails.
                    if (displayIndeds[i] + 1 != displayIndeds[i + 1])
                    {
                        return false;
                    }
                }
            }

            // At least one selected column must allow fill down, or the command is not available.
            List<String> fillDownDisableColumns = new List<string>();
            foreach (string columnName in columns)
            {
                if (!IsAnalyteListFDColumn(columnName))
                {
                    fillDownDisableColumns.Add(columnName);
                }
            }

            if (columns.Count == fillDownDisableColumns.Count)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the integrated standard data lines up with the visible analytes: each visible
        /// m/z exists in the standard, and for each standard m/z the number of visible analytes
        /// equals its peak count. For example a standard m/z 59 with 2 peaks needs exactly two
        /// visible analytes at 59. m/z keys are doubles compared exactly.
        /// </summary>
        internal bool CanUpdateRTandIP
        {
            get
            {
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.BatchDataSet initStdDataSet = MethodSetupSession.GetInstance(m_state.Context).IntegStdDataSet;
                if (initStdDataSet == null || initStdDataSet.TargetCompound == null)
                {
                    return false;
                }

                Dictionary<double, int> stdInfo = new Dictionary<double, int>();
                foreach (DataRow row in initStdDataSet.TargetCompound.Rows)
                {
                    QuantitationDataSet.TargetCompoundRow targetRow = row as QuantitationDataSet.TargetCompoundRow;
                    if (targetRow == null)
                    {
                        continue;
                    }
                    // Counts peaks per distinct m/z in the integrated standard data.
                    if (targetRow.IsMZNull() == false && stdInfo.ContainsKey(targetRow.MZ) == false)
                    {
                        QuantitationDataSet.PeakRow[] peakRows = targetRow.GetPeakRowsByFK_TargetCompound_Peak();
                        int peakCount = peakRows ==null?0: peakRows.Length;
                        stdInfo.Add(targetRow.MZ, peakCount);
                    }
                }
                if (stdInfo.Count == 0)
                {
                    return false;
                }

                Dictionary<double, int> analyteInfo = new Dictionary<double, int>();
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex >= 0)
                    {
                        DataRowView dataRowView = row.ListObject as DataRowView;
                        QuantitationDataSet.TargetCompoundRow targetRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                        if (targetRow == null)
                        {
                            continue;
                        }
                        if (targetRow.IsMZNull())
                        {
                            continue;
                        }
                        // Any visible analyte m/z missing from the standard data disables the
                        // update.
                        if (!stdInfo.ContainsKey(targetRow.MZ))
                        {
                            return false;
                        }

                        if (!analyteInfo.ContainsKey(targetRow.MZ))
                        {
                            analyteInfo.Add(targetRow.MZ, 1);
                        }
                        else
                        {
                            analyteInfo[targetRow.MZ] += 1;
                        }
                    }
                }
                if (analyteInfo.Count == 0)
                {
                    return false;
                }

                // For each standard m/z, the number of analytes must equal the number of peaks. An
                // m/z with no peaks may have no analytes.
                foreach (Double key in stdInfo.Keys)
                {
                    double keyMZ = key;
                    if (!analyteInfo.ContainsKey(keyMZ))
                    {
                        if (stdInfo[keyMZ] == 0)
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (stdInfo[keyMZ] != analyteInfo[keyMZ])
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        
        /// <summary>
        /// True as soon as any row is visible.
        /// </summary>
        internal bool CanShiftGlobalRT
        {
            get
            {
                foreach (UltraGridRow row in this.Rows)
                {
                    if (row.VisibleIndex >= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Asks the user for a shift, collects the visible compounds that have a method retention
        /// time, applies the shift to each, and stores the chosen units. A cancelled dialog or no
        /// compound with a time changes nothing.
        /// </summary>
        internal void ShiftGlobalRT()
        {
            using (ShiftGlobalRTDialog dlg = new ShiftGlobalRTDialog())
            {
                using (new ControlHelpMap(dlg, (int)MethodHelpTopic.IDShiftGlobalRTDlgUI))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    Dictionary<Int16, double> compoundInfo = new Dictionary<short, double>();
                    foreach (UltraGridRow row in this.Rows)
                    {
                        if (row.VisibleIndex >= 0)
                        {
                            DataRowView dataRowView = row.ListObject as DataRowView;
                            QuantitationDataSet.TargetCompoundRow targetRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                            if (targetRow == null)
                            {
                                continue;
                            }
                            if (targetRow.IsMethodRetentionTimeNull())
                            {
                                continue;
                            }
                            compoundInfo.Add(targetRow.CompoundID, targetRow.MethodRetentionTime);
                        }
                    }

                    if (compoundInfo.Count == 0)
                    {
                        return;
                    }

                    this._ShiftGlobalRT(compoundInfo, dlg.ShiftedRT, dlg.ShiftedUinits);
                    // The chosen units are stored only when they differ from the saved setting.
                    if (MethodTableConfiguration.ShiftGlobalRTUnits != dlg.ShiftedUinits)
                    {
                        MethodTableConfiguration.ShiftGlobalRTUnits = dlg.ShiftedUinits;
                    }
                }
            }
        }

        private void _ShiftGlobalRT(Dictionary<Int16, double> compoundInfo, double shiftedDelta, RTRecognitionWindowUnits units)
        {
            foreach (Int16 key in compoundInfo.Keys)
            {
                double RT = compoundInfo[key];
                // Any other unit value leaves the time unchanged, but the set and integrate
                // commands still run.
                switch (units)
                {
                    case RTRecognitionWindowUnits.Minutes:
                        RT += shiftedDelta;
                        break;
                    case RTRecognitionWindowUnits.Percent:
                        // Percent shifts relative to each compound's own time. For example, RT 10
                        // with +5% becomes 10.5. Minutes adds the delta directly.
                        RT += (shiftedDelta / 100) * RT;
                        break;
                }

                AppCommandBase cmd = new CmdSetMethodTargetCompoundAttribute(m_state.Context, key, TargetCompound.MethodRetentionTime, RT);
                ExecuteCmdUtil(cmd);
                // Each compound is integrated again right after its retention time moves.
                cmd = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, key);
                ExecuteCmdUtil(cmd);
            }
        }
        
        /// <summary>
        /// Peak list only: the bound view is initialized again for the new compound, then the
        /// filters are rebuilt and applied.
        /// </summary>
        internal void ChangePeakView()
        {
            if (m_mode != AnalyteTableViewMode.AnalytePeakList)
            {
                return;
            }
            AnalyteListTableViewBase currentView = this.DataSource as AnalyteListTableViewBase;
            if (currentView != null)
            {
                currentView.Initialize();
            }

            SetupFilters();
            this.RefreshFilters(); 
        }
        
        private void ChangePeakGroupHeaderCaption()
        {
            if (!DisplayLayout.Bands.Exists(SchemaConsts.PeakTableName))
            {
                return;
            }
            
            UltraGridBand peakBand = this.DisplayLayout.Bands[SchemaConsts.PeakTableName];
            if (!peakBand.Groups.Exists(SchemaConsts.PeakTableName))
            {
                return;
            }

            UltraGridGroup peakGroup = peakBand.Groups[SchemaConsts.PeakTableName];

            // The caption template has a $(MZ) placeholder for the highlighted m/z.
            StringBuilder strBdr = new StringBuilder(MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.FourCompound.ToString()));
            // A negative highlight m/z means no compound, so the placeholder is removed instead of
            // filled.
            if (CurrentHighlightMZ < 0)
            {
                strBdr.Replace("$(MZ)", string.Empty); 
            }
            else
            {
                strBdr.Replace("$(MZ)", Convert.ToString(CurrentHighlightMZ));
            }
            
            peakGroup.Header.Caption = strBdr.ToString();

            // The text is measured with a Graphics object from this control and its font, and the
            // object is disposed afterwards.
            using (Graphics g = this.CreateGraphics())
            {
                // Width of the caption plus 6 pixels of padding.
                float size = g.MeasureString(strBdr.ToString(), this.Font).Width + 6;

                if (peakGroup.Width < (int)size)
                {
                    // If the caption does not fit, every visible column gets a third of the
                    // caption width. For example, 150 pixels gives 50 per column.
                    size = size / 3;
                    foreach (UltraGridColumn col in peakGroup.Columns)
                    {
                        if (col.Hidden)
                        {
                            continue;
                        }
                        col.Width = (int)size;
                    }
                }
            }
        }

        private void SetHighlightMZ()
        {
            // A negative compound id is copied into the m/z as a "none" marker, which leaves the
            // caption blank.
            if (CurrentHightlightCompoundID < 0)
            {
                CurrentHighlightMZ = CurrentHightlightCompoundID;
                return;
            }
            StringBuilder strBdr = new StringBuilder();
            strBdr.AppendFormat("CompoundID = {0}", CurrentHightlightCompoundID);
            // Selects compound rows with a DataTable filter expression such as "CompoundID = 5";
            // the first match supplies the m/z.
            QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])((DataTable)((QuantitationDataSet)m_state.Context.MethodDataSet).TargetCompound).Select(strBdr.ToString());
            // A null m/z shows as 0. The value is truncated to an integer.
            CurrentHighlightMZ = rows[0].IsMZNull() ? 0 : (int)rows[0].MZ;
        }

        /// <summary>
        /// Delegate type for calling HighlightDefaultRow through BeginInvoke.
        /// </summary>
        delegate void AsyncHighlightDeafultRowCallBack(bool force);
        private void AsyncHighlightDeafultRow(bool force)
        {
            AsyncHighlightDeafultRowCallBack cb = new AsyncHighlightDeafultRowCallBack(this.HighlightDefaultRow);
            // Runs the highlight after the current message has finished, on the UI thread.
            this.BeginInvoke(cb, force);
        }

        /// <summary>
        /// Target compound mode only. Picks the first used visible row and either selects it or,
        /// with force, reports it as navigation.
        /// </summary>
        internal void HighlightDefaultRow(bool force)
        {
            if (m_mode != AnalyteTableViewMode.AnalyteTargetCompound)
            {
                return;
            }
            // Sorting is reset first, so the default row is the first used row in default order.
            this.ResetSort();
            QuantitationDataSet.TargetCompoundRow targetRow = this.GetDefaultHighlightRow();
            if (targetRow != null)
            {
                // force reports navigation for the row, so listeners move too. Otherwise the row
                // is only selected here.
                if (force)
                {
                    this.m_methodState.InformMethodNavigateChange(targetRow.BatchID, targetRow.SampleID, targetRow.CompoundID);
                    return;
                }

                this.SelectedHighlightRow(targetRow.CompoundID);
                return;
            }
            // No used row is visible. -1000 as compound id tells listeners that nothing is
            // highlighted.
            this.m_methodState.InformMethodNavigateChange(-1, -1, -1000);
        }

        /// <summary>
        /// Collects the visible used compound rows keyed by visible index and returns the one with
        /// the smallest index, or null when there is none.
        /// </summary>
        private QuantitationDataSet.TargetCompoundRow GetDefaultHighlightRow()
        {
            Dictionary<int, QuantitationDataSet.TargetCompoundRow> visibaleRows = new Dictionary<int, QuantitationDataSet.TargetCompoundRow>();
            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                if (row.VisibleIndex == -1)
                {
                    continue;
                }
                DataRowView dataRowView = row.ListObject as DataRowView;
                QuantitationDataSet.TargetCompoundRow targetRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (targetRow != null && !targetRow.IsFQUsedFlagNull() && targetRow.FQUsedFlag && !visibaleRows.ContainsKey(row.VisibleIndex))
                {
                    visibaleRows.Add(row.VisibleIndex, targetRow);
                }
            }

            if (visibaleRows.Count == 0)
            {
                return null;
            }

            // The first key read starts the minimum, and every later smaller key replaces it.
            int count = 0;
            Int32 minIndex = -1;
            foreach (int key in visibaleRows.Keys)
            {
                if (count == 0)
                {
                    minIndex = key;
                }
                if (minIndex > key)
                {
                    minIndex = key;
                }
                count++;
            }

            // The used compound row with the smallest visible index.
            return visibaleRows[minIndex];
        }

        /// <summary>
        /// Clears the selection, then selects and activates the first visible used row of the
        /// compound. With no match the selection stays empty.
        /// </summary>
        private void SelectedHighlightRow(Int16 compoundID)
        {
            if (this.Selected.Rows.Count > 0)
            {
                this.Selected.Rows.Clear();
            }

            if (this.Selected.Cells.Count > 0)
            {
                this.Selected.Cells.Clear();
            }

            foreach (UltraGridRow row in this.DisplayLayout.Rows)
            {
                if (row.VisibleIndex >= 0)
                {
                    DataRowView dataRowView = row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow targetRow = dataRowView == null ? null : dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                    // Only rows still used (FQUsedFlag true) can be highlighted.
                    if (targetRow != null && !targetRow.IsFQUsedFlagNull() && targetRow.FQUsedFlag && targetRow.CompoundID == compoundID)
                    {
                        row.Selected = true;
                        row.Activate();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between re-integrating only the selected compounds and copying the parameters to
        /// all of them.
        /// </summary>
        internal void IntegrationApply(bool toAll)
        {
            if (toAll)
            {
                this.TimechartApplyToAll();
            }
            else 
            {
                this.TimechartApply();
            }
        }

        /// <summary>
        /// Integrates again each compound that has a selected time chart parameter cell, once per
        /// compound, stopping at the first failing command. Exceptions are traced and rethrown.
        /// </summary>
        private void TimechartApply()
        {
            if (this.CanTimechartApply == false)
            {
                return;
            }
            Dictionary<Int16, QuantitationDataSet.TargetCompoundRow> infoDictionary = new Dictionary<Int16, QuantitationDataSet.TargetCompoundRow>();
            foreach (UltraGridCell cell in this.Selected.Cells)
            {
                if (cell.Column.PropertyDescriptor is TimeChartIntegParamPropertyDescriptor)
                {
                    DataRowView dataRowView = cell.Row.ListObject as DataRowView;
                    if (dataRowView == null)
                    {
                        continue;
                    }

                    QuantitationDataSet.TargetCompoundRow targetCompoundRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
                    if (targetCompoundRow == null)
                    {
                        continue;
                    }

                    if (!infoDictionary.ContainsKey(targetCompoundRow.CompoundID))
                    {
                        infoDictionary.Add(targetCompoundRow.CompoundID, targetCompoundRow);
                    }
                }
                else
                {
                    // Cells that are not time chart parameters are deselected, so only the
                    // parameter cells stay selected.
                    cell.Selected = false;
                }
            }
            
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - Context Menu Apply", CatEnter);

                object result;
                List<AppCommandBase> cmds = new List<AppCommandBase>();
                foreach (Int16 compoundID in infoDictionary.Keys)
                {
                    AppCommandBase cmd = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, compoundID);
                    if (cmd != null)
                    {
                        cmds.Add(cmd);
                    }
                }

                foreach (AppCommandBase cmd in cmds)
                {
                    if (!m_state.ExecuteCommand(this, cmd, out result))
                    {
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                Trace.WriteLineIf(ts.TraceError, ee, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Context Menu Apply", CatFinish);
            }
        }

        private void TimechartApplyToAll()
        {
            if (this.CanTimechartApply == false)
            {
                return;
            }

            // The last selected cell's integration parameters are copied to every visible
            // compound, which is then integrated again.
            UltraGridCell selectCell = this.Selected.Cells[this.Selected.Cells.Count - 1];

            DataRowView dataRowView = selectCell.Row.ListObject as DataRowView;
            if (dataRowView == null)
            {
                return;
            }

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = dataRowView.Row as QuantitationDataSet.TargetCompoundRow;
            if (targetCompoundRow == null)
            {
                return;
            }

            List<NameValue> attributeList = new List<NameValue>();
            // The whole IntegrationParameters XML of that row is copied, not only the selected
            // parameter.
            attributeList.Add(new NameValue(TargetCompound.IntegrationParameters, targetCompoundRow.IntegrationParameters));

            List<Int16> compoundIDs = new List<short>();
           
            foreach (UltraGridRow row in this.Rows)
            {
                if (row.VisibleIndex != -1)
                {
                    DataRowView rowView = row.ListObject as DataRowView;
                    if (rowView != null)
                    {
                        QuantitationDataSet.TargetCompoundRow compoundRow = rowView.Row as QuantitationDataSet.TargetCompoundRow;
                        if (compoundRow != null)
                        {
                            compoundIDs.Add(compoundRow.CompoundID);
                        }
                    }

                }
            }

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - Context Menu Apply to All", CatEnter);

                // One multi-compound set command runs first, then one integration for the same
                // compounds.
                CmdSetMethodTargetCompoundAttributes cmdSet = new CmdSetMethodTargetCompoundAttributes(m_state.Context, compoundIDs.ToArray(), attributeList.ToArray());
                ExecuteCmdUtil(cmdSet);
                
                CmdIntegrateIntegStandardDataForMethodDataSet cmdInteg = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, compoundIDs.ToArray());
                ExecuteCmdUtil(cmdInteg);
            }
            catch (Exception ee)
            {
                Trace.WriteLineIf(ts.TraceError, ee, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Context Menu Apply to All", CatFinish);
            }

        }

        /// <summary>
        /// True when any selected cell belongs to a time chart parameter column.
        /// </summary>
        internal bool CanTimechartApply
        {
            get
            {
                if (this.Selected.Cells.Count > 0)
                {
                    foreach (UltraGridCell cell in this.Selected.Cells)
                    {
                        if (cell.Column.PropertyDescriptor is TimeChartIntegParamPropertyDescriptor)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True while bindings are suspended; OnCommandEnd reads it.
        /// </summary>
        internal bool IsSuspending
        {
            get 
            {
                return this.m_suspendBindings;
            }
        }
        
        /// <summary>
        /// Applies one value to every visible cell of the column, the column-wide edit begun by a
        /// header click. Special columns are changed at once through their own methods; the other
        /// commands are collected and run afterwards, stopping at the first failure. Time chart
        /// compounds are integrated together at the end.
        /// </summary>
        private void HeaderClickFillDown(string columnName, object newValue)
        {
            List<UltraGridCell> matchedCells = new List<UltraGridCell>();
            foreach (UltraGridRow row in this.Rows)
            {
                if (row.VisibleIndex >= 0 && row.Cells.Exists(columnName))
                {
                    matchedCells.Add(row.Cells[columnName]);
                }
            }

            if (matchedCells.Count == 0)
            {
                return;
            }

            List<Int16> changeISTDCompoundIDs = new List<short>();
            List<AppCommandBase> cmds = new List<AppCommandBase>();

            foreach (UltraGridCell cell in matchedCells)
            {
                object newValueLocal = newValue;

                // DBNull becomes null for every cell, whatever the column.
                if (newValueLocal is System.DBNull)
                {
                    newValueLocal =null;
                }

                if (cell.Column.PropertyDescriptor is TimeChartIntegParamPropertyDescriptor)
                {
                    ChangeTimechartParameters(cell, newValueLocal, false);
                    Int16 compoundId = Convert.ToInt16(cell.Row.Cells[TargetCompound.CompoundID].Value);
                    if (!changeISTDCompoundIDs.Contains(compoundId))
                    {
                        changeISTDCompoundIDs.Add(compoundId);
                    }
                }
                else if (cell.Column.PropertyDescriptor.Name == TargetCompound.CompoundType)
                {
                    ChangeCompoundType(cell, newValueLocal);
                }
                else if (cell.Column.PropertyDescriptor.Name == "TargetQualifier")
                {
                    ChangeTargetQualifierType(cell, newValueLocal);
                }
                else if (cell.Column.PropertyDescriptor.Name == "QualifierMZ")
                {
                    if (this.QualifierMZChecker(newValueLocal, cell))
                    {
                        ChangeQualifierMZ(cell, newValueLocal);
                    }
                }
                else
                {
                    AppCommandBase cmd = AnalyteListTableViewBase.CreateCommand(m_state.Context,
                                                                         cell.Row.ListObject,
                                                                         cell.Column.PropertyDescriptor.Name,
                                                                         newValueLocal);
                    if (cmd != null)
                    {
                        cmds.Add(cmd);
                    }
                }
            }

            object result;
            foreach (AppCommandBase cmd in cmds)
            {
                if (!m_state.ExecuteCommand(this, cmd, out result))
                {
                    break;
                }
            }

            if (changeISTDCompoundIDs.Count != 0)
            {
                CmdIntegrateIntegStandardDataForMethodDataSet cmd =
                  new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, changeISTDCompoundIDs.ToArray());
                ExecuteCmdUtil(cmd);
            }
        }

        private void ImportMethod()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ImportMethos", CatEnter);
            // While standard data is being reviewed, the view is rebuilt through BeginInvoke
            // instead of inside the running event.
            if (this.m_currentTaskMode == MethodEditTaskMode.StandardDataReviewing)
            {
                this.AsyncImpotrMethod(true);
            }
            else
            {
                _ImportMethod(true);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ImportMethod", CatFinish);
        }

        /// <summary>
        /// Delegate type for calling _ImportMethod through BeginInvoke.
        /// </summary>
        delegate void AsyncImportMethodCallBack(bool reset);
        private void AsyncImpotrMethod(bool reset)
        {
            AsyncImportMethodCallBack cb = new AsyncImportMethodCallBack(this._ImportMethod);
            this.BeginInvoke(cb,reset);
        }

        private void _ImportMethod(bool reset)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _ImportMethod", CatEnter);
            
            // Bindings are resumed before the view is rebuilt. The reset replaces the bound view
            // and disposes the old one.
            this.ResumeBindings();
            SetTableView(true);
            AnalyteListTableViewBase view = DataSource as AnalyteListTableViewBase;
            if (view != null)
            {
                view.OnCommandEnd();
            }
            SetupFilters(); 
            this.RefreshFilters();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _ImportMethod", CatFinish);
        }
        
        /// <summary>
        /// During standard data review the update runs later through BeginInvoke; otherwise it runs
        /// at once.
        /// </summary>
        private void UpdateAnalyteList()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - UpdateAnalyteList", CatEnter);

            if (this.m_currentTaskMode == MethodEditTaskMode.StandardDataReviewing)
            {
                this.AsyncUpdateAnalyteList();
            }
            else
            {
                _AsyncUpdateAnalyteList();
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - UpdateAnalyteList", CatFinish);
        }

        /// <summary>
        /// Delegate type for calling _AsyncUpdateAnalyteList through BeginInvoke.
        /// </summary>
        delegate void AsyncUpdateAnalyteListCallBack();
        private void AsyncUpdateAnalyteList()
        {
            AsyncUpdateAnalyteListCallBack cb = new AsyncUpdateAnalyteListCallBack(this._AsyncUpdateAnalyteList);
            this.BeginInvoke(cb);
        }
        
        private void _AsyncUpdateAnalyteList()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _AsyncUpdateAnalyteList", CatEnter);

            this.ResumeBindings();

            // Global mode always gets a new view. Other modes keep their view and let it finish
            // the large data change.
            if (m_mode == AnalyteTableViewMode.AnalyteGlobal)
            {
                AnalyteListTableViewBase newView = new AnalyteGlobalView(this);
                DataSource = newView;
                ((AnalyteGlobalView)newView).OnCommandEnd();
            }
            else
            {
                AnalyteListTableViewBase currentView = DataSource as AnalyteListTableViewBase;
                if (currentView != null)
                {
                    currentView.LargeDataSetChangeEnd();
                }
            }
            
            SetupFilters();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _AsyncUpdateAnalyteList", CatFinish);
        }

        /// <summary>
        /// During standard data review the reload runs later through BeginInvoke; otherwise it runs
        /// at once.
        /// </summary>
        private void OpenStdData()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - UpdateOpenStdData", CatEnter);

            if (this.m_currentTaskMode == MethodEditTaskMode.StandardDataReviewing)
            {
                this.AsyncOpenStdData();
            }
            else
            {
                this._SyncOpenStdData();
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - UpdateOpenStdData", CatFinish);
        }

        /// <summary>
        /// Delegate type for calling _SyncOpenStdData through BeginInvoke.
        /// </summary>
        delegate void AsyncOpenStdDataCallBack();
        private void AsyncOpenStdData()
        {
            AsyncOpenStdDataCallBack cb = new AsyncOpenStdDataCallBack(this._SyncOpenStdData);
            this.BeginInvoke(cb);
        }

        /// <summary>
        /// Resumes bindings, then finishes the view. Target compound mode lets its view finish the
        /// large data change; otherwise, in Chromatogram mode, the global view is told the standard
        /// data is open and the filters are refreshed.
        /// </summary>
        private void _SyncOpenStdData()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _SyncOpenStdData", CatEnter);

            this.ResumeBindings();
            if (m_mode == AnalyteTableViewMode.AnalyteTargetCompound)
            {
                AnalyteListTableViewBase currentView = DataSource as AnalyteListTableViewBase;
                if (currentView != null)
                {
                    currentView.LargeDataSetChangeEnd();
                }
            }
            else if(this.GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
            {
                AnalyteGlobalView globalGrid = DataSource as AnalyteGlobalView;
                if (globalGrid != null)
                {
                    globalGrid.OnOpenStdEnd();
                }
                this.RefreshFilters();
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _SyncOpenStdData", CatFinish);
        }
      
    }
}
