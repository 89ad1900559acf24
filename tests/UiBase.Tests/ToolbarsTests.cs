using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms;
using Xunit;

[assembly: ToolDefinitionAssembly(ToolDefinitionResourceName = "UiBase.Tests.tools.xml", ToolResourceName = "UiBase.Tests.tools")]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UiBase.Tests
{
    /// <summary>Handler of the File category: the tools are enabled; a click is recorded.</summary>
    public class FileHandler : IToolHandler
    {
        internal static readonly List<string> Executed = new List<string>();

        public void SetState(IToolState toolState, object uiState) { toolState.Enabled = true; }
        public void Execute(IToolState toolState, object uiState) { Executed.Add("File:" + toolState.Id); }
    }

    /// <summary>Handler of the one tool File.Exit.</summary>
    public class ExitHandler : IToolHandler
    {
        public void SetState(IToolState toolState, object uiState) { toolState.Enabled = true; }
        public void Execute(IToolState toolState, object uiState) { FileHandler.Executed.Add("Exit:" + toolState.Id); }
    }

    /// <summary>Counts the drop-downs of the tools it is registered for.</summary>
    public class DropdownCounter : IToolBeforeDropdownHandler
    {
        internal int Count;

        public void Dropdown(IToolState tool, object uiState) { Count++; }
    }

    public class ToolbarsTests
    {
        private static ToolStripMenuItem FindMenuItem(ToolStripItemCollection items, string text)
        {
            return items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
        }

        /// <summary>Builds the tools of this assembly's tools.xml into the form's pane and shows it.</summary>
        private static void ShowTools(Form form, ToolbarsManagerBase manager)
        {
            Assembly assembly = typeof(ToolbarsTests).Assembly;
            manager.AddPane("Main", form);
            manager.BeginInit();
            ToolDefinitionAssemblyAttribute tda = ToolDefinitionAssemblyAttribute.GetAttribute(assembly);
            manager.SetupToolbars(tda.LoadDefinitions(assembly), assembly, tda.GetToolResource(assembly));
            manager.EndInit();
            form.Show();
            manager.UpdateToolbarsStates();
        }

        [Fact]
        public void ToolDefinitionXmlBuildsTheMenusAndAClickRunsTheHandlerOfItsIdOrCategory()
        {
            FileHandler.Executed.Clear();
            using (Form form = new Form())
            using (ToolbarsManagerBase manager = new ToolbarsManagerBase())
            {
                ShowTools(form, manager);

                Assert.Equal(new[] { "MainMenu", "Standard" }, manager.GetToolbarIds("Main"));
                Assert.True(manager.GetToolbar("Main", "MainMenu").IsMenuBar);
                Assert.Equal("Standard", manager.GetToolbar("Main", "Standard").Caption);
                // Captions come from the tool resource; without one the id is the caption.
                Assert.Equal("&Open...", manager.GetTool("File.Open").Text);
                Assert.Equal("File.Exit", manager.GetTool("File.Exit").Text);

                MenuStrip menuBar = form.MainMenuStrip;
                ToolStripMenuItem file = FindMenuItem(menuBar.Items, "&File");
                file.ShowDropDown();
                // The separator before File.Exit starts a new group in the menu.
                Assert.Equal(new[] { "&Open...", "", "File.Exit" },
                    file.DropDownItems.Cast<ToolStripItem>().Select(i => i is ToolStripSeparator ? "" : i.Text).ToArray());

                FindMenuItem(file.DropDownItems, "&Open...").PerformClick();
                FindMenuItem(file.DropDownItems, "File.Exit").PerformClick();
                file.HideDropDown();
                form.Close();
            }
            // File.Open has no handler of its own and goes to its category's handler; File.Exit has one.
            Assert.Equal(new[] { "File:File.Open", "Exit:File.Exit" }, FileHandler.Executed);
        }

        [Fact]
        public void ADropdownHandlerOfAComboBoxRunsWhileRegisteredAndNoMoreOnceUnregistered()
        {
            using (Form form = new Form())
            using (ToolbarsManagerBase manager = new ToolbarsManagerBase())
            {
                ShowTools(form, manager);
                ToolStripComboBox combo = form.MainMenuStrip.Parent.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripComboBox>()).Single();
                IComboBoxToolState recent = (IComboBoxToolState)manager.GetTool("File.Recent");
                DropdownCounter counter = new DropdownCounter();

                recent.BeforeToolDropdown(counter, true);
                combo.ComboBox.DroppedDown = true;
                combo.ComboBox.DroppedDown = false;
                Assert.Equal(1, counter.Count);

                recent.BeforeToolDropdown(counter, false);
                combo.ComboBox.DroppedDown = true;
                combo.ComboBox.DroppedDown = false;
                Assert.Equal(1, counter.Count);
                form.Close();
            }
        }
    }
}
