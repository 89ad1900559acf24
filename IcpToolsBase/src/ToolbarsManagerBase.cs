/*
 * Routes the tools of one or more Infragistics toolbar managers (one wrap per pane id) and any
 * attached explorer bars to handlers found by tool id or, failing that, by the tool's category.
 * SetupToolbars and SetupExplorerBar register handlers, then build toolbars, menus and groups from
 * definition objects, holding a resource manager only for that span. A click or value change
 * arrives from a wrap, becomes a tool state, and reaches Execute. Execute raises the cancelable
 * ToolExecuting event, refreshes the state through the handler and then runs it.
 * UpdateToolbarsStates refreshes states for visible toolbars and explorer items, and
 * LoadState/SaveState keep one layout file per pane in a directory.
 */
namespace Agilent.MassMelvavelmetry.Icpms {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Reflection;
    using System.Text;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinExplorerBar;

    /// <summary>
    /// ISupportInitialize is forwarded to each pane wrap that exists at the time of the call.
    /// Dispose releases the wraps, handlers, image lists and per-tool event lists.
    /// </summary>
    public class ToolbarsManagerBase : IDisposable, ISupportInitialize, IToolbarsManager {
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf; ENTER and FINISH bracket the traced method
        /// bodies.
        /// </summary>
        private const string CatWarning = "[WARNING] ToolbarsManagerBase";
        private const string CatEnter = "[ENTER] ToolbarsManagerBase";
        private const string CatFinish = "[FINISH] ToolbarsManagerBase";
        private const string CatError = "[ERROR] ToolbarsManagerBase";
        private const string CatVerbose = "[VERBOSE] ToolbarsManagerBase";

        /// <summary>
        /// Written by BeginInit (Initializing) and EndInit (Initialized); starts as Idle.
        /// </summary>
        private enum InitState {
            Idle,
            Initializing,
            Initialized,
        }

        /// <summary>
        /// Key of the fully transparent placeholder the constructor puts first in the small image
        /// list.
        /// </summary>
        internal const string EmptyImage = "*Empty*";

        /// <summary>
        /// ISupportInitialize phase; see InitState.
        /// </summary>
        private InitState m_initState;

        /// <summary>
        /// Keyed by pane id. The same key names the layout file in LoadState and SaveState, and
        /// most public members loop over these values.
        /// </summary>
        private Dictionary<string, UltraToolbarsManagerWrap> m_managerWraps;

        //
        // Tool definition
        // 

        // For each tool, there's just one tool handler. Corresponding implementation is uniquely installed from
        // toolbars.xml (and explorerbar.xml) at initialization.
        private Dictionary<string, string> m_toolCategoryMap;

        /// <summary>
        /// Category handlers are the fallback in GetHandler; tool handlers, keyed by tool id, are
        /// checked first.
        /// </summary>
        private Dictionary<string, ToolHandlerBase> m_categoryHandlers;
        private Dictionary<string, ToolHandlerBase> m_toolHandlers;

        private Dictionary<string, string> m_toolCatMap;

        //
        // Tool events (dynamic add/remove any time)
        //

        // tool events handling (mainly add per-tool event handler to support runtime main menu generation).
        private Dictionary<string, EventHandlerList> m_toolEventHandlers;

        // Toolbar/Tool states handling.
        // explorerbar's state update is deffered until tool execution.
        private List<UltraExplorerBar> m_explorerBars;

        // resource manager that manages localization-friendly string resources.
        private ResourceManager m_resourceMgr;

        /// <summary>
        /// The small list is given to every pane wrap and explorer bar; the large list only to
        /// explorer bars.
        /// </summary>
        private ImageList m_imageListSmall;
        private ImageList m_imageListLarge;

        /// <summary>
        /// Pushed to every wrap by the Customizable setter and copied into each new pane by
        /// AddPane.
        /// </summary>
        private bool m_customizable;

        #region Caching singleton ToolState instances

        // Cache ToolState objects. 
        // Cost: increases session's memory usage if created for the given type of tool.
        // Gain: Form logic gets simple. (If creation is one-by-one in every tool event, when tool is added later (runtime customization),
        // tool implementation code has to get modified).
        private static ToolState m_toolState;
        /// <summary>
        /// These are static, so every ToolbarsManagerBase instance shares them. GetToolState
        /// rebinds their Tool on each call, so a returned instance stays valid only until the next
        /// call for the same tool type.
        /// </summary>
        private static PopupMenuToolState m_popupToolState;
        private static ComboBoxToolState m_comboBoxToolState;
        private static TextBoxToolState m_textBoxToolState;
        private static CheckToolState m_checkToolState;

        #endregion

        #region Tool Events

        // cache the flag set by BeforeToolDropdown and reset by AfterToolCloseup.
        private bool m_isMenuDropDown;

        /// <summary>
        /// Keys into the per-tool EventHandlerList entries; AddToolEventHandler stores delegates
        /// under them and BeforeToolDropdown/AfterToolCloseup read them back.
        /// </summary>
        internal static object EvtKeyBeforeToolDropdown = new object();

        internal static object EvtKeyAfterToolCloseup = new object();

        #endregion // Tool Events

