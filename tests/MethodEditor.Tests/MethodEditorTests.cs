using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Infragistics.Win.UltraWinGrid;
using IcpCommands.Tests;
using Xunit;
using MethodEditTaskMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodEditTaskMode;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace MethodEditor.Tests
{
    /// <summary>
    /// The method editor (IcpMethod's method table, task list and error list) and its tables (the
    /// analysis method, analyte list, full quant and integration parameters tables) on a batch
    /// of four ICP samples whose method is being edited, joined to the presentation state as the
    /// main window's method panes join them; edits go through the grids' cells as typed values
    /// do. One class: the analysis context holds one open batch.
    /// </summary>
    public sealed class MethodEditorTests : IClassFixture<IcpHost>, IDisposable
    {
        private readonly IcpHost m_host;
        private readonly AppCommandContext m_context = new AppCommandContext();
        private readonly PresentationState m_state;
        private readonly Form m_form = new Form();
        private readonly List<string> m_messages = new List<string>();
        private short m_batchId;

        public MethodEditorTests(IcpHost host)
        {
            m_host = host;
            // The program's configuration, as the main program reads it at its start.
            if (AppConfiguration.GetLocalConfiguration() == null)
                AppConfiguration.Initialize(typeof(MethodEditorTests).Assembly.Location);
            m_state = new PresentationState(m_context);
            m_form.Size = new System.Drawing.Size(1100, 700);
        }

        public void Dispose()
        {
            // The method panes close before the method editing ends, as the main window closes them.
            m_form.Dispose();
            if (m_context.EditingMethod)
                m_state.ExecuteCommand(new CmdIcpEndMethodEditing(m_context));
            m_state.Dispose();
            m_context.Dispose();
            BatchAnalysisContext.CloseBatch();
        }

        /// <summary>
        /// A new batch of the four samples (NewBatchHelper, AddSamplesHelper), method editing
        /// started, the table joined and shown, then a new method made from the first standard
        /// (OpenMethodHelper): its analytes are Fe (56) and Cu (63).
        /// </summary>
        private T EditMethodIn<T>(T table, Action<T, PresentationState> join) where T : Control
        {
            string folder = Path.Combine(Path.Combine(m_host.Root, Guid.NewGuid().ToString("N")), "Batch1");
            m_state.ExecuteCommand(new CmdNewBatchFolder(m_context, folder, "test.batch.xml"));
            m_batchId = (short)m_state.ExecuteCommand(new CmdIcpOpenBatchTable(m_context, folder, "test.batch.xml", false));
            m_state.ExecuteCommand(new CmdNotifyBatchOpened(m_context));
            m_state.ExecuteCommand(new CmdImportSamplesFromBatch(m_context, new[] { m_host.Sample(0), m_host.Sample(1), m_host.Sample(2), m_host.Sample(3) }, m_batchId));
            m_state.ExecuteCommand(new CmdNotifyImportAccomplish(m_context));
            m_state.ExecuteCommand(new CmdIcpStartMethodEditing(m_context));

            // As the main window opens the method panes: joined to the state, then shown.
            join(table, m_state);
            table.Dock = DockStyle.Fill;
            m_form.Controls.Add(table);
            m_form.Show();
            m_state.ExecuteCommand(new CmdNewMethod(m_context, m_batchId));
            m_state.ExecuteCommand(new CmdIcpImportMethodFromSample(m_context, m_batchId, 1));
            Application.DoEvents();
            return table;
        }

        private static UltraGrid Grid(Control table, string name)
        {
            return (UltraGrid)table.Controls[name];
        }

        private static UltraGridRow RowOf(UltraGrid grid, string compoundName)
        {
            foreach (UltraGridRow row in grid.Rows)
            {
                if (Convert.ToString(row.Cells["CompoundName"].Value) == compoundName)
                    return row;
            }
            return null;
        }

        private QuantitationDataSet.BatchRow MethodRow
        {
            get { return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.GetInstance(m_context).BatchWideMethodRow; }
        }

        private QuantitationDataSet.TargetCompoundRow MethodCompound(string name)
        {
            return Assert.Single((QuantitationDataSet.TargetCompoundRow[])m_context.MethodDataSet.TargetCompound.Select("CompoundName='" + name + "'"));
        }

        /// <summary>Closes each message box the code shows, keeping its text.</summary>
        private void AnswerMessages()
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        m_messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        timer.Stop();
                        form.Close();
                        break;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void TheAnalysisMethodTableShowsTheMethodAndAnAnalysisCheckedInItStaysCheckedAfterExitWithSave()
        {
            AnalysisMethodTable table = EditMethodIn(new AnalysisMethodTable(), (t, s) => t.SetPresentationState(s));
            UltraGridRow method = (UltraGridRow)Assert.Single(Grid(table, "m_analysisMethodGrid").Rows);
            Assert.Equal("Spectrum", method.Cells["AnalysisMode"].Text);
            Assert.Equal(true, method.Cells["FullQuantAnalysis"].Value);
            Assert.Equal(false, method.Cells["SemiQuantAnalysis"].Value);
            Assert.Equal("<No file>", ((UltraGridRow)Assert.Single(Grid(table, "m_reportTemplateGrid").Rows)).Cells["FQReportTemplate"].Text);
            Assert.True(table.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis));

            // Checking semi quant writes the method's EnabledAnalysisMethods item.
            method.Cells["SemiQuantAnalysis"].Value = true;
            Assert.Equal("True", XmlUtil.ParseXMLMethodItem(MethodRow.EnabledAnalysisMethods)["SemiQuantAnalysis"]);
            Assert.True(table.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis));
            // The QC check of the same item, as the grid sets it where the QC option is installed.
            Dictionary<string, string> methods = XmlUtil.ParseXMLMethodItem(MethodRow.EnabledAnalysisMethods);
            methods[EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString()] = "True";
            m_state.ExecuteCommand(new CmdSetMethodSampleAttributes(m_context, "EnabledAnalysisMethods", XmlUtil.BuildXMLMethodItem(methods)));

            // Exit with save (SaveExitMethodHelper) applies the method to the samples and the
            // method panes close; Edit Method (MethodToolHandler.MethodEdit) takes the method again
            // from the current sample into new panes.
            m_state.ExecuteCommand(new CmdIcpApplyMethodToAllSamples(m_context, m_batchId));
            m_form.Controls.Remove(table);
            table.Dispose();
            m_state.ExecuteCommand(new CmdMethodClear(m_context));
            m_state.ExecuteCommand(new CmdIcpEndMethodEditing(m_context));
            Assert.All(m_context.BatchDataSet.Batch.Cast<QuantitationDataSet.BatchRow>(),
                sample => Assert.Equal("True", XmlUtil.ParseXMLMethodItem(sample.EnabledAnalysisMethods)["SemiQuantAnalysis"]));
            m_state.ExecuteCommand(new CmdIcpStartMethodEditing(m_context));
            table = new AnalysisMethodTable();
            table.SetPresentationState(m_state);
            table.Dock = DockStyle.Fill;
            m_form.Controls.Add(table);
            m_state.ExecuteCommand(new CmdIcpImportMethodFromSample(m_context, m_batchId, 1));
            Application.DoEvents();
            method = (UltraGridRow)Assert.Single(Grid(table, "m_analysisMethodGrid").Rows);
            Assert.Equal(true, method.Cells["SemiQuantAnalysis"].Value);
            Assert.True(table.CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis));
            Assert.Equal("True", XmlUtil.ParseXMLMethodItem(MethodRow.EnabledAnalysisMethods)["QcCheckOnFullQuant"]);
        }

        [Fact]
        public void TheFullQuantTableShowsTheAnalytesAndALevelConcentrationIsEntered_ANegativeOneIsRefusedWithTheCodesMessage()
        {
            FullQuantTable table = EditMethodIn(new FullQuantTable(), (t, s) => t.SetPresentationState(s));
            UltraGrid analytes = Grid(table, "m_targetCompoundGrid");
            UltraGridRow cu = RowOf(analytes, "Cu");
            Assert.NotNull(cu);
            Assert.NotNull(RowOf(analytes, "Fe"));
            short cuId = MethodCompound("Cu").CompoundID;

            cu.Cells["Calibration_1_LevelConcentration"].Value = 10.0;
            Assert.Equal(10.0, m_context.MethodDataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(-1, -1, cuId, 0).LevelConcentration);

            AnswerMessages();
            cu.Cells["Calibration_2_LevelConcentration"].Value = -5.0;
            Assert.Equal(new[] { "Calibration Standard Concentration must be a positive float" }, m_messages);
            Assert.True(m_context.MethodDataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(-1, -1, cuId, 1).IsLevelConcentrationNull());
        }

        [Fact]
        public void ALevelCellEmptiedAndLeftClearsTheLevel()
        {
            FullQuantTable table = EditMethodIn(new FullQuantTable(), (t, s) => t.SetPresentationState(s));
            // The analyte list loaded from the standard's acquired data, as the Analyte List task does.
            m_state.ExecuteCommand(new CmdImportAnalyteFromSample(m_context, m_host.Sample(1), m_batchId));
            Button elsewhere = new Button();
            m_form.Controls.Add(elsewhere);
            UltraGrid analytes = Grid(table, "m_targetCompoundGrid");
            UltraGridCell level2 = RowOf(analytes, "Fe").Cells["Calibration_2_LevelConcentration"];
            level2.Value = 2.0;
            QuantitationDataSet.CalibrationRow feLevel2 = m_context.MethodDataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(-1, -1, MethodCompound("Fe").CompoundID, 1);
            Assert.Equal(2.0, feLevel2.LevelConcentration);

            // The user empties the cell and clicks elsewhere: the cell's editor loses the focus
            // and gets Leave, as the focus change gives it.
            analytes.ActiveCell = level2;
            Assert.True(analytes.PerformAction(UltraGridAction.EnterEditMode));
            TextBox editor = analytes.Controls.OfType<TextBox>().Single(t => t.Visible);
            editor.Text = "";
            AnswerMessages();
            Assert.True(elsewhere.Focus());
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, new object[] { EventArgs.Empty });
            Application.DoEvents();

            Assert.Empty(m_messages);
            Assert.True(feLevel2.IsLevelConcentrationNull());
            Assert.Equal("", level2.Text);
        }

        [Fact]
        public void TheAnalyteListShowsTheAnalytesAndAnAnalyteIsRenamedInIt()
        {
            AnalyteListTable table = EditMethodIn(new AnalyteListTable(), (t, s) => t.SetPresentationState(s));
            UltraGrid analytes = Grid(table, "m_analyteTargetCompoundGrid");
            Assert.Equal(2, analytes.Rows.Count);
            UltraGridRow fe = RowOf(analytes, "Fe");
            Assert.Equal("56", fe.Cells["MZ"].Text);

            fe.Cells["CompoundName"].Value = "Iron";
            Assert.Equal(56.0, MethodCompound("Iron").MZ);
            Assert.Null(RowOf(analytes, "Fe"));
        }

        [Fact]
        public void AnMZTypedAfterARefusedPasteIntoTheMZColumnIsKept()
        {
            AnalyteListTable table = EditMethodIn(new AnalyteListTable(), (t, s) => t.SetPresentationState(s));
            // Analyte List > Load from Acquired Data, which shows the analytes in the list.
            m_state.ExecuteCommand(new CmdImportAnalyteFromSample(m_context, m_host.Sample(1), m_batchId));
            CoreGridControl analytes = (CoreGridControl)Grid(table, "m_analyteTargetCompoundGrid");
            UltraGridCell mz = RowOf(analytes, "Fe").Cells["MZ"];
            Clipboard.SetText("57");
            analytes.ActiveCell = mz;
            analytes.Paste();
            mz.Value = 57;
            Assert.Equal(57.0, MethodCompound("Fe").MZ);
        }

        private static Control Find(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Name == name)
                    return c;
                Control found = Find(c, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Runs the action on the form of the type once it is shown.</summary>
        private static void WhenShown(string formType, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name == formType && form.Visible)
                    {
                        timer.Stop();
                        act(form);
                        break;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void TheIntegrationTableShowsTheStandardsCompoundsAndTheIntegrationDialogSetsACompoundsParameters()
        {
            IntegrationParametersTable table = EditMethodIn(new IntegrationParametersTable(), (t, s) => t.SetPresentationState(s));
            m_state.ExecuteCommand(new CmdSetMethodSampleAttributes(m_context, "AnalysisMode", "Chromatogram"));
            // OpenStandardDataFileHelper: a chromatographic standard (Cu elutes at 0.5 min) opened
            // and its masses integrated.
            double[] times = new double[24];
            double[][] counts = new double[24][];
            for (int i = 0; i < times.Length; i++)
            {
                double t = times[i] = (i + 1) * 0.04;
                counts[i] = new[] { 100.0, 10 + 1000 * Math.Exp(-Math.Pow((t - 0.5) / 0.05, 2)) };
            }
            string standard = new SampleData.SampleFolder(Path.Combine(m_host.Root, Guid.NewGuid().ToString("N")), "Std.d").WriteIcpData(times, counts).WriteWorklist("Std").Path;
            m_state.ExecuteCommand(new CmdOpenIntegStandardData(m_context, standard));
            List<short> ids = new List<short>();
            foreach (QuantitationDataSet.TargetCompoundRow row in m_state.EditMethodState.IntegStdDataSet.TargetCompound.Rows)
                ids.Add(row.CompoundID);
            m_state.ExecuteCommand(new CmdIntegrateIntegStandardData(m_context, ids.ToArray()));

            UltraGrid compounds = Grid(table, "m_integGrid");
            Assert.Equal(2, compounds.Rows.Count);
            UltraGridRow cu = null;
            foreach (UltraGridRow row in compounds.Rows)
                if (Convert.ToDouble(row.Cells["MZ"].Value) == 63.0)
                    cu = row;
            Assert.Equal(0.5, (double)((UltraGridRow)Assert.Single(Grid(table, "m_peakListGrid").Rows)).Cells["RetentionTime"].Value, 3);

            // The parameters cell's button opens the integration dialog; a start threshold typed
            // there is written to the compound when OK is pressed.
            WhenShown("MethodCompoundIntegrationDialog", dialog =>
            {
                Find(dialog, "m_textBoxStartThreshold").Text = "0.5";
                ((Button)dialog.AcceptButton).PerformClick();
            });
            typeof(UltraGrid).GetMethod("OnClickCellButton", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(compounds, new object[] { Activator.CreateInstance(typeof(CellEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { cu.Cells["IntegrationParameters"] }, null) });

            QuantitationDataSet.TargetCompoundRow cuRow = (QuantitationDataSet.TargetCompoundRow)((System.Data.DataRowView)cu.ListObject).Row;
            Assert.Equal("General", cuRow.Integrator);
            Assert.Equal(0.5, new GeneralIntegrator().ParseIntegratorParameters(cuRow.IntegrationParameters).StartThreshold);
        }

        [Fact]
        public void TheErrorListShowsTheMethodsValidationErrors()
        {
            MethodErrorListCtrl errors = EditMethodIn(new MethodErrorListCtrl(), (t, s) => t.SetPresentationState(s));
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession session = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodSetupSession.GetInstance(m_context);
            Assert.Empty(session.ValidateMethodSetup());

            // Cu used in full quant with a negative level concentration, as a method imported from
            // elsewhere may hold it.
            m_state.ExecuteCommand(new CmdSetMethodTargetCompoundAttribute(m_context, MethodCompound("Cu").CompoundID, "FQUsedFlag", true));
            m_state.ExecuteCommand(new CmdSetMethodCalibrationAttribute(m_context, MethodCompound("Cu").CompoundID, 1, "LevelConcentration", -5.0));
            errors.SetMessages(session.ValidateMethodSetup());
            UltraGridRow error = (UltraGridRow)Assert.Single(Grid(errors, "m_grid").Rows);
            Assert.Equal(ValidationMessageType.Error, error.Cells["MessageType"].Value);
            Assert.Equal("Instrumental calibration", error.Cells["TaskModeName"].Text);
            Assert.Equal("Level concentration negative.", error.Cells["Message"].Text);
        }

        private static bool Highlighted(MethodTasksControl tasks, string item)
        {
            return tasks.GetItemByKey(item).Settings.AppearancesSmall.Appearance.FontData.Bold == Infragistics.Win.DefaultableBoolean.True;
        }

        [Fact]
        public void TheMethodTableHostsTheTableOfEachTask_TheTaskListFollowsItAndAnErrorsTaskIsShown()
        {
            // The method panes as the main window opens them (OpenMethodPanes): the method table
            // and the method tasks, with the tool definitions of the tool assembly.
            QuantMethodCtrl method = new QuantMethodCtrl();
            MethodTasksControl tasks = new MethodTasksControl();
            tasks.Dock = DockStyle.Left;
            m_form.Controls.Add(tasks);
            Assembly tools = typeof(FileToolHandler).Assembly;
            ToolDefinitionAssemblyAttribute definitions = ToolDefinitionAssemblyAttribute.GetAttribute(tools);
            using (ToolbarsManagerBase manager = new ToolbarsManagerBase())
            {
                EditMethodIn(method, (t, s) =>
                {
                    method.SetPresentationState(s);
                    method.SetToolbarsManager(manager);
                    tasks.SetupTasks(manager, definitions.LoadMethodDefinitions(tools), tools, definitions.GetToolResource(tools), s, s.EditMethodState.GetAnalysisMode);
                });

                // It opens on the analysis method task, which the task list highlights.
                Assert.Equal(MethodEditTaskMode.AnalysisMethod, method.MethodEditTaskMode);
                Assert.Same(method.GetAnalysisMethodTable(), Assert.Single(method.Controls.Cast<Control>()));
                Assert.True(Highlighted(tasks, "Method.AnalysisMethod"));

                // The full quant task shows the full quant table and moves the highlight.
                method.MethodEditTaskMode = MethodEditTaskMode.FullQuantParameters;
                FullQuantTable fullQuant = Assert.IsType<FullQuantTable>(Assert.Single(method.Controls.Cast<Control>()));
                Assert.NotNull(RowOf(Grid(fullQuant, "m_targetCompoundGrid"), "Cu"));
                Assert.True(Highlighted(tasks, "Method.FullQuant"));
                Assert.False(Highlighted(tasks, "Method.AnalysisMethod"));

                // An error of the target compound list is shown in the analyte list, at its cell.
                short cuId = MethodCompound("Cu").CompoundID;
                m_state.EditMethodState.RequestIcpHighlightMethodInfo(new TargetCompoundRowId(-1, -1, cuId), "TargetCompound", "MZ", MethodEditTaskMode.TargetCompoundList);
                AnalyteListTable analytes = Assert.IsType<AnalyteListTable>(Assert.Single(method.Controls.Cast<Control>()));
                Assert.Equal(MethodEditTaskMode.AnalyteList, method.MethodEditTaskMode);
                UltraGrid analyteGrid = Grid(analytes, "m_analyteTargetCompoundGrid");
                Assert.Same(RowOf(analyteGrid, "Cu"), analyteGrid.ActiveRow);
                Assert.True(Highlighted(tasks, "Method.AnalyteList"));
            }
        }
    }
}
