/*
 * Hosts a plot control that draws, for the sample and compound chosen in a data navigator, a
 * chromatogram or time chart, a grid of mass spectra, or an ISTD or QC stability graph; TRACE is
 * defined so the Trace calls are compiled in. Once SetDataNavigator hooks the handlers, navigator,
 * command, batch and method-editor events update shared state (the current ids, the data set in
 * use, the analysis mode and the plotted file list) and then call updatePane, which picks a
 * drawing path from the pane mode. Ids are set first, then the mode and data file, then the
 * redraw, because the file entry is built from both. The DrawXxxTo methods reuse the same path to
 * paint one pane for printing.
 */
#define TRACE

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Agilent.MassMelvavelmetry;
    using Agilent.MassMelvavelmetry.CommandModel.Model;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.GUI.Plot;
    using Agilent.MassMelvavelmetry.Icpms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class ChromSpec : UserControl
    {
        private const int ColumnIndex = 1;
        /// <summary>
        /// Only double-clicks whose hit test reports this type, the plot area of a pane, open a
        /// spectrum at a retention time or return from one.
        /// </summary>
        private const HitTestType HitTestTypePlotArea = HitTestType.PlotArea;
        /// <summary>
        /// Debug form, created only by InitializeTestForm; it stays null in every other case.
        /// </summary>
        internal FormForTest m_testForm;
        /// <summary>
        /// Data set that the current ids refer to. SetCurrentDataSet picks the batch, method or
        /// integration-standard set, and the print helpers replace it with the one in the set they
        /// are given.
        /// </summary>
        internal Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet m_currentDataSet;
        /// <summary>
        /// Batch, sample and compound ids of what is drawn. All start at -200, meaning not set;
        /// navigator events, method-editor events and the print helpers each overwrite them.
        /// </summary>
        internal short m_currentCompundID;
        internal short m_currentSampleID;
        internal short m_currentBatchID;
        /// <summary>
        /// Last ids received from method-editor compound navigation, kept apart from the current
        /// ids.
        /// </summary>
        internal short m_methodCompundID;
        internal short m_methodSampleID;
        internal short m_methodBatchID;
        /// <summary>
        /// Last ids received from integration-standard navigation. They are copied back into the
        /// current ids whenever the integrate task is entered again, and -200 means none has been
        /// received yet.
        /// </summary>
        internal short m_integCompoundID;
        internal short m_integSampleID;
        internal short m_integBatchID;
        /// <summary>
        /// Compound id of the current compound's internal standard, or -99 when m_hasISTD is false.
        /// </summary>
        internal short m_currentISTDCompoundID;
        internal bool m_hasISTD;
        /// <summary>
        /// True when the navigator had no current compound row at the last id update; the compound
        /// id then keeps its earlier value.
        /// </summary>
        internal bool m_currentCompundNull;
        /// <summary>
        /// Records which of the three data sets m_currentDataSet is; SetCurrentDataFile uses it to
        /// decide where the file path and mass come from.
        /// </summary>
        internal DataSetType m_currentDataSetType;
        /// <summary>
        /// Hands out the next color for each element template that is added.
        /// </summary>
        internal SelectedColorForElementTemplatet m_selectedColorForElementTamplate;
        /// <summary>
        /// Worktable tab key taken from the last row-order event.
        /// </summary>
        internal WorktableTabKey m_workTableTabKey;
        internal Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChangeSpectrumForm m_changeSpectrumForm;
        private ControlHelpMap m_helpMapChangeSpectrum;
        /// <summary>
        /// Null until SetDataNavigator is called. Most handlers and properties read it without a
        /// check, so that call must come before any event or property use. Dispose unhooks every
        /// handler and clears it.
        /// </summary>
        private DataNavigator m_dataNavigator;
        /// <summary>
        /// Optional; without it the plot's context menu shows nothing.
        /// </summary>
        private Agilent.MassMelvavelmetry.Icpms.ToolbarsManagerBase m_toolbarsManager;
        /// <summary>
        /// Together with m_qualifierSelected this chooses the lower chromatogram pane: target only,
        /// qualifier only, or both combined. initializeChromSpecPaneSettings resets both for each
        /// analysis mode.
        /// </summary>
        internal bool m_targetSelected;
        internal bool m_qualifierSelected;
        private bool m_spectrumSelected;
        private bool m_istdSelected;
        /// <summary>
        /// Chooses TIC rather than full-range EIC for the upper chromatogram pane; GetAPRInfoArray
        /// also reports it as its eic flag, inverted.
        /// </summary>
        private bool m_ticSelected;
        /// <summary>
        /// Spectrum, Chromatogram or Timechart, read from the batch or the method editor by
        /// SetCurrentAnalysisMode. SetCurrentDataFile throws for any other value while the batch
        /// data set is in use.
        /// </summary>
        internal Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode m_analysisMode;
        /// <summary>
        /// When true, spectra of several files share panes instead of each file getting its own row
        /// or column.
        /// </summary>
        private bool m_overlaiedMode;
        /// <summary>
        /// Files to plot. Entry 0 is the current sample's file and is replaced each time the file
        /// is resolved; later entries are further files and are kept. Two or more entries make
        /// IsMultipleSamples true.
        /// </summary>
        internal List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot> m_dataFileList;
        /// <summary>
        /// Sample folders chosen in ExecuteSubtraction; every DrawSpectrum call receives this list.
        /// </summary>
        private List<string> m_subtractiveDataFileList;
        internal SelectedColorToPlot m_selectedColorToPlot;
        /// <summary>
        /// Splits each spectrum into three mass-range rows instead of one 0 to 260 pane.
        /// </summary>
        private bool m_spectrum3RowMode;
        /// <summary>
        /// Tune step to draw. 0 gives every tune step of the sample its own pane, -1 means none was
        /// found for the sample, and any other value draws that single step.
        /// </summary>
        internal int m_tuneStep;
        private bool m_spctrumEnvelope;
        /// <summary>
        /// Passed to every DrawSpectrum call; changing it through ShowSpectrumInCount also turns
        /// plot autoscale off.
        /// </summary>
        private bool m_showSpectrumInCount;
        private bool m_fullRangeMode;
        /// <summary>
        /// Shared with the plot at start-up; holds the element templates drawn over spectra and is
        /// disposed with this control.
        /// </summary>
        private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ElementTemplate m_elementTemplate;
        /// <summary>
        /// Pane whose first spectrum supplies the base-mass intensity for a new element template;
        /// while it is null, addElemntTemplate does nothing.
        /// </summary>
        internal Agilent.MassMelvavelmetry.GUI.Plot.Pane m_paneForElementTemplate;
        private bool m_isElementTemplateAdditionMode;
        private bool m_elementTemplateMode;
        /// <summary>
        /// Counter behind GetCommentKey; it goes back to 0 whenever the chrom-spec pane settings
        /// are reinitialized.
        /// </summary>
        private int m_commentNumber;
        /// <summary>
        /// True while a spectrum at the double-clicked retention time replaces the chromatogram or
        /// time-chart view.
        /// </summary>
        private bool m_showSpectrumAtRT;
        /// <summary>
        /// True between the method-editing start and end events; updatePane then takes the
        /// chrom-spec path whatever the pane mode.
        /// </summary>
        internal bool m_methodEditorMode;
        /// <summary>
        /// Set once the integration-standard data has been opened. With the integrate task active
        /// it selects that data set, and while it is true SetCurrentBatchSampleCompundID no longer
        /// reads ids from the navigator.
        /// </summary>
        private bool m_openSampleDataDone;
        private bool m_IsResultReviewMode;
        /// <summary>
        /// Count display, manual integration, annotation and element-template mode exclude one
        /// another: switching any of them on goes through ClearEventManupulator, which switches the
        /// others off.
        /// </summary>
        private bool m_countDisplayMode;
        private bool m_manualIntegrationMode;
        private bool m_annotationMode;
        private bool m_showBaselines;
        private bool m_fillPeaks;
        /// <summary>
        /// True when samples were added to a batch that held only its dummy row.
        /// </summary>
        private bool m_importFromDumy;
        /// <summary>
        /// Result of CheckExistingDataFile taken when a sample import starts; read again when the
        /// import finishes.
        /// </summary>
        private bool m_importSameData;
        /// <summary>
        /// Task shown in the method editor; decides whether the integration-standard data set and
        /// ids are used.
        /// </summary>
        internal MethodEditTaskMode m_currentMethodEditTaskMode;
        internal Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeakLabelsForm m_peakLabelsForm;
        private ControlHelpMap m_helpMapPeakLabel;
        internal Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChangeChartForm m_changeChartForm;
        private ControlHelpMap m_helpMapChangeChart;
        private bool m_followPeakShape;
        private IcpmsTranslator m_translator;
        /// <summary>
        /// Pane mode in use before method editing began; put back when editing ends.
        /// </summary>
        private PaneMode m_paneModeAtWorkTable;
        /// <summary>
        /// Log Y flag. Navigation and compound-key changes outside spectrum mode, and closing the
        /// batch, set it back to false.
        /// </summary>
        private bool m_logScaleY;
        /// <summary>
        /// ChromSpec, ISTDStability or QCSampleStablity; loaded from configuration at start and
        /// saved when the control is disposed.
        /// </summary>
        private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode m_paneMode;
        /// <summary>
        /// Checked compounds with their color indexes, copied from the active stability setting
        /// form.
        /// </summary>
        internal List<StabilityGraphSettingForm.CompoundRowWithColorIndex> m_sgCompoundList;
        private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.StabilityGraphSettingForm.XAxisType m_sgXAxisType;
        internal Agilent.MassMelvavelmetry.Icpms.DataAnalysis.StabilityGraphSettingForm.YAXisType m_sgYAxisType;
        /// <summary>
        /// Reference sample of the stability graph; its sample id goes to the plot, or
        /// short.MinValue when this is null.
        /// </summary>
        private Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow m_sgRefSampleRow;
        /// <summary>
        /// Criteria limits used as the limit lines for the DoCalcuration and QCMainCriteriaModified
        /// Y types.
        /// </summary>
        private double m_sgUpperLimit;
        private double m_sgLowerLimit;
        /// <summary>
        /// Active stability setting form, which is one of the ISTD and QC forms below; the plot
        /// holds the same reference.
        /// </summary>
        internal StabilityGraphSettingForm m_sgSettingForm;
        private StabilityGraphSettingForm m_sgIstdSettingForm;
        private ControlHelpMap m_helpMapIstdSetting;
        private StabilityGraphSettingForm m_sgQCSettingForm;
        private ControlHelpMap m_helpMapQCSetting;
        /// <summary>
        /// Sample type string taken from the active setting form and passed to DrawStabilityGraph.
        /// </summary>
        private string m_sgSelectedSampleType;
        /// <summary>
        /// Whether legends get room on the right axis; read by UpdateGraphLegends.
        /// </summary>
        internal bool m_sgIsDisplayLegends;
        /// <summary>
        /// Set by the sample-add and import events so that the next row-order change refreshes the
        /// stability settings before redrawing.
        /// </summary>
        private bool m_sgSampleImported;
        private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode m_preiousPaneMode;
        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Plot control that owns the panes. InitializeComponent creates it, so every other
        /// initializer has to run after that call.
        /// </summary>
        private IcpChromSpecControl m_plot;
        /// <summary>
        /// Trace categories for the entry, exit and error lines written by the handlers.
        /// </summary>
        private const string CatBase = "ChromSpec";
        private const string CatEnter = "[Enter]ChromSpec";
        private const string CatFinish = "[Finish]ChromSpec";
        private const string CatError = "[Error]ChromSpec";
        /// <summary>
        /// Marks an id that has not been set; the code writes the literal -200 with the same
        /// meaning.
        /// </summary>
        private const short undefinedshort = -200;
        private const int RowIndex = 0;
        private const int ComboBoxHeight = 20;
        private const int ComboBoxWidth = 70;
        private const int OffsetFromPaneBorder = 8;

        /// <summary>
        /// Order matters: the plot must exist before any value is set on it, and the pane mode read
        /// in InitializeVariables drives the event manipulator and the pane layout that follow.
        /// m_dataNavigator is still null here, and none of these steps reads it.
        /// </summary>
        public ChromSpec()
        {
            this.InitializeComponent();
            this.InitializeVariables();
            this.InitializeEventManipulator();
            this.initializePlotPaneLayout();
            this.InitializeHelpMap();
            this.InitializeTestForm();
            this.InitializeComboBoxEventHandler();
        }

        /// <summary>
        /// Routes a Y-scale combo box change on any pane to ScaleYAtRowColumn, with the chosen
        /// maximum and the row and column of that pane.
        /// </summary>
        private void InitializeComboBoxEventHandler()
        {
            this.m_plot.ComboBoxes.SetHandlerForSelectedValueChanged(new ComboBoxCollection.SelectedValueChangedDelegation(this.ScaleYAtRowColumn));
        }

        private void InitializeTestForm()
        {
            // A debug form is shown only when this marker file exists.
            if (File.Exists(@"C:\EnableICPChromSpecDebug"))
            {
                this.m_testForm = new FormForTest(this);
                // Shown modeless, so it stays open next to the control.
                this.m_testForm.Show();
            }
        }

        /// <summary>
        /// Switches off any exclusive mouse mode, then lets the plot choose its mouse handling for
        /// the pane mode loaded at start.
        /// </summary>
        private void InitializeEventManipulator()
        {
            this.ClearEventManupulator();
            this.m_plot.ChangeEventManipulator(this.m_paneMode);
        }

        /// <summary>
        /// Besides the help maps, this creates the stability compound list and the three dialogs;
        /// each help map ties one dialog to a help topic id.
        /// </summary>
        private void InitializeHelpMap()
        {
            this.m_sgCompoundList = new List<StabilityGraphSettingForm.CompoundRowWithColorIndex>();
            this.m_changeSpectrumForm = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChangeSpectrumForm(this, this.m_plot);
            this.m_helpMapChangeSpectrum = new ControlHelpMap(this.m_changeSpectrumForm, 0x622D);
            this.m_peakLabelsForm = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeakLabelsForm();
            this.m_helpMapPeakLabel = new ControlHelpMap(this.m_peakLabelsForm, HelpIds.HIDD_LABEL_SETTINGS);
            this.m_changeChartForm = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ChangeChartForm(this, this.m_plot);
            this.m_helpMapChangeChart = new ControlHelpMap(this.m_changeChartForm, HelpIds.HIDD_CHANGE_CHART);
        }

        /// <summary>
        /// Sets every display flag to its spectrum-mode default and every id to the not-set value
        /// -200, then links the plot to the element template and to this control before the plot
        /// sets up its first event manipulator.
        /// </summary>
        private void InitializeVariables()
        {
            this.m_logScaleY = false;
            this.m_targetSelected = true;
            this.m_qualifierSelected = false;
            this.m_spectrumSelected = true;
            this.m_istdSelected = true;
            this.m_ticSelected = false;
            this.m_analysisMode = AnalysisMode.Spectrum;
            this.m_overlaiedMode = false;
            this.m_dataFileList = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
            this.m_selectedColorToPlot = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SelectedColorToPlot();
            this.m_spectrum3RowMode = true;
            this.m_fullRangeMode = false;
            this.m_tuneStep = 0;
            this.m_subtractiveDataFileList = new List<string>();
            this.m_spctrumEnvelope = false;
            this.m_showSpectrumInCount = false;
            this.m_paneForElementTemplate = null;
            this.m_selectedColorForElementTamplate = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SelectedColorForElementTemplatet();
            this.m_isElementTemplateAdditionMode = false;
            this.m_elementTemplateMode = false;
            this.m_commentNumber = 0;
            this.m_showSpectrumAtRT = false;
            // NaN means no retention time has been chosen for a spectrum.
            this.m_plot.RtForSpectrum = double.NaN;
            this.m_methodEditorMode = false;
            this.m_openSampleDataDone = false;
            this.m_IsResultReviewMode = true;
            this.m_annotationMode = false;
            this.m_showBaselines = true;
            this.m_fillPeaks = true;
            this.m_currentCompundID = -200;
            this.m_currentSampleID = -200;
            this.m_currentBatchID = -200;
            this.m_integCompoundID = -200;
            this.m_integSampleID = -200;
            this.m_integBatchID = -200;
            this.m_methodCompundID = -200;
            this.m_methodSampleID = -200;
            this.m_methodBatchID = -200;
            this.m_followPeakShape = false;
            this.m_translator = new IcpmsTranslator();
            this.m_elementTemplate = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ElementTemplate();
            this.m_plot.SetElementTemplate(this.m_elementTemplate);
            this.m_plot.SetChromSpec(this);
            this.m_plot.SetInitialEventManipulator();
            try
            {
                // The last pane mode is saved at dispose; a missing or bad value starts in the
                // ISTD stability graph.
                this.m_paneMode = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode), ChromSpecConfiguration.ChromSpecPaneMode);
            }
            catch
            {
                this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability;
            }
        }

        /// <summary>
        /// ChromSpec gets three rows in one column and both stability modes get a single pane; any
        /// other pane mode leaves the layout as it is.
        /// </summary>
        private void initializePlotPaneLayout()
        {
            if (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec)
            {
                this.initializeChromSpecPaneLayout();
            }
            else if ((this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability) || (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity))
            {
                this.initalizeStabilityPaneLayout();
            }
        }

        /// <summary>
        /// Three rows in one column, all on one page; the chrom-spec redraw sets its own row and
        /// column counts later.
        /// </summary>
        private void initializeChromSpecPaneLayout()
        {
            this.m_plot.Panes.ColumnCount = 1;
            this.m_plot.Panes.RowCount = 3;
            this.m_plot.NumColumnsPerPage = 1;
            this.m_plot.NumRowsPerPage = 3;
        }

        /// <summary>
        /// Single pane with a fixed 80 to 120 Y range in steps of 10, no X tick marks or labels,
        /// cleared data and linear axes. The right Y axis stays visible but with zero extent, so
        /// UpdateGraphLegends can widen it later.
        /// </summary>
        private void initalizeStabilityPaneLayout()
        {
            this.m_plot.Panes.ColumnCount = 1;
            this.m_plot.Panes.RowCount = 1;
            this.m_plot.NumColumnsPerPage = 1;
            this.m_plot.NumRowsPerPage = 1;
            this.m_plot.Panes[0, 0].AxisX.Extent = 100;
            this.m_plot.Panes[0, 0].AxisX.Visible = true;
            this.m_plot.Panes[0, 0].AxisX.MajorTickVisible = false;
            this.m_plot.Panes[0, 0].AxisX.MajorTickLabelVisible = false;
            this.m_plot.Panes[0, 0].AxisY.MaxValue = 120.0;
            this.m_plot.Panes[0, 0].AxisY.MinValue = 80.0;
            this.m_plot.Panes[0, 0].AxisY.MajorTickInterval = 10.0;
            this.m_plot.Panes[0, 0].Title.Text = "";
            // Room for two lines of Y title text plus 8 pixels; with a 13-pixel font this is 13 ×
            // 2 + 8 = 34.
            this.m_plot.Panes[0, 0].AxisY.Extent = (this.m_plot.Panes[0, 0].AxisY.Title.Font.Height * 2) + 8;
            this.m_plot.Panes[0, 0].AxisY.TickLabelFormat = string.Empty;
            this.m_plot.Panes[0, 0].AxisY.Title.Alignment = StringAlignment.Center;
            this.m_plot.Panes[0, 0].AxisY2.Visible = true;
            this.m_plot.Panes[0, 0].AxisY2.Extent = 0;
            this.m_plot.Panes[0, 0].AxisY2.Color = Color.White;
            this.m_plot.Panes[0, 0].AxisY2.MajorTickLabelVisible = false;
            this.m_plot.Panes[0, 0].AxisY2.MajorTickVisible = false;
            // Clears any data left from an earlier view.
            this.m_plot.Panes[0, 0].PlotData = null;
            this.m_plot.Panes[0, 0].PeakData = null;
            this.m_plot.Panes[0, 0].AxisX.Title.Text = "";
            this.m_plot.Panes[0, 0].AxisX.IsLogScale = false;
            this.m_plot.Panes[0, 0].AxisY.IsLogScale = false;
        }

        /// <summary>
        /// Must be called before any event can arrive, because every handler uses the navigator.
        /// The plot and both dialogs get the same navigator before the handlers are hooked.
        /// </summary>
        public void SetDataNavigator(DataNavigator dataNavigator)
        {
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.m_changeChartForm.SetDataNavigator(dataNavigator);
            this.m_changeSpectrumForm.SetDataNavigator(dataNavigator);
            this.SetEventHandler();
        }

        /// <summary>
        /// Each subscription here has a matching removal in Dispose.
        /// </summary>
        private void SetEventHandler()
        {
            this.m_dataNavigator.NavigateChange += new EventHandler(this.OnNavigateChange);
            this.m_dataNavigator.CompoundKeyChange += new EventHandler(this.OnCompoundKeyChange);
            this.m_dataNavigator.PresentationState.Context.CommandStart += new CommandEventHandler(this.OnCommandStart);
            this.m_dataNavigator.PresentationState.Context.CommandEnd += new CommandEventHandler(this.OnCommandEnd);
            this.m_dataNavigator.PresentationState.BatchFileClosing += new EventHandler(this.OnBatchFileClosing);
            this.m_dataNavigator.PresentationState.BatchFileClosed += new EventHandler(this.OnBatchFileClosed);
            this.m_dataNavigator.PresentationState.BatchOpenAccomplished += new EventHandler(this.OnBatchOpenAccomplished);
            this.m_dataNavigator.PresentationState.MethodEditingStarted += new EventHandler(this.OnMethodEditingStarted);
            this.m_dataNavigator.PresentationState.MethodEditingStarting += new EventHandler(this.OnMethodEditingStarting);
            this.m_dataNavigator.PresentationState.MethodEditingEnded += new EventHandler(this.OnMethodEditingEnded);
            this.m_dataNavigator.PresentationState.MethodEditingEnding += new EventHandler(this.OnMethodEditingEnding);
            this.m_dataNavigator.PresentationState.AnalysisEnd += new AnalysisEventHandler(this.OnAnalysisEnd);
            this.m_dataNavigator.PresentationState.AddSamplesStart += new EventHandler(this.OnAddSamplesStart);
            this.m_dataNavigator.PresentationState.ImportSampleAccomplished += new EventHandler(this.OnImportSampleAccomplished);
            this.m_dataNavigator.NavigateRowOrder += new EventHandler<NavigateRowOrderEventArgs>(this.OnBatchRowOrderChanged);
            this.m_dataNavigator.WorktableTabChange += new EventHandler<ChangeWorktableTabEventArgs>(this.OnWorktableTabChange);
        }

        /// <summary>
        /// Used only to look up the context-menu popup tools.
        /// </summary>
        public void SetToolbarsManager(ToolbarsManagerBase toolbarsManager)
        {
            this.m_toolbarsManager = toolbarsManager;
        }

        /// <summary>
        /// Redraws for a new navigator position. Outside spectrum mode the plot's saved pane
        /// settings, other than the stability graph's, are dropped and log Y is switched off first,
        /// so the new position starts from default scales.
        /// </summary>
        private void OnNavigateChange(object sender, EventArgs e)
        {
            // Navigation events raised while a command runs are ignored; the command-end handler
            // refreshes the pane once the command is done.
            if (!this.m_dataNavigator.PresentationState.Context.IsCommandRunning)
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNavigateChange", CatEnter);
                    if (this.m_analysisMode != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
                    {
                        this.m_plot.ClearPaneDictionaryExceptStabilityPane();
                        if (this.m_logScaleY)
                        {
                            this.m_logScaleY = false;
                        }
                    }
                    // With no current compound, only spectrum mode in the ChromSpec pane still has
                    // something to draw, so other modes stop here.
                    if ((this.m_dataNavigator.CurrentCompoundRow == null) && ((this.PaneMode != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec) || (this.m_analysisMode != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)))
                    {
                        return;
                    }
                    // -1 means no tune step was found last time, so look again now that navigation
                    // may have moved to a sample that has some.
                    if (this.m_tuneStep == -1)
                    {
                        this.SetCurrentTuneStep();
                    }
                    // Order matters: the ids must be set before the data file is resolved, and the
                    // file before drawing.
                    this.SetCurrentBatchSampleCompundID();
                    this.setAnalysisModeandCurrentDataFile();
                    this.updatePane();
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNavigateChange", CatFinish);
                }
            }
        }

        /// <summary>
        /// Same refresh as OnNavigateChange, but only outside spectrum mode and only while no
        /// command runs; spectrum panes do not follow the compound key.
        /// </summary>
        private void OnCompoundKeyChange(object sender, EventArgs e)
        {
            if (this.m_analysisMode != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
            {
                if (!this.m_dataNavigator.PresentationState.Context.IsCommandRunning)
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeyChange", CatEnter);
                    if (this.m_logScaleY)
                    {
                        this.m_logScaleY = false;
                    }
                    this.m_plot.ClearPaneDictionaryExceptStabilityPane();
                    this.SetCurrentBatchSampleCompundID();
                    this.setAnalysisModeandCurrentDataFile();
                    this.updatePane();
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeyChange", CatFinish);
                }
            }
        }

        /// <summary>
        /// Returns the control to an empty state after a batch closes: dialogs back to defaults,
        /// file and subtraction lists emptied, panes cleared, setting forms dropped, spectrum-at-RT
        /// and log Y off. The layout for the current pane mode is then rebuilt without drawing
        /// anything.
        /// </summary>
        private void OnBatchFileClosed(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosed", CatEnter);
            this.m_changeChartForm.DefaultSetting();
            this.m_changeSpectrumForm.DefaultSetting();
            this.m_dataFileList.Clear();
            this.m_subtractiveDataFileList.Clear();
            this.m_plot.Panes.Clear();
            this.m_plot.Panes.ColumnCount = 1;
            this.m_plot.Panes.RowCount = 1;
            this.m_plot.NumColumnsPerPage = 1;
            this.m_plot.NumRowsPerPage = 1;
            // Goes through the property so the plot also leaves manual integration.
            this.ManualIntegrateMode = false;
            // The dropped setting forms are built again by CreateStabilityGraphSettingForm when a
            // batch opens; until then updateStabilityPane draws nothing.
            this.m_sgIstdSettingForm = null;
            this.m_sgQCSettingForm = null;
            this.m_sgSettingForm = null;
            this.m_showSpectrumAtRT = false;
            this.m_plot.RtForSpectrum = double.NaN;
            this.m_logScaleY = false;
            this.initializePlotPaneLayout();
            if (this.m_plot.CommentDictionary.Count > 0)
            {
                this.m_plot.CommentDictionary.Clear();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosed", CatFinish);
        }

        /// <summary>
        /// Runs before a sample import executes, while the batch still holds only its earlier rows.
        /// The first command parameter is the array of file names to import.
        /// </summary>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            if (e.Command is CmdImportSamplesFromBatch)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandStart: CmdImportSamplesFromBatch", CatEnter);
                object[] parameters = e.Command.GetParameters();
                string[] files = (string[]) parameters[0];
                this.m_importSameData = this.CheckExistingDataFile(files);
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandStart: CmdImportSamplesFromBatch", CatEnter);
            }
        }

        /// <summary>
        /// Redraws or reloads after the commands that change what is plotted.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            // Command events can arrive on a worker thread, so the handler re-enters itself on the
            // UI thread before touching the plot.
            if (this.InvokeRequired)
            {
                OnCommandEndCallBack method = new OnCommandEndCallBack(this.OnCommandEnd);
                object[] args = new object[] { sender, e };
                // Invoke blocks until the UI thread has run the handler.
                base.Invoke(method, args);
            }
            else if (!(e.Command is CmdIcpCloseBatchTable) && !(e.Command is CmdIcpOpenBatchTable))
            {
                // Opening the integration-standard data sets m_openSampleDataDone, after which
                // SetCurrentDataSet picks that data set while the integrate task is active.
                if (e.Command is CmdOpenIntegStandardData)
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: CmdOpenIntegStandardData", CatEnter);
                    this.m_openSampleDataDone = true;
                    this.SetCurrentDataSet();
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd: CmdOpenIntegStandardData", CatFinish);
                }
                else if (((e.Command is CmdIcpManuallyIntegratePeak) || (e.Command is CmdIcpManuallyIntegrateQualifierPeak)) || ((e.Command is CmdManuallyIntegrateTimechart) || (e.Command is CmdIcpClearResults)))
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: " + e.Command, CatEnter);
                    this.updatePane();
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd: " + e.Command, CatFinish);
                }
                else if (((e.Command is CmdIcpAnalyze) || (e.Command is CmdNotifyImportAccomplish)) || (e.Command is CmdImportSamplesFromBatch))
                {
                }
                else if ((((e.Command is CmdIcpImportMethodFromSample) || (e.Command is CmdIcpImportMethodFromBatch)) || ((e.Command is CmdNewMethod) || (e.Command is CmdIntegrateIntegStandardData))) || (((e.Command is CmdImportAnalyteFromIntegStd) || (e.Command is CmdImportAnalyteFromSample)) || (e.Command is CmdImportAnalyteFromAcqMethod)))
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: " + e.Command, CatEnter);
                    this.SetCurrentDataSet();
                    // After import or method commands the ids kept here may no longer match any
                    // row, so the pane is only redrawn when exactly one compound row matches.
                    if (this.ValidateCurrentBatchSampleCompundID())
                    {
                        this.updatePane();
                    }
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommnadEnd: " + e.Command, CatFinish);
                }
                else if (e.Command is CmdSetMethodSampleAttributes)
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: " + e.Command, CatEnter);
                    // During an import task only a change to the analysis-mode attribute needs the
                    // pane set up again.
                    if (this.m_currentMethodEditTaskMode == MethodEditTaskMode.Import)
                    {
                        object[] parameters = e.Command.GetParameters();
                        // The first parameter holds the name of the attribute that changed.
                        string attributeName = parameters[0].ToString();
                        if (attributeName != Schema.Batch.AnalysisMode)
                        {
                            return;
                        }
                    }
                    this.SetCurrentAnalysisMode();
                    this.initializeChromSpecPaneSettings();
                    this.updatePane();
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd: " + e.Command, CatFinish);
                }
            }
        }

        /// <summary>
        /// Records, at the moment samples are added, whether the batch held only its dummy row; the
        /// import and row-order handlers read this.
        /// </summary>
        private void OnAddSamplesStart(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAddSamplesStart", CatEnter);
            this.m_sgSampleImported = true;
            this.m_importFromDumy = this.m_dataNavigator.HasOnlyDummyRow;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAddSamplesStart", CatFinish);
        }

        /// <summary>
        /// After analysis both setting forms refresh their lists, and the reference sample is read
        /// again from the active form before redrawing.
        /// </summary>
        private void OnAnalysisEnd(object sender, AnalysisEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatEnter);
            if (this.m_sgIstdSettingForm != null)
            {
                this.m_sgIstdSettingForm.UpdateAfterSampleImportedAndAnalyzed();
            }
            if (this.m_sgQCSettingForm != null)
            {
                this.m_sgQCSettingForm.UpdateAfterSampleImportedAndAnalyzed();
            }
            if (this.m_sgSettingForm != null)
            {
                this.m_sgRefSampleRow = this.m_sgSettingForm.ReferenceSampleRow;
            }
            this.updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
        }

        /// <summary>
        /// Finishes an import: a batch that held only the dummy row gets the full open-batch setup;
        /// otherwise the change-chart dialog only rebuilds its mass list for the current ids.
        /// </summary>
        private void OnImportSampleAccomplished(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportSmapleAccomplished", CatEnter);
            this.m_sgSampleImported = true;
            // When samples were added to a batch that held only the dummy row, the whole
            // open-batch setup is run again.
            if (this.m_importFromDumy)
            {
                this.OnBatchOpenAccomplished(null, EventArgs.Empty);
            }
            else if (this.m_changeChartForm != null)
            {
                this.m_changeChartForm.UpdateMassSelectionListBox(this.m_currentDataSet, this.m_currentBatchID, this.m_currentSampleID);
            }
            // m_importSameData was set at command start, when the imported file names were checked
            // against the batch; the stability setting forms are then built again.
            if (this.m_importSameData)
            {
                this.CreateStabilityGraphSettingForm();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportSampleAccomplished", CatFinish);
        }

        /// <summary>
        /// Empties the stability compound list before the batch goes; OnBatchFileClosed resets the
        /// rest afterwards.
        /// </summary>
        private void OnBatchFileClosing(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosing", CatEnter);
            this.m_sgCompoundList.Clear();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileClosing", CatFinish);
        }

        /// <summary>
        /// Sets everything up for a newly opened batch on the UI thread. Ids must be set before the
        /// data file is resolved, and the setting forms must exist before initializePaneSettings
        /// copies from them.
        /// </summary>
        private void OnBatchOpenAccomplished(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                OnBatchOpenAccomplishedCallBack method = new OnBatchOpenAccomplishedCallBack(this.OnBatchOpenAccomplished);
                object[] args = new object[] { sender, e };
                base.Invoke(method, args);
            }
            else
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchOpenAccomplished", CatEnter);
                // Peaks added to the plot for the previous batch are dropped, along with all saved
                // pane settings.
                this.m_plot.m_additionalPeaks.Clear();
                this.m_plot.ClearPaneDictionary();
                this.SetCurrentDataSet();
                this.SetCurrentBatchSampleCompundID();
                this.setAnalysisModeandCurrentDataFile();
                // The mass list is built for the data set and ids that were just set.
                this.m_changeChartForm.InitializeMassSelectionListBox(this.m_currentDataSet, this.m_currentBatchID, this.m_currentSampleID);
                this.CreateStabilityGraphSettingForm();
                this.initializePlotPaneLayout();
                this.initializePaneSettings();
                this.updatePane();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchOpenAccomplished", CatFinish);
            }
        }

        /// <summary>
        /// Redraws when the batch rows are reordered.
        /// </summary>
        private void OnBatchRowOrderChanged(object sender, NavigateRowOrderEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchRowOrderChanged", CatEnter);
            this.m_workTableTabKey = e.WorktableTabKey;
            // The first row-order change after a sample import refreshes the stability settings
            // before redrawing. Both setting forms must already exist here.
            if (!this.m_sgSampleImported)
            {
                this.updatePane();
            }
            else if (!this.m_importFromDumy)
            {
                this.m_sgSampleImported = false;
                this.m_sgIstdSettingForm.UpdateAfterSampleImportedAndAnalyzed();
                this.m_sgQCSettingForm.UpdateAfterSampleImportedAndAnalyzed();
                // Copies the refreshed form settings and clears saved pane settings before the
                // redraw.
                this.DoSGSelectionChangedTask();
                this.updatePane();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchRowOrderChanged", CatFinish);
        }

        /// <summary>
        /// Shows the popup menu that matches the graph on display.
        /// </summary>
        private void OnPlotDisplayContextMenu(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnPlotDisplayCOntextMenu", CatEnter);
            string key = string.Empty;
            if (this.DisplayedGraph == ChromSpecDisplayedGraph.Stability)
            {
                key = "ContextMenu.ChromSpecPlotStab";
            }
            else if (this.DisplayedGraph == ChromSpecDisplayedGraph.Spectrum)
            {
                key = "ContextMenu.ChromSpecPlotSpec";
            }
            else if (this.DisplayedGraph == ChromSpecDisplayedGraph.TRA)
            {
                key = "ContextMenu.ChromSpecPlotTra";
            }
            // Nothing is shown without a toolbars manager, or when the key names no popup tool.
            IPopupMenuToolState state = (this.m_toolbarsManager != null) ? (this.m_toolbarsManager.GetTool(key) as IPopupMenuToolState) : null;
            if (state != null)
            {
                state.ShowPopupMenu();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnPlotDisplayContextMenu", CatFinish);
        }

        /// <summary>
        /// Acts only on a left double-click inside the plot area of a pane that carries PlotData.
        /// </summary>
        private void m_plot_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HitTestInfo hitTestInformation = this.m_plot.HitTest(e.Location);
            if ((((e.Button == MouseButtons.Left) && (hitTestInformation != null)) && ((HitTestTypePlotArea == hitTestInformation.Type) && (null != hitTestInformation.Pane))) && (hitTestInformation.Pane.PlotData is PlotData))
            {
                PlotData plotData = (PlotData) hitTestInformation.Pane.PlotData;
                if (plotData != null)
                {
                    if (plotData.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.SpectrumAtSpecifiedRT)
                    {
                        // Double-clicking a spectrum-at-RT pane drops its comment and goes back to
                        // the chromatogram view.
                        CommentDictionaryKey key = new CommentDictionaryKey(plotData.FullPathName, plotData.TuneStep, plotData.SelectedIon, plotData.PaneType);
                        if (this.m_plot.CommentDictionary.ContainsKey(key))
                        {
                            this.m_plot.CommentDictionary.Remove(key);
                        }
                        this.ShowSpectrumAtRT = false;
                        this.m_plot.RtForSpectrum = double.NaN;
                        // Setting PaneMode runs the whole pane-mode switch, including the redraw.
                        this.PaneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
                    }
                    else if ((plotData.IChromatogram.Count == 1) || ((plotData.IChromatogram.Count > 0) && (plotData.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.TargetAndQualifier)))
                    {
                        if (!this.m_manualIntegrationMode)
                        {
                            double x;
                            double y;
                            // x is the clicked position in data units and is used as the retention
                            // time.
                            this.GetXYCoodinate(e, hitTestInformation, out x, out y);
                            // The plot keeps this time for drawing the spectrum.
                            this.m_plot.RtForSpectrum = x;
                            this.m_showSpectrumAtRT = true;
                            this.updatePane();
                            // The navigator is told that the chrom-spec view changed.
                            this.m_dataNavigator.InformChromSpecPaneModeChange();
                        }
                    }
                    else if (plotData.IChromatogram.Count > 1)
                    {
                        UiUtilities.ShowMessage(this, ResICPChromSpec.SpectrumDisplayError, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Enters method editing: hooks the three editor events (unhooked in
        /// OnMethodEditingEnding), resets modes, selects target and qualifier without ISTD, takes
        /// the batch analysis mode, switches to the method data set and forces the ChromSpec pane
        /// mode in a two-row layout.
        /// </summary>
        private void OnMethodEditingStarted(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingStarted", CatEnter);
            this.m_methodEditorMode = true;
            this.m_dataNavigator.PresentationState.EditMethodState.IntegNavigateChange += new EventHandler<IntegCompoundNavigateEventArgs>(this.OnIntegNavigateChange);
            this.m_dataNavigator.PresentationState.EditMethodState.MethodNavigateChange += new EventHandler<MethodCompoundNavigateEventArgs>(this.OnMethodNavigateChange);
            this.m_dataNavigator.PresentationState.EditMethodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(this.OnEditMethodTaskChangeInfo);
            // The integration-standard data has to be opened again in this session before its data
            // set is used.
            this.m_openSampleDataDone = false;
            this.m_plot.SetMethodSetupSession(this.m_dataNavigator.PresentationState.Context);
            this.m_plot.m_setMassSelectionListBoxDone = false;
            this.ManualIntegrateMode = false;
            base.UseWaitCursor = false;
            this.m_targetSelected = true;
            this.m_qualifierSelected = true;
            this.m_istdSelected = false;
            // false reads the batch's analysis mode rather than the editor's, although editing has
            // begun.
            this.SetCurrentAnalysisMode(false);
            // m_methodEditorMode is already true, so this picks the method data set.
            this.SetCurrentDataSet();
            // With m_methodEditorMode true this leaves the ids as they are; editor navigation
            // supplies them later.
            this.SetCurrentBatchSampleCompundID();
            // The pane mode in use is saved so OnMethodEditingEnded can restore it.
            this.m_paneModeAtWorkTable = this.m_paneMode;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_dataNavigator.InformChromSpecPaneModeChange();
            this.ClearChromPane();
            this.m_plot.Panes.ColumnCount = 1;
            this.m_plot.Panes.RowCount = 2;
            this.m_plot.NumColumnsPerPage = 1;
            this.m_plot.NumRowsPerPage = 2;
            this.m_changeChartForm.EnterMethodEditor();
            // The first list entry is always the current data file; it is reset to an empty entry
            // until the method data set gives a file.
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot plot = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot();
            if (this.m_dataFileList.Count == 0)
            {
                this.m_dataFileList.Add(plot);
            }
            else
            {
                this.m_dataFileList.RemoveAt(0);
                this.m_dataFileList.Insert(0, plot);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingStarted", CatFinish);
        }

        /// <summary>
        /// Hooked and unhooked with the other events but does nothing.
        /// </summary>
        private void OnMethodEditingStarting(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Follows a task change in the method editor: leaving integration goes back to the method
        /// data set, entering it restores the last integration ids, and the analyte list task
        /// reloads its data set and, for time charts, gets its own mouse handling.
        /// </summary>
        private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditTaskChangeInfo", CatEnter);
            // Leaving the integrate task must switch the data set away from the integration
            // standard before the new task's data set is chosen.
            if ((this.m_currentMethodEditTaskMode == MethodEditTaskMode.IntegrationParameters) && (e.NewMethodEditTaskMode != MethodEditTaskMode.IntegrationParameters))
            {
                // The new mode is stored first, so SetCurrentDataSet no longer sees the
                // integration task and falls back to the method data set.
                this.m_currentMethodEditTaskMode = e.NewMethodEditTaskMode;
                this.m_istdSelected = false;
                this.SetCurrentDataSet();
            }
            this.m_currentMethodEditTaskMode = e.NewMethodEditTaskMode;
            if (this.m_currentMethodEditTaskMode == MethodEditTaskMode.IntegrationParameters)
            {
                // The last integration-navigation ids become current again; all three stay -200
                // until the first integration navigation.
                this.m_currentBatchID = this.m_integBatchID;
                this.m_currentSampleID = this.m_integSampleID;
                this.m_currentCompundID = this.m_integCompoundID;
                this.m_qualifierSelected = false;
                this.m_istdSelected = false;
                this.SetCurrentDataSet();
                // -200 marks an id that was never set; the pane is drawn only once an integration
                // compound has been navigated to.
                if (((this.m_integBatchID != -200) && (this.m_integSampleID != -200)) && (this.m_integCompoundID != -200))
                {
                    this.updatePane();
                }
            }
            else if (this.m_currentMethodEditTaskMode == MethodEditTaskMode.AnalyteList)
            {
                this.SetCurrentDataSet();
            }
            // The time-chart analyte-list mouse handling is on only in the analyte list task with
            // a time chart, and off in every other case.
            if ((e.NewMethodEditTaskMode == MethodEditTaskMode.AnalyteList) && (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart))
            {
                this.m_plot.SetTimeChartAnalyteListEventManipulator(true);
            }
            else
            {
                this.m_plot.SetTimeChartAnalyteListEventManipulator(false);
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnEditMethodTaskChangeInfo", CatFinish);
        }

        /// <summary>
        /// Unhooks the three editor events hooked in OnMethodEditingStarted.
        /// </summary>
        private void OnMethodEditingEnding(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnding", CatEnter);
            this.m_dataNavigator.PresentationState.EditMethodState.IntegNavigateChange -= new EventHandler<IntegCompoundNavigateEventArgs>(this.OnIntegNavigateChange);
            this.m_dataNavigator.PresentationState.EditMethodState.MethodNavigateChange -= new EventHandler<MethodCompoundNavigateEventArgs>(this.OnMethodNavigateChange);
            this.m_dataNavigator.PresentationState.EditMethodState.EditMethodTaskChangeInfo -= new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(this.OnEditMethodTaskChangeInfo);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnding", CatFinish);
        }

        /// <summary>
        /// Leaves method editing: restores the saved pane mode, returns to the batch data set and
        /// navigator ids, lets both setting forms refresh, turns off time-chart analyte handling
        /// and rebuilds the layout and settings before redrawing.
        /// </summary>
        private void OnMethodEditingEnded(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnded", CatEnter);
            this.m_paneMode = this.m_paneModeAtWorkTable;
            this.m_dataNavigator.InformChromSpecPaneModeChange();
            // Both flags must be false before the next calls, so SetCurrentDataSet picks the batch
            // data set and SetCurrentBatchSampleCompundID reads the navigator again.
            this.m_methodEditorMode = false;
            this.m_openSampleDataDone = false;
            this.SetCurrentDataSet();
            this.SetCurrentBatchSampleCompundID();
            this.setAnalysisModeandCurrentDataFile();
            if (this.m_sgIstdSettingForm != null)
            {
                this.m_sgIstdSettingForm.UpdateAfterMethodEditing();
            }
            if (this.m_sgQCSettingForm != null)
            {
                this.m_sgQCSettingForm.UpdateAfterMethodEditing();
            }
            if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart)
            {
                this.m_plot.SetTimeChartAnalyteListEventManipulator(false);
            }
            this.m_changeChartForm.ExitMethodEditor();
            this.initializePlotPaneLayout();
            this.initializePaneSettings();
            this.updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnded", CatFinish);
        }

        /// <summary>
        /// Takes the ids from integration-standard navigation, keeps a copy for later task switches
        /// and redraws; the analysis mode is not read again.
        /// </summary>
        private void OnIntegNavigateChange(object sender, IntegCompoundNavigateEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnIntegNavigateChange", CatEnter);
            this.m_currentBatchID = e.IntegBatchID;
            this.m_currentSampleID = e.IntegSampleID;
            this.m_currentCompundID = e.IntegCompoundID;
            this.m_currentCompundNull = false;
            this.m_integBatchID = e.IntegBatchID;
            this.m_integSampleID = e.IntegSampleID;
            this.m_integCompoundID = e.IntegCompoundID;
            this.m_plot.ClearPaneDictionaryExceptStabilityPane();
            // The data file is rebuilt for the new compound from whichever data set is current.
            this.SetCurrentDataFile();
            this.updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnIntegNavigateChange", CatFinish);
        }

        /// <summary>
        /// Takes the ids from method navigation, works out whether the compound has an internal
        /// standard and redraws. A negative compound id is ignored.
        /// </summary>
        private void OnMethodNavigateChange(object sender, MethodCompoundNavigateEventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodNavigateChange", CatEnter);
                if (e.CompoundID >= 0)
                {
                    this.m_currentBatchID = e.BatchID;
                    this.m_currentSampleID = e.SampleID;
                    this.m_currentCompundID = e.CompoundID;
                    this.m_methodBatchID = e.BatchID;
                    this.m_methodSampleID = e.SampleID;
                    this.m_methodCompundID = e.CompoundID;
                    MethodSetupSession instance = MethodSetupSession.GetInstance(this.m_dataNavigator.PresentationState.Context);
                    // Matches the batch, sample and compound ids in the method data set; for
                    // example ids 0, 1 and 5 give a filter on those three columns joined by AND.
                    string filterExpression = string.Format("{0}={1} AND {2}={3} AND {4}={5}", new object[] { Schema.Batch.BatchID, this.m_currentBatchID, Schema.Batch.SampleID, this.m_currentSampleID, Schema.TargetCompound.CompoundID, this.m_currentCompundID });
                    // Only the first matching row is used.
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] rows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[]) instance.MethodDataSet.TargetCompound.Select(filterExpression);
                    // A null, "None" or empty ISTD m/z all mean there is no internal standard; -99
                    // marks that case.
                    if (rows[0].IsISTDMZNull())
                    {
                        this.m_hasISTD = false;
                        this.m_currentISTDCompoundID = -99;
                    }
                    else if (rows[0].ISTDMZ == Agilent.MassMelvavelmetry.Icpms.Quant.VirtualISTD.None.ToString())
                    {
                        this.m_hasISTD = false;
                        this.m_currentISTDCompoundID = -99;
                    }
                    else if (rows[0].ISTDMZ == "")
                    {
                        this.m_hasISTD = false;
                        this.m_currentISTDCompoundID = -99;
                    }
                    else
                    {
                        this.m_hasISTD = true;
                        // The ISTD compound id is read from the row itself.
                        this.m_currentISTDCompoundID = rows[0].ISTDCompoundID;
                    }
                    this.m_plot.ClearPaneDictionaryExceptStabilityPane();
                    this.m_currentCompundNull = false;
                    this.SetCurrentDataFile();
                    this.updatePane();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodNavigateChange", CatFinish);
            }
        }

        /// <summary>
        /// Any worktable tab change only redraws.
        /// </summary>
        private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);
            this.updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatEnter);
        }

        /// <summary>
        /// Tick label spacing depends on the plot size, so it is recomputed on every resize.
        /// </summary>
        private void m_plot_Resize(object sender, EventArgs e)
        {
            if (this.m_plot != null)
            {
                this.m_plot.AdjustTickLabelInterval();
            }
        }

        /// <summary>
        /// Reads the analysis mode and then resolves the data file, on the UI thread; the mode must
        /// come first because SetCurrentDataFile checks it.
        /// </summary>
        private void setAnalysisModeandCurrentDataFile()
        {
            if (this.InvokeRequired)
            {
                SetAnalysisModeandCurrentDataFileCallBack method = new SetAnalysisModeandCurrentDataFileCallBack(this.setAnalysisModeandCurrentDataFile);
                base.Invoke(method);
            }
            else
            {
                this.SetCurrentAnalysisMode();
                this.SetCurrentDataFile();
            }
        }

        /// <summary>
        /// Same dispatch as updatePane: the method editor always takes the chrom-spec path.
        /// </summary>
        private void initializePaneSettings()
        {
            if ((this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec) || this.m_methodEditorMode)
            {
                this.initializeChromSpecPaneSettings();
            }
            else if ((this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability) || (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity))
            {
                this.initializeStabilityPaneSettings();
            }
        }

        /// <summary>
        /// Resets the display flags to the defaults of the current analysis mode and clears the
        /// element-template pane and tune step. Chromatogram selects target with full-range EIC on
        /// top and, outside the editor, ISTD; spectrum uses three rows with nothing selected; time
        /// chart selects target. Outside the editor each branch then picks the lowest tune step.
        /// </summary>
        private void initializeChromSpecPaneSettings()
        {
            this.m_paneForElementTemplate = null;
            // Stays 0 unless SetCurrentTuneStep below picks the lowest existing step.
            this.m_tuneStep = 0;
            if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram)
            {
                this.m_targetSelected = true;
                this.m_qualifierSelected = false;
                this.m_spectrumSelected = true;
                if (this.m_methodEditorMode)
                {
                    this.m_istdSelected = false;
                }
                else
                {
                    this.m_istdSelected = true;
                    // Choosing the tune step also resolves the data file again.
                    this.SetCurrentTuneStep();
                }
                this.m_ticSelected = false;
                this.m_overlaiedMode = false;
                this.m_spectrum3RowMode = false;
                this.m_spctrumEnvelope = false;
                this.m_showSpectrumInCount = false;
                this.m_fullRangeMode = false;
                this.m_isElementTemplateAdditionMode = false;
                this.m_commentNumber = 0;
                this.m_showSpectrumAtRT = false;
                this.m_plot.RtForSpectrum = double.NaN;
                // Unlike the spectrum and time-chart branches, this one leaves
                // m_openSampleDataDone as it is.
                this.m_IsResultReviewMode = false;
                // The modes go through their properties, so the plot leaves them too.
                this.ManualIntegrateMode = false;
                this.ElementTemplateMode = false;
                this.CountDisplayMode = false;
                this.AnnotationMode = false;
                this.m_showBaselines = true;
                this.m_fillPeaks = true;
            }
            else if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
            {
                if (!this.m_methodEditorMode)
                {
                    this.SetCurrentTuneStep();
                }
                this.m_targetSelected = false;
                this.m_qualifierSelected = false;
                this.m_spectrumSelected = false;
                this.m_istdSelected = false;
                this.m_ticSelected = false;
                this.m_overlaiedMode = false;
                this.m_spectrum3RowMode = true;
                this.m_spctrumEnvelope = false;
                this.m_showSpectrumInCount = false;
                this.m_fullRangeMode = false;
                this.m_isElementTemplateAdditionMode = false;
                this.m_commentNumber = 0;
                this.m_openSampleDataDone = false;
                this.m_IsResultReviewMode = false;
                this.ManualIntegrateMode = false;
                this.ElementTemplateMode = false;
                this.CountDisplayMode = false;
                this.AnnotationMode = false;
                this.m_showBaselines = true;
                this.m_fillPeaks = true;
            }
            else if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart)
            {
                if (!this.m_methodEditorMode)
                {
                    this.SetCurrentTuneStep();
                }
                this.m_targetSelected = true;
                this.m_qualifierSelected = false;
                this.m_spectrumSelected = false;
                this.m_istdSelected = false;
                this.m_ticSelected = false;
                this.m_spectrum3RowMode = false;
                this.m_spctrumEnvelope = false;
                this.m_showSpectrumInCount = false;
                this.m_fullRangeMode = false;
                this.m_isElementTemplateAdditionMode = false;
                this.m_commentNumber = 0;
                this.m_openSampleDataDone = false;
                this.m_IsResultReviewMode = false;
                this.ManualIntegrateMode = false;
                this.ElementTemplateMode = false;
                this.CountDisplayMode = false;
                this.AnnotationMode = false;
                this.m_showBaselines = true;
                this.m_fillPeaks = true;
            }
        }

        /// <summary>
        /// Picks the lowest tune step recorded for the navigator's sample, for example 1 from {3,
        /// 1, 2}. With no sample (id 0 or less) or no steps it stores -1, which OnNavigateChange
        /// tries again later. Slot 0 of the file list is then rebuilt so it carries the new step.
        /// </summary>
        private void SetCurrentTuneStep()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - SetCurrentTuneStep", CatEnter);
            if (this.m_dataNavigator != null)
            {
                int[] existingTuneSteps = new int[0];
                if (this.m_dataNavigator.SampleId > 0)
                {
                    existingTuneSteps = this.m_dataNavigator.GetExistingTuneSteps();
                }
                if (existingTuneSteps.Length > 0)
                {
                    List<int> list = new List<int>(existingTuneSteps);
                    list.Sort();
                    this.m_tuneStep = list[0];
                }
                else
                {
                    this.m_tuneStep = -1;
                }
                this.SetCurrentDataFile();
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finsh - SetCurrentTuneStep", CatEnter);
        }

        /// <summary>
        /// Copies the active setting form's choices into the fields the stability drawing reads;
        /// the sample type string is copied only by DoSGSelectionChangedTask.
        /// </summary>
        private void initializeStabilityPaneSettings()
        {
            if (this.m_sgSettingForm != null)
            {
                this.m_sgCompoundList = this.m_sgSettingForm.SelectedISTDRow;
                this.m_sgXAxisType = this.m_sgSettingForm.XLabelType;
                this.m_sgYAxisType = this.m_sgSettingForm.YLabelType;
                this.m_sgRefSampleRow = this.m_sgSettingForm.ReferenceSampleRow;
                this.m_sgUpperLimit = this.m_sgSettingForm.CriteriaUpperLimit;
                this.m_sgLowerLimit = this.m_sgSettingForm.CriteriaLowerLimit;
                this.m_sgIsDisplayLegends = this.m_sgSettingForm.IsLegendsDisplayed;
            }
        }

        /// <summary>
        /// Central redraw, marshalled to the UI thread. The chrom-spec path runs in ChromSpec mode
        /// and during method editing, and both stability modes take the stability path; the
        /// top-left pane is then selected.
        /// </summary>
        internal void updatePane()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - updatePane()", CatEnter);
            if (this.InvokeRequired)
            {
                UpdatePaneCallBack method = new UpdatePaneCallBack(this.updatePane);
                // Invoke runs this method again on the UI thread and waits for it.
                base.Invoke(method);
            }
            else
            {
                if ((this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec) || this.m_methodEditorMode)
                {
                    this.updateChromSpecPane();
                }
                else if ((this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability) || (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity))
                {
                    this.updateStabilityPane();
                }
                // Skipped when the plot has no pane at row 0, column 0.
                if ((this.m_plot != null) && (this.m_plot.Panes[0, 0] != null))
                {
                    this.m_plot.Panes[0, 0].Selected = true;
                }
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - updatePane()", CatFinish);
        }

        /// <summary>
        /// Rebuilds the chrom-spec panes from scratch on every call.
        /// </summary>
        private void updateChromSpecPane()
        {
            // Chromatogram and time chart use a two-row layout: TIC or full-range EIC on top and
            // the peak pane below. A double-click that sets m_showSpectrumAtRT switches to the
            // spectrum branch instead.
            if (((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram) && !this.m_showSpectrumAtRT) || ((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart) && !this.m_showSpectrumAtRT))
            {
                // Pane roles are cleared with the panes, so no role keeps a pane from the cleared
                // collection.
                this.ClearChromPane();
                this.m_plot.Panes.ColumnCount = 1;
                this.m_plot.Panes.RowCount = 2;
                this.m_plot.NumColumnsPerPage = 1;
                this.m_plot.NumRowsPerPage = 2;
                // Outside method editing, the target and qualifier flags choose the lower pane. If
                // both are false, no lower pane is set.
                if (!this.m_methodEditorMode)
                {
                    if (this.m_ticSelected)
                    {
                        this.m_plot.SetTicPane(this.m_plot.Panes[0, 0]);
                    }
                    else
                    {
                        this.m_plot.SetFullTimeRangeEicPane(this.m_plot.Panes[0, 0]);
                    }
                    if (this.m_targetSelected && !this.m_qualifierSelected)
                    {
                        this.m_plot.SetTargetPane(this.m_plot.Panes[1, 0]);
                    }
                    if (!this.m_targetSelected && this.m_qualifierSelected)
                    {
                        this.m_plot.SetQualifierPane(this.m_plot.Panes[1, 0]);
                    }
                    if (this.m_targetSelected && this.m_qualifierSelected)
                    {
                        this.m_plot.SetTargetAndQualifierPane(this.m_plot.Panes[1, 0]);
                    }
                    // The whole file list is passed to the plot for drawing.
                    this.m_plot.DrawPanes(this.m_dataFileList);
                }
                else
                {
                    // In the method editor the rows are the other way round: EIC on top and TIC
                    // below.
                    this.m_plot.SetTicPane(this.m_plot.Panes[1, 0]);
                    this.m_plot.SetFullTimeRangeEicPane(this.m_plot.Panes[0, 0]);
                    // In the editor, panes are drawn only for the integration-standard or method
                    // data set; with the batch data set they stay empty.
                    if (this.m_currentDataSetType == DataSetType.IntegStdDataSet)
                    {
                        this.m_plot.DrawPanes(this.m_dataFileList);
                    }
                    else if (this.m_currentDataSetType == DataSetType.MethodDataSet)
                    {
                        this.m_plot.DrawPanes(this.m_dataFileList);
                    }
                }
            }
            else if ((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum) || ((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram) && this.m_showSpectrumAtRT) || ((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart) && this.m_showSpectrumAtRT))
            {
                int[] existingTuneSteps;
                List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot> overlayFirstFile;
                List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot> singleFile;
                int fileColumn;
                int tuneStepRow;
                List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot> fileOfColumn;
                int fileRow;
                int tuneStepColumn;
                List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot> fileOfRow;
                List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot> firstFile;
                int fileColumnOf3Rows;
                // Starts as the file count; the tune-step logic below may replace it.
                short paneCount = (short) this.m_dataFileList.Count;
                // Filled only when each tune step gets its own pane; the loops below walk it in
                // the order the navigator returns, not sorted.
                IEnumerable<int> tuneSteps = new List<int>();
                // The method editor shows a single empty pane for spectrum data until a spectrum
                // at a retention time is asked for.
                if (this.m_methodEditorMode && !this.m_showSpectrumAtRT)
                {
                    // Saved pane settings, except the stability graph's, are dropped along with
                    // the panes.
                    this.m_plot.ClearPaneDictionaryExceptStabilityPane();
                    this.m_plot.Panes.Clear();
                    this.m_plot.Panes.ColumnCount = 1;
                    this.m_plot.Panes.RowCount = 1;
                    this.m_plot.NumColumnsPerPage = 1;
                    this.m_plot.NumRowsPerPage = 1;
                }
                else
                {
                    // With tune step 0, one sample file and overlay off, every tune step present
                    // in the sample gets its own pane row; paneCount becomes the number of tune steps
                    // found. A sample id of 0 or less skips the lookup, leaving paneCount at 0, which
                    // the check below raises to 1.
                    if ((this.m_tuneStep == 0) && ((this.m_dataFileList.Count >= 1) && !this.m_overlaiedMode))
                    {
                        // An ApplicationException from the lookup is swallowed; paneCount keeps
                        // the count reached so far, and 0 is raised to 1 below.
                        try
                        {
                            paneCount = 0;
                            existingTuneSteps = new int[0];
                            if (this.m_dataNavigator.SampleId > 0)
                            {
                                existingTuneSteps = this.m_dataNavigator.GetExistingTuneSteps();
                            }
                            foreach (int tuneStep in existingTuneSteps)
                            {
                                paneCount = (short) (paneCount + 1);
                                ((List<int>) tuneSteps).Add(tuneStep);
                            }
                        }
                        catch (ApplicationException)
                        {
                        }
                    }
                    else if (this.m_tuneStep == 0)
                    {
                        paneCount = 1;
                    }
                    // The pane collection needs at least one row, so an empty tune-step list still
                    // gets a single pane.
                    if (paneCount == 0)
                    {
                        paneCount = 1;
                    }
                    // With any nonzero tune step paneCount is still the file count here, giving
                    // one row or column per file.
                    if (this.m_overlaiedMode)
                    {
                        // One pane covering mass 0 to 260 with pane id 100.
                        if (!this.m_spectrum3RowMode)
                        {
                            this.m_plot.Panes.Clear();
                            this.m_plot.Panes.ColumnCount = 1;
                            this.m_plot.Panes.RowCount = 1;
                            this.m_plot.NumColumnsPerPage = 1;
                            this.m_plot.NumRowsPerPage = 1;
                            if (this.m_tuneStep == 0)
                            {
                                singleFile = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
                                singleFile.Add(this.m_dataFileList[0]);
                                // In overlay mode with tune step 0, only the first file is drawn;
                                // a nonzero tune step overlays every file in one pane.
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[0, 0], 100, singleFile, this.m_tuneStep, 0.0, 260.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                            }
                            else
                            {
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[0, 0], 100, this.m_dataFileList, this.m_tuneStep, 0.0, 260.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                            }
                        }
                        else
                        {
                            // Three rows covering 0 to 100, 100 to 200 and 200 to 300, with pane
                            // ids 100, 101 and 102; only the top row passes true as the boolean
                            // argument.
                            this.m_plot.Panes.Clear();
                            this.m_plot.Panes.ColumnCount = 1;
                            this.m_plot.Panes.RowCount = 3;
                            this.m_plot.NumColumnsPerPage = 1;
                            this.m_plot.NumRowsPerPage = 3;
                            if (this.m_tuneStep == 0)
                            {
                                overlayFirstFile = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
                                overlayFirstFile.Add(this.m_dataFileList[0]);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[0, 0], 100, overlayFirstFile, this.m_tuneStep, 0.0, 100.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[1, 0], 0x65, overlayFirstFile, this.m_tuneStep, 100.0, 200.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[2, 0], 0x66, overlayFirstFile, this.m_tuneStep, 200.0, 300.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                            }
                            else
                            {
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[0, 0], 100, this.m_dataFileList, this.m_tuneStep, 0.0, 100.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[1, 0], 0x65, this.m_dataFileList, this.m_tuneStep, 100.0, 200.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[2, 0], 0x66, this.m_dataFileList, this.m_tuneStep, 200.0, 300.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                            }
                        }
                    }
                    else if (!this.m_spectrum3RowMode)
                    {
                        // One column of paneCount rows to start with.
                        this.m_plot.Panes.Clear();
                        this.m_plot.Panes.ColumnCount = 1;
                        this.m_plot.Panes.RowCount = paneCount;
                        this.m_plot.NumColumnsPerPage = 1;
                        // Up to six rows fit on one page; with seven or more tune steps the rest
                        // go to further pages. For example, 9 tune steps give 9 rows shown 6 at a
                        // time.
                        if (paneCount < 7)
                        {
                            this.m_plot.NumRowsPerPage = paneCount;
                        }
                        else
                        {
                            this.m_plot.NumRowsPerPage = 6;
                        }
                        // One column per sample file and one row per tune step. Pane ids are 1000
                        // + 100*row + column, so row 2, column 1 gets id 1201, and each pane keeps
                        // its own scale settings.
                        if ((this.m_tuneStep == 0) && (this.m_dataFileList.Count != 0))
                        {
                            // More than one file shows two columns per page.
                            this.m_plot.Panes.ColumnCount = this.m_dataFileList.Count;
                            if (this.m_plot.Panes.ColumnCount > 1)
                            {
                                this.m_plot.NumColumnsPerPage = 2;
                            }
                            for (fileColumn = 0; fileColumn < this.m_dataFileList.Count; fileColumn++)
                            {
                                fileOfColumn = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
                                fileOfColumn.Add(this.m_dataFileList[fileColumn]);
                                tuneStepRow = 0;
                                foreach (int tuneStep in tuneSteps)
                                {
                                    // Each pane gets its own tune step and a one-file list, so a
                                    // column never mixes files.
                                    this.m_plot.DrawSpectrum(this.m_plot.Panes[tuneStepRow, fileColumn], 0x3e8 + (100 * tuneStepRow) + fileColumn, fileOfColumn, tuneStep, 0.0, 260.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                    tuneStepRow++;
                                }
                            }
                        }
                        else
                        {
                            // A nonzero tune step, or an empty file list, gives one row per file,
                            // each at m_tuneStep, with pane ids 1000 + row. An empty list leaves
                            // one empty row.
                            fileRow = 0;
                            foreach (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot plot in this.m_dataFileList)
                            {
                                fileOfRow = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
                                fileOfRow.Add(plot);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[fileRow, 0], 0x3e8 + fileRow, fileOfRow, this.m_tuneStep, 0.0, 260.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                fileRow++;
                            }
                        }
                    }
                    else
                    {
                        // In three-row mode the mass range is split into 0-100, 100-200 and
                        // 200-300, one row each, and paneCount sets the column count. Pane ids 1000+c,
                        // 2000+c and 3000+c keep each column's three rows apart.
                        this.m_plot.Panes.Clear();
                        // With tune step 0 and files present the columns are the tune steps found;
                        // otherwise they are the files.
                        this.m_plot.Panes.ColumnCount = paneCount;
                        this.m_plot.Panes.RowCount = 3;
                        if (paneCount == 1)
                        {
                            this.m_plot.NumColumnsPerPage = 1;
                        }
                        else
                        {
                            this.m_plot.NumColumnsPerPage = 2;
                        }
                        this.m_plot.NumRowsPerPage = 3;
                        // Here the columns are the tune steps of the first file rather than
                        // separate files, so only m_dataFileList[0] is drawn.
                        if ((this.m_tuneStep == 0) && (this.m_dataFileList.Count != 0))
                        {
                            firstFile = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
                            firstFile.Add(this.m_dataFileList[0]);
                            tuneStepColumn = 0;
                            foreach (int tuneStep in tuneSteps)
                            {
                                // The three rows of a column draw the same tune step over 0 to
                                // 100, 100 to 200 and 200 to 300.
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[0, tuneStepColumn], 0x3e8 + tuneStepColumn, firstFile, tuneStep, 0.0, 100.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[1, tuneStepColumn], 0x7d0 + tuneStepColumn, firstFile, tuneStep, 100.0, 200.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[2, tuneStepColumn], 0xbb8 + tuneStepColumn, firstFile, tuneStep, 200.0, 300.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                tuneStepColumn++;
                            }
                        }
                        else
                        {
                            // A nonzero tune step gives one column per file, each split into the
                            // three mass ranges at m_tuneStep.
                            fileColumnOf3Rows = 0;
                            foreach (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot plot in this.m_dataFileList)
                            {
                                singleFile = new List<Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot>();
                                singleFile.Add(plot);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[0, fileColumnOf3Rows], 0x3e8 + fileColumnOf3Rows, singleFile, this.m_tuneStep, 0.0, 100.0, true, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[1, fileColumnOf3Rows], 0x7d0 + fileColumnOf3Rows, singleFile, this.m_tuneStep, 100.0, 200.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                this.m_plot.DrawSpectrum(this.m_plot.Panes[2, fileColumnOf3Rows], 0xbb8 + fileColumnOf3Rows, singleFile, this.m_tuneStep, 200.0, 300.0, false, this.m_subtractiveDataFileList, this.m_spctrumEnvelope, this.m_showSpectrumInCount);
                                fileColumnOf3Rows++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until a setting form exists, which is created when a batch opens. Legends,
        /// X labels, criteria lines, data and Y title are then updated in that order.
        /// </summary>
        private void updateStabilityPane()
        {
            if (this.m_sgSettingForm != null)
            {
                this.UpdateGraphLegends();
                this.UpdateXAxisOfStabilityGraph();
                this.UpdateCriteriaLinesOfStabilityGraph();
                this.UpdateDataToPlotStabilityGraph();
                this.UpdateYAxisTitleOfStabilityGraph();
            }
        }

        /// <summary>
        /// A visible legend needs right-axis extent: an extent of 0 or less is raised to 100
        /// pixels, and a wider one is kept.
        /// </summary>
        private void UpdateGraphLegends()
        {
            Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = null;
            if ((this.m_plot != null) && (this.m_plot.Panes[0, 0] != null))
            {
                pane = this.m_plot.Panes[0, 0];
            }
            if ((pane != null) && (pane.AxisY2 != null))
            {
                if (this.m_sgIsDisplayLegends)
                {
                    pane.AxisY2.Visible = true;
                    // Legends need room on the right axis; an extent of 0 hides them while the
                    // axis itself stays visible.
                    if (pane.AxisY2.Extent <= 0)
                    {
                        pane.AxisY2.Extent = 100;
                    }
                }
                else
                {
                    pane.AxisY2.Visible = true;
                    pane.AxisY2.Extent = 0;
                }
            }
        }

        /// <summary>
        /// Builds one X label per sample shown on the stability graph, from its data file name or
        /// its sample name; other X types leave the labels null. A null sample array changes
        /// nothing.
        /// </summary>
        private void UpdateXAxisOfStabilityGraph()
        {
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[] sampleRowForStabilityGraph = this.m_sgSettingForm.GetSampleRowForStabilityGraph();
            if (sampleRowForStabilityGraph != null)
            {
                int length = sampleRowForStabilityGraph.Length;
                Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = this.m_plot.Panes[0, 0];
                // A new label array, sized to the sample count, replaces the old one on each call.
                this.m_plot.m_sgAxisXStings = new string[length];
                if (this.m_sgXAxisType == StabilityGraphSettingForm.XAxisType.SampleDataFile)
                {
                    for (int i = 0; i < length; i++)
                    {
                        this.m_plot.m_sgAxisXStings[i] = sampleRowForStabilityGraph[i].DataFileName;
                    }
                }
                else if (this.m_sgXAxisType == StabilityGraphSettingForm.XAxisType.SampleName)
                {
                    for (int j = 0; j < length; j++)
                    {
                        this.m_plot.m_sgAxisXStings[j] = sampleRowForStabilityGraph[j].SampleName;
                    }
                }
                // Equal axis bounds would give a zero-width axis, so 0 to 10 is used instead.
                if (pane.AxisX.MinValue == pane.AxisX.MaxValue)
                {
                    pane.AxisX.MinValue = 0.0;
                    pane.AxisX.MaxValue = 10.0;
                }
                // Invalidate makes the plot repaint with the new labels.
                this.m_plot.Invalidate();
            }
        }

        /// <summary>
        /// Passes the checked compounds' ids and colors as parallel arrays, the reference sample
        /// id, the Y type and the sample type to the plot for the current batch. With no setting
        /// form or no checked compound the pane's data is cleared.
        /// </summary>
        private void UpdateDataToPlotStabilityGraph()
        {
            if (((this.m_sgSettingForm != null) && (this.m_sgCompoundList != null)) && (this.m_sgCompoundList.Count > 0))
            {
                int count = this.m_sgCompoundList.Count;
                short[] compoundIDs = new short[count];
                int[] colorIndexes = new int[count];
                for (int i = 0; i < count; i++)
                {
                    // Entry i of both arrays belongs to the same compound.
                    compoundIDs[i] = this.m_sgCompoundList[i].compoundRow.CompoundID;
                    colorIndexes[i] = this.m_sgCompoundList[i].ColorIndex;
                }
                // short.MinValue means no reference sample.
                short refSampleID = short.MinValue;
                if (this.m_sgRefSampleRow != null)
                {
                    refSampleID = this.m_sgRefSampleRow.SampleID;
                }
                short batchID = this.m_currentBatchID;
                string selectedSampleType = this.m_sgSelectedSampleType;
                this.m_plot.DrawStabilityGraph(batchID, compoundIDs, colorIndexes, refSampleID, this.m_sgYAxisType, selectedSampleType);
            }
            else if ((this.m_plot != null) && (this.m_plot.Panes[0, 0] != null))
            {
                this.m_plot.Panes[0, 0].PlotData = null;
            }
        }

        /// <summary>
        /// Sets the limit lines for the Y type in use. The two calculated types take the form's
        /// limits, outlier criteria take the current compound's limits, and main QC criteria build
        /// one line set per checked compound. A Y type not listed keeps the earlier limits.
        /// </summary>
        private void UpdateCriteriaLinesOfStabilityGraph()
        {
            if ((this.m_sgYAxisType == StabilityGraphSettingForm.YAXisType.DoCalcuration) || (this.m_sgYAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteriaModified))
            {
                this.m_plot.m_lowerLimit = this.m_sgLowerLimit;
                this.m_plot.m_upperLimit = this.m_sgUpperLimit;
            }
            else if (this.m_sgYAxisType == StabilityGraphSettingForm.YAXisType.OutlierCriteria)
            {
                // Outlier lines need a current compound; without one the earlier limits stay.
                if ((this.m_dataNavigator != null) && (this.m_dataNavigator.CurrentCompoundRow != null))
                {
                    if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability)
                    {
                        this.SetOulierCriteriaLinesForISTDStabilityGraph();
                    }
                    else if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity)
                    {
                        this.SetOulierCriteriaLinesForQCStabilityGraph();
                    }
                }
            }
            else if (this.m_sgYAxisType == StabilityGraphSettingForm.YAXisType.QCMainCriteria)
            {
                int length = 0;
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] compoundRows = null;
                // Compound rows come from the first sample shown; with no sample, length stays 0
                // and the line list is only emptied.
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[] sampleRowForStabilityGraph = this.m_sgSettingForm.GetSampleRowForStabilityGraph();
                if ((sampleRowForStabilityGraph != null) && (sampleRowForStabilityGraph.Length > 0))
                {
                    compoundRows = this.m_sgSettingForm.GetCompoundRows(this.m_currentDataSet, this.m_currentBatchID, sampleRowForStabilityGraph[0].SampleID);
                    length = compoundRows.Length;
                }
                this.m_plot.m_QCCriticalLineList.Clear();
                int index = 0;
                int itemIndex = 0;
                // Compound rows with no m/z or no tune step have no list item; the other rows
                // match the list items in order, and m_sgCompoundList holds one color entry for
                // each checked item, in the same order.
                for (int i = 0; i < length; i++)
                {
                    if (compoundRows[i].IsMZNull() || compoundRows[i].IsTuneStepNull())
                    {
                        continue;
                    }
                    // itemIndex moves for every listed row, checked or not, while index moves only
                    // for checked ones. For listed rows B, C and D with B and D checked, B uses
                    // color entry 0 and D uses entry 1.
                    if (this.m_sgSettingForm.compoundSelectBox.GetItemCheckState(itemIndex++) == CheckState.Checked)
                    {
                        double upperCriticalLine = double.NaN;
                        double lowerCriticalLine = double.NaN;
                        double upper2CriticalLine = double.NaN;
                        double lower2CriticalLine = double.NaN;
                        int colorIndex = this.m_sgCompoundList[index].ColorIndex;
                        index++;
                        if (!(compoundRows[i].IsQCMainCriteriaUpperError1LimitNull() || compoundRows[i].IsQCMainCriteriaUpperExpectedValueNull()))
                        {
                            // Each limit is the expected value times its error limit. For example,
                            // 100 × 1.1 gives 110. A null input leaves the line as NaN.
                            upperCriticalLine = compoundRows[i].QCMainCriteriaUpperExpectedValue * compoundRows[i].QCMainCriteriaUpperError1Limit;
                        }
                        else
                        {
                            upperCriticalLine = double.NaN;
                        }
                        if (!(compoundRows[i].IsQCMainCriteriaLowerError1LimitNull() || compoundRows[i].IsQCMainCriteriaLowerExpectedValueNull()))
                        {
                            lowerCriticalLine = compoundRows[i].QCMainCriteriaLowerExpectedValue * compoundRows[i].QCMainCriteriaLowerError1Limit;
                        }
                        else
                        {
                            lowerCriticalLine = double.NaN;
                        }
                        if (!(compoundRows[i].IsQCMainCriteriaUpperError2LimitNull() || compoundRows[i].IsQCMainCriteriaUpperExpectedValueNull()))
                        {
                            upper2CriticalLine = compoundRows[i].QCMainCriteriaUpperExpectedValue * compoundRows[i].QCMainCriteriaUpperError2Limit;
                        }
                        else
                        {
                            upper2CriticalLine = double.NaN;
                        }
                        if (!(compoundRows[i].IsQCMainCriteriaLowerError2LimitNull() || compoundRows[i].IsQCMainCriteriaLowerExpectedValueNull()))
                        {
                            lower2CriticalLine = compoundRows[i].QCMainCriteriaLowerExpectedValue * compoundRows[i].QCMainCriteriaLowerError2Limit;
                        }
                        else
                        {
                            lower2CriticalLine = double.NaN;
                        }
                        // Each line set holds both levels of upper and lower limits, the color and
                        // the compound id.
                        QCCriteriaLimitLine item = new QCCriteriaLimitLine(upperCriticalLine, lowerCriticalLine, upper2CriticalLine, lower2CriticalLine, colorIndex, compoundRows[i].CompoundID);
                        this.m_plot.m_QCCriticalLineList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the current compound's minimum and maximum ISTD recovery percent when the value is
        /// set and the ISTD recovery outlier check is on; otherwise that limit is NaN.
        /// </summary>
        private void SetOulierCriteriaLinesForISTDStabilityGraph()
        {
            if (!this.m_dataNavigator.CurrentCompoundRow.IsMinimumISTDRecoveryPercentNull() && Agilent.MassMelvavelmetry.Icpms.DataAnalysis.OutlierEnableStatus.ISTDRecoeryEnabled)
            {
                this.m_plot.m_lowerLimit = this.m_dataNavigator.CurrentCompoundRow.MinimumISTDRecoveryPercent;
            }
            else
            {
                this.m_plot.m_lowerLimit = double.NaN;
            }
            if (!this.m_dataNavigator.CurrentCompoundRow.IsMaximumISTDRecoveryPercentNull() && Agilent.MassMelvavelmetry.Icpms.DataAnalysis.OutlierEnableStatus.ISTDRecoeryEnabled)
            {
                this.m_plot.m_upperLimit = this.m_dataNavigator.CurrentCompoundRow.MaximumISTDRecoveryPercent;
            }
            else
            {
                this.m_plot.m_upperLimit = double.NaN;
            }
        }

        /// <summary>
        /// Turns the form's sample type string into a sample type. QC1 to QC3 get limits when their
        /// outlier check is on; every other case gets NaN limits.
        /// </summary>
        private void SetOulierCriteriaLinesForQCStabilityGraph()
        {
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType sampleType = this.convertStringToSampleType(this.m_sgSettingForm.ISTDMethodOrSampleTYpe);
            if (this.getOutlierQCConcStabilityEnaled(sampleType))
            {
                this.SetOutlierLimitsOfQCSample(sampleType);
            }
            else
            {
                this.m_plot.m_lowerLimit = double.NaN;
                this.m_plot.m_upperLimit = double.NaN;
            }
        }

        /// <summary>
        /// Parses ignoring case, so "qc1" gives QC1; an unknown name throws, and the exception
        /// passes up unchanged.
        /// </summary>
        private Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType convertStringToSampleType(string sampleType)
        {
            try
            {
                return (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType), sampleType, true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the outlier switch for QC1, QC2 or QC3; any other sample type returns false.
        /// </summary>
        private bool getOutlierQCConcStabilityEnaled(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType sampleType)
        {
            bool outlierQC1Enabled = false;
            switch (sampleType)
            {
                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType.QC1:
                    outlierQC1Enabled = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.OutlierEnableStatus.OutlierQC1Enabled;
                    break;

                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType.QC2:
                    outlierQC1Enabled = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.OutlierEnableStatus.OutlierQC2Enabled;
                    break;

                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType.QC3:
                    outlierQC1Enabled = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.OutlierEnableStatus.OutlierQC3Enabled;
                    break;

                default:
                    outlierQC1Enabled = false;
                    break;
            }
            return outlierQC1Enabled;
        }

        /// <summary>
        /// Both limits start as NaN and each is replaced only when the compound row holds that
        /// level's value, so a row with only a minimum gets only a lower line. Other sample types
        /// keep both as NaN.
        /// </summary>
        private void SetOutlierLimitsOfQCSample(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType sampleType)
        {
            this.m_plot.m_lowerLimit = double.NaN;
            this.m_plot.m_upperLimit = double.NaN;
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow currentCompoundRow = this.m_dataNavigator.CurrentCompoundRow;
            switch (sampleType)
            {
                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType.QC1:
                    if (!currentCompoundRow.IsMinimumQCLevel1Null())
                    {
                        this.m_plot.m_lowerLimit = currentCompoundRow.MinimumQCLevel1;
                    }
                    if (!currentCompoundRow.IsMaximumQCLevel1Null())
                    {
                        this.m_plot.m_upperLimit = currentCompoundRow.MaximumQCLevel1;
                    }
                    break;

                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType.QC2:
                    if (!currentCompoundRow.IsMinimumQCLevel2Null())
                    {
                        this.m_plot.m_lowerLimit = currentCompoundRow.MinimumQCLevel2;
                    }
                    if (!currentCompoundRow.IsMaximumQCLevel2Null())
                    {
                        this.m_plot.m_upperLimit = currentCompoundRow.MaximumQCLevel2;
                    }
                    break;

                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SampleType.QC3:
                    if (!currentCompoundRow.IsMinimumQCLevel3Null())
                    {
                        this.m_plot.m_lowerLimit = currentCompoundRow.MinimumQCLevel3;
                    }
                    if (!currentCompoundRow.IsMaximumQCLevel3Null())
                    {
                        this.m_plot.m_upperLimit = currentCompoundRow.MaximumQCLevel3;
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the Y title by pane mode; only the two stability modes set one.
        /// </summary>
        private void UpdateYAxisTitleOfStabilityGraph()
        {
            if ((this.m_plot != null) && (this.m_plot.Panes[0, 0] != null))
            {
                Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = this.m_plot.Panes[0, 0];
                if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability)
                {
                    this.UpdateYAxisTitleOfIstdStabilityGraph(pane);
                }
                else if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity)
                {
                    this.UpdateYAxisTitleOfQCStabilityGraph(pane);
                }
            }
        }

        /// <summary>
        /// The calculated and outlier types use fixed recovery titles; the main-criteria types use
        /// the localized main measure name, with a suffix for the modified type. Any other Y type
        /// leaves the title.
        /// </summary>
        private void UpdateYAxisTitleOfIstdStabilityGraph(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane)
        {
            if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.DoCalcuration)
            {
                pane.AxisY.Title.Text = ResICPChromSpec.ISTDRecoveryPercent01;
            }
            else if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.OutlierCriteria)
            {
                pane.AxisY.Title.Text = ResICPChromSpec.ISTDRecoveryPercent02;
            }
            else if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.QCMainCriteria)
            {
                string mainCriteriaName = this.GetIstdMainCriteriaName();
                pane.AxisY.Title.Text = mainCriteriaName;
            }
            else if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.QCMainCriteriaModified)
            {
                pane.AxisY.Title.Text = this.GetIstdMainCriteriaName() + ResICPChromSpec.ISTDStabilityQCYAxisTitleOption;
            }
        }

        /// <summary>
        /// Same choice as the ISTD title, with calibration-stability titles and the QC main measure
        /// name.
        /// </summary>
        private void UpdateYAxisTitleOfQCStabilityGraph(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane)
        {
            if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.DoCalcuration)
            {
                pane.AxisY.Title.Text = ResICPChromSpec.CalibrationStabilityPercent01;
            }
            else if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.OutlierCriteria)
            {
                pane.AxisY.Title.Text = ResICPChromSpec.CalibrationStabilityPercent02;
            }
            else if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.QCMainCriteria)
            {
                string qCdMainCriteriaName = this.GetQCdMainCriteriaName();
                pane.AxisY.Title.Text = qCdMainCriteriaName;
            }
            else if (this.m_sgSettingForm.YLabelType == StabilityGraphSettingForm.YAXisType.QCMainCriteriaModified)
            {
                pane.AxisY.Title.Text = this.GetQCdMainCriteriaName() + ResICPChromSpec.ISTDStabilityQCYAxisTitleOption;
            }
        }

        /// <summary>
        /// Finds the batch rows of the form's sample type, reads the ISTD main measure for the
        /// first row's sample type and returns its localized name. No rows, or a value that is not
        /// a MeasValue name, gives an empty string.
        /// </summary>
        private string GetIstdMainCriteriaName()
        {
            string stabilitySampleType = this.m_sgSettingForm.ISTDMethodOrSampleTYpe;
            string mainMeasValue = string.Empty;
            string criteriaName = string.Empty;
            List<Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow> batchRowsFrom = this.m_dataNavigator.GetBatchRowsFrom(stabilitySampleType);
            if (batchRowsFrom.Count > 0)
            {
                string sampleType = batchRowsFrom[0].SampleType;
                mainMeasValue = this.m_dataNavigator.GetISTDMainMeasValue(sampleType);
                try
                {
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MeasValue en = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MeasValue) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MeasValue), mainMeasValue, true);
                    criteriaName = Agilent.MassMelvavelmetry.Icpms.EnumUtils.LocalizeEnumString(en);
                }
                catch
                {
                }
            }
            return criteriaName;
        }

        /// <summary>
        /// Reads the main measure for the form's sample type and returns its localized name, or an
        /// empty string when it does not parse.
        /// </summary>
        private string GetQCdMainCriteriaName()
        {
            string stabilitySampleType = this.m_sgSettingForm.ISTDMethodOrSampleTYpe;
            string mainMeasValue = string.Empty;
            mainMeasValue = this.m_dataNavigator.GetMainMeasValue(stabilitySampleType);
            string criteriaName = string.Empty;
            try
            {
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MeasValue en = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MeasValue) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MeasValue), mainMeasValue, true);
                criteriaName = Agilent.MassMelvavelmetry.Icpms.EnumUtils.LocalizeEnumString(en);
            }
            catch
            {
            }
            return criteriaName;
        }

        /// <summary>
        /// Builds new ISTD and QC setting forms with the navigator, each with its help map, makes
        /// one active, points the plot at it and copies its settings.
        /// </summary>
        private void CreateStabilityGraphSettingForm()
        {
            // Both setting forms are built again, and the one in use follows the pane mode.
            // Non-stability modes default to the ISTD form.
            this.m_sgSettingForm = null;
            this.m_sgIstdSettingForm = null;
            this.m_sgQCSettingForm = null;
            // Each form is built for its own pane mode.
            this.m_sgIstdSettingForm = new StabilityGraphSettingForm(this.m_dataNavigator, this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability);
            this.m_helpMapIstdSetting = new ControlHelpMap(this.m_sgIstdSettingForm, 0x622E);
            this.m_sgQCSettingForm = new StabilityGraphSettingForm(this.m_dataNavigator, this, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity);
            this.m_helpMapQCSetting = new ControlHelpMap(this.m_sgQCSettingForm, 0x622F);
            if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability)
            {
                this.m_sgSettingForm = this.m_sgIstdSettingForm;
            }
            else if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity)
            {
                this.m_sgSettingForm = this.m_sgQCSettingForm;
            }
            else
            {
                this.m_sgSettingForm = this.m_sgIstdSettingForm;
            }
            // The plot holds the same form reference for its own drawing.
            this.m_plot.m_sgSettingForm = this.m_sgSettingForm;
            // The stability panes are dropped from the plot's pane dictionary so that no stability
            // settings left from before are used.
            this.m_plot.RemovePaneIDFromPaneDictionary((int)PaneID.IsStbilityGraph);
            this.m_plot.RemovePaneIDFromPaneDictionary((int)PaneID.QcStabilityGraph);
            this.DoSGSelectionChangedTask();
        }

        /// <summary>
        /// Copies every setting of the active form into the fields the drawing reads, the sample
        /// type included, and hands the form to the plot. All saved pane settings are then cleared,
        /// stability ones too.
        /// </summary>
        private void DoSGSelectionChangedTask()
        {
            this.m_sgCompoundList = this.m_sgSettingForm.SelectedISTDRow;
            this.m_sgXAxisType = this.m_sgSettingForm.XLabelType;
            this.m_sgYAxisType = this.m_sgSettingForm.YLabelType;
            this.m_sgRefSampleRow = this.m_sgSettingForm.ReferenceSampleRow;
            this.m_sgUpperLimit = this.m_sgSettingForm.CriteriaUpperLimit;
            this.m_sgLowerLimit = this.m_sgSettingForm.CriteriaLowerLimit;
            this.m_sgSelectedSampleType = this.m_sgSettingForm.ISTDMethodOrSampleTYpe;
            this.m_sgIsDisplayLegends = this.m_sgSettingForm.IsLegendsDisplayed;
            this.m_plot.m_sgSettingForm = this.m_sgSettingForm;
            this.m_plot.ClearPaneDictionary();
        }

        /// <summary>
        /// Only the two stability modes change the active form; ChromSpec keeps the last one.
        /// Before a batch opens both forms are null and nothing is copied.
        /// </summary>
        private void switchStablityGraphSettingForm()
        {
            if (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability)
            {
                this.m_sgSettingForm = this.m_sgIstdSettingForm;
            }
            else if (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity)
            {
                this.m_sgSettingForm = this.m_sgQCSettingForm;
            }
            if (this.m_sgSettingForm != null)
            {
                this.DoSGSelectionChangedTask();
            }
        }

        /// <summary>
        /// Returns the next comment key and moves the counter on.
        /// </summary>
        private string GetCommentKey()
        {
            // Comment keys are numbered from zero. For example, the fourth key is "CMT000003".
            string commentKey = string.Format("CMT{0:D6}", this.m_commentNumber);
            this.m_commentNumber++;
            return commentKey;
        }

        /// <summary>
        /// Converts the mouse point to pane coordinates and then to data values.
        /// </summary>
        private void GetXYCoodinate(MouseEventArgs e, HitTestInfo hitTestInformation, out double x, out double y)
        {
            Point point = hitTestInformation.Pane.ControlPointToPanePoint(e.Location);
            hitTestInformation.Pane.PointToData(point, out x, out y);
        }

        /// <summary>
        /// Clears the panes and sets all thirteen pane roles of the plot to null.
        /// </summary>
        private void ClearChromPane()
        {
            this.m_plot.Panes.Clear();
            this.m_plot.SetTargetPane(null);
            this.m_plot.SetQualifierPane(null);
            this.m_plot.SetSpectrumPane(null);
            this.m_plot.SetIstdTargetPane(null);
            this.m_plot.SetIstdQualifierPane(null);
            this.m_plot.SetIstdSpectrumPane(null);
            this.m_plot.SetTicPane(null);
            this.m_plot.SetMethodEditorEicPane(null);
            this.m_plot.SetMethodEditorTicPane(null);
            this.m_plot.SetFullTimeRangeEicPane(null);
            this.m_plot.SetTargetAndQualifierPane(null);
            this.m_plot.SetIstdAndQualifierPane(null);
            this.m_plot.SetMethodEditorTargetAndQualifierPane(null);
        }

        /// <summary>
        /// Chooses the integration-standard, method or batch data set and records which one in
        /// m_currentDataSetType.
        /// </summary>
        private void SetCurrentDataSet()
        {
            // The integration standard data set is used only after its data has been opened and
            // while the integrate task is active.
            if (this.m_openSampleDataDone && (this.m_currentMethodEditTaskMode == MethodEditTaskMode.IntegrationParameters))
            {
                MethodSetupSession instance = MethodSetupSession.GetInstance(this.m_dataNavigator.PresentationState.Context);
                this.m_currentDataSet = instance.IntegStdDataSet;
                this.m_currentDataSetType = DataSetType.IntegStdDataSet;
            }
            else if (this.m_methodEditorMode)
            {
                this.m_currentDataSet = this.m_dataNavigator.PresentationState.Context.MethodDataSet;
                this.m_currentDataSetType = DataSetType.MethodDataSet;
            }
            else
            {
                this.m_currentDataSet = this.m_dataNavigator.PresentationState.Context.BatchDataSet;
                this.m_currentDataSetType = DataSetType.BatchDataSet;
            }
        }

        /// <summary>
        /// Reads the batch and sample ids from the navigator and, when it has a compound row, the
        /// compound id and its internal standard, with -99 when there is none. With no compound row
        /// the compound id keeps its earlier value.
        /// </summary>
        private void SetCurrentBatchSampleCompundID()
        {
            // Once method editing or integration-standard data is active, the ids come from the
            // editor events, not from the navigator.
            if (!this.m_openSampleDataDone && !this.m_methodEditorMode)
            {
                this.m_currentBatchID = this.m_dataNavigator.BatchId;
                this.m_currentSampleID = this.m_dataNavigator.SampleId;
                if (this.m_dataNavigator.CurrentCompoundRow == null)
                {
                    this.m_currentCompundNull = true;
                }
                else
                {
                    this.m_currentCompundNull = false;
                    this.m_currentCompundID = this.m_dataNavigator.CompoundId;
                    if (this.m_dataNavigator.HasIstd)
                    {
                        this.m_hasISTD = true;
                        this.m_currentISTDCompoundID = this.m_dataNavigator.CurrentIstdRow.CompoundID;
                    }
                    else
                    {
                        this.m_hasISTD = false;
                        this.m_currentISTDCompoundID = -99;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the analysis mode from the method editor while editing, otherwise from the batch.
        /// A null or empty value means Spectrum; any other unknown name makes Enum.Parse throw.
        /// </summary>
        private void SetCurrentAnalysisMode()
        {
            if (this.m_methodEditorMode)
            {
                string getAnalysisMode = this.m_dataNavigator.PresentationState.EditMethodState.GetAnalysisMode;
                // No mode stored means spectrum mode.
                if (string.IsNullOrEmpty(getAnalysisMode))
                {
                    this.m_analysisMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum;
                }
                else
                {
                    this.m_analysisMode = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode), getAnalysisMode, true);
                }
            }
            else
            {
                string getBatchAnalysisMode = this.m_dataNavigator.GetBatchAnalysisMode;
                if (string.IsNullOrEmpty(getBatchAnalysisMode))
                {
                    this.m_analysisMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum;
                }
                else
                {
                    this.m_analysisMode = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode), getBatchAnalysisMode, true);
                }
            }
        }

        /// <summary>
        /// Same as the parameterless version, but the caller chooses the source instead of the
        /// editor flag.
        /// </summary>
        private void SetCurrentAnalysisMode(bool getFromEditMethodState)
        {
            if (getFromEditMethodState)
            {
                string getAnalysisMode = this.m_dataNavigator.PresentationState.EditMethodState.GetAnalysisMode;
                if (string.IsNullOrEmpty(getAnalysisMode))
                {
                    this.m_analysisMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum;
                }
                else
                {
                    this.m_analysisMode = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode), getAnalysisMode, true);
                }
            }
            else
            {
                string getBatchAnalysisMode = this.m_dataNavigator.GetBatchAnalysisMode;
                if (string.IsNullOrEmpty(getBatchAnalysisMode))
                {
                    this.m_analysisMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum;
                }
                else
                {
                    this.m_analysisMode = (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode), getBatchAnalysisMode, true);
                }
            }
        }

        /// <summary>
        /// Builds the plot entry for the current sample's data file and puts it in slot 0 of
        /// m_dataFileList, then tells both dialogs. The path and mass come from the batch data set,
        /// or from the integration-standard sample row and a compound row in the two editor data
        /// sets. Any early return leaves the list and the dialogs untouched.
        /// </summary>
        private void SetCurrentDataFile()
        {
            if (this.m_currentDataSetType == DataSetType.BatchDataSet)
            {
                if (((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum) || (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram)) || (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart))
                {
                    if (this.m_dataNavigator.CurrentBatchRow == null)
                    {
                        // Without a current batch row there is nothing to resolve.
                        return;
                    }
                }
                else
                {
                    // Only the three known analysis modes can resolve a data file.
                    throw new UIException("Unknow analysis mode is used.");
                }
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow = null;
                // A negative sample id means no sample is chosen, so the first row of the batch is
                // used; Select returning no rows would throw here.
                if (this.m_currentSampleID >= 0)
                {
                    sampleRow = this.m_currentDataSet.GetSampleRow(this.m_currentBatchID, this.m_currentSampleID);
                }
                else
                {
                    string filterExpression = string.Format("{0}={1}", Schema.Batch.BatchID, this.m_currentBatchID);
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[] batchRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[]) this.m_currentDataSet.Batch.Select(filterExpression);
                    sampleRow = batchRows[0];
                }
                // A row without a path or a file name has nothing to plot.
                if (sampleRow.IsDataPathNameNull() || sampleRow.IsDataFileNameNull())
                {
                    return;
                }
                string fullPathName;
                if (this.m_currentDataSet is BatchDataSet)
                {
                    // A BatchDataSet takes the path from its batch file entry, which is joined
                    // directly to the file name with no separator. Other data sets put "\" in
                    // between.
                    fullPathName = ((BatchDataSet) this.m_currentDataSet).BatchFiles[this.m_currentBatchID].DataPath + sampleRow.DataFileName;
                }
                else
                {
                    fullPathName = sampleRow.DataPathName + @"\" + sampleRow.DataFileName;
                }
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot plot = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot {
                    DataFullPathName = fullPathName,
                    PlotColor = Color.Black,
                    TargetCompound = true
                };
                // Mass is set only when the navigator has a compound: from the matching row in
                // this data set, or, if that lookup fails, from the navigator's own row, cast to
                // int.
                if (this.m_dataNavigator.CurrentCompoundRow != null)
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow massRow = null;
                    try
                    {
                        massRow = this.m_currentDataSet.GetCompoundRow(this.m_currentBatchID, this.m_currentSampleID, this.m_currentCompundID);
                    }
                    catch
                    {
                        massRow = null;
                    }
                    plot.Mass = (int) ((massRow != null) ? massRow.MZ : this.m_dataNavigator.CurrentCompoundRow.MZ);
                }
                // The entry carries the tune step, so after m_tuneStep changes this method must
                // run again, as the TuneStep property does.
                plot.TuneStep = this.m_tuneStep;
                // Slot 0 of m_dataFileList is kept for the current file; other entries are added
                // files, which are kept.
                if (this.m_dataFileList.Count == 0)
                {
                    this.m_dataFileList.Add(plot);
                }
                else
                {
                    this.m_dataFileList.RemoveAt(0);
                    this.m_dataFileList.Insert(0, plot);
                }
            }
            else if (this.m_currentDataSetType == DataSetType.IntegStdDataSet)
            {
                // Sample row (0, -1) is where the integration standard data set keeps its single
                // data file.
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow integStdSampleRow = this.m_currentDataSet.GetSampleRow(0, -1);
                // A missing sample row, file name or path stops here.
                if ((integStdSampleRow == null) || integStdSampleRow.IsDataFileNameNull() || integStdSampleRow.IsDataPathNameNull())
                {
                    return;
                }
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow compoundRow = null;
                try
                {
                    // A failed lookup is traced and treated as no compound.
                    compoundRow = this.m_currentDataSet.GetCompoundRow(this.m_currentBatchID, this.m_currentSampleID, this.m_currentCompundID);
                }
                catch
                {
                    Trace.WriteLineIf(ts.TraceError, "SetCurrentDataFile", CatError);
                    compoundRow = null;
                }
                if (compoundRow == null)
                {
                    return;
                }
                // This entry's tune step is not set here.
                int mass = (int) compoundRow.MZ;
                string dataFileFullPath = integStdSampleRow.DataPathName + @"\" + integStdSampleRow.DataFileName;
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot plot = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot {
                    DataFullPathName = dataFileFullPath,
                    Mass = mass,
                    PlotColor = Color.Black,
                    TargetCompound = true
                };
                if (this.m_dataFileList.Count == 0)
                {
                    this.m_dataFileList.Add(plot);
                }
                else
                {
                    this.m_dataFileList.RemoveAt(0);
                    this.m_dataFileList.Insert(0, plot);
                }
            }
            else if (this.m_currentDataSetType == DataSetType.MethodDataSet)
            {
                // In the method data set the file comes from the integration-standard data set,
                // while the compound and its mass come from the method data set.
                MethodSetupSession instance = MethodSetupSession.GetInstance(this.m_dataNavigator.PresentationState.Context);
                // Without an integration-standard data set there is no file to show.
                if (instance.IntegStdDataSet == null)
                {
                    return;
                }
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow sampleRow = instance.IntegStdDataSet.GetSampleRow(0, -1);
                if ((sampleRow == null) || sampleRow.IsDataFileNameNull() || sampleRow.IsDataPathNameNull())
                {
                    return;
                }
                Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow targetCompoundRow = null;
                try
                {
                    targetCompoundRow = this.m_currentDataSet.GetCompoundRow(this.m_currentBatchID, this.m_currentSampleID, this.m_currentCompundID);
                }
                catch
                {
                    Trace.WriteLineIf(ts.TraceError, "SetCurrentDataFile", CatError);
                    targetCompoundRow = null;
                }
                if (targetCompoundRow == null)
                {
                    return;
                }
                int mass = (int) targetCompoundRow.MZ;
                string dataFileFullPath = sampleRow.DataPathName + @"\" + sampleRow.DataFileName;
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot plot = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.DataNecessaryToPlot {
                    DataFullPathName = dataFileFullPath,
                    Mass = mass,
                    PlotColor = Color.Black,
                    TargetCompound = true
                };
                if (this.m_dataFileList.Count == 0)
                {
                    this.m_dataFileList.Add(plot);
                }
                else
                {
                    this.m_dataFileList.RemoveAt(0);
                    this.m_dataFileList.Insert(0, plot);
                }
            }
            // Both dialogs refresh their file lists from the new slot 0.
            if (this.m_changeSpectrumForm != null)
            {
                this.m_changeSpectrumForm.UpdateFileListOfChemSpec();
            }
            if (this.m_changeChartForm != null)
            {
                this.m_changeChartForm.UpdateFileListOfChemSpec();
            }
        }

        /// <summary>
        /// True only when exactly one compound row matches the current ids; none or several give
        /// false.
        /// </summary>
        private bool ValidateCurrentBatchSampleCompundID()
        {
            string filterExpression = string.Format("{0}={1} AND {2}={3} AND {4}={5}", new object[] { Schema.Batch.BatchID, this.m_currentBatchID, Schema.Batch.SampleID, this.m_currentSampleID, Schema.TargetCompound.CompoundID, this.m_currentCompundID });
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] rows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[]) this.m_currentDataSet.TargetCompound.Select(filterExpression);
            return (rows.Length == 1);
        }

        /// <summary>
        /// Switches off, through the properties, each of the four exclusive mouse modes that is on.
        /// Turning a mode off does not call back here, so there is no loop.
        /// </summary>
        private void ClearEventManupulator()
        {
            if (this.m_manualIntegrationMode)
            {
                this.ManualIntegrateMode = false;
            }
            if (this.m_annotationMode)
            {
                this.AnnotationMode = false;
            }
            if (this.m_elementTemplateMode)
            {
                this.ElementTemplateMode = false;
            }
            if (this.m_countDisplayMode)
            {
                this.CountDisplayMode = false;
            }
        }

        /// <summary>
        /// Returns true as soon as any batch row's data file name equals the name derived from any
        /// of the import files; rows without a file name are skipped.
        /// </summary>
        private bool CheckExistingDataFile(string[] files)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - CheckExistingDataFile", CatEnter);
            bool found = false;
            // Select with no filter returns every batch row.
            Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[] rows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow[]) this.m_currentDataSet.Batch.Select();
            foreach (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.BatchRow row in rows)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (!row.IsDataFileNameNull())
                    {
                        string dataFileName;
                        if (this.m_dataNavigator.PresentationState.IsAcquisition)
                        {
                            // During acquisition the file name with its extension is compared, for
                            // example "S1.D" from a path ending in that name.
                            dataFileName = Path.GetFileName(files[i]);
                        }
                        else
                        {
                            // Splits on the backslash and on the platform's separator character.
                            char[] separator = new char[] { '\\', Path.DirectorySeparatorChar };
                            string[] pathParts = files[i].Split(separator);
                            // Base name without extension, for example S1 from S1.csv.
                            string path = Path.GetFileNameWithoutExtension(files[i]);
                            // Outside acquisition, the name kept in the batch comes from the file
                            // name plus its parent folder without ".B", ending in ".D". For
                            // example, "X:\Run.B\S1.csv" gives "S1_Run.D". A parent that is the
                            // drive root adds nothing after the "_".
                            string parentFolder = pathParts[pathParts.Length - 2];
                            if (parentFolder.EndsWith(".B"))
                            {
                                parentFolder = parentFolder.Substring(0, parentFolder.Length - 2);
                            }
                            // A root such as X:\ loses its trailing backslash and becomes X:.
                            string pathRoot = Path.GetPathRoot(files[i]);
                            if (pathRoot.EndsWith(@"\"))
                            {
                                pathRoot = pathRoot.Substring(0, pathRoot.Length - 1);
                            }
                            if (parentFolder.StartsWith(pathRoot))
                            {
                                parentFolder = "";
                            }
                            dataFileName = path + "_" + parentFolder + ".D";
                        }
                        // Plain string equality, so the match is case-sensitive.
                        if (row.DataFileName == dataFileName)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                // The outer loop stops as well once a match is found.
                if (found)
                {
                    break;
                }
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - CheckExistingDataFile", CatEnter);
            return found;
        }

        /// <summary>
        /// Changes only the analysis mode and redraws; pane settings are not reset.
        /// </summary>
        internal void SetModeToSpectrum()
        {
            this.m_analysisMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum;
            this.updatePane();
        }

        internal void SetModeToChromatogram()
        {
            this.m_analysisMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram;
            this.updatePane();
        }

        /// <summary>
        /// Sets a three-row layout without drawing anything.
        /// </summary>
        internal void SetModeTo3Spectrum()
        {
            this.m_plot.Panes.Clear();
            this.m_plot.Panes.ColumnCount = 1;
            this.m_plot.Panes.RowCount = 3;
            this.m_plot.NumColumnsPerPage = 1;
            this.m_plot.NumRowsPerPage = 3;
        }

        /// <summary>
        /// Shows the active pane's X major tick interval in a message box.
        /// </summary>
        internal void AxisXMajorTickness()
        {
            MessageBox.Show(this.m_plot.ActivePane.AxisX.MajorTickInterval.ToString());
        }

        /// <summary>
        /// Builds a batch report for the navigator's batch and batch id into a fixed output folder
        /// with a single full-quant template path.
        /// </summary>
        internal void TryCreateReport()
        {
            SequenceReportManager manager = new SequenceReportManager();
            string batchDirectory = this.m_dataNavigator.PresentationState.BatchDirectory;
            string batchFileName = this.m_dataNavigator.PresentationState.BatchFileName;
            string outputDirectory = @"C:\ReportTest";
            Dictionary<ReportTemplateXmlItems, string> reportTemplatePathList = new Dictionary<ReportTemplateXmlItems, string> {
                { 
                    ReportTemplateXmlItems.FQReportTemplate,
                    @"C:\ICPDA\Report Templates\2007\ICPReport_A4_FQ_Detailed2.xlt"
                }
            };
            AppCommandContext context = this.m_dataNavigator.PresentationState.Context;
            short batchId = this.m_dataNavigator.BatchId;
            manager.CreateBatchReport(context, batchDirectory, batchFileName, outputDirectory, reportTemplatePathList, batchId);
        }

        /// <summary>
        /// Opens the report dialog for the current batch with full-quant and semi-quant template
        /// paths; the sample id list holds the navigator's sample id followed by the literal 3.
        /// </summary>
        internal void ShowGenerateReportDialogue()
        {
            Dictionary<ReportTemplateXmlItems, string> templateFiles = new Dictionary<ReportTemplateXmlItems, string> {
                { 
                    ReportTemplateXmlItems.FQReportTemplate,
                    @"C:\ICPDA\Report Templates\Full Quant\ICPReport_A4_FQ_Detailed2.xlt"
                }
            };
            templateFiles.Add(ReportTemplateXmlItems.SQReportTemplate, @"C:\ICPDA\Report Templates\Semi Quant\ICPReport_A4_FQ_Detailed3.xlt");
            List<short> list = new List<short> {
                this.m_dataNavigator.SampleId,
                3
            };
            using (GenerateReportDialog dialog = new GenerateReportDialog())
            {
                dialog.BatchFolder = this.m_dataNavigator.PresentationState.BatchDirectory;
                dialog.BatchFile = this.m_dataNavigator.PresentationState.BatchFileName;
                dialog.SampleIDs = list.ToArray();
                // The dialog derives its default report folder from the batch folder and file.
                dialog.ReportFolder = GenerateReportDialog.GenerateDefaultOutputDirectory(dialog.BatchFolder, dialog.BatchFile);
                dialog.TemplateFiles = templateFiles;
                dialog.AppCmdContext = this.m_dataNavigator.PresentationState.Context;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Gives callers the inner plot control.
        /// </summary>
        public Agilent.MassMelvavelmetry.GUI.Plot.PlotControl PlotControl
        {
            get
            {
                return this.m_plot;
            }
        }

        /// <summary>
        /// Turns the target chromatogram on or off, redraws and selects the lower pane.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowChromatogram
        {
            get
            {
                return this.m_targetSelected;
            }
            set
            {
                this.m_targetSelected = value;
                this.updatePane();
                // The lower pane is selected after the redraw, which has selected pane 0,0.
                this.m_plot.Panes[1, 0].Selected = true;
            }
        }

        /// <summary>
        /// Stores the ISTD choice and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowIstd
        {
            get
            {
                return this.m_istdSelected;
            }
            set
            {
                this.m_istdSelected = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Stores the spectrum choice and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSpectrum
        {
            get
            {
                return this.m_spectrumSelected;
            }
            set
            {
                this.m_spectrumSelected = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Turns qualifiers on or off; with ShowChromatogram this picks a target, qualifier or
        /// combined lower pane.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowQualifiers
        {
            get
            {
                return this.m_qualifierSelected;
            }
            set
            {
                this.m_qualifierSelected = value;
                this.updatePane();
                this.m_plot.Panes[1, 0].Selected = true;
            }
        }

        /// <summary>
        /// Chooses TIC or full-range EIC for the upper chromatogram pane, then selects that pane.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowTic
        {
            get
            {
                return this.m_ticSelected;
            }
            set
            {
                // Redrawing resets the Y scale, so the log setting is saved and applied again
                // afterwards.
                bool isLogScaleY = this.IsLogScaleY;
                this.m_ticSelected = value;
                this.updatePane();
                this.m_plot.Panes[0, 0].Selected = true;
                this.IsLogScaleY = isLogScaleY;
            }
        }

        /// <summary>
        /// Always reads false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowDataListPane
        {
            get
            {
                return false;
            }
            set
            {
                // This setter is used as a trigger for the spectrum dialog; the value given is
                // ignored.
                this.m_changeSpectrumForm.ShowDialog();
                if (this.m_changeSpectrumForm.DialogResult == DialogResult.OK)
                {
                    this.updatePane();
                }
            }
        }

        /// <summary>
        /// True while the plot has a selected pane.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCopy
        {
            get
            {
                return (this.m_plot.GetSelectedPane() != null);
            }
        }

        /// <summary>
        /// Puts an image of the selected pane on the clipboard; without a selection nothing
        /// happens.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void Copy()
        {
            Agilent.MassMelvavelmetry.GUI.Plot.Pane selectedPane = this.m_plot.GetSelectedPane();
            if (selectedPane != null)
            {
                PaneDataObject.PutPaneImageOnClipboard(selectedPane);
            }
        }

        /// <summary>
        /// Opens page setup for this control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void PageSetup()
        {
            PrintUtils.PageSetup(this);
        }

        /// <summary>
        /// Prints the plot, showing the print dialog when displayDialog is true.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void Print(bool displayDialog)
        {
            PrintUtils.PrintPlot(displayDialog, this.m_plot);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void PrintPreview()
        {
            PrintUtils.PrintPreviewPlot(this.m_plot);
        }

        /// <summary>
        /// Keeps the plot's overlay flag in step with this one.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OverlaidMode
        {
            get
            {
                return this.m_overlaiedMode;
            }
            set
            {
                this.m_overlaiedMode = value;
                this.m_plot.OverlaidMode = value;
                if (value)
                {
                    // Turning overlay on goes through SpectrumEnvelope, which redraws; turning it
                    // off redraws directly.
                    this.SpectrumEnvelope = true;
                }
                else
                {
                    this.updatePane();
                }
            }
        }

        /// <summary>
        /// Saved pane settings are dropped first, because pane ids name different panes in the two
        /// layouts: id 1000 is the 0 to 100 top row in three-row mode but the first 0 to 260 pane
        /// otherwise.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Spectrum3RowMode
        {
            get
            {
                return this.m_spectrum3RowMode;
            }
            set
            {
                this.m_spectrum3RowMode = value;
                this.m_plot.ClearPaneDictionaryExceptStabilityPane();
                this.updatePane();
            }
        }

        /// <summary>
        /// Setting a tune step rebuilds slot 0 so the entry carries it, refreshes the dialog's file
        /// list and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TuneStep
        {
            get
            {
                return this.m_tuneStep;
            }
            set
            {
                this.m_tuneStep = value;
                this.SetCurrentDataFile();
                this.m_changeSpectrumForm.UpdateFileListOfChemSpec();
                this.updatePane();
            }
        }

        /// <summary>
        /// True while any subtraction folder is chosen. Setting true asks for sample folders and
        /// replaces the list; setting false empties it; both redraw once done.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ExecuteSubtraction
        {
            get
            {
                return (this.m_subtractiveDataFileList.Count > 0);
            }
            set
            {
                if (value)
                {
                    this.m_subtractiveDataFileList.Clear();
                    // Demands unmanaged-code permission before the native folder dialog; the
                    // demand throws a SecurityException when that permission is not granted.
                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    permission.Demand();
                    // The dialog starts in the batch folder when that folder exists.
                    string path = Path.GetFullPath(this.m_dataNavigator.PresentationState.BatchDirectory);
                    string directories = null;
                    using (SampleDirectoriesDialog dialog = new SampleDirectoriesDialog())
                    {
                        dialog.HelpFile = UiUtilities.HelpFile;
                        dialog.HelpTopicId = HelpIds.HIDD_COMMON_FILE_SELECT;
                        dialog.AllowMultiSelect = false;
                        dialog.DirectoryMustExist = true;
                        dialog.Title = ResICPChromSpec.SelectSubtractSpecrumTitle;
                        dialog.InitialDir = Directory.Exists(path) ? path : null;
                        // Cancelling returns with the list already emptied and no redraw.
                        if (!dialog.ShowDialog(this))
                        {
                            return;
                        }
                        directories = dialog.Directories;
                    }
                    if (directories != null)
                    {
                        // The dialog returns the chosen folders joined by ';'.
                        char[] separator = new char[] { ';' };
                        string[] sampleFolders = directories.Split(separator);
                        foreach (string sampleFolder in sampleFolders)
                        {
                            // A sample folder without an AcqData subfolder is translated in place
                            // before it can be subtracted.
                            string acqDataFolder = Path.Combine(sampleFolder, "AcqData");
                            if (!Directory.Exists(acqDataFolder))
                            {
                                this.m_translator.DoTranslation(sampleFolder, sampleFolder);
                            }
                            this.m_subtractiveDataFileList.Add(sampleFolder);
                        }
                        this.updatePane();
                    }
                }
                else
                {
                    this.m_subtractiveDataFileList.Clear();
                    this.updatePane();
                }
            }
        }

        /// <summary>
        /// Returns a copy of the subtraction folders as an array.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] SubstractedDataFile
        {
            get
            {
                return this.m_subtractiveDataFileList.ToArray();
            }
        }

        /// <summary>
        /// The envelope choice is passed to every spectrum; setting it redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SpectrumEnvelope
        {
            get
            {
                return this.m_spctrumEnvelope;
            }
            set
            {
                this.m_spctrumEnvelope = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Turns plot autoscale off before the redraw.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSpectrumInCount
        {
            get
            {
                return this.m_showSpectrumInCount;
            }
            set
            {
                this.m_showSpectrumInCount = value;
                this.m_plot.SetAutoscaleToFalse();
                this.updatePane();
            }
        }

        /// <summary>
        /// Stores the flag and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsElementTemplateAdditionMode
        {
            get
            {
                return this.m_isElementTemplateAdditionMode;
            }
            set
            {
                this.m_isElementTemplateAdditionMode = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Reads and sets only the active pane's X axis; reads false, and setting changes nothing,
        /// when the plot, pane or axis is missing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLogScaleX
        {
            get
            {
                return ((((this.m_plot != null) && (this.m_plot.ActivePane != null)) && (this.m_plot.ActivePane.AxisX != null)) && this.m_plot.ActivePane.AxisX.IsLogScale);
            }
            set
            {
                if (((this.m_plot != null) && (this.m_plot.ActivePane != null)) && (this.m_plot.ActivePane.AxisX != null))
                {
                    this.m_plot.ActivePane.AxisX.IsLogScale = value;
                }
            }
        }

        /// <summary>
        /// The getter returns the stored flag, not the state of any axis.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLogScaleY
        {
            get
            {
                return this.m_logScaleY;
            }
            set
            {
                if ((this.m_plot != null) && (this.m_plot.Panes != null))
                {
                    // The redraw must come before m_logScaleY is set, because navigation handlers
                    // and the redraw read that flag; SetLogScaleY then applies the scale to the
                    // new panes.
                    this.m_plot.ClearPaneDictionaryExceptStabilityPane();
                    this.updatePane();
                    this.m_logScaleY = value;
                    this.SetLogScaleY(value);
                }
            }
        }

        /// <summary>
        /// Applies log or linear Y to every pane in turn: switches the plot's scale mode, restores
        /// each pane's saved or default range, sets the axis type and tick format, and puts the
        /// pane's scale combo box back in step. The panes are made active one by one, so the last
        /// one visited stays active.
        /// </summary>
        internal void SetLogScaleY(bool value)
        {
            if ((this.m_plot != null) && (this.m_plot.Panes != null))
            {
                if (value)
                {
                    // The plot-wide scale mode is switched before any pane is touched.
                    this.m_plot.SetLogModeScales();
                }
                else
                {
                    this.m_plot.SetNomarlModeScales();
                }
                // The loop stops at the first pane without axes, plot data or stored properties;
                // panes after it are left unchanged.
                foreach (Agilent.MassMelvavelmetry.GUI.Plot.Pane pane in this.m_plot.Panes)
                {
                    this.m_plot.ActivePane = pane;
                    if (this.m_plot.ActivePane == null)
                    {
                        break;
                    }
                    if (this.m_plot.ActivePane.AxisY == null)
                    {
                        break;
                    }
                    if (this.m_plot.ActivePane.AxisX == null)
                    {
                        break;
                    }
                    PlotData plotData = (PlotData) this.m_plot.ActivePane.PlotData;
                    if (plotData == null)
                    {
                        break;
                    }
                    // Saved settings are found by the pane id stored in the pane's plot data.
                    int paneID = plotData.PaneID;
                    PaneProperties paneProperties = this.m_plot.GetPaneProperties(paneID);
                    if (paneProperties == null)
                    {
                        break;
                    }
                    if (value)
                    {
                        // A log axis cannot start at zero or below, so the minimum is raised to 1.
                        if (paneProperties.m_MinY <= 0.0)
                        {
                            paneProperties.m_MinY = 1.0;
                        }
                        if (paneProperties.m_MinYdefault <= 0.0)
                        {
                            paneProperties.m_MinYdefault = 1.0;
                        }
                    }
                    // Autoscaled panes take the default ranges and others the saved ones; with log
                    // on, a saved minimum of 0 has already been raised to 1 above.
                    if (paneProperties.m_AutoScale)
                    {
                        this.m_plot.ActivePane.AxisY.MinValue = paneProperties.m_MinYdefault;
                        this.m_plot.ActivePane.AxisY.MaxValue = paneProperties.m_MaxYdefault;
                        this.m_plot.ActivePane.AxisX.MinValue = paneProperties.m_MinXdefault;
                        this.m_plot.ActivePane.AxisX.MaxValue = paneProperties.m_MaxXdefault;
                    }
                    else
                    {
                        this.m_plot.ActivePane.AxisY.MinValue = paneProperties.m_MinY;
                        this.m_plot.ActivePane.AxisY.MaxValue = paneProperties.m_MaxY;
                        this.m_plot.ActivePane.AxisX.MinValue = paneProperties.m_MinX;
                        this.m_plot.ActivePane.AxisX.MaxValue = paneProperties.m_MaxX;
                    }
                    // Both the saved settings and the axis record the log state.
                    paneProperties.m_isLogY = value;
                    this.m_plot.ActivePane.AxisY.IsLogScale = value;
                    if (value)
                    {
                        // Log axes use the default tick format; linear axes use the named exponent
                        // format.
                        this.m_plot.ActivePane.AxisY.TickLabelFormat = "";
                    }
                    else
                    {
                        this.m_plot.ActivePane.AxisY.TickLabelFormat = "SeparateExponentFormat";
                    }
                    // Tick labels are respaced for the new scale.
                    this.m_plot.AdjustTickLabelInterval(this.m_plot.ActivePane);
                    // Each pane's combo box is found by its row and column.
                    ComboBox comboBox = this.m_plot.ComboBoxes.GetComboBox(pane.Row, pane.Column);
                    // Combo index 0 stands for autoscale.
                    if (paneProperties.m_AutoScale)
                    {
                        comboBox.SelectedIndex = 0;
                        paneProperties.m_comboboxIndex = 0;
                    }
                    else if (comboBox.Items.Count > paneProperties.m_comboboxIndex)
                    {
                        comboBox.SelectedIndex = paneProperties.m_comboboxIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the flag and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FullRangeMode
        {
            get
            {
                return this.m_fullRangeMode;
            }
            set
            {
                this.m_fullRangeMode = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Clearing the flag also clears the retention time; setting it keeps the time chosen last.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSpectrumAtRT
        {
            get
            {
                return this.m_showSpectrumAtRT;
            }
            set
            {
                if (!value)
                {
                    this.m_plot.RtForSpectrum = double.NaN;
                }
                this.m_showSpectrumAtRT = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Stores the flag and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsResultReviewMode
        {
            get
            {
                return this.m_IsResultReviewMode;
            }
            set
            {
                this.m_IsResultReviewMode = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// One of the four exclusive modes: turning it on switches the others off first, and the
        /// plot is told only when the value actually changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CountDisplayMode
        {
            get
            {
                return this.m_countDisplayMode;
            }
            set
            {
                if (this.m_countDisplayMode != value)
                {
                    if (value)
                    {
                        this.ClearEventManupulator();
                    }
                    this.m_countDisplayMode = value;
                    this.m_plot.SetCountDisplayMode(value);
                }
            }
        }

        /// <summary>
        /// Same exclusive pattern as CountDisplayMode, for manual integration.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ManualIntegrateMode
        {
            get
            {
                return this.m_manualIntegrationMode;
            }
            set
            {
                if (this.m_manualIntegrationMode != value)
                {
                    if (value)
                    {
                        this.ClearEventManupulator();
                    }
                    this.m_manualIntegrationMode = value;
                    this.m_plot.SetManualIntegrationMode(value);
                }
            }
        }

        /// <summary>
        /// Same exclusive pattern, for annotation.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AnnotationMode
        {
            get
            {
                return this.m_annotationMode;
            }
            set
            {
                if (this.m_annotationMode != value)
                {
                    if (value)
                    {
                        this.ClearEventManupulator();
                    }
                    this.m_annotationMode = value;
                    this.m_plot.SetAnnotationMode(value);
                }
            }
        }

        /// <summary>
        /// Same exclusive pattern, for element templates.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ElementTemplateMode
        {
            get
            {
                return this.m_elementTemplateMode;
            }
            set
            {
                if (this.m_elementTemplateMode != value)
                {
                    if (value)
                    {
                        this.ClearEventManupulator();
                    }
                    this.m_elementTemplateMode = value;
                    this.m_plot.SetElementTemplateMode(value);
                }
            }
        }

        /// <summary>
        /// Stores the flag and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowBaselines
        {
            get
            {
                return this.m_showBaselines;
            }
            set
            {
                this.m_showBaselines = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Stores the flag and redraws.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FillPeaks
        {
            get
            {
                return this.m_fillPeaks;
            }
            set
            {
                this.m_fillPeaks = value;
                this.updatePane();
            }
        }

        /// <summary>
        /// Clears manual integration of the lower pane's compound by running a command, then
        /// redraws. Spectrum mode, fewer than two rows, or a lower pane with no plot data do
        /// nothing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ClearManualIntegration()
        {
            if (this.m_analysisMode != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
            {
                if (this.m_plot.Panes.RowCount >= 2)
                {
                    Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = this.m_plot.Panes[1, 0];
                    if (pane != null)
                    {
                        PlotData data = (PlotData) pane.PlotData;
                        if (data != null)
                        {
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType paneType = data.PaneType;
                            PresentationState presentationState = this.m_dataNavigator.PresentationState;
                            short batchId = this.m_currentBatchID;
                            short sampleId = this.m_currentSampleID;
                            // -1 is replaced by the switch for every pane type that goes on.
                            short compoundID = -1;
                            // Only the lower pane, row 1, is cleared. ISTD panes clear the
                            // compound's internal standard instead, and combined panes are refused
                            // with a message.
                            switch (paneType)
                            {
                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.FullTimeRangeEIC:
                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Target:
                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Qualifier:
                                    compoundID = this.m_currentCompundID;
                                    break;

                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTD:
                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTDQualifier:
                                {
                                    // The ISTD id comes from the current compound's row; a
                                    // compound without one clears nothing.
                                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow row = this.m_currentDataSet.GetCompoundRow(this.m_currentBatchID, this.m_currentSampleID, this.m_currentCompundID);
                                    if (!row.IsISTDCompoundIDNull())
                                    {
                                        compoundID = row.ISTDCompoundID;
                                        break;
                                    }
                                    return;
                                }
                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.TargetAndQualifier:
                                case Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.IstdAndQualifier:
                                    MessageBox.Show(ResICPChromSpec.ClearManualIntegMessage01);
                                    return;

                                default:
                                    return;
                            }
                            IcpAppCommandBase command = null;
                            // The command depends on mode and pane. In chromatogram mode target
                            // and ISTD panes get the plain command, qualifier panes the variant
                            // with an extra 0, and a full-range EIC pane gets none; time-chart
                            // mode uses the time-chart command for every allowed pane. The redraw
                            // runs either way.
                            if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram)
                            {
                                if ((paneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Target) || (paneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTD))
                                {
                                    command = new CmdIcpClearManualIntegration(presentationState.Context, batchId, sampleId, compoundID);
                                }
                                else if ((paneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Qualifier) || (paneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTDQualifier))
                                {
                                    command = new CmdIcpClearManualIntegration(presentationState.Context, batchId, sampleId, compoundID, 0);
                                }
                            }
                            else if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart)
                            {
                                command = new CmdClearTimechartManualIntegration(presentationState.Context, batchId, sampleId, compoundID);
                            }
                            if (command != null)
                            {
                                this.m_dataNavigator.PresentationState.ExecuteCommand(command);
                            }
                            this.updatePane();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Manual integration is offered in chromatogram and time-chart modes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanManualIntegrate
        {
            get
            {
                return (this.m_analysisMode != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum);
            }
        }

        /// <summary>
        /// True only when no command runs, manual integration is on, the mode is not spectrum, and
        /// the lower pane's compound has at least one manually integrated peak of the pane's kind.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanClearManualIntegration
        {
            get
            {
                if (this.m_dataNavigator.PresentationState.Context.IsCommandRunning)
                {
                    return false;
                }
                if (!this.ManualIntegrateMode)
                {
                    return false;
                }
                if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
                {
                    return false;
                }
                if (this.m_plot.Panes.RowCount < 2)
                {
                    return false;
                }
                Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = this.m_plot.Panes[1, 0];
                if (pane == null)
                {
                    return false;
                }
                PlotData data = (PlotData) pane.PlotData;
                if (pane == null)
                {
                    return false;
                }
                if (data == null)
                {
                    return false;
                }
                short batchID = this.m_currentBatchID;
                short sampleID = this.m_currentSampleID;
                short compoundID = -1;
                // Target, qualifier and full-range EIC panes use the current compound; ISTD panes
                // use its internal standard, and a compound without one gives false.
                if (((data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Target) || (data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Qualifier)) || (data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.FullTimeRangeEIC))
                {
                    compoundID = this.m_currentCompundID;
                }
                else if ((data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTD) || (data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTDQualifier))
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow row = this.m_currentDataSet.GetCompoundRow(this.m_currentBatchID, this.m_currentSampleID, this.m_currentCompundID);
                    if (!row.IsISTDCompoundIDNull())
                    {
                        compoundID = row.ISTDCompoundID;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                // Target, ISTD and full-range EIC panes count manually integrated rows in the peak
                // table.
                if (((data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Target) || (data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTD)) || (data.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.FullTimeRangeEIC))
                {
                    // Filters on batch, sample, compound and a manually integrated value of True;
                    // the sort does not change the count.
                    string filterExpression = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}", new object[] { Schema.Batch.BatchID, batchID, Schema.Batch.SampleID, sampleID, Schema.TargetCompound.CompoundID, compoundID, Schema.Peak.ManuallyIntegrated, bool.TrueString });
                    string sort = string.Format("{0} ASC", Schema.Peak.RetentionTime);
                    try
                    {
                        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[] manualPeakRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow[]) this.m_currentDataSet.Peak.Select(filterExpression, sort);
                        return (manualPeakRows.Length > 0);
                    }
                    catch (IndexOutOfRangeException)
                    {
                        return false;
                    }
                }
                // Qualifier panes count the rows in the peak qualifier table instead; any other
                // type gives false.
                if ((data.PaneType != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.Qualifier) && (data.PaneType != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTDQualifier))
                {
                    return false;
                }
                string qualifierFilter = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}", new object[] { Schema.Batch.BatchID, batchID, Schema.Batch.SampleID, sampleID, Schema.TargetCompound.CompoundID, compoundID, Schema.Peak.ManuallyIntegrated, bool.TrueString });
                string qualifierSort = string.Format("{0} ASC", Schema.Peak.RetentionTime);
                try
                {
                    Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[] qualifierRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.PeakQualifierRow[]) this.m_currentDataSet.PeakQualifier.Select(qualifierFilter, qualifierSort);
                    return (qualifierRows.Length > 0);
                }
                catch (IndexOutOfRangeException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// True with two or more files in the list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMultipleSamples
        {
            get
            {
                return (this.m_dataFileList.Count >= 2);
            }
        }

        /// <summary>
        /// Same test as IsMultipleSamples.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMultipleCharts
        {
            get
            {
                return (this.m_dataFileList.Count >= 2);
            }
        }

        /// <summary>
        /// Reads the multi-tune radio button on the change-spectrum dialog.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsMultiTunes
        {
            get
            {
                return this.m_changeSpectrumForm.m_rbMultiTune.Checked;
            }
        }

        /// <summary>
        /// Switching pane mode runs a fixed sequence: clear spectrum-at-RT, tell the navigator,
        /// pick the matching setting form, leave exclusive modes, set mouse handling, rebuild
        /// layout and settings, put back the qualifier choice and redraw. The setting form must be
        /// picked before initializePaneSettings copies from it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode PaneMode
        {
            get
            {
                return this.m_paneMode;
            }
            set
            {
                // Switching the pane layout resets selections, so the qualifier choice is kept and
                // put back.
                bool qualifierSelected = this.m_qualifierSelected;
                this.m_paneMode = value;
                this.m_plot.RtForSpectrum = double.NaN;
                this.m_showSpectrumAtRT = false;
                // Leaving spectrum-at-RT is part of every pane-mode switch.
                this.m_dataNavigator.InformChromSpecPaneModeChange();
                this.switchStablityGraphSettingForm();
                this.ClearEventManupulator();
                this.m_plot.ChangeEventManipulator(this.m_paneMode);
                this.initializePlotPaneLayout();
                this.initializePaneSettings();
                this.m_qualifierSelected = qualifierSelected;
                this.updatePane();
            }
        }

        /// <summary>
        /// Both stability modes report Stability. ChromSpec reports TRA for chromatogram or time
        /// chart unless a spectrum at a retention time is shown, and Spectrum otherwise.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ChromSpecDisplayedGraph DisplayedGraph
        {
            get
            {
                if ((this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability) || (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity))
                {
                    return ChromSpecDisplayedGraph.Stability;
                }
                if (this.m_paneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec)
                {
                    if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
                    {
                        return ChromSpecDisplayedGraph.Spectrum;
                    }
                    if (((this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram) || (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Timechart)) && !this.m_showSpectrumAtRT)
                    {
                        return ChromSpecDisplayedGraph.TRA;
                    }
                    // A spectrum at a retention time counts as a spectrum.
                    return ChromSpecDisplayedGraph.Spectrum;
                }
                // Any other pane mode is reported as Stability.
                return ChromSpecDisplayedGraph.Stability;
            }
        }

        /// <summary>
        /// Stores the flag without redrawing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FollowPeakShape
        {
            get
            {
                return this.m_followPeakShape;
            }
            set
            {
                this.m_followPeakShape = value;
            }
        }

        /// <summary>
        /// Equals ManualIntegrateMode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanFollowPeakShape
        {
            get
            {
                return (this.ManualIntegrateMode | false);
            }
        }

        /// <summary>
        /// Retention time of the spectrum shown, or NaN when none is chosen.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double SpectrumRetentionTime
        {
            get
            {
                return this.m_plot.RtForSpectrum;
            }
        }

        /// <summary>
        /// Adds the element read from the element-info process to the templates and draws it on
        /// every spectrum pane. It needs a chosen pane and a running info process, which is closed
        /// after reading. A base mass already shown, missing from the pane's spectrum, with zero
        /// intensity, or not among the first ten masses is refused with a message.
        /// </summary>
        public void addElemntTemplate()
        {
            string name;
            int[] masses;
            float[] abundances;
            int baseMass;
            int baseMassIndex = -1;
            double baseMassIntensity = 0.0;
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ElementTemplateData data = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ElementTemplateData();
            if (this.m_paneForElementTemplate != null)
            {
                if (this.m_elementTemplate != null)
                {
                    if (this.m_elementTemplate.ProcessForIcpInfo != null)
                    {
                        // Reads the name, isotope masses, abundances and base mass from the info
                        // process.
                        this.m_elementTemplate.GetElementInformation(out name, out masses, out abundances, out baseMass);
                        this.m_elementTemplate.CloseICPINFOEXE();
                        // An element with no masses is dropped without a message.
                        if ((masses != null) && (masses.Length != 0))
                        {
                            bool baseMassShown = false;
                            foreach (KeyValuePair<string, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ElementTemplateData> pair in this.m_elementTemplate.ElementDataDictionary)
                            {
                                // Any existing template with the same base mass blocks the
                                // addition.
                                if (pair.Value.BaseMass == baseMass)
                                {
                                    baseMassShown = true;
                                }
                            }
                            if (baseMassShown)
                            {
                                UiUtilities.ShowMessage(this, ResICPChromSpec.ElementTemplateBaseMassExist, null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                PlotData plotData = (PlotData) this.m_paneForElementTemplate.PlotData;
                                if (plotData != null)
                                {
                                    // Only the first spectrum of the chosen pane is searched.
                                    Agilent.MassMelvavelmetry.DataAnalysis.ISpectrum spectrum = plotData.ISpectrumList[0];
                                    for (int i = 0; i < spectrum.Count; i++)
                                    {
                                        // The base mass's intensity is read from the first
                                        // spectrum of the chosen pane; a base mass that is missing
                                        // or has zero abundance is refused.
                                        if (spectrum.XYStore.GetX(i) == baseMass)
                                        {
                                            baseMassIntensity = spectrum.XYStore.GetY(i);
                                        }
                                    }
                                    // Ten isotope mass slots are read here; numArray must hold at
                                    // least ten entries.
                                    for (int j = 0; j < 10; j++)
                                    {
                                        if (masses[j] == baseMass)
                                        {
                                            baseMassIndex = j;
                                        }
                                    }
                                    if ((baseMassIndex == -1) || (baseMassIntensity == 0.0))
                                    {
                                        MessageBox.Show(ResICPChromSpec.BaseMassIs0Aboundance);
                                    }
                                    else
                                    {
                                        data.Symbol = name;
                                        data.BaseMass = baseMass;
                                        data.Mass = masses;
                                        data.RelativeAbundance = abundances;
                                        // Each template gets the next color in turn.
                                        data.Color = this.m_selectedColorForElementTamplate.NextColor();
                                        // False means the element is already in the dictionary,
                                        // which shows a message instead.
                                        if (this.m_elementTemplate.AddElementTemplateDataToDictionary(data))
                                        {
                                            foreach (Agilent.MassMelvavelmetry.GUI.Plot.Pane pane in this.m_plot.Panes)
                                            {
                                                PlotData panePlotData = (PlotData) pane.PlotData;
                                                // Only the four spectrum pane types get the
                                                // template.
                                                if ((panePlotData != null) && ((panePlotData.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.ISTDSpectrum) || (panePlotData.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.SpectrumAtSpecifiedRT) || (panePlotData.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.SpectrumModePain) || (panePlotData.PaneType == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneType.TargetSpectrum)))
                                                {
                                                    // The template values are calculated for the pane
                                                    // before it is drawn.
                                                    this.m_plot.CaluculateDataForElementTemplate(pane);
                                                    this.m_plot.DrawElementTemplate(pane);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            UiUtilities.ShowMessage(this, ResICPChromSpec.ElementTemplateAlreadyDiaplayed, null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user remove shown element templates, on the UI thread. Selected keys are
        /// removed only on OK; the redraw runs in every case.
        /// </summary>
        public void DeleteElementTemplate()
        {
            if (this.InvokeRequired)
            {
                DeleteElementTemplateCallBack method = new DeleteElementTemplateCallBack(this.DeleteElementTemplate);
                base.Invoke(method);
            }
            else
            {
                DeleteElementTemplateForm form = new DeleteElementTemplateForm();
                form.m_displayedElement.Items.Clear();
                foreach (KeyValuePair<string, Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ElementTemplateData> pair in this.m_elementTemplate.ElementDataDictionary)
                {
                    form.m_displayedElement.Items.Add(pair.Key);
                }
                // ShowDialog is modal, so the selection is read after the dialog closes.
                form.ShowDialog();
                ListBox.SelectedIndexCollection selectedIndices = form.m_displayedElement.SelectedIndices;
                if ((form.DialogResult == DialogResult.OK) && (selectedIndices.Count != 0))
                {
                    foreach (int index in selectedIndices)
                    {
                        string key = (string) form.m_displayedElement.Items[index];
                        this.m_elementTemplate.ElementDataDictionary.Remove(key);
                    }
                }
                this.updatePane();
            }
        }

        /// <summary>
        /// Goes through the property, so the other exclusive modes switch off first.
        /// </summary>
        public void EnterManualIntegrationMode()
        {
            this.ManualIntegrateMode = true;
        }

        public void ExitManualIntegrationMode()
        {
            this.ManualIntegrateMode = false;
        }

        /// <summary>
        /// The dialog is told whether the editor is active; the redraw runs whatever the result.
        /// </summary>
        public void ShowPeakLabelsDialog()
        {
            this.m_peakLabelsForm.IsInMethodEditor = this.m_methodEditorMode;
            this.m_peakLabelsForm.ShowDialog();
            this.updatePane();
        }

        /// <summary>
        /// Redraws only on OK with a batch open.
        /// </summary>
        public void ShowChangeChartDialogue()
        {
            if ((this.m_changeChartForm != null) && (this.m_dataNavigator != null))
            {
                this.m_changeChartForm.ShowDialog();
                if ((this.m_changeChartForm.DialogResult == DialogResult.OK) && this.m_dataNavigator.PresentationState.HasBatch)
                {
                    this.updatePane();
                }
            }
        }

        /// <summary>
        /// Redraws only on OK with a batch open.
        /// </summary>
        public void ShowChangeSpectrumDialogue()
        {
            if ((this.m_changeSpectrumForm != null) && (this.m_dataNavigator != null))
            {
                this.m_changeSpectrumForm.ShowDialog();
                if ((this.m_changeSpectrumForm.DialogResult == DialogResult.OK) && this.m_dataNavigator.PresentationState.HasBatch)
                {
                    this.updatePane();
                }
            }
        }

        /// <summary>
        /// On OK the new settings are copied in and the graph is redrawn.
        /// </summary>
        public void ShowChangeStabilityGraphDialog()
        {
            if (this.m_sgSettingForm != null)
            {
                this.m_sgSettingForm.ShowDialog();
                if (this.m_sgSettingForm.DialogResult == DialogResult.OK)
                {
                    this.DoSGSelectionChangedTask();
                    this.updatePane();
                }
            }
        }

        /// <summary>
        /// Paints the TIC: the upper pane is TIC with no lower pane, and only pane 0,0 is painted.
        /// The forced pane mode and ids stay in place afterwards.
        /// </summary>
        public void DrawTicTo(PSetDraw pset, Graphics g, Rectangle rect, DataNavigator dataNavigator)
        {
            // The print helpers reuse this control: they force ChromSpec mode and the given ids,
            // redraw, and then paint one pane into the given rectangle.
            this.m_plot.PrintMode = true;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_currentDataSet = pset.QuantDataSet;
            this.m_currentBatchID = pset.BatchId;
            this.m_currentSampleID = pset.SampleId;
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.SetCurrentAnalysisMode();
            this.SetCurrentDataFile();
            this.initializeChromSpecPaneLayout();
            this.initializeChromSpecPaneSettings();
            this.m_ticSelected = true;
            this.m_qualifierSelected = false;
            this.m_targetSelected = false;
            this.updatePane();
            // DrawTo paints pane 0,0 into the graphics at the rectangle's position and size.
            this.m_plot.Panes[0, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// With TIC, target and qualifier all off, the upper pane is the full-range EIC for the
        /// given compound and pane 0,0 is painted.
        /// </summary>
        public void DrawFullRangeEICto(PSetDraw pset, Graphics g, Rectangle rect, DataNavigator dataNavigator)
        {
            this.m_plot.PrintMode = true;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_currentDataSet = pset.QuantDataSet;
            this.m_currentBatchID = pset.BatchId;
            this.m_currentSampleID = pset.SampleId;
            this.m_currentCompundID = pset.CompoundId;
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.SetCurrentAnalysisMode();
            this.SetCurrentDataFile();
            this.initializeChromSpecPaneLayout();
            this.initializeChromSpecPaneSettings();
            this.m_targetSelected = false;
            this.m_ticSelected = false;
            this.m_qualifierSelected = false;
            this.m_istdSelected = false;
            this.m_spectrumSelected = false;
            this.updatePane();
            this.m_plot.Panes[0, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// Target only, so the lower pane 1,0 holds the target peak and is the one painted.
        /// </summary>
        public void DrawTargetPeakChromatogramTo(PSetDraw pset, Graphics g, Rectangle rect, DataNavigator dataNavigator)
        {
            this.m_plot.PrintMode = true;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_currentDataSet = pset.QuantDataSet;
            this.m_currentBatchID = pset.BatchId;
            this.m_currentSampleID = pset.SampleId;
            this.m_currentCompundID = pset.CompoundId;
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.SetCurrentAnalysisMode();
            this.SetCurrentDataFile();
            this.initializeChromSpecPaneLayout();
            this.initializeChromSpecPaneSettings();
            this.m_targetSelected = true;
            this.m_qualifierSelected = false;
            this.m_istdSelected = false;
            this.m_spectrumSelected = false;
            this.updatePane();
            this.m_plot.Panes[1, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// In spectrum mode the whole page of spectrum panes is painted; otherwise only pane 0,0.
        /// </summary>
        public void DrawPeakSpectrumTo(PSetDraw pset, Graphics g, Rectangle rect, DataNavigator dataNavigator)
        {
            this.m_plot.PrintMode = true;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_currentDataSet = pset.QuantDataSet;
            this.m_currentBatchID = pset.BatchId;
            this.m_currentSampleID = pset.SampleId;
            this.m_currentCompundID = pset.CompoundId;
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.SetCurrentAnalysisMode();
            this.initializeChromSpecPaneLayout();
            this.initializeChromSpecPaneSettings();
            // The tune step must be set after the pane settings, which reset it to 0, and before
            // the data file is resolved, which copies it.
            this.m_tuneStep = pset.TuneStep;
            this.SetCurrentDataFile();
            this.m_targetSelected = false;
            this.m_qualifierSelected = false;
            this.m_istdSelected = false;
            this.m_spectrumSelected = true;
            this.updatePane();
            if (this.m_analysisMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Spectrum)
            {
                this.m_plot.DrawPageTo(g, rect);
            }
            else
            {
                this.m_plot.Panes[0, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
            }
        }

        /// <summary>
        /// Target and qualifier together fill the lower pane, which is painted.
        /// </summary>
        public void DrawBothPeakChromatogramTo(PSetDraw pset, Graphics g, Rectangle rect, DataNavigator dataNavigator)
        {
            this.m_plot.PrintMode = true;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_currentDataSet = pset.QuantDataSet;
            this.m_currentBatchID = pset.BatchId;
            this.m_currentSampleID = pset.SampleId;
            this.m_currentCompundID = pset.CompoundId;
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.SetCurrentAnalysisMode();
            this.SetCurrentDataFile();
            this.initializeChromSpecPaneLayout();
            this.initializeChromSpecPaneSettings();
            this.m_targetSelected = true;
            this.m_qualifierSelected = true;
            this.m_istdSelected = false;
            this.m_spectrumSelected = false;
            this.updatePane();
            this.m_plot.Panes[1, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// Qualifier only, drawn in the lower pane and painted from there.
        /// </summary>
        public void DrawPeakQualifiersTo(PSetDraw pset, Graphics g, Rectangle rect, DataNavigator dataNavigator)
        {
            this.m_plot.PrintMode = true;
            this.m_paneMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ChromSpec;
            this.m_currentDataSet = pset.QuantDataSet;
            this.m_currentBatchID = pset.BatchId;
            this.m_currentSampleID = pset.SampleId;
            this.m_currentCompundID = pset.CompoundId;
            this.m_dataNavigator = dataNavigator;
            this.m_plot.SetDataNaigator(dataNavigator);
            this.SetCurrentAnalysisMode();
            this.SetCurrentDataFile();
            this.initializeChromSpecPaneLayout();
            this.initializeChromSpecPaneSettings();
            this.m_targetSelected = false;
            this.m_qualifierSelected = true;
            this.m_istdSelected = false;
            this.m_spectrumSelected = false;
            this.updatePane();
            this.m_plot.Panes[1, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowBaselineCalculationPoints
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowQualifierAnnotations
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NormalizeQualifiers
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowUncertaintyBand
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool CanFitToPeak
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        public bool FitToPeak
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void StoreSettings()
        {
        }

        /// <summary>
        /// Passed straight through to the plot.
        /// </summary>
        public bool AutoScale
        {
            get
            {
                return this.m_plot.AutoScale;
            }
            set
            {
                this.m_plot.AutoScale = value;
            }
        }

        /// <summary>
        /// Autoscales X on every pane.
        /// </summary>
        public void AutoScaleX()
        {
            this.AutoScaleXAllPane();
        }

        /// <summary>
        /// After each autoscale the X tick interval is recomputed for the new range.
        /// </summary>
        private void AutoScaleXAllPane()
        {
            Agilent.MassMelvavelmetry.GUI.Plot.PaneCollection panes = this.m_plot.Panes;
            if (panes != null)
            {
                foreach (Agilent.MassMelvavelmetry.GUI.Plot.Pane pane in panes)
                {
                    if ((pane != null) && (pane.AxisX != null))
                    {
                        pane.AxisX.AutoScale();
                    }
                    // This line runs even when a pane or its X axis is null.
                    pane.AxisX.MajorTickInterval = this.m_plot.CalcurateAxisXMajorTickInterval(pane);
                }
            }
        }

        /// <summary>
        /// Autoscales X on the selected pane only, making it the active pane.
        /// </summary>
        private void AutoScaleXActiePane()
        {
            if (this.m_plot.GetSelectedPane() != null)
            {
                this.m_plot.ActivePane = this.m_plot.GetSelectedPane();
                if ((this.m_plot.ActivePane != null) && (this.m_plot.ActivePane.AxisX != null))
                {
                    this.m_plot.ActivePane.AxisX.AutoScale();
                }
            }
        }

        /// <summary>
        /// Autoscales Y on every pane.
        /// </summary>
        public void AutoScaleY()
        {
            this.AutoScaleYAllPane();
        }

        /// <summary>
        /// Same as the X version, for the Y axis.
        /// </summary>
        private void AutoScaleYAllPane()
        {
            Agilent.MassMelvavelmetry.GUI.Plot.PaneCollection panes = this.m_plot.Panes;
            if (panes != null)
            {
                foreach (Agilent.MassMelvavelmetry.GUI.Plot.Pane pane in panes)
                {
                    if ((pane != null) && (pane.AxisY != null))
                    {
                        pane.AxisY.AutoScale();
                    }
                    pane.AxisY.MajorTickInterval = this.m_plot.CalcurateAxisYMajorTickInterval(pane);
                }
            }
        }

        /// <summary>
        /// Autoscales Y on the selected pane only, making it the active pane.
        /// </summary>
        private void AutoScaleYActivePane()
        {
            if (this.m_plot.GetSelectedPane() != null)
            {
                this.m_plot.ActivePane = this.m_plot.GetSelectedPane();
                if ((this.m_plot.ActivePane != null) && (this.m_plot.ActivePane.AxisY != null))
                {
                    this.m_plot.ActivePane.AxisY.AutoScale();
                }
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool CanAutoScale
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the base handling, then opens the help topic for the graph on display; stability
        /// graphs pick the ISTD or QC topic from the pane mode.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);
            switch (this.DisplayedGraph)
            {
                case ChromSpecDisplayedGraph.TRA:
                    UiUtilities.ShowHelpTopic(this, 0x61B0);
                    return;

                case ChromSpecDisplayedGraph.Spectrum:
                    UiUtilities.ShowHelpTopic(this, 0x61B1);
                    return;

                case ChromSpecDisplayedGraph.Stability:
                    if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.ISTDStability)
                    {
                        UiUtilities.ShowHelpTopic(this, 0x61AE);
                    }
                    else if (this.PaneMode == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneMode.QCSampleStablity)
                    {
                        UiUtilities.ShowHelpTopic(this, 0x61AF);
                    }
                    return;
            }
        }

        /// <summary>
        /// True only for a batch in chromatogram mode; an empty mode gives false and an unknown
        /// name makes Enum.Parse throw.
        /// </summary>
        public bool CanExportAreaPercentReport
        {
            get
            {
                string getBatchAnalysisMode = this.m_dataNavigator.GetBatchAnalysisMode;
                if (string.IsNullOrEmpty(getBatchAnalysisMode))
                {
                    return false;
                }
                if (((Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode) Enum.Parse(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode), getBatchAnalysisMode, true)) == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AnalysisMode.Chromatogram)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Lists the peaks of the upper pane's first peak series, numbered from 1, with retention
        /// time, height, area and area percent. eic is true unless TIC is shown, and extractedIon
        /// is the target m/z, or NaN when there is no peak data or no series. Either case returns
        /// an empty array.
        /// </summary>
        public IAPRInfo[] GetAPRInfoArray(out bool eic, out double extractedIon)
        {
            eic = !this.m_ticSelected;
            extractedIon = double.NaN;
            List<IAPRInfo> sourceArray = new List<IAPRInfo>();
            Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = this.m_plot.Panes[0, 0];
            PlotData plotData = null;
            if ((pane != null) && (pane.PeakData != null))
            {
                plotData = pane.PeakData as PlotData;
            }
            else
            {
                return sourceArray.ToArray();
            }
            // No peak series means no peaks to list.
            if (plotData.PeakSeiesCount == 0)
            {
                return sourceArray.ToArray();
            }
            // Only the first peak series is listed.
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PeaksData peaksData = plotData[0];
            extractedIon = plotData.TargetMZ;
            double sumOfAreaRatio = 0.0;
            // Each area percent is the peak area over the sum of all peak areas, times 100. For
            // example, areas 30 and 10 give 75% and 25%. If every area is zero, the result is NaN.
            for (int i = 0; i < peaksData.PeakCount; i++)
            {
                sumOfAreaRatio += peaksData.Area(i);
            }
            for (int j = 0; j < peaksData.PeakCount; j++)
            {
                IAPRInfo info = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.APRInfo((short) (j + 1), peaksData.ManuallyIntegrated(j), peaksData.PeakTopX(j), peaksData.Height(j), peaksData.Area(j), (peaksData.Area(j) / sumOfAreaRatio) * 100.0);
                sourceArray.Add(info);
            }
            return sourceArray.ToArray();
        }

        /// <summary>
        /// Handles a pane's Y-scale combo box: sets Y from 0, or 1 in log mode, to the chosen
        /// maximum, recomputes the ticks and stores the range in the pane's saved settings.
        /// </summary>
        private void ScaleYAtRowColumn(double maxValue, int row, int column)
        {
            double minY = 0.0;
            // A log Y axis needs a minimum above zero, so 1 is used.
            if (this.IsLogScaleY)
            {
                minY = 1.0;
            }
            else
            {
                minY = 0.0;
            }
            Agilent.MassMelvavelmetry.GUI.Plot.Pane pane = this.m_plot.Panes[row, column];
            pane.AxisY.MinValue = minY;
            pane.AxisY.MaxValue = maxValue;
            this.m_plot.AdjustTickLabelInterval(pane);
            PlotData plotData = (PlotData) pane.PlotData;
            if (plotData != null)
            {
                int paneID = plotData.PaneID;
                pane.AxisX.MajorTickInterval = this.m_plot.CalcurateAxisXMajorTickInterval(pane);
                pane.AxisY.MajorTickInterval = this.m_plot.CalcurateAxisYMajorTickInterval(pane);
                // Panes 1, 2 and 11 share one scale: a change to one is copied to all three stored
                // property sets.
                if ((paneID == 1) || (paneID == 2) || (paneID == 11))
                {
                    this.ScaleYForPeakPane(pane, row, column);
                }
                else
                {
                    this.ScaleYExceptPeakPane(pane, paneID, row, column);
                }
            }
        }

        /// <summary>
        /// Copies the pane's current ranges and combo index into the saved settings of panes 1, 2
        /// and 11, creating any that are missing, and marks them as not autoscaled.
        /// </summary>
        private void ScaleYForPeakPane(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, int row, int column)
        {
            int[] linkedPaneIDs = new int[] { 1, 2, 11 };
            foreach (int paneID in linkedPaneIDs)
            {
                Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneProperties paneProperties = this.m_plot.GetPaneProperties(paneID);
                if (paneProperties != null)
                {
                    paneProperties.m_MaxX = pane.AxisX.MaxValue;
                    paneProperties.m_MaxY = pane.AxisY.MaxValue;
                    paneProperties.m_MinX = pane.AxisX.MinValue;
                    paneProperties.m_MinY = pane.AxisY.MinValue;
                    paneProperties.m_AutoScale = false;
                    // The combo index of the pane that changed is stored under all three ids.
                    paneProperties.m_comboboxIndex = this.m_plot.ComboBoxes.GetSelecgtedIndex(row, column);
                }
                else
                {
                    paneProperties = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneProperties();
                    paneProperties.m_MaxX = pane.AxisX.MaxValue;
                    paneProperties.m_MaxY = pane.AxisY.MaxValue;
                    paneProperties.m_MinX = pane.AxisX.MinValue;
                    paneProperties.m_MinY = pane.AxisY.MinValue;
                    paneProperties.m_AutoScale = false;
                    paneProperties.m_comboboxIndex = this.m_plot.ComboBoxes.GetSelecgtedIndex(row, column);
                    // Missing settings are created and added under that id.
                    this.m_plot.AddPanePropertyToDictionary(paneProperties, paneID);
                }
            }
        }

        /// <summary>
        /// Updates the saved settings of this pane only; a pane without saved settings gets none.
        /// </summary>
        private void ScaleYExceptPeakPane(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, int paneID, int row, int column)
        {
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.PaneProperties paneProperties = this.m_plot.GetPaneProperties(paneID);
            if (paneProperties != null)
            {
                paneProperties.m_MaxX = pane.AxisX.MaxValue;
                paneProperties.m_MaxY = pane.AxisY.MaxValue;
                paneProperties.m_MinX = pane.AxisX.MinValue;
                paneProperties.m_MinY = pane.AxisY.MinValue;
                paneProperties.m_AutoScale = false;
                paneProperties.m_comboboxIndex = this.m_plot.ComboBoxes.GetSelecgtedIndex(row, column);
            }
        }

        /// <summary>
        /// Releases the designer components, saves the pane mode, disposes the element template,
        /// unhooks every navigator event and disposes the help maps.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                // The pane mode is saved so that the next control starts in it.
                ChromSpecConfiguration.ChromSpecPaneMode = this.m_paneMode.ToString();
                if (this.m_elementTemplate != null)
                {
                    // Cleared after disposal so the template is not used again.
                    this.m_elementTemplate.Dispose();
                    this.m_elementTemplate = null;
                }
                if (this.m_dataNavigator != null)
                {
                    // Each handler hooked in SetEventHandler is removed here.
                    this.m_dataNavigator.NavigateChange -= new EventHandler(this.OnNavigateChange);
                    this.m_dataNavigator.CompoundKeyChange -= new EventHandler(this.OnCompoundKeyChange);
                    this.m_dataNavigator.PresentationState.Context.CommandStart -= new CommandEventHandler(this.OnCommandStart);
                    this.m_dataNavigator.PresentationState.Context.CommandEnd -= new CommandEventHandler(this.OnCommandEnd);
                    this.m_dataNavigator.PresentationState.MethodEditingStarted -= new EventHandler(this.OnMethodEditingStarted);
                    this.m_dataNavigator.PresentationState.MethodEditingStarting -= new EventHandler(this.OnMethodEditingStarting);
                    this.m_dataNavigator.PresentationState.MethodEditingEnded -= new EventHandler(this.OnMethodEditingEnded);
                    this.m_dataNavigator.PresentationState.MethodEditingEnding -= new EventHandler(this.OnMethodEditingEnding);
                    this.m_dataNavigator.PresentationState.BatchOpenAccomplished -= new EventHandler(this.OnBatchOpenAccomplished);
                    this.m_dataNavigator.PresentationState.BatchFileClosing -= new EventHandler(this.OnBatchFileClosing);
                    this.m_dataNavigator.PresentationState.BatchFileClosed -= new EventHandler(this.OnBatchFileClosed);
                    this.m_dataNavigator.PresentationState.AddSamplesStart -= new EventHandler(this.OnAddSamplesStart);
                    this.m_dataNavigator.PresentationState.AnalysisEnd -= new AnalysisEventHandler(this.OnAnalysisEnd);
                    this.m_dataNavigator.PresentationState.ImportSampleAccomplished -= new EventHandler(this.OnImportSampleAccomplished);
                    this.m_dataNavigator.NavigateRowOrder -= new EventHandler<NavigateRowOrderEventArgs>(this.OnBatchRowOrderChanged);
                    this.m_dataNavigator.WorktableTabChange -= new EventHandler<ChangeWorktableTabEventArgs>(this.OnWorktableTabChange);
                    this.m_dataNavigator = null;
                }
                if (this.m_helpMapChangeSpectrum != null)
                {
                    this.m_helpMapChangeSpectrum.Dispose();
                    this.m_helpMapChangeSpectrum = null;
                }
                if (this.m_helpMapChangeChart != null)
                {
                    this.m_helpMapChangeChart.Dispose();
                    this.m_helpMapChangeChart = null;
                }
                if (this.m_helpMapPeakLabel != null)
                {
                    this.m_helpMapPeakLabel.Dispose();
                    this.m_helpMapPeakLabel = null;
                }
                if (this.m_helpMapIstdSetting != null)
                {
                    this.m_helpMapIstdSetting.Dispose();
                    this.m_helpMapIstdSetting = null;
                }
                if (this.m_helpMapQCSetting != null)
                {
                    this.m_helpMapQCSetting.Dispose();
                    this.m_helpMapQCSetting = null;
                }
            }
        }

        /// <summary>
        /// Designer setup: creates the plot in the component container, applies the resources and
        /// wires the plot's double-click, resize and context-menu events. Init and layout are
        /// suspended until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ChromSpec));
            this.m_plot = new IcpChromSpecControl(this.components);
            this.m_plot.BeginInit();
            base.SuspendLayout();
            this.m_plot.AnchorColumns = 0;
            this.m_plot.AnchorRows = 0;
            manager.ApplyResources(this.m_plot, "m_plot");
            this.m_plot.Name = "m_plot";
            this.m_plot.NumColumnsPerPage = 1;
            this.m_plot.NumRowsPerPage = 1;
            this.m_plot.OverlaidMode = false;
            this.m_plot.RtForSpectrum = double.NaN;
            this.m_plot.MouseDoubleClick += new MouseEventHandler(this.m_plot_MouseDoubleClick);
            this.m_plot.Resize += new EventHandler(this.m_plot_Resize);
            this.m_plot.DisplayContextMenu += new EventHandler(this.OnPlotDisplayContextMenu);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.m_plot);
            base.Name = "ChromSpec";
            this.m_plot.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Callback types used with Invoke to run a method again on the UI thread.
        /// </summary>
        private delegate void DeleteElementTemplateCallBack();

        private delegate void OnBatchOpenAccomplishedCallBack(object sender, EventArgs e);

        private delegate void OnCommandEndCallBack(object sender, CommandEventArgs e);

        /// <summary>
        /// Same signature as ScaleYAtRowColumn; InitializeComboBoxEventHandler registers with
        /// ComboBoxCollection's own delegate type.
        /// </summary>
        public delegate void SelectedValueChangedDelegation(double value, int row, int column);

        private delegate void SetAnalysisModeandCurrentDataFileCallBack();

        private delegate void UpdatePaneCallBack();
    }
}
