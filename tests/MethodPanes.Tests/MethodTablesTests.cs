using System;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using IcpCommands.Tests;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MethodPanes.Tests
{
    /// <summary>
    /// The method tables of the method editor, each on a batch whose method is in editing, edited
    /// through their grids as a user edits a cell. One class: the analysis context holds one batch.
    /// </summary>
    public sealed class MethodTablesTests : IClassFixture<IcpHost>
    {
        private readonly IcpHost m_host;

        public MethodTablesTests(IcpHost host)
        {
            m_host = host;
        }

        private static UltraGridRow Row(UltraGrid grid, string column, string text)
        {
            return grid.Rows.Cast<UltraGridRow>().First(r => r.Cells[column].Text == text);
        }

        /// <summary>A click on the cell, as the mouse gives it to the grid.</summary>
        private static void Click(UltraGrid grid, UltraGridCell cell)
        {
            System.Drawing.Rectangle r = cell.GetUIElement().Rect;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
            {
                typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { e });
            }
            Application.DoEvents();
        }

        /// <summary>Runs the action on the first shown form that isIt picks, once the modal loop runs.</summary>
        private static Timer WhenShown(Func<Form, bool> isIt, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && isIt(f));
                if (form != null)
                {
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void AnOutlierLimitIsSetOnTheFullQuantCompoundsOfTheMethod()
        {
            using (MethodHost host = new MethodHost(m_host))
            {
                FQOutlierTable table = new FQOutlierTable();
                table.SetPresentationState(host.State);
                host.MakeMethod();
                QuantitationDataSet.TargetCompoundRow cu = host.MethodCompound("Cu");
                QuantitationDataSet.TargetCompoundRow fe = host.MethodCompound("Fe");
                // Both elements are used for full quant (the analysis method table's flag).
                host.State.ExecuteCommand(new CmdSetMethodTargetCompoundAttributes(host.Context,
                    new[] { cu.CompoundID, fe.CompoundID }, new[] { new NameValue("FQUsedFlag", true) }));
                host.Show(table);

                UltraGrid grid = (UltraGrid)table.GridControl;
                UltraGridRow curveFit = Row(grid, "OutlierType", "Curve Fit Corr Coeff");
                curveFit.Cells["MinimumValue"].Value = 0.995;

                Assert.Equal(0.995, cu.MinimumCurveFitR);
                Assert.Equal(0.995, fe.MinimumCurveFitR);
                Assert.Equal("0.995", curveFit.Cells["MinimumValue"].Text);
                // A check with no lower limit takes none.
                UltraGridRow blank = Row(grid, "OutlierType", "Blank Conc Check");
                blank.Cells["MinimumValue"].Value = 1.0;
                Assert.Equal("", blank.Cells["MinimumValue"].Text);
            }
        }

        [Fact]
        public void ASemiQuantParameterOfTheMethodIsSetInTheGlobalTable()
        {
            using (MethodHost host = new MethodHost(m_host))
            {
                SemiQuantTable table = new SemiQuantTable();
                table.SetPresentationState(host.State);
                host.MakeMethod();
                host.Show(table);

                UltraGrid global = (UltraGrid)table.Controls["m_globalGrid"];
                Assert.Equal("1", global.Rows[0].Cells["SQTuneStep"].Text);
                global.Rows[0].Cells["SQTuneStep"].Value = 3;

                QuantitationDataSet.BatchRow method = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.GetInstance(host.Context).BatchWideMethodRow;
                Assert.Equal(3, Convert.ToInt32(method["SQTuneStep"]));
                Assert.Equal("3", global.Rows[0].Cells["SQTuneStep"].Text);
            }
        }

        [Fact]
        public void AnElementChosenInTheElementDialogBecomesAnIsotopeRatioElementOfTheMethod()
        {
            using (MethodHost host = new MethodHost(m_host))
            {
                IsotopeRatioTable table = new IsotopeRatioTable();
                table.SetPresentationState(host.State);
                host.MakeMethod();
                host.Show(table);
                int before = host.Context.MethodDataSet.TargetCompound.Count;

                using (WhenShown(f => f is ElementDialog, dialog =>
                {
                    CheckedListBox list = dialog.Controls.OfType<CheckedListBox>().Single();
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        if (list.Items[i].ToString() == "21 Sc")
                            list.SetItemChecked(i, true);
                    }
                    dialog.AcceptButton.PerformClick();
                }))
                {
                    table.AddElementForIR();
                }

                // The element is a new compound of the method, used for isotope ratios.
                QuantitationDataSet.TargetCompoundRow sc = host.Context.MethodDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>()
                    .Single(r => !r.IsIRElementNameNull() && r.IRElementName == "Sc");
                Assert.True(sc.IRUsedFlag);
                Assert.Equal(before + 1, host.Context.MethodDataSet.TargetCompound.Count);
                Assert.Contains(((UltraGrid)table.GridControl).Rows.Cast<UltraGridRow>(), r => r.Cells["IRElementName"].Text == "Sc");
            }
        }

        [Fact]
        public void AWorklistActionSetInTheMethodStaysSetAfterExitWithSave()
        {
            using (MethodHost host = new MethodHost(m_host))
            {
                WorklistActionsTable table = new WorklistActionsTable();
                table.SetPresentationState(host.State);
                host.MakeMethod();
                host.Show(table);

                // A new batch generates its reports (CmdNewBatchFolder); its samples and the
                // method taken from them keep that.
                UltraGrid grid = (UltraGrid)table.GridControl;
                UltraGridRow report = Row(grid, "Category", "Generate Report");
                Assert.Equal(true, report.Cells["Enabled"].Value);
                report.Cells["Enabled"].Value = false;

                QuantitationDataSet.BatchRow method = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.GetInstance(host.Context).BatchWideMethodRow;
                Assert.Contains("<Enabled>False</Enabled>", method["WorklistGenerateReport"].ToString());
                Assert.Equal(false, report.Cells["Enabled"].Value);

                // Exit with save, then Edit Method again: the action stays as it was set.
                table = host.ExitWithSaveAndEditAgain(table, () =>
                {
                    WorklistActionsTable again = new WorklistActionsTable();
                    again.SetPresentationState(host.State);
                    return again;
                });
                report = Row((UltraGrid)table.GridControl, "Category", "Generate Report");
                Assert.Equal(false, report.Cells["Enabled"].Value);
            }
        }

        [Fact]
        public void ASemiQuantFactorIsSetInTheBasicParametersOfTheOpenFile()
        {
            using (MethodHost host = new MethodHost(m_host))
            using (SQBasicParametersDialog dialog = new SQBasicParametersDialog())
            {
                // As the main window opens it (UiStateImpl): the state, then the SQ global file.
                dialog.SetPresentationState(host.State);
                host.State.ExecuteCommand(new CmdOpenSQGlobFile(host.Context, SQConfiguration.DefaultSQHeSettingFilePath));
                dialog.Show();
                Application.DoEvents();
                UltraGrid grid = (UltraGrid)dialog.GridControl;
                UltraGridRow cu = Row(grid, "AtomicNumber", "29");
                Assert.False(dialog.IsSQFileDirty);

                cu.Cells["SemiqFactor"].Value = 2500.0;

                IcpSQGlobDataSet.ElemParamRow row = SQGlobDataSetWrapper.GetInstance(host.Context).GetElemParamRow(0, 29);
                Assert.Equal(2500.0, row.SemiqFactor);
                Assert.True(dialog.IsSQFileDirty);
                host.State.ExecuteCommand(new CmdCloseSQGlobFile(host.Context));
            }
        }

        [Fact]
        public void TextTypedIntoAnOutlierLimitGetsTheGridsMessageAndChangesNothing()
        {
            using (MethodHost host = new MethodHost(m_host))
            {
                FQOutlierTable table = new FQOutlierTable();
                table.SetPresentationState(host.State);
                host.MakeMethod();
                QuantitationDataSet.TargetCompoundRow cu = host.MethodCompound("Cu");
                host.State.ExecuteCommand(new CmdSetMethodTargetCompoundAttributes(host.Context,
                    new[] { cu.CompoundID }, new[] { new NameValue("FQUsedFlag", true) }));
                host.Show(table);
                UltraGrid grid = (UltraGrid)table.GridControl;
                UltraGridCell minimum = Row(grid, "OutlierType", "Curve Fit Corr Coeff").Cells["MinimumValue"];
                object before = cu["MinimumCurveFitR"];

                grid.ActiveCell = minimum;
                Assert.True(grid.PerformAction(UltraGridAction.EnterEditMode));
                grid.Controls.OfType<TextBox>().Single(t => t.Visible).Text = "abc";
                string message = null;
                using (WhenShown(f => f.GetType().Name == "MessageBoxForm", box =>
                {
                    message = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    box.Close();
                }))
                {
                    grid.PerformAction(UltraGridAction.ExitEditMode);
                }

                Assert.Equal("Please enter a valid number.", message);
                Assert.Equal(before, cu["MinimumCurveFitR"]);
            }
        }

        [Fact]
        public void AQCParameterIsSetForTheQCSampleChosenInTheList()
        {
            using (MethodHost host = new MethodHost(m_host))
            {
                QCParametersTable table = new QCParametersTable();
                table.SetPresentationState(host.State);
                host.MakeMethod();
                host.Show(table);
                UltraGrid samples = (UltraGrid)table.Controls.Find("m_sampleGrid", true).Single();
                UltraGrid flags = (UltraGrid)table.Controls.Find("m_sampleFlagGrid", true).Single();
                Assert.Equal(new[] { "CalBlk", "CalStd" }, samples.Rows.Cast<UltraGridRow>().Select(r => r.Cells["ShortName"].Text));

                // Choosing CalStd in the list shows its flags, and its error flag is set there.
                Click(samples, samples.Rows[1].Cells["ShortName"]);
                UltraGridRow shown = flags.Rows.Cast<UltraGridRow>().Single(r => !r.IsFilteredOut);
                shown.Cells["MainError1Flag"].Value = "Rerun";

                QCConfigDataSet qc = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.GetInstance(host.Context).MethodQCDataSetWrapper.QCDataSet;
                QCConfigDataSet.QCSampleRow calStd = qc.QCSample.Cast<QCConfigDataSet.QCSampleRow>().Single(r => r.ShortName == "CalStd");
                QCConfigDataSet.QCSampleRow calBlk = qc.QCSample.Cast<QCConfigDataSet.QCSampleRow>().Single(r => r.ShortName == "CalBlk");
                Assert.Equal("Rerun", calStd.MainError1Flag);
                Assert.True(calBlk.IsMainError1FlagNull());
                Assert.Equal("Rerun", shown.Cells["MainError1Flag"].Text);
            }
        }
    }
}
