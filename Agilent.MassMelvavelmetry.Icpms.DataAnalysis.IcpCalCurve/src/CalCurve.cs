#region using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

using Infragistics.Win.UltraWinGrid;


#endregion
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// control that handels plotting of calibration curves and grid view of calibration information.
    /// </summary>
    public partial class CalCurve : UserControl
    {
        #region Member

        private const string CatBase = "CalCurve";
        private const string CatEnter = "[Enter]" + CalCurve.CatBase;
        private const string CatFinish = "[Finish]" + CalCurve.CatBase;

        internal DataNavigator m_dataNavigator;
        private ToolbarsManagerBase m_toolbarsManager;

        private bool m_showCalibrationTable;
        private bool m_previousCalTable = false;

        private Size m_previousSize;

        private bool m_isInMethodEditor;

        internal bool m_curveFitInfo;

        private CalCurveMode m_calCurveMode;
        internal OutlierEnableStatus m_outlierStatus;

        private WorktableTabKey m_currentWorkTable;
        #endregion

        //delegate to aid with aysnc event raising
        private delegate void OnCommandEndCallBack(object sender, CommandEventArgs e);

        #region Constructor

        /// <summary>
        /// constructor for <see cref="CalCurve"/> class
        /// </summary>
        public CalCurve()
        {
            // The plot is parented to this control so that its position and size are relative to
            // the whole panel.
            this.InitializeComponent();

            // set m_plot parent to this control and not the splitter.  This way plot is positioned
            // relative to this control and not the splitter control.
            m_plot.Parent = this;

            this.m_outlierStatus = new OutlierEnableStatus();

            this.m_isInMethodEditor = false;

            this.m_currentWorkTable = WorktableTabKey.FullQuant;

            // set the initial calibration plot control width in constructor. later, the
            // configuration will set the current width.
            this.SetInitialPlotControlWidth();
        }

        /// <summary>
        /// set the initial calibration plot control width
        /// </summary>
        public void SetInitialPlotControlWidth()
        {
            // in the constructor, it's not yet got actual width.  we will set the dynamic
            // calibration plot control width to be half of the total current width.  later, the
            // configuration will set its actual width.  this number doesn't matter.
            m_plot.Size = new Size(this.Size.Width / 2, this.Size.Height);
            // m_previousSize starts at the half width and is used as the split width when the
            // table is first shown.
            m_previousSize = new Size(m_plot.Size.Width, m_plot.Size.Height);
        }


        /// <summary>
        /// set the initial calibration plot control width
        /// </summary>
        public void SetInitialPlotControlWidth(int x)
        {
            // in the constructor, it's not yet got actual width.  we will set the dynamic
            // calibration plot control width to be half of the given width.  later, the
            // configuration will set its actual width.  this number doesn't matter.
            m_plot.Size = new Size(x / 2, this.Size.Height);
            m_previousSize = new Size(m_plot.Size.Width, m_plot.Size.Height);
        }

        /// <summary>
        /// set data navigator
        /// </summary>
        /// <param name="dataNavigator">the data navigator created by the top level form or experiment view</param>
        public void SetDataNavigator(DataNavigator dataNavigator)
        {
            this.m_dataNavigator = dataNavigator;

            // make the dataNavigator active for the grid plot
            m_grid.SetDataNavigator(m_dataNavigator);
            m_plot.DataNavigator = m_dataNavigator;

            // attach event handlers
            m_plot.Resize += new EventHandler(this.m_plot_Resize);
            AttachEventHandler(dataNavigator);

            // set calibration pane configuration
            this.SetCalPaneConfiguration();

            // set this object's DataNavigator
            m_plot.m_calCurve = this;
        }

        private void AttachEventHandler(DataNavigator dataNaigator)
        {
            dataNaigator.NavigateCalLevelChange += this.OnNavigateCalLevelChange;
            dataNaigator.NavigateChange += this.OnNavigateChange;
            dataNaigator.CompoundKeyChange += this.OnCompoundKeyChange;
            dataNaigator.CompoundKeySortTypeChange += this.OnCompoundKeySortTypeChange;
            dataNaigator.PresentationState.AnalysisEnd += this.OnAnalysisEnd;
            dataNaigator.PresentationState.BatchOpenAccomplished += this.OnBatchOpenAccomplished;
            dataNaigator.PresentationState.CalibrateEnd += OnCalibrateEnd;
            dataNaigator.PresentationState.Context.CommandEnd += this.OnCommandEnd;
            dataNaigator.PresentationState.ImportSampleAccomplished += this.OnImportSampleAccomplished;
            dataNaigator.PresentationState.MethodEditingEnded += this.OnMethodEditingEnded;
            dataNaigator.PresentationState.MethodEditingStarted += this.OnMethodEditingStarted;
            dataNaigator.OutlierEnabledChange += this.OnOutlierEnabledChange;
            dataNaigator.WorktableTabChange += this.OnWorktableTabChange;
            dataNaigator.TuneStepFilterChange += OnTuneStepFilterChange;
            dataNaigator.PresentationState.NumberFormatChanged += OnNumberFormatChanged;
        }




        /// <summary>
        /// set the configuration for <see cref="CalCurve"/>
        /// </summary>
        private void SetCalPaneConfiguration()
        {
            // get twelveDisplayMode
            this.TwelveDisplayMode = CalCurveConfiguration.TwelveDisplayMode;

            // get showCalibrationGridMode
            string ShowCalibrationGridValue = CalCurveConfiguration.ShowCalibrationGrid;
            // The table is shown by default when the setting is missing or is not "True"/"False".
            // bool.Parse throws FormatException for other text, which is not caught here.
            this.ShowCalibrationTable = true;
            if (ShowCalibrationGridValue != null)
            {
                try
                {
                    this.ShowCalibrationTable = bool.Parse(ShowCalibrationGridValue);
                }
                catch (ArgumentException)
                {
                    this.ShowCalibrationTable = true;
                }
            }

            // get dynamic plot width
            string calibrationPlotWidth = CalCurveConfiguration.CalibrationPlotWidth;
            // Stored widths that fail to parse are ignored, and the current sizes stay in place.
            if (calibrationPlotWidth != null)
            {
                try
                {
                    int width = int.Parse(calibrationPlotWidth);
                    m_plot.Size = new Size(width, this.Size.Height);
                }
                catch
                {
                }
            }
            // get previous twelve display mode width
            string previousWidth = CalCurveConfiguration.CalibrationPreviousWidth;
            if (previousWidth != null)
            {
                try
                {
                    int width = int.Parse(previousWidth);
                    m_previousSize = new Size(width, this.Size.Height);
                }
                catch
                {
                }
            }



            // get curvefit info for calibration plot
            this.m_curveFitInfo = CalCurveConfiguration.CurveFitInfo;

            // get CalCurveMode
            this.m_calCurveMode = CalCurveMode.Conc;
            // An unknown or missing mode name falls back to CalCurve.
            try
            {
                this.m_calCurveMode = (CalCurveMode)Enum.Parse(typeof(CalCurveMode), CalCurveConfiguration.CalCurveMode);
            }
            catch
            {
                this.m_calCurveMode = CalCurveMode.Conc;
            }

            m_plot.ChangeEventManipulator(m_calCurveMode);

            // SQ Factor mode overrides the stored table setting, because that mode has no table.
            if (this.m_calCurveMode == CalCurveMode.SQCoefficient)
            {
                this.ShowCalibrationTable = false;
            }
        }


        /// <summary>
        /// set the toolbars manager active for the calibration control
        /// </summary>
        /// <param name="toolbarsManager">the toolbars manaber created by the top level form or experiment view</param>
        public void SetToolbarsManager(ToolbarsManagerBase toolbarsManager)
        {
            this.m_toolbarsManager = toolbarsManager;
            this.m_grid.SetToolbarsManager(toolbarsManager);
        }

        #endregion

        #region Function

        /// <summary>
        /// autoscale x axis
        /// </summary>
        public void AutoScaleX()
        {
            if (m_plot != null && m_plot.ActivePane != null && m_plot.ActivePane.AxisX != null)
            {
                m_plot.ActivePane.AxisX.AutoScale();

                m_plot.reDrawCalibrationCurve();
            }
        }

        /// <summary>
        /// autoscale y axis
        /// </summary>
        public void AutoScaleY()
        {
            if (m_plot != null && m_plot.ActivePane != null && m_plot.ActivePane.AxisY != null)
            {
                m_plot.ActivePane.AxisY.AutoScale();
                m_plot.reDrawCalibrationCurve();
            }
        }

        /// <summary>
        /// copy to cliboard.
        /// </summary>
        public void Copy()
        {
            Control control = this.GetCurrentActiveControl;
            if (control is CalibrationGrid)
            {
                m_grid.GridControl.Copy();
            }
            else if (control is CalCurvePlot)
            {
                Pane pane = m_plot.GetSelectedPane();
                if (pane != null)
                {
                    PaneDataObject.PutPaneImageOnClipboard(pane);
                }
            }
        }

        /// <summary>
        /// page set up
        /// </summary>
        public void PageSetup()
        {
            PrintUtils.PageSetup(this);
        }

        /// <summary>
        /// print
        /// </summary>
        /// <param name="displayDialog">the flag of whether display print dialog</param>
        public void Print(bool displayDialog)
        {
            Control control = this.GetCurrentActiveControl;
            if (control is CalibrationGrid)
            {
                // The grid always prints with its dialog; displayDialog affects only plot
                // printing.
                PrintUtils.PrintGrid(true, m_grid.GridControl);
            }
            else if (control is CalCurvePlot)
            {
                PrintUtils.PrintPlot(displayDialog, m_plot);
            }
        }

        /// <summary>
        /// print preview
        /// </summary>
        public void PrintPreview()
        {
            Control control = this.GetCurrentActiveControl;
            if (control is CalibrationGrid)
            {
                PrintUtils.PrintPreviewGrid(m_grid.GridControl);
            }
            else if (control is CalCurvePlot)
            {
                PrintUtils.PrintPreviewPlot(m_plot);
            }
        }

        /// <summary>
        /// This draws the current compound's curve into a report rectangle. It reconfigures the
        /// control to a single pane with the grid hidden and curve fit info on, and these settings
        /// are not restored afterwards.
        /// </summary>
        public void DrawAnalyteCalibrationTo(
            PSetDraw pset,
            System.Drawing.Graphics g,
            System.Drawing.Rectangle rect,
            DataNavigator dataNavigator)
        {
            m_dataNavigator = dataNavigator;
            m_plot.DataNavigator = dataNavigator;

            // set this object's DataNavigatora s member
            m_plot.m_calCurve = this;

            m_curveFitInfo = true;

            m_plot.Panes.ColumnCount = 1;
            m_plot.Panes.RowCount = 1;
            m_plot.NumColumnsPerPage = 1;
            m_plot.NumRowsPerPage = 1;
            m_grid.Visible = false;
            m_plot.MultiPaneMode = false;
            m_plot.PanesInitialization(m_plot.Panes);

            // As on a navigation: the pane takes the navigator's current compound.
            m_plot.m_panePropertyDic.Clear();
            InitCurrentCurve();
            m_plot.Panes[0, 0].DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// get the plot control
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PlotControl PlotControl
        {
            get
            {
                return m_plot;
            }
        }

        /// <summary>
        /// get or set whether plot auto scale
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoScale
        {
            get { return m_plot.AutoScale; }
            set { m_plot.AutoScale = value; }
        }

        /// <summary>
        /// get or set whether X axis is in log scale
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLogScaleX
        {
            get
            {
                if (m_plot != null && m_plot.ActivePane != null && m_plot.ActivePane.AxisX != null)
                {
                    return m_plot.ActivePane.AxisX.IsLogScale;
                }

                return false;
            }
            set
            {
                if (m_plot != null && m_plot.ActivePane != null && m_plot.ActivePane.AxisX != null)
                {
                    // The log flag is also stored in the pane property dictionary so that it
                    // survives redraws. Nothing changes for panes without a dictionary entry.
                    PlotData plotData = m_plot.ActivePane.PlotData as PlotData;
                    if (plotData != null)
                    {
                        PaneDictionaryKey key = new PaneDictionaryKey(plotData.PaneType, m_plot.ActivePane.Row, m_plot.ActivePane.Column);
                        if (m_plot.m_panePropertyDic.ContainsKey(key))
                        {
                            m_plot.ActivePane.AxisX.IsLogScale = value;
                            m_plot.m_panePropertyDic[key].m_isLogScaleX = value;

                            m_plot.reDrawCalibrationCurve();

                            // now set the tick label interval
                            m_plot.AdjustTickLabelInterval(m_plot.ActivePane);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get or set whether Y axis is in log scale
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLogScaleY
        {
            get
            {
                if (m_plot != null && m_plot.ActivePane != null && m_plot.ActivePane.AxisY != null)
                {
                    return m_plot.ActivePane.AxisY.IsLogScale;
                }

                return false;
            }
            set
            {
                if (m_plot != null && m_plot.ActivePane != null && m_plot.ActivePane.AxisY != null)
                {
                    PlotData plotData = m_plot.ActivePane.PlotData as PlotData;
                    if (plotData != null)
                    {
                        PaneDictionaryKey key = new PaneDictionaryKey(plotData.PaneType, m_plot.ActivePane.Row, m_plot.ActivePane.Column);
                        if (m_plot.m_panePropertyDic.ContainsKey(key))
                        {
                            m_plot.ActivePane.AxisY.IsLogScale = value;
                            m_plot.m_panePropertyDic[key].m_isLogScaleY = value;
                            // Log scale clears the Y tick format. Linear scale restores the same
                            // exponent format the SQ graph uses.
                            if (value)
                            {
                                m_plot.ActivePane.AxisY.TickLabelFormat = string.Empty;
                            }
                            else
                            {
                                // sync to label editor..
                                m_plot.ActivePane.AxisY.TickLabelFormat = "SeparateExponentFormat";
                            }
                            m_plot.reDrawCalibrationCurve();

                            // now set the tick label interval for the active pane 
                            m_plot.AdjustTickLabelInterval(m_plot.ActivePane);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// return true if plot can be auto scal
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAutoScale
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// set/get whether calibration display is 12 display mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TwelveDisplayMode
        {
            get
            {
                return m_plot.MultiPaneMode;
            }
            set
            {
                // No layout change is made without a navigator or while a command runs. The setter
                // returns silently, so the mode keeps its old value.
                if (m_dataNavigator == null || m_dataNavigator.PresentationState.Context.IsCommandRunning)
                {
                    return;
                }

                m_plot.m_panePropertyDic.Clear();
                if (value)
                {
                    m_plot.Panes.ColumnCount = 4;
                    m_plot.Panes.RowCount = 3;
                    m_plot.NumColumnsPerPage = 4;
                    m_plot.NumRowsPerPage = 3;
                    m_grid.Visible = false;
                    m_plot.MultiPaneMode = value;
                    // save last plot control size
                    if (m_showCalibrationTable)
                    {
                        m_previousSize = m_plot.Size;
                    }
                    // if we're swithcing to multi pane mode, set plot size to this size
                    m_plot.Size = this.Size;
                    m_plot.PanesInitialization(m_plot.Panes);

                    updatePane();
                }
                else
                {
                    m_plot.Panes.ColumnCount = 1;
                    m_plot.Panes.RowCount = 1;
                    m_plot.NumColumnsPerPage = 1;
                    m_plot.NumRowsPerPage = 1;
                    m_grid.Visible = m_showCalibrationTable;
                    m_plot.MultiPaneMode = value;

                    // if we're switching to single display mode, set plot size back
                    if (CalCurveGidVisible)
                    {
                        m_plot.Size = m_previousSize;
                    }

                    m_plot.PanesInitialization(m_plot.Panes);

                    // Leaving twelve-pane mode, the compound shown in the active pane becomes the
                    // navigator's compound. That raises CompoundKeyChange, which redraws, so
                    // updatePane is called directly only when no compound is known.
                    if (m_dataNavigator.PresentationState.HasBatch)
                    {
                        if (!m_plot.CompoundKeyForActivePane.IsEmpty)
                        {
                            m_dataNavigator.CompoundKey = m_plot.CompoundKeyForActivePane;
                        }
                        else
                        {
                            updatePane();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get/set value of flag to show calibration table or not
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCalibrationTable
        {
            get
            {
                return this.m_showCalibrationTable;
            }
            set
            {
                this.m_showCalibrationTable = value;
                this.m_grid.Visible = this.m_showCalibrationTable;

                // Showing the table restores the saved split width. Hiding it lets the plot fill
                // the whole control.
                if (m_showCalibrationTable)
                {
                    m_plot.Size = this.m_previousSize;
                }
                else
                {
                    m_plot.Size = this.Size;
                }
            }
        }

        /// <summary>
        /// return true if can copy to cliboard
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCopy
        {
            get
            {
                Control control = this.GetCurrentActiveControl;

                if (control is CalibrationGrid)
                {
                    return m_grid.GridControl != null && m_grid.GridControl.CanCopy;
                }
                else if (control is CalCurvePlot)
                {
                    Pane pane = m_plot.GetSelectedPane();
                    if (pane != null)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// get or set whether apply rjct to all samples
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ApplyRjctToAllSamples
        {
            get
            {
                return m_grid.ApplyRjctToAllSamples;
            }
            set
            {
                m_grid.ApplyRjctToAllSamples = value;
            }
        }

        /// <summary>
        /// return true if calibration grid is visible.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CalCurveGidVisible
        {
            get
            {
                if (m_grid == null)
                {
                    return false;
                }
                return m_showCalibrationTable && !this.TwelveDisplayMode;
            }
        }

        /// <summary>
        /// return the instance of calibraion grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControlBase CalCurveGrid
        {
            get
            {
                return m_grid.GridControl;
            }
        }

        /// <summary>
        /// show/hide curve fit infomation on plot.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CurveFitInfo
        {
            get
            {
                return m_curveFitInfo;
            }
            set
            {
                m_curveFitInfo = value;
                if (this.CalCurveMode == CalCurveMode.Conc)
                {
                    updatePane();
                }
            }
        }

        /// <summary>
        /// get or set the <see cref=" CalCurveMode" />
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CalCurveMode CalCurveMode
        {
            get { return m_calCurveMode; }
            set
            {
                m_calCurveMode = value;
                m_plot.ChangeEventManipulator(m_calCurveMode);
                m_plot.m_panePropertyDic.Clear();
                // SQ mode hides the table by writing the field directly, without going through
                // ShowCalibrationTable, so m_previousSize is not applied. The plot is then sized
                // to the full control.
                if (m_calCurveMode == CalCurveMode.SQCoefficient)
                {
                    // no table in the SQ mode
                    this.m_showCalibrationTable = false;
                    this.m_grid.Visible = false;

                    // the plot control takes the full length
                    m_plot.Size = this.Size;
                }
                updatePane();
            }
        }


        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AssistantConfidenceBandVisible
        {
            get { return false; }
            set { } //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowIstdResponses
        {
            get { return false; }
            set { } //nop
        }
        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowQc
        {
            get { return false; }
            set { } //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowRelativeConcentration
        {
            get { return false; }
            set { } //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowStandardDeviationBars
        {
            get { return false; }
            set { } //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanAcceptAssistantCurve
        {
            get { return false; }
        }
        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        public void AcceptAssistantCurve()
        {
            //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        public bool CalibrationPointExists(short sampleId)
        {
            //nop
            return false;
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        /// <param name="levelNames">the level names</param>
        /// <param name="includesOrigin">whether the origin is included</param>
        public void FitToLevels(System.Collections.Generic.IEnumerable<string> levelNames, bool includesOrigin)
        {
            //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        public void StoreSettings()
        {
           //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CurveFitAssistantVisible
        {
            get { return false; }
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CurveFitAssistantConfidenceBandVisible
        {
            get { return false; }
            set { } //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RelativeConcentration
        {
            get { return false; }
            set { } //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        public void HideCurveFitAssistant()
        {
            //nop
        }

        /// <summary>
        /// this one is retired from the bulkbuilder update, reseve it.
        /// </summary>
        public void ShowCurveFitAssistant()
        {
            //nop
        }

        #endregion
        #region Dataset event handler

        /// <summary>
        /// on analysis end event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">AnalysisEventArgs</param>
        private void OnAnalysisEnd(object sender, AnalysisEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisEnd", CatEnter);

            this.updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisEnd", CatFinish);
        }

        /// <summary>
        /// this method gets called when the Batch has been opened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchOpenAccomplished(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileOpenAccomplished", CatEnter);

            this.updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchFileOpenAccomplished", CatFinish);
        }

        /// <summary>
        /// on calibration end event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty Evnt args</param>
        private void OnCalibrateEnd(Object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCalibrateEnd", CatEnter);

            this.updatePane();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCalibrateEnd", CatFinish);
        }

        /// <summary>
        /// on compound key change event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event Args</param>
        private void OnCompoundKeyChange(object sender, EventArgs e)
        {
            if (!this.m_dataNavigator.PresentationState.Context.IsCommandRunning)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeyChange", CatEnter);

                // A compound change clears the per-pane properties so that log scaling and fit
                // values from the previous compound do not carry over.
                m_plot.m_panePropertyDic.Clear();
                m_plot.CompoundKeyForActivePane = this.m_dataNavigator.CompoundKey;

                updatePane();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeyChange", CatFinish);
            }
        }

        /// <summary>
        /// on compound key sort change raise. 
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event Args</param>
        private void OnCompoundKeySortTypeChange(object sender, EventArgs e)
        {
            if (!this.m_dataNavigator.PresentationState.Context.IsCommandRunning)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeySortTypeChange", CatEnter);

                // A sort change affects only twelve-pane calibration mode, where the order of
                // compounds across the panes changes.
                if (CalCurveMode == CalCurveMode.Conc)
                {
                    if (TwelveDisplayMode)
                    {
                        m_plot.m_panePropertyDic.Clear();

                        updatePane();
                    }
                }

                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeySortChange", CatFinish);
            }
        }


        /// <summary>
        /// on command end event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">Command Event Arg</param>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            // CommandEnd can be raised off the UI thread. The handler marshals itself back with a
            // synchronous Invoke before touching any controls.
            if (InvokeRequired)
            {
                OnCommandEndCallBack d = OnCommandEnd;
                Invoke(d, sender, e);
                return;
            }

            // The flag is reset on every command end and set again only for CmdNotifyBatchOpened,
            // so it stays true for that single notification.
            this.m_plot.m_isCmdNotifyBatchOpened = false;

            if (e.Command is CmdIcpCloseBatchTable)
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: CmdIcpCloseBatchTable", CatEnter);

                    m_plot.Panes.Clear();
                    m_plot.m_panePropertyDic.Clear();

                    this.ResetCalPane();
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd: CmdIcpCloseBatchTable", CatFinish);
                }
            }
            else if (e.Command is CmdSetTargetCompoundAttribute)
            {
                // we don't need to update calCurve with every custom compound attribute (like different Cpds)
                return;
            }
            else if (e.Command is CmdNotifyBatchOpened)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd: CmdNotifybBatchOpened", CatEnter);

                this.m_plot.m_isCmdNotifyBatchOpened = true;
                this.GetOutlierStatus();

                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd: CmdNotifyBatchOpened", CatFinish);
            }
        }

        /// <summary>
        /// on import sample accomplished event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event args</param>
        private void OnImportSampleAccomplished(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnImportSampleAccomplished", CatEnter);

            updatePane();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnImportSampleAccomplished", CatFinish);
        }

        /// <summary>
        /// on method editing started event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event args</param>
        private void OnMethodEditingStarted(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingStarted", CatEnter);

            this.UseWaitCursor = false;

            this.m_isInMethodEditor = true;

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingStarted", CatFinish);
        }

        /// <summary>
        /// on method editing ended event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event args</param>
        private void OnMethodEditingEnded(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnded", CatEnter);

            this.Cursor = Cursors.Default;
            this.m_isInMethodEditor = false;

            m_plot.Panes.Clear();
            m_plot.m_panePropertyDic.Clear();

            if (this.TwelveDisplayMode)
            {
                m_plot.Panes.ColumnCount = 4;
                m_plot.Panes.RowCount = 3;
                m_plot.NumColumnsPerPage = 4;
                m_plot.NumRowsPerPage = 3;
                m_plot.PanesInitialization(m_plot.Panes);
            }
            else
            {
                m_plot.Panes.ColumnCount = 1;
                m_plot.Panes.RowCount = 1;
                m_plot.NumColumnsPerPage = 1;
                m_plot.NumRowsPerPage = 1;
                m_plot.PanesInitialization(m_plot.Panes);
            }

            updatePane();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnded", CatFinish);
        }

        /// <summary>
        /// on navigate change event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event args</param>
        private void OnNavigateChange(object sender, EventArgs e)
        {
            if (!this.m_dataNavigator.PresentationState.Context.IsCommandRunning)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNavigateChange", CatEnter);

                m_plot.m_panePropertyDic.Clear();

                this.updatePane();
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNavigateChange", CatFinish);
            }
        }

        /// <summary>
        /// HIGHLIGHT the selected calpoint in the marker data. ( both notation and the marker will be highlighted)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNavigateCalLevelChange(object sender, NavigateCalLevelEventArgs e)
        {
            // Only pane (0,0) is updated, so level highlighting applies to the single-pane layout.
            if (m_plot != null && m_plot.Panes[0, 0] != null && m_plot.Panes[0, 0].MarkerData != null)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnNavigateCalLevelChange", CatEnter);

                PlotData plotData = m_plot.Panes[0, 0].MarkerData as PlotData;
                if (plotData != null)
                {
                    plotData.HighlightenedLevel = m_dataNavigator.ActiveLevelID;
                    plotData.SelectedLevels = this.m_dataNavigator.SelectedLevelIDs;
                    m_plot.Invalidate();
                }

                Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnNavigateCalLevelChange", CatFinish);
            }
        }

        private void OnNumberFormatChanged(object sender, NumberFormatChangedEventArgs e)
        {
            this.m_plot.Invalidate();
        }

        /// <summary>
        /// show the context menu of the plot for the current mode
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event args</param>
        private void OnPlotDisplayContextMenu(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnPlotDisplayContextMenu", CatEnter);

            m_plot.Focus();

            string nameTool = string.Empty;
            if (this.CalCurveMode == CalCurveMode.Conc)
            {
                nameTool = "ContextMenu.CalCurve";
            }
            else if (this.CalCurveMode == CalCurveMode.SQCoefficient)
            {
                nameTool = "ContextMenu.CalCurve.SQFactor";
            }
            else
            {
                return;
            }

            IPopupMenuToolState popupMenuTool = m_toolbarsManager == null ? null : m_toolbarsManager.GetTool(nameTool) as IPopupMenuToolState;
            if (popupMenuTool != null)
            {
                popupMenuTool.ShowPopupMenu();
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnPlotDisplayCOntextMenu", CatFinish);
        }

        /// <summary>
        /// event handler for on out linear change
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event element</param>
        private void OnOutlierEnabledChange(object sender, OutlierEnabledChangeEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnOutlierEnabledChange", CatEnter);

            GetOutlierStatus();

            // this is nessary under both calmode. outlier linearity or r2 valu might change
            // if setting the outlier thresholds. 

            updatePane();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnOutlierEnabledChange", CatFinish);
        }

        /// <summary>
        /// on worktable tab changer
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty evenet args</param>
        private void OnWorktableTabChange(object sender, ChangeWorktableTabEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnWorktableTabChange", CatEnter);

            WorktableTabKey worktableTabKey = e.WorktableTabKey;
            // The table visibility is saved when leaving Curve and restored when returning to
            // Curve, because SQ mode and Export force the table off.
            if (m_currentWorkTable == WorktableTabKey.FullQuant)
            {
                this.m_previousCalTable = this.ShowCalibrationTable;
            }
            if (worktableTabKey == WorktableTabKey.FullQuant)
            {
                m_currentWorkTable = WorktableTabKey.FullQuant;
                // ShowCalibrationTable is restored before CalCurveMode is set, because the
                // CalCurveMode setter performs the redraw.
                this.ShowCalibrationTable = this.m_previousCalTable;
                CalCurveMode = CalCurveMode.Conc;
            }
            else if (worktableTabKey == WorktableTabKey.SemiQuant)
            {
                m_currentWorkTable = WorktableTabKey.SemiQuant;
                CalCurveMode = CalCurveMode.SQCoefficient;
                // updatePane() is called in the chage of the calCurveMode property..
            }
            else if (worktableTabKey == WorktableTabKey.IsotopeRatio)
            {
                m_currentWorkTable = WorktableTabKey.IsotopeRatio;
            }
            else if (worktableTabKey == WorktableTabKey.IsotopeDilution)
            {
                //in export the plot is hidden
                if (ShowCalibrationTable)
                {
                    ShowCalibrationTable = false;
                }
                m_currentWorkTable = WorktableTabKey.IsotopeDilution;
                // clear plot for repaint
                m_plot.Panes.Clear();
                m_plot.m_panePropertyDic.Clear();

                m_plot.Panes.ColumnCount = 1;
                m_plot.Panes.RowCount = 1;
                m_plot.NumColumnsPerPage = 1;
                m_plot.NumRowsPerPage = 1;
                m_plot.PanesInitialization(m_plot.Panes);
            }



            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnWorktableTabChange", CatFinish);
        }

        /// <summary>
        /// let the plot take the full size of the control when it is alone
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalCurve_SizeChanged(object sender, EventArgs e)
        {
            // In multi-pane mode, or with the table hidden, the plot always tracks the control's
            // full size. With the table shown, the user's split width is kept.
            if (m_plot.MultiPaneMode)
            {
                m_plot.Size = this.Size;
            }
            else
            {
                if (!m_showCalibrationTable)
                {
                    m_plot.Size = this.Size;
                }
            }

        }

        /// <summary>
        /// Resize event traps the end of a resize operation. To trap the end of any resize, we use the Plot Control's Resize event
        /// since we know that it's location is only valid after the end of the resize.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_plot_Resize(object sender, EventArgs e)
        {
            // Every plot resize triggers a full redraw, including size changes made by this class
            // itself.
            if (m_plot != null)
            {
                this.updatePane();
            }

        }



        /// <summary>
        /// On tune step filter change event handler
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">empty event args</param>
        private void OnTuneStepFilterChange(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnTuneStepFilterChange", CatEnter);

            updatePane();

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnTuneStepFilterChange", CatFinish);
        }
        #endregion
        #region Private properties

        /// <summary>
        /// get the outlier Status from WorktableConfiguration. 
        /// the caller should check whether there is a batchdataset or not. 
        /// "WorktableConfiguration" are stored per batch, and it must be passed with a valid batchdataset
        /// </summary>
        private void GetOutlierStatus()
        {
            m_outlierStatus.CurveFitR = WorktableConfiguration.GetOutlierEnabled(OutlierColumns.CurveFitR.ToString());
            m_outlierStatus.CurveOutOfRange = WorktableConfiguration.GetOutlierEnabled(OutlierColumns.CalibConc.ToString());
        }

        /// <summary>
        /// redraw plot .
        /// </summary>
        internal void updatePane()
        {
            // A SampleId of -1 means there is nothing to plot. Redraws are also suppressed during
            // method editing and on the Export tab, where the plot is hidden.
            if (m_dataNavigator.SampleId == -1)
            {
                return;
            }

            if (m_isInMethodEditor)
            {
                return;
            }

            if (m_currentWorkTable == WorktableTabKey.IsotopeDilution)
            {
                return;
            }

            if (m_calCurveMode == CalCurveMode.Conc)
            {
                this.ResetCalPane();

                InitCurrentCurve();
            }
            else if (m_calCurveMode == CalCurveMode.SQCoefficient)
            {
                UpdateSQFactorGraph();
            }
        }

        /// <summary>
        /// current curve in the current context
        /// </summary>
        private void InitCurrentCurve()
        {
            // Any exception is rethrown unchanged, so a failure loading the curve propagates to
            // the event that triggered the redraw.
            try
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = this.m_dataNavigator.CurrentCompoundRow;
                QuantitationDataSet dataSet = this.m_dataNavigator.PresentationState.Context.BatchDataSet;
                // With no current compound the panes are left freshly initialized and empty.
                if (compoundRow != null )
                {
                    m_plot.InitializeData(compoundRow, dataSet);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        private void ResetCalPane()
        {
            if (TwelveDisplayMode)
            {
                m_plot.Panes.ColumnCount = 4;
                m_plot.Panes.RowCount = 3;
                // Twelve-pane mode is a 4 columns by 3 rows grid (4 x 3 = 12 panes) on one page.
                m_plot.NumColumnsPerPage = 4;
                m_plot.NumRowsPerPage = 3;
                m_plot.PanesInitialization(m_plot.Panes);
            }
            else
            {
                m_plot.Panes.ColumnCount = 1;
                m_plot.Panes.RowCount = 1;
                m_plot.NumColumnsPerPage = 1;
                m_plot.NumRowsPerPage = 1;
                m_plot.PanesInitialization(m_plot.Panes);
            }
        }

        /// <summary>
        /// plot sq-graph with 2 pane (one for cpd, another one for istd)
        /// </summary>
        private void UpdateSQFactorGraph()
        {
            this.InitializeForSQFactorGraph();
            m_plot.DrawSQGraph();
            m_plot.AdjustTickLabelInterval();
            m_plot.DrawSQGraphTitle();
            m_plot.DrawSQGraphAxisTitles();
        }

        /// <summary>
        /// initialize for SQFactor graph
        /// </summary>
        private void InitializeForSQFactorGraph()
        {
            m_plot.Panes.Clear();
            m_plot.m_panePropertyDic.Clear();

            // make default 1*1
            m_plot.Panes.ColumnCount = 1;
            m_plot.Panes.RowCount = 1;
            m_plot.NumColumnsPerPage = 1;
            m_plot.NumRowsPerPage = 1;

            // The SQ graph always uses the single pane (0,0). It is stored so the plot can draw
            // the SQ data into it.
            m_plot.m_sqgraphPane = m_plot.Panes[0, 0];
            // only one pane in the SQ Factor graph


            Pane pane = m_plot.Panes[0, 0];
            pane.AxisY.TickLabelFormat = "SeparateExponentFormat";

            // empty title
            pane.AxisX.Title.Text = string.Empty;

            // maybe "sensetive Factor" etc.
            pane.AxisY.Title.Text = string.Empty;
            pane.Title.Text = string.Empty;

            // to be not empty
            pane.AxisX.MinValue = 0;
            // A fixed 0-10 range keeps the axes drawable before any SQ data is plotted.
            pane.AxisX.MaxValue = 10;

            pane.AxisY.MinValue = 0;
            pane.AxisY.MaxValue = 10;
            // The Y axis extent leaves room for a two-line title plus a 12 pixel margin. For
            // example, a font height of 12 gives 2*12+12 = 36.
            pane.AxisY.Extent = 2 * pane.AxisY.Title.Font.Height + 12;

            // to be white tick
            pane.AxisY2.Visible = true;
            pane.AxisY2.Extent = 0;
            pane.AxisY2.Color = System.Drawing.Color.White;
            pane.AxisY2.MajorTickLabelVisible = false;
            pane.AxisY2.MajorTickVisible = false;

            pane.AxisX.Title.Alignment = StringAlignment.Center;
            pane.AxisY.Title.Alignment = StringAlignment.Center;

            pane.AxisX.TickLabelFormat = "#0";
            pane.AxisX.IsLogScale = false;
            pane.AxisY.IsLogScale = false;

            // set plotdata, and markedraw
            pane.PlotData = null;
            pane.MarkerData = null;

            // set the background color to white
            pane.BackColor = Color.White;
            pane.PlotArea.BackColor = System.Drawing.Color.White;
        }

        #endregion
        #region Getter for internal core

        /// <summary>
        /// get the Toolbars manager
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            get { return m_toolbarsManager; }
        }

        /// <summary>
        /// get currently active control
        /// </summary>
        private Control GetCurrentActiveControl
        {
            get
            {
                // The active control is matched by its designer name, so renaming m_grid or m_plot
                // would turn off copy and print for that control.
                Control active = this.ActiveControl;
                if (active != null)
                {
                    if (active.Name == "m_grid")
                    {
                        return m_grid;
                    }
                    else if (active.Name == "m_plot")
                    {
                        return m_plot;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region Public members

        protected override
        void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);

            switch (this.CalCurveMode)
            {
                case CalCurveMode.Conc:
                    UiUtilities.ShowHelpTopic(this, HelpIds.HID_PANE_CALIBRATION_CURVE);
                    break;

                case CalCurveMode.SQCoefficient:
                    UiUtilities.ShowHelpTopic(this, HelpIds.HID_PANE_SEMIQUANT_FACTOR);
                    break;
            }
        }

        public void PrintCalibrationInfo()
        {
            // If the printer settings are not valid, a message is shown and nothing is printed.
            using (CalInfoPrintDocument doc = new CalInfoPrintDocument(this.m_dataNavigator, this.TopLevelControl))
            {
                if (doc.PrinterSettings.IsValid)
                {
                    doc.Print();
                }
                else
                {
                    UiUtilities.ShowMessage(this, Resources.ErrMessage_PrinterInvalid, null,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// retrieve the current vale of curvefit and the average bkgorblk SD. Set these values to current context.
        /// </summary>
        /// <param name="g"> graphics for printing </param>
        /// <param name="rect"> the dimension to the printing graph area  </param>
        /// <param name="dataNavigator">the data navigator for the curve to get the data</param>
        /// <param name="curveFit">what curvefit of the analyte this cpd is current</param>
        /// <param name="avgSD">the average BlkOrBkg SD of the concentration in the graph.</param>
        public void DrawCalibrationTo(
            System.Drawing.Graphics g,
            System.Drawing.Rectangle rect,
            DataNavigator dataNavigator,
            out IcpCurveFit curveFit,
            out double avgSD)
        {
            m_dataNavigator = dataNavigator;
            m_plot.DataNavigator = dataNavigator;

            // set this object's DataNavigatora s member
            m_plot.m_calCurve = this;

            // The dictionary is cleared first so that the values read back after drawing come only
            // from this draw, not from an earlier pane layout.
            m_plot.m_panePropertyDic.Clear();

            Pane pane = m_plot.Panes[0, 0];

            // DrawMarkers is switched off only while drawing into the report and restored
            // afterwards, so the on-screen plot keeps its marker setting.
            bool drawMarkerValue = pane.DrawMarkers;
            pane.DrawMarkers = false;

            // Shrinking to zero and then to the target size forces a real size change, so resize
            // handlers fire even when rect.Size equals the current size. The original size is
            // restored at the end of the method.
            Size size = this.Size;
            this.Size = new Size(0, 0);
            this.Size = rect.Size;

            m_curveFitInfo = false;


            m_plot.Panes.ColumnCount = 1;
            m_plot.Panes.RowCount = 1;
            m_plot.NumColumnsPerPage = 1;
            m_plot.NumRowsPerPage = 1;
            m_grid.Visible = false;
            m_plot.MultiPaneMode = false;
            m_plot.PanesInitialization(m_plot.Panes);

            InitCurrentCurve();

            m_plot._AutoScale(true);

            pane.DrawTo(g, rect.Left, rect.Top, rect.Width, rect.Height);


            // The curve fit and SD are read back from the pane dictionary that InitCurrentCurve
            // filled for pane (0,0). If no entry was made, the out values fall back to null and
            // NaN, so callers must handle both.
            PaneDictionaryKey key = new PaneDictionaryKey(PaneType.CalibrationGraph, 0, 0);

            if (m_plot.m_panePropertyDic.ContainsKey(key))
            {
                curveFit = m_plot.m_panePropertyDic[key].m_icpCurveFit;
                // Standard-addition curves report the background SD. All other curves report the
                // blank SD.
                if (!m_plot.m_panePropertyDic[key].m_isDrawLinesForStandardAddition)
                {
                    avgSD = m_plot.m_panePropertyDic[key].m_averageBlankSD;
                }
                else
                {
                    avgSD = m_plot.m_panePropertyDic[key].m_averageBkgSD;
                }
            }
            else
            {
                curveFit = null;
                avgSD = Double.NaN;
            }

            this.Size = size;
            pane.DrawMarkers = drawMarkerValue;
        }

        #endregion

        #region Clean up

        /// <summary>
        /// detach event handler
        /// </summary>
        /// <param name="dataNaigator"></param>
        private void DetachEventHandler(DataNavigator dataNaigator)
        {
            dataNaigator.CompoundKeyChange -= OnCompoundKeyChange;
            dataNaigator.CompoundKeySortTypeChange -= OnCompoundKeySortTypeChange;
            dataNaigator.NavigateCalLevelChange -= OnNavigateCalLevelChange;
            dataNaigator.NavigateChange -= OnNavigateChange;
            dataNaigator.PresentationState.AnalysisEnd -= OnAnalysisEnd;
            dataNaigator.PresentationState.BatchOpenAccomplished -= OnBatchOpenAccomplished;
            dataNaigator.PresentationState.CalibrateEnd -= OnCalibrateEnd;
            dataNaigator.PresentationState.Context.CommandEnd -= OnCommandEnd;
            dataNaigator.PresentationState.ImportSampleAccomplished -= OnImportSampleAccomplished;
            dataNaigator.PresentationState.MethodEditingEnded -= OnMethodEditingEnded;
            dataNaigator.PresentationState.MethodEditingStarted -= OnMethodEditingStarted;
            dataNaigator.OutlierEnabledChange -= OnOutlierEnabledChange;
            dataNaigator.WorktableTabChange -= OnWorktableTabChange;
            dataNaigator.TuneStepFilterChange -= OnTuneStepFilterChange;
            dataNaigator.PresentationState.NumberFormatChanged -= OnNumberFormatChanged;
        }

        /// <summary>
        /// clean up
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

            // Handlers are detached after base disposal only when disposing, and the navigator
            // reference is cleared so they are not detached twice.
            if (disposing)
            {
                if (this.m_dataNavigator != null)
                {
                    this.DetachEventHandler(this.m_dataNavigator);
                    this.m_dataNavigator = null;
                }
            }
        }
        #endregion
        #region Configurations

        /// <summary>
        /// save the user settings
        /// </summary>
        private void SetConfiguration()
        {
            // This saves the same keys that SetCalPaneConfiguration reads, with widths and
            // booleans written as strings.
            CalCurveConfiguration.ShowCalibrationGrid = ShowCalibrationTable.ToString();
            CalCurveConfiguration.TwelveDisplayMode = this.TwelveDisplayMode;

            int calibrationPlotWidth = this.m_plot.Width;
            CalCurveConfiguration.CalibrationPlotWidth = calibrationPlotWidth.ToString();
            CalCurveConfiguration.CalibrationPreviousWidth = m_previousSize.Width.ToString();
            CalCurveConfiguration.CurveFitInfo = m_curveFitInfo;
            CalCurveConfiguration.CalCurveMode = m_calCurveMode.ToString();
        }

        #endregion


    }
}
