using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpCommands.Tests;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace MethodPanes.Tests
{
    /// <summary>
    /// The method editor as the main window joins it: the program's configuration, a batch of the
    /// acquired samples of IcpHost (Blank, Std1, Std2, Unk: 56Fe and 63Cu) with its method in
    /// editing, and a form that shows a method table docked to fill, as QuantMethodCtrl does. A
    /// table is given the presentation state when the editing starts; MakeMethod then makes the
    /// method (a new method, then the method of Std1), as the method editor's first task does.
    /// </summary>
    internal sealed class MethodHost : IDisposable
    {
        internal readonly AppCommandContext Context = new AppCommandContext();
        internal readonly PresentationState State;
        internal readonly Form Form = new Form();
        internal readonly short BatchId;
        private readonly string m_folder;

        internal MethodHost(IcpHost host)
        {
            if (AppConfiguration.GetLocalConfiguration() == null)
            {
                AppConfiguration.Initialize(typeof(MethodHost).Assembly.Location);
            }
            m_folder = Path.Combine(host.Root, Guid.NewGuid().ToString("N"));
            State = new PresentationState(Context);
            State.ExecuteCommand(new CmdNewBatchFolder(Context, m_folder, "test.batch.xml"));
            BatchId = (short)State.ExecuteCommand(new CmdIcpOpenBatchTable(Context, m_folder, "test.batch.xml", false));
            State.ExecuteCommand(new CmdNotifyBatchOpened(Context));
            State.ExecuteCommand(new CmdImportSamplesFromBatch(Context, new[] { host.Sample(0), host.Sample(1), host.Sample(2), host.Sample(3) }, BatchId));
            State.ExecuteCommand(new CmdNotifyImportAccomplish(Context));

            State.ExecuteCommand(new CmdIcpStartMethodEditing(Context));

            Form.ClientSize = new Size(900, 500);
            Form.Text = "Method";
            Form.Show();
            Application.DoEvents();
        }

        internal void MakeMethod()
        {
            State.ExecuteCommand(new CmdNewMethod(Context, BatchId));
            State.ExecuteCommand(new CmdIcpImportMethodFromSample(Context, BatchId, 1));
            Application.DoEvents();
        }

        /// <summary>
        /// Method > Exit with save (SaveExitMethodHelper: the method applied to the samples, the
        /// method panes closed, the editing ended), then Method > Edit (MethodToolHandler.MethodEdit:
        /// the editing started, the new table joined to the state, the method taken from the first
        /// sample) with the table shown.
        /// </summary>
        internal T ExitWithSaveAndEditAgain<T>(T table, Func<T> joined) where T : Control
        {
            State.ExecuteCommand(new CmdIcpApplyMethodToAllSamples(Context, BatchId));
            Form.Controls.Clear();
            table.Dispose();
            State.ExecuteCommand(new CmdMethodClear(Context));
            State.ExecuteCommand(new CmdIcpEndMethodEditing(Context));
            State.ExecuteCommand(new CmdIcpStartMethodEditing(Context));
            T again = joined();
            State.ExecuteCommand(new CmdIcpImportMethodFromSample(Context, BatchId, 1));
            return Show(again);
        }

        /// <summary>Shows the table on the form, as QuantMethodCtrl shows the table of the chosen task.</summary>
        internal T Show<T>(T table) where T : Control
        {
            Form.Controls.Clear();
            table.Dock = DockStyle.Fill;
            Form.Controls.Add(table);
            Application.DoEvents();
            return table;
        }

        internal QuantitationDataSet.TargetCompoundRow MethodCompound(string name)
        {
            foreach (QuantitationDataSet.TargetCompoundRow row in Context.MethodDataSet.TargetCompound)
            {
                if (!row.IsCompoundNameNull() && row.CompoundName == name)
                    return row;
            }
            return null;
        }

        public void Dispose()
        {
            Form.Dispose();
            if (Context.EditingMethod)
                State.ExecuteCommand(new CmdIcpEndMethodEditing(Context));
            State.Dispose();
            BatchAnalysisContext.CloseBatch();
            Context.Dispose();
            Directory.Delete(m_folder, true);
        }
    }
}
