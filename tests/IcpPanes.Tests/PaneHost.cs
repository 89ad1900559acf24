using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpAnalysis.Tests;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace IcpPanes.Tests
{
    /// <summary>
    /// The panes as the main window holds them: a calibration-curve pane and a chromatogram/spectrum
    /// pane on a form, given the presentation state and data navigator (AnalysisForm: SetDataNavigator)
    /// of the batch of IcpBatchFolder, opened and analyzed through the ICP commands.
    /// </summary>
    internal sealed class PaneHost : IDisposable
    {
        private readonly IcpBatchFolder m_batch = new IcpBatchFolder();
        internal readonly AppCommandContext Context = new AppCommandContext();
        internal readonly PresentationState State;
        internal readonly DataNavigator Navigator;
        internal readonly Form Form = new Form();
        internal readonly CalCurve CalCurve = new CalCurve();
        internal readonly ChromSpec ChromSpec = new ChromSpec();
        internal readonly short BatchId;

        internal PaneHost()
        {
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

            BatchId = (short)State.ExecuteCommand(new CmdIcpOpenBatchTable(Context, m_batch.Folder, IcpBatchFolder.BatchFile, false));
            State.ExecuteCommand(new CmdNotifyBatchOpened(Context));
            // A batch made from a method carries the method's sample defaults (MethodSetupSession),
            // among them the flag that the curve pane reads; an imported sample names its folder
            // relative to the batch folder (Worklist), which the spectrum pane checks.
            foreach (QuantitationDataSet.BatchRow row in Context.BatchDataSet.Batch)
            {
                row.ExecuteAnalysisFlag = true;
                row.DataPathName = ".";
            }
            State.ExecuteCommand(new CmdIcpAnalyze(Context, BatchId, -1, false, true));
            Application.DoEvents();
        }

        /// <summary>Shows the compound of the sample in both panes, as a click in the worktable does.</summary>
        internal void Navigate(short sampleId, short compoundId)
        {
            Navigator.NavigateCompound(sampleId, compoundId);
            Application.DoEvents();
        }

        /// <summary>The calibration points the curve pane plots: (concentration, response) of each marker.</summary>
        internal PointF[] CurvePoints()
        {
            IMarkerData markers = CalCurve.PlotControl.Panes[0, 0].MarkerData;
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
            m_batch.Dispose();
        }
    }
}