        /// <summary>
        /// Creates empty registries and both image lists, then seeds the small list with the
        /// transparent placeholder.
        /// </summary>
        public ToolbarsManagerBase() {

            // The same colour is the transparent key of both lists, so pixels of exactly this
            // colour are not drawn.
            Color transparent = Color.FromArgb(255, 255, 0, 255);

            m_managerWraps = new Dictionary<string, UltraToolbarsManagerWrap>();

            m_toolCategoryMap = new Dictionary<string, string>();
            m_categoryHandlers = new Dictionary<string, ToolHandlerBase>();
            m_toolHandlers = new Dictionary<string, ToolHandlerBase>();
            m_toolCatMap = new Dictionary<string, string>();
            
            // 32-bit depth keeps per-pixel alpha; the 16x16 size also sets the placeholder's size
            // below.
            m_imageListSmall = new ImageList {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16),
                TransparentColor = transparent
            };

            m_imageListLarge = new ImageList {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(32, 32),
                TransparentColor = transparent
            };

            // Per-tool event lists are created lazily in AddToolEventHandler, so this starts
            // empty.
            m_toolEventHandlers = new Dictionary<string, EventHandlerList>();

            // Support implementation of nonspecified image by inserting an empty image.
            Bitmap image = new Bitmap(m_imageListSmall.ImageSize.Width, m_imageListSmall.ImageSize.Height);
            // The bitmap is filled entirely with the transparent colour, so a tool pointing at
            // EmptyImage shows nothing but keeps a 16x16 slot. Being the first image added, it
            // sits at index 0.
            using (Graphics g = Graphics.FromImage(image)) {
                using (Brush brush = new SolidBrush(m_imageListSmall.TransparentColor)) {
                    g.FillRectangle(brush, 0, 0, image.Width, image.Height);
                    m_imageListSmall.Images.Add(EmptyImage, image);
                }
            }
        }

        /// <summary>
        /// Calls Dispose(false), which releases nothing because all cleanup sits under the
        /// disposing branch.
        /// </summary>
        ~ToolbarsManagerBase() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each block tests its field for null and then nulls it, so a repeated call skips the
        /// blocks already done.
        /// </summary>
        protected virtual void Dispose(bool disposing) {

            if (disposing) {

                //
                // Resource needs to be freed at Form disposal
                //

                if (m_managerWraps != null) {
                    // Wraps are disposed before the dictionary is cleared, so every pane's toolbar
                    // manager is released.
                    foreach (var mgrWrap in m_managerWraps.Values) {
                        mgrWrap.Dispose();
                    }
                    m_managerWraps.Clear();
                    m_managerWraps = null;
                }

                #region Dispose handlers (tool/toolbar definitions)

                if (m_toolCategoryMap != null) {
                    m_toolCategoryMap.Clear();
                    m_toolCategoryMap = null;
                }

                if (m_categoryHandlers != null) {
                    // Handlers from both SetupToolbars and the Register* methods are disposed
                    // here.
                    foreach (ToolHandlerBase handler in m_categoryHandlers.Values) {
                        handler.Dispose();
                    }
                    m_categoryHandlers.Clear();
                    m_categoryHandlers = null;
                }

                if (m_toolHandlers != null) {
                    foreach (ToolHandlerBase handler in m_toolHandlers.Values) {
                        handler.Dispose();
                    }
                    m_toolHandlers.Clear();
                    m_toolHandlers = null;
                }

                if (m_toolCategoryMap != null) {
                    m_toolCategoryMap.Clear();
                    m_toolCategoryMap = null;
                }

                #endregion

                #region Dispose Images

                // The image lists are also assigned to wraps and explorer bars, so they are
                // disposed after the wraps above.
                if (m_imageListSmall != null) {
                    m_imageListSmall.Dispose();
                    m_imageListSmall = null;
                }

                if (m_imageListLarge != null) {
                    m_imageListLarge.Dispose();
                    m_imageListLarge = null;
                }

                #endregion

                // Each per-tool EventHandlerList is disposed; the dictionary itself is cleared but
                // kept.
                if (m_toolEventHandlers != null) {
                    foreach (EventHandlerList list in m_toolEventHandlers.Values) {
                        list.Dispose();
                    }
                    m_toolEventHandlers.Clear();
                }
            }
        }

        /// <summary>
        /// Only panes already added receive BeginInit; a pane added later gets neither this nor
        /// EndInit.
        /// </summary>
        public void BeginInit() {
            m_initState = InitState.Initializing;
            foreach (ISupportInitialize mgr in m_managerWraps.Values) {
                mgr.BeginInit();
            }
        }

        public void EndInit() {
            m_initState = InitState.Initialized;
            foreach (ISupportInitialize mgr in m_managerWraps.Values) {
                mgr.EndInit();
            }
        }

