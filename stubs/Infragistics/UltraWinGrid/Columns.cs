// Stand-in for the Infragistics UltraGrid columns and headers: UltraGridColumn (bound to a PropertyDescriptor of the
// data source, or unbound with its own key), its ColumnHeader, the GroupHeader and BandHeader, and the columns
// collection of a band. Positions, widths, hidden state, sorting and value lists set here drive the stand-in grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Common part of column, group and band headers.</summary>
    public abstract class HeaderBase : ISelectableItem
    {
        private Appearance m_appearance;
        private int m_visiblePosition;
        private bool m_fixed;

        /// <summary>Text shown in the header.</summary>
        public virtual string Caption { get; set; }
        public abstract UltraGridBand Band { get; }

        public Appearance Appearance
        {
            get { return m_appearance ?? (m_appearance = new Appearance()); }
            set { m_appearance = value; Changed(); }
        }

        internal bool HasAppearance { get { return m_appearance != null; } }

        /// <summary>Order among its siblings (columns of a band or group, groups of a band).</summary>
        public int VisiblePosition
        {
            get { return m_visiblePosition; }
            set
            {
                m_visiblePosition = value;
                OnVisiblePositionSet(value);
                Changed();
            }
        }

        internal void SetVisiblePositionDirect(int value) { m_visiblePosition = value; }
        internal virtual void OnVisiblePositionSet(int value) { }

        /// <summary>Keeps the header (and its columns) at the left while scrolling sideways, when the layout uses fixed headers.</summary>
        public bool Fixed
        {
            get { return m_fixed; }
            set { m_fixed = value; Changed(); }
        }

        public FixedHeaderIndicator FixedHeaderIndicator { get; set; }

        public string ToolTipText { get; set; }

        /// <summary>Height of the header as drawn.</summary>
        public int Height
        {
            get
            {
                UltraGridBand band = Band;
                return band != null ? band.HeaderLineHeight(this) : 20;
            }
        }

        /// <summary>Fills <paramref name="appData"/> with the header's resolved appearance (own, then the overrides').</summary>
        public void ResolveAppearance(ref AppearanceData appData)
        {
            if (appData == null) appData = new AppearanceData();
            appData.MergeFrom(m_appearance);
            UltraGridBand band = Band;
            if (band != null)
            {
                if (band.HasOverride) appData.MergeFrom(band.Override.HeaderAppearanceOrNull);
                if (band.Layout != null) appData.MergeFrom(band.Layout.Override.HeaderAppearanceOrNull);
            }
            if (appData.BackColor.IsEmpty) appData.BackColor = SystemColors.Control;
            if (appData.ForeColor.IsEmpty) appData.ForeColor = SystemColors.ControlText;
        }

        internal bool Selected { get; set; }

        internal void Changed()
        {
            UltraGridBand band = Band;
            if (band != null) band.OnLayoutChanged();
        }
    }

    /// <summary>Header of a column.</summary>
    public class ColumnHeader : HeaderBase
    {
        private readonly UltraGridColumn m_column;

        internal ColumnHeader(UltraGridColumn column) { m_column = column; }

        public UltraGridColumn Column { get { return m_column; } }
        public override UltraGridBand Band { get { return m_column.Band; } }

        public override string Caption
        {
            get
            {
                if (base.Caption != null) return base.Caption;
                PropertyDescriptor pd = m_column.PropertyDescriptor;
                return pd != null && !string.IsNullOrEmpty(pd.DisplayName) ? pd.DisplayName : m_column.Key;
            }
            set { base.Caption = value; Changed(); }
        }

        /// <summary>Position among the displayed columns of the band, left to right; -1 when the column is not displayed.</summary>
        public int VisiblePositionWithinBand
        {
            get
            {
                UltraGridBand band = Band;
                return band == null ? -1 : band.DisplayedColumns.IndexOf(m_column);
            }
        }

        internal override void OnVisiblePositionSet(int value)
        {
            if (m_column.Band != null) m_column.Band.Columns.MoveTo(m_column, value);
        }
    }

    /// <summary>Header of a group of columns.</summary>
    public class GroupHeader : HeaderBase
    {
        private readonly UltraGridGroup m_group;

        internal GroupHeader(UltraGridGroup group) { m_group = group; }

        public UltraGridGroup Group { get { return m_group; } }
        public override UltraGridBand Band { get { return m_group.Band; } }

        public override string Caption
        {
            get { return base.Caption ?? m_group.Key; }
            set { base.Caption = value; Changed(); }
        }

        internal override void OnVisiblePositionSet(int value)
        {
            if (m_group.Band != null) m_group.Band.Groups.MoveTo(m_group, value);
        }
    }

    /// <summary>Header of a band (its caption row).</summary>
    public class BandHeader : HeaderBase
    {
        private readonly UltraGridBand m_band;

        internal BandHeader(UltraGridBand band) { m_band = band; }

        public override UltraGridBand Band { get { return m_band; } }

        public override string Caption
        {
            get { return base.Caption ?? m_band.Key; }
            set { base.Caption = value; Changed(); }
        }
    }

    /// <summary>Decides whether two vertically adjacent cells of a column are shown merged.</summary>
    public interface IMergedCellEvaluator
    {
        bool ShouldCellsBeMerged(UltraGridRow row1, UltraGridRow row2, UltraGridColumn column);
    }

    /// <summary>Size of a column's cells in row-layout mode.</summary>
    public class RowLayoutColumnInfo
    {
        private readonly UltraGridColumn m_column;

        internal RowLayoutColumnInfo(UltraGridColumn column) { m_column = column; }

        /// <summary>The width and row height the column's cells are drawn with.</summary>
        public Size ActualCellSize
        {
            get
            {
                UltraGridBand band = m_column.Band;
                return new Size(m_column.Width, band != null ? band.RowHeight : 20);
            }
        }
    }

    /// <summary>A column of a band: bound to a property of the band's list items, or unbound (values kept by the cells).</summary>
    public class UltraGridColumn
    {
        internal const int DefaultWidth = 100;

        private readonly string m_key;
        private readonly ColumnHeader m_header;
        private UltraGridBand m_band;
        private PropertyDescriptor m_descriptor;
        private bool m_hidden;
        private int m_width = -1;
        private UltraGridGroup m_group;
        private Appearance m_cellAppearance;
        private IValueList m_valueList;
        private ColumnStyle m_style;
        private string m_format;
        private RowLayoutColumnInfo m_rowLayoutInfo;

        /// <summary>An unbound column (or one the band binds by key when the data source has a property of that name).</summary>
        public UltraGridColumn(string key)
        {
            m_key = key ?? string.Empty;
            m_header = new ColumnHeader(this);
        }

        internal UltraGridColumn(PropertyDescriptor descriptor) : this(descriptor.Name)
        {
            m_descriptor = descriptor;
        }

        public string Key { get { return m_key; } }

        /// <summary>The property of the list items this column shows; null for an unbound column.</summary>
        public PropertyDescriptor PropertyDescriptor { get { return m_descriptor; } }

        internal void Bind(PropertyDescriptor descriptor) { m_descriptor = descriptor; }

        internal bool IsBound { get { return m_descriptor != null; } }

        /// <summary>A list-typed property: the rows of a child band, not a column to show.</summary>
        internal bool IsChaptered
        {
            get { return m_descriptor != null && typeof(IList).IsAssignableFrom(m_descriptor.PropertyType) && m_descriptor.PropertyType != typeof(string) && !m_descriptor.PropertyType.IsArray; }
        }

        public UltraGridBand Band { get { return m_band; } }
        internal void SetBand(UltraGridBand band) { m_band = band; }

        public ColumnHeader Header { get { return m_header; } }

        public int Index { get { return m_band != null ? m_band.Columns.IndexOf(this) : -1; } }

        public bool Hidden
        {
            get { return m_hidden; }
            set { if (m_hidden != value) { m_hidden = value; Changed(); } }
        }

        public int Width
        {
            get { return m_width >= 0 ? m_width : DefaultWidthInBand; }
            set
            {
                int width = Math.Max(value, Math.Max(MinWidth, 0));
                if (m_width != width) { m_width = width; Changed(); }
            }
        }

        private int DefaultWidthInBand
        {
            get
            {
                if (m_band == null) return DefaultWidth;
                int w = m_band.Override.DefaultColWidth;
                if (w <= 0 && m_band.Layout != null) w = m_band.Layout.Override.DefaultColWidth;
                return w > 0 ? w : DefaultWidth;
            }
        }

        /// <summary>Goes back to the default width.</summary>
        public void ResetWidth()
        {
            m_width = -1;
            Changed();
        }

        public int MinWidth { get; set; }
        public bool LockedWidth { get; set; }

        /// <summary>The group the column is shown under, if the band has groups.</summary>
        public UltraGridGroup Group
        {
            get { return m_group; }
            set
            {
                if (m_group == value) return;
                if (m_group != null) m_group.Columns.RemoveInternal(this);
                m_group = value;
                if (m_group != null) m_group.Columns.AddInternal(this);
                Changed();
            }
        }

        /// <summary>Sort direction; setting it sorts the band's rows by this column alone, or with the other sorted columns when
        /// the column is already among them.</summary>
        public SortIndicator SortIndicator
        {
            get { return m_band != null ? m_band.SortedColumns.IndicatorOf(this, m_sortDisabled) : (m_sortDisabled ? SortIndicator.Disabled : SortIndicator.None); }
            set
            {
                m_sortDisabled = value == SortIndicator.Disabled;
                if (m_band == null) return;
                if (value == SortIndicator.Ascending || value == SortIndicator.Descending)
                {
                    m_band.SortedColumns.SetDirection(this, value == SortIndicator.Descending);
                }
                else
                {
                    m_band.SortedColumns.Remove(this);
                }
            }
        }
        private bool m_sortDisabled;

        internal bool SortDisabled { get { return m_sortDisabled; } }

        /// <summary>Compares two cells of this column (both <see cref="UltraGridCell"/>) when sorting.</summary>
        public IComparer SortComparer { get; set; }

        public Appearance CellAppearance
        {
            get { return m_cellAppearance ?? (m_cellAppearance = new Appearance()); }
            set { m_cellAppearance = value; Changed(); }
        }

        internal Appearance CellAppearanceOrNull { get { return m_cellAppearance; } }

        /// <summary>The list of values the cells offer in a drop-down and show as text.</summary>
        public IValueList ValueList
        {
            get { return m_valueList; }
            set { m_valueList = value; Changed(); }
        }

        public ColumnStyle Style
        {
            get { return m_style; }
            set { m_style = value; Changed(); }
        }

        /// <summary>Format string the values are shown with (IFormattable).</summary>
        public string Format
        {
            get { return m_format; }
            set { m_format = value; Changed(); }
        }

        public object Tag { get; set; }

        public CellDisplayStyle CellDisplayStyle { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public Activation CellActivation { get; set; }
        public IMergedCellEvaluator MergedCellEvaluator { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }

        /// <summary>Type of the values (the property's type; string for an unbound column).</summary>
        public Type DataType
        {
            get
            {
                if (m_descriptor == null) return typeof(string);
                Type t = m_descriptor.PropertyType;
                return Nullable.GetUnderlyingType(t) ?? t;
            }
        }

        public RowLayoutColumnInfo RowLayoutColumnInfo
        {
            get { return m_rowLayoutInfo ?? (m_rowLayoutInfo = new RowLayoutColumnInfo(this)); }
        }

        /// <summary>Sets the width to fit the header and the cells of the displayed rows.</summary>
        public void PerformAutoResize(PerformAutoSizeType type)
        {
            PerformAutoResize(type, true);
        }

        public void PerformAutoResize(PerformAutoSizeType type, bool includeHeader)
        {
            UltraGrid grid = m_band != null && m_band.Layout != null ? m_band.Layout.Grid : null;
            Font font = grid != null ? grid.Font : Control.DefaultFont;
            int width = 0;
            if (includeHeader)
            {
                width = TextRenderer.MeasureText(Header.Caption ?? string.Empty, font).Width + 12;
                if (SortIndicator == SortIndicator.Ascending || SortIndicator == SortIndicator.Descending) width += 12;
            }
            if (type != PerformAutoSizeType.None && grid != null)
            {
                int count = 0;
                foreach (UltraGridRow row in m_band.AllRows(type == PerformAutoSizeType.VisibleRows))
                {
                    UltraGridCell cell = row.Cells[this];
                    width = Math.Max(width, TextRenderer.MeasureText(cell.Text ?? string.Empty, font).Width + 8);
                    if (++count > 2000) break;
                }
            }
            if (width > 0) Width = Math.Max(width, MinWidth);
        }

        /// <summary>The displayed column next to / before this one (or the first/last), or null.</summary>
        public UltraGridColumn GetRelatedVisibleColumn(VisibleRelation relation)
        {
            if (m_band == null) return null;
            List<UltraGridColumn> shown = m_band.DisplayedColumns;
            if (shown.Count == 0) return null;
            int index = shown.IndexOf(this);
            switch (relation)
            {
                case VisibleRelation.First: return shown[0];
                case VisibleRelation.Last: return shown[shown.Count - 1];
                case VisibleRelation.Next: return index >= 0 && index + 1 < shown.Count ? shown[index + 1] : null;
                case VisibleRelation.Previous: return index > 0 ? shown[index - 1] : null;
            }
            return null;
        }

        /// <summary>Whether the cells' editor is a drop-down list.</summary>
        internal bool HasDropDown
        {
            get
            {
                return m_valueList != null || m_style == ColumnStyle.DropDown || m_style == ColumnStyle.DropDownList ||
                    m_style == ColumnStyle.DropDownValidate;
            }
        }

        internal bool IsCheckBox
        {
            get { return m_style == ColumnStyle.CheckBox || (m_style == ColumnStyle.Default && m_valueList == null && DataType == typeof(bool)); }
        }

        internal bool IsImage
        {
            get
            {
                return m_style == ColumnStyle.Image || m_style == ColumnStyle.ImageWithShadow ||
                    (m_style == ColumnStyle.Default && typeof(Image).IsAssignableFrom(DataType));
            }
        }

        internal void Changed()
        {
            if (m_band != null) m_band.OnLayoutChanged();
        }

        public override string ToString() { return m_key; }
    }

    /// <summary>The columns of a band, by key or position.</summary>
    public class ColumnsCollection : IEnumerable
    {
        private readonly UltraGridBand m_band;
        private readonly List<UltraGridColumn> m_columns = new List<UltraGridColumn>();

        internal ColumnsCollection(UltraGridBand band) { m_band = band; }

        public int Count { get { return m_columns.Count; } }

        public UltraGridColumn this[int index] { get { return m_columns[index]; } }

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column = Find(key);
                if (column == null) throw new ArgumentException("Key not found: " + key, "key");
                return column;
            }
        }

        public bool Exists(string key) { return Find(key) != null; }

        public int IndexOf(UltraGridColumn column) { return m_columns.IndexOf(column); }

        /// <summary>Adds an unbound column.</summary>
        public UltraGridColumn Add(string key)
        {
            return Add(key, null);
        }

        /// <summary>Adds an unbound column with a caption (or returns the column of that key, given the caption).</summary>
        public UltraGridColumn Add(string key, string caption)
        {
            UltraGridColumn column = Find(key);
            if (column == null)
            {
                column = new UltraGridColumn(key);
                Add(column);
            }
            if (caption != null) column.Header.Caption = caption;
            return column;
        }

        /// <summary>Adds the given columns (designer code passes <see cref="UltraGridColumn"/> objects).</summary>
        public void AddRange(object[] columns)
        {
            foreach (object o in columns)
            {
                UltraGridColumn column = o as UltraGridColumn;
                if (column != null && !m_columns.Contains(column)) Add(column);
            }
        }

        internal void Add(UltraGridColumn column)
        {
            Add(column, false);
        }

        internal void Add(UltraGridColumn column, bool keepPosition)
        {
            column.SetBand(m_band);
            if (!keepPosition) column.Header.SetVisiblePositionDirect(m_columns.Count == 0 ? 0 : MaxPosition() + 1);
            m_columns.Add(column);
            m_band.OnLayoutChanged();
        }

        internal void Remove(UltraGridColumn column)
        {
            if (!m_columns.Remove(column)) return;
            if (column.Group != null) column.Group = null;
            m_band.SortedColumns.Remove(column);
            m_band.OnLayoutChanged();
        }

        /// <summary>Walks the columns in collection order.</summary>
        public ColumnEnumerator GetEnumerator() { return new ColumnEnumerator(new List<UltraGridColumn>(m_columns)); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        internal UltraGridColumn Find(string key)
        {
            if (key == null) return null;
            foreach (UltraGridColumn c in m_columns) if (string.Equals(c.Key, key, StringComparison.Ordinal)) return c;
            foreach (UltraGridColumn c in m_columns) if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        internal List<UltraGridColumn> ToList() { return new List<UltraGridColumn>(m_columns); }

        private int MaxPosition()
        {
            int max = -1;
            foreach (UltraGridColumn c in m_columns) max = Math.Max(max, c.Header.VisiblePosition);
            return max;
        }

        /// <summary>Moves <paramref name="column"/> to <paramref name="position"/> among the columns of its group (or of the band)
        /// and renumbers the others.</summary>
        internal void MoveTo(UltraGridColumn column, int position)
        {
            List<UltraGridColumn> siblings = new List<UltraGridColumn>();
            foreach (UltraGridColumn c in m_columns) if (c != column && c.Group == column.Group) siblings.Add(c);
            siblings.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition
                ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : m_columns.IndexOf(a).CompareTo(m_columns.IndexOf(b)));
            position = Math.Max(0, Math.Min(position, siblings.Count));
            siblings.Insert(position, column);
            for (int i = 0; i < siblings.Count; i++) siblings[i].Header.SetVisiblePositionDirect(i);
        }
    }

    /// <summary>Walks the columns of a band.</summary>
    public class ColumnEnumerator : IEnumerator, IDisposable
    {
        private readonly List<UltraGridColumn> m_columns;
        private int m_index = -1;

        internal ColumnEnumerator(List<UltraGridColumn> columns) { m_columns = columns; }

        public UltraGridColumn Current { get { return m_index >= 0 && m_index < m_columns.Count ? m_columns[m_index] : null; } }
        object IEnumerator.Current { get { return Current; } }
        public bool MoveNext() { return ++m_index < m_columns.Count; }
        public void Reset() { m_index = -1; }
        public void Dispose() { }
    }
}
