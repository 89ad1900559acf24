using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

// The tests show windows; WinForms under Mono takes one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The tool definitions of QuantIcpTools, loaded as the main window loads them
    /// (AnalysisForm.InitTools: its panes, then the definitions and captions named by the
    /// assembly's ToolDefinitionAssembly attribute).
    /// </summary>
    public sealed class ToolDefinitionTests
    {
        internal static readonly Assembly Tools = typeof(FileToolHandler).Assembly;

        /// <summary>
        /// The tool ids each handler names in its case labels, as literals or as constants of the
        /// tool-id classes; system tools are the main window's own and ids built at run time
        /// (recent batches, scripts, toolbars) have no case.
        /// </summary>
        private static Dictionary<string, HashSet<string>> HandlerIds()
        {
            string src = Path.Combine(Path.GetDirectoryName(Tools.Location), "..", "QuantIcpTools", "src");
            var ids = new Dictionary<string, HashSet<string>>();
            foreach (string file in Directory.GetFiles(src, "*ToolHandler.cs"))
            {
                string handler = Path.GetFileNameWithoutExtension(file);
                foreach (Match m in Regex.Matches(File.ReadAllText(file), @"case\s+(?:""([^""]+)""|([A-Za-z_][\w.]*))\s*:"))
                {
                    string id = m.Groups[1].Success ? m.Groups[1].Value : Constant(m.Groups[2].Value);
                    if (id == null || id.StartsWith("SystemTool.", StringComparison.Ordinal))
                        continue;
                    HashSet<string> handlers;
                    if (!ids.TryGetValue(id, out handlers))
                        ids.Add(id, handlers = new HashSet<string>());
                    handlers.Add(handler);
                }
            }
            return ids;
        }

        /// <summary>The value of a tool-id constant such as ChromSpecToolIds.Label.TuneStep; null for an enum member.</summary>
        private static string Constant(string name)
        {
            int dot = name.LastIndexOf('.');
            if (dot < 0)
                return null;
            Type type = Tools.GetType(typeof(FileToolHandler).Namespace + "." + name.Substring(0, dot).Replace('.', '+'));
            FieldInfo field = type == null ? null : type.GetField(name.Substring(dot + 1), BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return field == null || !field.IsLiteral ? null : (string)field.GetRawConstantValue();
        }

        private static IEnumerable<ToolDefinitionBase> All(IEnumerable<ToolDefinitionBase> tools)
        {
            foreach (ToolDefinitionBase tool in tools ?? new ToolDefinitionBase[0])
            {
                yield return tool;
                ToolCollectionDefinitionBase collection = tool as ToolCollectionDefinitionBase;
                if (collection != null)
                    foreach (ToolDefinitionBase child in All(collection.Tools))
                        yield return child;
            }
        }

        [Fact]
        public void EveryToolAHandlerNamesIsDefinedAndJoinedToThatHandler()
        {
            ToolDefinitionAssemblyAttribute attribute = ToolDefinitionAssemblyAttribute.GetAttribute(Tools);
            ToolDefinitions definitions = attribute.LoadDefinitions(Tools);
            ResourceManager captions = attribute.GetToolResource(Tools);

            var categories = definitions.CategoryToolHandlers.ToDictionary(h => h.Category, h => h.Type);
            var byId = definitions.ToolHandlers.ToDictionary(h => h.Id, h => h.Type);
            var defined = new Dictionary<string, MenuDefinition>();
            foreach (MenuDefinition tool in All(definitions.Toolbars).Concat(All(definitions.ContextMenus)).OfType<MenuDefinition>())
            {
                MenuDefinition first;
                if (defined.TryGetValue(tool.Id, out first))
                    Assert.True(first.Category == tool.Category, tool.Id + " is defined under two categories");
                else
                    defined.Add(tool.Id, tool);
            }

            foreach (string type in categories.Values.Concat(byId.Values))
                Assert.True(typeof(IToolHandler).IsAssignableFrom(Tools.GetType(type)), type);

            var missing = new List<string>();
            foreach (KeyValuePair<string, HashSet<string>> id in HandlerIds())
            {
                MenuDefinition tool;
                string type;
                if (!defined.TryGetValue(id.Key, out tool) ||
                    !(byId.TryGetValue(id.Key, out type) || (tool.Category != null && categories.TryGetValue(tool.Category, out type))) ||
                    !id.Value.Contains(type.Substring(type.LastIndexOf('.') + 1)))
                    missing.Add(id.Key);
                else if (captions.GetString("Caption.Tool." + id.Key) == null)
                    missing.Add(id.Key + " (caption)");
            }
            Assert.Empty(missing);
        }

        /// <summary>
        /// The program has one toolbars manager, and the tool states that the managers share keep
        /// the first (ToolbarsManagerBase.GetToolState): a test's new window forgets them, as a new
        /// program starts without them.
        /// </summary>
        internal static void ForgetToolStates()
        {
            foreach (FieldInfo field in typeof(ToolbarsManagerBase).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
                if (field.FieldType.Name.EndsWith("ToolState", StringComparison.Ordinal))
                    field.SetValue(null, null);
        }

        /// <summary>A toolbars manager with the main window's UI state, as the main window's own.</summary>
        internal sealed class Manager : ToolbarsManagerBase
        {
            internal object State;

            protected override object UiState
            {
                get { return State; }
            }
        }

        /// <summary>
        /// The main window's panes and tools: its menu bar, toolbars and context menus. The panes
        /// are the given controls in the main window's order; a missing one has no control, as the
        /// method panes have until method editing starts.
        /// </summary>
        internal static Manager Load(Form window, params Control[] panes)
        {
            ForgetToolStates();
            Manager manager = new Manager();
            manager.AddPane("Main", window);
            string[] ids = { "WorktablePane", "ChromSpecPane", "CalCurvePane", "MethodTablePane", "MethodTasksPane", "MethodErrorListPane" };
            for (int i = 0; i < ids.Length; i++)
                manager.AddPane(ids[i], i < panes.Length ? panes[i] : null);
            manager.BeginInit();
            ToolDefinitionAssemblyAttribute attribute = ToolDefinitionAssemblyAttribute.GetAttribute(Tools);
            manager.SetupToolbars(attribute.LoadDefinitions(Tools), Tools, attribute.GetToolResource(Tools));
            manager.EndInit();
            return manager;
        }

        [Fact]
        public void TheMainWindowGetsItsMenusPaneToolbarsContextMenusAndMethodTasks()
        {
            using (Form window = new Form())
            using (Panel worktable = new Panel())
            using (Panel chromSpec = new Panel())
            using (Panel calCurve = new Panel())
            using (Manager manager = Load(window, worktable, chromSpec, calCurve))
            {
                Assert.Equal(new[] { "&File", "&Edit", "&View", "&Analyze", "&Method", "&Global", "&Report", "&Tools", "&Help" },
                    window.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
                Assert.Equal(new[] { "Menubar", "Standard", "Layout" }, manager.GetToolbarIds("Main"));
                Assert.Equal(new[] { "Worktable", "Worktable.Review" }, manager.GetToolbarIds("WorktablePane"));
                Assert.Equal(new[] { "ChromSpec" }, manager.GetToolbarIds("ChromSpecPane"));
                Assert.Equal(new[] { "CalCurve", "CalCurve.Display" }, manager.GetToolbarIds("CalCurvePane"));
                Assert.Equal(new[] { "MethodTable" }, manager.GetToolbarIds("MethodTablePane"));

                // Each context menu a pane asks for by id is there to pop up.
                foreach (FieldInfo field in typeof(ContextMenuIds).GetFields())
                    if (field.Name != "QCConfigEditor")
                        Assert.True(manager.GetTool((string)field.GetValue(null)) is IPopupMenuToolState, field.Name);

                // The method tasks pane's groups, from the method navigator definitions.
                ToolDefinitionAssemblyAttribute attribute = ToolDefinitionAssemblyAttribute.GetAttribute(Tools);
                ExplorerBarDefinition tasks = attribute.LoadMethodDefinitions(Tools);
                Assert.Equal(new[] { "Method.BasicMethodSetupTasks", "Method.AdvancedTasks", "Method.MethodSetupTasks" },
                    tasks.Groups.Select(g => g.Id).ToArray());
                using (Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar bar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar())
                {
                    manager.SetupExplorerBar(bar, tasks, attribute.GetToolResource(Tools));
                    Assert.Equal("Analysis Method", bar.Groups["Method.BasicMethodSetupTasks"].Items["Method.AnalysisMethod"].Text);
                }
            }
        }
    }
}
