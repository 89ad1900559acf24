// Stand-in for the Infragistics UltraGrid control (view side): lays the bands out as header and row lines, builds
// the UI element tree (cells, headers, row selectors) that the parts hit-test and draw-filter, paints it, scrolls,
// and handles mouse (activation, selection, sorting by header click, column sizing and moving, expansion) and
// keyboard (key/action mappings, navigation, copy/paste) input and cell editing with a TextBox or ComboBox.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        private const int Indent = 16;
        private const int DefaultRowSelectorWidth = 18;
        private const int ResizeMargin = 3;

        /// <summary>A line of the scrolled area: a row, a group-by row or the headers of a child band.</summary>
        private sealed class Line
        {
            internal UltraGridRow Row;
            internal UltraGridBand HeaderBand;
            internal int Level;
            internal int Top;
            internal int Height;
        }

        /// <summary>Where the columns of a band are, for one indentation level.</summary>
        private sealed class BandGeometry
        {
            internal UltraGridBand Band;
            internal int Level;
            internal int ExpanderX = -1;
            internal int SelectorX;
            internal int SelectorWidth;
            internal int CellsX;
            internal List<UltraGridColumn> Columns = new List<UltraGridColumn>();
            internal List<int> X = new List<int>();
            internal List<int> Widths = new List<int>();
            internal int FixedRight;
            internal int Right;
        }

        private VScrollBar m_vScroll;
        private HScrollBar m_hScroll;
        private GridUIElement m_root;
        private RowColRegionIntersectionUIElement m_area;
        private readonly List<Line> m_lines = new List<Line>();
        private readonly Dictionary<UltraGridBand, BandGeometry> m_geometry = new Dictionary<UltraGridBand, BandGeometry>();
        private readonly Dictionary<UltraGridCell, CellUIElement> m_cellElements = new Dictionary<UltraGridCell, CellUIElement>();
        private bool m_layoutDirty = true;
        private int m_updateCount;
        private int m_verticalOffset;
        private int m_horizontalOffset;
        private int? m_pendingHorizontalOffset;
        private int m_headerHeight;
        private int m_contentHeight;
        private int m_contentWidth;
        private Rectangle m_dataRect;

        // editing
        private UltraGridCell m_editingCell;
        private Control m_editControl;
        private object m_pendingCheckValue;
        private bool m_dropDownOpen;
        private EmbeddableEditorBase m_textEditor;
        private EditorWithCombo m_comboEditor;

        // mouse
        private UltraGridCell m_anchorCell;
        private UltraGridRow m_anchorRow;
        private bool m_dragSelecting;
        private UltraGridColumn m_resizeColumn;
        private int m_resizeStartX;
        private int m_resizeStartWidth;
        private ColumnHeader m_pressedHeader;
        private Point m_pressPoint;
        private bool m_movingHeader;

        private void InitializeView()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            TabStop = true;
            BackColor = SystemColors.Window;
            m_textEditor = new EmbeddableEditorBase();
            m_comboEditor = new EditorWithCombo();
            m_vScroll = new VScrollBar { Visible = false, TabStop = false };
            m_hScroll = new HScrollBar { Visible = false, TabStop = false };
            m_vScroll.ValueChanged += delegate { if (m_vScroll.Value != m_verticalOffset) { m_verticalOffset = m_vScroll.Value; RepositionEditor(); OnLayoutChanged(); } };
            m_hScroll.ValueChanged += delegate { if (m_hScroll.Value != m_horizontalOffset) HorizontalOffset = m_hScroll.Value; };
            Controls.Add(m_vScroll);
            Controls.Add(m_hScroll);
            m_root = new GridUIElement(this);
        }

        private void DisposeView()
        {
            if (m_editControl != null) m_editControl.Dispose();
        }

        protected override Size DefaultSize { get { return new Size(300, 200); } }

        /// <summary>Root element, laid out for the current state.</summary>
        internal UIElement RootElement
        {
            get
            {
                EnsureLayout();
                return m_root;
            }
        }

        /// <summary>Horizontal scroll position in pixels.</summary>
        internal int HorizontalOffset
        {
            get { return m_horizontalOffset; }
            set
            {
                EnsureLayout();
                int max = Math.Max(0, m_contentWidth - m_dataRect.Width);
                value = Math.Max(0, Math.Min(value, max));
                if (value == m_horizontalOffset || m_pendingHorizontalOffset == value) return;
                // A handler scrolling another grid that scrolls this one back meets the pending value and stops.
                int? outer = m_pendingHorizontalOffset;
                m_pendingHorizontalOffset = value;
                try
                {
                    BeforeColRegionScrollEventArgs e = new BeforeColRegionScrollEventArgs(new ColScrollRegion(this, value), m_colScrollRegion);
                    OnBeforeColRegionScroll(e);
                    if (e.Cancel) { if (m_hScroll.Visible) m_hScroll.Value = Math.Min(m_horizontalOffset, m_hScroll.Maximum); return; }
                }
                finally
                {
                    m_pendingHorizontalOffset = outer;
                }
                m_horizontalOffset = value;
                if (m_hScroll.Visible && m_hScroll.Value != value) m_hScroll.Value = Math.Min(value, m_hScroll.Maximum);
                RepositionEditor();
                OnLayoutChanged();
            }
        }

        /// <summary>Something that changes the layout changed: lay out and paint again (unless updates are held). A change
        /// made on another thread (a command's worker changing the bound rows) is invalidated on the grid's own thread: Windows
        /// lets any thread invalidate a window, WinForms under Mono does not.</summary>
        internal void OnLayoutChanged()
        {
            m_layoutDirty = true;
            if (m_updateCount == 0 && IsHandleCreated)
            {
                if (InvokeRequired) BeginInvoke(new MethodInvoker(Invalidate));
                else Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            m_layoutDirty = true;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnLayoutChanged();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            OnLayoutChanged();
        }

        // ------------------------------------------------------------------ layout

        private bool ShowsChildBands { get { return m_layout.ViewStyle != ViewStyle.SingleBand; } }

        private bool IsBandShown(UltraGridBand band)
        {
            if (band.Hidden) return false;
            if (band.ParentBand != null && !ShowsChildBands) return false;
            return band.ParentBand == null || IsBandShown(band.ParentBand);
        }

        private List<UltraGridBand> ShownChildBands(UltraGridBand band)
        {
            List<UltraGridBand> result = new List<UltraGridBand>();
            if (!ShowsChildBands) return result;
            foreach (UltraGridBand b in ChildBandsOf(band)) if (!b.Hidden) result.Add(b);
            return result;
        }

        private bool ShowsRowSelectors(UltraGridBand band)
        {
            DefaultableBoolean rs = band.HasOverride ? band.Override.RowSelectors : DefaultableBoolean.Default;
            if (rs == DefaultableBoolean.Default) rs = m_layout.Override.RowSelectors;
            return rs != DefaultableBoolean.False;
        }

        private int RowSelectorWidthOf(UltraGridBand band)
        {
            if (!ShowsRowSelectors(band)) return 0;
            int w = band.HasOverride ? band.Override.RowSelectorWidth : 0;
            if (w <= 0) w = m_layout.Override.RowSelectorWidth;
            return w > 0 ? w : DefaultRowSelectorWidth;
        }

        private int HeaderAreaHeight(UltraGridBand band)
        {
            int h = 0;
            if (band.HeaderVisible) h += band.HeaderLineHeight(band.Header);
            if (band.ShowsGroupHeaders) h += band.HeaderLineHeight(null);
            h += HeaderLineHeightOfColumns(band);
            return h;
        }

        private int HeaderLineHeightOfColumns(UltraGridBand band)
        {
            int h = band.ColumnHeaderLineHeight;
            if (ResolveWrapHeaderText(band))
            {
                // Room for the caption that needs most lines.
                BandGeometry geo;
                if (m_geometry.TryGetValue(band, out geo))
                {
                    for (int i = 0; i < geo.Columns.Count; i++)
                    {
                        Size size = TextRenderer.MeasureText(geo.Columns[i].Header.Caption ?? string.Empty, Font,
                            new Size(Math.Max(geo.Widths[i] - 6, 10), int.MaxValue), TextFormatFlags.WordBreak);
                        h = Math.Max(h, size.Height + 6);
                    }
                }
            }
            return h;
        }

        private bool ResolveWrapHeaderText(UltraGridBand band)
        {
            DefaultableBoolean wrap = band.HasOverride ? band.Override.WrapHeaderText : DefaultableBoolean.Default;
            if (wrap == DefaultableBoolean.Default) wrap = m_layout.Override.WrapHeaderText;
            return wrap == DefaultableBoolean.True;
        }

        private BandGeometry Geometry(UltraGridBand band, int level)
        {
            BandGeometry geo;
            if (m_geometry.TryGetValue(band, out geo)) return geo;
            geo = new BandGeometry { Band = band, Level = level };
            // Child rows start one indent right of their parent band's row selector.
            int x = band.ParentBand == null ? 0 : Geometry(band.ParentBand, level - 1).SelectorX + Indent;
            if (ShownChildBands(band).Count > 0)
            {
                geo.ExpanderX = x;
                x += Indent;
            }
            else if (band.ParentBand == null && GroupByEntries(band).Count > 0)
            {
                x += Indent * GroupByEntries(band).Count;
            }
            geo.SelectorX = x;
            geo.SelectorWidth = RowSelectorWidthOf(band);
            x += geo.SelectorWidth;
            geo.CellsX = x;
            List<UltraGridColumn> shown = band.DisplayedColumns;
            List<int> widths = shown.Select(c => c.Width).ToList();
            if (level == 0 && m_layout.AutoFitStyle != AutoFitStyle.None && shown.Count > 0)
            {
                int available = ClientSize.Width - (m_vScroll.Visible ? m_vScroll.Width : 0) - x - 2;
                int total = widths.Sum();
                if (available > 20 && total > 0)
                {
                    if (m_layout.AutoFitStyle == AutoFitStyle.ResizeAllColumns)
                    {
                        double scale = available / (double)total;
                        int used = 0;
                        for (int i = 0; i < widths.Count; i++)
                        {
                            widths[i] = i == widths.Count - 1 ? available - used : Math.Max(4, (int)(widths[i] * scale));
                            used += widths[i];
                        }
                    }
                    else if (total < available)
                    {
                        widths[widths.Count - 1] += available - total;
                    }
                }
            }
            geo.FixedRight = x;
            for (int i = 0; i < shown.Count; i++)
            {
                geo.Columns.Add(shown[i]);
                geo.X.Add(x);
                geo.Widths.Add(widths[i]);
                x += widths[i];
                if (band.IsFixed(shown[i])) geo.FixedRight = x;
            }
            geo.Right = x;
            m_geometry[band] = geo;
            return geo;
        }

        /// <summary>Screen x of a column (scrolled unless fixed).</summary>
        private int ColumnScreenX(BandGeometry geo, int index)
        {
            int x = geo.X[index];
            return geo.Band.IsFixed(geo.Columns[index]) ? x : x - m_horizontalOffset;
        }

        private void EnsureLayout()
        {
            if (!m_layoutDirty) return;
            // Laid out on the grid's own thread only: its scroll bars are windows, and WinForms and GDI+ under Mono are not
            // safe to use from a command's worker changing the bound rows (a worker's layout moved a scroll bar's window
            // while the window thread painted, and the program hung or its fonts failed).
            if (InvokeRequired && IsHandleCreated) { BeginInvoke(new MethodInvoker(Invalidate)); return; }
            m_layoutDirty = false;
            if (m_newRows.Count > 0 && !IsHandleCreated) RaiseInitializeRows();
            m_geometry.Clear();
            m_cellElements.Clear();
            m_lines.Clear();

            UltraGridBand root = m_layout.Bands.Count > 0 ? m_layout.Bands[0] : null;
            Size client = ClientSize;
            bool noScrollbars = m_layout.Scrollbars == Scrollbars.None;

            // Lines of the scrolled area.
            int top = 0;
            if (root != null && !root.Hidden)
            {
                Geometry(root, 0);
                if (AllowsAddNew(root))
                {
                    // The template row on top: typing into it adds a new item to the list.
                    UltraGridRow addRow = AddRow(root);
                    m_lines.Add(new Line { Row = addRow, Level = 0, Top = top, Height = root.RowHeight });
                    top += root.RowHeight;
                }
                top = AddLines(m_rows, 0, top);
            }
            m_contentHeight = top;
            m_headerHeight = root != null && !root.Hidden && root.DisplayedColumns.Count > 0 ? HeaderAreaHeight(root) : 0;
            int widest = 0;
            foreach (BandGeometry g in m_geometry.Values) widest = Math.Max(widest, g.Right);
            m_contentWidth = widest;

            // Scroll bars.
            int captionHeight = CaptionHeight;
            bool needV = !noScrollbars && m_headerHeight + captionHeight + m_contentHeight > client.Height;
            bool needH = !noScrollbars && m_contentWidth > client.Width - (needV ? SystemInformation.VerticalScrollBarWidth : 0);
            if (needH && !needV) needV = !noScrollbars && m_headerHeight + captionHeight + m_contentHeight > client.Height - SystemInformation.HorizontalScrollBarHeight;
            int dataWidth = client.Width - (needV ? SystemInformation.VerticalScrollBarWidth : 0);
            int dataHeight = client.Height - (needH ? SystemInformation.HorizontalScrollBarHeight : 0);
            m_dataRect = new Rectangle(0, captionHeight, Math.Max(dataWidth, 0), Math.Max(dataHeight - captionHeight, 0));
            if (root != null && m_layout.AutoFitStyle != AutoFitStyle.None && needV != m_vScroll.Visible)
            {
                m_vScroll.Visible = needV;
                m_layoutDirty = true;
                EnsureLayout();
                return;
            }
            int viewHeight = Math.Max(0, m_dataRect.Height - m_headerHeight);
            int maxV = Math.Max(0, m_contentHeight - viewHeight);
            m_verticalOffset = Math.Max(0, Math.Min(m_verticalOffset, maxV));
            int maxH = Math.Max(0, m_contentWidth - m_dataRect.Width);
            m_horizontalOffset = Math.Max(0, Math.Min(m_horizontalOffset, maxH));
            SetScrollBar(m_vScroll, needV, new Rectangle(dataWidth, 0, SystemInformation.VerticalScrollBarWidth, dataHeight),
                m_contentHeight, viewHeight, m_verticalOffset, root != null ? root.RowHeight : 20);
            SetScrollBar(m_hScroll, needH, new Rectangle(0, dataHeight, dataWidth, SystemInformation.HorizontalScrollBarHeight),
                m_contentWidth, m_dataRect.Width, m_horizontalOffset, 20);

            BuildElements(root);
        }

        private int CaptionHeight
        {
            get { return m_layout.CaptionVisible != DefaultableBoolean.False && !string.IsNullOrEmpty(Text) ? Font.Height + 8 : 0; }
        }

        private UltraGridRow m_addRow;

        private bool AllowsAddNew(UltraGridBand band)
        {
            AllowAddNew allow = band.HasOverride ? band.Override.AllowAddNew : AllowAddNew.Default;
            if (allow == AllowAddNew.Default) allow = m_layout.Override.AllowAddNew;
            IBindingList list = m_list as IBindingList;
            return (allow == AllowAddNew.FixedAddRowOnTop || allow == AllowAddNew.Yes) && list != null && list.AllowNew;
        }

        /// <summary>The template row of the root band (no list item; its cells hold what is typed until it is added).</summary>
        private UltraGridRow AddRow(UltraGridBand band)
        {
            if (m_addRow == null || m_addRow.Band != band) m_addRow = new UltraGridRow(this, band, null);
            return m_addRow;
        }

        internal bool IsAddRow(UltraGridRow row) { return row != null && row == m_addRow; }

        /// <summary>A value was written to the template row: a new item is added to the list with the template's values.</summary>
        private void CommitAddRow()
        {
            UltraGridRow template = m_addRow;
            IBindingList list = m_list as IBindingList;
            if (template == null || list == null || !list.AllowNew) return;
            m_addRow = null;
            object item = list.AddNew();
            foreach (UltraGridColumn column in template.Band.Columns)
            {
                object value = template.Cells[column].RawValue;
                if (value == DBNull.Value || !column.IsBound || column.PropertyDescriptor.IsReadOnly) continue;
                column.PropertyDescriptor.SetValue(item, value);
            }
            IEditableObject editable = item as IEditableObject;
            if (editable != null) editable.EndEdit();
            ICancelAddNew cancelAdd = list as ICancelAddNew;
            if (cancelAdd != null) cancelAdd.EndNew(list.IndexOf(item));
            m_rowsVersion++;
            OnLayoutChanged();
        }

        private static void SetScrollBar(ScrollBar bar, bool visible, Rectangle bounds, int content, int view, int value, int smallChange)
        {
            bar.Visible = visible;
            if (!visible) return;
            bar.Bounds = bounds;
            bar.Minimum = 0;
            bar.LargeChange = Math.Max(1, view);
            bar.SmallChange = Math.Max(1, smallChange);
            bar.Maximum = Math.Max(0, content - 1);
            bar.Value = Math.Max(0, Math.Min(value, Math.Max(0, content - bar.LargeChange)));
        }

        private int AddLines(RowsCollection rows, int level, int top)
        {
            foreach (UltraGridRow row in rows.Snapshot())
            {
                if (!row.IsShown) continue;
                UltraGridGroupByRow group = row as UltraGridGroupByRow;
                if (group != null)
                {
                    int h = row.Band.RowHeight + 2;
                    m_lines.Add(new Line { Row = row, Level = level, Top = top, Height = h });
                    top += h;
                    if (group.Expanded) top = AddLines(group.Rows, level + 1, top);
                    continue;
                }
                Geometry(row.Band, row.Band.Level);
                int height = row.Band.RowHeight;
                m_lines.Add(new Line { Row = row, Level = row.Band.Level, Top = top, Height = height });
                top += height;
                if (!row.Expanded) continue;
                foreach (UltraGridBand child in ShownChildBands(row.Band))
                {
                    RowsCollection childRows = row.ChildBands[child].Rows;
                    if (childRows.VisibleRowCount == 0) continue;
                    Geometry(child, child.Level);
                    int hh = HeaderAreaHeight(child);
                    m_lines.Add(new Line { HeaderBand = child, Level = child.Level, Top = top, Height = hh });
                    top += hh;
                    top = AddLines(childRows, child.Level, top);
                }
            }
            return top;
        }

        // ------------------------------------------------------------------ elements

        private void BuildElements(UltraGridBand root)
        {
            m_root.ClearChildElements();
            m_root.Rect = new Rectangle(Point.Empty, ClientSize);
            m_root.DrawAppearance = new AppearanceData { BackColor = ResolveAreaBackColor() };
            m_root.BorderStyle = m_layout.BorderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : m_layout.BorderStyle;
            if (CaptionHeight > 0)
            {
                TextUIElement caption = new TextUIElement(m_root, Text);
                caption.Rect = new Rectangle(0, 0, m_dataRect.Width, CaptionHeight);
                caption.DrawAppearance = new AppearanceData { BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextHAlign = HAlign.Center };
            }
            m_area = new RowColRegionIntersectionUIElement(m_root);
            m_area.Rect = m_dataRect;
            if (m_creationFilter != null && m_creationFilter.BeforeCreateChildElements(m_area)) return;

            int linesTop = m_dataRect.Top + m_headerHeight;
            Rectangle linesClip = new Rectangle(m_dataRect.Left, linesTop, m_dataRect.Width, Math.Max(0, m_dataRect.Bottom - linesTop));
            foreach (Line line in m_lines)
            {
                int y = linesTop + line.Top - m_verticalOffset;
                if (y + line.Height <= linesTop || y >= m_dataRect.Bottom) continue;
                if (line.HeaderBand != null) AddHeaderElements(line.HeaderBand, y, linesClip);
                else if (line.Row is UltraGridGroupByRow) AddGroupByRowElement((UltraGridGroupByRow)line.Row, line.Level, y, line.Height, linesClip);
                else AddRowElements(line.Row, y, line.Height, linesClip);
            }
            if (root != null && m_headerHeight > 0)
            {
                AddHeaderElements(root, m_dataRect.Top, new Rectangle(m_dataRect.Left, m_dataRect.Top, m_dataRect.Width, m_headerHeight));
            }
            if (m_creationFilter != null) CallCreationFilter(m_area);
        }

        private void CallCreationFilter(UIElement element)
        {
            foreach (UIElement child in element.ChildElements) if (child.ChildElements.Count > 0) CallCreationFilter(child);
            m_creationFilter.AfterCreateChildElements(element);
        }

        private Color ResolveAreaBackColor()
        {
            Appearance a = m_layout.AppearanceOrNull;
            if (a != null && !a.BackColor.IsEmpty) return a.BackColor;
            return BackColor;
        }

        private void AddHeaderElements(UltraGridBand band, int y, Rectangle clip)
        {
            BandGeometry geo = Geometry(band, band.Level);
            int height = HeaderAreaHeight(band);
            int colHeaderHeight = HeaderLineHeightOfColumns(band);
            int lineY = y;
            bool wrap = ResolveWrapHeaderText(band);
            if (geo.SelectorWidth > 0)
            {
                RowSelectorHeaderUIElement rsh = new RowSelectorHeaderUIElement(m_area);
                rsh.Rect = new Rectangle(geo.SelectorX, y, geo.SelectorWidth, height);
                rsh.ClipRect = clip;
                AppearanceData data = new AppearanceData();
                band.Header.ResolveAppearance(ref data);
                rsh.DrawAppearance = data;
                rsh.BorderStyle = UIElementBorderStyle.Raised;
            }
            int scrolledLeft = Math.Max(geo.FixedRight, geo.CellsX);
            Rectangle scrolledClip = Rectangle.Intersect(clip, new Rectangle(scrolledLeft, clip.Top, Math.Max(0, clip.Right - scrolledLeft), clip.Height));
            if (band.HeaderVisible)
            {
                int h = band.HeaderLineHeight(band.Header);
                AddHeader(band.Header, new Rectangle(geo.CellsX - m_horizontalOffset, lineY, geo.Right - geo.CellsX, h), clip, false);
                lineY += h;
            }
            if (band.ShowsGroupHeaders)
            {
                int h = band.HeaderLineHeight(null);
                int i = 0;
                while (i < geo.Columns.Count)
                {
                    UltraGridGroup group = geo.Columns[i].Group;
                    int start = i;
                    int width = 0;
                    while (i < geo.Columns.Count && geo.Columns[i].Group == group) { width += geo.Widths[i]; i++; }
                    if (group == null) continue;
                    bool isFixed = band.IsFixed(geo.Columns[start]);
                    AddHeader(group.Header, new Rectangle(ColumnScreenX(geo, start), lineY, width, h), isFixed ? clip : scrolledClip, false);
                }
                lineY += h;
            }
            for (int i = 0; i < geo.Columns.Count; i++)
            {
                UltraGridColumn c = geo.Columns[i];
                bool isFixed = band.IsFixed(c);
                HeaderUIElement he = AddHeader(c.Header, new Rectangle(ColumnScreenX(geo, i), lineY, geo.Widths[i], colHeaderHeight), isFixed ? clip : scrolledClip, wrap);
                he.SortIndicator = c.SortIndicator;
            }
        }

        private HeaderUIElement AddHeader(HeaderBase header, Rectangle rect, Rectangle clip, bool wrap)
        {
            HeaderUIElement he = new HeaderUIElement(m_area, header);
            he.Rect = rect;
            he.ClipRect = clip;
            AppearanceData data = new AppearanceData();
            if (header.Selected && !m_printing) { data.BackColor = SystemColors.Highlight; data.ForeColor = SystemColors.HighlightText; }
            header.ResolveAppearance(ref data);
            if (data.TextHAlign == HAlign.Default) data.TextHAlign = HAlign.Left;
            he.DrawAppearance = data;
            UltraGridBand band = header.Band;
            UIElementBorderStyle border = band != null && band.HasOverride ? band.Override.BorderStyleHeader : UIElementBorderStyle.Default;
            if (border == UIElementBorderStyle.Default) border = m_layout.Override.BorderStyleHeader;
            he.BorderStyle = border == UIElementBorderStyle.Default ? UIElementBorderStyle.Raised : border;
            Rectangle textRect = Rectangle.Inflate(rect, -3, -1);
            object imageObject = header.HasAppearance ? header.Appearance.Image : null;
            Image image = Appearance.ResolveImage(imageObject, null);
            if (image != null)
            {
                ImageUIElement ie = new ImageUIElement(he, image);
                int size = Math.Min(image.Height, rect.Height - 2);
                int ix = data.ImageHAlign == HAlign.Center ? rect.Left + (rect.Width - size) / 2 : rect.Left + 2;
                ie.Rect = new Rectangle(ix, rect.Top + (rect.Height - size) / 2, Math.Min(image.Width, rect.Width - 2), size);
                if (data.ImageHAlign != HAlign.Center) { textRect.X += ie.Rect.Width + 2; textRect.Width -= ie.Rect.Width + 2; }
            }
            TextUIElement text = new TextUIElement(he, header.Caption);
            text.Rect = new Rectangle(textRect.X, textRect.Y, Math.Max(0, textRect.Width - (header is ColumnHeader ? 10 : 0)), textRect.Height);
            text.Wrap = wrap || header is GroupHeader;
            return he;
        }

        private void AddGroupByRowElement(UltraGridGroupByRow row, int level, int y, int height, Rectangle clip)
        {
            GroupByRowUIElement ge = new GroupByRowUIElement(m_area, row);
            int x = level * Indent;
            ge.Rect = new Rectangle(x - m_horizontalOffset, y, Math.Max(m_contentWidth, m_dataRect.Width) - x, height);
            ge.ClipRect = clip;
            AppearanceData data = new AppearanceData();
            if (!m_printing && (row.Selected || row == m_activeRow)) { data.BackColor = SystemColors.Highlight; data.ForeColor = SystemColors.HighlightText; }
            data.MergeFrom(row.Band.HasOverride ? row.Band.Override.GroupByRowAppearanceOrNull : null);
            data.MergeFrom(m_layout.Override.GroupByRowAppearanceOrNull);
            if (data.BackColor.IsEmpty) data.BackColor = SystemColors.Control;
            if (data.ForeColor.IsEmpty) data.ForeColor = SystemColors.ControlText;
            ge.DrawAppearance = data;
            ge.BorderStyle = UIElementBorderStyle.Solid;
            ge.BorderSides = Border3DSide.Bottom;
            bool expandable = ResolveGroupByExpansionStyle(row.Band) != GroupByRowExpansionStyle.Disabled;
            int textX = ge.Rect.Left + 2;
            if (expandable)
            {
                ExpansionIndicatorUIElement ei = new ExpansionIndicatorUIElement(ge, row);
                ei.Rect = new Rectangle(ge.Rect.Left, y, Indent, height);
                textX += Indent;
            }
            TextUIElement text = new TextUIElement(ge, row.Description);
            text.Rect = new Rectangle(textX, y, Math.Max(0, m_dataRect.Width - textX), height);
        }

        private GroupByRowExpansionStyle ResolveGroupByExpansionStyle(UltraGridBand band)
        {
            GroupByRowExpansionStyle style = band.HasOverride ? band.Override.GroupByRowExpansionStyle : GroupByRowExpansionStyle.Default;
            if (style == GroupByRowExpansionStyle.Default) style = m_layout.Override.GroupByRowExpansionStyle;
            return style;
        }

        private void AddRowElements(UltraGridRow row, int y, int height, Rectangle clip)
        {
            UltraGridBand band = row.Band;
            BandGeometry geo = Geometry(band, band.Level);
            RowUIElement re = new RowUIElement(m_area, row);
            re.Rect = new Rectangle(0, y, Math.Max(m_dataRect.Width, geo.Right), height);
            re.ClipRect = clip;
            if (geo.ExpanderX >= 0 && !m_printing && row.HasChild(true))
            {
                ExpansionIndicatorUIElement ei = new ExpansionIndicatorUIElement(re, row);
                ei.Rect = new Rectangle(geo.ExpanderX, y, Indent, height);
            }
            if (geo.SelectorWidth > 0)
            {
                RowSelectorUIElement rs = new RowSelectorUIElement(re, row);
                rs.Rect = new Rectangle(geo.SelectorX, y, geo.SelectorWidth, height);
                rs.IsActive = row == m_activeRow && !m_printing;
                AppearanceData data = new AppearanceData();
                if (row.Selected && !m_printing) { data.BackColor = SystemColors.Highlight; data.ForeColor = SystemColors.HighlightText; }
                else { data.BackColor = SystemColors.Control; data.ForeColor = SystemColors.ControlText; }
                rs.DrawAppearance = data;
                rs.BorderStyle = UIElementBorderStyle.Raised;
                string number = RowNumberText(row);
                if (number != null)
                {
                    TextUIElement t = new TextUIElement(rs, number);
                    t.Rect = rs.Rect;
                    data.TextHAlign = HAlign.Center;
                }
            }
            int scrolledLeft = Math.Max(geo.FixedRight, geo.CellsX);
            Rectangle scrolledClip = Rectangle.Intersect(clip, new Rectangle(scrolledLeft, clip.Top, Math.Max(0, clip.Right - scrolledLeft), clip.Height));
            for (int i = 0; i < geo.Columns.Count; i++)
            {
                UltraGridColumn column = geo.Columns[i];
                UltraGridCell cell = row.Cells[column];
                CellUIElement ce = new CellUIElement(re, cell);
                ce.Rect = new Rectangle(ColumnScreenX(geo, i), y, geo.Widths[i], height);
                if (!band.IsFixed(column)) ce.ClipRect = scrolledClip;
                ce.DrawAppearance = ResolveCellAppearance(cell);
                ce.BorderStyle = ResolveCellBorderStyle(band);
                ce.BorderSides = Border3DSide.Right | Border3DSide.Bottom;
                ce.Focused = cell == m_activeCell && Focused && m_editingCell != cell && !m_printing;
                m_cellElements[cell] = ce;
                if (cell.Hidden || m_editingCell == cell && m_editControl != null) continue;
                AddCellContent(ce, cell);
            }
        }

        private string RowNumberText(UltraGridRow row)
        {
            RowSelectorNumberStyle style = row.Band.HasOverride ? row.Band.Override.RowSelectorNumberStyle : RowSelectorNumberStyle.Default;
            if (style == RowSelectorNumberStyle.Default) style = m_layout.Override.RowSelectorNumberStyle;
            switch (style)
            {
                case RowSelectorNumberStyle.RowIndex: return (row.Index + 1).ToString(CultureInfo.CurrentCulture);
                case RowSelectorNumberStyle.VisibleIndex: return (row.VisibleIndex + 1).ToString(CultureInfo.CurrentCulture);
                case RowSelectorNumberStyle.ListIndex:
                    IList list = GetList(row.Band, row.ParentRow is UltraGridGroupByRow ? null : row.ParentRow);
                    return list != null ? (list.IndexOf(row.ListObject) + 1).ToString(CultureInfo.CurrentCulture) : null;
            }
            return null;
        }

        private UIElementBorderStyle ResolveCellBorderStyle(UltraGridBand band)
        {
            UIElementBorderStyle border = band.HasOverride ? band.Override.BorderStyleCell : UIElementBorderStyle.Default;
            if (border == UIElementBorderStyle.Default) border = m_layout.Override.BorderStyleCell;
            if (border == UIElementBorderStyle.Default) border = band.HasOverride ? band.Override.BorderStyleRow : UIElementBorderStyle.Default;
            if (border == UIElementBorderStyle.Default) border = m_layout.Override.BorderStyleRow;
            return border == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : border;
        }

        private AppearanceData ResolveCellAppearance(UltraGridCell cell)
        {
            UltraGridBand band = cell.Band;
            UltraGridRow row = cell.Row;
            AppearanceData data = new AppearanceData();
            if (cell == m_activeCell && !m_printing)
            {
                data.MergeFrom(band.HasOverride ? band.Override.ActiveCellAppearanceOrNull : null);
                data.MergeFrom(m_layout.Override.ActiveCellAppearanceOrNull);
            }
            if (!m_printing && (cell.Selected || row.Selected || cell.Column.Header.Selected))
            {
                if (data.BackColor.IsEmpty) data.BackColor = SystemColors.Highlight;
                if (data.ForeColor.IsEmpty) data.ForeColor = SystemColors.HighlightText;
            }
            data.MergeFrom(cell.Column.CellAppearanceOrNull);
            if (cell.Column.Group != null) data.MergeFrom(cell.Column.Group.CellAppearanceOrNull);
            data.MergeFrom(band.HasOverride ? band.Override.CellAppearanceOrNull : null);
            data.MergeFrom(m_layout.Override.CellAppearanceOrNull);
            if (row == m_activeRow && !m_printing)
            {
                data.MergeFrom(band.HasOverride ? band.Override.ActiveRowAppearanceOrNull : null);
                data.MergeFrom(m_layout.Override.ActiveRowAppearanceOrNull);
            }
            if (IsAddRow(row)) data.MergeFrom(m_layout.Override.TemplateAddRowAppearance);
            data.MergeFrom(band.HasOverride ? band.Override.RowAppearanceOrNull : null);
            data.MergeFrom(m_layout.Override.RowAppearanceOrNull);
            if (row.IsFilteredOut && !HidesFilteredRows(band) && data.ForeColor.IsEmpty) data.ForeColor = SystemColors.GrayText;
            if (data.BackColor.IsEmpty) data.BackColor = SystemColors.Window;
            if (data.ForeColor.IsEmpty) data.ForeColor = SystemColors.WindowText;
            if (data.BorderColor.IsEmpty) data.BorderColor = Color.FromArgb(208, 208, 208);
            if (data.TextHAlign == HAlign.Default && IsNumericType(cell.Column.DataType) && cell.Column.ValueList == null) data.TextHAlign = HAlign.Right;
            return data;
        }

        private static bool IsNumericType(Type t)
        {
            return t == typeof(int) || t == typeof(double) || t == typeof(float) || t == typeof(decimal) || t == typeof(long) ||
                t == typeof(short) || t == typeof(byte) || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort);
        }

        private void AddCellContent(CellUIElement ce, UltraGridCell cell)
        {
            Rectangle r = ce.Rect;
            int padding = cell.Band.ResolveCellPadding();
            Rectangle inner = Rectangle.Inflate(r, -(1 + padding), -padding);
            UltraGridColumn column = cell.Column;
            object value = cell == m_editingCell && m_pendingCheckValue != null ? m_pendingCheckValue : cell.RawValue;
            if (column.IsCheckBox)
            {
                CheckIndicatorUIElement check = new CheckIndicatorUIElement(ce);
                int size = Math.Min(13, Math.Min(inner.Width, inner.Height));
                check.Rect = new Rectangle(inner.Left + (inner.Width - size) / 2, inner.Top + (inner.Height - size) / 2, size, size);
                check.CheckState = value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked) : CheckState.Indeterminate;
                if (value == null || value == DBNull.Value) check.CheckState = CheckState.Unchecked;
                return;
            }
            Image image = value as Image;
            HAlign imageAlign = ce.DrawAppearance.ImageHAlign;
            if (image == null)
            {
                ValueList vl = column.ValueList as ValueList;
                ValueListItem item = vl != null ? vl.FindByDataValue(value) : null;
                object img = item != null && item.Appearance.Image != null ? item.Appearance.Image : ce.DrawAppearance.Image;
                image = Appearance.ResolveImage(img, null);
                if (item != null && item.Appearance.Image != null) imageAlign = item.Appearance.ImageHAlign;
            }
            else imageAlign = HAlign.Center;
            if (image != null)
            {
                ImageUIElement ie = new ImageUIElement(ce, image);
                int h = Math.Min(image.Height, inner.Height);
                int w = Math.Min(image.Width, inner.Width);
                int x = imageAlign == HAlign.Center ? inner.Left + (inner.Width - w) / 2 : imageAlign == HAlign.Right ? inner.Right - w : inner.Left;
                ie.Rect = new Rectangle(x, inner.Top + (inner.Height - h) / 2, w, h);
                if (column.IsImage || value is Image) return;
                if (imageAlign != HAlign.Center) { inner.X += w + 2; inner.Width -= w + 2; }
            }
            if (column.Style == ColumnStyle.EditButton)
            {
                CellButtonUIElement button = new CellButtonUIElement(ce, cell);
                int bw = Math.Min(18, inner.Width / 2);
                button.Rect = new Rectangle(r.Right - bw - 1, r.Top + 1, bw, r.Height - 2);
                inner.Width -= bw;
            }
            EmbeddableUIElementBase text = new EmbeddableUIElementBase(ce, m_editorOwner, GetEditor(cell), cell);
            text.Rect = inner;
        }

        /// <summary>The "..." button of an EditButton cell.</summary>
        private sealed class CellButtonUIElement : UIElement
        {
            internal CellButtonUIElement(UIElement parent, UltraGridCell cell) : base(parent) { Cell = cell; }
            internal UltraGridCell Cell { get; private set; }
            internal override bool IsTransparent { get { return true; } }

            internal override void DrawForeground(ref UIElementDrawParams p)
            {
                ControlPaint.DrawButton(p.Graphics, Rect, ButtonState.Normal);
                TextRenderer.DrawText(p.Graphics, "...", Control.Font, Rect, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        /// <summary>The element last laid out for <paramref name="cell"/>, or null.</summary>
        internal UIElement FindCellElement(UltraGridCell cell)
        {
            EnsureLayout();
            CellUIElement ce;
            return m_cellElements.TryGetValue(cell, out ce) ? ce : null;
        }

        // ------------------------------------------------------------------ painting

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureLayout();
            e.Graphics.Clear(ResolveAreaBackColor());
            m_root.Draw(e.Graphics, m_drawFilter, null, Color.Empty);
            base.OnPaint(e);
        }

        // ------------------------------------------------------------------ scrolling

        private Line LineOf(UltraGridRow row)
        {
            EnsureLayout();
            return m_lines.Find(l => l.Row == row);
        }

        internal void ScrollRowIntoView(UltraGridRow row)
        {
            for (UltraGridRow p = row.ParentRow; p != null; p = p.ParentRow)
            {
                if (!p.Expanded) { p.m_expanded = true; m_layoutDirty = true; }
            }
            Line line = LineOf(row);
            if (line == null) return;
            int viewHeight = Math.Max(0, m_dataRect.Height - m_headerHeight);
            int offset = m_verticalOffset;
            if (line.Top < offset) offset = line.Top;
            else if (line.Top + line.Height > offset + viewHeight) offset = line.Top + line.Height - viewHeight;
            if (offset != m_verticalOffset)
            {
                m_verticalOffset = offset;
                OnLayoutChanged();
            }
        }

        internal void ScrollCellIntoView(UltraGridCell cell)
        {
            ScrollRowIntoView(cell.Row);
            ScrollColumnIntoView(cell.Column);
        }

        internal void ScrollColumnIntoView(UltraGridColumn column)
        {
            if (column == null || column.Band == null) return;
            EnsureLayout();
            BandGeometry geo;
            if (!m_geometry.TryGetValue(column.Band, out geo)) return;
            int index = geo.Columns.IndexOf(column);
            if (index < 0 || column.Band.IsFixed(column)) return;
            int left = geo.X[index] - Math.Max(geo.FixedRight, geo.CellsX);
            int right = geo.X[index] + geo.Widths[index];
            int offset = m_horizontalOffset;
            if (left < offset) offset = left;
            else if (right > offset + m_dataRect.Width) offset = right - m_dataRect.Width;
            if (offset != m_horizontalOffset) HorizontalOffset = offset;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!m_vScroll.Visible) return;
            int step = (m_layout.Bands.Count > 0 ? m_layout.Bands[0].RowHeight : 20) * 3;
            int value = m_vScroll.Value - Math.Sign(e.Delta) * step;
            value = Math.Max(0, Math.Min(value, m_vScroll.Maximum - m_vScroll.LargeChange + 1));
            m_vScroll.Value = Math.Max(0, value);
        }

        // ------------------------------------------------------------------ mouse

        private static SpecialKeys CurrentSpecialKeys()
        {
            SpecialKeys keys = SpecialKeys.None;
            if ((ModifierKeys & Keys.Shift) != 0) keys |= SpecialKeys.Shift;
            if ((ModifierKeys & Keys.Control) != 0) keys |= SpecialKeys.Ctrl;
            if ((ModifierKeys & Keys.Alt) != 0) keys |= SpecialKeys.Alt;
            return keys;
        }

        private T ElementAt<T>(Point p) where T : UIElement
        {
            UIElement e = RootElement.ElementFromPoint(p);
            return e != null ? e.GetAncestor(typeof(T)) as T : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            if (e.Button == MouseButtons.Left) HandleLeftDown(e);
            base.OnMouseDown(e);
        }

        private void HandleLeftDown(MouseEventArgs e)
        {
            UIElement hit = RootElement.ElementFromPoint(e.Location);
            if (hit == null) return;
            m_pressPoint = e.Location;

            HeaderUIElement he = hit.GetAncestor(typeof(HeaderUIElement)) as HeaderUIElement;
            if (he != null)
            {
                ColumnHeader ch = he.Header as ColumnHeader;
                if (ch != null && CanResize(ch) && e.X >= he.Rect.Right - ResizeMargin)
                {
                    m_resizeColumn = ch.Column;
                    m_resizeStartX = e.X;
                    m_resizeStartWidth = ch.Column.Width;
                    return;
                }
                ExitEditModeCore(false, false);
                m_pressedHeader = ch;
                m_movingHeader = false;
                return;
            }

            ExpansionIndicatorUIElement ei = hit.GetAncestor(typeof(ExpansionIndicatorUIElement)) as ExpansionIndicatorUIElement;
            if (ei != null)
            {
                ExitEditModeCore(false, false);
                ei.Row.Expanded = !ei.Row.Expanded;
                return;
            }

            GroupByRowUIElement ge = hit.GetAncestor(typeof(GroupByRowUIElement)) as GroupByRowUIElement;
            if (ge != null)
            {
                ActiveRow = ge.Row;
                if (m_activeRow == ge.Row) SelectRowsByClick(ge.Row);
                return;
            }

            RowSelectorUIElement rs = hit.GetAncestor(typeof(RowSelectorUIElement)) as RowSelectorUIElement;
            if (rs != null)
            {
                if (m_activeCell != null && !SetActiveCell(null, false)) return;
                ActiveRow = rs.Row;
                if (m_activeRow == rs.Row) SelectRowsByClick(rs.Row);
                return;
            }

            CellUIElement ce = hit.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (ce == null) return;
            UltraGridCell cell = ce.Cell;
            if (hit is CellButtonUIElement)
            {
                if (SetActiveCell(cell, true)) OnClickCellButton(new CellEventArgs(cell));
                return;
            }
            if (m_editingCell == cell && m_editControl != null) return;
            if (!SetActiveCell(cell, true)) return;
            CellClickAction action = ResolveCellClickAction(cell.Band);
            if (action == CellClickAction.RowSelect)
            {
                SelectRowsByClick(cell.Row);
                return;
            }
            SelectCellsByClick(cell);
            m_dragSelecting = ResolveSelectType(cell.Band, typeof(UltraGridCell)) == SelectType.ExtendedAutoDrag ||
                ResolveSelectType(cell.Band, typeof(UltraGridCell)) == SelectType.Extended;
            if ((action == CellClickAction.Edit || action == CellClickAction.EditAndSelectText) && CanEdit(cell))
            {
                if (hit is CheckIndicatorUIElement || cell.Column.IsCheckBox)
                {
                    if (hit is CheckIndicatorUIElement && EnterEditMode(false)) ToggleCheck(cell);
                    return;
                }
                if ((CurrentSpecialKeys() & (SpecialKeys.Shift | SpecialKeys.Ctrl)) == 0)
                {
                    EnterEditMode(false);
                    TextBox tb = m_editControl as TextBox;
                    if (tb != null)
                    {
                        if (action == CellClickAction.EditAndSelectText) tb.SelectAll();
                        else PlaceCaret(tb, e.Location);
                    }
                }
            }
        }

        private static void PlaceCaret(TextBox tb, Point gridPoint)
        {
            Point p = tb.PointToClient(tb.Parent.PointToScreen(gridPoint));
            int index = tb.GetCharIndexFromPosition(p);
            if (index >= 0) { tb.SelectionStart = p.X > tb.GetPositionFromCharIndex(Math.Max(0, tb.TextLength - 1)).X + 4 ? tb.TextLength : index; tb.SelectionLength = 0; }
        }

        private bool CanResize(ColumnHeader header)
        {
            UltraGridBand band = header.Band;
            AllowColSizing sizing = band != null && band.HasOverride ? band.Override.AllowColSizing : AllowColSizing.Default;
            if (sizing == AllowColSizing.Default) sizing = m_layout.Override.AllowColSizing;
            return sizing != AllowColSizing.None && !header.Column.LockedWidth;
        }

        private CellClickAction ResolveCellClickAction(UltraGridBand band)
        {
            CellClickAction action = band.HasOverride ? band.Override.CellClickAction : CellClickAction.Default;
            if (action == CellClickAction.Default) action = m_layout.Override.CellClickAction;
            return action == CellClickAction.Default ? CellClickAction.Edit : action;
        }

        private SelectType ResolveSelectType(UltraGridBand band, Type kind)
        {
            SelectType t = SelectType.Default;
            if (band != null && band.HasOverride)
                t = kind == typeof(UltraGridRow) ? band.Override.SelectTypeRow : kind == typeof(UltraGridCell) ? band.Override.SelectTypeCell : band.Override.SelectTypeCol;
            if (t == SelectType.Default)
                t = kind == typeof(UltraGridRow) ? m_layout.Override.SelectTypeRow : kind == typeof(UltraGridCell) ? m_layout.Override.SelectTypeCell : m_layout.Override.SelectTypeCol;
            return t == SelectType.Default ? SelectType.Extended : t;
        }

        private static bool IsExtended(SelectType t) { return t == SelectType.Extended || t == SelectType.ExtendedAutoDrag; }

        private void SelectRowsByClick(UltraGridRow row)
        {
            SelectType type = ResolveSelectType(row.Band, typeof(UltraGridRow));
            if (type == SelectType.None) return;
            SpecialKeys keys = CurrentSpecialKeys();
            List<object> items = new List<object>();
            if (IsExtended(type) && (keys & SpecialKeys.Shift) != 0 && m_anchorRow != null && m_anchorRow.ParentCollection == row.ParentCollection)
            {
                int a = m_anchorRow.Index, b = row.Index;
                for (int i = Math.Min(a, b); i <= Math.Max(a, b); i++)
                {
                    UltraGridRow r = row.ParentCollection[i];
                    if (r.IsShown) items.Add(r);
                }
            }
            else if (IsExtended(type) && (keys & SpecialKeys.Ctrl) != 0)
            {
                items.AddRange(m_selected.Rows.List.ToList().Cast<object>());
                if (items.Contains(row)) items.Remove(row); else items.Add(row);
                m_anchorRow = row;
            }
            else
            {
                items.Add(row);
                m_anchorRow = row;
            }
            ChangeSelection(typeof(UltraGridRow), items, true);
        }

        private void SelectCellsByClick(UltraGridCell cell)
        {
            SelectType type = ResolveSelectType(cell.Band, typeof(UltraGridCell));
            if (type == SelectType.None) return;
            SpecialKeys keys = CurrentSpecialKeys();
            List<object> items = new List<object>();
            if (IsExtended(type) && (keys & SpecialKeys.Shift) != 0 && m_anchorCell != null && m_anchorCell.Band == cell.Band)
            {
                items.AddRange(CellRange(m_anchorCell, cell).Cast<object>());
            }
            else if (IsExtended(type) && (keys & SpecialKeys.Ctrl) != 0)
            {
                items.AddRange(m_selected.Cells.List.ToList().Cast<object>());
                if (items.Contains(cell)) items.Remove(cell); else items.Add(cell);
                m_anchorCell = cell;
            }
            else
            {
                items.Add(cell);
                m_anchorCell = cell;
            }
            ChangeSelection(typeof(UltraGridCell), items, true);
        }

        /// <summary>The cells of the rectangle between two cells of a band, as displayed.</summary>
        private List<UltraGridCell> CellRange(UltraGridCell from, UltraGridCell to)
        {
            List<UltraGridCell> result = new List<UltraGridCell>();
            EnsureLayout();
            List<UltraGridRow> rows = m_lines.Where(l => l.Row != null && !(l.Row is UltraGridGroupByRow) && l.Row.Band == from.Band).Select(l => l.Row).ToList();
            int r1 = rows.IndexOf(from.Row), r2 = rows.IndexOf(to.Row);
            List<UltraGridColumn> cols = from.Band.DisplayedColumns;
            int c1 = cols.IndexOf(from.Column), c2 = cols.IndexOf(to.Column);
            if (r1 < 0 || r2 < 0 || c1 < 0 || c2 < 0) { result.Add(to); return result; }
            for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
                for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                    result.Add(rows[r].Cells[cols[c]]);
            return result;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (m_resizeColumn != null)
            {
                m_resizeColumn.Width = Math.Max(Math.Max(m_resizeColumn.MinWidth, 8), m_resizeStartWidth + e.X - m_resizeStartX);
            }
            else if (m_pressedHeader != null && e.Button == MouseButtons.Left)
            {
                if (Math.Abs(e.X - m_pressPoint.X) > 5) m_movingHeader = true;
                Cursor = m_movingHeader ? Cursors.SizeWE : Cursors.Default;
            }
            else if (m_dragSelecting && e.Button == MouseButtons.Left && m_anchorCell != null)
            {
                CellUIElement ce = ElementAt<CellUIElement>(e.Location);
                if (ce != null && ce.Cell.Band == m_anchorCell.Band && ce.Cell != m_activeCell && m_editControl == null)
                {
                    UltraGridCell anchor = m_anchorCell;
                    if (SetActiveCell(ce.Cell, true))
                    {
                        ChangeSelection(typeof(UltraGridCell), CellRange(anchor, ce.Cell).Cast<object>().ToList(), true);
                        m_anchorCell = anchor;
                    }
                }
            }
            else if (e.Button == MouseButtons.None)
            {
                HeaderUIElement he = ElementAt<HeaderUIElement>(e.Location);
                ColumnHeader ch = he != null ? he.Header as ColumnHeader : null;
                Cursor = ch != null && CanResize(ch) && e.X >= he.Rect.Right - ResizeMargin ? Cursors.VSplit : Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_resizeColumn != null)
            {
                UltraGridColumn column = m_resizeColumn;
                m_resizeColumn = null;
                OnAfterColPosChanged(new AfterColPosChangedEventArgs(PosChanged.Sized, new[] { column.Header }));
            }
            else if (m_pressedHeader != null)
            {
                ColumnHeader header = m_pressedHeader;
                m_pressedHeader = null;
                if (m_movingHeader) MoveHeader(header, e.Location);
                else HeaderClicked(header);
                m_movingHeader = false;
                Cursor = Cursors.Default;
            }
            m_dragSelecting = false;
            base.OnMouseUp(e);
        }

        private void MoveHeader(ColumnHeader header, Point location)
        {
            UltraGridBand band = header.Band;
            AllowColMoving moving = band.HasOverride ? band.Override.AllowColMoving : AllowColMoving.Default;
            if (moving == AllowColMoving.Default) moving = m_layout.Override.AllowColMoving;
            if (moving == AllowColMoving.NotAllowed) return;
            HeaderUIElement target = ElementAt<HeaderUIElement>(location);
            ColumnHeader targetHeader = target != null ? target.Header as ColumnHeader : null;
            if (targetHeader == null || targetHeader == header || targetHeader.Band != band) return;
            if (targetHeader.Column.Group != header.Column.Group)
            {
                if (moving == AllowColMoving.WithinGroup) return;
                header.Column.Group = targetHeader.Column.Group;
            }
            header.VisiblePosition = targetHeader.VisiblePosition;
            OnAfterColPosChanged(new AfterColPosChangedEventArgs(PosChanged.Moved, new[] { header }));
        }

        private void HeaderClicked(ColumnHeader header)
        {
            UltraGridBand band = header.Band;
            HeaderClickAction action = band.HasOverride ? band.Override.HeaderClickAction : HeaderClickAction.Default;
            if (action == HeaderClickAction.Default) action = m_layout.Override.HeaderClickAction;
            if (action == HeaderClickAction.Select)
            {
                SelectType type = ResolveSelectType(band, typeof(ColumnHeader));
                if (type == SelectType.None) return;
                List<object> items = new List<object>();
                if (IsExtended(type) && (CurrentSpecialKeys() & SpecialKeys.Ctrl) != 0) items.AddRange(m_selected.Columns.List.ToList().Cast<object>());
                if (!items.Contains(header)) items.Add(header);
                ChangeSelection(typeof(ColumnHeader), items, true);
                return;
            }
            UltraGridColumn column = header.Column;
            if (column.SortDisabled) return;
            SortedColumnsCollection proposed = band.SortedColumns.CloneDetached();
            bool descending = column.SortIndicator == SortIndicator.Ascending;
            bool keepOthers = action == HeaderClickAction.SortMulti && (CurrentSpecialKeys() & SpecialKeys.Ctrl) != 0;
            List<SortedColumnsCollection.Entry> entries = proposed.Entries;
            SortedColumnsCollection next = band.SortedColumns.CloneDetached();
            next.ReplaceEntries(entries.Where(x => x.GroupBy || (keepOthers && x.Column != column)).ToList());
            int at = entries.FindIndex(x => x.Column == column);
            next.AddDetached(column, descending);
            if (keepOthers && at >= 0) next.MoveLastTo(at);
            BeforeSortChangeEventArgs e = new BeforeSortChangeEventArgs(band, next);
            OnBeforeSortChange(e);
            if (e.Cancel) return;
            ExitEditModeCore(false, true);
            band.SortedColumns.ReplaceWith(next);
            OnAfterSortChange(new BandEventArgs(band));
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            Point p = PointToClient(MousePosition);
            UIElement hit = RootElement.ElementFromPoint(p);
            if (hit != null)
            {
                CellUIElement ce = hit.GetAncestor(typeof(CellUIElement)) as CellUIElement;
                if (ce != null) OnDoubleClickCell(new DoubleClickCellEventArgs(ce.Cell));
                RowUIElement re = hit.GetAncestor(typeof(RowUIElement)) as RowUIElement;
                if (re != null) OnDoubleClickRow(new DoubleClickRowEventArgs(re.Row));
            }
            base.OnDoubleClick(e);
        }

        // ------------------------------------------------------------------ keyboard

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                case Keys.Tab: case Keys.Enter: case Keys.Escape: case Keys.Home: case Keys.End:
                case Keys.PageUp: case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>Tab, Enter and Escape typed into a cell editor act on the grid (not on the form's buttons or focus order).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys code = keyData & Keys.KeyCode;
            if (m_editControl != null && m_editControl.ContainsFocus && (code == Keys.Tab || code == Keys.Enter || code == Keys.Escape))
            {
                ComboBox combo = m_editControl as ComboBox;
                if (combo != null && combo.DroppedDown && code != Keys.Tab) return base.ProcessDialogKey(keyData);
                if (HandleKey(keyData)) return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            e.Handled = HandleKey(e.KeyData);
        }

        /// <summary>A character typed on an editable active cell is the grid's (not a mnemonic of the form's tools): it starts editing the cell.</summary>
        protected override bool IsInputChar(char charCode)
        {
            return StartsEdit(charCode) || base.IsInputChar(charCode);
        }

        /// <summary>A character typed on an editable active cell starts editing it with that character, as the control does.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || !StartsEdit(e.KeyChar) || !EnterEditMode(false)) return;
            if (m_editControl != null && !(m_editControl is ComboBox && ((ComboBox)m_editControl).DropDownStyle == ComboBoxStyle.DropDownList))
            {
                m_editControl.Text = e.KeyChar.ToString();
                if (m_editControl is TextBox) ((TextBox)m_editControl).SelectionStart = 1;
                else ((ComboBox)m_editControl).SelectionStart = 1;
            }
            e.Handled = true;
        }

        private bool StartsEdit(char charCode)
        {
            return !char.IsControl(charCode) && m_editingCell == null && m_activeCell != null && !m_activeCell.Column.IsCheckBox && CanEdit(m_activeCell);
        }

        /// <summary>Key mappings first, then the grid's own navigation keys.</summary>
        private bool HandleKey(Keys keyData)
        {
            Keys code = keyData & Keys.KeyCode;
            SpecialKeys special = SpecialKeys.None;
            if ((keyData & Keys.Shift) != 0) special |= SpecialKeys.Shift;
            if ((keyData & Keys.Control) != 0) special |= SpecialKeys.Ctrl;
            if ((keyData & Keys.Alt) != 0) special |= SpecialKeys.Alt;
            UltraGridState state = CurrentState;
            foreach (GridKeyActionMapping mapping in m_keyActionMappings)
            {
                if (mapping.Matches(code, state, special))
                {
                    PerformAction(mapping.ActionCode);
                    return true;
                }
            }
            bool shift = (special & SpecialKeys.Shift) != 0, ctrl = (special & SpecialKeys.Ctrl) != 0;
            switch (code)
            {
                case Keys.Tab:
                    return PerformAction(shift ? UltraGridAction.PrevCellByTab : UltraGridAction.NextCellByTab) || true;
                case Keys.Enter:
                    if (m_editingCell != null) { ExitEditModeCore(false, false); return true; }
                    return false;
                case Keys.Escape:
                    if (m_editingCell != null) { ExitEditModeCore(true, true); return true; }
                    return false;
                case Keys.F2:
                    return EnterEditMode(false);
                case Keys.Up:
                    return m_editControl is ComboBox ? false : PerformAction(UltraGridAction.PrevRow);
                case Keys.Down:
                    return m_editControl is ComboBox ? false : PerformAction(UltraGridAction.NextRow);
                case Keys.Left:
                    return m_editControl != null ? false : PerformAction(UltraGridAction.PrevCell);
                case Keys.Right:
                    return m_editControl != null ? false : PerformAction(UltraGridAction.NextCell);
                case Keys.Space:
                    if (m_activeCell != null && m_activeCell.Column.IsCheckBox && CanEdit(m_activeCell) && EnterEditMode(false))
                    {
                        ToggleCheck(m_activeCell);
                        return true;
                    }
                    return false;
                case Keys.C:
                    return ctrl && m_editControl == null && PerformAction(UltraGridAction.CopyCells);
                case Keys.V:
                    return ctrl && m_editControl == null && PerformAction(UltraGridAction.PasteCells);
                case Keys.Delete:
                    if (m_editControl == null && m_selected.Rows.Count > 0) { DeleteSelectedRows(); return true; }
                    return false;
            }
            return false;
        }

        /// <summary>Deletes the selected rows (AllowDelete permitting), after BeforeRowsDeleted.</summary>
        private void DeleteSelectedRows()
        {
            List<UltraGridRow> rows = m_selected.Rows.List.ToList().Where(r => !r.IsGroupByRow).ToList();
            if (rows.Count == 0) return;
            UltraGridBand band = rows[0].Band;
            DefaultableBoolean allow = band.HasOverride ? band.Override.AllowDelete : DefaultableBoolean.Default;
            if (allow == DefaultableBoolean.Default) allow = m_layout.Override.AllowDelete;
            if (allow == DefaultableBoolean.False) return;
            BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs(rows.ToArray());
            OnBeforeRowsDeleted(e);
            if (e.Cancel) return;
            if (e.DisplayPromptMsg && MessageBox.Show(this,
                    string.Format(CultureInfo.CurrentCulture, Resources.Customizer.GetString("DeleteRowsPrompt",
                        "You have selected {0} row(s) for deletion.\nChoose Yes to delete the rows or No to exit."), rows.Count),
                    Resources.Customizer.GetString("DeleteRowsCaption", "Delete Rows"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            ExitEditModeCore(true, true);
            foreach (UltraGridRow row in rows)
            {
                DataRowViewDelete(row);
            }
            m_rowsVersion++;
            OnLayoutChanged();
        }

        private void DataRowViewDelete(UltraGridRow row)
        {
            System.Data.DataRowView view = row.ListObject as System.Data.DataRowView;
            if (view != null) { view.Delete(); return; }
            IList list = GetList(row.Band, row.ParentRow is UltraGridGroupByRow ? null : row.ParentRow);
            if (list != null && !list.IsReadOnly && !list.IsFixedSize) list.Remove(row.ListObject);
        }

        // ------------------------------------------------------------------ actions

        /// <summary>Performs a grid action; false when it could not be done.</summary>
        public bool PerformAction(UltraGridAction action)
        {
            switch (action)
            {
                case UltraGridAction.ExitEditMode:
                    return ExitEditModeCore(false, false);
                case UltraGridAction.EnterEditMode:
                    return EnterEditMode(false);
                case UltraGridAction.EnterEditModeAndDropdown:
                    return EnterEditMode(true);
                case UltraGridAction.NextCellByTab:
                case UltraGridAction.NextCell:
                    return MoveCell(1, action == UltraGridAction.NextCellByTab);
                case UltraGridAction.PrevCellByTab:
                case UltraGridAction.PrevCell:
                    return MoveCell(-1, action == UltraGridAction.PrevCellByTab);
                case UltraGridAction.NextRow:
                    return MoveRow(1);
                case UltraGridAction.PrevRow:
                    return MoveRow(-1);
                case UltraGridAction.CopyCells:
                    return CopyCells();
                case UltraGridAction.PasteCells:
                    return PasteCells();
            }
            return false;
        }

        private List<UltraGridRow> DisplayedDataRows()
        {
            EnsureLayout();
            return m_lines.Where(l => l.Row != null).Select(l => l.Row).ToList();
        }

        private bool MoveCell(int direction, bool wrap)
        {
            UltraGridCell cell = m_activeCell;
            if (cell == null)
            {
                UltraGridRow row = m_activeRow ?? DisplayedDataRows().FirstOrDefault(r => !r.IsGroupByRow);
                if (row == null || row.IsGroupByRow) return false;
                List<UltraGridColumn> cols0 = row.Band.DisplayedColumns;
                if (cols0.Count == 0) return false;
                return ActivateByKeyboard(row.Cells[cols0[direction > 0 ? 0 : cols0.Count - 1]]);
            }
            if (!ExitEditModeCore(false, false)) return false;
            // The update may have removed the row (or activated another): the move ends there.
            EnsureRows();
            if (m_activeCell != cell) return true;
            List<UltraGridColumn> cols = cell.Band.DisplayedColumns;
            int index = cols.IndexOf(cell.Column) + direction;
            if (index >= 0 && index < cols.Count) return ActivateByKeyboard(cell.Row.Cells[cols[index]]);
            if (!wrap) return false;
            List<UltraGridRow> rows = DisplayedDataRows();
            int ri = rows.IndexOf(cell.Row);
            for (int i = ri + direction; i >= 0 && i < rows.Count; i += direction)
            {
                UltraGridRow r = rows[i];
                if (r.IsGroupByRow) continue;
                List<UltraGridColumn> rc = r.Band.DisplayedColumns;
                if (rc.Count == 0) continue;
                return ActivateByKeyboard(r.Cells[rc[direction > 0 ? 0 : rc.Count - 1]]);
            }
            return false;
        }

        private bool MoveRow(int direction)
        {
            List<UltraGridRow> rows = DisplayedDataRows();
            UltraGridRow current = m_activeCell != null ? m_activeCell.Row : m_activeRow;
            int index = current != null ? rows.IndexOf(current) : -1;
            int next = index + direction;
            if (index < 0) next = direction > 0 ? 0 : rows.Count - 1;
            if (next < 0 || next >= rows.Count) return false;
            if (!ExitEditModeCore(false, false)) return false;
            UltraGridRow target = rows[next];
            if (m_activeCell != null && !target.IsGroupByRow && target.Band == m_activeCell.Band)
                return ActivateByKeyboard(target.Cells[m_activeCell.Column]);
            if (m_activeCell != null && !SetActiveCell(null, false)) return false;
            ActiveRow = target;
            if (m_activeRow == target && ResolveSelectType(target.Band, typeof(UltraGridRow)) != SelectType.None && m_selected.Rows.Count > 0)
                ChangeSelection(typeof(UltraGridRow), new List<object> { target }, true);
            return m_activeRow == target;
        }

        private bool ActivateByKeyboard(UltraGridCell cell)
        {
            if (!SetActiveCell(cell, true)) return false;
            if (ResolveSelectType(cell.Band, typeof(UltraGridCell)) != SelectType.None && (m_selected.Cells.Count > 0 || m_selected.Rows.Count > 0))
            {
                m_anchorCell = cell;
                ChangeSelection(typeof(UltraGridCell), new List<object> { cell }, true);
            }
            return true;
        }

        private bool AllowsMultiCell(AllowMultiCellOperation op)
        {
            return (m_layout.Override.AllowMultiCellOperations & op) != 0;
        }

        /// <summary>Copies the selected cells (or rows, or the active cell) as tab-separated text.</summary>
        private bool CopyCells()
        {
            List<UltraGridCell> cells = m_selected.Cells.List.ToList();
            if (cells.Count == 0)
                foreach (UltraGridRow r in m_selected.Rows.List.ToList()) if (!r.IsGroupByRow) foreach (UltraGridColumn c in r.Band.DisplayedColumns) cells.Add(r.Cells[c]);
            if (cells.Count == 0 && m_activeCell != null) cells.Add(m_activeCell);
            if (cells.Count == 0) return false;
            List<UltraGridRow> order = DisplayedDataRows();
            StringBuilder text = new StringBuilder();
            foreach (IGrouping<UltraGridRow, UltraGridCell> row in cells.GroupBy(c => c.Row).OrderBy(g => order.IndexOf(g.Key)))
            {
                List<UltraGridColumn> cols = row.Key.Band.DisplayedColumns;
                text.AppendLine(string.Join("\t", row.OrderBy(c => cols.IndexOf(c.Column)).Select(c => c.Text).ToArray()));
            }
            try
            {
                Clipboard.SetText(text.ToString());
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return false;
            }
            return true;
        }

        /// <summary>Pastes tab-separated text from the clipboard into the cells from the active (or first selected) cell on,
        /// after BeforeMultiCellOperation; each cell is written through BeforeCellUpdate.</summary>
        private bool PasteCells()
        {
            string text;
            try { text = Clipboard.GetText(); }
            catch (System.Runtime.InteropServices.ExternalException) { return false; }
            if (string.IsNullOrEmpty(text)) return false;
            UltraGridCell start = m_activeCell ?? m_selected.Cells.List.ToList().FirstOrDefault();
            if (start == null) return false;
            string[] lines = text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            List<UltraGridRow> rows = DisplayedDataRows().Where(r => !r.IsGroupByRow && r.Band == start.Band).ToList();
            List<UltraGridColumn> cols = start.Band.DisplayedColumns;
            int r0 = rows.IndexOf(start.Row), c0 = cols.IndexOf(start.Column);
            if (r0 < 0 || c0 < 0) return false;
            Selected targets = new Selected(null);
            Dictionary<UltraGridCell, CellValueHolder> values = new Dictionary<UltraGridCell, CellValueHolder>();
            for (int i = 0; i < lines.Length && r0 + i < rows.Count; i++)
            {
                string[] parts = lines[i].Split('\t');
                for (int j = 0; j < parts.Length && c0 + j < cols.Count; j++)
                {
                    UltraGridCell cell = rows[r0 + i].Cells[cols[c0 + j]];
                    targets.Cells.List.Add(cell);
                    object value;
                    string error;
                    if (!TryParseCellText(cell, parts[j], out value, out error)) value = parts[j];
                    values[cell] = new CellValueHolder(value);
                }
            }
            BeforeMultiCellOperationEventArgs e = new BeforeMultiCellOperationEventArgs(MultiCellOperation.Paste, targets.Cells, values);
            OnBeforeMultiCellOperation(e);
            if (e.Cancel) return false;
            ExitEditModeCore(true, true);
            foreach (KeyValuePair<UltraGridCell, CellValueHolder> pair in values)
            {
                if (!CanEdit(pair.Key)) continue;
                string error;
                object value;
                if (pair.Value.Value is string && !TryParseCellText(pair.Key, (string)pair.Value.Value, out value, out error))
                {
                    RaiseError(error, new MultiCellOperationErrorInfo(MultiCellOperation.Paste));
                    return false;
                }
                UpdateCellValue(pair.Key, pair.Value.Value is string ? ParseOrKeep(pair.Key, (string)pair.Value.Value) : pair.Value.Value);
            }
            return true;
        }

        private object ParseOrKeep(UltraGridCell cell, string text)
        {
            object value;
            string error;
            return TryParseCellText(cell, text, out value, out error) ? value : text;
        }

        // ------------------------------------------------------------------ editing

        /// <summary>The cell being edited, or null.</summary>
        internal UltraGridCell EditingCell { get { return m_editingCell; } }

        /// <summary>The text being typed into the edited cell, or null.</summary>
        internal string EditText { get { return m_editControl != null ? m_editControl.Text : null; } }

        private bool EnterEditMode(bool dropDown)
        {
            UltraGridCell cell = m_activeCell;
            if (cell == null) return false;
            if (m_editingCell == cell)
            {
                if (dropDown) DropDownEditor();
                return true;
            }
            if (!CanEdit(cell)) return false;
            if (m_editingCell != null && !ExitEditModeCore(false, false)) return false;
            CancelEventArgs before = new CancelEventArgs();
            OnBeforeEnterEditMode(before);
            if (before.Cancel || m_activeCell != cell) return false;
            m_editingCell = cell;
            m_pendingCheckValue = null;
            if (!cell.Column.IsCheckBox)
            {
                ScrollCellIntoView(cell);
                CreateEditControl(cell);
            }
            OnLayoutChanged();
            OnAfterEnterEditMode();
            if (dropDown && m_editingCell == cell) DropDownEditor();
            return m_editingCell == cell;
        }

        private void CreateEditControl(UltraGridCell cell)
        {
            Control control;
            if (cell.Column.HasDropDown)
            {
                ComboBox combo = new ComboBox();
                combo.DropDownStyle = cell.Column.Style == ColumnStyle.DropDown || (cell.Column.Style == ColumnStyle.Default && !(cell.Column.ValueList is ValueList))
                    ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                FillCombo(combo, cell);
                combo.DropDown += delegate { m_dropDownOpen = true; };
                combo.DropDownClosed += delegate
                {
                    m_dropDownOpen = false;
                    if (m_editingCell == cell) OnAfterCellListCloseUp(new CellEventArgs(cell));
                };
                combo.SelectedIndexChanged += delegate
                {
                    ValueList list = cell.Column.ValueList as ValueList;
                    ValueListItem selected = combo.SelectedItem as ValueListItem;
                    if (list != null && selected != null) list.SelectedIndex = list.ValueListItems.IndexOf(selected);
                    if (m_editingCell == cell) OnCellChange(new CellEventArgs(cell));
                };
                combo.TextUpdate += delegate { if (m_editingCell == cell) OnCellChange(new CellEventArgs(cell)); };
                control = combo;
                m_comboEditor.EditingControl = combo;
            }
            else
            {
                TextBox box = new TextBox { BorderStyle = BorderStyle.None, Text = cell.Text };
                UltraGridColumn column = cell.Column;
                if (IsNumericType(column.DataType)) box.TextAlign = HorizontalAlignment.Right;
                box.TextChanged += delegate { if (m_editingCell == cell) OnCellChange(new CellEventArgs(cell)); };
                control = box;
                m_textEditor.EditingControl = box;
            }
            control.Font = Font;
            control.KeyDown += OnEditControlKeyDown;
            control.Leave += delegate
            {
                if (m_editingCell != cell || ContainsFocus) return;
                // Raised from the message loop: an update that fails ends the edit with the old value and is the grid's data error.
                try { ExitEditModeCore(false, true); }
                catch (Exception ex)
                {
                    ExitEditModeCore(true, true);
                    RaiseError(Resources.Customizer.GetString("DataErrorUnableToUpdate", "Unable to update the data value: ") + ex.Message, null);
                }
            };
            m_editControl = control;
            Controls.Add(control);
            RepositionEditor();
            control.Focus();
            TextBox tb = control as TextBox;
            if (tb != null) { tb.SelectionStart = tb.TextLength; }
        }

        /// <summary>Fills the combo with the column's value list, after BeforeCellListDropDown (handlers change the list there).</summary>
        private void FillCombo(ComboBox combo, UltraGridCell cell)
        {
            OnBeforeCellListDropDown(new CancelableCellEventArgs(cell));
            ValueList vl = cell.Column.ValueList as ValueList;
            combo.Items.Clear();
            if (vl != null)
            {
                vl.DropDownOwner = combo;
                foreach (ValueListItem item in vl.ValueListItems) combo.Items.Add(item);
                ValueListItem current = vl.FindByDataValue(cell.RawValue);
                if (current != null) combo.SelectedItem = current;
                else if (combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = cell.Text;
                vl.SelectedIndex = combo.SelectedIndex;
            }
            else
            {
                combo.Text = cell.Text;
            }
        }

        private void DropDownEditor()
        {
            ComboBox combo = m_editControl as ComboBox;
            if (combo == null) return;
            CancelableCellEventArgs e = new CancelableCellEventArgs(m_editingCell);
            if (combo.Items.Count == 0) FillCombo(combo, m_editingCell);
            if (!e.Cancel) combo.DroppedDown = true;
        }

        private void OnEditControlKeyDown(object sender, KeyEventArgs e)
        {
            Keys code = e.KeyCode;
            ComboBox combo = sender as ComboBox;
            if (combo != null && combo.DroppedDown && (code == Keys.Up || code == Keys.Down || code == Keys.Enter || code == Keys.Escape)) return;
            if (code == Keys.Tab || code == Keys.Enter || code == Keys.Escape || code == Keys.Up || code == Keys.Down ||
                (code == Keys.F4 && combo == null))
            {
                e.Handled = HandleKey(e.KeyData);
                if (e.Handled) e.SuppressKeyPress = true;
                if (!Focused && m_editControl == null) Focus();
            }
        }

        private void RepositionEditor()
        {
            if (m_editControl == null || m_editingCell == null) return;
            m_layoutDirty = true;
            EnsureLayout();
            CellUIElement ce;
            if (!m_cellElements.TryGetValue(m_editingCell, out ce)) { m_editControl.Visible = false; return; }
            Rectangle r = Rectangle.Inflate(ce.Rect, -1, -1);
            if (m_editControl is TextBox)
            {
                int h = m_editControl.PreferredSize.Height;
                r = new Rectangle(r.X + 1, r.Y + Math.Max(0, (r.Height - h) / 2), r.Width - 2, Math.Min(h, r.Height));
            }
            m_editControl.Bounds = r;
            m_editControl.Visible = true;
        }

        /// <summary>Leaves edit mode: the typed text becomes the cell's value (through BeforeCellUpdate) unless
        /// <paramref name="cancel"/>. A value of the wrong type raises CellDataError; with StayInEditMode (and not
        /// <paramref name="force"/>) the cell stays in edit mode and false is returned.</summary>
        internal bool ExitEditModeCore(bool cancel, bool force)
        {
            UltraGridCell cell = m_editingCell;
            if (cell == null) return true;
            if (!cancel)
            {
                object newValue;
                bool changed;
                if (cell.Column.IsCheckBox)
                {
                    changed = m_pendingCheckValue != null;
                    newValue = m_pendingCheckValue;
                }
                else
                {
                    string error;
                    if (!ReadEditValue(cell, out newValue, out error))
                    {
                        CellDataErrorEventArgs e = new CellDataErrorEventArgs(force);
                        OnCellDataError(e);
                        if (e.RaiseErrorEvent) RaiseError(error, null);
                        if (e.StayInEditMode && !force)
                        {
                            if (e.RestoreOriginalValue && m_editControl != null) m_editControl.Text = cell.Text;
                            return false;
                        }
                        changed = false;
                    }
                    else
                    {
                        changed = !ValuesEqualForEdit(cell.RawValue, newValue);
                    }
                }
                if (changed && !CommitEdit(cell, newValue) && !force)
                {
                    // The update was refused (cancelled): the edit ends with the old value.
                }
            }
            EndEditControl();
            OnAfterExitEditMode();
            return true;
        }

        private bool CommitEdit(UltraGridCell cell, object value)
        {
            // The write happens outside edit mode, so that a handler writing the cell itself is not taken for an edit.
            UltraGridCell editing = m_editingCell;
            m_editingCell = null;
            try
            {
                return UpdateCellValue(cell, value);
            }
            finally
            {
                if (m_editControl != null) m_editingCell = editing;
            }
        }

        private void EndEditControl()
        {
            Control control = m_editControl;
            m_editingCell = null;
            m_editControl = null;
            m_pendingCheckValue = null;
            m_dropDownOpen = false;
            m_textEditor.EditingControl = null;
            m_comboEditor.EditingControl = null;
            if (control != null)
            {
                bool hadFocus = control.ContainsFocus;
                ValueList vl = control is ComboBox && m_activeCell != null ? m_activeCell.Column.ValueList as ValueList : null;
                if (vl != null && ReferenceEquals(vl.DropDownOwner, control)) vl.DropDownOwner = null;
                Controls.Remove(control);
                control.Dispose();
                if (hadFocus) Focus();
            }
            OnLayoutChanged();
        }

        private static bool ValuesEqualForEdit(object oldValue, object newValue)
        {
            if (oldValue == DBNull.Value) oldValue = null;
            if (newValue == DBNull.Value) newValue = null;
            if (Equals(oldValue, newValue)) return true;
            return oldValue != null && newValue != null && oldValue.ToString() == newValue.ToString() && oldValue.GetType() == newValue.GetType();
        }

        private bool ReadEditValue(UltraGridCell cell, out object value, out string error)
        {
            ComboBox combo = m_editControl as ComboBox;
            if (combo != null)
            {
                ValueListItem item = combo.SelectedItem as ValueListItem;
                ValueList vl = cell.Column.ValueList as ValueList;
                if (item != null && (combo.DropDownStyle == ComboBoxStyle.DropDownList || item.DisplayText == combo.Text))
                {
                    value = item.DataValue;
                    error = null;
                    if (vl != null) vl.SelectedIndex = vl.ValueListItems.IndexOf(item);
                    return true;
                }
                if (vl != null)
                {
                    int index = vl.FindStringExact(combo.Text);
                    if (index >= 0) { value = vl.ValueListItems[index].DataValue; error = null; return true; }
                    if (cell.Column.Style == ColumnStyle.DropDownValidate)
                    {
                        value = null;
                        error = Resources.Customizer.GetString("DataErrorNotInList", "The value entered is not in the list.");
                        return false;
                    }
                }
                return TryParseCellText(cell, combo.Text, out value, out error);
            }
            if (m_editControl == null) { value = cell.RawValue; error = null; return true; }
            return TryParseCellText(cell, m_editControl.Text, out value, out error);
        }

        /// <summary>Turns typed text into a value of the column's type.</summary>
        private bool TryParseCellText(UltraGridCell cell, string text, out object value, out string error)
        {
            error = null;
            UltraGridColumn column = cell.Column;
            Type t = column.DataType;
            if (!column.IsBound) { value = text; return true; }
            // An emptied cell of a bound column is handed on as DBNull, whatever the column's type.
            if (string.IsNullOrEmpty(text)) { value = DBNull.Value; return true; }
            if (t == typeof(object) || t == typeof(string)) { value = text; return true; }
            if (text.Trim().Length == 0) { value = DBNull.Value; return true; }
            try
            {
                if (t == typeof(double)) value = double.Parse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
                else if (t == typeof(float)) value = float.Parse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
                else if (t == typeof(decimal)) value = decimal.Parse(text, NumberStyles.Number, CultureInfo.CurrentCulture);
                else if (t.IsEnum) value = Enum.Parse(t, text, true);
                else if (t == typeof(DateTime)) value = DateTime.Parse(text, CultureInfo.CurrentCulture);
                else if (t == typeof(bool)) value = bool.Parse(text);
                else if (typeof(IConvertible).IsAssignableFrom(t)) value = Convert.ChangeType(text, t, CultureInfo.CurrentCulture);
                else
                {
                    TypeConverter converter = column.PropertyDescriptor.Converter;
                    if (converter == null || !converter.CanConvertFrom(typeof(string))) { value = text; return true; }
                    value = converter.ConvertFromString(null, CultureInfo.CurrentCulture, text);
                }
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException || ex is InvalidCastException || ex is NotSupportedException)
            {
                value = null;
                error = Resources.Customizer.GetString("DataErrorUnableToUpdate", "Unable to update the data value: ") + ex.Message;
                return false;
            }
        }

        /// <summary>Toggles the edited check box cell's pending value (written when the edit ends).</summary>
        private void ToggleCheck(UltraGridCell cell)
        {
            if (m_editingCell != cell) return;
            object current = m_pendingCheckValue ?? cell.RawValue;
            m_pendingCheckValue = !(current is bool && (bool)current);
            OnLayoutChanged();
            OnCellChange(new CellEventArgs(cell));
        }

        /// <summary>A write to the edited cell from outside ends the edit without taking the typed value.</summary>
        internal void OnCellWrittenFromOutside(UltraGridCell cell)
        {
            if (m_editingCell == cell) EndEditControl();
        }
    }
}
