using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpUiUtils.Tests
{
    /// <summary>
    /// A pane's Export Graphics job: the export dialog opens over the plot, and the file and type
    /// chosen there come back in the export parameters (the type by its place in the filter).
    /// </summary>
    public class ExportPlotDialogTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "ExportPlotDialogTests." + Guid.NewGuid().ToString("N"));

        public ExportPlotDialogTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void ThePlotIsExportedToTheFileAndTypeChosen()
        {
            using (Form window = new Form())
            {
                PlotControl plot = new PlotControl();
                plot.Dock = DockStyle.Fill;
                window.Controls.Add(plot);
                window.Show();
                ExportParameters parameters = new ExportParameters();
                parameters.ImageFormat = ImageFormat.Png;
                parameters.FitType = PrintPlotFitType.Zoom;
                parameters.Zoom = 1;
                parameters.PageSize = new SizeF(6, 4);
                parameters.AllPanes = true;

                // WinForms' save dialog: the file name is the editable combo box; the type stays
                // the one the parameters name.
                Timer timer = new Timer();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Export Graphics");
                    if (form != null)
                    {
                        timer.Stop();
                        All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(m_folder, "plot");
                        All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                    }
                };
                timer.Start();

                Assert.True(ExportPlotDialog.ShowDialog(plot, parameters));
                timer.Dispose();
                Assert.Equal(Path.Combine(m_folder, "plot.PNG"), parameters.FilePath, StringComparer.OrdinalIgnoreCase);
                Assert.Equal(ImageFormat.Png.Guid, parameters.ImageFormat.Guid);
                Assert.True(parameters.AllPanes);
                Assert.Equal(PrintPlotFitType.Zoom, parameters.FitType);
            }
        }

        private static Control[] All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        private class ExportParameters : IExportPlotParameters
        {
            public string FilePath { get; set; }
            public bool AllPanes { get; set; }
            public PrintPlotFitType FitType { get; set; }
            public float Zoom { get; set; }
            public SizeF PageSize { get; set; }
            public ImageFormat ImageFormat { get; set; }
            public void ReadFromConfiguration() { }
            public void SaveToConfiguration() { }
        }
    }
}
