using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using SampleData;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using MethodEditTaskMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodEditTaskMode;

namespace IcpPanes.Tests
{
    /// <summary>
    /// The panes as the main window holds them: a calibration-curve pane and a chromatogram/spectrum
    /// pane on a form, given the presentation state and data navigator (AnalysisForm: SetDataNavigator)
    /// of a batch made from acquired sample folders (UserBatch): Blank, Std1 and Std2 at 0, 1 and
    /// 2 ppb, Unk1 and Unk2 (SampleFolder.WriteHostSamples), opened and analyzed through the ICP commands.
    /// </summary>
    internal sealed class PaneHost : IDisposable
    {
        private const string BatchFile = "user.batch.xml";
        private static readonly string[] Names = { "Blank", "Std1", "Std2", "Unk1", "Unk2" };
        private readonly string m_root = Path.Combine(Path.GetTempPath(), "IcpPanes_" + Guid.NewGuid().ToString("N"));
        internal readonly AppCommandContext Context = new AppCommandContext();
        internal readonly PresentationState State;
        internal readonly DataNavigator Navigator;
        internal readonly Form Form = new Form();
        internal readonly CalCurve CalCurve = new CalCurve();
        internal readonly ChromSpec ChromSpec = new ChromSpec();
        internal readonly short BatchId;

        internal PaneHost()
            : this(false)
        {
        }

        /// <summary>
        /// timeResolved: the samples are time-resolved (TRA) runs of 24 cycles over the first minute,
        /// where Cu rises to a peak at 30 s over a background of 10 counts and Fe stays at 100; each
        /// compound is integrated from 6 s to 54 s, its window dragged on the method editor's chart
        /// (DragTheWindow).
        /// </summary>
        internal PaneHost(bool timeResolved)
            : this(timeResolved, false)
        {
        }

        /// <summary>
        /// istd: the samples are acquired with Sc (45) and Cu, and the batch is made with Sc as the
        /// ISTD of Cu; Unk1's Sc reads half the others'.
        /// </summary>
        internal PaneHost(bool timeResolved, bool istd)
        {
            string acquired = Path.Combine(m_root, "acquired"), folder = Path.Combine(m_root, "user.b");
            Directory.CreateDirectory(acquired);
            if (istd)
            {
                double[] cu = { 20, 520, 1020, 270, 770 };
                for (int i = 0; i < Names.Length; i++)
                {
                    double[] counts = { i == 3 ? 500 : 1000, cu[i] };
                    new SampleFolder(acquired, Names[i] + ".d").WriteIcpData(new[] { 0.1, 0.2, 0.3 }, new[] { counts, counts, counts }, 45, 63)
                        .WriteWorklist(Names[i], i == 0 ? "CalBlk" : i < 3 ? "CalStd" : "Sample", i < 3 ? (i + 1).ToString() : null, i);
                }
            }
            else if (!timeResolved)
                SampleFolder.WriteHostSamples(acquired);
            else
            {
                double[] times = new double[24];
                double[][] counts = new double[24][];
                for (int i = 0; i < times.Length; i++)
                {
                    double t = times[i] = (i + 1) * 0.04;
                    counts[i] = new[] { 100.0, 10 + 1000 * Math.Exp(-Math.Pow((t - 0.5) / 0.05, 2)) };
                }
                for (int i = 0; i < Names.Length; i++)
                    new SampleFolder(acquired, Names[i] + ".d").WriteIcpData(times, counts).WriteWorklist(Names[i], i == 0 ? "CalBlk" : i < 3 ? "CalStd" : "Sample", i < 3 ? (i + 1).ToString() : null, i).TimeResolved();
            }
            UserBatch.Make(folder, BatchFile, Array.ConvertAll(Names, n => Path.Combine(acquired, n + ".d")), istd ? "Sc" : null, 0, 1, 2);
            State = new PresentationState(Context);
            Navigator = new DataNavigator(State);
            Form.Text = "Calibration curve and spectrum panes";
            Form.ClientSize = new Size(1000, 640);
            CalCurve.Dock = DockStyle.Left;
            CalCurve.Width = 500;
            ChromSpec.Dock = DockStyle.Fill;
            Form.Controls.Add(ChromSpec);
            Form.Controls.Add(CalCurve);
            CalCurve.SetDataNavigator(Navigator);
            ChromSpec.SetDataNavigator(Navigator);
            Form.Show();
            Application.DoEvents();

            BatchId = (short)State.ExecuteCommand(new CmdIcpOpenBatchTable(Context, folder, BatchFile, false));
            State.ExecuteCommand(new CmdNotifyBatchOpened(Context));
            if (timeResolved)
                DragTheWindow(Path.Combine(acquired, "Std2.d"));
            State.ExecuteCommand(new CmdIcpAnalyze(Context, BatchId, -1, false, true));
            Application.DoEvents();
        }