        /// <summary>
        /// The setter maps true to RuntimeCustomizationOptions.All and false to None, and also
        /// toggles the quick-customize button on each existing pane.
        /// </summary>
        public bool Customizable {
            get {
                return m_customizable;
            }
            set {
                m_customizable = value;
                foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                    mgrWrap.RuntimeCustomizationOptions = m_customizable ? RuntimeCustomizationOptions.All : RuntimeCustomizationOptions.None;
                    mgrWrap.ShowQuickCustomizeButton = m_customizable;
                }
            }
        }

        /// <summary>
        /// Default style. The setter applies the value to every existing pane before storing it,
        /// and AddPane reads the stored value for later panes.
        /// </summary>
        private ToolbarStyle m_toolbarStyle = ToolbarStyle.Office2003;
        public ToolbarStyle ToolbarStyle {
            get {
                return m_toolbarStyle;
            }
            set {
                foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                    mgrWrap.Style = value;
                }
                m_toolbarStyle = value;
            }
        }

        /// <summary>
        /// The new wrap is bound to this manager, docked in the given control, and given the
        /// current customization setting, small image list and style. Reusing a pane id replaces
        /// the dictionary entry.
        /// </summary>
        public void AddPane(string paneId, Control control) {
            UltraToolbarsManagerWrap mgrWrap = new UltraToolbarsManagerWrap(this);
            mgrWrap.DockWithinContainer = control;
            mgrWrap.RuntimeCustomizationOptions = Customizable ? RuntimeCustomizationOptions.All : RuntimeCustomizationOptions.None;
            mgrWrap.ShowQuickCustomizeButton = Customizable;
            mgrWrap.ImageListSmall = m_imageListSmall;
            mgrWrap.Style = m_toolbarStyle;
            m_managerWraps[paneId] = mgrWrap;
        }

        /// <summary>
        /// A null definition is ignored; otherwise the definition registers itself through AddTo.
        /// </summary>
        public void AddTool(ToolDefinitionBase definition) {
            if (definition != null) definition.AddTo(this);
        }

        /// <summary>
        /// Dictionary lookup, so a null id throws ArgumentNullException.
        /// </summary>
        public bool ContainsCategoryHandler(string id) {
            return m_categoryHandlers.ContainsKey(id);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if a handler for the same category is already
        /// registered.
        /// </summary>
        public void AddCategoryHandler(CategoryToolHandler handler) {
            m_categoryHandlers.Add(handler.Category, handler);
        }

        /// <summary>
        /// Unknown ids are ignored, and the removed handler is not disposed.
        /// </summary>
        public void RemoveCategoryHandler(string id) {
            if (m_categoryHandlers.ContainsKey(id)) {
                m_categoryHandlers.Remove(id);
            }
        }

        public bool ContainsToolHandler(string id) {
            return m_toolHandlers.ContainsKey(id);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate tool id.
        /// </summary>
        public void AddToolHandler(ToolHandler handler) {
            m_toolHandlers.Add(handler.Id, handler);
        }

        /// <summary>
        /// Returns the key of the first pane's active tool in dictionary order. If no pane has one,
        /// hit-tests the cursor for an explorer bar item; otherwise returns null.
        /// </summary>
        public string GetActiveToolId() {

            // window refernce to search for mouse location.
            Control dockWithinContainer = null;

            // first, search activeTool in all managers.
            foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                // The first pane's container is kept as the root of the cursor hit-test below.
                if (dockWithinContainer == null) dockWithinContainer = mgrWrap.DockWithinContainer;
                if (mgrWrap.ActiveTool != null) {
                    return mgrWrap.ActiveTool.Key;
                }
            }

            // then search explorer bar.
            // Explorerbar does not support ActiveItem (this is not a popup menu),
            // so use global mouse pointer location and check the matching after recursive search explorerbar.
            Point mousePosition = Cursor.Position;
            // Walks down through visible children under the cursor until none is found, leaving
            // the deepest control in found. Example: a form holding a panel holding an explorer
            // bar ends at the explorer bar.
            Control child = dockWithinContainer != null ?
                dockWithinContainer.GetChildAtPoint(dockWithinContainer.PointToClient(mousePosition), GetChildAtPointSkip.Invisible) : null;
            Control found = child;
            while (child != null) {
                child = child.GetChildAtPoint(child.PointToClient(mousePosition), GetChildAtPointSkip.Invisible);
                if (child != null) found = child;
            }
            // Only the deepest control is checked; if it is not an explorer bar, or no item lies
            // under the cursor, the result is null.
            UltraExplorerBar eb = found as UltraExplorerBar;
            if (eb != null) {
                UltraExplorerBarItem item = eb.ItemFromPoint(eb.PointToClient(mousePosition));
                if (item != null) return item.Key;
            }

            return null;
        }
        
        /// <summary>
        /// The indexer throws KeyNotFoundException for a pane id that was never added.
        /// </summary>
        public void SetPaneControl(string paneId, Control control) {
            m_managerWraps[paneId].DockWithinContainer = control;
        }

        /// <summary>
        /// Handlers are registered before toolbars and context menus are built. Each handler gets
        /// the given assembly. The resource manager is exposed through the ResourceManager property
        /// only while the definitions' AddTo calls run, then cleared.
        /// </summary>
        public void SetupToolbars(ToolDefinitions definitions, Assembly assembly, ResourceManager resourceMgr) {
            if (definitions == null) throw new ArgumentNullException("definitions");
            m_resourceMgr = resourceMgr;
            if (definitions.CategoryToolHandlers != null) {
                foreach (CategoryToolHandler handler in definitions.CategoryToolHandlers) {
                    handler.Assembly = assembly;
                    AddCategoryHandler(handler);
                }
            }
            if (definitions.ToolHandlers != null) {
                foreach (ToolHandler handler in definitions.ToolHandlers) {
                    handler.Assembly = assembly;
                    AddToolHandler(handler);
                }
            }
            if (definitions.Toolbars != null) {
                foreach (ToolbarDefinition toolbar in definitions.Toolbars) {
                    toolbar.AddTo(this);
                }
            }
            if (definitions.ContextMenus != null) {
                foreach (MenuDefinition menu in definitions.ContextMenus) {
                    menu.AddTo(this);
                }
            }
            m_resourceMgr = null;
        }
        
        /// <summary>
        /// A toolbar is refreshed only if it is visible, its dock container is null or visible, and
        /// that container's parent is null or visible. Example: a visible toolbar in a visible
        /// panel on a hidden form is skipped.
        /// </summary>
        public void UpdateToolbarsStates() {
            foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                foreach (UltraToolbar toolbar in mgrWrap.Toolbars) {
                    if (toolbar.Visible) {
                        Control toolbarContainer = toolbar.ToolbarsManager.DockWithinContainer;
                        if (toolbarContainer == null || toolbarContainer.Visible) {
                            toolbarContainer = toolbarContainer != null ? toolbarContainer.Parent : null;
                            if (toolbarContainer == null || toolbarContainer.Visible) {
                                UpdateToolStates(toolbar.Tools);
                            }
                        }
                    }
                }
            }
            if (m_explorerBars != null) {
                foreach (UltraExplorerBar explorerBar in m_explorerBars) {
                    if (explorerBar.Visible) {
                        foreach (UltraExplorerBarGroup group in explorerBar.Groups) {
                            foreach (UltraExplorerBarItem item in group.Items) {
                                // Separators have no handler, so they are skipped before any
                                // handler lookup.
                                if (item.Settings.Style != ItemStyle.Separator) {
                                    // A new ExplorerBarItemState wraps each item so the same
                                    // handler SetState used for toolbar tools can act on explorer
                                    // items.
                                    ExplorerBarItemState state = new ExplorerBarItemState();
                                    state.Item = item;
                                    ToolHandlerBase handler = GetHandler(item.Key);
                                    if (handler == null) {
                                        // A missing handler is only traced; the remaining items
                                        // are still updated.
                                        Trace.WriteLineIf(ts.TraceError, "ToolHandler not found: " + state.Id, CatError);
                                    } else {
                                        UpdateToolState(state, handler);
                                    }
                                    // The item is detached after use so the temporary state holds
                                    // no reference to it.
                                    state.Item = null;
                                }
                            }
                        }
                    }
                }
            }
        }

        /************************
         * ToolbarsManager methods
         */
        #region IToolbarsManager implementation

        public IToolbar GetToolbar(string pane, string id) {
            // Returns a new ToolbarImpl wrapper on each call, or null if either the pane or the
            // toolbar id is unknown.
            if (m_managerWraps.ContainsKey(pane) && m_managerWraps[pane].Toolbars.Exists(id)) {
                return new ToolbarImpl(m_managerWraps[pane].Toolbars[id]);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Uses CreateToolState rather than GetToolState, so the caller gets its own state object,
        /// not the shared cached one. The first pane that has the id wins.
        /// </summary>
        public IToolState GetTool(string id) {
            foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                if (mgrWrap.Tools.Exists(id)) {
                    return CreateToolState(mgrWrap.Tools[id]);
                }
            }
            return null;
        }

        /// <summary>
        /// Unknown panes yield an empty array rather than null.
        /// </summary>
        public string[] GetToolbarIds(string paneId) {
            if (m_managerWraps.ContainsKey(paneId)) {
                List<string> toolbarKeys = new List<string>(); ;
                foreach (UltraToolbar toolbar in m_managerWraps[paneId].Toolbars) {
                    toolbarKeys.Add(toolbar.Key);
                }
                return toolbarKeys.ToArray();
            } else {
                return new string[0];
            }
        }

        /// <summary>
        /// Each pane loads from path, then the separator, then the pane id; with a directory
        /// "state" and pane "Main" on Windows that is "state\Main". A missing directory or file
        /// leaves the pane as it was.
        /// </summary>
        public void LoadState(string path) {
            if (!Directory.Exists(path)) return; // bailout
            foreach (string key in m_managerWraps.Keys) {
                StringBuilder filePath = new StringBuilder(path);
                filePath.Append(Path.DirectorySeparatorChar);
                filePath.Append(key);
                if (File.Exists(filePath.ToString())) {
                    m_managerWraps[key].LoadFromBinary(filePath.ToString());
                    // After a pane's layout is loaded, every tool in that pane is set enabled.
                    foreach (ToolBase tool in m_managerWraps[key].Tools) tool.SharedProps.Enabled = true;
                }
            }
            // Reassigning the property pushes the current customization options onto every pane
            // after the layouts are loaded.
            Customizable = m_customizable;
        }

        /// <summary>
        /// Creates the directory if needed and writes one file per pane, named after the pane id as
        /// in LoadState.
        /// </summary>
        public void SaveState(string path) {
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            foreach (string key in m_managerWraps.Keys) {
                StringBuilder filePath = new StringBuilder(path);
                filePath.Append(Path.DirectorySeparatorChar);
                filePath.Append(key);
                // OpenOrCreate does not truncate, so SetLength(0) empties an existing file first;
                // otherwise a shorter save would leave old bytes at the end.
                using (Stream stm = new FileStream(filePath.ToString(), FileMode.OpenOrCreate, FileAccess.Write)) {
                    stm.SetLength(0);
                    m_managerWraps[key].SaveAsBinary(stm, true);
                }
            }
        }

        private event System.ComponentModel.CancelEventHandler m_toolExecuting;

        /// <summary>
        /// Subscribers can set Cancel to stop Execute before the handler runs.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler ToolExecuting {
            add {
                m_toolExecuting += value;
            }
            remove {
                m_toolExecuting -= value;
            }
        }

        /// <summary>
        /// Raised by Execute after the handler lookup succeeds and before any state update.
        /// </summary>
        protected virtual void OnToolExecuting(CancelEventArgs e) {
            Trace.WriteLineIf(ts.TraceInfo, "OnToolExecuting", CatEnter);
            if (m_toolExecuting != null) m_toolExecuting(this, e);
            Trace.WriteLineIf(ts.TraceInfo, "OnToolExecuting", CatFinish);
        }

        #endregion

        
        /************************
         * Tool management methods
         */
        public string[] GetPaneIds() {
            // Order follows the dictionary's enumeration of pane ids.
            List<string> paneIds = new List<string>(m_managerWraps.Keys);
            return paneIds.ToArray();
        }

        /// <summary>
        /// Groups are created as _Group, so they can be used through IExplorerBarGroup. Each
        /// group's tools are registered with the manager and added to the group. The bar is then
        /// tracked for state updates and its events are routed to the tool click path.
        /// </summary>
        public void SetupExplorerBar(UltraExplorerBar explorerBar, ExplorerBarDefinition definition, ResourceManager resourceMgr) {
            m_resourceMgr = resourceMgr;
            explorerBar.ImageListSmall = m_imageListSmall;
            explorerBar.ImageListLarge = m_imageListLarge;
            if (definition.Groups != null) {
                foreach (ExplorerBarGroup barGroup in definition.Groups) {
                    UltraExplorerBarGroup group = new _Group(barGroup.Id);
                    explorerBar.Groups.Add(group);
                    barGroup.SetupGroup(this, group);
                    if (barGroup.Tools != null) {
                        foreach (ToolDefinitionBase toolDef in barGroup.Tools) {
                            // ownership of ctg and tool is kept here and not delegated to exploerbar only because ownertoolbarsmanager has to be specified.
                            toolDef.AddTo(this);
                            // The first AddTo registers the tool with the manager and the second
                            // adds its item to this group.
                            toolDef.AddTo(this, group);
                        }
                    }
                }
            }
            // The list is created on first use; OnExplorerBarDisposed sets it back to null when
            // the last bar goes away.
            if (m_explorerBars == null) m_explorerBars = new List<UltraExplorerBar>();
            m_explorerBars.Add(explorerBar);
            explorerBar.Disposed += OnExplorerBarDisposed;
            explorerBar.GroupClick += OnExplorerBarGroupClick;
            explorerBar.ItemClick += OnExplorerBarItemClick;
            explorerBar.ItemCheckStateChanging += OnExplorerBarItemStateChanging;
            m_resourceMgr = null;
        }

        /// <summary>
        /// A group click runs as a tool click only if some pane holds a tool whose key equals the
        /// group key.
        /// </summary>
        private void OnExplorerBarGroupClick(object sender, GroupEventArgs e) {
            IToolState tool = GetTool(e.Group.Key);
            if (tool != null) OnToolClick(tool);
        }

        /// <summary>
        /// Exposes the base Expanded property through IExplorerBarGroup by explicit implementation.
        /// </summary>
        class _Group : UltraExplorerBarGroup, IExplorerBarGroup {
            internal _Group(string id) : base(id) { }
            #region IExplorerBarGroup Members
            bool IExplorerBarGroup.Expanded {
                get {
                    return base.Expanded;
                }
                set {
                    base.Expanded = value;
                }
            }
            #endregion
        }

        /// <summary>
        /// Unhooks handlers and stops tracking the disposed bar. Setting the list to null when
        /// empty makes UpdateToolbarsStates skip explorer bars entirely.
        /// </summary>
        private void OnExplorerBarDisposed(object sender, EventArgs e) {
            UltraExplorerBar explorerBar = sender as UltraExplorerBar;
            if (explorerBar != null) {
                explorerBar.Disposed -= OnExplorerBarDisposed;
                explorerBar.ItemClick -= OnExplorerBarItemClick;
                explorerBar.ItemCheckStateChanging -= OnExplorerBarItemStateChanging;
                m_explorerBars.Remove(explorerBar);
                if (m_explorerBars.Count == 0) m_explorerBars = null;
            }
        }

        /// <summary>
        /// Items are matched to pane tools by key; an item whose key has no tool in any pane does
        /// nothing.
        /// </summary>
        private void OnExplorerBarItemClick(object sender, ItemEventArgs e) {
            IToolState tool = GetTool(e.Item.Key);
            if (tool != null) OnToolClick(tool);
        }

        /// <summary>
        /// A check-state change runs the same click path as a plain click, using the same key
        /// lookup.
        /// </summary>
        private void OnExplorerBarItemStateChanging(object sender, CancelableItemEventArgs e) {
            IToolState tool = GetTool(e.Item.Key);
            if (tool != null) OnToolClick(tool);
        }

        /// <summary>
        /// Passed to every handler's SetState and Execute and to the per-tool dropdown delegates;
        /// null unless a subclass overrides it.
        /// </summary>
        virtual protected object UiState {
            get {
                return null;
            }
        }

        /// <summary>
        /// Clicks and value changes both default to Execute; subclasses can override either one
        /// separately.
        /// </summary>
        virtual protected void OnToolClick(IToolState tool) {
            Execute(tool);
        }

        virtual protected void OnToolValueChanged(IToolState tool) {
            Execute(tool);
        }


        /// <summary>
        /// Order: find the handler, raise ToolExecuting, refresh state through the handler, then
        /// run it. A missing handler or a cancel returns quietly; other exceptions are traced and
        /// rethrown.
        /// </summary>
        public virtual void Execute(IToolState tool) {
            Trace.WriteLineIf(ts.TraceInfo, "Execute", CatEnter);
            try {

                if (tool == null) throw new ArgumentNullException("tool");

                ToolHandlerBase handler = GetHandler(tool.Id);
                if (handler == null) {
                    Trace.WriteLineIf(ts.TraceError, "ToolHandler not found: " + tool.Id, CatError);
                    return;
                }

                CancelEventArgs e = new CancelEventArgs();
                OnToolExecuting(e);
                if (e.Cancel) {
                    Trace.WriteLineIf(ts.TraceVerbose, "Execution canceled by ToolExecuting event consumer", CatVerbose);
                    return;
                }
                // Executing is set for the duration of the refresh and run and is cleared in
                // finally even if the handler throws.
                ToolStateBase toolState = (tool as ToolStateBase);

                try {
                    toolState.Executing = true;

                    // The state is refreshed first so the enabled check below reflects the
                    // handler's current view.
                    UpdateToolState(tool, handler);

                    // If the tool is still disabled after the refresh, this call only re-enables
                    // it and the handler does not run.
                    if (!tool.Enabled) {
                        tool.Enabled = true;
                    } else {
                        handler.Execute(tool, UiState);
                    }
                } finally {
                    toolState.Executing = false;
                }

            } catch (Exception e) {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            } finally {
                Trace.WriteLineIf(ts.TraceInfo, "Execute", CatFinish);
            }
        }

        // Just the same, used only internally.
        internal IEnumerable<UltraToolbarsManagerWrap> ManagerWraps {
            // Returns the live value collection, not a copy.
            get {
                return m_managerWraps.Values;
            }
        }

        /// <summary>
        /// Non-null only while SetupToolbars or SetupExplorerBar is running.
        /// </summary>
        internal ResourceManager ResourceManager {
            get {
                return m_resourceMgr;
            }
        }

        internal ImageList ImageListSmall {
            get {
                return m_imageListSmall;
            }
        }

        internal ImageList ImageListLarge {
            get {
                return m_imageListLarge;
            }
        }

        //
        // Tool state handling-related.
        //
        virtual protected void UpdateToolState(IToolState tool, ToolHandlerBase handler) {
            // Delegates to the handler, passing UiState; subclasses can override to change how
            // state is refreshed.
            handler.SetState(tool, UiState);
        }

        #region Implementation (internal or protected methods)
        /// <summary>
        /// Returns null for an unknown pane instead of throwing like the indexer.
        /// </summary>
        internal UltraToolbarsManagerWrap GetManagerWrap(string paneId) {
            if (!m_managerWraps.ContainsKey(paneId)) {
                return null;
            }
            return m_managerWraps[paneId];
        }

        internal delegate void ToolMethod(IToolState tool, object uiState);

        /// <summary>
        /// The first category registered for a tool stays. Example: tool "Open" mapped to "File"
        /// and then to "Edit" remains "File" and the conflict is traced; mapping it to "File" again
        /// changes nothing.
        /// </summary>
        internal void RegisterToolCategory(string id, string category) {
            if (m_toolCategoryMap.ContainsKey(id) && m_toolCategoryMap[id] != category) {
                Trace.WriteLineIf(ts.TraceError, "Tool/Category mapping confliction: tool=" + id, CatError);
                return;
            }
            m_toolCategoryMap[id] = category;
        }

        // Local helper implementation.
        internal void UpdateToolStates(ToolsCollection tools) {
            // Refreshes each tool in the collection through the overload below.
            foreach (ToolBase tool in tools) {
                UpdateToolState(tool);
            }
        }

        /// <summary>
        /// Uses the shared cached state, so its Tool is reset to null afterwards. Tool types
        /// GetToolState does not map, and tools with no handler, are skipped.
        /// </summary>
        internal void UpdateToolState(ToolBase tool) {

            StateButtonTool sbTool = tool as StateButtonTool;
            // A state button without a small image gets checkmark display so its menu entry still
            // shows its checked state.
            if (sbTool != null && sbTool.SharedProps.AppearancesSmall.Appearance.Image == null) {
                // [consideration needed] as the first step, hard-wired to focus on the case without image setting.
                sbTool.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
            }

            ToolState ts = GetToolState(tool);
            if (ts != null) {
                ToolHandlerBase handler = GetHandler(tool.Key);
                if (handler != null) handler.SetState(ts, UiState);
                ts.Tool = null;
            }
        }

        internal string GetToolCategory(string id) {
            if (m_toolCategoryMap.ContainsKey(id)) return m_toolCategoryMap[id];
            return null;
        }

        /// <summary>
        /// Tests run in order and the first match wins. Whatever is returned is one of the static
        /// shared instances, rebound to this tool; other tool types give null.
        /// </summary>
        internal ToolState GetToolState(ToolBase tool) {
            // Due to the fact that this is a singleton, this function is only good for creating tool states that
            // modify infragistics ToolBase classes in place instead of creating new tools. For example,
            // - Do not create StateButtonTools from a StateButtonTool
            // - Do create ComboBoxStates from ComboBoxTools (This creates a new tool.)
            ToolState toolState = null;
            if (tool is StateButtonTool) {
                if (m_checkToolState == null) m_checkToolState = new CheckToolState();
                toolState = m_checkToolState;
            } else if (tool is PopupMenuTool) {
                if (m_popupToolState == null) m_popupToolState = new PopupMenuToolState(this);
                toolState = m_popupToolState;
            } else if (tool is ComboBoxTool) {
                if (m_comboBoxToolState == null) m_comboBoxToolState = new ComboBoxToolState(this);
                toolState = m_comboBoxToolState;
            } else if (tool is TextBoxTool) {
                if (m_textBoxToolState == null) m_textBoxToolState = new TextBoxToolState();
                toolState = m_textBoxToolState;
            } else if (tool is ButtonTool || tool is PopupMenuTool || tool is LabelTool) {
                if (m_toolState == null) m_toolState = new ToolState();
                toolState = m_toolState;
            } else
                return null;
            toolState.Tool = tool;
            return toolState;
        }

        /// <summary>
        /// Tool-specific handler first, then the category handler through the tool's category.
        /// Example: tool "Save" has no own handler, maps to "File", and a "File" handler exists, so
        /// that handler is returned.
        /// </summary>
        internal ToolHandlerBase GetHandler(string id) {
            if (m_toolHandlers.ContainsKey(id)) {
                return m_toolHandlers[id];
            }
            if (m_toolCategoryMap.ContainsKey(id)) {
                string category = m_toolCategoryMap[id];
                if (m_categoryHandlers.ContainsKey(category)) {
                    return m_categoryHandlers[category];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks only at the first pane in enumeration order: if that pane lacks the id, the loop
        /// stops and null is returned.
        /// </summary>
        internal ToolBase GetRepresentativeTool(string id) {
            foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                if (!mgrWrap.Tools.Exists(id)) break; // all tools implement the same set, so no need to search.
                return mgrWrap.Tools[id];
            }
            return null;
        }

        /// <summary>
        /// The per-tool list is created on first use; EventHandlerList combines several delegates
        /// added under the same key.
        /// </summary>
        internal void AddToolEventHandler(string toolId, object eventKey, Delegate handler) {
            if (!m_toolEventHandlers.ContainsKey(toolId)) m_toolEventHandlers.Add(toolId, new EventHandlerList());
            m_toolEventHandlers[toolId].AddHandler(eventKey, handler);
        }

        /// <summary>
        /// Unknown tool ids are ignored.
        /// </summary>
        internal void RemoveToolEventHandler(string toolId, object eventKey, Delegate handler) {
            if (m_toolEventHandlers.ContainsKey(toolId)) m_toolEventHandlers[toolId].RemoveHandler(eventKey, handler);
        }

        /************************
         * Tool handling methods.
         */
        #region Call backs from ToolbarMgrWrap
        //
        // Call-back methods from ToolbarMgrWrap.
        //

        internal void ToolClick(ToolClickEventArgs e) {
            // Called by a wrap on a click. The state is the shared cached instance, and tool types
            // without a state are traced and dropped.
            IToolState state = GetToolState(e.Tool);

            if (state == null) {
                Trace.WriteLineIf(ts.TraceError, "ToolClick: failed to get IToolState:" + e.Tool.Key, CatError);
                return;
            }
            OnToolClick(state);
        }

        /// <summary>
        /// Same path as ToolClick but reaches OnToolValueChanged.
        /// </summary>
        internal void ToolValueChanged(ToolEventArgs e) {
            IToolState state = GetToolState(e.Tool);
            if (state == null) {
                Trace.WriteLineIf(ts.TraceError, "ToolValueChanged: failed to get IToolState: " + e.Tool.Key, CatError);
                return;
            }
            OnToolValueChanged(state);
        }

        /// <summary>
        /// Sets the drop-down flag and invokes any delegate registered for this tool under
        /// EvtKeyBeforeToolDropdown with the state and UiState. Then, for a popup menu, refreshes
        /// its child tools and cancels the drop-down if the menu has no tools.
        /// </summary>
        internal void BeforeToolDropdown(BeforeToolDropdownEventArgs e) {
            m_isMenuDropDown = true;
            if (m_toolEventHandlers.ContainsKey(e.Tool.Key)) {
                IToolState state = GetToolState(e.Tool);
                Delegate evtHandler = m_toolEventHandlers[e.Tool.Key][EvtKeyBeforeToolDropdown];
                if (evtHandler != null) evtHandler.DynamicInvoke(state, UiState);
            }

            if (e.Tool is PopupMenuTool) {
                UpdateToolStates(((PopupMenuTool)e.Tool).Tools);
                if (((PopupMenuTool)e.Tool).Tools.Count == 0) e.Cancel = true;
            }
        }

        /// <summary>
        /// Invokes any delegate registered for this tool under EvtKeyAfterToolCloseup; finally
        /// clears the drop-down flag even if that delegate throws.
        /// </summary>
        internal void AfterToolCloseup(ToolEventArgs e) {
            try {
                if (m_toolEventHandlers.ContainsKey(e.Tool.Key)) {
                    IToolState state = GetToolState(e.Tool);
                    Delegate evtHandler = m_toolEventHandlers[e.Tool.Key][EvtKeyAfterToolCloseup];
                    if (evtHandler != null) evtHandler.DynamicInvoke(state, UiState);
                }
            } finally {
                m_isMenuDropDown = false;
            }
        }

        /// <summary>
        /// True between BeforeToolDropdown and AfterToolCloseup.
        /// </summary>
        internal bool IsMenuDropDown {
            get {
                return m_isMenuDropDown;
            }
        }
        #endregion

        /// <summary>
        /// Builds a new state object on each call, so it is safe to keep, unlike GetToolState's
        /// shared instances; unmapped tool types give null.
        /// </summary>
        internal IToolState CreateToolState(ToolBase tool) {
            // Unlike GetToolState, this function, while a little inefficient, does the right thing as far as
            // returning an IToolState and not changing the item that is passed in.

            ToolState toolState = null;
            if (tool is StateButtonTool) {
                toolState = new CheckToolState();
            } else if (tool is ComboBoxTool) {
                toolState = new ComboBoxToolState(this);
            } else if (tool is TextBoxTool) {
                toolState = new TextBoxToolState();
            } else if (tool is ButtonTool || tool is LabelTool) {
                toolState = new ToolState();
            } else if (tool is PopupMenuTool) {
                toolState = new PopupMenuToolState(this);
            } else
                return null;
            toolState.Tool = tool;
            return toolState;
        }

        #endregion // Implementation (internal or protected methods)

        /// <summary>
        /// True if any pane has a tool with this id.
        /// </summary>
        public bool ContainsTool(string id) {
            foreach (UltraToolbarsManager mgr in m_managerWraps.Values) {
                if (mgr.Tools.Exists(id)) return true;
            }
            return false;
        }
        /// <summary>
        /// Removes the tool from every pane that has it; handlers and the category map are left as
        /// they are.
        /// </summary>
        public void RemoveTool(string id) {
            foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                if (mgrWrap.Tools.Exists(id)) {
                    mgrWrap.Tools.Remove(mgrWrap.Tools[id]);
                }
            }
        }

        /// <summary>
        /// Builds a button definition and registers it through the same AddTo path used for
        /// definitions in SetupToolbars.
        /// </summary>
        public void RegisterButton(string id, string category, string caption, string tooltipText) {
            ButtonDefinition buttonDef = new ButtonDefinition();
            buttonDef.Id = id;
            buttonDef.Category = category;
            buttonDef.Caption = caption;
            buttonDef.Tooltip = tooltipText;
            buttonDef.AddTo(this);
        }

        /// <summary>
        /// Same as RegisterButton but creates a check button definition.
        /// </summary>
        public void RegisterCheckButton(string id, string category, string caption, string tooltipText) {
            CheckButtonDefinition buttonDef = new CheckButtonDefinition();
            buttonDef.Id = id;
            buttonDef.Category = category;
            buttonDef.Caption = caption;
            buttonDef.Tooltip = tooltipText;
            buttonDef.AddTo(this);
        }

        /// <summary>
        /// Same as RegisterButton but creates a popup menu definition.
        /// </summary>
        public void RegisterPopupMenu(string id, string category, string caption, string tooltipText) {
            PopupMenuDefinition menuDef = new PopupMenuDefinition();
            menuDef.Id = id;
            menuDef.Category = category;
            menuDef.Caption = caption;
            menuDef.Tooltip = tooltipText;
            menuDef.AddTo(this);
        }

        /// <summary>
        /// Wraps the interface in a ToolHandlerBase; a duplicate category throws ArgumentException.
        /// </summary>
        public void RegisterCategoryHandler(string category, IToolHandler handler) {
            m_categoryHandlers.Add(category, new ToolHandlerBase(handler));
        }

        /// <summary>
        /// Wraps the interface in a ToolHandlerBase; a duplicate id throws ArgumentException.
        /// </summary>
        public void RegisterToolHandler(string id, IToolHandler handler) {
            m_toolHandlers.Add(id, new ToolHandlerBase(handler));
        }

        /// <summary>
        /// Images are keyed by tool id in the small list, so calling again with the same id
        /// replaces the image.
        /// </summary>
        public void SetToolImage(string id, Image image) {
            if (m_imageListSmall.Images.ContainsKey(id)) {
                m_imageListSmall.Images[m_imageListSmall.Images.IndexOfKey(id)] = image;
            } else {
                m_imageListSmall.Images.Add(id, image);
            }
            // A new image is appended at the end and a replaced image keeps its index, so the
            // index is read afterwards. With EmptyImage and two other images present, replacing
            // the first of the two keeps index 1.
            int imageIndex = m_imageListSmall.Images.IndexOfKey(id);
            // Only tools that already exist in a pane get the index; tools created later do not
            // pick it up here.
            foreach (UltraToolbarsManagerWrap mgrWrap in m_managerWraps.Values) {
                if (mgrWrap.Tools.Exists(id)) {
                    mgrWrap.Tools[id].SharedProps.AppearancesSmall.Appearance.Image = imageIndex;
                }
            }
        }

        /// <summary>
        /// The pane and its main menu bar must both exist; otherwise the call is traced and ignores
        /// the menu. The menu is registered with the manager first and then added to that toolbar.
        /// </summary>
        public void RegisterMainMenu(string id, string mainPaneId, string mainMenuBarId, string category, string caption, string tooltipText) {
            UltraToolbarsManagerWrap mgrWrap = GetManagerWrap(mainPaneId);
            if (mgrWrap == null) {
                Trace.WriteLineIf(ts.TraceError, "Pane is not registered: id=" + id + ", pane=" + mainPaneId, CatError);
                return;
            }
            if (!mgrWrap.Toolbars.Exists(mainMenuBarId)) {
                Trace.WriteLineIf(ts.TraceError, "Pane is not registered: id=" + id + ", pane does not contain " + mainMenuBarId, CatError);
                return;
            }
            UltraToolbar toolbar = mgrWrap.Toolbars[mainMenuBarId];
            RuntimeMainMenuDefinition mainMenuDef = new RuntimeMainMenuDefinition();
            mainMenuDef.Id = id;
            mainMenuDef.Category = category;
            mainMenuDef.Caption = caption;
            mainMenuDef.Tooltip = tooltipText;
            mainMenuDef.AddTo(this);
            mainMenuDef.AddTo(toolbar.Tools);
        }
    }
}
