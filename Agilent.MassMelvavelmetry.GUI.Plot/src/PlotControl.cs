/*
 * Lays out a grid of plot panes in a Windows Forms control. It shows NumRowsPerPage by
 * NumColumnsPerPage panes at a time and scrolls through the rest with docked scroll bars, whose
 * values act as offsets for every row or column after the anchored ones. Optional linked axis
 * collections sit along the bottom (X), the left (Y) and the right (Y2), and take space from the
 * panes. UpdatePaneSize sizes every pane and linked axis, and DrawPage places them with the same
 * margin and extent arithmetic, so the two must change together. Changes to page size, anchors or
 * grid dimensions run UpdateScrollBars, then UpdatePaneSize, then Invalidate, because the drawing
 * rectangle depends on the scroll bar flags. Mouse clicks drive pane selection, and autoscaling
 * derives axis ranges from each pane's IPlotData. Events are kept in the control's Events list
 * under static keys.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;

#endregion

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    /// <summary>
    /// Implements ISupportInitialize so that designer code can bracket property assignments with
    /// BeginInit/EndInit. Only EndInit does work, re-sizing the panes once all properties are set.
    /// </summary>
    public class PlotControl : Control, ISupportInitialize
    {
        #region Constructor, Destructor

        /// <summary>
        /// The scroll bars are created before the pane collection. UpdatePaneSize returns early
        /// while m_panes is still null.
        /// </summary>
        public PlotControl()
        {
            InitializeComponent();

            // ResizeRedraw repaints the whole control on resize, because every pane's size is
            // derived from the client size. Double buffering lets DrawPage draw all panes and axes
            // without visible intermediate frames.
            ResizeRedraw = true;
            DoubleBuffered = true;

            m_panes = new PaneCollection(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the PlotControl and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing"><b>True</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed collections are released, and only when disposing. Each field is
            // null-checked and then cleared, so lazily created members that were never made are
            // skipped, and a repeated Dispose call does nothing more.
            if (disposing)
            {
                // Clean up managed objects
                if (m_panes != null)
                {
                    m_panes.Dispose();
                    m_panes = null;
                }

                if (m_zoomHistory != null)
                {
                    m_zoomHistory.Dispose();
                    m_zoomHistory = null;
                }

                if (m_linkedAxesX != null)
                {
                    m_linkedAxesX.Dispose();
                    m_linkedAxesX = null;
                }

                if (m_linkedAxesY != null)
                {
                    m_linkedAxesY.Dispose();
                    m_linkedAxesY = null;
                }

                if (m_linkedAxesY2 != null)
                {
                    m_linkedAxesY2.Dispose();
                    m_linkedAxesY2 = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both scroll bars start hidden. UpdateScrollBars shows them only when the grid has more
        /// rows or columns than fit on one page. Their ValueChanged handlers repaint and raise the
        /// first-visible-row and first-visible-column events.
        /// </summary>
        private void InitializeComponent()
        {
            m_hscroll = new HScrollBar();
            m_vscroll = new VScrollBar();
            SuspendLayout();
            //
            // m_vscroll
            //
            m_vscroll.Dock = DockStyle.Right;
            m_vscroll.Visible = false;
            m_vscroll.Cursor = Cursors.Default;
            m_vscroll.ValueChanged += new System.EventHandler(OnVScrollValueChanged);
            //
            // m_hscroll
            //
            m_hscroll.Dock = DockStyle.Bottom;
            m_hscroll.Visible = false;
            m_hscroll.Cursor = Cursors.Default;
            m_hscroll.ValueChanged += new System.EventHandler(OnHScrollValueChanged);
            //
            // Control
            //
            Controls.Add(m_vscroll);
            Controls.Add(m_hscroll);
            ResumeLayout(false);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Serialized as content, so designer code writes into the existing collection instead of
        /// assigning a new one. The property has no setter, and the collection is created once in
        /// the constructor.
        /// </summary>
        [Category("Plot")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public PaneCollection Panes
        {
            get { return m_panes; }
        }

        // Do not serialize Panes if the number of rows = 1 and the number of columns = 1 since instead just 
        // NumRowsPerPage and NumColumnsPerPage will be serialized.
        private bool ShouldSerializePanes()
        {
            // Returns false only for a 1x1 grid. Any grid larger than one cell in either
            // direction, for example 1 row by 2 columns, is serialized.
            return !(1 == m_panes.ColumnCount && 1 == m_panes.RowCount);
        }

        /// <summary>
        /// Number of pane rows shown at once; the rows beyond it are reached through the vertical
        /// scroll bar.
        /// </summary>
        [DefaultValue(1)]
        [Category("Plot")]
        public short NumRowsPerPage
        {
            get { return m_numRowsPerPage; }
            set
            {
                // The incoming value must be positive.
                if (value <= 0)
                    throw new ArgumentException(Properties.Resources.Exp_ArgumentMustBeGreaterThanZero);
                // Scroll bars are updated before pane sizes because DrawingRectangle, which
                // UpdatePaneSize reads, subtracts the scroll bars according to the visibility
                // flags that UpdateScrollBars sets. Setting the same value again does nothing,
                // while zero or a negative value throws.
                if (m_numRowsPerPage != value)
                {
                    m_numRowsPerPage = value;
                    UpdateScrollBars();
                    UpdatePaneSize();
                    Invalidate();
                }
            }
        }

        [DefaultValue(1)]
        [Category("Plot")]
        public short NumColumnsPerPage
        {
            get { return m_numColsPerPage; }
            set
            {
                // Same rule as rows: a value of zero or less throws, and a change reruns scroll
                // bars, pane sizes and repaint in that order.
                if (value <= 0)
                    throw new ArgumentException(Properties.Resources.Exp_ArgumentMustBeGreaterThanZero);
                if (m_numColsPerPage != value)
                {
                    m_numColsPerPage = value;
                    UpdateScrollBars();
                    UpdatePaneSize();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Leading rows that stay at the top while the remaining rows scroll. The value must lie in
        /// 0..NumRowsPerPage-1, so at least one scrolling row remains; for example, with 3 rows per
        /// page, 0, 1 and 2 are accepted. Each accepted assignment clears the zoom history
        /// (creating it if needed), even when the value is unchanged.
        /// </summary>
        public short AnchorRows
        {
            get { return m_anchorRows; }
            set
            {
                if (0 <= value && value < m_numRowsPerPage)
                {
                    m_anchorRows = value;
                    UpdateScrollBars();
                    UpdatePaneSize();
                    ZoomHistory.Clear();
                    Invalidate();
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.Exp_AnchorRows);
                }
            }
        }
        /// <summary>
        /// Column counterpart of AnchorRows: the value must be below NumColumnsPerPage, and each
        /// accepted assignment clears the zoom history.
        /// </summary>
        public short AnchorColumns
        {
            get { return m_anchorCols; }
            set
            {
                if (0 <= value && value < m_numColsPerPage)
                {
                    m_anchorCols = value;
                    UpdateScrollBars();
                    UpdatePaneSize();
                    ZoomHistory.Clear();
                    Invalidate();
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.Exp_AnchorCols);
                }
            }
        }

        /// <summary>
        /// The scroll offset applied to non-anchored rows, not a row index. With 1 anchored row and
        /// a value of 4, the second visible row is row 5. It reads 0 while the vertical bar is
        /// hidden, and assigning any other value then throws. Assigning while the bar is shown goes
        /// through ScrollBar.Value, which throws outside Minimum..Maximum and raises ValueChanged,
        /// and that handler also invalidates.
        /// </summary>
        [Category("Plot"), DefaultValue(0)]
        public int FirstVisibleRow
        {
            get { return m_vscrollVisible ? m_vscroll.Value : 0; }
            set
            {
                if (m_vscrollVisible)
                {
                    m_vscroll.Value = value;
                    Invalidate();
                }
                else if (0 != value)
                {
                    throw new ArgumentException(Properties.Resources.Exp_InvalidRowIndex);
                }
            }
        }

        /// <summary>
        /// Column counterpart of FirstVisibleRow: it is an offset added to non-anchored columns, it
        /// is 0 while the horizontal bar is hidden, and nonzero assignments then throw.
        /// </summary>
        [Category("Plot"), DefaultValue(0)]
        public int FirstVisibleColumn
        {
            get { return m_hscrollVisible ? m_hscroll.Value : 0; }
            set
            {
                if (m_hscrollVisible)
                {
                    m_hscroll.Value = value;
                    Invalidate();
                }
                else if (0 != value)
                {
                    throw new ArgumentException(Properties.Resources.Exp_InvalidColumnIndex);
                }
            }
        }

        /// <summary>
        /// Read by SelectPane: None ignores selection requests, Single keeps at most one pane
        /// selected, and Multiple lets Ctrl and Shift clicks add to the selection.
        /// </summary>
        [DefaultValue(PaneSelectionMode.Single)]
        [Category("Plot")]
        public PaneSelectionMode PaneSelectionMode
        {
            get { return m_paneSelectionMode; }
            set { m_paneSelectionMode = value; }
        }

        [Category("Plot")]
        public Color PaneBorderColor
        {
            // Color.Empty serves as "not set" and maps to the system ControlText color, so an
            // unset border follows the current system colors.
            get { return !m_paneBorderColor.Equals(Color.Empty) ? m_paneBorderColor : SystemColors.ControlText; }
            set
            {
                m_paneBorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Skips serialization when the color is unset or equals the fallback, so designer code
        /// does not pin a system color as a fixed value.
        /// </summary>
        private bool ShouldSerializePaneBorderColor()
        {
            return !m_paneBorderColor.Equals(Color.Empty) &&
                   !m_paneBorderColor.Equals(SystemColors.ControlText);
        }

        [Category("Plot")]
        public Color SelectedPaneBorderColor
        {
            // Color.Empty maps to the system Highlight color, as with PaneBorderColor.
            get { return !m_selectedPaneBorderColor.Equals(Color.Empty) ? m_selectedPaneBorderColor : SystemColors.Highlight; }
            set
            {
                m_selectedPaneBorderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Same serialization rule as PaneBorderColor, with Highlight as the default that is left
        /// out.
        /// </summary>
        private bool ShouldSerializeSelectedPaneBorderColor()
        {
            return !m_selectedPaneBorderColor.Equals(Color.Empty) && !m_selectedPaneBorderColor.Equals(SystemColors.Highlight);
        }

        /// <summary>
        /// Never serialized by the designer. An unset value falls back to the system Window color.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DefaultPlotAreaBackColor
        {
            get { return !Color.Empty.Equals(m_defaultPlotAreaBackColor) ? m_defaultPlotAreaBackColor : SystemColors.Window; }
            set
            {
                m_defaultPlotAreaBackColor = value;
                Invalidate();
            }
        }

        [Browsable(false)]
        [Category("Plot")]
        public virtual Rectangle DrawingRectangle
        {
            // Client area minus whichever scroll bars are flagged visible, with negative sizes
            // clamped to zero. For example, a 100x80 client with a 17-pixel vertical bar gives
            // 83x80.
            get
            {
                Rectangle rect = ClientRectangle;

                if (m_vscrollVisible)
                    rect.Width -= m_vscroll.Width;
                if (m_hscrollVisible)
                    rect.Height -= m_hscroll.Height;
                if (0 > rect.Width)
                    rect.Width = 0;
                if (0 > rect.Height)
                    rect.Height = 0;

                return rect;
            }
        }

        [Browsable(false)]
        [Category("Plot")]
        public Rectangle PanesRectangle
        {
            // Area left for panes after the linked axis strips are removed. A Y strip moves the
            // left edge right, an X strip shortens the height from the bottom, and a Y2 strip
            // narrows the right side. The top edge is unchanged, which PaneIndexFromPoint relies
            // on when it divides Y without an offset.
            get
            {
                Rectangle rect = DrawingRectangle;

                if (null != m_linkedAxesY && m_linkedAxesY.Visible)
                {
                    int extent = m_linkedAxesY.OuterExtent;
                    rect.X += extent;
                    rect.Width -= extent;
                }
                if (null != m_linkedAxesX && m_linkedAxesX.Visible)
                {
                    int extent = m_linkedAxesX.OuterExtent;
                    rect.Height -= extent;
                }
                if (null != m_linkedAxesY2 && m_linkedAxesY2.Visible)
                {
                    int extent = m_linkedAxesY2.OuterExtent;
                    rect.Width -= extent;
                }

                return rect;
            }
        }

        [Category("Plot")]
        public LinkedAxisCollection LinkedAxesX
        {
            // Created on first read of this property, with one axis per pane column and an extent
            // of 18. Drawing, sizing and hit testing use the field directly, so no linked X axes
            // exist until this getter has run.
            get
            {
                if (null == m_linkedAxesX)
                {
                    m_linkedAxesX = new LinkedAxisCollection(this, true, false);
                    m_linkedAxesX.SetCount(m_panes.ColumnCount);
                    m_linkedAxesX.Extent = 18;
                }
                return m_linkedAxesX;
            }
        }

        [Category("Plot")]
        public LinkedAxisCollection LinkedAxesY
        {
            get
            {
                // Created lazily with one axis per pane row and an extent of 66.
                // OnPaneDimensionChanged keeps the count in step with the row count afterwards.
                if (null == m_linkedAxesY)
                {
                    m_linkedAxesY = new LinkedAxisCollection(this, false, false);
                    m_linkedAxesY.SetCount(m_panes.RowCount);
                    m_linkedAxesY.Extent = 66;
                }
                return m_linkedAxesY;
            }
        }

        [Category("Plot")]
        public LinkedAxisCollection LinkedAxesY2
        {
            get
            {
                if (null == m_linkedAxesY2)
                {
                    // Created lazily with one axis per row. DrawPage places these axes against the
                    // right edge of the client rectangle.
                    m_linkedAxesY2 = new LinkedAxisCollection(this, false, true);
                    m_linkedAxesY2.SetCount(m_panes.RowCount);
                    m_linkedAxesY2.Extent = 66;
                }
                return m_linkedAxesY2;
            }
        }

        public ZoomHistory ZoomHistory
        {
            // Created on first access. FirePaneDimensionChanged clears it only if it already
            // exists, but the anchor setters create it in order to clear it.
            get
            {
                if (null == m_zoomHistory) m_zoomHistory = new ZoomHistory(this);
                return m_zoomHistory;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Nothing needs deferring at the start of initialization; EndInit does the layout.
        /// </summary>
        public void BeginInit()
        {
        }

        /// <summary>
        /// Recomputes all pane and axis sizes once designer-set properties are in place.
        /// </summary>
        public void EndInit()
        {
            UpdatePaneSize();
            Invalidate();
        }

        /// <summary>
        /// Maps a control point to grid indexes, returning -1 for a row or column that misses. The
        /// panes rectangle is treated as an even grid of NumRowsPerPage by NumColumnsPerPage cells.
        /// Cell indexes at or beyond the anchor count are shifted by the scroll offsets, and the
        /// result must fall within the grid and the visible page.
        /// </summary>
        public void PaneIndexFromPoint(Point point, out int row, out int column)
        {
            // First and last index
            int firstRow = FirstVisibleRow;
            // Last row on the current page, clamped to the grid. With the first visible row at 4,
            // 3 rows per page and 6 rows, this gives 6, which is clamped to 5.
            int lastRow = firstRow + m_numRowsPerPage - 1;
            if (lastRow >= m_panes.RowCount)
                lastRow = m_panes.RowCount - 1;
            int firstCol = FirstVisibleColumn;
            int lastCol = firstCol + m_numColsPerPage - 1;
            if (lastCol >= m_panes.ColumnCount)
                lastCol = m_panes.ColumnCount - 1;

            Rectangle rect = PanesRectangle;

            if (0 < rect.Width && 0 < rect.Height)
            {
                // Calculate each isometric pane bounds
                double paneWidth = (double)rect.Width / (double)m_numColsPerPage;
                // Even cell sizes ignore the one-pixel margins and the anchor gap that DrawPage
                // inserts, so points near a border can land in the neighbouring cell.
                double paneHeight = (double)rect.Height / (double)m_numRowsPerPage;

                // Determine our row and column indexes, taking into account anchoring
                int r, c;
                // Y is divided without subtracting the rectangle top, while X is offset by
                // rect.Left because a linked Y strip shifts the panes right. For example, with
                // Left=67, a cell width of 100, anchor columns of 1 and a first visible column of
                // 4, X=270 gives cell (270-67)/100=2 and column 2+4=6.
                r = (int)(point.Y / paneHeight);
                if (m_anchorRows <= r)
                    r += firstRow;
                c = (int)((point.X - rect.Left) / paneWidth);
                if (m_anchorCols <= c)
                    c += firstCol;
                // A point below the panes rectangle (the X axis strip) or left of it (the Y strip)
                // yields -1 for that index only. HitTest uses the other, still valid index to
                // choose a linked axis.
                row = (rect.Bottom >= point.Y && m_panes.RowCount > r && 0 <= r && r <= lastRow) ? r : -1;
                column = (rect.Left <= point.X && m_panes.ColumnCount > c && 0 <= c && c <= lastCol) ? c : -1;
            }
            else
            {
                row = -1;
                column = -1;
            }
        }

        /// <summary>
        /// Returns null when either index misses or when the grid slot at that position holds no
        /// pane.
        /// </summary>
        public Pane PaneFromPoint(Point point)
        {
            int row, column;
            PaneIndexFromPoint(point, out row, out column);
            return (0 > row || 0 > column) ? null : m_panes[row, column];
        }

        /// <summary>
        /// Panes are tested first, in pane coordinates. A point outside the panes rectangle falls
        /// through to the linked axes: a valid row means the point sits beside that row, so Y2 is
        /// tried before Y, and a valid column means it sits below, so the X axis is tried. Any miss
        /// returns null.
        /// </summary>
        public HitTestInfo HitTest(Point point)
        {
            HitTestInfo info = null;
            int r, c;
            PaneIndexFromPoint(point, out r, out c);
            if (0 > r || 0 > c)
            {
                // A point inside the panes rectangle that still maps to no index, for example an
                // empty area past the last row, yields null without testing any axis.
                if (!PanesRectangle.Contains(point))
                {
                    // Hit test linked axis
                    if (0 <= r)
                    {
                        if (null != m_linkedAxesY2)
                        {
                            info = m_linkedAxesY2.HitTest(point, r);
                            if (null != info) return info;
                        }
                        return null != m_linkedAxesY ? m_linkedAxesY.HitTest(point, r) : null;
                    }
                    else if (0 <= c)
                        return null != m_linkedAxesX ? m_linkedAxesX.HitTest(point, c) : null;
                }
                return null;
            }

            // Hit test pane
            Pane pane = m_panes[r, c];
            if (null == pane)
                return null;
            // The pane converts the point to its own coordinates, and a None result counts as a
            // miss rather than as a hit with no type.
            HitTestType type = pane.HitTest(pane.ControlPointToPanePoint(point));
            if (HitTestType.None == type)
                return null;
            info = new HitTestInfo();
            info.Type = type;
            info.Pane = pane;
            info.Row = r;
            info.Column = c;
            return info;
        }

        /// <summary>
        /// Grid slots can be empty, so null entries are skipped. InternalSelect is called directly
        /// and no SelectPane mode check applies.
        /// </summary>
        public void UnselectAllPanes()
        {
            foreach (Pane pane in m_panes)
            {
                if (null != pane) pane.InternalSelect(false);
            }
        }

        public int GetSelectedPanesCount()
        {
            int count = 0;

            foreach (Pane pane in m_panes)
            {
                // Counts selected panes over the whole grid, including panes scrolled out of view.
                if (null != pane && pane.Selected) count++;
            }
            return count;
        }

        /// <summary>
        /// Returns the first selected pane in the collection's enumeration order, or null if none
        /// is selected.
        /// </summary>
        public Pane GetSelectedPane()
        {
            foreach (Pane pane in m_panes)
            {
                if (null != pane && pane.Selected) return pane;
            }
            return null;
        }

        /// <summary>
        /// Collects every selected pane, in enumeration order, into a new array, which is empty
        /// when nothing is selected.
        /// </summary>
        public Pane[] GetSelectedPanes()
        {
            List<Pane> list = new List<Pane>();

            foreach (Pane pane in m_panes)
            {
                if (null != pane && pane.Selected) list.Add(pane);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Scrolls only when the column is out of view. A column left of the scrolled window
        /// becomes the first scrolling column: with 1 anchor, a first visible column of 5 and
        /// column 3, the offset becomes 2, so cell 1 shows 1+2=3. A column past the page becomes
        /// the last one shown, clamped to the maximum offset. Anchored columns never scroll, and
        /// assigning a nonzero offset while the bar is hidden throws.
        /// </summary>
        public void EnsureColumnVisible(int column)
        {
            if (m_anchorCols <= column && column < FirstVisibleColumn + m_anchorCols)
            {
                FirstVisibleColumn = column - m_anchorCols;
            }
            else if (column >= FirstVisibleColumn + NumColumnsPerPage)
            {
                // Offset that puts the column in the last cell of the page: with 3 columns per
                // page, column 7 gives 5. It is then capped at ColumnCount minus
                // NumColumnsPerPage, the same limit OnKeyDown uses.
                int newIndex = (column - NumColumnsPerPage) + 1;
                if (newIndex > Panes.ColumnCount - NumColumnsPerPage) newIndex = Panes.ColumnCount - NumColumnsPerPage;
                FirstVisibleColumn = newIndex;
            }
        }

        /// <summary>
        /// Row counterpart of EnsureColumnVisible. Here the first test uses &lt;=, so a row equal
        /// to the current first scrolling row reassigns the same offset. For example, with 1
        /// anchored row, 4 rows per page and row 9, the second branch gives an offset of 6.
        /// </summary>
        public void EnsureRowVisible(int row)
        {
            if (m_anchorRows <= row && row <= FirstVisibleRow + m_anchorRows)
            {
                FirstVisibleRow = row - m_anchorRows;
            }
            else if (row >= FirstVisibleRow + NumRowsPerPage)
            {
                int newIndex = (row - NumRowsPerPage) + 1;
                if (newIndex > Panes.RowCount - NumRowsPerPage) newIndex = Panes.RowCount - NumRowsPerPage;
                FirstVisibleRow = newIndex;
            }
        }

        /// <summary>
        /// Dispatches on the runtime axis type. A null axis, or an axis that is neither a PaneAxis
        /// nor a LinkedAxis, is ignored.
        /// </summary>
        public virtual void AutoScaleAxis(Axis axis)
        {
            if (null == axis) return;

            PaneAxis paneAxis = axis as PaneAxis;
            LinkedAxis linkedAxis = axis as LinkedAxis;

            if (null != paneAxis)
            {
                AutoScalePaneAxis(paneAxis);
            }
            else if (null != linkedAxis)
            {
                AutoScaleLinkedAxis(linkedAxis);
            }
        }

        /// <summary>
        /// A horizontal axis takes the data X range. A vertical axis takes the Y (or Y2 for a
        /// secondary axis) range of only the data within the pane's current X axis limits. Either
        /// range is clipped to the preferred limits for the pane's cell, then applied only if Min
        /// &lt; Max. Empty data keeps the (MaxValue, MinValue) start and fails that test, as does
        /// data with a single distinct value, so the axis stays unchanged.
        /// </summary>
        private void AutoScalePaneAxis(PaneAxis paneAxis)
        {
            if (paneAxis.IsHorizontal)
            {
                PlotRange xRange = GetAutoScaleRangeX(paneAxis.Pane);
                PlotRange xRangeLimit = GetPreferredXRangeLimit(paneAxis.Pane.Row, paneAxis.Pane.Column);
                
                // Clipping can invert the range, for example when all data lies above the limit's
                // maximum. The Min < Max check then leaves the axis unchanged.
                if (xRange.Min < xRangeLimit.Min)
                    xRange.Min = xRangeLimit.Min;

                if (xRange.Max > xRangeLimit.Max)
                    xRange.Max = xRangeLimit.Max;

                if (xRange.Min < xRange.Max)
                {
                    paneAxis.MinValue = xRange.Min;
                    paneAxis.MaxValue = xRange.Max;
                    Invalidate();
                }
            }
            else
            {
                PlotRange yRange = paneAxis.IsSecondary ? GetAutoScaleRangeY2(paneAxis.Pane, paneAxis.Pane.AxisX.MinValue, paneAxis.Pane.AxisX.MaxValue) :
                    GetAutoScaleRangeY(paneAxis.Pane, paneAxis.Pane.AxisX.MinValue, paneAxis.Pane.AxisX.MaxValue);
                PlotRange yRangeLimit = GetPreferredYRangeLimit(paneAxis.Pane.Row, paneAxis.Pane.Column);
                
                if (yRange.Min < yRangeLimit.Min)
                    yRange.Min = yRangeLimit.Min;
                
                if (yRange.Max > yRangeLimit.Max)
                    yRange.Max = yRangeLimit.Max;

                if (yRange.Min < yRange.Max)
                {
                    paneAxis.MinValue = yRange.Min;
                    paneAxis.MaxValue = yRange.Max;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Builds the union of the clipped ranges of every linked pane sharing this axis. An X axis
        /// at index i covers column i over all rows, and a Y axis at index i covers row i over all
        /// columns. For example, [0,10] and [5,20] combine to [0,20]. Unlinked and empty slots are
        /// skipped, and nothing changes unless the union has Min &lt; Max.
        /// </summary>
        private void AutoScaleLinkedAxis(LinkedAxis linkedAxis)
        {
            if (linkedAxis.IsHorizontal)
            {
                PlotRange combinedRange = new PlotRange(double.MaxValue, double.MinValue);
                for (int row = 0; row < Panes.RowCount; row++)
                {
                    Pane pane = Panes[row, linkedAxis.Index];
                    if (null != pane && pane.Linked)
                    {
                        PlotRange xRange = GetAutoScaleRangeX(pane);
                        PlotRange xRangeLimit = GetPreferredXRangeLimit(pane.Row, pane.Column);
                        
                        if (xRange.Min < xRangeLimit.Min)
                            xRange.Min = xRangeLimit.Min;
                        
                        if (xRange.Max > xRangeLimit.Max)
                            xRange.Max = xRangeLimit.Max;

                        if (combinedRange.Min > xRange.Min) combinedRange.Min = xRange.Min;
                        if (combinedRange.Max < xRange.Max) combinedRange.Max = xRange.Max;
                    }
                }
                if (combinedRange.Min < combinedRange.Max)
                {
                    linkedAxis.MinValue = combinedRange.Min;
                    linkedAxis.MaxValue = combinedRange.Max;
                    Invalidate();
                }
            }
            else
            {
                // Each pane's Y range is limited to that pane's own current X axis limits before
                // the union is taken.
                PlotRange combinedRange = new PlotRange(double.MaxValue, double.MinValue);
                for (int column = 0; column < Panes.ColumnCount; column++)
                {
                    Pane pane = Panes[linkedAxis.Index, column];
                    if (null != pane && pane.Linked)
                    {
                        PlotRange yRange = linkedAxis.IsSecondary ? GetAutoScaleRangeY2(pane, pane.AxisX.MinValue, pane.AxisX.MaxValue) :
                            GetAutoScaleRangeY(pane, pane.AxisX.MinValue, pane.AxisX.MaxValue);
                        PlotRange yRangeLimit = GetPreferredYRangeLimit(pane.Row, pane.Column);
                        
                        if (yRange.Min < yRangeLimit.Min)
                            yRange.Min = yRangeLimit.Min;
                        
                        if (yRange.Max > yRangeLimit.Max)
                            yRange.Max = yRangeLimit.Max;

                        if (combinedRange.Min > yRange.Min) combinedRange.Min = yRange.Min;
                        if (combinedRange.Max < yRange.Max) combinedRange.Max = yRange.Max;
                    }
                }
                if (combinedRange.Min < combinedRange.Max)
                {
                    linkedAxis.MinValue = combinedRange.Min;
                    linkedAxis.MaxValue = combinedRange.Max;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Reads only the first and last point of each displayed series: the first point can lower
        /// Min or raise Max, and the last can only raise Max. Series X values 2, 5, 9 give [2, 9],
        /// but interior points are never read. Without data the result stays (double.MaxValue,
        /// double.MinValue), an inverted range that callers test for.
        /// </summary>
        public virtual PlotRange GetAutoScaleRangeX(Pane pane)
        {
            if (pane == null) throw new ArgumentNullException("pane");

            PlotRange range = new PlotRange(double.MaxValue, double.MinValue);
            IPlotData plotData = pane.PlotData;
            if (null != plotData)
            {
                int seriesCount = plotData.GetSeriesCount();
                for (int series = 0; series < seriesCount; series++)
                {
                    if (plotData.DisplaySeries(series))
                    {
                        int points = plotData.GetPointCount(series);
                        if (0 < points)
                        {
                            double xVal, yVal;
                            plotData.GetPoint(series, 0, out xVal, out yVal);
                            if (range.Min > xVal)
                                range.Min = xVal;
                            if (range.Max < xVal)
                                range.Max = xVal;
                            if (1 < points)
                            {
                                plotData.GetPoint(series, points - 1, out xVal, out yVal);
                                if (range.Max < xVal)
                                    range.Max = xVal;
                            }
                        }
                    }
                }
            }
            return range;
        }

        /// <summary>
        /// Gets the range of the specified Pane.AxisY to display only data
        /// defined by the range determined by the specified minX and maxX.
        /// </summary>
        /// <param name="pane">The <see cref="Pane"/> object.</param>
        /// <param name="minX">The minimum X value of the plot range to
        /// include in autoscaling.</param>
        /// <param name="maxX">The maximum X value of the plot range to
        /// include in autoscaling.</param>
        /// <returns>The range of the specified Pane.AxisY containing only data within
        /// the range represented by minX and maxX.</returns>
        public virtual PlotRange GetAutoScaleRangeY(Pane pane, double minX, double maxX)
        {
            if (null == pane) throw new ArgumentNullException("pane");

            PlotRange range = new PlotRange(double.MaxValue, double.MinValue);
            IPlotData plotData = pane.PlotData;
            // Data that does not implement the axis association interface has every series counted
            // as primary Y.
            IPlotDataAxisAssoc assoc = plotData as IPlotDataAxisAssoc;
            if (null != plotData)
            {
                int seriesCount = plotData.GetSeriesCount();
                for (int series = 0; series < seriesCount; series++)
                {
                    if (null == assoc || !assoc.IsSecondaryY(series))
                    {
                        if (plotData.DisplaySeries(series))
                        {
                            int points = plotData.GetPointCount(series);
                            // A single-point series counts only if its X lies within [minX, maxX].
                            if (1 == points)
                            {
                                double xVal, yVal;
                                plotData.GetPoint(series, 0, out xVal, out yVal);
                                if (minX <= xVal && xVal <= maxX)
                                {
                                    if (range.Min > yVal)
                                        range.Min = yVal;
                                    if (range.Max < yVal)
                                        range.Max = yVal;
                                }
                            }
                            else if (1 < points)
                            {
                                // The search limits the scan to a window of point indexes. After
                                // widening, each end is clamped to 0..points-1, and every point in
                                // the window is still filtered by X, so the extra points only
                                // matter if they lie within [minX, maxX].
                                int lowerXIndex = PlotRange.FindIndex(plotData, series, 0, points - 1, minX);
                                lowerXIndex--; // Accounts for chart cliping
                                if (0 > lowerXIndex)
                                    lowerXIndex = 0;
                                int upperXIndex = PlotRange.FindIndex(plotData, series, 0, points - 1, maxX);
                                upperXIndex++; // Accounts for chart cliping
                                if (points <= upperXIndex)
                                    upperXIndex = points - 1;
                                for (int pt = lowerXIndex; pt <= upperXIndex; pt++)
                                {
                                    double xVal, yVal;
                                    plotData.GetPoint(series, pt, out xVal, out yVal);
                                    if (minX <= xVal && xVal <= maxX)
                                    {
                                        if (range.Min > yVal)
                                            range.Min = yVal;
                                        if (range.Max < yVal)
                                            range.Max = yVal;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return range;
        }

        /// <summary>
        /// Gets the range of the specified Pane.AxisY2 to display only data
        /// defined by the range determined by the specified minX and maxX.
        /// </summary>
        /// <param name="pane">The <see cref="Pane"/> object.</param>
        /// <param name="minX">The minimum X value of the plot range to
        /// include in autoscaling.</param>
        /// <param name="maxX">The maximum X value of the plot range to
        /// include in autoscaling.</param>
        /// <returns>The range of the specified Pane.AxisY2 containing only data within
        /// the range represented by minX and maxX.</returns>
        public virtual PlotRange GetAutoScaleRangeY2(Pane pane, double minX, double maxX)
        {
            if (null == pane) throw new ArgumentNullException("pane");

            // Mirror of GetAutoScaleRangeY for secondary series only. Data without the association
            // interface has no secondary series, so the result keeps its inverted sentinel range.
            PlotRange range = new PlotRange(double.MaxValue, double.MinValue);
            IPlotData plotData = pane.PlotData;
            if (null != plotData)
            {
                IPlotDataAxisAssoc assoc = plotData as IPlotDataAxisAssoc;
                int seriesCount = plotData.GetSeriesCount();
                // The loop variable pt indexes series here, and i indexes points inside the
                // series.
                for (int pt = 0; pt < seriesCount; pt++)
                {
                    if (null != assoc && assoc.IsSecondaryY(pt) && plotData.DisplaySeries(pt))
                    {
                        int points = plotData.GetPointCount(pt);
                        if (1 == points)
                        {
                            double xVal, yVal;
                            plotData.GetPoint(pt, 0, out xVal, out yVal);
                            if (minX <= xVal && xVal <= maxX)
                            {
                                if (range.Min > yVal)
                                    range.Min = yVal;
                                if (range.Max < yVal)
                                    range.Max = yVal;
                            }
                        }
                        else if (1 < points)
                        {
                            int lowerXIndex = PlotRange.FindIndex(plotData, pt, 0, points - 1, minX);
                            lowerXIndex--; // Accounts for chart clipping
                            if (0 > lowerXIndex)
                                lowerXIndex = 0;
                            int upperXIndex = PlotRange.FindIndex(plotData, pt, 0, points - 1, maxX);
                            upperXIndex++; // Accounts for chart clipping
                            if (points <= upperXIndex)
                                upperXIndex = points - 1;
                            for (int i = lowerXIndex; i <= upperXIndex; i++)
                            {
                                double xVal, yVal;
                                plotData.GetPoint(pt, i, out xVal, out yVal);
                                if (minX <= xVal && xVal <= maxX)
                                {
                                    if (range.Min > yVal)
                                        range.Min = yVal;
                                    if (range.Max < yVal)
                                        range.Max = yVal;
                                }
                            }
                        }
                    }
                }
            }
            return range;
        }

        public void DrawPageTo(Graphics g, Rectangle rect)
        {
            // Uses the panes' current sizes and scroll position. m_painting is false outside
            // OnPaint, so DrawPage takes the DrawTo path.
            DrawPage(g, rect, rect, -1, -1);
        }

        public void DrawPageTo(Graphics g, Rectangle rect, int startRow, int startCol)
        {
            // Panes are temporarily sized to the target rectangle, drawn starting at the given row
            // and column with anchors ignored, and then re-sized to the control's own drawing
            // rectangle.
            UpdatePaneSize(rect.Width, rect.Height);
            DrawPage(g, rect, rect, startRow, startCol);
            UpdatePaneSize();
        }

        /// <summary>
        /// Override point for limiting autoscaling per cell; the base returns PlotRange.Default for
        /// every row and column.
        /// </summary>
        public virtual PlotRange GetPreferredXRangeLimit(int row, int column)
        {
            return PlotRange.Default;
        }

        /// <summary>
        /// Y counterpart of GetPreferredXRangeLimit, used by both Y and Y2 autoscaling.
        /// </summary>
        public virtual PlotRange GetPreferredYRangeLimit(int row, int column)
        {
            return PlotRange.Default;
        }

        #endregion

        #region Protected Methods

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Selection is updated before base raises MouseDown, so MouseDown handlers already see
            // the new selection.
            ProcessMouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Runs after the base handler so that the client size is already updated when the
            // panes are re-sized.
            UpdatePaneSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // m_painting blocks re-entry during a paint and also makes DrawPage use each pane's
            // Paint method with the clip rectangle. The finally block resets it even if drawing
            // throws.
            if (m_painting) return;
            Rectangle clipRect = e.ClipRectangle;
            Rectangle drawingRect = DrawingRectangle;
            if (0 >= drawingRect.Width || 0 >= drawingRect.Height)
                return;

            try
            {
                m_painting = true;
                Graphics g = e.Graphics;
                DrawPage(g, drawingRect, clipRect, -1, -1);
            }
            finally
            {
                m_painting = false;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys are claimed as input keys so that OnKeyDown receives them instead of the
            // form using them for focus navigation.
            if (Keys.Down == keyData || Keys.Up == keyData || Keys.Left == keyData || Keys.Right == keyData)
                return true;
            else
                return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Turns navigation keys into new scroll offsets. Page keys move by the full page size,
        /// including anchored rows. End deliberately overshoots and is clamped: with 10 rows and 3
        /// per page it becomes 7. The offset is assigned only when it changes, and after clamping
        /// it is never above ColumnCount (or RowCount) minus the page size nor below 0.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            int colIndex = FirstVisibleColumn;
            int rowIndex = FirstVisibleRow;

            switch (e.KeyCode)
            {
                case Keys.Left:
                    colIndex--;
                    break;
                case Keys.Right:
                    colIndex++;
                    break;
                case Keys.Up:
                    rowIndex--;
                    break;
                case Keys.Down:
                    rowIndex++;
                    break;
                case Keys.PageUp:
                    rowIndex -= NumRowsPerPage;
                    break;
                case Keys.PageDown:
                    rowIndex += NumRowsPerPage;
                    break;
                case Keys.Home:
                    rowIndex = 0;
                    colIndex = 0;
                    break;
                case Keys.End:
                    rowIndex = Panes.RowCount;
                    colIndex = Panes.ColumnCount;
                    break;
            }

            if (colIndex != FirstVisibleColumn)
            {
                // The cap equals the largest value the scroll bar can take, as set in
                // UpdateScrollBars. When the grid fits on one page, the cap drops to 0 or below
                // and is then raised to 0, which is legal even with the bar hidden.
                if (colIndex > Panes.ColumnCount - NumColumnsPerPage)
                    colIndex = Panes.ColumnCount - NumColumnsPerPage;
                if (0 > colIndex)
                    colIndex = 0;
                FirstVisibleColumn = colIndex;
            }

            if (rowIndex != FirstVisibleRow)
            {
                if (rowIndex > Panes.RowCount - NumRowsPerPage)
                    rowIndex = Panes.RowCount - NumRowsPerPage;
                if (0 > rowIndex)
                    rowIndex = 0;
                FirstVisibleRow = rowIndex;
            }
        }

        /// <summary>
        /// Override point for pane disposal; the pane collection reaches it through
        /// InternalDisposePane.
        /// </summary>
        protected virtual void DisposePane(Pane pane)
        {
            if (null != pane)
                pane.Dispose();
        }

        protected virtual void ProcessMouseDown(MouseEventArgs e)
        {
            // A click on an empty area inside the panes rectangle clears all selection. Clicks on
            // axis strips or outside the panes change nothing.
            Pane pane = PaneFromPoint(new Point(e.X, e.Y));

            if (null == pane)
            {
                if (PanesRectangle.Contains(new Point(e.X, e.Y)))
                {
                    UnselectAllPanes();
                }
            }
            else
            {
                Keys modifierKeys = ModifierKeys;
                // Ctrl toggles the clicked pane and Shift adds it, while a plain click selects
                // only that pane. The final effect depends on PaneSelectionMode in SelectPane.
                if ((int)Keys.Control == ((int)Keys.Control & (int)modifierKeys))
                {
                    SelectPane(pane, !pane.Selected, true);
                }
                else if ((int)Keys.Shift == ((int)Keys.Shift & (int)modifierKeys))
                {
                    SelectPane(pane, true, true);
                }
                else
                {
                    SelectPane(pane, true, false);
                }
            }
        }

        protected virtual void OnAutoScaleButtonClick(bool x, bool y)
        {
            // The zoom entry is created before any axis is rescaled and pushed after all of them
            // are, so one button click adds a single history entry.
            ZoomInfo newInfo = new ZoomInfo(this);

            if (true == x)
            {
                // Unlinked panes are scaled one by one. If any linked pane exists, every linked X
                // axis is autoscaled, and reading LinkedAxesX creates that collection if needed.
                bool skipCoordinated = false;
                foreach (Pane pane in Panes)
                {
                    if (null != pane)
                    {
                        if (pane.Linked)
                            skipCoordinated = true;
                        else
                            pane.AxisX.AutoScale();
                    }
                }
                if (skipCoordinated)
                {
                    for (int i = 0; i < LinkedAxesX.Count; i++)
                    {
                        Axis axis = LinkedAxesX[i];
                        if (null != axis)
                        {
                            axis.AutoScale();
                        }
                    }
                }
            }
            if (true == y)
            {
                // Only primary Y axes and LinkedAxesY are autoscaled here; Y2 axes are left
                // unchanged.
                bool skipCoordinated = false;
                foreach (Pane pane in Panes)
                {
                    if (null != pane)
                    {
                        if (pane.Linked)
                            skipCoordinated = true;
                        else
                            pane.AxisY.AutoScale();
                    }
                }
                if (skipCoordinated)
                {
                    for (int i = 0; i < LinkedAxesY.Count; i++)
                    {
                        Axis axis = LinkedAxesY[i];
                        if (null != axis)
                        {
                            axis.AutoScale();
                        }
                    }
                }
            }

            ZoomHistory.Push(newInfo);
        }

        #endregion

        #region Internal Methods

        internal void InternalDisposePane(Pane pane)
        {
            // Gives the pane collection access to the protected virtual DisposePane, so overrides
            // apply.
            DisposePane(pane);
        }

        internal void UpdateScrollBars()
        {
            // Determine scroll bar visibility
            bool hvisible = (m_numColsPerPage < m_panes.ColumnCount);
            // A bar is shown only when the grid has more columns (or rows) than one page. The
            // visibility flags set here are the ones DrawingRectangle and the scrolling properties
            // read.
            bool vvisible = (m_numRowsPerPage < m_panes.RowCount);

            // Horizontal scroll bar
            m_hscroll.Visible = hvisible;
            m_hscrollVisible = hvisible;
            if (hvisible)
            {
                // The bar covers only the scrolling columns. With 10 columns, 3 per page and 1
                // anchor, LargeChange is 2, Maximum is 8, and the highest reachable value is
                // 8-2+1=7, which shows column 0 plus columns 8 and 9.
                m_hscroll.LargeChange = m_numColsPerPage - m_anchorCols;
                m_hscroll.Minimum = 0;
                m_hscroll.Maximum = m_panes.ColumnCount - m_anchorCols - 1;


                // Pulls an existing offset back when the grid shrinks or the page grows. This
                // assignment raises ValueChanged, which repaints and fires the first-visible
                // event.
                if (m_hscroll.Value > m_hscroll.Maximum - m_hscroll.LargeChange + 1)
                    m_hscroll.Value = m_hscroll.Maximum - m_hscroll.LargeChange + 1;
            }
            else
            {
                // A hidden bar is reset to offset 0, matching what FirstVisibleColumn reports
                // while hidden.
                m_hscroll.Value = 0;
            }

            // Vertical scroll bar
            m_vscrollVisible = vvisible;
            m_vscroll.Visible = vvisible;
            if (vvisible)
            {
                m_vscroll.LargeChange = m_numRowsPerPage - m_anchorRows;
                m_vscroll.Minimum = 0;

                m_vscroll.Maximum = m_panes.RowCount - m_anchorRows - 1;

                if (m_vscroll.Value > m_vscroll.Maximum - m_vscroll.LargeChange + 1)
                    m_vscroll.Value = m_vscroll.Maximum - m_vscroll.LargeChange + 1;
            }
            else
            {
                m_vscroll.Value = 0;
            }
        }

        /// <summary>
        /// Guards against a call while the pane collection is missing during construction or after
        /// Dispose.
        /// </summary>
        internal void UpdatePaneSize()
        {
            // Update to paint
            if (null == m_panes)
                return;

            Rectangle rect = DrawingRectangle;

            UpdatePaneSize(rect.Width, rect.Height);
        }

        /// <summary>
        /// Re-sizes every pane in the grid, not only those on the current page, using the same
        /// subtractions as DrawPage. For example, a width of 400 minus the margin of 1 gives 399,
        /// minus a 66-pixel Y strip and a 1-pixel gap gives 332, and with 3 columns each pane is
        /// 110-1=109 wide.
        /// </summary>
        private void UpdatePaneSize(int width, int height)
        {
            // Modify our width and height to appear to account for invisible margins so that the
            // panes will paint correctly
            width -= m_paneMargin;
            // The margin taken here once, and again per pane below, matches the offsets DrawPage
            // adds between panes.
            height -= m_paneMargin;

            // First, calculate the linked axis sizes
            int axisExtentX = null != m_linkedAxesX && m_linkedAxesX.Visible ? m_linkedAxesX.OuterExtent : 0;
            // Only visible collections take space, and each visible strip also costs one extra
            // pixel of gap.
            int axisExtentY = null != m_linkedAxesY && m_linkedAxesY.Visible ? m_linkedAxesY.OuterExtent : 0;
            int axisExtentY2 = null != m_linkedAxesY2 && m_linkedAxesY2.Visible ? m_linkedAxesY2.OuterExtent : 0;

            if (0 < axisExtentY)
            {
                width -= axisExtentY;
                width--;
            }
            if (0 < axisExtentY2)
            {
                width -= axisExtentY2;
                width--;
            }
            if (0 < axisExtentX)
            {
                height -= axisExtentX;
                height--;
            }

            // Account for an invisible anchor row
            if (0 < m_anchorRows)
                height -= AnchorPaneMargin;

            // The anchor gap is taken from the total height once if any row is anchored, and it is
            // also taken from the height of the last anchored row.
            int cols = m_panes.ColumnCount;
            int rows = m_panes.RowCount;

            // Truncation drops leftover pixels, so the page may leave a few unused pixels at the
            // right or bottom.
            int paneWidth = (int)Math.Truncate((double)width / (double)m_numColsPerPage) - m_paneMargin;
            int paneHeight = (int)Math.Truncate((double)height / (double)m_numRowsPerPage) - m_paneMargin;

            for (int r = 0; r < rows; r++)
            {
                // The last anchored row is shorter by the anchor gap, and widths or heights that
                // come out negative are clamped to zero.
                int h = r == (AnchorRows - 1) ? paneHeight - AnchorPaneMargin : paneHeight;
                if (0 >= h) h = 0;

                // Set the heights of both of the Y axes
                if (null != m_linkedAxesY && m_linkedAxesY.Visible)
                    m_linkedAxesY[r].UpdateSize(axisExtentY, h);
                if (null != m_linkedAxesY2 && m_linkedAxesY2.Visible)
                    m_linkedAxesY2[r].UpdateSize(axisExtentY2, h);

                for (int c = 0; c < cols; c++)
                {
                    Pane pane = m_panes[r, c];

                    // Linked X axes are sized only during the first row, with the width of their
                    // column.
                    int w = c == (AnchorColumns - 1) ? paneWidth - AnchorPaneMargin : paneWidth;
                    if (0 >= w) w = 0;

                    // Set the width of the X axis
                    if (0 == r && null != m_linkedAxesX && m_linkedAxesX.Visible)
                        m_linkedAxesX[c].UpdateSize(w, axisExtentX);
                    if (null != pane)
                        pane.UpdateSize(w, h);
                }
            }

            // Need to update the coordinate sizes of linked axes
            for (int r = 0; r < rows; r++)
            {
                // Run as a second pass so that every pane and axis already has its new size when
                // linked panes update their linked sizes.
                for (int c = 0; c < cols; c++)
                {
                    Pane pane = m_panes[r, c];
                    if (null != pane && pane.Linked)
                    {
                        pane.UpdateLinkedSize();
                    }
                }
            }
        }

        internal Bitmap CreateCacheImage(Rectangle rect)
        {
            Bitmap cacheImage = new Bitmap(rect.Width, rect.Height);

            using (Graphics g = Graphics.FromImage(cacheImage))
            {
                // The translation makes content drawn at rect.Left/Top land at the bitmap origin,
                // so the bitmap holds exactly that region. The caller owns the returned bitmap.
                g.Transform = new System.Drawing.Drawing2D.Matrix(1, 0, 0, 1, -rect.Left, -rect.Top);
                Rectangle drawingRect = DrawingRectangle;
                // Returns null when there is no drawing area, after the bitmap has already been
                // created.
                if (0 >= drawingRect.Width || 0 >= drawingRect.Height)
                    return null;

                try
                {
                    // Setting m_painting selects the pane Paint path in DrawPage, with rect as the
                    // clip.
                    m_painting = true;
                    DrawPage(g, DrawingRectangle, rect, -1, -1);
                }
                finally
                {
                    m_painting = false;
                }
            }
            return cacheImage;
        }

        /// <summary>
        /// Applies the selection rules for PaneSelectionMode, where None ignores every request. In
        /// Single mode, selecting makes this pane the only selected one, deselecting affects only
        /// this pane, and add is ignored. In Multiple mode, add sets just this pane to select;
        /// otherwise this pane becomes the only selected pane, whatever select is.
        /// </summary>
        internal void SelectPane(Pane pane, bool select, bool add)
        {
            // Selection is turned off
            if (PaneSelectionMode.None == m_paneSelectionMode)
                return;

            // Select the pane at the specified location
            if (PaneSelectionMode.Single == m_paneSelectionMode)
            {
                if (select == true)
                {
                    foreach (Pane p in m_panes)
                    {
                        if (null != p)
                        {
                            if (object.ReferenceEquals(p, pane)) // Select the pane
                            {
                                p.InternalSelect(true);
                            }
                            else
                            {
                                p.InternalSelect(false);
                            }
                        }
                    }
                }
                else
                {
                    pane.InternalSelect(false);
                }

            }
            else if (PaneSelectionMode.Multiple == m_paneSelectionMode)
            {
                if (add)
                {
                    pane.InternalSelect(select);
                }
                else
                {
                    foreach (Pane p in m_panes)
                    {
                        if (null != p)
                        {
                            if (object.ReferenceEquals(p, pane)) // Select the pane
                            {
                                p.InternalSelect(true);
                            }
                            else
                            {
                                p.InternalSelect(false);
                            }
                        }
                    }
                }
            }
        }

        internal LinkedAxisCollection InternalLinkedAxesX
        {
            // These accessors return the fields without creating them, so they are null until the
            // public LinkedAxes properties are first read.
            get { return m_linkedAxesX; }
        }

        internal LinkedAxisCollection InternalLinkedAxesY
        {
            get { return m_linkedAxesY; }
        }

        internal LinkedAxisCollection InternalLinkedAxesY2
        {
            get { return m_linkedAxesY2; }
        }

        #endregion

        #region Private Methods

        private void OnVScrollValueChanged(object sender, EventArgs e)
        {
            // Repaints for the new offset, then raises FirstVisibleRowChanged.
            Invalidate();
            OnFirstVisibleRowChanged(e);
        }

        private void OnHScrollValueChanged(object sender, EventArgs e)
        {
            // Repaints for the new offset, then raises FirstVisibleColumnChanged.
            Invalidate();
            OnFirstVisibleColumnChanged(e);
        }

        #endregion

        #region Static Methods

        public static bool Intersect(Rectangle r1, Rectangle r2)
        {
            // Delegates to the overload that takes the second rectangle's left, top, width and
            // height.
            return PlotControl.Intersect(r1, r2.Left, r2.Top, r2.Width, r2.Height);
        }

        public static bool Intersect(Rectangle r, int left, int top, int width, int height)
        {
            // Edges are inclusive, so rectangles that only touch count as intersecting. For
            // example, r at (0,0,10,10) with Right=10 and a left of 10 returns true.
            return left <= r.Right && left + width >= r.Left &&
                   top <= r.Bottom && top + height >= r.Top;
        }

        #endregion

        #region Insubstantial Members

        /// <summary>
        /// Sets the default minimum X-axis display range for NumericAxis.
        /// </summary>
        public const double MinXZoomRange = 0.001;

        /// <summary>
        /// Sets the default minimum Y-axis display range for NumericAxis.
        /// </summary>
        public const double MinYZoomRange = 0.001;

        // Drawing offsets
        internal const int AreaMargin = 1;
        /// <summary>
        /// Extra pixel gap drawn after the last anchored row and after the last anchored column,
        /// separating fixed panes from scrolling ones.
        /// </summary>
        private const int AnchorPaneMargin = 6;

        // Scroll bars
        private VScrollBar m_vscroll;
        /// <summary>
        /// Horizontal scroll bar, docked at the bottom; its Value is the column offset.
        /// </summary>
        private HScrollBar m_hscroll;
        /// <summary>
        /// Layout reads these flags rather than the scroll bars' Visible property, which in Windows
        /// Forms also reports false while the parent control is not shown.
        /// </summary>
        private bool m_vscrollVisible;
        private bool m_hscrollVisible;

        // Rows and columns
        private short m_numRowsPerPage = 1;
        /// <summary>
        /// Each page size is at least 1, as enforced by its setter, so the divisions in layout and
        /// hit testing never divide by zero.
        /// </summary>
        private short m_numColsPerPage = 1;
        /// <summary>
        /// Created in the constructor and set to null by Dispose.
        /// </summary>
        private PaneCollection m_panes;

        // Invisible rows and columns
        private short m_anchorRows;
        /// <summary>
        /// Anchor counts, each below the matching page size as enforced by the setters.
        /// </summary>
        private short m_anchorCols;

        // Margins
        private int m_paneMargin = AreaMargin;

        /// <summary>
        /// Color.Empty means unset, and each color property then returns its system color fallback.
        /// </summary>
        private Color m_paneBorderColor = Color.Empty;
        private Color m_selectedPaneBorderColor = Color.Empty;
        private Color m_defaultPlotAreaBackColor = Color.Empty;

        // Linked axes
        private LinkedAxisCollection m_linkedAxesX;
        /// <summary>
        /// Linked Y axes along the left edge, one per row, created lazily by LinkedAxesY.
        /// </summary>
        private LinkedAxisCollection m_linkedAxesY;
        private LinkedAxisCollection m_linkedAxesY2; // Always on right

        // Pane selection
        private PaneSelectionMode m_paneSelectionMode = PaneSelectionMode.Single;

        // Painting
        private bool m_painting;

        /// <summary>
        /// Created lazily by the ZoomHistory property.
        /// </summary>
        private ZoomHistory m_zoomHistory;

        #region Events

        /// <summary>
        /// Static keys into the per-instance Events list, one per event.
        /// </summary>
        private static object EventKeyPaneDimensionChanged = new object();
        private static object EventKeyDrawPane = new object();
        private static object EventKeyDisplayContextMenu = new object();
        private static object EventKeyFirstVisibleRowChanged = new object();
        private static object EventKeyFirstVisibleColumnChanged = new object();
        private static object EventKeyPaneSelectionChanged = new object();
        private static object EventKeyZoomHistoryChanged = new object();

        /// <summary>
        /// Invokes the handler list stored under the key. DynamicInvoke wraps any exception thrown
        /// by a handler in a TargetInvocationException.
        /// </summary>
        protected void FireEvent(object eventKey, object sender, EventArgs e)
        {
            Delegate eventHandler = Events[eventKey];
            if (null != eventHandler)
            {
                eventHandler.DynamicInvoke(new object[] { sender, e });
            }
        }

        /// <summary>
        /// Raised last by OnPaneDimensionChanged, after linked axes, scroll bars and pane sizes
        /// have been updated.
        /// </summary>
        public event EventHandler PaneDimensionChanged
        {
            add
            {
                Events.AddHandler(EventKeyPaneDimensionChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyPaneDimensionChanged, value);
            }
        }

        /// <summary>
        /// Raised through FireDrawPane with the pane's bounds and the Graphics it is drawn with.
        /// </summary>
        public event EventHandler<DrawPaneEventArgs> DrawPane
        {
            add
            {
                Events.AddHandler(EventKeyDrawPane, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyDrawPane, value);
            }
        }

        /// <summary>
        /// Raised by ShowContextMenu; the control shows no menu itself.
        /// </summary>
        public event EventHandler DisplayContextMenu
        {
            add
            {
                Events.AddHandler(EventKeyDisplayContextMenu, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyDisplayContextMenu, value);
            }
        }

        public event EventHandler FirstVisibleRowChanged
        {
            add
            {
                Events.AddHandler(EventKeyFirstVisibleRowChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyFirstVisibleRowChanged, value);
            }
        }

        public event EventHandler FirstVisibleColumnChanged
        {
            add
            {
                Events.AddHandler(EventKeyFirstVisibleColumnChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyFirstVisibleColumnChanged, value);
            }
        }

        public event EventHandler PaneSelectionChanged
        {
            add
            {
                Events.AddHandler(EventKeyPaneSelectionChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyPaneSelectionChanged, value);
            }
        }

        /// <summary>
        /// Raised through FireZoomHistoryChanged.
        /// </summary>
        public event EventHandler<ZoomHistoryEventArgs> ZoomHistoryChanged
        {
            add
            {
                Events.AddHandler(EventKeyZoomHistoryChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventKeyZoomHistoryChanged, value);
            }
        }

        internal void FireDrawPane(Pane pane, int left, int top, int width, int height, Graphics g)
        {
            // Packs the pane and its bounds into one event argument, with this control as the
            // sender.
            OnDrawPane(new DrawPaneEventArgs(pane, new Rectangle(left, top, width, height), g));
        }

        public void ShowContextMenu()
        {
            OnDisplayContextMenu(EventArgs.Empty);
        }

        internal void FirePaneSelectionChange(PaneEventArgs e)
        {
            OnPaneSelectionChanged(e);
        }

        internal void FirePaneDimensionChanged()
        {
            // Zoom history is cleared only if it already exists, before the dimension change is
            // processed.
            if (null != m_zoomHistory)
                m_zoomHistory.Clear();
            OnPaneDimensionChanged(EventArgs.Empty);
        }

        internal void FireZoomHistoryChanged(ZoomHistoryEventArgs e)
        {
            OnZoomHistoryChanged(e);
        }

        protected virtual void OnDrawPane(DrawPaneEventArgs e)
        {
            Delegate eventHandler = Events[EventKeyDrawPane];
            if (null != eventHandler)
            {
                eventHandler.DynamicInvoke(new object[] { this, e });
            }
        }

        protected virtual void OnDisplayContextMenu(EventArgs e)
        {
            Delegate eventHandler = Events[EventKeyDisplayContextMenu];
            if (null != eventHandler)
            {
                eventHandler.DynamicInvoke(new object[] { this, e });
            }
        }

        protected virtual void OnFirstVisibleRowChanged(EventArgs e)
        {
            Delegate eventHandler = Events[EventKeyFirstVisibleRowChanged];
            if (null != eventHandler)
            {
                eventHandler.DynamicInvoke(new object[] { this, e });
            }
        }

        protected virtual void OnFirstVisibleColumnChanged(EventArgs e)
        {
            Delegate eventHandler = Events[EventKeyFirstVisibleColumnChanged];
            if (null != eventHandler)
            {
                eventHandler.DynamicInvoke(new object[] { this, e });
            }
        }

        protected virtual void OnPaneSelectionChanged(PaneEventArgs e)
        {
            Delegate eventHandler = Events[EventKeyPaneSelectionChanged];
            if (null != eventHandler)
            {
                eventHandler.DynamicInvoke(new object[] { this, e });
            }
        }

        protected virtual void OnPaneDimensionChanged(EventArgs e)
        {
            // Linked axis counts are matched to the new grid before UpdatePaneSize, which indexes
            // one Y axis per row and one X axis per column.
            if (null != m_linkedAxesX)
                m_linkedAxesX.SetCount(m_panes.ColumnCount);
            if (null != m_linkedAxesY)
                m_linkedAxesY.SetCount(m_panes.RowCount);
            if (null != m_linkedAxesY2)
                m_linkedAxesY2.SetCount(m_panes.RowCount);

            UpdateScrollBars();
            UpdatePaneSize();
            Invalidate();

            FireEvent(EventKeyPaneDimensionChanged, this, e);
        }

        protected virtual void OnZoomHistoryChanged(ZoomHistoryEventArgs e)
        {
            FireEvent(EventKeyZoomHistoryChanged, this, e);
        }

        #endregion

        /// <summary>
        /// Draws one page of panes and linked axes. A startRow or startCol below zero follows the
        /// scroll offsets with anchors kept: with 1 anchored row and offset 4, page rows show rows
        /// 0, 5, 6 and so on. A value of zero or more draws consecutive rows or columns from that
        /// index with anchors ignored. The variables cols and rows hold the per-pane width and
        /// height.
        /// </summary>
        protected void DrawPage(Graphics g, Rectangle clientRectangle, Rectangle clipRectangle,
                                int startRow, int startCol)
        {
            if (null == g) throw new ArgumentNullException("g");

            int left = clientRectangle.Left;
            int top = clientRectangle.Top;
            int width = clientRectangle.Width - m_paneMargin;
            int height = clientRectangle.Height - m_paneMargin;

            // First, calculate the linked axis sizes
            int axisExtentX = null != m_linkedAxesX && m_linkedAxesX.Visible ? m_linkedAxesX.OuterExtent : 0;
            int axisExtentY = null != m_linkedAxesY && m_linkedAxesY.Visible ? m_linkedAxesY.OuterExtent : 0;
            int axisExtentY2 = null != m_linkedAxesY2 && m_linkedAxesY2.Visible ? m_linkedAxesY2.OuterExtent : 0;

            if (0 < axisExtentY)
            {
                // Have to add extra pixel for space between between left panes and axes
                left += axisExtentY + 1;
                // These subtractions match UpdatePaneSize, one margin plus each visible strip and
                // its one-pixel gap, so drawn positions agree with the pane sizes set there.
                width -= axisExtentY + 1;
            }
            if (0 < axisExtentY2)
            {
                // Have to add extra pixel for space between between left panes and axes
                width -= axisExtentY2 + 1;
            }
            if (0 < axisExtentX)
            {
                height -= axisExtentX + 1;
            }

            // Width is clamped at zero, but height is not, so a very short area can give a
            // negative pane height.
            int cols = (int)Math.Truncate((double)width / (double)m_numColsPerPage) - m_paneMargin;
            if (0 > cols) cols = 0;
            int rows = (int)Math.Truncate((double)height / (double)m_numRowsPerPage) - m_paneMargin;

            int paneTop = top;
            // Tracks the top edge below the last drawn row, which is where the linked X axes are
            // placed after the loop.
            int nextPaneTop = top; // Used for linked axes so that they are oriented correctly

            for (int r = 0; r < m_numRowsPerPage; r++)
            {
                int rowIndex = -1;
                if (0 > startRow)
                {
                    if (r < m_anchorRows)
                        rowIndex = r;
                    else
                        rowIndex = r + (m_vscrollVisible ? m_vscroll.Value : 0);
                }
                else
                {
                    rowIndex = r + startRow;
                }

                // Each linked Y axis is drawn at the client's left edge, level with its row, and
                // skipped when the row index has no axis.
                if (m_linkedAxesY != null && m_linkedAxesY.Visible)
                {
                    // Draw only to accomodate pause row anchoring
                    LinkedAxis axisY = 0 <= rowIndex && rowIndex < m_linkedAxesY.Count ? m_linkedAxesY[rowIndex] : null;
                    if (null != axisY)
                    {
                        Rectangle rect = axisY.Bounds;
                        axisY.Draw(g, new Rectangle(clientRectangle.Left, paneTop, rect.Width, rect.Height));
                    }
                }
                // Each Y2 axis is placed against the client's right edge, OuterExtent pixels in
                // from it.
                if (m_linkedAxesY2 != null && m_linkedAxesY2.Visible)
                {
                    // Draw only to accomodate pause row anchoring, fixed to the right side bounds
                    LinkedAxis axisY2 = 0 <= rowIndex && rowIndex < m_linkedAxesY2.Count ? m_linkedAxesY2[rowIndex] : null;
                    if (null != axisY2)
                    {
                        Rectangle rect = axisY2.Bounds;
                        axisY2.Draw(g, new Rectangle(clientRectangle.Right - axisY2.OuterExtent, paneTop, rect.Width, rect.Height));
                    }
                }

                int paneLeft = left;
                for (int c = 0; c < m_numColsPerPage; c++)
                {
                    int colIndex = -1;
                    if (0 > startCol)
                    {
                        if (c < m_anchorCols)
                            colIndex = c;
                        else
                            colIndex = c + (m_hscrollVisible ? m_hscroll.Value : 0);
                    }
                    else
                    {
                        colIndex = c + startCol;
                    }

                    // Indexes past the grid give no pane, so a partially filled last page draws
                    // fewer panes.
                    Pane pane = (rowIndex < m_panes.RowCount && colIndex < m_panes.ColumnCount) ?
                        m_panes[rowIndex, colIndex] : null;

                    if (null != pane)
                    {
                        // When printing, always print every pane
                        // When using drawing rect, paint then draw
                        if (m_painting)
                        {
                            // The on-screen path uses each pane's own size and the clip rectangle,
                            // while the other path forces the computed size onto every pane.
                            pane.Paint(g, paneLeft, paneTop, pane.Width, pane.Height, clipRectangle);
                            nextPaneTop = paneTop + pane.Height + 1;
                        }
                        else
                        {
                            pane.DrawTo(g, paneLeft, paneTop, cols, rows, true, false);
                            nextPaneTop = paneTop + rows + 1;
                        }
                    }
                    else
                    {
                        // Empty pane: draw only its outline when painting
                        if (m_painting)
                        {
                            using (Pen pen = new Pen(ForeColor))
                            {
                                g.DrawRectangle(pen, paneLeft, paneTop, cols, rows);
                            }
                            nextPaneTop = paneTop + rows + 1;
                        }
                    }

                    // Advances by the pane width plus the margin, adding the anchor gap after the
                    // last anchored column index, which matches the positions UpdatePaneSize
                    // assumed.
                    paneLeft += cols;
                    paneLeft += m_paneMargin;
                    if (colIndex == m_anchorCols - 1)
                    {
                        paneLeft += AnchorPaneMargin;
                    }
                }

                paneTop += rows;
                paneTop += m_paneMargin;
                // Row counterpart: the next row starts after the pane height, the margin, and the
                // anchor gap after the last anchored row.
                if (rowIndex == m_anchorRows - 1)
                {
                    paneTop += AnchorPaneMargin;
                }
            }

            // Draw linked axis X
            if (m_linkedAxesX != null && m_linkedAxesX.Visible)
            {
                // Calculate column anchoring
                int paneLeft = left;
                // Second pass along the bottom, repeating the column index rules of the pane loop.
                // Here paneLeft only advances past columns that have an axis.
                for (int c = 0; c < m_numColsPerPage; c++)
                {
                    int colIndex = -1;
                    if (0 > startCol)
                    {
                        if (c < m_anchorCols)
                            colIndex = c;
                        else
                            colIndex = c + (m_hscrollVisible ? m_hscroll.Value : 0);
                    }
                    else
                    {
                        colIndex = c + startCol;
                    }

                    LinkedAxis axisX = 0 <= colIndex && colIndex < m_linkedAxesX.Count ? m_linkedAxesX[colIndex] : null;
                    if (null != axisX)
                    {
                        Rectangle rect = axisX.Bounds;
                        axisX.Draw(g, new Rectangle(paneLeft, nextPaneTop, rect.Width, rect.Height));

                        // Must update pane left since we are in a panes loop that is possibly not complete.
                        // We could do this above, but this is easier.
                        paneLeft += cols;
                        paneLeft += m_paneMargin;
                        if (colIndex == m_anchorCols - 1)
                        {
                            paneLeft += AnchorPaneMargin;
                        }
                    }
                }
            }
        }

        public void PrintPage(Graphics g, Rectangle clientRectangle, int startRow, int startCol)
        {
            // Same as DrawPageTo with start indexes, but without re-sizing panes, so their current
            // sizes are kept.
            DrawPage(g, clientRectangle, clientRectangle, startRow, startCol);
        }

        #endregion
    }
}
