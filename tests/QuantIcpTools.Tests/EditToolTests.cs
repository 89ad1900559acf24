using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinGrid;
using PresentationTests;
using Xunit;

namespace QuantIcpToolsTests
{
    /// <summary>
    /// The Edit menu's tools of the main window on a batch of an acquired calibration blank, two
    /// standards and an unknown, analyzed as a user analyzes it (MainWindow.Analyze: Cu
    /// calibrated on 0, 1 and 2 ppb).
    /// </summary>
    [Collection(IcpHost.Collection)]
    public sealed class EditToolTests : IDisposable
    {
        private readonly MainWindow m_window;

        public EditToolTests(IcpHost host)
        {
            m_window = MainWindow.AnalyzedStandardsAndUnknown(host);
        }

        public void Dispose()
        {
            m_window.Dispose();
        }

        /// <summary>The tool's item of the Edit menu, enabled or not, the menu opened and closed as the user does.</summary>
        private bool Enabled(string id)
        {
            bool enabled = m_window.Tool(id, "Edit").Enabled;
            ((ToolStripDropDownItem)m_window.Tool("Edit")).HideDropDown();
            return enabled;
        }

        /// <summary>
        /// The unknown's dilution typed into the worktable (its column added in the worktable's
        /// Columns dialog) and the batch analyzed: Edit > Undo takes the dilution back, Edit > Redo,
        /// enabled then, gives it again, and analyzed again the unknown's Cu concentration is ten
        /// times its first, as with the dilution typed.
        /// </summary>
        [Fact]
        public void AWorktableEditUndoneIsRedone()
        {
            Worktable worktable = MainWindow.All(m_window.Form).OfType<Worktable>().First();
            m_window.Answering(worktable.WorktableControlBase.ShowColumnsDialog, f =>
            {
                ListBox from = (ListBox)f.Controls.Find("m_listBoxFrom", true)[0];
                from.SelectedIndex = from.Items.Cast<object>().ToList().FindIndex(o => o.ToString().StartsWith("Dilution"));
                ((Button)f.Controls.Find("m_buttonAdd", true)[0]).PerformClick();
                ((Button)f.Controls.Find("m_buttonOk", true)[0]).PerformClick();
            });
            UltraGridRow unknown = ((UltraGrid)worktable.GridControl).Rows.Cast<UltraGridRow>().Single(r => r.Cells["SampleName"].Text == "Unk");
            UltraGridCell dilution = unknown.Cells[DilutionPropertyDescriptor.ColName];
            Func<double> Cu = () => Convert.ToDouble(unknown.Cells["TargetCompound[1:Cu:63]/FinalAverageConcWrapper"].Value);
            string first = dilution.Text;
            double cu = Cu();
            dilution.Value = 10.0;
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(10 * cu, Cu(), 6);

            m_window.Click("Edit.Undo");
            Assert.Equal(first, dilution.Text);
            Assert.True(Enabled("Edit.Redo"));
            m_window.Click("Edit.Redo");
            Assert.Equal("10.0000", dilution.Text);
            m_window.Click("Analyze.AnalyzeBatch");
            Assert.Equal(10 * cu, Cu(), 6);
        }
    }
}
