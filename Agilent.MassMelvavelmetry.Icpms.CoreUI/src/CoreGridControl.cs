/*
 * Extends an Infragistics UltraGrid with spreadsheet-like editing, selection, copy and paste,
 * header tooltips and filtering defaults, which derived grids refine through virtual hooks. The
 * keyboard and mouse overrides ask IsEditable before a cell may enter edit mode. IsEditable
 * returns false here, so a derived class must override it before any cell can be edited. Mouse
 * down, move and up track an anchor cell and an end cell, and IsContainedInRange with the Range
 * properties turns that pair into a rectangle of visible column positions and visible row indexes,
 * which right-click uses to keep or reset the selection. SetDefaultBehavior is not called by the
 * constructor and must be invoked to install the draw filter, click actions and Enter key
 * mappings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public partial class CoreGridControl : UltraGrid, Infragistics.Win.IUIElementDrawFilter
    {
        #region Category definations
        /// <summary>
        /// Trace category strings. The error, enter and finish categories prefix the base name so
        /// each kind of trace output from this grid can be told apart.
        /// </summary>
        private const string CatBase = "CoreGridControl";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;
        #endregion

        /// <summary>
        /// Protected so derived grids can record the raw band and column names. This class only
        /// exposes them read-only, through LastRawBandName and LastRawColumnName.
        /// </summary>
        protected string m_lastRawBandName;
        protected string m_lastRawColumnName;
        /// <summary>
        /// Header element the tooltip is currently shown for. ShowTooltip compares against it by
        /// reference, and mouse leave or a failed show reset it to null.
        /// </summary>
        private UIElement m_tooltipElement;
        /// <summary>
        /// Only stored and returned through Exporting; nothing in this class reads it.
        /// </summary>
        private bool m_exporting;
        /// <summary>
        /// Anchor of the mouse range, set when the left or right button goes down over a cell.
        /// While it is null, every Range property reports 0.
        /// </summary>
        private UltraGridCell m_startCell;
        /// <summary>
        /// Opposite corner of the mouse range. Null means the range is just the anchor cell.
        /// OnMouseMove only ever sets it to a cell that is currently activated.
        /// </summary>
        private UltraGridCell m_endCell;
        /// <summary>
        /// True from a mouse down over a cell until the next mouse up. OnMouseMove only moves
        /// m_endCell while it is set.
        /// </summary>
        private bool m_mouseDown;

        #region Constructor & Destructor

        public CoreGridControl()
            : base()
        {
            InitializeComponent();
        }

        ~CoreGridControl()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // CoreGridControl
            // 
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Every edit path in this class consults this gate: key press, double-click and
        /// OnBeforeEnterEditMode. Returning false blocks editing of all cells until a derived class
        /// overrides it.
        /// </summary>
        protected virtual bool IsEditable(UltraGridCell cell)
        {
            return false;
        }
        #region Default behaviors

        /// <summary>
        /// Factory called by SetDefaultBehavior. Override it to install another draw filter object
        /// on the grid.
        /// </summary>
        protected virtual Infragistics.Win.IUIElementDrawFilter CreateDrawFilter()
        {
            return new GridControlDrawFilterBase();
        }

        /// <summary>
        /// Cells enter edit mode on click, only one cell at a time is selectable, columns move only
        /// within their own band, and header clicks sort on several columns. Scrolling stops at the
        /// last item.
        /// </summary>
        public virtual void SetDefaultBehavior()
        {
            this.DrawFilter = CreateDrawFilter();

            DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
            DisplayLayout.Override.SelectTypeCell = SelectType.Single;
            DisplayLayout.Override.AllowColMoving = AllowColMoving.WithinBand;
            DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            DisplayLayout.Override.HeaderAppearance.TextTrimming = Infragistics.Win.TextTrimming.Word;
            DisplayLayout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
            DisplayLayout.TabNavigation = TabNavigation.NextCell;
            DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;

            // Enter key action
            KeyActionMappings.Add(
                new GridKeyActionMapping(
                Keys.Enter,
                UltraGridAction.ExitEditMode,
                UltraGridState.InEditMode,
                0,
                Infragistics.Win.SpecialKeys.None,
                Infragistics.Win.SpecialKeys.None)
                );
            // In this mapping and the preceding one, InEditMode is the disallowed state of one and
            // the required state of the other. Any plain Enter press therefore matches exactly one
            // of them, picked by whether the grid is currently editing.
            KeyActionMappings.Add(
                new GridKeyActionMapping(
                Keys.Enter,
                UltraGridAction.NextCellByTab,
                0,
                UltraGridState.InEditMode,
                Infragistics.Win.SpecialKeys.None,
                Infragistics.Win.SpecialKeys.None)
                );
        }

        #endregion

        #region Print

        /// <summary>
        /// Printing is offered only when the top-level rows collection has at least one row.
        /// </summary>
        public virtual bool CanPrint
        {
            get { return 0 < Rows.Count; }
        }

        public bool Exporting
        {
            get { return m_exporting; }
            set { m_exporting = value; }
        }

        protected UIElement ToolTipElement
        {
            get { return m_tooltipElement; }
            set { m_tooltipElement = value; }
        }

        /// <summary>
        /// Empty here, like DisplayPrintPreview and PageSetup; derived grids supply the printing
        /// behaviour.
        /// </summary>
        public virtual void Print(bool displayPrintDialog)
        {
        }

        public virtual void DisplayPrintPreview()
        {
        }

        public virtual void PageSetup()
        {
        }
        #endregion

        #region Delete

        /// <summary>
        /// OnKeyDown calls Delete on the Delete key only while this is true. Both members must be
        /// overridden before the key does anything.
        /// </summary>
        public virtual bool CanDelete
        {
            get { return false; }
        }

        public virtual void Delete()
        {
        }
        #endregion

        #region Copy

        /// <summary>
        /// True when any cell or any whole row is selected. A selection that contains only columns
        /// does not count.
        /// </summary>
        public virtual bool CanCopy
        {
            get 
            {
                return 0 < Selected.Cells.Count || 0 < Selected.Rows.Count;
            }
        }

        /// <summary>
        /// Temporarily allows multi-cell copy so CopyCells runs whatever the layout is configured
        /// with. The finally block restores the previous setting even if the action throws.
        /// </summary>
        public virtual void Copy()
        {
            var multiOp = DisplayLayout.Override.AllowMultiCellOperations;
            DisplayLayout.Override.AllowMultiCellOperations = AllowMultiCellOperation.Copy;
            try
            {
                PerformAction(UltraGridAction.CopyCells);
            }
            finally
            {
                DisplayLayout.Override.AllowMultiCellOperations = multiOp;
            }
        }
        #endregion

        #region Paste

        /// <summary>
        /// False by default, yet Paste still runs when it is called directly.
        /// </summary>
        public virtual bool CanPaste
        {
            get { return false; }
        }

        /// <summary>
        /// Uses the same save, switch and restore pattern as Copy, but for PasteCells.
        /// </summary>
        public virtual void Paste()
        {
            var multiOp = DisplayLayout.Override.AllowMultiCellOperations;
            DisplayLayout.Override.AllowMultiCellOperations = AllowMultiCellOperation.Paste;
            try
            {
                PerformAction(UltraGridAction.PasteCells);
            }
            finally
            {
                DisplayLayout.Override.AllowMultiCellOperations = multiOp;
            }
        }
        #endregion

        #region Logic Column

        /// <summary>
        /// Returns silently when the band or column key does not exist. Clearing SortedColumns
        /// first drops earlier sort keys, so the named column is left as the band's only sort
        /// indicator.
        /// </summary>
        public void Sort(string bandName, string columnName, bool ascending)
        {
            if (!DisplayLayout.Bands.Exists(bandName)) return;
            UltraGridBand band = DisplayLayout.Bands[bandName];
            if (!band.Columns.Exists(columnName)) return;
            band.SortedColumns.Clear();
            UltraGridColumn column = band.Columns[columnName];
            column.SortIndicator = ascending ? SortIndicator.Ascending : SortIndicator.Descending;
        }

        public string LastRawBandName
        {
            get { return m_lastRawBandName; }
        }

        public string LastRawColumnName
        {
            get { return m_lastRawColumnName; }
        }
        #endregion

        /// <summary>
        /// Empty override. The base method is not called, so cell data errors get no base handling
        /// through this path.
        /// </summary>
        protected override void	OnCellDataError(CellDataErrorEventArgs e)
        {

        }
        /// <summary>
        /// The base runs first, and the edit is then cancelled whenever IsEditable rejects the
        /// active cell. With the default IsEditable, that means every cell.
        /// </summary>
        protected override void OnBeforeEnterEditMode(CancelEventArgs e)
        {
            base.OnBeforeEnterEditMode(e);
            if (!IsEditable(ActiveCell))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The grid's own key processing runs first; Delete is only acted on after it.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (Keys.Delete == e.KeyCode && CanDelete) Delete();
        }
        

        /// <summary>
        /// Typing a printable character on an active cell that is not editing starts the edit and
        /// seeds the editor with that character, so the keystroke is not lost. Letters, digits,
        /// punctuation and symbols qualify; a space or a control character such as Backspace does
        /// not.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            bool traceInfo = ts.TraceInfo;
            Trace.WriteLineIf(traceInfo, "OnKeyPress - " + e.KeyChar + ", " + e.Handled);
             
            UltraGridCell cell = this.ActiveCell;
            if (cell != null && !cell.IsInEditMode && cell.CanEnterEditMode)
            {
                // I define punctuation as ,:;.?/! etc.
                // I define symbol as $#%& etc.
                // test range
                if (Char.IsLetterOrDigit(e.KeyChar) ||
                    Char.IsPunctuation(e.KeyChar) ||
                    Char.IsSymbol(e.KeyChar))
                {
                    // so check if the cell is editable
                    if (IsEditable(cell))
                    {
                        // Dropdown-style columns also open their list here. The editor is then
                        // re-read because edit mode may not have started; in that case nothing is
                        // seeded and the key stays unhandled.
                        EnterEditMode(cell);
                        Infragistics.Win.EmbeddableEditorBase editor = cell != null ? cell.EditorResolved : null;
                        if (editor != null && editor.IsInEditMode == true)
                        {
                            if (editor is Infragistics.Win.EditorWithCombo)
                            {
                                Infragistics.Win.EditorWithCombo ctrl = (Infragistics.Win.EditorWithCombo)editor;
                                // For combo editors the character replaces the text-box text. The
                                // caret moves to the end only when nothing is selected, so further
                                // typing continues after the seeded character.
                                ctrl.TextBox.Text = e.KeyChar.ToString();
                                if (ctrl.TextBox.SelectionLength == 0)
                                {
                                    ctrl.TextBox.SelectionStart = ctrl.TextBox.TextLength;
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Other editors get the character as their value. A value the
                                    // editor cannot accept, such as a letter in a numeric editor,
                                    // throws, and the exception is traced and otherwise ignored.
                                    editor.Value = e.KeyChar.ToString();
                                    editor.SelectionStart = editor.TextLength;
                                }
                                catch (System.FormatException ex)
                                {
                                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                                }
                            }

                            // Marks the key as consumed so the grid does not process the same
                            // character again after seeding.
                            e.Handled = true;
                        }

                    }
                    else // cell is in read only mode.. do something..
                    {
                        // Reached when the cell could enter edit mode but IsEditable refuses it;
                        // the user hears an exclamation instead.
                        System.Media.SystemSounds.Exclamation.Play();
                    }
                }
            }
        }

        /// <summary>
        /// Editing starts only when the grid is not printing, exactly one cell is selected with no
        /// rows or columns, and that cell passes IsEditable.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // Printing is one flag inside CurrentState. Masking with it and comparing the result
            // to 0 tests that the flag is clear.
            if ( 0 == (((UInt32)UltraGridState.Printing) & ((UInt32)CurrentState)) &&
                1 == Selected.Cells.Count &&
                Selected.Rows.Count == 0 &&
                Selected.Columns.Count == 0 &&
                IsEditable(Selected.Cells[0]) )
            {
                EnterEditMode(Selected.Cells[0]);
            }
        }
        
        /// <summary>
        /// The left button toggles checkboxes and anchors a new range. The right button activates
        /// the clicked cell, or the row under a row selector.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (MouseButtons.Left == e.Button)
            {
                var point = new Point(e.X, e.Y);
                var uiElement = DisplayLayout.UIElement.ElementFromPoint(point);
                if (0 == (((UInt32)UltraGridState.Printing) & ((UInt32)CurrentState)))
                {
                    if (uiElement is CheckIndicatorUIElement)
                    {
                        UIElement ele = uiElement.GetAncestor(typeof(CellUIElement));
                        if (ele != null)
                        {
                            CellUIElement cellUIElement = (CellUIElement)ele;
                            UltraGridCell cell = cellUIElement.Cell;
                            // A true value becomes false and a DBNull becomes true; values of any
                            // other type are left untouched.
                            if (cell.Value is bool)
                                cell.Value = !(bool)cell.Value;
                            else if (cell.Value is DBNull)
                                cell.Value = true;
                        }
                    }
                }

                // Any left press inside a cell starts a new range anchored at that cell. The range
                // stays a single cell until the mouse moves onto another activated cell.
                var cui = uiElement.GetAncestor(typeof(CellUIElement)) as CellUIElement;
                if (cui != null)
                {
                    m_mouseDown = true;
                    m_startCell = cui.Cell;
                    m_endCell = null;
                }
            }
            if (MouseButtons.Right == e.Button)
            {
                // The grid takes focus before the clicked cell or row is activated.
                Focus();
                var point = new Point(e.X, e.Y);
                var uiElement = DisplayLayout.UIElement.ElementFromPoint(point);
                if (null != uiElement)
                {
                    UIElement container = null;
                    //只有在右键单击下中的当前单元格会被选中
                    if( null != (container = uiElement.GetAncestor(typeof(CellUIElement))) )
                    {
                        ActiveCell = ((CellUIElement)container).Cell;
                        if (null != ActiveCell)
                        {
                            uint flavor;
                            // If the clicked cell lies inside the current range rectangle, the
                            // existing multi-cell selection survives the right-click. Otherwise
                            // the selection is cleared and a new range is anchored at this cell.
                            // The flavor result is not used here.
                            if (!IsContainedInRange(((CellUIElement)container).Cell, out flavor) )
                            {
                                Selected.Cells.Clear();                                
                                m_mouseDown = true;
                                m_startCell = ((CellUIElement)container).Cell;
                                m_endCell = null;
                            }
                            ActiveCell.Selected = true;
                            // Returns so a cell hit never falls through to the row-selector
                            // branch.
                            return;
                        }
                    }                    
                    //右键单击之后会将该行选中，与excel中右键单击后改变选择的行为一致
                    else if (null != (container = uiElement.GetAncestor(typeof(RowSelectorUIElement))))
                    {
                        // Activates and selects the row whose selector was right-clicked. This
                        // branch leaves the cell range untouched.
                        ActiveRow = ((RowSelectorUIElement)container).Row;
                        if (null != ActiveRow)
                        {
                            ActiveRow.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A derived CheckCellValue can veto the new value. The update is then cancelled and the
        /// cell keeps its old value.
        /// </summary>
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            base.OnBeforeCellUpdate(e);
            if( !CheckCellValue(e.Cell,e.NewValue) )
            {
                //abort
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The grid then performs NextCellByTab, so closing a dropdown list while still editing
        /// moves on to the next cell.
        /// </summary>
        protected override void OnAfterCellListCloseUp(CellEventArgs e)
        {
            base.OnAfterCellListCloseUp (e);
            
            UltraGridCell cell = this.ActiveCell ;
            if( cell!=null && cell.IsInEditMode )
            {
                // During combobox editor editing, press key Enter will generate a 
                // ListCloseUp Event , at this time, we need exit editmode manually..
                // because we still not found reason why would it not exit editmode automatically..
                 base.PerformAction( Infragistics.Win.UltraWinGrid.UltraGridAction.NextCellByTab  );
            }
        }

        /// <summary>
        /// Forgetting the element makes the next hover over any header, including the same one,
        /// show the tooltip afresh.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            TooltipTool.Hide();
            m_tooltipElement = null;
        }

        /// <summary>
        /// Every move hit-tests the pointer. That single hit feeds both the tooltip update and the
        /// tracking of the range's end cell.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            var point = e.Location;
            var uiElement = DisplayLayout.UIElement.ElementFromPoint(point);
            if (uiElement != null)
            {
                if (!ShowTooltip(uiElement))
                {
                    //if not shown, hide previous tooltip..
                    TooltipTool.Hide();
                    m_tooltipElement = null;
                }

                // Only an activated cell becomes the end, so during a drag the end cell follows
                // the grid's active cell.
                if (m_mouseDown)
                {
                    var cui = uiElement.GetAncestor(typeof(CellUIElement)) as CellUIElement;
                    if (cui != null && cui.Cell.Activated)
                        m_endCell = cui.Cell;
                }
            }
        }

        // Solve the issue: dobule click can change selected states of all rows and 
        // cells, even if they are not display in current view due to reason that grid 
        // has huge rows.
        // we need to be careful if optimize this piece of code..
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            UIElement el = DisplayLayout.UIElement;

            Point clientPoint = PointToClient(MousePosition);
            UIElement ele = el.ElementFromPoint(clientPoint);
            if (ele != null)
                ele = ele.GetAncestor(typeof(RowSelectorHeaderUIElement));

            if (ele != null)
            {
                // Only top-level rows are enumerated. Rows with a negative VisibleIndex are
                // skipped, and the rest are added to the selection in one AddRange call.
                List<UltraGridRow> list = new List<UltraGridRow>();
                foreach (UltraGridRow row in Rows)
                {
                    if (row.VisibleIndex >= 0)
                        list.Add(row);
                }
                Selected.Rows.AddRange(list.ToArray());
            }
        }

        #region Cell Selected Area

        /// <summary>
        /// Orders cells by their row's VisibleIndex, ascending. The column is ignored, so two cells
        /// in the same row compare equal.
        /// </summary>
        private sealed class CellVisibleHeightComparer : IComparer<UltraGridCell>
        {
            /// <summary>
            /// Created lazily on first access and then reused.
            /// </summary>
            private static CellVisibleHeightComparer m_instance;
            internal static CellVisibleHeightComparer Instance
            {
                get
                {
                    if (null == m_instance){
                        m_instance = new CellVisibleHeightComparer();
                    }
                    return m_instance;
                }
            }
            public int Compare(UltraGridCell x, UltraGridCell y)
            {
                int xy = x.Row.VisibleIndex;
                int yx = y.Row.VisibleIndex;
                return xy.CompareTo(yx);
            }
        }

        /// <summary>
        /// Bit flags (1, 2, 4, 8) that IsContainedInRange sets to report which edges of the range
        /// rectangle a cell lies on.
        /// </summary>
        [Flags]
        public enum Flavor :UInt32
        {
            RIGHT = ((UInt32)1 << 0),
            LEFT = ((UInt32)1 << 1),
            UP = ((UInt32)1 << 2),
            DOWN = ((UInt32)1 << 3),
        }

        /// <summary>
        /// Clearing the flag stops OnMouseMove from moving m_endCell. The range itself is kept for
        /// later right-click checks.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_mouseDown = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Example: anchor at column position 2, row 3 and end at position 4, row 5 give X 2..4 and
        /// Y 3..5. Cell (2,5) returns true with LEFT and DOWN set. Cell (5,4) is inside on Y only,
        /// so count is 1 and the result is false.
        /// </summary>
        public bool IsContainedInRange(UltraGridCell cell, out uint flavor)
        {
            flavor = 0;
            int count = 0;
            int x = cell.Column.Header.VisiblePositionWithinBand;
            int y = cell.Row.VisibleIndex;

            if (RangeLeftX <= x && x <= RangeRightX)
            {
                if (x == RangeLeftX) flavor |= (uint)Flavor.LEFT;
                if (x == RangeRightX) flavor |= (uint)Flavor.RIGHT;
                count += 1;
            }

            if (RangeUpY <= y && y <= RangeDonwY)
            {
                if (y == RangeUpY) flavor |= (uint)Flavor.UP;
                if (y == RangeDonwY) flavor |= (uint)Flavor.DOWN;
                count += 1;
            }

            // True only when the cell is inside the range on both the column axis and the row
            // axis.
            return 2 == count;
        }

        /// <summary>
        /// With no end cell, the range collapses to the anchor's own column position. With no
        /// anchor it is 0, so only position 0 in row 0 can match.
        /// </summary>
        private int RangeLeftX
        {
            get
            {
                if (m_startCell == null) return 0;
                return m_endCell == null ? m_startCell.Column.Header.VisiblePositionWithinBand
                    : Math.Min(m_startCell.Column.Header.VisiblePositionWithinBand, m_endCell.Column.Header.VisiblePositionWithinBand);
            }
        }

        /// <summary>
        /// The larger of the anchor and end column positions. For the anchor 2 and end 4 above,
        /// this gives 4.
        /// </summary>
        private int RangeRightX
        {
            get
            {
                if (m_startCell == null) return 0;
                return m_endCell == null ? m_startCell.Column.Header.VisiblePositionWithinBand
                    : Math.Max(m_startCell.Column.Header.VisiblePositionWithinBand, m_endCell.Column.Header.VisiblePositionWithinBand);
            }
        }

        /// <summary>
        /// The smaller of the anchor and end row VisibleIndex values; rows are measured by visible
        /// order, not by Index.
        /// </summary>
        private int RangeUpY
        {
            get
            {
                if (m_startCell == null) return 0;
                return m_endCell == null ? m_startCell.Row.VisibleIndex
                    : Math.Min(m_startCell.Row.VisibleIndex, m_endCell.Row.VisibleIndex);
            }
        }

        /// <summary>
        /// The larger of the anchor and end row VisibleIndex values, forming the bottom edge of the
        /// rectangle.
        /// </summary>
        private int RangeDonwY
        {
            get
            {
                if (m_startCell == null) return 0;
                return m_endCell == null ? m_startCell.Row.VisibleIndex
                    : Math.Max(m_startCell.Row.VisibleIndex, m_endCell.Row.VisibleIndex);
            }
        }
        #endregion

        #region Draw Filter

        #region IUIElementDrawFilter members
        /// <summary>
        /// The grid's own draw-filter members just forward to virtual methods. SetDefaultBehavior
        /// assigns the object from CreateDrawFilter as DrawFilter, not this grid.
        /// </summary>
        bool Infragistics.Win.IUIElementDrawFilter.DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            return DrawFilterDrawElement(drawPhase, ref drawParams);
        }

        Infragistics.Win.DrawPhase Infragistics.Win.IUIElementDrawFilter.GetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            return DrawFilterGetPhasesToFilter(ref drawParams);
        }
        #endregion

        /// <summary>
        /// Accepts every value by default. OnBeforeCellUpdate cancels the update whenever this
        /// returns false.
        /// </summary>
        protected virtual bool CheckCellValue(UltraGridCell cell, object newValue)
        {
            return true;
        }

        /// <summary>
        /// Columns styled as any dropdown open their list on entering edit mode; all other styles
        /// just enter edit mode. The result is whatever PerformAction reports.
        /// </summary>
        protected virtual bool EnterEditMode(UltraGridCell cell)
        {
            switch (cell.Column.Style)
            {
                case ColumnStyle.DropDown:
                case ColumnStyle.DropDownList:
                case ColumnStyle.DropDownValidate:
                    return PerformAction(UltraGridAction.EnterEditModeAndDropdown);
                default:
                    return PerformAction(UltraGridAction.EnterEditMode);
            }
        }

        /// <summary>
        /// Only elements in a group-header or band-header context are filtered, in the
        /// BeforeDrawImageBackground phase. Every other element returns DrawPhase.None.
        /// </summary>
        protected virtual DrawPhase DrawFilterGetPhasesToFilter(ref Infragistics.Win.UIElementDrawParams drawParams)
        {
            if (null != drawParams.Element.GetContext(typeof(GroupHeader)) || 
                null != drawParams.Element.GetContext(typeof(BandHeader)))
            {
                return DrawPhase.BeforeDrawImageBackground;
            }
            return DrawPhase.None;
        }
        #endregion

        #region Tooltips

        /// <summary>
        /// Initial delay, in milliseconds, before a header tooltip appears.
        /// </summary>
        protected static readonly int s_tooltipInitialDelay = 500;
        protected static readonly int s_tooltipAutoPopDelay = 50000;

        /// <summary>
        /// Returns true when the element is or sits inside a header with a non-empty title or text.
        /// OnMouseMove hides the current tip whenever this returns false.
        /// </summary>
        protected virtual bool ShowTooltip(Infragistics.Win.UIElement element)
        {
            HeaderUIElement headerElement = element as HeaderUIElement;

            if (headerElement == null)
            {
                // check ancestors if the current element isn't an HeaderUIElement
                headerElement = (HeaderUIElement)element.GetAncestor(typeof(HeaderUIElement));
            }

            if (headerElement == null)
                return false;

            string title = GetHeaderTooltipTitle(headerElement.Header);
            string text = GetHeaderTooltipText(headerElement.Header);
            if (
                    (title != null && 0 < title.Length) ||
                    (text != null && 0 < text.Length))
            {
                Infragistics.Win.ToolTip tip = TooltipTool;
                //do a second check to make sure we're not already visible
                if (object.ReferenceEquals(ToolTipElement, headerElement))
                    return true;

                ToolTipElement = headerElement;

                //hide the last shown tooltip just in case.
                tip.Hide();

                // The title only decides whether a tip applies; the tip shows the text alone. An
                // AutoPopDelay of 0 is passed here instead of s_tooltipAutoPopDelay.
                tip.ToolTipTitle = null;
                tip.ToolTipImage = ToolTipImage.None;

                tip.ToolTipText = text;
                tip.CustomToolTipImage = null;
                tip.InitialDelay = s_tooltipInitialDelay;
                tip.AutoPopDelay = 0;
                tip.DisplayShadow = true;
                tip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Default;
                // If only the title is non-empty, no tip is shown but true is still returned, so
                // OnMouseMove does not hide anything.
                if (text != null && 0 < text.Length)
                {
                    tip.Show(
                        Cursor.Position,
                        TooltipOffsetMode.NoOffset,
                        true,
                        true,
                        true,
                        RectangleToScreen(headerElement.Rect),
                        true,
                        true);
                }
                return true;
            }
            return false;
        }

        protected virtual string GetHeaderTooltipTitle(HeaderBase header)
        {
            return header.Caption;
        }

        /// <summary>
        /// Column headers first ask _GetToolTipTextFromConfig. A null answer, the default, falls
        /// back to the caption, but an empty string from that hook is kept as is.
        /// </summary>
        protected virtual string GetHeaderTooltipText(HeaderBase header)
        {
            string text = null;
            if (header is Infragistics.Win.UltraWinGrid.ColumnHeader)
            {
                Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader = (Infragistics.Win.UltraWinGrid.ColumnHeader)header;

                text = _GetToolTipTextFromConfig(
                    columnHeader.Band.Key, columnHeader.Column.Key);
            }
            if ( null == text )
            {
                text = header.Caption;
            }
            return text;
        }

        protected virtual string _GetToolTipTextFromConfig(
            string bandKey, string columnKey)
        {
            return null;
        }

        #endregion

        #region Band and Column

        protected virtual bool CanShowBand(UltraGridBand band)
        {
            return true;
        }

        /// <summary>
        /// Hides child-list columns, meaning those whose property type is exactly IBindingList. A
        /// property declared as another type that merely implements it still shows.
        /// </summary>
        protected virtual bool CanShowColumn(UltraGridColumn column)
        {
            PropertyDescriptor propDesc = column != null ? column.PropertyDescriptor : null;
            if (propDesc != null &&
                propDesc.PropertyType == typeof(System.ComponentModel.IBindingList)) //childlist
            {
                return false;
            }
            return true;
        }

        public virtual string GetLogicalBandName(string bandName, string columnName)
        {
            return bandName;
        }

        public virtual string GetLogicalColumnName(string bandName, string columnName)
        {
            return columnName;
        }

        /// <summary>
        /// Returns an empty array for an unknown band. Otherwise names follow the band's Columns
        /// order, minus the columns CanShowColumn rejects.
        /// </summary>
        public virtual string[] GetColumnNames(string bandName)
        {
            List<string> names = new List<string>();
            if (DisplayLayout.Bands.Exists(bandName))
            {
                foreach (UltraGridColumn col in DisplayLayout.Bands[bandName].Columns)
                {
                    if (CanShowColumn(col))
                    {
                        names.Add(col.Key);
                    }
                }
            }
            return names.ToArray();
        }

        /// <summary>
        /// Also false when the band or column key is missing, so a caller cannot tell "hidden" from
        /// "absent".
        /// </summary>
        public virtual bool IsColumnVisible(string bandName, string columnName)
        {
            if (DisplayLayout.Bands.Exists(bandName))
            {
                UltraGridBand band = DisplayLayout.Bands[bandName];
                if (band.Columns.Exists(columnName))
                {
                    return !band.Columns[columnName].Hidden;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when the band or column is missing, instead of throwing.
        /// </summary>
        public virtual string GetColumnCaption(string bandName, string columnName)
        {
            if (DisplayLayout.Bands.Exists(bandName))
            {
                UltraGridBand band = DisplayLayout.Bands[bandName];
                if (band.Columns.Exists(columnName))
                {
                    return band.Columns[columnName].Header.Caption;
                }
            }
            return null;
        }

        public virtual void ShowColumnsDialog()
        {

        }

        public virtual void ShowNumberFormatDialog()
        {

        }

        public virtual void ShowMutiplyConcDialog()
        {

        }

        public virtual void DisplayColumnChanged()
        {
        }

        public virtual void HideColumn(string bandName, string columnName)
        {
        }

        public virtual void ShowColumn(string bandName, string columnName, string columnAfter)
        {
        }

        public virtual void ResetColumns()
        {
        }

        public virtual void ResetSort()
        {

        }

        public virtual void AutoFitColumns(bool forceAll)
        {

        }

        /// <summary>
        /// Reapplies the filters, then makes sure the active row is still visible. If nothing is
        /// active, the first visible row is chosen.
        /// </summary>
        public virtual void RefreshFilters()
        {
            DisplayLayout.RefreshFilters();
            if (ActiveRow != null)
            {
                bool filtered = false;
                // Walks from the active row up through its ancestors, so the active row counts as
                // filtered when its parent row is filtered out.
                for (UltraGridRow row = ActiveRow; row != null; row = row.ParentRow)
                {
                    if (row.IsFilteredOut)
                    {
                        filtered = true;
                        break;
                    }
                }
                if (filtered)
                {
                    ActiveRow = GetNearestVisibleRow(ActiveRow);
                }
            }
            else
            {
                if (Rows.VisibleRowCount > 0)
                {
                    ActiveRow = Rows.GetRowAtVisibleIndex(0);
                }
            }
        }

        /// <summary>
        /// Searches siblings after the row first, then before it. For example, with index 2
        /// filtered among five, the order checked is 3, 4, 1, 0.
        /// </summary>
        protected virtual UltraGridRow GetNearestVisibleRow(UltraGridRow row)
        {
            if (row == null) return null;
            for (int i = row.Index + 1; i < row.ParentCollection.Count; i++)
            {
                if (!row.ParentCollection[i].IsFilteredOut)
                {
                    return row.ParentCollection[i];
                }
            }
            for (int i = row.Index - 1; i >= 0; i--)
            {
                if (!row.ParentCollection[i].IsFilteredOut)
                {
                    return row.ParentCollection[i];
                }
            }
            // With no visible sibling, the search moves to the parent's siblings. It returns null
            // once a top-level row has none left.
            return GetNearestVisibleRow(row.ParentRow);
        }

        public virtual bool CanAutoFitColumns
        {
            get { return false; }
        }

        /// <summary>
        /// Expanding needs a view style other than SingleBand and at least one band.
        /// </summary>
        public virtual bool CanExpandAll
        {
            get
            {
                return ViewStyle.SingleBand != DisplayLayout.ViewStyle &&
                    0 < DisplayLayout.Bands.Count;
            }
        }

        /// <summary>
        /// Painting is suspended while rows expand, and EndUpdate sits in finally so the grid
        /// repaints even if expansion throws.
        /// </summary>
        public virtual void ExpandAll()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - ExpandAll", CatEnter);

                this.BeginUpdate();

                Rows.ExpandAll(true);
            }
            finally
            {
                this.EndUpdate();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - ExpandAll", CatFinish);
            }
        }

        public virtual void CollapseAll()
        {
            Rows.CollapseAll(false);
        }

        public virtual void ExpandRow(short sampleID)
        {

        }

        /// <summary>
        /// False here, matching Save and Load, which throw NotSupportedException. Callers should
        /// check this first.
        /// </summary>
        public virtual bool SupportsSaveLoadColumnSettings()
        {
            return false;
        }

        public virtual bool SupportsConfigureColumnSettings()
        {
            return false;
        }

        public virtual void SaveColumnSettings(string file)
        {
            throw new NotSupportedException();
        }

        public virtual void LoadColumnSettings(string file)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// True only when the selection forms one solid rectangle: consecutive visible rows and a
        /// contiguous run of visible columns.
        /// </summary>
        public virtual bool CanSelectedExport
        {
            get
            {
                List<UltraGridCell> computer = new List<UltraGridCell>();

                // Selected cells take priority. Whole selected rows are used only when no
                // individual cells are selected.
                if (Selected.Cells.Count > 0)
                {
                    foreach (UltraGridCell cell in Selected.Cells)
                    {
                        computer.Add(cell);
                    }
                }
                else if (Selected.Rows.Count > 0)
                {
                    foreach (UltraGridRow row in Selected.Rows)
                    {
                        if (null != row.Cells)
                        {

                            foreach (UltraGridCell cell in row.Cells)
                            {
                                computer.Add(cell);
                            }
                        }
                    }
                }

                if (computer.Count == 0)
                    return false;

                //Calculate VisibleIndex Count
                List<int> visibleIndex = new List<int>();

                foreach (UltraGridCell cell in computer)
                {
                    if (!visibleIndex.Contains(cell.Row.VisibleIndex))
                    {
                        visibleIndex.Add(cell.Row.VisibleIndex);
                    }
                }

                if (visibleIndex.Count == 0)
                    return false;

                visibleIndex.Sort();

                int start = visibleIndex[0];

                // Sorted indexes must rise by exactly one from the first. For example, {3,4,5}
                // passes, while {3,5} fails at position 1 because 5 is not 4.
                for (int position = 0; position < visibleIndex.Count; position++)
                {
                    if (visibleIndex[position] != start + position)
                        return false;
                }

                //Calculate Column Cout
                Dictionary<string, UltraGridColumn> columns = new Dictionary<string, UltraGridColumn>();
                foreach (UltraGridCell cell in computer)
                {
                    // Columns are keyed by their PropertyDescriptor name, so cells that share a
                    // column collapse into one entry.
                    string key = cell.Column.PropertyDescriptor.Name;

                    if (!columns.ContainsKey(key))
                    {
                        columns.Add(key, cell.Column);
                    }
                }

                // The cell count must then equal distinct columns times distinct rows. For
                // example, 2 rows and 3 columns need exactly 6 cells, so a ragged selection fails.
                if (columns.Count == 0)
                    return false;

                //Cell Row Column value matches selected.cells.
                if (columns.Count * visibleIndex.Count != computer.Count)
                    return false;

                //Single Visible Column
                List<UltraGridColumn> visibleColumns = new List<UltraGridColumn>();

                // Each column whose previous visible column is not selected starts a run. For
                // visible order A,B,C, selecting B and C yields one start (A, for B); selecting A
                // and C yields two.
                foreach (string name in columns.Keys)
                {
                    UltraGridColumn visibleColumn = columns[name].GetRelatedVisibleColumn(VisibleRelation.Previous);

                    if (visibleColumn == null)
                    {
                        visibleColumns.Add(columns[name]);
                        continue;
                    }

                    if (!columns.ContainsKey(visibleColumn.PropertyDescriptor.Name))
                    {
                        visibleColumns.Add(visibleColumn);
                    }
                }

                // Exactly one run start means the selected columns are adjacent in the visible
                // order.
                if (visibleColumns.Count != 1)
                    return false;

                return true;
            }
        }
        #endregion
    }
}
