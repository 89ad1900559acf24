/*
 * Turns XML embedded in an assembly into toolbars, menus and explorer-bar items on Infragistics
 * controls. The assembly-level attribute holds the resource names, and its loaders deserialize
 * them into ToolDefinitions or ExplorerBarDefinition trees. Each definition node then adds itself
 * through three AddTo overloads: once to a ToolbarsManagerBase, which registers shared tools in
 * every manager wrap, once to a ToolsCollection, which places an instance, and once to an
 * explorer-bar group. Registration must run before placement, because instances and explorer items
 * look up tools by Id. A static separator flag carries state from one placed sibling to the next.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Agilent.MassMelvavelmetry.Icpms {
	#region ToolDefinitionAssemblyAttribute
	/// <summary>
	/// Assembly-level marker naming the embedded resources that hold the tool definitions, the
	/// method and acquisition-task navigator definitions, and the tool string/image resources. The
	/// properties are set through named arguments in the attribute declaration.
	/// </summary>
	[AttributeUsage(System.AttributeTargets.Assembly)]
	public class ToolDefinitionAssemblyAttribute : System.Attribute {

		private const string CatBase = "ToolDefinitionAssemblyAttribute";
		private const string CatError = "[ERROR] ToolDefinitionAssemblyAttribute";

		private string m_toolDefinitionResource;
		private string m_methodNavigatorResource;
		private string m_acqTaskNavigatorResource;
		private string m_toolResource;

		public ToolDefinitionAssemblyAttribute() {
		}


        public string ToolDefinitionResourceName
        {
            get { return m_toolDefinitionResource; }
            set { m_toolDefinitionResource = value; }
        }

        public string MethodNavigatorResourceName {
            get { return m_methodNavigatorResource; }
            set { m_methodNavigatorResource = value; }
        }

        public string AcqTaskNavigatorResourceName {
            get { return m_acqTaskNavigatorResource; }
            set { m_acqTaskNavigatorResource = value; }
        }

		public string ToolResourceName {
			get { return m_toolResource; }
			set { m_toolResource = value; }
		}

		/// <summary>
		/// Returns null unless exactly one instance of this attribute is found on the assembly.
		/// Inherited attributes are not searched.
		/// </summary>
		public static ToolDefinitionAssemblyAttribute GetAttribute(Assembly assembly) {
			if (null == assembly)
				throw new ArgumentNullException("assembly");

			object[] attributes = assembly.GetCustomAttributes(typeof(ToolDefinitionAssemblyAttribute), false);
			if (null == attributes || 1 != attributes.Length)
				return null;
			return attributes[0] as ToolDefinitionAssemblyAttribute;
		}

        /// <summary>
        /// Opens the manifest resource named by ToolDefinitionResourceName and deserializes it as a
        /// "Tools" root. The stream is disposed once deserialization returns or throws.
        /// </summary>
        public ToolDefinitions LoadDefinitions(Assembly assembly)
        {
            if (assembly == null)
                throw new ArgumentNullException("assembly");

            using (Stream stream = assembly.GetManifestResourceStream(m_toolDefinitionResource))
            {
                XmlSerializer ser = new XmlSerializer(typeof(ToolDefinitions));
                return (ToolDefinitions)ser.Deserialize(stream);
            }
         }

		/// <summary>
		/// Same pattern as LoadDefinitions, but reads the method navigator resource into an
		/// explorer-bar definition.
		/// </summary>
		public ExplorerBarDefinition LoadMethodDefinitions(System.Reflection.Assembly assembly) {
			if (null == assembly)
				throw new ArgumentNullException("assembly");

			using (Stream stream = assembly.GetManifestResourceStream(m_methodNavigatorResource)) {
				XmlSerializer ser = new XmlSerializer(typeof(ExplorerBarDefinition));
				return (ExplorerBarDefinition)ser.Deserialize(stream);
			}
		}

        /// <summary>
        /// Same pattern, reading the acquisition-task navigator resource.
        /// </summary>
        public ExplorerBarDefinition LoadAcqTaskDefinitions(System.Reflection.Assembly assembly) {
            if (null == assembly)
                throw new ArgumentNullException("assembly");

            using (Stream stream = assembly.GetManifestResourceStream(m_acqTaskNavigatorResource)) {
                XmlSerializer ser = new XmlSerializer(typeof(ExplorerBarDefinition));
                return (ExplorerBarDefinition)ser.Deserialize(stream);
            }
        }

		/// <summary>
		/// Builds a ResourceManager whose base name is ToolResourceName, resolved against the given
		/// assembly. Captions, tooltips, category names and images are looked up from it through
		/// the manager.
		/// </summary>
		public ResourceManager GetToolResource(System.Reflection.Assembly assembly) {
			return new ResourceManager(m_toolResource, assembly);
		}
	}
	#endregion ToolDefinitionAssemblyAttribute

	#region ToolDefinitions
	/// <summary>
	/// Root of the tool XML. Each array stays null when its element kind is absent.
	/// </summary>
	[XmlRoot("Tools")]
	public class ToolDefinitions {

		private CategoryToolHandler[] m_categoryHandlers;
		[XmlElement("CategoryHandler")]
		public CategoryToolHandler[] CategoryToolHandlers {
			get { return m_categoryHandlers; }
			set { m_categoryHandlers = value; }
		}

		private ToolHandler[] m_toolHandlers;
		[XmlElement("ToolHandler")]
		public ToolHandler[] ToolHandlers {
			get { return m_toolHandlers; }
			set { m_toolHandlers = value; }
		}

		private ToolbarDefinition[] m_toolbars;
		/// <summary>
		/// Menubar and Toolbar elements both deserialize into this one array, and the element name
		/// picks the concrete type.
		/// </summary>
		[XmlElement("Menubar", typeof(MenubarDefinition))]
		[XmlElement("Toolbar", typeof(ToolbarDefinition))]
		public ToolbarDefinition[] Toolbars {
			get { return m_toolbars; }
			set { m_toolbars = value; }
		}

		private ContextMenuDefinition[] m_contextMenus;
		[XmlElement("ContextMenu", typeof(ContextMenuDefinition))]
		public ContextMenuDefinition[] ContextMenus {
			get { return m_contextMenus; }
			set { m_contextMenus = value; }
		}
	}
	#endregion ToolDefinitions

	#region ToolDefinitionBase
	/// <summary>
	/// Common attributes of every XML tool node, plus the caption and tooltip fallback lookup.
	/// Width, MinWidth and MaxWidth of 0 mean "not set" to the code that applies them, so a width
	/// of 0 cannot be requested.
	/// </summary>
	public abstract class ToolDefinitionBase {

		private const string CatBase = "ToolDefinitionBase";
		private const string CatWarning = "[WARNING] ToolDefinitionBase";

		private string m_id;

		[XmlAttribute("id")]
		public string Id {
			get { return m_id; }
			set { m_id = value; }
		}

		private string m_caption;

		[XmlAttribute("caption")]
		public string Caption {
			get { return m_caption; }
			set { m_caption = value; }
		}

		private string m_tooltip;
		/// <summary>
		/// If not specified, it is resolved with resource.
		/// If not specified neither in resource, ID is used
		/// as tooltip text.
		/// </summary>
		[XmlAttribute("tooltip")]
		public string Tooltip {
			get { return m_tooltip; }
			set { m_tooltip = value; }
		}

		/// <summary>
		/// Defaults to true when the attribute is absent. It ends up as ShowInCustomizer on shared
		/// tools.
		/// </summary>
		private bool m_customizable = true;

		[XmlAttribute("customizable")]
		public bool Customizable {
			get { return m_customizable; }
			set { m_customizable = value; }
		}

		private int m_width;

		[XmlAttribute("width")]
		public int Width {
			get { return m_width; }
			set { m_width = value; }
		}

		private int m_minWidth;

		[XmlAttribute("minWidth")]
		public int MinWidth {
			get { return m_minWidth; }
			set { m_minWidth = value; }
		}

		private int m_maxWidth;

		[XmlAttribute("maxWidth")]
		public int MaxWidth {
			get { return m_maxWidth; }
			set { m_maxWidth = value; }
		}

		internal abstract void AddTo(ToolbarsManagerBase manager);
		internal abstract void AddTo(Infragistics.Win.UltraWinToolbars.ToolsCollection tools);
		internal abstract void AddTo(ToolbarsManagerBase manager,
									Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group);

		/// <summary>
		/// Resolution order is the explicit caption attribute, then the resource string prefix +
		/// "." + Id, then Id itself with a warning trace. Example: prefix "Caption.Tool" and Id
		/// "Open" look up "Caption.Tool.Open".
		/// </summary>
		internal string GetCaption(ToolbarsManagerBase manager, string captionResourcePrefix) {
			if (null != m_caption)
				return m_caption;

			ResourceManager mgr = manager.ResourceManager;
			if (null != mgr) {
				string caption = mgr.GetString(captionResourcePrefix + "." + m_id);
				if (null != caption)
					return caption;
			}
			Trace.WriteLineIf(ts.TraceWarning, "Caption is not specified either in definition or in resource:" + m_id, CatWarning);
			return Id;
		}

		/// <summary>
		/// Same three-step fallback as GetCaption, using the tooltip attribute and resource prefix.
		/// When nothing resolves, the result is Id, not null.
		/// </summary>
		internal string GetTooltipText(ToolbarsManagerBase manager, string resourcePrefix) {
			if (null != Tooltip)
				return Tooltip;

			ResourceManager mgr = manager.ResourceManager;
			if (null != mgr) {
				string text = mgr.GetString(resourcePrefix + "." + m_id);
				if (null != text)
					return text;
			}

			Trace.WriteLineIf(ts.TraceWarning, "Tooltip text is not specified in resource:" + m_id, CatWarning);
			return Id;
		}
	}
	#endregion ToolDefinitionBase

	#region ToolCollectionDefinitionBase
	/// <summary>
	/// Base for nodes with child tools. Children keep document order, which the separator flag
	/// relies on.
	/// </summary>
	public abstract class ToolCollectionDefinitionBase : ToolDefinitionBase {

		private const string CatBase = "ToolCollectionDefinitionBase";
		private const string CatWarning = "[WARNING] ToolCollectionDefinitionBase";

		#region children
		private ToolDefinitionBase[] m_tools;

		/// <summary>
		/// Each element name maps to one definition type, so a mixed sequence of children
		/// deserializes into a single ordered array.
		/// </summary>
		[
			XmlElement("Separator", typeof(SeparatorDefinition)),
			XmlElement("TextBox", typeof(TextBoxDefinition)),
			XmlElement("CheckButton", typeof(CheckButtonDefinition)),
			XmlElement("RadioButton", typeof(RadioButtonDefinition)),
			XmlElement("ComboBox", typeof(ComboBoxDefinition)),
			XmlElement("SystemTool", typeof(SystemToolDefinition)),
			XmlElement("Label", typeof(LabelDefinition)),
			XmlElement("Menu", typeof(MenuDefinition)),
			XmlElement("Button", typeof(ButtonDefinition)),
			XmlElement("PopupMenu", typeof(PopupMenuDefinition))
		]
		public ToolDefinitionBase[] Tools {
			get { return m_tools; }
			set { m_tools = value; }
		}

		/// <summary>
		/// Registers each child's shared tool with the manager. A null child list does nothing.
		/// </summary>
		internal void AddChildrenTo(ToolbarsManagerBase manager) {
			if (null != m_tools) {
				foreach (ToolDefinitionBase def in m_tools)
					def.AddTo(manager);
			}
		}

		/// <summary>
		/// Places an instance of each child into the given collection, in document order.
		/// </summary>
		internal void AddChildrenTo(Infragistics.Win.UltraWinToolbars.ToolsCollection tools) {
			if (null != m_tools) {
				foreach (ToolDefinitionBase def in m_tools)
					def.AddTo(tools);
			}
		}
		#endregion
	}
	#endregion ToolCollectionDefinitionBase

	#region SeparatorDefinition
	/// <summary>
	/// A separator adds no tool of its own. On toolbars and menus it marks the next sibling as the
	/// first of a new group; in explorer bars it adds a separator-styled item.
	/// </summary>
	public class SeparatorDefinition : ToolDefinitionBase {

		/// <summary>
		/// Static, so it is shared by all definitions. It stays set until the next
		/// SetupInstanceProperties call in MenuDefinition or a subclass reads and clears it.
		/// </summary>
		internal static bool m_separator;

		internal override void AddTo(ToolbarsManagerBase manager) {
		}

		/// <summary>
		/// Only raises the flag. The following MenuDefinition-derived instance turns it into
		/// IsFirstInGroup.
		/// </summary>
		internal override void AddTo(Infragistics.Win.UltraWinToolbars.ToolsCollection tools) {
			m_separator = true;
		}

		internal override void AddTo(ToolbarsManagerBase manager,
									Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group) {
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem item
					= new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();

			item.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Separator;

			group.Items.Add(item);
		}
	}
	#endregion SeparatorDefinition

	#region ToolbarDefinition
	// Toolbar
	public class ToolbarDefinition : ToolCollectionDefinitionBase {

		/// <summary>
		/// A toolbar belongs to the one manager wrap registered for its pane, while its children
		/// are registered in every wrap the manager holds.
		/// </summary>
		private const string CatBase = "ToolbarDefinition";
		private const string CatError = "[ERROR] ToolbarDefinition";
		private const string CatWarning = "[WARNING] ToolbarDefinition";

		private string m_pane;

        [XmlAttribute("pane")]
		public string Pane {
			get { return m_pane; }
			set { m_pane = value; }
		}

		/// <summary>
		/// Defaults to docked row 1. MenubarDefinition lowers it to 0 so the menu bar sits above
		/// toolbars.
		/// </summary>
		private int m_row = 1;

		[XmlAttribute("row")]
		public int Row {
			get { return m_row; }
			set { m_row = value; }
		}

		private int m_column;

		[XmlAttribute("column")]
		public int Column {
			get { return m_column; }
			set { m_column = value; }
		}

		private bool m_visible = true;

		[XmlAttribute("visible")]
		public bool Visible {
			get { return m_visible; }
			set { m_visible = value; }
		}


		/// <summary>
		/// An unknown pane logs an error and returns before the toolbar or any child is added.
		/// Otherwise the toolbar is configured and added, children are registered as shared tools,
		/// and only then placed as instances, so every placed child already exists in the wraps.
		/// </summary>
		internal override void AddTo(ToolbarsManagerBase manager) {
			UltraToolbarsManagerWrap mgrWrap = manager.GetManagerWrap(m_pane);
            if (null == mgrWrap) {
                Trace.WriteLineIf(ts.TraceError, "Pane is not registered: id=" + Id + ", pane=" + m_pane, CatError);
                return;
            }

			Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(Id);
			SetupToolbarProperties(manager, toolbar);
			mgrWrap.Toolbars.Add(toolbar);

			AddChildrenTo(manager);
			AddChildrenTo(toolbar.Tools);
		}

		/// <summary>
		/// A toolbar cannot be nested inside another tool collection or an explorer-bar group.
		/// </summary>
		internal override void AddTo(Infragistics.Win.UltraWinToolbars.ToolsCollection tools) {
			throw new NotSupportedException();
		}

		internal override void AddTo(ToolbarsManagerBase manager,
									Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Virtual so MenubarDefinition can add its own flag after these common settings. The
		/// caption uses the "Caption.Toolbar" resource prefix.
		/// </summary>
		internal virtual void SetupToolbarProperties(ToolbarsManagerBase manager,
								 Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar) {
			toolbar.DockedColumn = m_column;
			toolbar.DockedRow = m_row;
			toolbar.Visible = m_visible;
			toolbar.Text = GetCaption(manager, "Caption.Toolbar");
		}
	}
	#endregion ToolbarDefinition

	#region MenubarDefinition
	/// <summary>
	/// A toolbar flagged as the main menu bar. Its default row is 0 unless the XML supplies a row
	/// attribute, which is applied after this constructor runs.
	/// </summary>
	public class MenubarDefinition : ToolbarDefinition {
		public MenubarDefinition() {
			Row = 0;
		}

		internal override void SetupToolbarProperties(ToolbarsManagerBase manager,
								 Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar) {

			base.SetupToolbarProperties(manager, toolbar);
			toolbar.IsMainMenuBar = true;
		}
	}
	#endregion MenubarDefinition

	#region MenuDefinition
	/// <summary>
	/// The general tool node; buttons, labels, combo boxes and others reuse its registration and
	/// placement logic. Category, image and shortcut apply to the shared tool, while BoldText,
	/// Style and the widths apply to each placed instance.
	/// </summary>
	public class MenuDefinition : ToolCollectionDefinitionBase {

		private const string CatBase = "MenuDefinition";
		private const string CatWarning = "[WARNING] MenuDefinition";
		// shared properties

		private string m_category;

		[XmlAttribute("category")]
		public string Category {
			get { return m_category; }
			set { m_category = value; }
		}

		private string m_image;

		[XmlAttribute("image")]
		public string Image {
			get { return m_image; }
			set { m_image = value; }
		}

		private Shortcut m_shortcut;

		[XmlAttribute("shortcut")]
		public Shortcut Shortcut {
			get { return m_shortcut; }
			set { m_shortcut = value; }
		}

		// instance properties

		private bool m_bold;

		[XmlAttribute("boldtext")]
		public bool BoldText {
			get { return m_bold; }
			set { m_bold = value; }
		}

		private ToolDisplayStyle m_style;

		[XmlAttribute("style")]
		public ToolDisplayStyle Style {
			get { return m_style; }
			set { m_style = value; }
		}


		/// <summary>
		/// Children are registered first, so a popup created here can place them. Each wrap creates
		/// the tool only once: the first call creates it, applies shared properties and fills popup
		/// children, and a later definition with the same Id only reapplies shared properties. The
		/// missing-category warning fires only when the tool is created and is customizable.
		/// </summary>
		internal override void AddTo(ToolbarsManagerBase manager) {

			if (null != Category)
				manager.RegisterToolCategory(Id, Category);

			AddChildrenTo(manager);

			foreach (UltraToolbarsManagerWrap mgrWrap in manager.ManagerWraps) {
				if (!mgrWrap.Tools.Exists(Id)) {
					// intialize
					Infragistics.Win.UltraWinToolbars.ToolBase tool = CreateTool();
					SetupSharedProperties(manager, tool);
					mgrWrap.Tools.Add(tool);

					// recursive
					Infragistics.Win.UltraWinToolbars.PopupMenuTool popup
							= tool as Infragistics.Win.UltraWinToolbars.PopupMenuTool;
					if (null != popup) {
						AddChildrenTo(popup.Tools);
					}

					if (m_category == null && Customizable) {
						Trace.WriteLineIf(ts.TraceWarning, "Category is not specified: " + Id, CatWarning);
					}

				}
				else { // already exists
					SetupSharedProperties(manager, mgrWrap.Tools[Id]);
				}
			}
		}

		/// <summary>
		/// Creates a fresh tool object keyed by Id for this one placement and applies per-instance
		/// settings only.
		/// </summary>
		internal override void AddTo(Infragistics.Win.UltraWinToolbars.ToolsCollection tools) {
			Infragistics.Win.UltraWinToolbars.ToolBase tool = CreateTool();
			SetupInstanceProperties(tool);
			tools.Add(tool);
		}

		#region virtual members

		/// <summary>
		/// A non-null child array makes a popup menu, otherwise a plain button. For example, a Menu
		/// element containing Button children becomes a PopupMenuTool.
		/// </summary>
		internal virtual Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			if (null != Tools)
				return new Infragistics.Win.UltraWinToolbars.PopupMenuTool(Id);
			else
				return new Infragistics.Win.UltraWinToolbars.ButtonTool(Id);
		}

		/// <summary>
		/// The category caption comes from "Caption.Category." + Category. For example, "Edit"
		/// looks up "Caption.Category.Edit" and falls back to the raw name when the lookup fails or
		/// no ResourceManager exists. Each image is loaded into ImageListSmall once under its
		/// resource name, and later tools with the same name reuse that index. A resource object
		/// that is neither an Image nor an Icon is not added, so IndexOfKey returns -1 and a
		/// warning is traced.
		/// </summary>
		internal virtual void SetupSharedProperties(ToolbarsManagerBase manager,
								   Infragistics.Win.UltraWinToolbars.ToolBase tool) {

			// caption
			tool.SharedProps.Caption = GetCaption(manager, "Caption.Tool");

			// category
			string caption = null;
			if (Category != null && 0 < Category.Length) {
				if (manager.ResourceManager != null) {
					caption = manager.ResourceManager.GetString("Caption.Category." + Category);
					if (null != caption) {
						tool.SharedProps.Category = caption;
					}
					else {
						Trace.WriteLineIf(ts.TraceWarning, "Caption for category not found in resource:" + Category, CatWarning);
						tool.SharedProps.Category = Category;
					}
				}
				else {
					tool.SharedProps.Category = Category;
				}
			}

			// Shortcut
			if (Shortcut != Shortcut.None) {
				tool.SharedProps.Shortcut = Shortcut;
			}

			// image
			if (m_image != null) {
				if (!manager.ImageListSmall.Images.ContainsKey(m_image) && manager.ResourceManager != null) {
					object image = manager.ResourceManager.GetObject(m_image);
					if (image is System.Drawing.Image)
						manager.ImageListSmall.Images.Add(m_image, image as System.Drawing.Image);
					else if (image is System.Drawing.Icon)
						manager.ImageListSmall.Images.Add(m_image, image as System.Drawing.Icon);
				}
				int index = manager.ImageListSmall.Images.IndexOfKey(m_image);
				if (0 <= index)
					tool.SharedProps.AppearancesSmall.Appearance.Image = index;
				else
					Trace.WriteLineIf(ts.TraceWarning, "Image is specified but cannot resolved:" + Id, CatWarning);
			}

			// tooltip
			string text = GetTooltipText(manager, "Tooltip.Tool");
			if (null != text)
				tool.SharedProps.ToolTipText = text;

			// customizable
			tool.SharedProps.ShowInCustomizer = Customizable;
		}

		/// <summary>
		/// Reads and clears the static separator flag, so only the first instance placed after a
		/// Separator starts a new group. A Style value outside the four handled cases leaves
		/// DisplayStyle unchanged.
		/// </summary>
		internal virtual void SetupInstanceProperties(Infragistics.Win.UltraWinToolbars.ToolBase tool) {

			if (SeparatorDefinition.m_separator) {
				tool.InstanceProps.IsFirstInGroup = true;
				SeparatorDefinition.m_separator = false;
			}


			// display style
			switch (m_style) {
				case ToolDisplayStyle.Default:
					tool.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.Default;
					break;

				case ToolDisplayStyle.ImageAndText:
					tool.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
					break;

				case ToolDisplayStyle.ImageOnly:
					tool.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnly;
					break;

				case ToolDisplayStyle.TextOnly:
					tool.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnly;
					break;
			}

			// bold
			if (m_bold)
				tool.InstanceProps.AppearancesSmall.AppearanceOnToolbar.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

			// width
			if (Width != 0)
				tool.InstanceProps.Width = Width;
			// Zero is treated as unset, so the tool's own defaults remain.
			if (MinWidth != 0)
				tool.InstanceProps.MinWidth = MinWidth;
			if (MaxWidth != 0)
				tool.InstanceProps.MaxWidth = MaxWidth;
		}

		/// <summary>
		/// Builds the item from the tool already registered under Id, so the toolbar definitions
		/// must be registered before the explorer bar is filled. Ampersands are stripped from the
		/// caption, turning "&amp;Open" into "Open". A tool without an image gets the image-list
		/// entry keyed "*Empty*". An unregistered Id still leaves an empty item in the group.
		/// </summary>
		internal override void AddTo(ToolbarsManagerBase toolbarsMgr,
									Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group) {

			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem item = group.Items.Add(Id);

			// Setting Explorer Bar Item property
			Infragistics.Win.UltraWinToolbars.ToolBase tool = toolbarsMgr.GetRepresentativeTool(Id);
			if (null != tool) {

				item.Text = tool.SharedProps.Caption.Replace("&", string.Empty);
				item.ToolTipText = tool.SharedProps.ToolTipText;

				if (null == tool.SharedProps.AppearancesSmall.Appearance.Image)
					item.Settings.AppearancesSmall.Appearance.Image = toolbarsMgr.ImageListSmall.Images["*Empty*"];
				else
					item.Settings.AppearancesSmall.Appearance.Image
								 = tool.SharedProps.AppearancesSmall.Appearance.Image;	// Set the small icon to Explorer Bar Item.
			}
			else {
				Trace.WriteLineIf(ts.TraceWarning, "Tool is not registered. Cannot setup ExplorerBar Item. ID: " + Id, CatWarning);
			}
		}
		#endregion virtual members
	}
	#endregion MenuDefinition

	#region ButtonDefinition
	/// <summary>
	/// Same behavior as MenuDefinition; only the element name differs.
	/// </summary>
	public class ButtonDefinition : MenuDefinition  {
	}
	#endregion ButtonDefinition

	#region PopupMeneuDefinition
	/// <summary>
	/// Creates a popup menu even when no children are declared.
	/// </summary>
	public class PopupMenuDefinition : MenuDefinition {

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.PopupMenuTool(Id);
		}
	}
	#endregion PopupMenuDefinition

	#region RuntimeMainMenuDefinition
	/// <summary>
	/// Also always creates a popup menu tool.
	/// </summary>
	public class RuntimeMainMenuDefinition : MenuDefinition {

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.PopupMenuTool(Id);
		}
	}
	#endregion RuntimeMainMenuDefinition

	#region ContextMenuDefinition
	/// <summary>
	/// Context menus are read from the root's ContextMenu elements and reuse the popup behavior.
	/// </summary>
	public class ContextMenuDefinition : PopupMenuDefinition {
	}
	#endregion ContextMenuDefinitino

	#region LabelDefinition
	/// <summary>
	/// When no image is given, the display style is forced to text-only after the base settings,
	/// overriding any Style attribute.
	/// </summary>
	public class LabelDefinition : ButtonDefinition {

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.LabelTool(Id);
		}

		internal override void SetupInstanceProperties( Infragistics.Win.UltraWinToolbars.ToolBase tool) {
			base.SetupInstanceProperties(tool);

			if (Image == null)
				tool.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnly;
		}
	}
	#endregion LabelDefinition

	#region CheckButtonDefinition
	/// <summary>
	/// Registered as a state button, and shown in explorer bars as a check-button item.
	/// </summary>
	public class CheckButtonDefinition : ButtonDefinition {

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.StateButtonTool(Id);
		}

		internal override void AddTo(ToolbarsManagerBase manager,
									Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group) {
			// The base call adds the item keyed by Id, so the indexer below finds it.
			base.AddTo(manager, group);

			// ExplorerBarのItemスタイルをCheckButton用に変更
			group.Items[Id].Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.CheckButton;
		}
	}
	#endregion CheckButtonDefinition

	#region RadioButtonDefinition
	/// <summary>
	/// Radio buttons are state buttons joined through an option set named by the group attribute.
	/// </summary>
	public class RadioButtonDefinition : CheckButtonDefinition {

		private string m_group;

		[XmlAttribute("group")]
		public string Group {
			get { return m_group; }
			set { m_group = value; }
		}

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.StateButtonTool(Id);
		}

        /// <summary>
        /// Assosiates selected instances (UltraToolbarsManagerWraps) with the toolbarsManager
        /// </summary>
        /// <param name="manager"></param>
		internal override void AddTo(ToolbarsManagerBase manager) {
			// After the base registers the state button in every wrap, each wrap gets the named
			// option set if missing. The Id is added to the set only once, so repeated definitions
			// do not duplicate membership.
			base.AddTo(manager);


			foreach (UltraToolbarsManagerWrap mgrWrap in manager.ManagerWraps) {
				if (!mgrWrap.OptionSets.Exists(m_group)) {
					mgrWrap.OptionSets.Add(false, m_group); // must be false!
				}

				if (!mgrWrap.OptionSets[m_group].Tools.Exists(Id)) {
					mgrWrap.OptionSets[m_group].Tools.AddTool(Id);
				}
			}
		}
	}
	#endregion RadioButtonDefinition

	#region ComboBoxDefinition
	/// <summary>
	/// Spring defaults to true. It is applied as a plain bool on the shared tool and as an explicit
	/// True or False on each instance.
	/// </summary>
	public class ComboBoxDefinition : ButtonDefinition {

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.ComboBoxTool(Id);
		}

		#region SystemToolの設定
        internal override void SetupSharedProperties(ToolbarsManagerBase manager, Infragistics.Win.UltraWinToolbars.ToolBase tool)
        {
            base.SetupSharedProperties(manager, tool);
             tool.SharedProps.Spring = m_spring;
        }

        internal override void SetupInstanceProperties(Infragistics.Win.UltraWinToolbars.ToolBase tool)
        {
            base.SetupInstanceProperties(tool);
            tool.InstanceProps.Spring = m_spring ? Infragistics.Win.DefaultableBoolean.True :
                                            Infragistics.Win.DefaultableBoolean.False;
        }
		#endregion SystemToolの設定

		#region spring
		// spring
		private bool m_spring = true;

		[XmlAttribute("spring")]
		public bool Spring {
			get { return m_spring; }
			set { m_spring = value; }
		}
		#endregion spring
	}
	#endregion ComboBoxDefinition

	#region TextBoxDefinition
	/// <summary>
	/// Unlike ComboBoxDefinition, Spring is applied only to the shared tool, not per instance.
	/// </summary>
	public class TextBoxDefinition : ButtonDefinition {

		internal override Infragistics.Win.UltraWinToolbars.ToolBase CreateTool() {
			return new Infragistics.Win.UltraWinToolbars.TextBoxTool(Id);
		}

		#region SystemToolの設定
        internal override void SetupSharedProperties(ToolbarsManagerBase manager, Infragistics.Win.UltraWinToolbars.ToolBase tool)
        {
            base.SetupSharedProperties(manager, tool);
			tool.SharedProps.Spring = m_spring;
		}
		#endregion SystemToolの設定

		#region spring
		// spring
		private bool m_spring = true;

		[XmlAttribute("spring")]
		public bool Spring {
			get { return m_spring; }
			set { m_spring = value; }
		}
		#endregion spring
	}
	#endregion TextBoxDefinition

	#region SystemToolDefinition
	/// <summary>
	/// Neither creates nor registers tools. It only restyles tools that already exist under Id in
	/// each wrap and places instances of them.
	/// </summary>
	public class SystemToolDefinition : ToolDefinitionBase {

		private const string CatBase = "SystemToolDefinition";
		private const string CatWarning = "[WARNING] SystemToolDefinition";

		// shared properties

		private string m_image;

		[XmlAttribute("image")]
		public string Image {
			get { return m_image; }
			set { m_image = value; }
		}

		/// <summary>
		/// Caption and tooltip are pushed only when they differ from Id. When the lookup fell back
		/// to Id, the tool's existing text is kept. A category is applied only when its resource
		/// caption exists. An image that cannot be resolved is skipped without a trace. Wraps that
		/// lack the Id are left unchanged.
		/// </summary>
		internal override void AddTo(ToolbarsManagerBase manager) {
			// caption
			{
                string caption = GetCaption(manager, "Caption.Tool");
                if (caption != null && Id != caption) {
					foreach (UltraToolbarsManagerWrap mgrWrap in manager.ManagerWraps) {
						if (mgrWrap.Tools.Exists(Id))
							mgrWrap.Tools[Id].SharedProps.Caption = caption;
					}
				}
			}

			// category
			{
				string category = manager.GetToolCategory(Id);
				if (null != category) {
					if (manager.ResourceManager != null) {
						string caption = manager.ResourceManager.GetString("Caption.Category." + category);
                        if (caption != null) {
							foreach (UltraToolbarsManagerWrap mgrWrap in manager.ManagerWraps) {
								if (mgrWrap.Tools.Exists(Id))
									mgrWrap.Tools[Id].SharedProps.Category = caption;
							}
						}
						else {
							Trace.WriteLineIf(ts.TraceWarning, "Category caption is not found in resource:" + category, CatWarning);
						}
					}
				}
			}

			// tooltip
			{
                string tooltip = GetTooltipText(manager, "Tooltip.Tool");
                if (tooltip != null && Id != tooltip)
                {
                    foreach (UltraToolbarsManagerWrap mgrWrap in manager.ManagerWraps) {
                        if (mgrWrap.Tools.Exists(Id))
                            mgrWrap.Tools[Id].SharedProps.ToolTipText = tooltip;
                    }
				}
			}

			// image
			{
				if (m_image != null) {
					if (!manager.ImageListSmall.Images.ContainsKey(m_image) && manager.ResourceManager != null) {
						object image = manager.ResourceManager.GetObject(m_image);
						if (image is System.Drawing.Image)
							manager.ImageListSmall.Images.Add(m_image, image as System.Drawing.Image);
						else if (image is System.Drawing.Icon)
							manager.ImageListSmall.Images.Add(m_image, image as System.Drawing.Icon);
					}
					int index = manager.ImageListSmall.Images.IndexOfKey(m_image);
					if (0 <= index) {
						foreach (UltraToolbarsManagerWrap mgrWrap in manager.ManagerWraps) {
							if (mgrWrap.Tools.Exists(Id))
								mgrWrap.Tools[Id].SharedProps.AppearancesSmall.Appearance.Image = index;
						}
					}
				}
			}
		}

		internal override void AddTo(Infragistics.Win.UltraWinToolbars.ToolsCollection tools) {
			// Assumes the collection's ToolbarsManager is an UltraToolbarsManagerWrap. Placement
			// happens only if the tool is already registered there, otherwise a warning is traced.
			UltraToolbarsManagerWrap mgrWrap = tools.ToolbarsManager as UltraToolbarsManagerWrap;

			if (mgrWrap.Tools.Exists(Id)) {
				Infragistics.Win.UltraWinToolbars.ToolBase toolInstance = tools.AddTool(Id);

				if (Width != 0)
					toolInstance.InstanceProps.Width = Width;
				if (MinWidth != 0)
					toolInstance.InstanceProps.MinWidth = MinWidth;
				if (MaxWidth != 0)
					toolInstance.InstanceProps.MaxWidth = MaxWidth;
			}
			else
				Trace.WriteLineIf(ts.TraceWarning, "System tool is not added:" + Id, CatWarning);
		}

		/// <summary>
		/// System tools cannot be shown as explorer-bar items.
		/// </summary>
		internal override void AddTo(ToolbarsManagerBase manager,
									Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup group) {
			throw new NotSupportedException();
		}
	}
	#endregion SystemToolDefinition

	#region ExplorerBarDefinition
	/// <summary>
	/// Root of the navigator XML read by LoadMethodDefinitions and LoadAcqTaskDefinitions. Groups
	/// is null when the XML has no Group elements.
	/// </summary>
	[XmlRoot("ExplorerBarDefinition")]
	public class ExplorerBarDefinition {

		private ExplorerBarGroup[] m_groups;

		[XmlElement("Group", typeof(ExplorerBarGroup))]
		public ExplorerBarGroup[] Groups {
			get { return m_groups; }
			set { m_groups = value; }
		}
	}
	#endregion ExplorerBarDefinition
}