        /// <summary>
        /// Method > Edit, Open Standard Data File (the standard), and in the Analyte List task, for
        /// each compound (its row clicked: the method editor tells the chart), 6 s to 54 s dragged
        /// across on the chart pane, which then shows the standard's EIC of the compound; Exit with
        /// save.
        /// </summary>
        private void DragTheWindow(string standard)
        {
            State.ExecuteCommand(new CmdIcpStartMethodEditing(Context));
            State.ExecuteCommand(new CmdIcpImportMethodFromSample(Context, BatchId, 1));
            State.ExecuteCommand(new CmdOpenIntegStandardData(Context, standard));
            State.EditMethodState.InformMethodEditTaskModeChange(MethodEditTaskMode.AnalyteList);
            // Each change of the method makes its rows again.
            QuantitationDataSet.TargetCompoundRow[] compounds = (QuantitationDataSet.TargetCompoundRow[])Context.MethodDataSet.TargetCompound.Select();
            foreach (short[] compound in Array.ConvertAll(compounds, c => new[] { c.BatchID, c.SampleID, c.CompoundID }))
            {
                State.EditMethodState.InformMethodNavigateChange(compound[0], compound[1], compound[2]);
                Application.DoEvents();
                Pane eic = ChromSpec.PlotControl.Panes[0, 0];
                double y = (eic.AxisY.MinValue + eic.AxisY.MaxValue) / 2;
                Ui.Drag(ChromSpec.PlotControl, Ui.At(eic, 6, y), Ui.At(eic, 54, y));
            }
            State.ExecuteCommand(new CmdIcpApplyMethodToAllSamples(Context, BatchId));
            State.ExecuteCommand(new CmdMethodClear(Context));
            State.ExecuteCommand(new CmdIcpEndMethodEditing(Context));
        }

        /// <summary>Shows the compound of the sample in both panes, as a click in the worktable does.</summary>
        internal void Navigate(short sampleId, short compoundId)
        {
            Navigator.CompoundKey = new CompoundKey(Compound(sampleId, compoundId));
            Navigator.NavigateSample(sampleId);
            Application.DoEvents();
        }

        /// <summary>The calibration points the curve pane (of the first row of the view) plots: (concentration, response) of each marker.</summary>
        internal PointF[] CurvePoints(int column = 0)
        {
            IMarkerData markers = CalCurve.PlotControl.Panes[0, column].MarkerData;
            if (markers == null)
                return new PointF[0];
            PointF[] points = new PointF[markers.GetCount()];
            for (int i = 0; i < points.Length; i++)
            {
                double x = 0, y = 0;
                Marker marker = null;
                markers.GetMarker(i, ref x, ref y, ref marker);
                points[i] = new PointF((float)x, (float)y);
            }
            return points;
        }

        internal QuantitationDataSet.TargetCompoundRow Compound(short sampleId, short compoundId)
        {
            return Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, sampleId, compoundId);
        }

        public void Dispose()
        {
            Form.Dispose();
            Navigator.Dispose();
            State.Dispose();
            BatchAnalysisContext.CloseBatch();
            Context.Dispose();
            Directory.Delete(m_root, true);
        }
    }
}
