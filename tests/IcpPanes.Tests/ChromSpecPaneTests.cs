using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Xunit;

namespace IcpPanes.Tests
{
    /// <summary>
    /// Jobs: view the spectrum of a sample of the batch and add a comment to it (the chromatogram/
    /// spectrum pane, IcpChromSpec).
    /// </summary>
    [Collection("IcpHost")]
    public sealed class ChromSpecPaneTests : IDisposable
    {
        private readonly PaneHost m_host = new PaneHost();

        public void Dispose()
        {
            m_host.Dispose();
        }

        /// <summary>(m/z, abundance) of every point the pane plots.</summary>
        private static List<KeyValuePair<double, double>> Points(Pane pane)
        {
            List<KeyValuePair<double, double>> points = new List<KeyValuePair<double, double>>();
            IPlotData data = pane.PlotData;
            for (int series = 0; data != null && series < data.GetSeriesCount(); series++)
            {
                for (int i = 0; i < data.GetPointCount(series); i++)
                {
                    double x, y;
                    data.GetPoint(series, i, out x, out y);
                    points.Add(new KeyValuePair<double, double>(x, y));
                }
            }
            return points;
        }

        [Fact]
        public void TheSpectrumOfTheChosenSampleIsShown()
        {
            m_host.Navigate(4, 1);
            Pane pane = m_host.ChromSpec.PlotControl.Panes[0, 0];
            List<KeyValuePair<double, double>> points = Points(pane);
            // The unknown's Fe and Cu: 1550 and 270 counts in each of its three scans.
            Assert.Equal(new[] { 56.0, 63.0 }, points.Select(p => p.Key).OrderBy(x => x).ToArray());
            Assert.True(points.First(p => p.Key == 56.0).Value > points.First(p => p.Key == 63.0).Value);
            Assert.Contains("Unk1", pane.Title.Text);
        }

        [Fact]
        public void ACommentClickedOnThePaneIsShownThere()
        {
            m_host.Navigate(4, 1);
            m_host.ChromSpec.AnnotationMode = true;
            Control plot = m_host.ChromSpec.PlotControl;
            Pane pane = m_host.ChromSpec.PlotControl.Panes[0, 0];
            int before = pane.MarkerData == null ? 0 : pane.MarkerData.GetCount();

            // The comment dialog the click opens: the text typed, then Add.
            Timer typist = new Timer();
            typist.Interval = 100;
            typist.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "AddDeleteCommentForm" || !form.Visible)
                        continue;
                    typist.Stop();
                    foreach (Control c in All(form))
                    {
                        if (c is TextBox) c.Text = "Fe line";
                    }
                    foreach (Control c in All(form))
                    {
                        if (c is Button && c.Text == "Add") ((Button)c).PerformClick();
                    }
                    return;
                }
            };
            typist.Start();
            Ui.Click(plot, Ui.At(pane, 60.0, pane.AxisY.MaxValue / 2));
            typist.Dispose();

            Assert.Equal(before + 1, pane.MarkerData.GetCount());
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }
    }
}
