using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The debug window that the chromatogram/spectrum pane shows when the debug marker file
    /// exists: it names the pane it was opened for.
    /// </summary>
    internal class FormForTest : Form
    {
        internal FormForTest(ChromSpec chromSpec)
        {
            Text = "ChromSpec debug";
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = chromSpec.Name });
        }
    }
}
