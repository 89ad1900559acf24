using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace DataAnalysisUI.Tests
{
    public class SettingsDialogTests
    {
        /// <summary>A settings item that names one panel and hands it one pair of sets.</summary>
        private class SettingsItem : ISettingsEditorItem
        {
            private readonly PSetReferences[] m_PSets;
            private readonly string m_ControlClass;

            public SettingsItem(string controlClass, IParameterSet current, IParameterSet original)
            {
                m_ControlClass = controlClass;
                m_PSets = new[] { new PSetReferences { CurrentPSet = current, OriginalPSet = original } };
            }

            public string DisplayName { get { return "Exclude masses"; } }
            public string TitleName { get { return "Exclude Masses"; } }
            public bool ShowInMenus { get { return true; } }
            public string[] HelpStrings { get { return new[] { string.Empty }; } }
            public bool RunButtonOperationDefined { get { return false; } }
            public string[] RunButtonNames { get { return new string[0]; } }
            public string[] PSetUseKeyNames { get { return new string[0]; } }
            public List<List<string>> PSetUseKeyNameLists { get { return new List<List<string>>(); } }
            public PSetReferences[] PSets { get { return m_PSets; } }
            public List<List<PSetReferences>> PSetSortedLists { get { return new List<List<PSetReferences>>(); } }
            public string[] UIParamControlClassNames { get { return new[] { m_ControlClass }; } }
            public string[] UIParamControlClassDisplayNames { get { return new[] { DisplayName }; } }
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.Single(found);
            return (T)found[0];
        }

        [Fact]
        public void DialogBuildsTheNamedPanelThatEditsTheSetAndCancelRestoresIt()
        {
            PSetExcludeMass original = new PSetExcludeMass();
            original.SingleMzExpansionMode = SingleMzExpansionMode.SymmetricPpm;
            PSetExcludeMass current = new PSetExcludeMass(original);

            using (UIHostDialog dialog = new UIHostDialog(
                new SettingsItem(typeof(ExcludeMassUIControl).FullName, current, original), string.Empty))
            {
                dialog.Show();
                ComboBox mode = Find<ComboBox>(dialog, "m_ComboSingleMzExpMode");
                Assert.Equal(BaseUtilities.GetEnumString(SingleMzExpansionMode.SymmetricPpm, true), mode.SelectedItem);

                // The first entry is the m/z width mode: choosing it writes the mode back.
                mode.SelectedIndex = 0;
                Assert.Equal(SingleMzExpansionMode.SymmetricMz, current.SingleMzExpansionMode);
                Assert.Equal(SingleMzExpansionMode.SymmetricPpm, original.SingleMzExpansionMode);
                // The panel is named after the dialog's title.
                Assert.False(((IParamControl)Find<ExcludeMassUIControl>(dialog, "Exclude Masses")).AreParameterSetsEqual());

                Find<Button>(dialog, "m_CancelButton").PerformClick();
                Assert.Equal(SingleMzExpansionMode.SymmetricPpm, current.SingleMzExpansionMode);
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
            }
        }
    }
}
