// Stand-in for the Infragistics UltraGrid UI elements: the rectangles the stand-in grid lays out and paints (cells,
// headers, row selectors, the data area), through which the parts hit-test (ElementFromPoint, GetAncestor,
// GetContext) and draw-filter the grid.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>The element of the whole grid (DisplayLayout.UIElement).</summary>
    internal sealed class GridUIElement : UIElement
    {
        private readonly UltraGrid m_grid;

        internal GridUIElement(UltraGrid grid) : base(grid) { m_grid = grid; }

        protected override object ContextOfType(Type type)
        {
            if (type.IsInstanceOfType(m_grid.DisplayLayout)) return m_grid.DisplayLayout;
            return null;
        }
    }

    /// <summary>The area where a row scroll region and a column scroll region meet: headers and rows.</summary>
    public class RowColRegionIntersectionUIElement : UIElement
    {
        internal RowColRegionIntersectionUIElement(UIElement parent) : base(parent) { }

        /// <summary>A free-standing area of <paramref name="control"/> (used when printing).</summary>
        internal RowColRegionIntersectionUIElement(Control control) : base(control) { }
    }

    /// <summary>One row of the grid: its row selector and cells.</summary>
    internal sealed class RowUIElement : UIElement
    {
        internal RowUIElement(UIElement parent, UltraGridRow row) : base(parent) { Row = row; }
        internal UltraGridRow Row { get; private set; }
        protected override object PrimaryContext { get { return Row; } }

        protected override object ContextOfType(Type type)
        {
            if (type.IsInstanceOfType(Row)) return Row;
            if (type == typeof(UltraGridBand)) return Row.Band;
            return null;
        }
    }

    /// <summary>A cell of a row.</summary>
    public class CellUIElement : UIElement
    {
        internal CellUIElement(UIElement parent, UltraGridCell cell) : base(parent) { Cell = cell; }

        public UltraGridCell Cell { get; private set; }
        public UltraGridColumn Column { get { return Cell.Column; } }
        public UltraGridRow Row { get { return Cell.Row; } }

        protected override object PrimaryContext { get { return Cell; } }

        protected override object ContextOfType(Type type)
        {
            if (type.IsInstanceOfType(Cell)) return Cell;
            if (type.IsInstanceOfType(Cell.Row)) return Cell.Row;
            if (type == typeof(UltraGridColumn)) return Cell.Column;
            if (type == typeof(UltraGridBand)) return Cell.Band;
            return null;
        }

        internal bool Focused;

        internal override void DrawFocus(ref UIElementDrawParams p)
        {
            if (!Focused) return;
            Rectangle r = Rect;
            r.Width -= 1;
            r.Height -= 1;
            ControlPaint.DrawFocusRectangle(p.Graphics, r);
        }
    }

    /// <summary>A column, group or band header.</summary>
    public class HeaderUIElement : UIElement
    {
        internal HeaderUIElement(UIElement parent, HeaderBase header) : base(parent) { Header = header; }

        public HeaderBase Header { get; private set; }

        /// <summary>The header as a selectable item (cast it to ColumnHeader, GroupHeader or BandHeader).</summary>
        public ISelectableItem SelectableItem { get { return Header; } }

        protected override object PrimaryContext { get { return Header; } }

        protected override object ContextOfType(Type type)
        {
            if (type.IsInstanceOfType(Header)) return Header;
            ColumnHeader ch = Header as ColumnHeader;
            if (ch != null && type == typeof(UltraGridColumn)) return ch.Column;
            GroupHeader gh = Header as GroupHeader;
            if (gh != null && type == typeof(UltraGridGroup)) return gh.Group;
            if (type == typeof(UltraGridBand)) return Header.Band;
            return null;
        }

        internal SortIndicator SortIndicator;

        internal override void DrawForeground(ref UIElementDrawParams p)
        {
            if (SortIndicator != SortIndicator.Ascending && SortIndicator != SortIndicator.Descending) return;
            Rectangle r = Rect;
            int x = r.Right - 10, y = r.Top + r.Height / 2;
            Point[] arrow = SortIndicator == SortIndicator.Ascending
                ? new[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 3) }
                : new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) };
            using (SolidBrush brush = new SolidBrush(SystemColors.ControlDark)) p.Graphics.FillPolygon(brush, arrow);
        }
    }

    /// <summary>The row selector at the left of a row.</summary>
    public class RowSelectorUIElement : UIElement
    {
        internal RowSelectorUIElement(UIElement parent, UltraGridRow row) : base(parent) { Row = row; }

        public UltraGridRow Row { get; private set; }

        protected override object PrimaryContext { get { return Row; } }

        internal bool IsActive;

        internal override void DrawForeground(ref UIElementDrawParams p)
        {
            if (!IsActive) return;
            Rectangle r = Rect;
            int x = r.Left + r.Width / 2 - 2, y = r.Top + r.Height / 2;
            Point[] arrow = { new Point(x, y - 4), new Point(x + 4, y), new Point(x, y + 4) };
            using (SolidBrush brush = new SolidBrush(p.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : p.AppearanceData.ForeColor))
                p.Graphics.FillPolygon(brush, arrow);
        }
    }

    /// <summary>The box above the row selectors, left of the column headers.</summary>
    public class RowSelectorHeaderUIElement : UIElement
    {
        internal RowSelectorHeaderUIElement(UIElement parent) : base(parent) { }
    }

    /// <summary>The [+]/[-] box that expands or collapses a row.</summary>
    internal sealed class ExpansionIndicatorUIElement : UIElement
    {
        internal ExpansionIndicatorUIElement(UIElement parent, UltraGridRow row) : base(parent) { Row = row; }

        internal UltraGridRow Row { get; private set; }
        internal override bool IsTransparent { get { return true; } }
        protected override object PrimaryContext { get { return Row; } }

        internal override void DrawForeground(ref UIElementDrawParams p)
        {
            Rectangle r = Rect;
            int size = Math.Min(9, Math.Min(r.Width, r.Height) - 2);
            if (size < 5) return;
            Rectangle box = new Rectangle(r.Left + (r.Width - size) / 2, r.Top + (r.Height - size) / 2, size - 1, size - 1);
            Graphics g = p.Graphics;
            g.FillRectangle(SystemBrushes.Window, box);
            g.DrawRectangle(SystemPens.ControlDark, box);
            int mid = box.Top + box.Height / 2;
            g.DrawLine(SystemPens.ControlText, box.Left + 2, mid, box.Right - 2, mid);
            if (!Row.Expanded)
            {
                int cx = box.Left + box.Width / 2;
                g.DrawLine(SystemPens.ControlText, cx, box.Top + 2, cx, box.Bottom - 2);
            }
        }
    }

    /// <summary>The row heading a group of rows in OutlookGroupBy view.</summary>
    internal sealed class GroupByRowUIElement : UIElement
    {
        internal GroupByRowUIElement(UIElement parent, UltraGridGroupByRow row) : base(parent) { Row = row; }
        internal UltraGridGroupByRow Row { get; private set; }
        protected override object PrimaryContext { get { return Row; } }
    }

    /// <summary>Owner of the grid's cell editors: values, fonts and texts of cells.</summary>
    internal sealed class GridEditorOwner : EmbeddableEditorOwnerBase, IEditorTextProvider
    {
        private readonly UltraGrid m_grid;

        internal GridEditorOwner(UltraGrid grid) { m_grid = grid; }

        public override object GetValue(object ownerContext)
        {
            UltraGridCell cell = ownerContext as UltraGridCell;
            return cell != null ? cell.Value : null;
        }

        internal override Font GetFont(object ownerContext) { return m_grid.Font; }

        public string GetText(object value, object ownerContext)
        {
            UltraGridCell cell = ownerContext as UltraGridCell;
            if (cell == null) return value == null || value == DBNull.Value ? string.Empty : value.ToString();
            return m_grid.FormatCellValue(cell, value);
        }
    }
}
