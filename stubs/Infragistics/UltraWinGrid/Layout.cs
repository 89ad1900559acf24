// Stand-in for the Infragistics UltraGrid layout objects: UltraGridLayout (DisplayLayout: bands, overrides, view style,
// value lists, saving/loading the column layout as XML), UltraGridOverride (settings a band or the whole layout takes),
// the group-by box, empty-row settings, the column scroll region, key/action mappings and the event manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Settings that a band takes from its own override first, then from the layout's.</summary>
    public class UltraGridOverride
    {
        private readonly UltraGridBand m_band;
        private readonly UltraGridLayout m_layout;
        private Appearance m_headerAppearance, m_cellAppearance, m_rowAppearance, m_cardAreaAppearance,
            m_templateAddRowAppearance, m_groupByRowAppearance, m_activeCellAppearance, m_activeRowAppearance;

        internal UltraGridOverride(UltraGridBand band) { m_band = band; Init(); }
        internal UltraGridOverride(UltraGridLayout layout) { m_layout = layout; Init(); }

        private void Init()
        {
            CellPadding = -1;
            DefaultColWidth = 0;
            DefaultRowHeight = 0;
            RowSelectorWidth = 0;
        }

        public Appearance HeaderAppearance { get { return Get(ref m_headerAppearance); } set { Set(ref m_headerAppearance, value); } }
        public Appearance CellAppearance { get { return Get(ref m_cellAppearance); } set { Set(ref m_cellAppearance, value); } }
        public Appearance RowAppearance { get { return Get(ref m_rowAppearance); } set { Set(ref m_rowAppearance, value); } }
        public Appearance CardAreaAppearance { get { return Get(ref m_cardAreaAppearance); } set { Set(ref m_cardAreaAppearance, value); } }
        public Appearance TemplateAddRowAppearance { get { return Get(ref m_templateAddRowAppearance); } set { Set(ref m_templateAddRowAppearance, value); } }
        public Appearance GroupByRowAppearance { get { return Get(ref m_groupByRowAppearance); } set { Set(ref m_groupByRowAppearance, value); } }
        public Appearance ActiveCellAppearance { get { return Get(ref m_activeCellAppearance); } set { Set(ref m_activeCellAppearance, value); } }
        public Appearance ActiveRowAppearance { get { return Get(ref m_activeRowAppearance); } set { Set(ref m_activeRowAppearance, value); } }

        internal Appearance HeaderAppearanceOrNull { get { return m_headerAppearance; } }
        internal Appearance CellAppearanceOrNull { get { return m_cellAppearance; } }
        internal Appearance RowAppearanceOrNull { get { return m_rowAppearance; } }
        internal Appearance CardAreaAppearanceOrNull { get { return m_cardAreaAppearance; } }
        internal Appearance GroupByRowAppearanceOrNull { get { return m_groupByRowAppearance; } }
        internal Appearance ActiveCellAppearanceOrNull { get { return m_activeCellAppearance; } }
        internal Appearance ActiveRowAppearanceOrNull { get { return m_activeRowAppearance; } }

        public TipStyle TipStyleCell { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
        public DefaultableBoolean RowSelectors { get { return m_rowSelectors; } set { m_rowSelectors = value; Changed(); } }
        private DefaultableBoolean m_rowSelectors;
        public int RowSelectorWidth { get; set; }
        public RowFilterMode RowFilterMode { get; set; }
        public RowFilterAction RowFilterAction { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowGroupMoving AllowGroupMoving { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public ColumnSizingArea ColumnSizingArea { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public int DefaultColWidth { get; set; }
        public int DefaultRowHeight { get { return m_defaultRowHeight; } set { m_defaultRowHeight = value; Changed(); } }
        private int m_defaultRowHeight;
        public int MinRowHeight { get; set; }
        public int CellPadding { get { return m_cellPadding; } set { m_cellPadding = value; Changed(); } }
        private int m_cellPadding;
        public HeaderStyle HeaderStyle { get; set; }
        public RowSizing RowSizing { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleHeader { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
        public RowLayoutSizing AllowRowLayoutCellSizing { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public GroupByRowInitialExpansionState GroupByRowInitialExpansionState { get; set; }
        public GroupByRowExpansionStyle GroupByRowExpansionStyle { get; set; }
        /// <summary>Text of a group-by row; "[caption]", "[value]" and "[count]" are replaced.</summary>
        public string GroupByRowDescriptionMask { get; set; }

        private Appearance Get(ref Appearance field) { return field ?? (field = new Appearance()); }
        private void Set(ref Appearance field, Appearance value) { field = value; Changed(); }

        private void Changed()
        {
            if (m_band != null) m_band.OnLayoutChanged();
            else if (m_layout != null && m_layout.Grid != null) m_layout.Grid.OnLayoutChanged();
        }

        internal UltraGridOverride CloneFor(UltraGridBand band)
        {
            UltraGridOverride copy = (UltraGridOverride)MemberwiseClone();
            typeof(UltraGridOverride).GetField("m_band", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(copy, band);
            return copy;
        }
    }

    /// <summary>The area above the grid where columns are dragged to group by them (shown as a plain prompt strip).</summary>
    public class GroupByBox
    {
        private readonly UltraGridLayout m_layout;
        private bool m_hidden = true;

        internal GroupByBox(UltraGridLayout layout) { m_layout = layout; }

        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; if (m_layout.Grid != null) m_layout.Grid.OnLayoutChanged(); }
        }

        public UIElementBorderStyle BorderStyle { get; set; }
        public Appearance Appearance { get; set; }
        public Appearance BandLabelAppearance { get; set; }
        public Appearance PromptAppearance { get; set; }
        public string Prompt { get; set; }
    }

    /// <summary>Whether empty rows fill the space below the last row.</summary>
    public class EmptyRowSettings
    {
        public bool ShowEmptyRows { get; set; }
        public EmptyRowStyle Style { get; set; }
    }

    /// <summary>The horizontally scrolled area of the grid.</summary>
    public class ColScrollRegion
    {
        private readonly UltraGrid m_grid;
        private readonly int? m_position;

        internal ColScrollRegion(UltraGrid grid) { m_grid = grid; }

        /// <summary>The region as it will be at <paramref name="position"/> (BeforeColRegionScroll.NewState).</summary>
        internal ColScrollRegion(UltraGrid grid, int position) { m_grid = grid; m_position = position; }

        /// <summary>Horizontal scroll offset in pixels.</summary>
        public int Position
        {
            get { return m_position ?? m_grid.HorizontalOffset; }
            set { m_grid.HorizontalOffset = value; }
        }

        /// <summary>Scrolls sideways so that <paramref name="column"/> is in view.</summary>
        public void ScrollColIntoView(UltraGridColumn column)
        {
            m_grid.ScrollColumnIntoView(column);
        }
    }

    /// <summary>A key that performs a grid action when the grid is (or is not) in the given states.</summary>
    public class GridKeyActionMapping
    {
        public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed,
            UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
        {
            KeyCode = keyCode;
            ActionCode = actionCode;
            StateDisallowed = stateDisallowed;
            StateRequired = stateRequired;
            SpecialKeysDisallowed = specialKeysDisallowed;
            SpecialKeysRequired = specialKeysRequired;
        }

        public Keys KeyCode { get; private set; }
        public UltraGridAction ActionCode { get; private set; }
        public UltraGridState StateDisallowed { get; private set; }
        public UltraGridState StateRequired { get; private set; }
        public SpecialKeys SpecialKeysDisallowed { get; private set; }
        public SpecialKeys SpecialKeysRequired { get; private set; }

        internal bool Matches(Keys keyCode, UltraGridState state, SpecialKeys special)
        {
            return keyCode == KeyCode && (state & StateDisallowed) == 0 && (state & StateRequired) == StateRequired &&
                (special & SpecialKeysDisallowed) == 0 && (special & SpecialKeysRequired) == SpecialKeysRequired;
        }
    }

    /// <summary>The key mappings the grid consults before its own key handling (added mappings come first).</summary>
    public class KeyActionMappings : IEnumerable
    {
        private readonly List<GridKeyActionMapping> m_mappings = new List<GridKeyActionMapping>();

        public int Add(GridKeyActionMapping mapping)
        {
            m_mappings.Add(mapping);
            return m_mappings.Count - 1;
        }

        public int Count { get { return m_mappings.Count; } }
        public IEnumerator GetEnumerator() { return m_mappings.GetEnumerator(); }
    }

    /// <summary>Switches the grid's events off and on.</summary>
    public class GridEventManager
    {
        /// <summary>When false the grid raises none of its own events (and calls none of its On... methods).</summary>
        public bool AllEventsEnabled { get; set; }

        internal GridEventManager() { AllEventsEnabled = true; }
    }

    /// <summary>The grid's layout: bands, override, view style and the other display settings.</summary>
    public class UltraGridLayout
    {
        private readonly UltraGrid m_grid;
        private readonly BandsCollection m_bands = new BandsCollection();
        private readonly BandsCollection m_bandsSerializer = new BandsCollection();
        private readonly UltraGridOverride m_override;
        private readonly GroupByBox m_groupByBox;
        private readonly EmptyRowSettings m_emptyRowSettings = new EmptyRowSettings();
        private readonly ValueListsCollection m_valueLists = new ValueListsCollection();
        private ViewStyle m_viewStyle = ViewStyle.MultiBand;
        private ViewStyleBand m_viewStyleBand = ViewStyleBand.Vertical;
        private AutoFitStyle m_autoFitStyle;
        private Appearance m_appearance;
        private bool m_useFixedHeaders;
        private XmlDocument m_pendingLayout;

        internal UltraGridLayout(UltraGrid grid)
        {
            m_grid = grid;
            m_override = new UltraGridOverride(this);
            m_groupByBox = new GroupByBox(this);
        }

        internal UltraGrid Grid { get { return m_grid; } }

        public BandsCollection Bands { get { return m_bands; } }

        /// <summary>Bands described ahead of binding (designer code); each is used for the bound band of its key or index.</summary>
        public BandsCollection BandsSerializer { get { return m_bandsSerializer; } }

        public UltraGridOverride Override { get { return m_override; } }

        /// <summary>The root rows.</summary>
        public RowsCollection Rows { get { return m_grid.Rows; } }

        public ViewStyle ViewStyle
        {
            get { return m_viewStyle; }
            set { if (m_viewStyle != value) { m_viewStyle = value; m_grid.OnBandsVisibilityChanged(); } }
        }

        public ViewStyleBand ViewStyleBand
        {
            get { return m_viewStyleBand; }
            set { if (m_viewStyleBand != value) { m_viewStyleBand = value; m_grid.OnBandRowsOrderChanged(null); } }
        }

        public GroupByBox GroupByBox { get { return m_groupByBox; } }

        /// <summary>The element of the whole grid, for hit-testing (ElementFromPoint).</summary>
        public UIElement UIElement { get { return m_grid.RootElement; } }

        public UIElementBorderStyle BorderStyle { get; set; }

        public AutoFitStyle AutoFitStyle
        {
            get { return m_autoFitStyle; }
            set { m_autoFitStyle = value; m_grid.OnLayoutChanged(); }
        }

        public bool UseFixedHeaders
        {
            get { return m_useFixedHeaders; }
            set { m_useFixedHeaders = value; foreach (UltraGridBand b in m_bands) b.OnLayoutChanged(); }
        }

        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public Scrollbars Scrollbars { get { return m_scrollbars; } set { m_scrollbars = value; m_grid.OnLayoutChanged(); } }
        private Scrollbars m_scrollbars;
        public TabNavigation TabNavigation { get; set; }
        /// <summary>Whether the grid's Text is shown as a caption above it (Default: when there is a Text).</summary>
        public DefaultableBoolean CaptionVisible { get { return m_captionVisible; } set { m_captionVisible = value; m_grid.OnLayoutChanged(); } }
        private DefaultableBoolean m_captionVisible;
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public EmptyRowSettings EmptyRowSettings { get { return m_emptyRowSettings; } }
        public ValueListsCollection ValueLists { get { return m_valueLists; } }

        public Appearance Appearance
        {
            get { return m_appearance ?? (m_appearance = new Appearance()); }
            set { m_appearance = value; m_grid.OnLayoutChanged(); }
        }

        internal Appearance AppearanceOrNull { get { return m_appearance; } }

        /// <summary>Applies the filter conditions to every row again (conditions that look at outside state change their minds).</summary>
        public void RefreshFilters()
        {
            m_grid.OnBandRowsOrderChanged(null);
        }

        /// <summary>Writes the column layout of every band (positions, widths, hidden state, captions, sorting, groups) as XML.</summary>
        public void SaveAsXml(Stream stream, PropertyCategories categories)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("GridLayout");
            doc.AppendChild(root);
            foreach (UltraGridBand band in m_bands) root.AppendChild(WriteBand(doc, band));
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, settings)) doc.Save(writer);
        }

        /// <summary>Reads a layout written by <see cref="SaveAsXml"/> and applies it to the bands of the same keys
        /// (bands bound later take it too).</summary>
        public void LoadFromXml(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(stream);
            }
            catch (XmlException)
            {
                return;     // an empty or foreign stream leaves the layout as it is
            }
            m_pendingLayout = doc;
            foreach (UltraGridBand band in m_bands) ApplyPendingLayout(band);
            m_grid.OnBandRowsOrderChanged(null);
        }

        internal void ApplyPendingLayout(UltraGridBand band)
        {
            if (m_pendingLayout == null || m_pendingLayout.DocumentElement == null) return;
            foreach (XmlElement be in m_pendingLayout.DocumentElement.SelectNodes("Band"))
            {
                if (be.GetAttribute("Key") != band.Key) continue;
                band.Hidden = be.GetAttribute("Hidden") == "true";
                foreach (XmlElement ge in be.SelectNodes("Group"))
                {
                    string key = ge.GetAttribute("Key");
                    UltraGridGroup g = band.Groups.Exists(key) ? band.Groups[key] : band.Groups.Add(key, ge.GetAttribute("Caption"));
                    g.Hidden = ge.GetAttribute("Hidden") == "true";
                    g.Header.SetVisiblePositionDirect(Int(ge, "Position"));
                }
                foreach (XmlElement ce in be.SelectNodes("Column"))
                {
                    UltraGridColumn c = band.Columns.Find(ce.GetAttribute("Key"));
                    if (c == null) continue;
                    c.Hidden = ce.GetAttribute("Hidden") == "true";
                    c.Width = Int(ce, "Width");
                    if (ce.HasAttribute("Caption")) c.Header.Caption = ce.GetAttribute("Caption");
                    c.Header.SetVisiblePositionDirect(Int(ce, "Position"));
                    string group = ce.GetAttribute("Group");
                    c.Group = group.Length > 0 && band.Groups.Exists(group) ? band.Groups[group] : null;
                }
                band.SortedColumns.Clear();
                foreach (XmlElement se in be.SelectNodes("Sort"))
                {
                    UltraGridColumn c = band.Columns.Find(se.GetAttribute("Key"));
                    if (c != null) band.SortedColumns.Add(c, se.GetAttribute("Descending") == "true", se.GetAttribute("GroupBy") == "true");
                }
                band.OnLayoutChanged();
            }
        }

        private static XmlElement WriteBand(XmlDocument doc, UltraGridBand band)
        {
            XmlElement be = doc.CreateElement("Band");
            be.SetAttribute("Key", band.Key);
            be.SetAttribute("Hidden", band.Hidden ? "true" : "false");
            foreach (UltraGridGroup g in band.Groups)
            {
                XmlElement ge = doc.CreateElement("Group");
                ge.SetAttribute("Key", g.Key);
                ge.SetAttribute("Caption", g.Header.Caption ?? string.Empty);
                ge.SetAttribute("Hidden", g.Hidden ? "true" : "false");
                ge.SetAttribute("Position", g.Header.VisiblePosition.ToString(CultureInfo.InvariantCulture));
                be.AppendChild(ge);
            }
            foreach (UltraGridColumn c in band.Columns)
            {
                XmlElement ce = doc.CreateElement("Column");
                ce.SetAttribute("Key", c.Key);
                ce.SetAttribute("Hidden", c.Hidden ? "true" : "false");
                ce.SetAttribute("Width", c.Width.ToString(CultureInfo.InvariantCulture));
                ce.SetAttribute("Caption", c.Header.Caption ?? string.Empty);
                ce.SetAttribute("Position", c.Header.VisiblePosition.ToString(CultureInfo.InvariantCulture));
                ce.SetAttribute("Group", c.Group != null ? c.Group.Key : string.Empty);
                be.AppendChild(ce);
            }
            foreach (SortedColumnsCollection.Entry e in band.SortedColumns.Entries)
            {
                XmlElement se = doc.CreateElement("Sort");
                se.SetAttribute("Key", e.Column.Key);
                se.SetAttribute("Descending", e.Descending ? "true" : "false");
                se.SetAttribute("GroupBy", e.GroupBy ? "true" : "false");
                be.AppendChild(se);
            }
            return be;
        }

        private static int Int(XmlElement e, string name)
        {
            int value;
            return int.TryParse(e.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
