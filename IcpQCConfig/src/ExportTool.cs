namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Hosts the grid of the selected cells so that it binds its rows before it is exported; the
    /// form is shown outside the screen.
    /// </summary>
    internal class ExportTool : Form
    {
        internal ExportTool(GridControlBase grid)
        {
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(-10000, -10000);
            this.Size = new Size(1, 1);
            this.Controls.Add(grid);
        }
    }
}
