/*
 * Draws calibration curves, one pane per target compound in a grid of up to three rows of four,
 * and a semi-quantitative factor graph, on a plot control. InitializeData fills m_panePropertyDic,
 * keyed by pane type, row and column. drawCalibrationCurve then reads each compound's level rows,
 * fits an IcpCurveFit and stores ranges, fit and PlotData per pane, and titles and back colors are
 * set from the same entries. At paint time OnDrawPane overlays fit text and guide lines, while
 * zoom and autoscale overrides keep stored ranges, axes and tick intervals in step. DataNavigator
 * must be set before InitializeData.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.GUI;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Provides a plot control to display a calibration curve.
    /// </summary>
    public partial class CalCurvePlot : Agilent.MassMelvavelmetry.GUI.Plot.PlotControl
    {
        /// <summary>
        /// Multi-pane layout bounds used by InitializeData. The counter passed as the key's column
        /// position wraps once it reaches MaxColNum (4), and placement stops when the counter
        /// passed as the row position reaches MaxRowNum (3). At most 12 panes are laid out, the
        /// same limit as the Count &lt; 12 test there.
        /// </summary>
        internal const int MaxRowNum = 3;
        internal const int MaxColNum = 4;
        /// <summary>
        /// Headroom factor for default ranges: drawCalibrationCurve multiplies the largest X and Y
        /// by it, so a top standard at 20 gives a default X maximum of 30. For standard addition it
        /// also scales a negative crossing point, so a crossing at -4 widens the default X minimum
        /// to -6.
        /// </summary>
        internal const double calScaleFactor = 1.5;
        
        #region Datafields

        /// <summary>
        /// Display options read while drawing. m_curveFitInfo decides whether OnDrawPane writes the
        /// fit report at all. The m_outlierStatus flags decide whether an R or out-of-range outlier
        /// turns the R text red and the pane background LavenderBlush. OnDrawPane reads it for
        /// every solved calibration pane, so it must be set before such panes are painted.
        /// </summary>
        internal CalCurve m_calCurve;
        /// <summary>
        /// Holds the stack of event manipulators for this control. variableInitialization registers
        /// the control and pushes the calibration-graph manipulator. ChangeEventManipulator and
        /// OnZoomHistoryChanged inspect its Top. Dispose revokes the control and disposes the
        /// context.
        /// </summary>
        EventContext m_eventContext;
        // Point to a owner object of CalCurvePlot
        DataNavigator m_dataNavigator;

        /// <summary>
        /// The control's pane grid, captured once. drawCalibrationCurve, UpdatePaneTitle and
        /// UpdatePaneBackColor index it as [row, column] using the coordinates stored in dictionary
        /// keys.
        /// </summary>
        PaneCollection m_paneCollection;
        Pane m_pane;

        /// <summary>
        /// the pane that shares the same row and column with m_compoundRow.
        /// </summary>
        Pane m_activePane;
        /// <summary>
        /// the compoundrow that is corresponding with m_activePane.
        /// </summary>
        CompoundKey m_compoundKeyForActivePane;

        QuantitationDataSet.TargetCompoundRow m_targetCompoundRow;
        // store a copy of current DataSet.    
        QuantitationDataSet m_currentDataSet;

        /// <summary>
        /// Flag to indicate whether we should be in multiple-panes mode
        /// </summary>
        bool m_multiPaneMode;
        /// <summary>
        /// Per-pane state shared by every drawing, zoom and autoscale path. The key is pane type
        /// plus row and column. The value holds the compound row, fitted curve, current and default
        /// axis ranges, log and autoscale flags, and standard-addition results. InitializeData only
        /// adds keys that are absent, so an existing entry and its user ranges survive
        /// re-initialisation. VerifyPanePropertyDic empties it when any stored compound row cannot
        /// be read.
        /// </summary>
        internal Dictionary<PaneDictionaryKey, PaneProperties> m_panePropertyDic;
        /// <summary>
        /// While the navigator's command context reports a running command, OnDrawPane skips all of
        /// its overlays unless this flag is true.
        /// </summary>
        internal bool m_isCmdNotifyBatchOpened = false;

        /// <summary>
        /// Data members for Tune File Filter
        /// </summary>
        TuneStepFilterInfo m_tuneStepFilter;

        /// <summary>
        /// Graphics created once from the control and kept for its lifetime. The calibration X
        /// tick-interval calculation and the Y tick-interval calculation measure label text with
        /// it.
        /// </summary>
        Graphics m_graphis;

        /// <summary>
        /// Pane that receives the semi-quantitative graph title and axis titles; both title setters
        /// do nothing while it is null.
        /// </summary>
        internal Pane m_sqgraphPane;
        /// <summary>
        /// Legend rows for the semi-quantitative graph. DrawSQGraph rebuilds it on every call with
        /// one entry per series that has data, enabled or not, and DrawSQGraphLegend draws the
        /// entries in list order.
        /// </summary>
        internal List<SQFactorLegendInfo> m_sqfGraphList;
        /// <summary>
        /// Supplies the enabled flag, color and description of the original and the corrected
        /// factor series, which DrawSQGraph and DrawSQGraphLegend read.
        /// </summary>
        internal SQFactorGraphInfo m_sqFactorGraphInfo;

        /// <summary>
        /// Last analysis mode resolved by GetAnalysisMode. It starts as Timechart and is returned
        /// unchanged whenever the navigator reports no mode or one that cannot be parsed.
        /// </summary>
        AnalysisMode m_analysisModeForDrawCalibrationCurve;

        #endregion Datafields

        #region Constructors

        /// <summary>
        /// Initialize a new instance of CalCurvePlot class.
        /// </summary>
        public CalCurvePlot()
        {
            // InitializeComponent must run first because it creates the designer container.
            // variableInitialization then builds the event context, pane defaults and collections
            // that every later call relies on.
            InitializeComponent();

            variableInitialization();
        }

        /// <summary>
        /// Initialize a new instance of CalCurvePlot class.
        /// </summary>
        /// <param name="container">A container of controls.</param>
        public CalCurvePlot(System.ComponentModel.IContainer container)
        {
            // Adding the control to the supplied container makes that container dispose it along
            // with its other components.
            container.Add(this);

            InitializeComponent();

            variableInitialization();
        }

        /// <summary>
        /// Initialize the datafields of this class.
        /// </summary>
        private void variableInitialization()
        {
            // Order matters here. The context exists and the control is registered before the
            // calibration manipulator is pushed onto it. Pane [0,0] is fetched from Panes before
            // its defaults are applied.
            this.m_eventContext = new EventContext();

            // We must register ourself to the EventContext object.
            m_eventContext.RegisterControl(this);

            // Pushing makes this manipulator the context's Top, which is the starting state
            // ChangeEventManipulator expects for concentration mode.
            CalCurveGraphEventManipulator calCurveManipulator = new CalCurveGraphEventManipulator(m_eventContext, this);
            calCurveManipulator.Push();

            // Initialize our m_pane
            this.m_paneCollection = this.Panes;
            // The kept pane and the active pane both start at [0,0]. OnPaneSelectionChanged and
            // the AutoScale setter later move the active pane.
            this.m_pane = this.m_paneCollection[0, 0];
            this.m_activePane = this.m_paneCollection[0, 0];
            paneDefaultInitialization(this.m_activePane);

            // Stays empty until InitializeData or DrawSQGraph adds entries, so OnDrawPane draws no
            // overlays before then.
            m_panePropertyDic = new Dictionary<PaneDictionaryKey, PaneProperties>();

            // the CompoundKey of the pane chosed by the users.
            m_compoundKeyForActivePane = new CompoundKey();
            m_graphis = this.CreateGraphics();
            m_sqfGraphList = new List<SQFactorLegendInfo>();
            m_sqFactorGraphInfo = new SQFactorGraphInfo();
            m_analysisModeForDrawCalibrationCurve = AnalysisMode.Timechart;
        }

        #endregion Constructors

        /// <summary>
        /// Returns a pane to an empty state: blank titles, a linear 0 to 10 grid on both axes with
        /// no ticks or labels, no plot or marker data, and a white background. For panes that
        /// receive data, drawCalibrationCurve later turns ticks back on, sets titles and replaces
        /// the ranges.
        /// </summary>
        internal void paneDefaultInitialization(Pane pane)
        {
            pane.AxisX.Title.Text = string.Empty;
            pane.AxisY.Title.Text = string.Empty;
            pane.Title.Text = string.Empty;
            pane.AxisX.MinValue = 0;
            pane.AxisX.MaxValue = 10;
            pane.AxisY.MinValue = 0;
            pane.AxisY.MaxValue = 10;
            pane.AxisX.MajorTickInterval = 2;
            pane.AxisY.MajorTickInterval = 2;
            pane.AxisX.Title.Alignment = StringAlignment.Far;
            pane.AxisY.Title.Alignment = StringAlignment.Far;

            // Room for the Y title and tick labels: twice the title font height plus 12 pixels, so
            // a 13-pixel font gives 38 pixels. drawCalibrationCurve uses the same formula, so the
            // width does not change when data arrives.
            pane.AxisY.Extent = pane.AxisY.Title.Font.Height *2 + 12;
            
            // The secondary Y axis stays visible but has zero extent, white color and no ticks or
            // labels, so it takes no width. Its bounds are still subtracted in the tick-interval
            // size estimates.
            pane.AxisY2.Visible = true;
            pane.AxisY2.Extent = 0;
            pane.AxisY2.Color = Color.White;
            pane.AxisY2.MajorTickLabelVisible = false;
            pane.AxisY2.MajorTickVisible = false;
            
            // X tick labels show one decimal place until data is assigned.
            pane.AxisX.TickLabelFormat = "#0.0";
            pane.AxisX.IsLogScale = false;
            pane.AxisY.IsLogScale = false;

            // don't display ticks;
            pane.AxisX.MajorTickVisible = false;
            pane.AxisX.MajorTickLabelVisible = false;
            pane.AxisY.MajorTickVisible = false;
            pane.AxisY.MajorTickLabelVisible = false;

            // With PlotData null, OnDrawPane, OnZoomHistoryChanged and the range overrides all
            // skip this pane, because each one finds the dictionary entry through the PlotData's
            // pane type.
            pane.PlotData = null;
            pane.MarkerData = null;
            pane.BackColor = Color.White;
            pane.PlotArea.BackColor = Color.White;
        }

        internal void PanesInitialization(PaneCollection panes) 
        {
            foreach (Pane pane in panes) 
            {
                paneDefaultInitialization(pane);
            }
        }

        #region IPropertiesOwner implementation

        /// <summary>
        /// Owner that supplies batch, sample and compound keys and command state.
        /// drawCalibrationCurve, DrawSQGraph and UpdatePaneBackColor dereference it without a null
        /// check, so it must be assigned before InitializeData. OnKeyDown ignores keys while it is
        /// null.
        /// </summary>
        internal DataNavigator DataNavigator
        {
            get
            {
                return this.m_dataNavigator;
            }
            set
            {
                this.m_dataNavigator = value;
            }
        }

        internal Pane ActivePane
        {
            get
            {
                return this.m_activePane;
            }
        }

        /// <summary>
        /// Updated from the dictionary entry whenever OnPaneSelectionChanged accepts a newly
        /// selected pane.
        /// </summary>
        internal CompoundKey CompoundKeyForActivePane
        {
            get
            {
                return this.m_compoundKeyForActivePane;
            }

            set
            {
                this.m_compoundKeyForActivePane = value;
            }
        }

        /// <summary>
        /// Swaps the manipulator at the top of the event context between the calibration-graph and
        /// semi-quantitative graph handlers. A switch happens only when the opposite handler is on
        /// top. If any other manipulator is on top, or the requested one already is, the stack is
        /// left unchanged. Modes other than Conc and SQCoefficient are ignored.
        /// </summary>
        public void ChangeEventManipulator(CalCurveMode calCurveMode)
        {
            IEventManipulator top = m_eventContext.Top;
            if (calCurveMode == CalCurveMode.Conc)
            {
                if (top is CalCurveGraphEventManipulator)
                {
                    return;
                }
                else if (top is SQFactorGraphEventManipulator)
                {
                    m_eventContext.Pop(top);
                    CalCurveGraphEventManipulator calCurveManipulator = new CalCurveGraphEventManipulator(m_eventContext, this);
                    calCurveManipulator.Push();
                }
            }
            else if (calCurveMode == CalCurveMode.SQCoefficient)
            {
                if (top is CalCurveGraphEventManipulator)
                {
                    m_eventContext.Pop(top);
                    SQFactorGraphEventManipulator sqFactorGraphEventManipulator = new SQFactorGraphEventManipulator(m_eventContext, this);
                    sqFactorGraphEventManipulator.Push();
                }
            }
        }
    #endregion


        /// <summary>
        /// Keeps stored ranges in step with interactive zooming. Any zoom history change on the
        /// active pane turns its autoscale flag off. When the top manipulator is a box zoom,
        /// stretch or shift handler, tick intervals are recomputed. If the X range of the zoomed
        /// pane at the active position differs from the stored one, the new X and Y ranges are
        /// stored and only that pane's curve is resampled.
        /// </summary>
        protected override void OnZoomHistoryChanged(ZoomHistoryEventArgs e)
        {
            base.OnZoomHistoryChanged(e);

            if (m_activePane != null && m_activePane.PlotData != null)
            {
                PlotData pd = m_activePane.PlotData as PlotData;

                PaneDictionaryKey key = new PaneDictionaryKey(pd.PaneType, m_activePane.Row, m_activePane.Column);
                
                if (this.m_panePropertyDic.ContainsKey(key))
                {
                    // This is set before the manipulator test, so a zoom change from any source
                    // leaves the pane out of automatic rescaling. That lasts until both
                    // default-scale flags are set again or the AutoScale setter changes it.
                    m_panePropertyDic[key].m_AutoScale = false;

                    IEventManipulator manipulator = m_eventContext == null ? null : m_eventContext.Top;
                    if (manipulator is BoxZoomEventManipulator ||
                        manipulator is StretchEventManipulator ||
                        manipulator is ShiftEventManipulator)
                    {
                        AdjustTickLabelInterval(m_activePane);

                        foreach (Pane pane in e.NewZoomInfo.Panes)
                        {
                            if (pane.Column == m_activePane.Column &&
                                pane.Row == m_activePane.Row &&
                                m_currentDataSet != null)
                            {
                                // Only an X change triggers the update; a zoom that alters Y alone
                                // leaves the stored ranges as they were. For example, a stored X
                                // range of 0 to 15 zoomed to 2 to 8 stores 2 and 8 together with
                                // the pane's current Y limits.
                                if (this.m_panePropertyDic[key].m_MaxX != pane.AxisX.MaxValue ||
                                    this.m_panePropertyDic[key].m_MinX != pane.AxisX.MinValue)
                                {
                                    // Clearing both default flags makes drawCalibrationCurve keep
                                    // these user ranges instead of overwriting them with freshly
                                    // computed defaults. It also makes drawCalibrationCurve set
                                    // m_AutoScale false.
                                    this.m_panePropertyDic[key].m_IsUseDefaultScaleYList = false;
                                    this.m_panePropertyDic[key].m_IsUseDefaultScaleXList = false;


                                    this.m_panePropertyDic[key].m_MinX = pane.AxisX.MinValue;
                                    this.m_panePropertyDic[key].m_MinY = pane.AxisY.MinValue;
                                    this.m_panePropertyDic[key].m_MaxX = pane.AxisX.MaxValue;
                                    this.m_panePropertyDic[key].m_MaxY = pane.AxisY.MaxValue;
                                    if (pd.PaneType == PaneType.CalibrationGraph)
                                    {
                                        // Passing the pane restricts recomputation to it, so its
                                        // curve is resampled pixel by pixel across the new X range
                                        // while other panes stay untouched.
                                        drawCalibrationCurve(m_currentDataSet, pane);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overlays the fit report, standard-addition guides and sample crosshair after the base
        /// control has drawn the pane. It stops early while a command runs, when any stored row is
        /// unreadable, when the pane has no PlotData or dictionary entry, or when its fit is
        /// missing or unsolved. Semi-quantitative panes get only their legend. Every overlay
        /// position is a pane-relative value shifted by the pane rectangle.
        /// </summary>
        protected override void OnDrawPane(DrawPaneEventArgs e)
        {
            base.OnDrawPane(e);

            if (this.m_dataNavigator != null &&
                this.m_dataNavigator.PresentationState.Context.IsCommandRunning &&
                !this.m_isCmdNotifyBatchOpened)
            {
                return;
            }

            // A false result means the dictionary has just been cleared, so there is nothing valid
            // to draw against.
            bool isAvailable = VerifyPanePropertyDic();
            if (!isAvailable)
            {
                return;
            }

            Graphics g = e.Graphics;
            Rectangle rect = e.Pane.PlotArea.Bounds;
            int columnNumer = e.Pane.Column;
            int rowNumer = e.Pane.Row;

            PaneDictionaryKey key;
            PlotData mdObject = e.Pane.MarkerData as PlotData;
            PlotData pdObject = e.Pane.PlotData as PlotData;

            QuantitationDataSet.TargetCompoundRow compoundRow;
            IcpCurveFit icpCurveFit;
            PaneType paneType;
            // The key comes from the plot data's pane type, so a pane can only be matched after
            // drawCalibrationCurve or DrawSQGraph has assigned its PlotData.
            if (pdObject != null)
            {
                paneType = pdObject.PaneType;
                key = new PaneDictionaryKey(paneType, rowNumer, columnNumer);
                if (m_panePropertyDic.ContainsKey(key))
                {
                    compoundRow = m_panePropertyDic[key].m_CompoundRow;
                    icpCurveFit = m_panePropertyDic[key].m_icpCurveFit;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Semi-quantitative panes show their legend and nothing else.
            if (paneType == PaneType.SemiQuantFactorGraph)
            {
                DrawSQGraphLegend(e);
                return;
            }

            // if data has not been set yet.
            if (icpCurveFit == null)
            {
                return;
            }

            // An unsolved fit suppresses the standard-addition guides and the sample crosshair as
            // well as the report text.
            if (!icpCurveFit.IsSolved)
            {
                return;
            }

            // Next, draw curve fit report info
            rect.X = rect.X + e.PaneRectangle.Left;
            // Together with the X shift before it, this converts the plot-area bounds, which are
            // relative to the pane, into control coordinates by adding the pane rectangle's
            // origin.
            rect.Y = rect.Y + e.PaneRectangle.Top;
            // Indent three space at left.
            rect.X = rect.X + 3;
            // Moving the left edge three pixels right and narrowing the width by three keeps the
            // right edge where it was.
            rect.Width = rect.Width - 3;

            // Backup clip information
            Region currentClip = g.Clip;

            // Compute and assign new clip region
            Region newClip = new Region(rect);

            // Intersecting with the existing clip keeps the report inside both the plot area and
            // whatever clip the caller set. The finally block restores the original region.
            if (currentClip != null)
            {
                newClip.Intersect(currentClip);
            }

            g.Clip = newClip;

            string text;
            
            try
            {
                // When m_curveFitInfo is false no text is drawn, but the clip is still restored
                // and the guide lines below are still drawn.
                if (this.m_calCurve.m_curveFitInfo)
                {
                    // Holds the localized unit appended to the DL and BEC values; it stays empty
                    // when the row has no units.
                    text = "";
                    
                    try
                    {
                        if (!compoundRow.IsConcentrationUnitsNull())
                        {
                            try
                            {
                                // The parse ignores case. A unit string that is not a
                                // ConcentrationUnits name is shown as stored.
                                ConcentrationUnits concUnits =
                                        (ConcentrationUnits)Enum.Parse(typeof(ConcentrationUnits),
                                                                      compoundRow.ConcentrationUnits,
                                                                      true);
                                text = EnumUtils.LocalizeEnumString(concUnits);
                            }
                            catch
                            {
                                text = compoundRow.ConcentrationUnits;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Leaving here still runs the finally block, so the clip is restored, but
                        // neither the guides nor the crosshair are drawn for this pane.
                        return;
                    }                   

                    string calibrationY = LocalizableResIcpCalCurve.CalibCurveYEqual;
                    string calibrationR = LocalizableResIcpCalCurve.CalibCurveREqual;
                    string calibrationDL = LocalizableResIcpCalCurve.CalibCurveDLEqual;
                    string calibrationBEC = LocalizableResIcpCalCurve.CalibCurveBECEqual;

                    // The significant-number format is handed to the fit before its Equation is
                    // read below.
                    icpCurveFit.ForamtString = UIConfiguration.SignificantNumber;
                    CalibrationMethod calibMethod = CalibrationMethod.External;
                    // Without a parent batch row the External default stands.
                    if (compoundRow != null && 
                        compoundRow.BatchRowParent != null)
                    {
                        QuantitationDataSet.BatchRow batchRow = compoundRow.BatchRowParent;
                        try
                        {
                            // If the batch's calibration method cannot be parsed, the External
                            // default is kept. Both External and StandardAddition show
                            // the fit equation; any other method leaves the localized "y ="
                            // caption as the first line.
                            calibMethod = (CalibrationMethod)Enum.Parse(typeof(CalibrationMethod), batchRow.CalibrationMethod, true);
                        }
                        catch
                        {

                        }
                    }

                    if (calibMethod == CalibrationMethod.External)
                    {
                        calibrationY = icpCurveFit.Equation;
                    }
                    else if (calibMethod == CalibrationMethod.StandardAddition)
                    {
                        calibrationY = icpCurveFit.Equation;
                    }

                    try
                    {
                        // If formatting R throws, the exception message is printed in place of the
                        // R line instead of aborting the paint.
                        calibrationR = string.Format(LocalizableResIcpCalCurve.CalibCurveREqual + " {0}", icpCurveFit.R.ToString(NumberFormats.GetCalRFormat()));
                    }
                    catch (Exception ex)
                    {
                        calibrationR = ex.Message;
                    }

                    // The detection limit uses the zero-level blank SD normally. It uses the
                    // background-level SD when standard-addition lines are drawn.
                    // drawCalibrationCurve stores both values.
                    double averageBlankSD;
                    if (!m_panePropertyDic[key].m_isDrawLinesForStandardAddition)
                    {
                        averageBlankSD = m_panePropertyDic[key].m_averageBlankSD;
                    }
                    else
                    {
                        averageBlankSD = this.m_panePropertyDic[key].m_averageBkgSD;
                    }

                    // The background SD is NaN when no enabled background level had an RSD. In
                    // that case the DL line shows its caption followed by three dashes.
                    if (!Double.IsNaN(averageBlankSD))
                    {
                        calibrationDL = string.Format(LocalizableResIcpCalCurve.CalibCurveDLEqual + " {0} {1}",
                                                      icpCurveFit.CalculateDL(averageBlankSD).ToString(NumberFormats.GetDlFormat()),
                                                      text);
                    }
                    else
                    {
                        calibrationDL = string.Format(LocalizableResIcpCalCurve.CalibCurveDLEqual + "---"
                            );
                    }

                    // BEC comes straight from the fit and carries the same unit text as DL.
                    calibrationBEC = string.Format(LocalizableResIcpCalCurve.CalibCurveBECEqual + " {0} {1}",
                                                    icpCurveFit.BEC.ToString(NumberFormats.GetBECFormat()),
                                                    text);


                    // Lines are stacked one font height apart, with pos counting the lines already
                    // drawn. For a linear fit not forced through the origin and outside standard
                    // addition, the four lines start at rect.Top, +h, +2h and +3h for font height
                    // h.
                    using (Brush brush = new SolidBrush(this.ForeColor))
                    {
                        int fontHeight = this.Font.Height;

                        int pos = 0;

                        g.DrawString(calibrationY, this.Font, brush, rect.Left, rect.Top + fontHeight * pos);
                        ++pos;

                        // Forced-origin and quadratic fits omit the R line, so DL moves up into
                        // its slot.
                        if (icpCurveFit.CurveFitOriginProp != IcpCurveFitOrigin.originForce &&
                            icpCurveFit.CurveFitTypeProp != IcpCurveFitType.fitQuadratic)
                        {
                            string curveFitRStatus = string.Empty;
                            if (!compoundRow.IsOutlierMinimumCurveFitRNull())
                            {
                                curveFitRStatus = compoundRow.OutlierMinimumCurveFitR;
                            }

                            // R turns red only when the row's minimum-R outlier status is High or
                            // Low and the CurveFitR outlier option is on. Every other case uses
                            // the foreground brush.
                            if ("High".Equals(curveFitRStatus) || "Low".Equals(curveFitRStatus))
                            {
                                if (m_calCurve.m_outlierStatus.CurveFitR)
                                {
                                    using (Brush brushRed = new SolidBrush(Color.Red))
                                    {
                                        g.DrawString(calibrationR, this.Font, brushRed, rect.Left, rect.Top + fontHeight * pos);
                                    }
                                }
                                else
                                {
                                    g.DrawString(calibrationR, this.Font, brush, rect.Left, rect.Top + fontHeight * pos);
                                }
                            }
                            else
                            {
                                g.DrawString(calibrationR, this.Font, brush, rect.Left, rect.Top + fontHeight * pos);
                            }
                            
                            ++pos;
                        }

                        g.DrawString(calibrationDL, this.Font, brush, rect.Left, rect.Top + fontHeight * pos);
                        ++pos;

                        // BEC is left out in standard-addition mode, which makes the DL line the
                        // last one.
                        if (!this.m_panePropertyDic[key].m_isDrawLinesForStandardAddition)
                        {
                            g.DrawString(calibrationBEC, this.Font, brush, rect.Left, rect.Top + fontHeight * pos);
                            ++pos;
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, including the return after a unit failure. The
                // Graphics never keeps the narrowed clip, and the new region is released.
                g.Clip = currentClip;
                newClip.Dispose();
            }

            // draw dashed lines for standard addtion
            if (icpCurveFit.IsSolved && this.m_panePropertyDic[key].m_isDrawLinesForStandardAddition)
            {
                // In standard-addition mode three guides are drawn in control coordinates. A red
                // horizontal line marks the average background response across the X range, a red
                // vertical line marks the X where the curve reaches that response, and a black
                // vertical line marks X = 0. The first two are drawn when their value lies within
                // the axis range, inclusive; the zero line only when 0 lies strictly inside.
                double averageBkg = this.m_panePropertyDic[key].m_averageBkg;
                double crossPointXOfAverageBkgAndCulCurve = this.m_panePropertyDic[key].m_crossPointXOfAverageBkgAndCulCurve;
                double xAxisMin = e.Pane.AxisX.MinValue;
                double xAxisMax = e.Pane.AxisX.MaxValue;
                double yAxixMin = e.Pane.AxisY.MinValue;
                double yAxixMax = e.Pane.AxisY.MaxValue;

                // A pen width of 0 makes GDI+ draw a one-pixel line whatever the transform.
                using (Pen redDotPen = new Pen(Color.Red, 0))
                {
                    if (yAxixMin <= averageBkg && yAxixMax >= averageBkg)
                    {
                        // DataToPoint returns pane-relative pixels, so the pane rectangle's origin
                        // is added to reach control coordinates.
                        Point dataStartPoint = e.Pane.DataToPoint(xAxisMin, averageBkg);
                        Point dataEndPoint = e.Pane.DataToPoint(xAxisMax, averageBkg);

                        Point startPoint = new Point(e.PaneRectangle.Left + dataStartPoint.X,
                                                         e.PaneRectangle.Top + dataStartPoint.Y);
                        Point endPoint = new Point(e.PaneRectangle.Left + dataEndPoint.X,
                                                       e.PaneRectangle.Top + dataEndPoint.Y);

                        SafeDrawLine(g, redDotPen, startPoint, endPoint);
                    }
                    if (xAxisMin <= crossPointXOfAverageBkgAndCulCurve && xAxisMax >= crossPointXOfAverageBkgAndCulCurve)
                    {
                        Point dataStartPoint = e.Pane.DataToPoint(crossPointXOfAverageBkgAndCulCurve, yAxixMin);
                        Point dataEndPoint = e.Pane.DataToPoint(crossPointXOfAverageBkgAndCulCurve, yAxixMax);

                        Point startPoint = new Point(e.PaneRectangle.Left + dataStartPoint.X,
                                                         e.PaneRectangle.Top + dataStartPoint.Y);
                        Point endPoint = new Point(e.PaneRectangle.Left + dataEndPoint.X,
                                                       e.PaneRectangle.Top + dataEndPoint.Y);

                        SafeDrawLine(g, redDotPen, startPoint, endPoint);
                    }
                }

                using (Pen blackDotPen = new Pen(Color.Black, 0))
                {
                    if (xAxisMin < 0 && xAxisMax > 0)
                    {
                        Point dataStartPoint = e.Pane.DataToPoint(0, yAxixMin);
                        Point dataEndPoint = e.Pane.DataToPoint(0, yAxixMax);

                        Point startPoint = new Point(e.PaneRectangle.Left + dataStartPoint.X,
                                                         e.PaneRectangle.Top + dataStartPoint.Y);
                        Point endPoint = new Point(e.PaneRectangle.Left + dataEndPoint.X,
                                                       e.PaneRectangle.Top + dataEndPoint.Y);


                        SafeDrawLine(g, blackDotPen, startPoint, endPoint);
                    }
                }
            }

            // Draw the vertical and horizontal lines of unknown sample point if it exists.
            if (mdObject.m_SamplePointExist && !this.m_dataNavigator.CalInfoBitmapCreating &&
                mdObject.m_SamplePoint.X > e.Pane.AxisX.MinValue &&
                mdObject.m_SamplePoint.X < e.Pane.AxisX.MaxValue &&
                mdObject.m_SamplePoint.Y > e.Pane.AxisY.MinValue &&
                mdObject.m_SamplePoint.Y < e.Pane.AxisY.MaxValue)
            {
                // The crosshair is drawn only when a sample point exists, no calibration bitmap is
                // being created, and the point lies strictly inside both axis ranges. A vertical
                // line runs from the bottom of the Y axis up to the point, and a horizontal line
                // runs from the left of the X axis across to it. Each line is labelled with its
                // value.
                using (Pen blackDotPen = new Pen(Color.Black, 0))
                {
                    // GDI+ dash pattern of dash and gap lengths 6, 2, 3 and 2, in units of the pen
                    // width.
                    float[] pattern = { 6F, 2, 3, 2 };
                    blackDotPen.DashPattern = pattern;

                    // A log-scale axis cannot map zero or negative values, so the vertical line
                    // then starts at 1 instead.
                    double startY = e.Pane.AxisY.MinValue;
                    if (e.Pane.AxisY.IsLogScale &&
                        startY <= 0)
                    {
                        startY = 1;
                    }

                    Point dataStartLinePoint = e.Pane.DataToPoint(mdObject.m_SamplePoint.X, startY);
                    Point dataEndLinePoint = e.Pane.DataToPoint(mdObject.m_SamplePoint.X, mdObject.m_SamplePoint.Y);
                    Point startLinePoint = new Point(e.PaneRectangle.Left + dataStartLinePoint.X,
                                                     e.PaneRectangle.Top + dataStartLinePoint.Y);
                    Point endLinePoint = new Point(e.PaneRectangle.Left + dataEndLinePoint.X,
                                                   e.PaneRectangle.Top + dataEndLinePoint.Y);
                    SafeDrawLine(g, blackDotPen, startLinePoint, endLinePoint);

                    Point dataStartLinePoint2 = e.Pane.DataToPoint(e.Pane.AxisX.MinValue, mdObject.m_SamplePoint.Y);
                    Point dataEndLinePoint2 = e.Pane.DataToPoint(mdObject.m_SamplePoint.X, mdObject.m_SamplePoint.Y);
                    Point startLinePoint2 = new Point(e.PaneRectangle.Left + dataStartLinePoint2.X,
                                                     e.PaneRectangle.Top + dataStartLinePoint2.Y);
                    Point endLinePoint2 = new Point(e.PaneRectangle.Left + dataEndLinePoint2.X,
                                                   e.PaneRectangle.Top + dataEndLinePoint2.Y);

                    SafeDrawLine(g, blackDotPen, startLinePoint2, endLinePoint2);

                    // Each label sits one pixel right of its line's start and one font height plus
                    // a pixel above it. The X value appears near the bottom of the vertical line,
                    // and the Y value at the left end of the horizontal line.
                    startLinePoint.X += 1;
                    startLinePoint.Y -= (this.Font.Height + 1);
                    string numX = string.Format("{0}", mdObject.m_SamplePoint.X.ToString(UIConfiguration.SignificantNumber));
                    SafeDrawString(g, numX, this.Font, Brushes.Black, startLinePoint);

                    startLinePoint2.X += 1;
                    startLinePoint2.Y -= (this.Font.Height + 1);
                    string numY = string.Empty;
                    // Rows with an internal standard, meaning a non-empty ISTD mass or an ISTD
                    // compound ID, show Y in the ratio format. Other rows use the count or CPS
                    // format.
                    if ((!compoundRow.IsISTDMZNull() && !string.IsNullOrEmpty(compoundRow.ISTDMZ)) ||
                         !compoundRow.IsISTDCompoundIDNull())
                    {
                        numY = string.Format("{0}", mdObject.m_SamplePoint.Y.ToString(UIConfiguration.ISTDRatioFormat));
                    }
                    else
                    {
                        numY = string.Format("{0}", mdObject.m_SamplePoint.Y.ToString(UIConfiguration.CpsOrCountFormat));
                    }
                    SafeDrawString(g, numY, this.Font, Brushes.Black, startLinePoint2);
                }
            }

        }

        /// <summary>
        /// Arrow keys drive navigation and never reach the base control. Right and Left move to the
        /// next or previous compound only when one exists. Down calls InformMoveSamples with true
        /// and Up with false. Every other key goes to the base. With no navigator, all keys are
        /// dropped, including non-arrow ones.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.m_dataNavigator == null)
                return;

            if (e.KeyCode == Keys.Right)
            {
                if (this.m_dataNavigator.HasNextCompoundKey())
                {
                    m_dataNavigator.GotoNextCompoundKey();
                }
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (this.m_dataNavigator.HasPrevCompoundKey())
                {
                    m_dataNavigator.GotoPrevCompoundKey();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                this.m_dataNavigator.InformMoveSamples(true);
            }
            else if (e.KeyCode == Keys.Up)
            {
                this.m_dataNavigator.InformMoveSamples(false);
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Reports the preferred X limit to the base control. The lower bound is the pane's stored
        /// default minimum, or 0 when the pane has no entry, and the upper bound is unlimited. A
        /// standard-addition pane whose default minimum moved to -6 therefore allows X below zero.
        /// </summary>
        public override PlotRange GetPreferredXRangeLimit(int row, int column)
        {            
            double minX = 0;
            Pane activePane = this.Panes[row, column];

            if (activePane != null &&
                activePane.PlotData != null)
            {
                PlotData pd = activePane.PlotData as PlotData;
                if (pd != null)
                {
                    PaneType paneType = pd.PaneType;
                    PaneDictionaryKey key = new PaneDictionaryKey(paneType, row, column);
                    if (this.m_panePropertyDic.ContainsKey(key))
                    {
                        minX = this.m_panePropertyDic[key].m_MinXdefault;
                    }
                }
            }

            return new PlotRange(minX, Double.MaxValue);
        }

        /// <summary>
        /// Every pane reports a preferred Y limit of zero and above.
        /// </summary>
        public override PlotRange GetPreferredYRangeLimit(int row, int column)
        {
            return new PlotRange(0, Double.MaxValue);
        }

        /// <summary>
        /// A selected pane becomes the active pane only when it carries PlotData with a dictionary
        /// entry, and its compound key is then copied from that entry. Selecting a pane without
        /// PlotData unselects all panes. A pane whose PlotData has no entry leaves the previous
        /// active pane in place.
        /// </summary>
        protected override void OnPaneSelectionChanged(PaneEventArgs e)
        {
            base.OnPaneSelectionChanged(e);
            
            if (this.GetSelectedPane()!= null)
            {
                // Get the Active Pane.
                Pane selectedPane = this.GetSelectedPane();

                if (selectedPane != null && selectedPane.PlotData != null)
                {
                    PlotData pd = selectedPane.PlotData as PlotData;
                    if (pd != null)
                    {
                        PaneType paneType = pd.PaneType;

                        PaneDictionaryKey key = new PaneDictionaryKey(paneType, selectedPane.Row, selectedPane.Column);

                        if (this.m_panePropertyDic.ContainsKey(key))
                        {
                            // Initialize Active Pane components.
                            m_activePane = this.GetSelectedPane();

                            m_compoundKeyForActivePane = this.m_panePropertyDic[key].m_compoundKey;
                            return;
                        }
                    }


                }
                else
                {
                    this.UnselectAllPanes();
                }
            }
        }

        /// <summary>
        /// The context is revoked and disposed only on an explicit Dispose, not during
        /// finalisation, before the base class releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            /// Only when the object is disposed by me, we
            /// revoke it from the EventContext.
            if (disposing && this.m_eventContext != null)
            {
                m_eventContext.RevokeControl(this);
                m_eventContext.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Initialize the data to display on the CalibrationCurve area.
        /// </summary>
        /// <param name="row">The TargetCompoundRow in the dataset.</param>
        /// <param name="currentDataSet">The quantitation dataset which contains the row.</param>
        public virtual void InitializeData(QuantitationDataSet.TargetCompoundRow row,
                                           QuantitationDataSet currentDataSet)
        {
            // Initialize all data fields.
            this.m_currentDataSet = currentDataSet;

            // Stores the dataset and row for later redraws and adds dictionary entries for the
            // panes to show. It then fits and draws every entry, and finally sets titles and back
            // colors, which depend on the fit results.
            this.m_targetCompoundRow = row;

            // Recompute the range of the Gird.
            int columNumber = 0;
            int rowNumber = 0;

            PaneType paneType = PaneType.CalibrationGraph;

            // Called for its side effect: if any stored compound row cannot be read, the whole
            // dictionary is emptied, so the entries below start fresh.
            VerifyPanePropertyDic();

            PaneDictionaryKey key;
            // Multi-pane mode takes the navigator's current page of compound keys and finds each
            // key's target row in the current batch. Panes fill a row of four before moving to the
            // next row, so the sixth key lands at row 1, column 1. Placement stops at the first
            // key without a matching row, after three rows, or once the dictionary holds 12
            // entries.
            if (m_multiPaneMode == true)
            {
                CompoundKey[] calibCompoundKeys = this.m_dataNavigator.CurrentPageCompoundKeys.ToArray();

                for (int index = 0; (this.m_panePropertyDic.Count < 12 && index < calibCompoundKeys.Length); ++index)
                {
                    QuantitationDataSet.TargetCompoundRow compoundRowInPage = null;
                    foreach (QuantitationDataSet.TargetCompoundRow compoundRow in
                            this.m_dataNavigator.CurrentBatchRow.GetTargetCompoundRows())
                    {
                        if (calibCompoundKeys[index].Matches(compoundRow))
                        {
                            compoundRowInPage = compoundRow;
                            break;
                        }
                    }
                    if (compoundRowInPage == null) { break; }

                    if (rowNumber >= MaxColNum)
                    {
                        rowNumber = 0;
                        columNumber++;
                    }
                    if (columNumber >= MaxRowNum) { break; }

                    key = new PaneDictionaryKey(paneType, columNumber, rowNumber);
                    PaneProperties poP = new PaneProperties(compoundRowInPage, false, false);
                    // An entry already at this position is kept, so a compound placed there
                    // earlier stays even if the page now lists another one.
                    if (!this.m_panePropertyDic.ContainsKey(key))
                    {
                        this.m_panePropertyDic.Add(key, poP);
                    }

                    rowNumber++;
                }
            }
            else
            {
                // Single-pane mode uses position (0,0). Because an existing entry is kept, the row
                // passed in is used only when that position was empty or the dictionary had just
                // been cleared.
                key = new PaneDictionaryKey(paneType, columNumber, rowNumber);
                PaneProperties poP = new PaneProperties(row, false, false);

                if (!this.m_panePropertyDic.ContainsKey(key))
                {
                    this.m_panePropertyDic.Add(key, poP);
                }
            }

            // update the calibration graph settings
            drawCalibrationCurve(this.m_currentDataSet, null);

            // Titles come after drawing because they read the fit, its status and the enabled
            // point count that drawCalibrationCurve stores.
            UpdatePaneTitle();

            UpdatePaneBackColor();
        }

        /// <summary>
        /// Reads CompoundID from the row of every entry that is not a semi-quantitative graph. A
        /// null row, or one whose column access throws, makes the read fail. Then every entry is
        /// removed, the semi-quantitative one included, and false is returned. True means every row
        /// could be read.
        /// </summary>
        private bool VerifyPanePropertyDic()
        {
            PaneProperties poP;
            PaneDictionaryKey key;
            // Verify all keys' validation. 
            try
            {
                foreach (KeyValuePair<PaneDictionaryKey, PaneProperties> kv in m_panePropertyDic)
                {
                    poP = kv.Value;
                    key = kv.Key;
                    if (key.PaneType != PaneType.SemiQuantFactorGraph)
                    {
                        QuantitationDataSet.TargetCompoundRow compoundRow = poP.m_CompoundRow;
                        short compoundID = compoundRow.CompoundID;
                    }
                }

                return true;
            }
            catch
            {
                this.m_panePropertyDic.Clear();
                return false;
            }
        }


        /// <summary>
        /// Compute all the parameters, including IcpCurveFit, which are necessary to build the calibration curve.
        /// </summary>
        /// <param name="currentDataSet"></param>
        private void drawCalibrationCurve(QuantitationDataSet currentDataSet, Pane targetPane)
        {
            // Recomputes every pane entry, or only the pane passed in, from the dataset. It counts
            // usable calibration levels, builds plot points and fit arrays, fits the curve and
            // derives default and current axis ranges. It then samples the curve per pixel and
            // assigns PlotData, titles and tick intervals to the pane. Nothing happens without a
            // valid batch and sample or a parsable analysis mode.
            PaneDictionaryKey key;
            int columNumber = 0;
            int rowNumber = 0;

            AppCommandContext context = m_dataNavigator.PresentationState.Context;
            if (m_dataNavigator.BatchId < 0 || m_dataNavigator.SampleId < 0) return;

            QuantitationDataSet.BatchRow row = currentDataSet.GetSampleRow(m_dataNavigator.BatchId, m_dataNavigator.SampleId);

            /// analysis mode is invalid
            if (row.IsAnalysisModeNull()) return;

            AnalysisMode analysisMode;
            // The navigator's batch analysis mode takes precedence, and the sample row's mode is
            // the fallback. Parsing ignores case, and an unknown name returns without touching any
            // pane.
            string modeName = m_dataNavigator.GetBatchAnalysisMode;
            if(string.IsNullOrEmpty(modeName))
            {
                if (!row.IsAnalysisModeNull())
                {
                    modeName = row.AnalysisMode;
                }
                else
                {
                   return;
                }
            }

            if (!string.IsNullOrEmpty(modeName))
            {
                try
                {
                    analysisMode = (AnalysisMode)Enum.Parse(typeof(AnalysisMode), modeName, true);
                }
                catch
                {
                    return;
                }
            }
            else
            {
                return;
            }
            
            // Each entry is processed on its own; the per-pane sums and sentinels below are reset
            // at the top of every iteration.
            foreach (KeyValuePair<PaneDictionaryKey, PaneProperties> kv in m_panePropertyDic)
            {
                PaneProperties poP = kv.Value;
                key = kv.Key;


                double averageBlankSD = 0;
                double averageBkgSD = 0;
                double averageBkg = 0;
                List<double> blankSDList = new List<double>();
                double sampleConc = 0;
                string yAxisUnitString = string.Empty;
                // Sentinel value. averageConcentration stays equal to it until zero-concentration
                // levels set it to their mean response, and only then is blank-offset fitting
                // used.
                double averageResponse = -10000;
                double averageConcentration = averageResponse;

                QuantitationDataSet.TargetCompoundRow compoundRow = poP.m_CompoundRow;
                if (compoundRow != null)
                {
                    IcpCurveFit icpCurveFit = new IcpCurveFit();

                    if (analysisMode == AnalysisMode.Chromatogram)
                    {
                        yAxisUnitString = LocalizableResIcpCalCurve.AxisYTitleCount;
                    }
                    else if (analysisMode == AnalysisMode.Timechart)
                    {
                        yAxisUnitString = LocalizableResIcpCalCurve.AxisYTitleCPS;
                    }
                    else if (analysisMode == AnalysisMode.Spectrum)
                    {
                        yAxisUnitString = LocalizableResIcpCalCurve.AxisYTitleCount;
                    }
                    else
                    {
                        // Only the batch modes Chromatogram, Timechart and Spectrum have a Y axis
                        // title. Any other mode aborts the whole redraw with an exception.
                        throw new UIException("Unknown analysis mode was detected in CalCurePlot.");
                    }

                    columNumber = key.ColumnNumber;
                    rowNumber = key.RowNumber;

                    Pane activePane = m_paneCollection[rowNumber, columNumber];
                    // A null target pane means every entry is recomputed. Otherwise all other
                    // entries are skipped and left untouched.
                    if (targetPane == null || targetPane == activePane)
                    {
                        // The first Batch row for the compound's batch and sample supplies the
                        // calibration method, sample type and execute flag. The method parse here
                        // ignores case but has no fallback, so an unknown name throws, whereas
                        // OnDrawPane falls back to External.
                        string filterBatchAndSampleID = string.Format("{0}={1} AND {2}={3}",
                                            Schema.Batch.BatchID, compoundRow.BatchID,
                                            Schema.Batch.SampleID, compoundRow.SampleID);
                        QuantitationDataSet.BatchRow[] batchRows =
                            (QuantitationDataSet.BatchRow[])currentDataSet.Batch.Select(filterBatchAndSampleID);

                        CalibrationMethod calibMethod = (CalibrationMethod)Enum.Parse(typeof(CalibrationMethod), batchRows[0].CalibrationMethod, true);

                        // Standard-addition guides need both flags: the sample must be in the
                        // calibration category and be marked for analysis.
                        bool isCalibCategorySample = m_dataNavigator.IsCalibCaregorySample(batchRows[0].SampleType);
                        bool isExecuteAnalysis = batchRows[0].ExecuteAnalysisFlag;

                        /// Use the calibID if the Quant operation is not associated with the Acquisition Data
                        short calibrationID = m_dataNavigator.CalibrationID;
                        // With -1 nothing in this pane is recomputed, and whatever PlotData it had
                        // stays.
                        if (calibrationID != -1)
                        {
                            // Selects this compound's level rows for the given batch and
                            // calibration ID.
                            string filterCalibration = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                                            Schema.Batch.BatchID, compoundRow.BatchID,
                                            Schema.Calibration.CalibrationID, calibrationID,
                                            Schema.TargetCompound.CompoundID, compoundRow.CompoundID);
                            QuantitationDataSet.CalibrationRow[] calibrationRows =
                                (QuantitationDataSet.CalibrationRow[])currentDataSet.Calibration.Select(filterCalibration);

                            // A null ISTD mass is rejected outright. An empty string means no
                            // internal standard and selects raw responses below.
                            if (compoundRow.IsISTDMZNull())
                            {
                                throw new System.NotImplementedException("TargetCompound.ISTDMZ is null!");
                            }

                            // The first pass counts levels. A level is usable when it has a
                            // concentration and a response, or, with an ISTD, a finite response
                            // factor. Counters: usable levels, usable ones at -1, enabled usable
                            // ones, enabled ones at neither 0 nor -1, and enabled ones at -1.
                            // Enabled levels at -1, 0, 1, 5 and 10 plus a disabled one at 20 give
                            // 6, 1, 5, 3 and 1.
                            int length = calibrationRows.GetLength(0);
                            int calibPointsAvailable = 0;
                            int calibPointsAvailableInCurce = 0;
                            int calPointsEnable = 0;
                            int calPointsEnableInCurce = 0;
                            int blankLevel = 0;

                            for (int j = 0; j < length; j++)
                            {
                                if (compoundRow.ISTDMZ == "")
                                {
                                    if (!calibrationRows[j].IsLevelResponseNull() &&
                                        !calibrationRows[j].IsLevelConcentrationNull())
                                    {
                                        calibPointsAvailable++;
                                        if (calibrationRows[j].LevelConcentration == -1)
                                        {
                                            calibPointsAvailableInCurce++;
                                        }

                                        if (!calibrationRows[j].IsLevelEnableNull() &&
                                            calibrationRows[j].LevelEnable)
                                        {
                                            calPointsEnable++;

                                            if (calibrationRows[j].LevelConcentration != 0
                                                && calibrationRows[j].LevelConcentration != -1)
                                            {
                                                calPointsEnableInCurce++;
                                            }

                                            if (calibrationRows[j].LevelConcentration == -1)
                                            {
                                                blankLevel++;
                                            }
                                        }


                                    }
                                }
                                else// ISTD
                                {
                                    // In ISTD mode any level row switches the Y title to ratio,
                                    // whether or not that row is usable.
                                    yAxisUnitString = LocalizableResIcpCalCurve.AxisYTitleRatio;
                                    if (!calibrationRows[j].IsLevelResponseFactorNull() &&
                                        !Double.IsInfinity(calibrationRows[j].LevelResponseFactor) &&
                                        !calibrationRows[j].IsLevelConcentrationNull())
                                    {
                                        calibPointsAvailable++;
                                        if (calibrationRows[j].LevelConcentration == -1)
                                        {
                                            calibPointsAvailableInCurce++;
                                        }

                                        if (!calibrationRows[j].IsLevelEnableNull() &&
                                            calibrationRows[j].LevelEnable)
                                        {
                                            calPointsEnable++;

                                            if (calibrationRows[j].LevelConcentration != 0
                                                && calibrationRows[j].LevelConcentration != -1)
                                            {
                                                calPointsEnableInCurce++;
                                            }

                                            if (calibrationRows[j].LevelConcentration == -1)
                                            {
                                                blankLevel++;
                                            }
                                        }
                                    }
                                }
                            }
                            // The enabled count excludes -1 levels, which makes it 4 in the
                            // example above. UpdatePaneTitle shows the zero-points message when it
                            // is 0.
                            m_panePropertyDic[key].m_availableCalibPoints = calibPointsAvailable;
                            m_panePropertyDic[key].m_enabledCalibPoints = calPointsEnable - blankLevel;
                            /// Don't count blanlevel in calibpointsenable
                            int tempEnableCalPoints = calPointsEnable - blankLevel;// use to compute sd

                            // With no level rows the zero counts above are stored, but the pane
                            // keeps its previous PlotData and ranges.
                            if (calibrationRows.Length != 0)
                            {
                                // There is one plotted point per usable level except those at -1.
                                // In the example that gives 6 - 1 = 5 points: 0, 1, 5, 10 and the
                                // disabled 20.
                                PlotData plotData = new PlotData(calibPointsAvailable - calibPointsAvailableInCurce,
                                                                 calibrationRows[0].BatchID,
                                                                 calibrationRows[0].SampleID,
                                                                 calibrationRows[0].CompoundID);

                                // In this mode OnDrawPane also leaves out the sample crosshair.
                                if (m_dataNavigator.CalInfoBitmapCreating)
                                {
                                    plotData.SetDrawingCalBitmap();
                                }

                                // blank levels are excluded when the curve is fitted.
                                int dataLength = tempEnableCalPoints;
                                // The fit arrays hold the enabled levels other than -1, four in
                                // the example (0, 1, 5, 10), and sdValues runs parallel to them.
                                // The two arrays after them hold only the enabled non-zero levels,
                                // three in the example, for blank-offset fitting.
                                double[] concToBeFit = new double[dataLength];
                                double[] responseToBeFit = new double[dataLength];
                                double[] sdValues = new double[dataLength];

                                double[] concsToBeFit = new double[calPointsEnableInCurce];
                                double[] responsesToBeFit = new double[calPointsEnableInCurce];

                                double averageSD = 0;
                                double averageResp = 0;
                                double bkgResponseSum = 0;
                                int zeroLevelCount = 0;
                                int bkgLevelCount = 0;
                                int bkgSDLevelCount = 0;

                                double minX = 0;
                                double maxX = 0;
                                double minY = 0;
                                double maxY = 0;
                                double minXForLog = Double.MaxValue;
                                double minYForLog = Double.MaxValue;

                                // A sample point is plotted only for samples outside the
                                // calibration category that have both an average concentration and
                                // an average response. A concentration strictly between -1000 and
                                // 1e40, such as 12.5, is accepted. Any other value, including
                                // -1000 itself, only marks the sample abnormal, and
                                // UpdatePaneTitle then appends a note.
                                if (!isCalibCategorySample &&
                                    !compoundRow.IsAverageConcentrationNull() &&
                                    !compoundRow.IsAverageTargetResponseNull())
                                {
                                    double sampleResult = compoundRow.AverageConcentration;// average sample concentration.
                                    double areaResult = compoundRow.AverageTargetResponse;

                                    double lowerThreshold = -1 * Math.Pow(10.00, 3.00);//define the lower threshold value (exponential).
                                    double uperThreshold = 1 * Math.Pow(10.00, 40.00);//define the upper threshold value (exponential).

                                    if (sampleResult > lowerThreshold && sampleResult < uperThreshold)
                                    {
                                        plotData.m_AbnormalSampleConc = false;

                                        plotData.m_SamplePointExist = true;
                                        plotData.m_SamplePoint.X = sampleResult;
                                        plotData.m_SamplePoint.Y = areaResult;
                                        try
                                        {
                                            plotData.m_SampleDetMode =
                                                 (DetectorMode)Enum.Parse(typeof(DetectorMode),
                                                                     compoundRow.DetectorMode, true);
                                        }
                                        catch
                                        {
                                            // An unknown detector mode name falls back to Mixed.
                                            plotData.m_SampleDetMode = DetectorMode.Mixed;
                                        }


                                        // Range tracking starts from 0 for both minimum and
                                        // maximum, so every range includes zero at this stage. The
                                        // sample point widens the range like any standard.
                                        if (sampleResult > maxX)
                                        {
                                            maxX = sampleResult;
                                        }
                                        if (sampleResult < minX)
                                        {
                                            minX = sampleResult;
                                        }
                                        if (areaResult > maxY)
                                        {
                                            maxY = areaResult;
                                        }
                                        if (areaResult < minY)
                                        {
                                            minY = areaResult;
                                        }
                                    }
                                    else
                                    {
                                        plotData.m_AbnormalSampleConc = true;
                                    }
                                }


                                // j indexes all enabled standard levels (blank and non-blank), i
                                // indexes only non-blank standards, and pointIndex indexes plotted points.
                                // The first pass sized the arrays for exactly these counts.
                                int j = 0;
                                int pointIndex = 0;
                                int i = 0;
                                // The second pass fills the arrays. An enabled level at -1 only
                                // feeds the background sums. Any other enabled level goes into the
                                // fit arrays at j, and also into the blank sums when its stored
                                // concentration is 0 or into the non-zero arrays at i otherwise.
                                // Separately, every usable level not at -1, enabled or not,
                                // becomes a plotted point carrying its disabled flag.
                                for (int k = 0; k < length; k++)
                                {
                                    if (compoundRow.ISTDMZ == "")
                                    {
                                        if (!calibrationRows[k].IsLevelResponseNull() &&
                                            !calibrationRows[k].IsLevelEnableNull() &&
                                            !calibrationRows[k].IsLevelConcentrationNull())
                                        {
                                            if (calibrationRows[k].LevelEnable)
                                            {
                                                /// store the blank level data in valiable but not plot data 
                                                if (calibrationRows[k].LevelConcentration == -1)
                                                {
                                                    bkgResponseSum += calibrationRows[k].LevelResponse;
                                                    bkgLevelCount++;
                                                    if (!calibrationRows[k].IsLevelRSDNull())
                                                    {
                                                        // RSD is a percentage, so SD = RSD × response / 100.
                                                        // An RSD of 2 on a response of 50000 gives 1000.
                                                        averageBkgSD += calibrationRows[k].LevelRSD * calibrationRows[k].LevelResponse / 100;
                                                        bkgSDLevelCount++;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!calibrationRows[k].IsLevelNameForDisplayNull() &&
                                                         calibrationRows[k].LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                                                    {
                                                        // A level displayed as SpecialLevelName.Blank is
                                                        // fitted at concentration 0 whatever its stored
                                                        // concentration is.
                                                        concToBeFit[j] = 0;
                                                    }
                                                    else
                                                    {
                                                        concToBeFit[j] = calibrationRows[k].LevelConcentration;
                                                    }
                                                    responseToBeFit[j] = calibrationRows[k].LevelResponse;

                                                    if (calibrationRows[k].IsLevelRSDNull())
                                                    {
                                                        sdValues[j] = 0;
                                                    }
                                                    else
                                                    {
                                                        sdValues[j] = calibrationRows[k].LevelRSD * calibrationRows[k].LevelResponse / 100;
                                                    }

                                                    if (calibrationRows[k].LevelConcentration == 0)
                                                    {
                                                        averageResp += calibrationRows[k].LevelResponse;
                                                        blankSDList.Add(calibrationRows[k].LevelResponse);
                                                        zeroLevelCount++;
                                                        averageSD += sdValues[j];
                                                    }
                                                    else
                                                    {
                                                        concsToBeFit[i] = calibrationRows[k].LevelConcentration;
                                                        responsesToBeFit[i] = calibrationRows[k].LevelResponse;

                                                        i++;
                                                    }

                                                    j++;
                                                }
                                            }

                                            if (calibrationRows[k].LevelConcentration != -1)
                                            {
                                                if (!calibrationRows[k].IsLevelNameForDisplayNull() &&
                                                    calibrationRows[k].LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                                                {
                                                    plotData.m_Point[pointIndex].X = 0;
                                                }
                                                else
                                                {
                                                    plotData.m_Point[pointIndex].X = calibrationRows[k].LevelConcentration;
                                                }
                                                plotData.m_Point[pointIndex].Y = calibrationRows[k].LevelResponse;
                                                plotData.m_LevelID[pointIndex] = calibrationRows[k].LevelID;
                                                // A missing detector mode is stored as the Mixed
                                                // name, so every point has one.
                                                if (!calibrationRows[k].IsDetectorModeNull())
                                                {
                                                    plotData.m_detectorMode[pointIndex] = calibrationRows[k].DetectorMode;
                                                }
                                                else
                                                {
                                                    plotData.m_detectorMode[pointIndex] = DetectorMode.Mixed.ToString();
                                                }
                                                if (calibrationRows[k].IsLevelRSDNull())
                                                {
                                                    plotData.m_sd[pointIndex] = 0;
                                                }
                                                else
                                                {
                                                    plotData.m_sd[pointIndex] = calibrationRows[k].LevelRSD * calibrationRows[k].LevelResponse / 100;
                                                }

                                                if (minX > plotData.m_Point[pointIndex].X)
                                                {
                                                    minX = plotData.m_Point[pointIndex].X;
                                                }
                                                if (maxX < plotData.m_Point[pointIndex].X)
                                                {
                                                    maxX = plotData.m_Point[pointIndex].X;
                                                }
                                                if (minY > plotData.m_Point[pointIndex].Y)
                                                {
                                                    minY = plotData.m_Point[pointIndex].Y;
                                                }
                                                if (maxY < plotData.m_Point[pointIndex].Y)
                                                {
                                                    maxY = plotData.m_Point[pointIndex].Y;
                                                }

                                                // These track the smallest positive X and Y, which
                                                // become the log-scale lower bounds further on.
                                                if (minXForLog > plotData.m_Point[pointIndex].X &&
                                                    plotData.m_Point[pointIndex].X > 0)
                                                {
                                                    minXForLog = plotData.m_Point[pointIndex].X;
                                                }
                                                if (minYForLog > plotData.m_Point[pointIndex].Y &&
                                                    plotData.m_Point[pointIndex].Y > 0)
                                                {
                                                    minYForLog = plotData.m_Point[pointIndex].Y;
                                                }

                                                // Disabled levels stay in the plot with their flag
                                                // set but take no part in the fit.
                                                if (calibrationRows[k].LevelEnable)
                                                {
                                                    plotData.m_pointDisabled[pointIndex] = false;
                                                }
                                                else
                                                {
                                                    plotData.m_pointDisabled[pointIndex] = true;
                                                }

                                                pointIndex++;
                                            }
                                        }
                                    }
                                    else // ISTD
                                    {

                                        if (!calibrationRows[k].IsLevelResponseFactorNull() &&
                                            !Double.IsInfinity(calibrationRows[k].LevelResponseFactor) &&
                                            !calibrationRows[k].IsLevelEnableNull() &&
                                            !calibrationRows[k].IsLevelConcentrationNull())
                                        {
                                            // Mirrors the non-ISTD branch, using the finite
                                            // response factor wherever that branch uses the raw
                                            // response, including SD, background sums and plotted
                                            // Y.
                                            double responseValue = calibrationRows[k].LevelResponseFactor;
                                            if (calibrationRows[k].LevelEnable)
                                            {
                                                /// store the blank level data in valiable but not plot data 
                                                if (calibrationRows[k].LevelConcentration == -1)
                                                {
                                                    bkgResponseSum += responseValue;
                                                    bkgLevelCount++;
                                                    if (!calibrationRows[k].IsLevelRSDNull())
                                                    {
                                                        averageBkgSD += calibrationRows[k].LevelRSD * responseValue / 100;
                                                        bkgSDLevelCount++;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!calibrationRows[k].IsLevelNameForDisplayNull() &&
                                                        calibrationRows[k].LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                                                    {
                                                        concToBeFit[j] = 0;
                                                    }
                                                    else
                                                    {
                                                        concToBeFit[j] = calibrationRows[k].LevelConcentration;
                                                    }
                                                    responseToBeFit[j] = responseValue;

                                                    if (calibrationRows[k].IsLevelRSDNull())
                                                    {
                                                        sdValues[j] = 0;
                                                    }
                                                    else
                                                    {
                                                        sdValues[j] = calibrationRows[k].LevelRSD * responseValue / 100;
                                                    }

                                                    if (calibrationRows[k].LevelConcentration == 0)
                                                    {
                                                        averageResp += responseValue;
                                                        blankSDList.Add(responseValue);
                                                        zeroLevelCount++;
                                                        averageSD += sdValues[j];
                                                    }
                                                    else
                                                    {
                                                        concsToBeFit[i] = calibrationRows[k].LevelConcentration;
                                                        responsesToBeFit[i] = responseValue;

                                                        i++;
                                                    }
                                                    j++;
                                                }
                                            }

                                            if (calibrationRows[k].LevelConcentration != -1)
                                            {
                                                if (!calibrationRows[k].IsLevelNameForDisplayNull() &&
                                                    calibrationRows[k].LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                                                {
                                                    plotData.m_Point[pointIndex].X = 0;
                                                }
                                                else
                                                {
                                                    plotData.m_Point[pointIndex].X = calibrationRows[k].LevelConcentration;
                                                }

                                                plotData.m_Point[pointIndex].Y = responseValue;
                                                plotData.m_LevelID[pointIndex] = calibrationRows[k].LevelID;
                                                if (!calibrationRows[k].IsDetectorModeNull())
                                                {
                                                    plotData.m_detectorMode[pointIndex] = calibrationRows[k].DetectorMode;
                                                }
                                                else
                                                {
                                                    plotData.m_detectorMode[pointIndex] = DetectorMode.Mixed.ToString();
                                                }
                                                if (calibrationRows[k].IsLevelRSDNull())
                                                {
                                                    plotData.m_sd[pointIndex] = 0;
                                                }
                                                else
                                                {
                                                    plotData.m_sd[pointIndex] = calibrationRows[k].LevelRSD * responseValue / 100;
                                                }

                                                if (minX > plotData.m_Point[pointIndex].X)
                                                {
                                                    minX = plotData.m_Point[pointIndex].X;
                                                }
                                                if (maxX < plotData.m_Point[pointIndex].X)
                                                {
                                                    maxX = plotData.m_Point[pointIndex].X;
                                                }
                                                if (minY > plotData.m_Point[pointIndex].Y)
                                                {
                                                    minY = plotData.m_Point[pointIndex].Y;
                                                }
                                                if (maxY < plotData.m_Point[pointIndex].Y)
                                                {
                                                    maxY = plotData.m_Point[pointIndex].Y;
                                                }

                                                if (minXForLog > plotData.m_Point[pointIndex].X &&
                                                    plotData.m_Point[pointIndex].X > 0)
                                                {
                                                    minXForLog = plotData.m_Point[pointIndex].X;
                                                }
                                                if (minYForLog > plotData.m_Point[pointIndex].Y &&
                                                    plotData.m_Point[pointIndex].Y > 0)
                                                {
                                                    minYForLog = plotData.m_Point[pointIndex].Y;
                                                }

                                                if (calibrationRows[k].LevelEnable)
                                                {
                                                    plotData.m_pointDisabled[pointIndex] = false;
                                                }
                                                else
                                                {
                                                    plotData.m_pointDisabled[pointIndex] = true;
                                                }

                                                pointIndex++;
                                            }
                                        }
                                    }
                                }

                                // These are the means over the zero-concentration levels.
                                // Responses 100 and 120 with SDs 5 and 7 give a blank SD of 6 and
                                // an averageConcentration of 110. With no zero levels the stored
                                // blank SD keeps its earlier value and the sentinel stays in
                                // place.
                                if (zeroLevelCount != 0)
                                {
                                    averageBlankSD = averageSD / zeroLevelCount;
                                    averageConcentration = averageResp / zeroLevelCount;
                                    m_panePropertyDic[key].m_averageBlankSD = averageBlankSD;
                                }

                                // The background SD is averaged over the -1 levels that have an
                                // RSD. With none it is stored as NaN, which OnDrawPane shows as
                                // dashes.
                                if (bkgSDLevelCount != 0)
                                {
                                    averageBkgSD = averageBkgSD / bkgSDLevelCount;
                                    m_panePropertyDic[key].m_averageBkgSD = averageBkgSD;
                                }
                                else
                                {
                                    m_panePropertyDic[key].m_averageBkgSD = Double.NaN;
                                }

                                // Without background levels averageBkg is 0 for this pass, and the
                                // stored m_averageBkg is left as it was.
                                if (bkgLevelCount != 0)
                                {
                                    averageBkg = bkgResponseSum / bkgLevelCount;
                                    m_panePropertyDic[key].m_averageBkg = averageBkg;
                                }
                                else
                                {
                                    averageBkg = 0;
                                }



                                // The flag is only ever set here; nothing in this method clears
                                // it.
                                if (calibMethod == CalibrationMethod.StandardAddition)
                                {
                                    if (isCalibCategorySample)
                                    {
                                        if (isExecuteAnalysis)
                                        {
                                            m_panePropertyDic[key].m_isDrawLinesForStandardAddition = true;
                                        }
                                    }
                                }


                                // The axis scale types come from the entry's stored log flags.
                                if (activePane.AxisX != null)
                                {
                                    activePane.AxisX.IsLogScale = m_panePropertyDic[key].m_isLogScaleX;
                                }
                                if (activePane.AxisY != null)
                                {
                                    activePane.AxisY.IsLogScale = m_panePropertyDic[key].m_isLogScaleY;
                                }


                                // The log X lower bound is the power of ten at or below the
                                // smallest positive X: 0.35 gives log10 -0.46, floor -1, so 0.1.
                                // If the axis minimum is zero or negative, the stored minimum
                                // takes that bound only while autoscale is on. A positive axis
                                // minimum is kept as the stored minimum.
                                if (m_panePropertyDic[key].m_isLogScaleX)
                                {
                                    double tempMin = activePane.AxisX.MinValue;
                                    double minValue = Math.Log10(minXForLog);
                                    double valueFloor = Math.Floor(minValue);
                                    minX = Math.Pow(10, valueFloor);
                                    if (tempMin <= 0)
                                    {
                                        if (m_panePropertyDic[key].m_AutoScale)
                                        {
                                            this.m_panePropertyDic[key].m_MinX = minX;
                                        }
                                    }
                                    else
                                    {
                                        this.m_panePropertyDic[key].m_MinX = tempMin;
                                    }
                                }
                                // The same rule applies to the Y axis, using the smallest positive
                                // response.
                                if (m_panePropertyDic[key].m_isLogScaleY)
                                {
                                    double tempMin = activePane.AxisY.MinValue;
                                    double minValue = Math.Log10(minYForLog);
                                    double valueFloor = Math.Floor(minValue);
                                    minY = Math.Pow(10, valueFloor);
                                    if (tempMin <= 0)
                                    {
                                        if (m_panePropertyDic[key].m_AutoScale)
                                        {
                                            this.m_panePropertyDic[key].m_MinY = minY;
                                        }
                                    }
                                    else
                                    {
                                        this.m_panePropertyDic[key].m_MinY = tempMin;
                                    }
                                }


                                // A range still at 0 to 0, for instance with no plotted points and
                                // no sample, gets 10 as its maximum so the axis is not degenerate.
                                if (minX == 0 && maxX == 0)
                                {
                                    maxX = 10;
                                }
                                if (minY == 0 && maxY == 0)
                                {
                                    maxY = 10;
                                }

                                // The defaults are the data range with 1.5 times headroom on the
                                // maxima, so a maxY of 40000 gives 60000. Each default-scale flag
                                // copies the defaults into the current range for its axis.
                                // Autoscale is on only when both flags are set.
                                m_panePropertyDic[key].m_MinXdefault = minX;
                                m_panePropertyDic[key].m_MinYdefault = minY;
                                m_panePropertyDic[key].m_MaxXdefault = maxX * calScaleFactor;
                                m_panePropertyDic[key].m_MaxYdefault = maxY * calScaleFactor;
                                if (m_panePropertyDic[key].m_IsUseDefaultScaleXList)
                                {
                                    m_panePropertyDic[key].m_MinX = minX;
                                    m_panePropertyDic[key].m_MaxX = maxX * calScaleFactor;
                                }
                                if (m_panePropertyDic[key].m_IsUseDefaultScaleYList)
                                {
                                    m_panePropertyDic[key].m_MinY = minY;
                                    m_panePropertyDic[key].m_MaxY = maxY * calScaleFactor;
                                }
                                if (m_panePropertyDic[key].m_IsUseDefaultScaleXList &&
                                    m_panePropertyDic[key].m_IsUseDefaultScaleYList)
                                {
                                    m_panePropertyDic[key].m_AutoScale = true;
                                }
                                else
                                {
                                    m_panePropertyDic[key].m_AutoScale = false;
                                }
                                // Pane axes are moved only when at least one usable level exists.
                                if (calibPointsAvailable != 0)
                                {
                                    activePane.AxisX.MinValue = m_panePropertyDic[key].m_MinX;
                                    activePane.AxisX.MaxValue = m_panePropertyDic[key].m_MaxX;
                                    activePane.AxisY.MinValue = m_panePropertyDic[key].m_MinY;
                                    activePane.AxisY.MaxValue = m_panePropertyDic[key].m_MaxY;
                                }

                                IcpCurveFitType curveFitType = IcpCurveFitType.fitLinear;

                                // The fit name is parsed with case sensitivity and no fallback, so
                                // the row must hold an exact IcpCurveFitType name. Origin and
                                // weighting are optional and default to originIgnore and
                                // weightEqual.
                                curveFitType = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType), compoundRow.CurveFit, false);

                                IcpCurveFitOrigin curveFitOrigin = IcpCurveFitOrigin.originIgnore;
                                if (!compoundRow.IsCurveFitOriginNull())
                                {
                                    curveFitOrigin = (IcpCurveFitOrigin)Enum.Parse(typeof(IcpCurveFitOrigin), compoundRow.CurveFitOrigin, false);
                                }

                                IcpCurveFitWeighting curveFitWeighting = IcpCurveFitWeighting.weightEqual;
                                if (!compoundRow.IsCurveFitWeightNull())
                                {
                                    curveFitWeighting = (IcpCurveFitWeighting)Enum.Parse(typeof(IcpCurveFitWeighting),
                                                                                         compoundRow.CurveFitWeight, false);
                                }


                                // A fit is attempted only when at least one enabled level other
                                // than -1 exists; otherwise the fit object stays unsolved.
                                if (concToBeFit.Length != 0 &&
                                    responseToBeFit.Length != 0)
                                {
                                    bool weightingPossible =   false;
                                    // 1/SD² weighting is checked against the SD values, and any
                                    // other weighting against the data. If weighting is not
                                    // possible the fit falls back to equal weighting. The stored
                                    // flag then makes UpdatePaneTitle append the weighting failure
                                    // message.
                                    if (curveFitWeighting == IcpCurveFitWeighting.weightOneOverSDSquared)
                                    {
                                           weightingPossible = icpCurveFit.IsWeightingPossible(sdValues, curveFitType, curveFitWeighting, curveFitOrigin);
                                    }
                                    else
                                    {
                                         weightingPossible = icpCurveFit.IsWeightingPossible(concToBeFit, responseToBeFit, curveFitType, curveFitWeighting, curveFitOrigin);
                                  
                                    }

                                    this.m_panePropertyDic[key].m_weightingPossible = weightingPossible;
                                    if (!weightingPossible)
                                    {
                                        curveFitWeighting = IcpCurveFitWeighting.weightEqual;
                                    }


                                    // Blank-offset fitting applies only when zero levels exist:
                                    // the non-zero standards are fitted, and the zero-level
                                    // responses are passed separately. Otherwise all fit levels,
                                    // zero ones included, go to the fit along with the origin
                                    // mode.
                                    if (curveFitOrigin == IcpCurveFitOrigin.originBlankOffset && averageConcentration != averageResponse)
                                    {
                                        if (curveFitWeighting == IcpCurveFitWeighting.weightOneOverSDSquared)
                                        {
                                            icpCurveFit.Fit(concsToBeFit, responsesToBeFit, sdValues, blankSDList.ToArray(), curveFitType);
                                        }
                                        else
                                        {
                                            icpCurveFit.Fit(concsToBeFit, responsesToBeFit, blankSDList.ToArray(), curveFitType, curveFitWeighting);
                                        }
                                    }
                                    else
                                    {
                                        if (curveFitWeighting == IcpCurveFitWeighting.weightOneOverSDSquared)
                                        {
                                            icpCurveFit.Fit(concToBeFit, responseToBeFit, sdValues, curveFitType, curveFitOrigin);                                        
                                        }
                                        else
                                        {
                                            icpCurveFit.Fit(concToBeFit, responseToBeFit, curveFitType, curveFitWeighting, curveFitOrigin);
                                        }
                                    }
                                }

                                // The fit is stored even when unsolved, because OnDrawPane and
                                // UpdatePaneTitle read its status.
                                m_panePropertyDic[key].m_icpCurveFit = icpCurveFit;

                                List<PointD> pointList = new List<PointD>();

                                if (icpCurveFit.IsSolved)
                                {
                                    double scaleMinX = activePane.AxisX.MinValue;
                                    double scaleMaxX = activePane.AxisX.MaxValue;
                                    double scaleMinY = activePane.AxisY.MinValue;
                                    double tempMinY = scaleMinY;
                                    // The curve is clipped at zero response. Its starting point is
                                    // computed for the axis bottom or 0, whichever is higher.
                                    if (scaleMinY < 0)
                                    {
                                        tempMinY = 0;
                                    }

                                    // for standard Addition textout
                                    if (calibMethod == CalibrationMethod.StandardAddition)
                                    {
                                        if (isCalibCategorySample)
                                        {
                                            if (isExecuteAnalysis)
                                            {
                                                // Stores for OnDrawPane the X where the curve
                                                // crosses the average background response; B and C
                                                // are passed only when the fit defines them,
                                                // otherwise 0. On a linear X axis, a crossing left
                                                // of the default minimum widens that minimum to 1.5
                                                // times the crossing, so -4 gives -6. The pane axis
                                                // follows only when the default X flag is set, and
                                                // sampling then starts there.
                                                double crossPointXOfAverageBkgAndCulCurve;
                                                if (icpCurveFit.IsDefinedB())
                                                {
                                                    if (icpCurveFit.IsDefinedC())
                                                    {
                                                        crossPointXOfAverageBkgAndCulCurve = icpCurveFit.EvaluateInverseFitFunction(averageBkg, curveFitType, curveFitOrigin, icpCurveFit.A, icpCurveFit.B, icpCurveFit.C);
                                                    }
                                                    else
                                                    {
                                                        crossPointXOfAverageBkgAndCulCurve = icpCurveFit.EvaluateInverseFitFunction(averageBkg, curveFitType, curveFitOrigin, icpCurveFit.A, icpCurveFit.B, 0);
                                                    }
                                                }
                                                else
                                                {
                                                    crossPointXOfAverageBkgAndCulCurve = icpCurveFit.EvaluateInverseFitFunction(averageBkg, curveFitType, curveFitOrigin, icpCurveFit.A, 0, 0);
                                                }

                                                this.m_panePropertyDic[key].m_crossPointXOfAverageBkgAndCulCurve = crossPointXOfAverageBkgAndCulCurve;

                                                if (!this.m_panePropertyDic[key].m_isLogScaleX &&
                                                    (m_panePropertyDic[key].m_MinXdefault > crossPointXOfAverageBkgAndCulCurve))
                                                {
                                                    this.m_panePropertyDic[key].m_MinXdefault = crossPointXOfAverageBkgAndCulCurve * calScaleFactor;
                                                    if (m_panePropertyDic[key].m_IsUseDefaultScaleXList)
                                                    {
                                                        this.m_panePropertyDic[key].m_MinX = crossPointXOfAverageBkgAndCulCurve * calScaleFactor;
                                                        activePane.AxisX.MinValue = m_panePropertyDic[key].m_MinXdefault;
                                                    }

                                                    scaleMinX = m_panePropertyDic[key].m_MinXdefault;
                                                }
                                            }
                                        }

                                    }

                                    // in order to ensure to draw calCurve within scale
                                    if (icpCurveFit.IsDefinedB())
                                    {
                                        if (icpCurveFit.IsDefinedC())
                                        {
                                            sampleConc = icpCurveFit.EvaluateInverseFitFunction(tempMinY, curveFitType, curveFitOrigin, icpCurveFit.A, icpCurveFit.B, icpCurveFit.C);
                                        }
                                        else
                                        {
                                            sampleConc = icpCurveFit.EvaluateInverseFitFunction(tempMinY, curveFitType, curveFitOrigin, icpCurveFit.A, icpCurveFit.B, 0);
                                        }
                                    }
                                    else
                                    {
                                        sampleConc = icpCurveFit.EvaluateInverseFitFunction(tempMinY, curveFitType, curveFitOrigin, icpCurveFit.A, 0, 0);
                                    }

                                    // This is where the curve meets the bottom of the visible
                                    // response range. It is inserted at the sampling step whose X
                                    // interval contains its X, so the drawn curve starts exactly
                                    // on that level instead of at the next pixel.
                                    PointD curveFitMinPoint = new PointD();
                                    curveFitMinPoint.X = sampleConc;
                                    curveFitMinPoint.Y = tempMinY;

                                    // The curve is sampled once per horizontal pixel between the
                                    // axis minimum and maximum. Each pixel column is converted
                                    // back to a concentration and the fitted response is evaluated
                                    // there, so a 300-pixel range yields about 301 samples. prevX
                                    // holds the previous concentration for the insertion test.
                                    double prevX = scaleMinX;
                                    // Now start to calculate equiprobable points.
                                    Point scaleMinPointForTransform =
                                        activePane.DataToPoint(activePane.AxisX.MinValue, activePane.AxisY.MinValue);
                                    Point scaleMaxPointForTransform =
                                        activePane.DataToPoint(activePane.AxisX.MaxValue, activePane.AxisY.MaxValue);
                                    Point iterationPoint = new Point();
                                    for (int cnt = scaleMinPointForTransform.X; cnt <= scaleMaxPointForTransform.X; ++cnt)
                                    {
                                        iterationPoint.X = cnt;
                                        iterationPoint.Y = scaleMinPointForTransform.Y;
                                        Double conc;
                                        double dummy;
                                        // Convert current x-coordinate to the 
                                        // left end coordinate of data region.
                                        activePane.PointToData(iterationPoint, out conc, out dummy);

                                        // Now compute the response value by the given conc
                                        Double response = icpCurveFit.Response(conc);

                                        PointD curPoint = new PointD();
                                        curPoint.X = conc;
                                        curPoint.Y = response;

                                        if (curveFitMinPoint.X >= prevX && curveFitMinPoint.X < curPoint.X)
                                        {
                                            pointList.Add(curveFitMinPoint);
                                        }
                                        // Responses of zero or below are left out, so the curve is
                                        // drawn only above zero.
                                        if (curPoint.Y > 0)
                                        {
                                            pointList.Add(curPoint);
                                        }

                                        prevX = curPoint.X;
                                    }

                                    // The sampled curve becomes a single solid black line series
                                    // on the plot data.
                                    plotData.AddRowData(pointList, Color.Black, DashStyle.Solid);
                                }

                                // Level highlighting and selection follow the navigator only in
                                // single-pane mode.
                                if (!MultiPaneMode)
                                {
                                    plotData.HighlightenedLevel = m_dataNavigator.ActiveLevelID;
                                    plotData.SelectedLevels = m_dataNavigator.SelectedLevelIDs;
                                }
                                // The same object serves as plot data and marker data. OnDrawPane
                                // reads the sample point from the marker data and the dictionary
                                // key from the plot data.
                                activePane.PlotData = plotData;
                                activePane.MarkerData = plotData;
                                activePane.DrawMarkers = true;
                                activePane.AxisX.Title.Alignment = StringAlignment.Center;
                                activePane.AxisY.Title.Alignment = StringAlignment.Center;

                                if (activePane.AxisY.IsLogScale)
                                {
                                    activePane.AxisY.TickLabelFormat = string.Empty;
                                }
                                else
                                {
                                    activePane.AxisY.TickLabelFormat = "SeparateExponentFormat";
                                }
                                activePane.AxisY.Extent = activePane.AxisY.Title.Font.Height *2 + 12;
                                activePane.AxisY.Title.Text = yAxisUnitString;

                                // compute concentration label, for example "Sample Conc. (ug/L))".
                                string unit = LocalizableResIcpCalCurve.NotAvailavle;  // Default value
                                // The X title uses the localized unit name when the units parse,
                                // and the stored text when they do not. It uses the caption
                                // without a unit when the row has no units.
                                string unitString = string.Empty;
                                if (!compoundRow.IsConcentrationUnitsNull())
                                {
                                    unit = compoundRow.ConcentrationUnits;
                                    try
                                    {
                                        ConcentrationUnits concUnits =
                                            (ConcentrationUnits)Enum.Parse(typeof(ConcentrationUnits), unit, true);
                                        unitString = EnumUtils.LocalizeEnumString(concUnits);
                                    }
                                    catch
                                    {
                                        unitString = unit;
                                    }
                                }

                                // Ticks hidden by paneDefaultInitialization are turned back on for
                                // panes that receive data.
                                activePane.AxisX.MajorTickVisible = true;
                                activePane.AxisX.MajorTickLabelVisible = true;
                                activePane.AxisY.MajorTickVisible = true;
                                activePane.AxisY.MajorTickLabelVisible = true;
                                activePane.AxisX.Title.Text = string.IsNullOrEmpty(unitString) ? LocalizableResIcpCalCurve.AxisXTitleConcentrationWOUnit : String.Format(LocalizableResIcpCalCurve.AxisXTitleConcentration, unitString);
                                // Intervals are computed last because they depend on the axis
                                // ranges set above.
                                activePane.AxisX.MajorTickInterval = CalcurateAxisXMajorTickInterval(activePane);
                                activePane.AxisY.MajorTickInterval = CalcurateAxisYMajorTickInterval(activePane);

                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Resolves the current analysis mode. With no mode from the navigator it returns the
        /// cached value. When the navigator's name differs from the cached enum name, it parses
        /// that name ignoring case and caches the result; on failure it traces and keeps the old
        /// value.
        /// </summary>
        private AnalysisMode GetAnalysisMode()
        {  
            // if m_dataNavigator.PresentationState.Context is already closed.
            if (string.IsNullOrEmpty(this.m_dataNavigator.GetBatchAnalysisMode))
            {
                return this.m_analysisModeForDrawCalibrationCurve;
            }
            // if current analysis mode is different from the last, change the analysis mode and redraw.
            else if (this.m_analysisModeForDrawCalibrationCurve.ToString() != this.m_dataNavigator.GetBatchAnalysisMode)
            {
                try
                {
                    AnalysisMode analysisMode = (AnalysisMode)Enum.Parse(typeof(AnalysisMode),
                                                this.m_dataNavigator.GetBatchAnalysisMode, true);
                    this.m_analysisModeForDrawCalibrationCurve = analysisMode;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, "CalCurvePlot, GetAnalysis()");
                }
            }

            return this.m_analysisModeForDrawCalibrationCurve;
        }

        /// <summary>
        /// Recomputes every pane from the stored dataset; titles and back colors are not refreshed
        /// here.
        /// </summary>
        internal void reDrawCalibrationCurve()
        {
            this.drawCalibrationCurve(m_currentDataSet, null);
        }


        /// <summary>
        /// Sets a bold title for every entry's pane. Solved fits show the compound key, any ISTD
        /// description, a note when weighting was not possible, and the abnormal-sample note.
        /// Unsolved fits show the compound key plus the reason: no enabled points, not converged,
        /// too few points, response out of range, or unknown error.
        /// </summary>
        private void UpdatePaneTitle()
        {
            PaneDictionaryKey key;
            int columNumber = 0;
            int rowNumber = 0;
            foreach (KeyValuePair<PaneDictionaryKey, PaneProperties> kv in this.m_panePropertyDic)
            {
                key = kv.Key;
                columNumber = key.ColumnNumber;
                rowNumber = key.RowNumber;

                // A new bold font is derived from the pane's current title font on each call.
                Font oldFont = m_paneCollection[rowNumber, columNumber].Title.Font;
                Font newFont = new Font(oldFont, FontStyle.Bold);
                m_paneCollection[rowNumber, columNumber].Title.Font = newFont;


                PlotData plotData = m_paneCollection[rowNumber, columNumber].PlotData as PlotData;

                QuantitationDataSet.TargetCompoundRow compoundRow = this.m_panePropertyDic[key].m_CompoundRow;

                IcpCurveFit icpCurveFit = this.m_panePropertyDic[key].m_icpCurveFit;

                int availableNumberOfCalibrationPoints = this.m_panePropertyDic[key].m_enabledCalibPoints;
                string abnormalSampleConcString = string.Empty;
                if (plotData != null && plotData.m_AbnormalSampleConc)
                {
                    abnormalSampleConcString = LocalizableResIcpCalCurve.AbnormalSampleConc;
                }

                if (icpCurveFit != null && icpCurveFit.IsSolved)
                {
                    // For a solved fit the title is replaced only when the row has a name, a
                    // non-zero MZ or a tune step; otherwise the previous title stays.
                    if (compoundRow != null &&
                        (!compoundRow.IsCompoundNameNull() || compoundRow.MZ != 0 || !compoundRow.IsTuneStepNull()))
                    {

                        string istdContent = GetISTDDescription(compoundRow);
                        CompoundKey compKey = new CompoundKey(compoundRow);
                        if (this.m_panePropertyDic[key].m_weightingPossible)
                        {
                            m_paneCollection[rowNumber, columNumber].Title.Text = compKey.ToString() + istdContent + abnormalSampleConcString;
                        }
                        else
                        {
                            m_paneCollection[rowNumber, columNumber].Title.Text = compKey.ToString() + istdContent + " (" + LocalizableResIcpCalCurve.WeightingFailMessage + ")" + abnormalSampleConcString;
                        }
                    }
                }
                else
                {
                    string compoundIDCompoundName = string.Empty;
                    string istdContent = string.Empty;
                    if (compoundRow != null)
                    {
                        CompoundKey compKey = new CompoundKey(compoundRow);
                        compoundIDCompoundName = compKey.ToString();
                        istdContent = GetISTDDescription(compoundRow);
                    }

                    string firstPartOfTitle = compoundIDCompoundName + istdContent + " ";

                    // With no enabled points the zero-points message is shown unless the fit type
                    // is fitExclude, in which case only the compound part appears. An unparsable
                    // fit name counts as linear. A row with no fit type leaves the title
                    // unchanged.
                    if (availableNumberOfCalibrationPoints == 0)
                    {
                        if (compoundRow != null &&
                            !compoundRow.IsCurveFitNull())
                        {
                            IcpCurveFitType curveFitType = IcpCurveFitType.fitLinear;
                            try
                            {
                                curveFitType = (IcpCurveFitType)Enum.Parse(typeof(IcpCurveFitType),
                                                                            compoundRow.CurveFit,
                                                                            false);
                            }
                            catch
                            {
                                curveFitType = IcpCurveFitType.fitLinear;
                            }
                            if (curveFitType != IcpCurveFitType.fitExclude)
                            {
                                m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle + LocalizableResIcpCalCurve.AvailableCalibrationPointsZero;
                            }
                            else if (compoundRow != null &&
                                    (!compoundRow.IsCompoundNameNull() || compoundRow.MZ != 0 || !compoundRow.IsTuneStepNull()))
                            {
                                m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle;
                            }
                        }
                    }
                    else
                    {
                        // Each fit status maps to its own description. A status not listed here
                        // leaves the previous title unchanged.
                        if (icpCurveFit.CurveFitStatus == CurveFitStatus.NotConverged)
                        {
                            m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle +
                                LocalizableResIcpCalCurve.CurveFitStatusDescriptionNotConverged;
                        }
                        else if (icpCurveFit.CurveFitStatus == CurveFitStatus.NotEnoughDataPoints)
                        {
                            // For rows flagged as internal standards, too few points is not
                            // reported, and only the compound part is shown.
                            if (!compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag)
                            {
                                m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle;
                            }
                            else
                            {
                                m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle +
                               LocalizableResIcpCalCurve.CurveFitStatusDescriptionNotEnoughDataPoints;
                            }
                                
                        }
                        else if (icpCurveFit.CurveFitStatus == CurveFitStatus.ResponseOutOfCalRange)
                        {
                            m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle +
                            LocalizableResIcpCalCurve.CurveFitStatusDescriptionResponseOutOfRange;
                        }
                        else if (icpCurveFit.CurveFitStatus == CurveFitStatus.UnknownError)
                        {
                            m_paneCollection[rowNumber, columNumber].Title.Text = firstPartOfTitle +
                            LocalizableResIcpCalCurve.CurveFitStatusDescriptionUnknownError;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds the ISTD suffix: a space, the ISTD caption and the element string of the internal
        /// standard. That compound is looked up in the stored dataset by the row's batch and sample
        /// and its ISTD compound ID. Text is produced only for exactly one match; otherwise, or for
        /// a null row, the result is empty.
        /// </summary>
        private string GetISTDDescription(QuantitationDataSet.TargetCompoundRow row)
        {
            if (row == null)
            {
                return string.Empty;
            }

            string istdContent = string.Empty;

            if (!row.IsISTDCompoundIDNull())
            {
                string filterISTD = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                                                    row.BatchID, row.SampleID, row.ISTDCompoundID);
                QuantitationDataSet.TargetCompoundRow[] istdTargetRows =
                    (QuantitationDataSet.TargetCompoundRow[])m_currentDataSet.TargetCompound.Select(filterISTD);

                if (istdTargetRows.Length == 1)
                {
                    CompoundKey compKey2 = new CompoundKey(istdTargetRows[0]);
                    istdContent = " " + LocalizableResIcpCalCurve.ISTDFlagInTitle + compKey2.DisplayElementString;
                }
            }

            return istdContent;
        }

        /// <summary>
        /// Colors each entry's pane LavenderBlush when either outlier check hits, and white
        /// otherwise, including entries without a compound row. The first check is the row's
        /// minimum-R status being High or Low with the CurveFitR option on. The second is the first
        /// matching peak row's out-of-range status being High or Low with the CurveOutOfRange
        /// option on. Peaks come from the navigator context's BatchDataSet, not the stored dataset.
        /// </summary>
        private void UpdatePaneBackColor()
        {
            PaneDictionaryKey key;
            int columNumber = 0;
            int rowNumber = 0;
            foreach (KeyValuePair<PaneDictionaryKey, PaneProperties> kv in m_panePropertyDic)
            {
                bool isNormalColor = true;
                bool isOutlierColor = false;
                
                PaneProperties poP = kv.Value;
                key = kv.Key;
                columNumber = key.ColumnNumber;
                rowNumber = key.RowNumber;
                
                QuantitationDataSet.TargetCompoundRow compoundRow = poP.m_CompoundRow;

                if (compoundRow != null)
                {
                    string status = string.Empty;
                    if ( ! compoundRow.IsOutlierMinimumCurveFitRNull())
                    {
                        status = compoundRow.OutlierMinimumCurveFitR;
                        if ("High".Equals(status) || "Low".Equals(status))
                        {
                            if (m_calCurve.m_outlierStatus.CurveFitR)
                            {
                                isOutlierColor = true;
                            }
                        }
                    }

                    short batchID = compoundRow.BatchID;
                    short sampleID = compoundRow.SampleID;
                    short compoundID = compoundRow.CompoundID;
                    string peakFilter = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                                                          Schema.Peak.PeakBatchID, batchID,
                                                          Schema.Peak.PeakSampleID, sampleID,
                                                          Schema.Peak.PeakCompoundID, compoundID);
                    QuantitationDataSet batchDataSet = this.DataNavigator.PresentationState.Context.BatchDataSet;
			        
			        QuantitationDataSet.PeakRow[] peakRowsForKey = (QuantitationDataSet.PeakRow[])batchDataSet.Peak.Select(peakFilter);

                    if (peakRowsForKey != null && peakRowsForKey.Length > 0 && !peakRowsForKey[0].IsOutlierOutOfCalibrationRangeNull())
                    {
                        status = peakRowsForKey[0].OutlierOutOfCalibrationRange;
                        if ("High".Equals(status) || "Low".Equals(status))
                        {
                            if (m_calCurve.m_outlierStatus.CurveOutOfRange)
                            {
                                isOutlierColor = true;
                            }
                        }
                    }
                 
                    if (isOutlierColor == true)
                    {
                        m_paneCollection[rowNumber, columNumber].BackColor = Color.LavenderBlush;
                        m_paneCollection[rowNumber, columNumber].PlotArea.BackColor = Color.LavenderBlush;
                        isNormalColor = false;
                    }                                       
                }

                if (isNormalColor == true)
                {
                    m_paneCollection[rowNumber, columNumber].BackColor = Color.White;
                    m_paneCollection[rowNumber, columNumber].PlotArea.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Chooses between the multi-pane grid and a single pane in InitializeData, and turns off
        /// navigator-driven level highlighting in drawCalibrationCurve; set it before
        /// InitializeData.
        /// </summary>
        public bool MultiPaneMode
        {
            get
            {
                return m_multiPaneMode;
            }
            set
            {
                m_multiPaneMode = value;
            }
        }

        /// <summary>
        /// Builds the semi-quantitative factor plot in pane [0,0], with atomic number on X and
        /// factor on Y for each enabled series. Lines join only consecutive indices from 0 to 300;
        /// original factors are solid and corrected ones dashed. Legend rows are rebuilt for every
        /// series that has data, and a dictionary entry with linear, zero-based ranges is added for
        /// the pane.
        /// </summary>
        internal void DrawSQGraph()
        {
            List<PointD> pointList = new List<PointD>();

            /// Save the max value for zooming.
            double entireMinY = Double.MinValue;
            // entireMinY collects the largest X seen and entireMinX the largest Y; both later
            // become axis maxima.
            double entireMinX = Double.MinValue;

            ISQFactorInfoCollection originalSQFInfos = m_dataNavigator.GetSQFactorInfoCollection(SemiQFactorType.CurrentOriginal, this.m_dataNavigator.SampleId);
            ISQFactorInfoCollection correctedSQFInfos = m_dataNavigator.GetSQFactorInfoCollection(SemiQFactorType.CurrentCorrected, this.m_dataNavigator.SampleId);

            // Point capacity counts only the enabled series, matching the points written below.
            int recordCounts = 0;
            if (this.m_sqFactorGraphInfo.OriginalSQFLegendInfo.IsEnabled)
            {
                recordCounts += originalSQFInfos.Count;
            }

            if (this.m_sqFactorGraphInfo.CorrectedSQFLegendInfo.IsEnabled)
            {
                recordCounts += correctedSQFInfos.Count;
            }

            PlotData plotData = new PlotData(recordCounts, // original and corrected SQFactors.
                                             this.m_dataNavigator.BatchId,
                                             this.m_dataNavigator.SampleId,
                                             this.m_dataNavigator.CompoundId);

            // The legend lists every series with data, enabled or not, so a disabled series still
            // appears as a greyed row.
            this.m_sqfGraphList.Clear();

            if (originalSQFInfos.Count > 0)
            {
                m_sqfGraphList.Add(m_sqFactorGraphInfo.OriginalSQFLegendInfo);
            }

            if (correctedSQFInfos.Count > 0)
            {
                m_sqfGraphList.Add(m_sqFactorGraphInfo.CorrectedSQFLegendInfo);
            }

            Color originalColor = m_sqFactorGraphInfo.OriginalSQFLegendInfo.Color;
            Color correctedColor = m_sqFactorGraphInfo.CorrectedSQFLegendInfo.Color;

            int counter = 0;
            if (this.m_sqFactorGraphInfo.OriginalSQFLegendInfo.IsEnabled)
            {
                for (int i = 0; i <= 300; ++i)
                {
                    if (originalSQFInfos.Contains(i))
                    {
                        PointD element = new PointD();
                        int atomicNumber = originalSQFInfos[i].AtomicNumber;
                        double sqFactor = originalSQFInfos[i].SemiQFactor;
                        element.X = atomicNumber;
                        element.Y = sqFactor;
                        pointList.Add(element);
                        plotData.m_Point[counter].X = element.X;
                        plotData.m_Point[counter].Y = element.Y;
                        plotData.m_elementName[counter] = originalSQFInfos.GetSymbolName((short)atomicNumber);
                        plotData.m_isCorrected[counter] = false;
                        plotData.m_sd[counter] = 0;
                        plotData.m_markerColor[counter] = originalColor;
                        counter++;

                        if (element.X > entireMinY)
                        {
                            entireMinY = element.X;
                        }
                        if (element.Y > entireMinX)
                        {
                            entireMinX = element.Y;
                        }
                    }
                    else
                    {
                        // A missing index ends the current run. Its points become one line series
                        // and a new list starts, so the line breaks across gaps.
                        if (pointList.Count > 0)
                        {
                            plotData.AddRowData(pointList, originalColor, DashStyle.Solid);
                            pointList = new List<PointD>();
                        }
                    }
                }
            }

            if (this.m_sqFactorGraphInfo.CorrectedSQFLegendInfo.IsEnabled)
            {
                for (int i = 0; i <= 300; ++i)
                {
                    if (correctedSQFInfos.Contains(i))
                    {
                        PointD element = new PointD();
                        int atomicNumber = correctedSQFInfos[i].AtomicNumber;
                        double sqFactor = correctedSQFInfos[i].SemiQFactor;
                        element.X = atomicNumber;
                        element.Y = sqFactor;
                        pointList.Add(element);
                        plotData.m_Point[counter].X = element.X;
                        plotData.m_Point[counter].Y = element.Y;
                        plotData.m_elementName[counter] = originalSQFInfos.GetSymbolName((short)atomicNumber);
                        plotData.m_isCorrected[counter] = true;
                        plotData.m_sd[counter] = 0;
                        plotData.m_markerColor[counter] = correctedColor;
                        counter++;

                        if (element.X > entireMinY)
                        {
                            entireMinY = element.X;
                        }
                        if (element.Y > entireMinX)
                        {
                            entireMinX = element.Y;
                        }
                    }
                    else
                    {
                        if (pointList.Count > 0)
                        {
                            plotData.AddRowData(pointList, correctedColor, DashStyle.Dash);
                            pointList = new List<PointD>();
                        }
                    }
                }
            }

            // The ranges also cover disabled series, so toggling a series does not change the
            // axes.
            for (int i = 0; i <= 300; ++i)
            {
                if (originalSQFInfos.Contains(i))
                {
                    PointD element = new PointD();
                    int atomicNumber = originalSQFInfos[i].AtomicNumber;
                    double sqFactor = originalSQFInfos[i].SemiQFactor;
                    element.X = atomicNumber;
                    element.Y = sqFactor;

                    if (element.X > entireMinY)
                    {
                        entireMinY = element.X;
                    }
                    if (element.Y > entireMinX)
                    {
                        entireMinX = element.Y;
                    }
                }

                if (correctedSQFInfos.Contains(i))
                {
                    PointD element = new PointD();
                    int atomicNumber = correctedSQFInfos[i].AtomicNumber;
                    double sqFactor = correctedSQFInfos[i].SemiQFactor;
                    element.X = atomicNumber;
                    element.Y = sqFactor;

                    if (element.X > entireMinY)
                    {
                        entireMinY = element.X;
                    }
                    if (element.Y > entireMinX)
                    {
                        entireMinX = element.Y;
                    }
                }
            }

            plotData.PaneType = PaneType.SemiQuantFactorGraph;

            PaneDictionaryKey key = new PaneDictionaryKey(plotData.PaneType, 0, 0);
            PaneProperties poP = new PaneProperties();

            // if no SQFactor found, set the entireMinX and entireMinY to 10
            if (entireMinY == Double.MinValue)
            {
                // With no factors both maxima default to 10; otherwise they get 10% headroom, so a
                // largest atomic number of 92 gives 101.2.
                entireMinY = 10;
            }
            else
            {
                entireMinY = entireMinY * 1.1;
            }

            if (entireMinX == Double.MinValue)
            {
                entireMinX = 10;
            }
            else 
            {
                entireMinX = entireMinX * 1.1;
            }

            poP.m_MinX = 0;
            poP.m_MinXdefault = 0;
            poP.m_MaxX = entireMinY;
            poP.m_MaxXdefault = entireMinY;

            poP.m_MinY = 0;
            poP.m_MinYdefault = 0;
            poP.m_MaxY = entireMinX;
            poP.m_MaxYdefault = entireMinX;
            poP.m_isLogScaleX = false;
            poP.m_isLogScaleY = false;

            this.Panes[0, 0].AxisX.MinValue = 0;
            this.Panes[0, 0].AxisX.MaxValue = entireMinY;
            this.Panes[0, 0].AxisY.MinValue = 0;
            this.Panes[0, 0].AxisY.MaxValue = entireMinX;

            // Dictionary.Add throws if a semi-quantitative entry at (0,0) already exists, so that
            // entry must be gone before this call.
            m_panePropertyDic.Add(key, poP);

            this.Panes[0, 0].PlotData = plotData;
            this.Panes[0, 0].MarkerData = plotData;
            this.Panes[0, 0].DrawMarkers = true;
        }

        /// <summary>
        /// Draws legend rows from the top of the plot area, each fontHeight + 3 pixels below the
        /// previous one, and skips rows that would reach past the bottom. A square swatch one font
        /// height wide sits 5 pixels from the left, and the text starts fontHeight + 7 pixels in.
        /// With a 12-pixel font the third row is 30 pixels down and its text 19 pixels in. Disabled
        /// series get grey text and a swatch at alpha 64.
        /// </summary>
        internal void DrawSQGraphLegend(DrawPaneEventArgs e)
        {
            Pane pane = e.Pane;
            Graphics g = e.Graphics;
            Font legendFont = pane.Title.Font;
            int fontHeight = legendFont.Height;
            Rectangle paneRect = pane.PlotArea.Bounds;

            int cursor = paneRect.Top;
            //draw pane legend
            bool grayLabel;
            for (int i = 0; i < this.m_sqfGraphList.Count; i++)
            {
                grayLabel = !this.m_sqfGraphList[i].IsEnabled;
                int yPos = cursor + (fontHeight + 3) * i;
                if (yPos < paneRect.Bottom - fontHeight)
                {
                    string description = m_sqfGraphList[i].Description;

                    int indentSpace = fontHeight + 7;

                    RectangleF textRect = new RectangleF(paneRect.Left + indentSpace, yPos,
                                                         paneRect.Width - indentSpace, fontHeight);

                    Brush legendBrush;
                    Color snpColor;
                    if (grayLabel)
                    {
                        legendBrush = Brushes.DarkGray;
                        snpColor =
                            Color.FromArgb(64, m_sqfGraphList[i].Color);
                    }
                    else
                    {
                        legendBrush = Brushes.Black;
                        snpColor = m_sqfGraphList[i].Color;
                    }


                    g.DrawString(description, legendFont, legendBrush, textRect);

                    using (SolidBrush colorBrush = new SolidBrush(snpColor))
                    {
                        Rectangle colorRect
                            = new Rectangle(paneRect.Left + 5, yPos, fontHeight, fontHeight);

                        g.FillRectangle(colorBrush, colorRect);
                    }
                }
            }
        }

        /// <summary>
        /// The title shows the semi-quantitative mode. When both series have data it shows their
        /// shared mode, or SQModeDifferent if the modes differ. Otherwise it shows the mode of the
        /// only series with data, or NotAvailavle when neither has any. Nothing is written while
        /// m_sqgraphPane is null.
        /// </summary>
        internal void DrawSQGraphTitle()
        {
            string title = string.Empty;
            string snpModeOriginal = string.Empty;
            string snpModeCorrected = string.Empty;


            ISQFactorInfoCollection originalSQFInfos = m_dataNavigator.GetSQFactorInfoCollection(SemiQFactorType.CurrentOriginal, this.m_dataNavigator.SampleId);
            ISQFactorInfoCollection correctedSQFInfos = m_dataNavigator.GetSQFactorInfoCollection(SemiQFactorType.CurrentCorrected, this.m_dataNavigator.SampleId);

            if (originalSQFInfos.Count > 0)
            {
                snpModeOriginal = EnumUtils.LocalizeEnumString(originalSQFInfos.SQMode);
            }

            if (correctedSQFInfos.Count > 0)
            {
                snpModeCorrected = EnumUtils.LocalizeEnumString(correctedSQFInfos.SQMode);
            }

            if (originalSQFInfos.Count > 0 && correctedSQFInfos.Count > 0)
            {
                if (snpModeOriginal != snpModeCorrected)
                {
                    title = LocalizableResIcpCalCurve.SQModeDifferent;
                }
                else
                {
                    title = snpModeOriginal;
                }
            }
            else
            {
                if (originalSQFInfos.Count > 0)
                {
                    title = snpModeOriginal;
                }
                else
                    if (correctedSQFInfos.Count > 0)
                    {
                        title = snpModeCorrected;
                    }
                    else
                    {
                        title = LocalizableResIcpCalCurve.NotAvailavle;
                    }
            }

            if (this.m_sqgraphPane != null)
            {
                this.m_sqgraphPane.Title.Text = LocalizableResIcpCalCurve.SQFactorGraphTitle + "(" + title + ")";
            }
        }

        internal void DrawSQGraphAxisTitles()
        {
            if (this.m_sqgraphPane != null)
            {
                if (this.m_sqgraphPane.AxisX != null)
                {
                    this.m_sqgraphPane.AxisX.Title.Text = LocalizableResIcpCalCurve.SQFactorGraphAxisXTitle;
                }
                if (this.m_sqgraphPane.AxisY != null)
                {
                    this.m_sqgraphPane.AxisY.Title.Text = LocalizableResIcpCalCurve.SQFactorGraphAxisYTitle;
                }
            }
        }

        /// <summary>
        /// Recomputes tick intervals for every pane in the grid.
        /// </summary>
        internal void AdjustTickLabelInterval()
        {
            if (this.Panes != null)
            {
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        AdjustTickLabelInterval(pane);
                    }
                }
            }
        }

        /// <summary>
        /// A NaN or negative interval is stored as 0.
        /// </summary>
        internal void AdjustTickLabelInterval(Pane pane)
        {
            if (pane != null)
            {
                double axisXMajorTickInterval = CalcurateAxisXMajorTickInterval(pane);
                if (Double.IsNaN(axisXMajorTickInterval) || axisXMajorTickInterval < 0)
                {
                    pane.AxisX.MajorTickInterval = 0;
                }
                else
                {
                    pane.AxisX.MajorTickInterval = axisXMajorTickInterval;
                }

                double axisYMajorTickInterval = CalcurateAxisYMajorTickInterval(pane);

                if (Double.IsNaN(axisYMajorTickInterval) || axisYMajorTickInterval < 0)
                {
                    pane.AxisY.MajorTickInterval = 0;
                }
                else
                {
                    pane.AxisY.MajorTickInterval = axisYMajorTickInterval;
                }
                
            }
        }

        /// <summary>
        /// Picks the rule by pane type. Panes of any other type, or without marker data, get 0.
        /// </summary>
        private double CalcurateAxisXMajorTickInterval(Pane pane)
        {
            double interval = 0;
            PlotData plotData = (PlotData)pane.MarkerData;
            
            if (plotData != null)
            {
                if (plotData.PaneType == PaneType.CalibrationGraph)
                {
                    interval = CalcurateCalibGraphAxisXMajorTickInerval(pane, plotData);
                }
                else if (plotData.PaneType == PaneType.SemiQuantFactorGraph)
                {
                    interval = CalcurateSemiQGraphAxisXMajorTickInerval(pane, plotData);
                }
            }

            return interval;
        }

        /// <summary>
        /// Chooses a round X tick step for a linear calibration axis; log axes get 0. The pane's
        /// drawable width is estimated from the control size divided by the grid, less the axis and
        /// title sizes. The step count is that width over twice the width of the formatted maximum,
        /// clamped to 1..4. The raw step is then rounded up to 1, 2, 5 or 10 times a power of ten.
        /// </summary>
        private double CalcurateCalibGraphAxisXMajorTickInerval(Pane pane, PlotData plotData)
        {
            double axisXMajorTickInterval = 0;
            if (plotData != null &&
                ! pane.AxisX.IsLogScale)
            {
                Rectangle plotAreaBounds = pane.PlotArea.Bounds;

                Size plotAreaSize = plotAreaBounds.Size;

                Size controllSize = pane.PlotControl.Size;

                Size paneSize = new Size(controllSize.Width / pane.PlotControl.Panes.ColumnCount,
                                         controllSize.Height / pane.PlotControl.Panes.RowCount);

                Size tempSize = new Size(paneSize.Width - pane.AxisY.Bounds.Width - pane.AxisY2.Bounds.Width,
                                          paneSize.Height - pane.AxisX.Bounds.Height - pane.Title.Bounds.Height);

                /// axis maximum value.
                string tickMax = pane.AxisX.MaxValue.ToString("0.0");
                Font font = pane.AxisX.TickLabelFont;

                SizeF sizef = m_graphis.MeasureString(tickMax, font);

                int tickInterval = (tempSize.Width / (int)(sizef.Width * 2));
                if (tickInterval < 1)
                {
                    tickInterval = 1;
                }
                if (tickInterval > 4)
                {
                    tickInterval = 4;
                }

                // With a range of 0 to 150 and 4 steps, the raw step is 37.5; floor(log10) is 1,
                // and 37.5 / 10 rounds up to 4, which maps to 5, giving 50. A range of 0 to 0.6
                // gives 0.15, floor -1, and 1.5 rounds up to 2, giving 0.2.
                double diffValue = pane.AxisX.MaxValue - pane.AxisX.MinValue;
                double preciseValue = diffValue / tickInterval;

                // A zero range makes the logarithm negative infinity and a negative range makes it
                // NaN. Either way the result is NaN, which AdjustTickLabelInterval turns into 0.
                double log10PreciseValue = Math.Log10(preciseValue);
                double valueFloor = Math.Floor(log10PreciseValue);

                // Steps of 10 or more are scaled down by the power of ten, and smaller steps are
                // scaled up by its inverse. Both branches apply the same 1-2-5-10 rule.
                if (valueFloor > 0)
                {
                    double base10Exponent = Math.Pow(10, valueFloor);

                    axisXMajorTickInterval = preciseValue > 0 ?
                        Math.Ceiling(preciseValue / base10Exponent) * base10Exponent :
                        Math.Floor(preciseValue / base10Exponent) * base10Exponent;

                    if (preciseValue > 0)
                    {
                        double preciseNum = Math.Ceiling(preciseValue / base10Exponent);

                        double validTickInterval = Double.NaN;

                        if (preciseNum >= 0 &&
                            preciseNum <= 1)
                        {
                            validTickInterval = 1;
                        }
                        else if (preciseNum > 1 &&
                                 preciseNum <= 2)
                        {
                            validTickInterval = 2;
                        }
                        else if (preciseNum > 2 &&
                                 preciseNum <= 5)
                        {
                            validTickInterval = 5;
                        }
                        else if (preciseNum > 5)
                        {
                            validTickInterval = 10;
                        }

                        axisXMajorTickInterval = validTickInterval * base10Exponent;
                    }

                }
                else
                {
                    double base10Exponent = Math.Pow(10, -valueFloor);

                    axisXMajorTickInterval = preciseValue > 0 ?
                        Math.Ceiling(preciseValue * base10Exponent) / base10Exponent :
                        Math.Floor(preciseValue * base10Exponent) / base10Exponent;

                    if (preciseValue > 0)
                    {
                        double preciseNum = Math.Ceiling(preciseValue * base10Exponent);

                        double validTickInterval = Double.NaN;

                        if (preciseNum >= 0 &&
                            preciseNum <= 1)
                        {
                            validTickInterval = 1;
                        }
                        else if (preciseNum > 1 &&
                                 preciseNum <= 2)
                        {
                            validTickInterval = 2;
                        }
                        else if (preciseNum > 2 &&
                                 preciseNum <= 5)
                        {
                            validTickInterval = 5;
                        }
                        else if (preciseNum > 5)
                        {
                            validTickInterval = 10;
                        }

                        axisXMajorTickInterval = validTickInterval / base10Exponent;
                    }
                }
            }

            else
            {
                axisXMajorTickInterval = 0;
            }

            return axisXMajorTickInterval;
        }

        /// <summary>
        /// For the semi-quantitative X axis, the step count is the drawable width over twice the
        /// width of "999", with no clamp. The raw step maps upward to 1, 5, 10, 20, 25, 50, 100,
        /// 200, 250 or 500, and above 500 the result is NaN. When the range exceeds 50 the step is
        /// at least 10. Over 10 steps a range of 101.2 gives 10.12, so 20; over 30 steps it gives
        /// 3.37, so 5, which is then raised to 10.
        /// </summary>
        private double CalcurateSemiQGraphAxisXMajorTickInerval(Pane pane, PlotData plotData)
        {
            double axisXMajorTickInterval = 0;
            if (plotData != null &&
                !pane.AxisX.IsLogScale)
            {
                Rectangle plotAreaBounds = pane.PlotArea.Bounds;

                Size plotAreaSize = plotAreaBounds.Size;

                Size controllSize = pane.PlotControl.Size;

                Size paneSize = new Size(controllSize.Width / pane.PlotControl.Panes.ColumnCount,
                                         controllSize.Height / pane.PlotControl.Panes.RowCount);

                Size tempSize = new Size(paneSize.Width - pane.AxisY.Bounds.Width - pane.AxisY2.Bounds.Width,
                                          paneSize.Height - pane.AxisX.Bounds.Height - pane.Title.Bounds.Height);

                /// axis maximum value.
                string tickMax = "999";// the atomic numbers in periodic table is represents several triple digits.
                Font font = pane.AxisX.TickLabelFont;

                SizeF sizef = this.CreateGraphics().MeasureString(tickMax, font);

                int tickInterval = (tempSize.Width / (int)(sizef.Width * 2));

                double diffValue = pane.AxisX.MaxValue - pane.AxisX.MinValue;
                double preciseValue = diffValue / tickInterval;

                if (preciseValue <= 1)
                {
                    axisXMajorTickInterval = 1;
                }
                else if (preciseValue > 1 && preciseValue <= 5)
                {
                    axisXMajorTickInterval = 5;
                }
                else if (preciseValue > 5 && preciseValue <= 10)
                {
                    axisXMajorTickInterval = 10;
                }
                else if (preciseValue > 10 && preciseValue <= 20)
                {
                    axisXMajorTickInterval = 20;
                }
                else if (preciseValue > 20 && preciseValue <= 25)
                {
                    axisXMajorTickInterval = 25;
                }
                else if (preciseValue > 25 && preciseValue <= 50)
                {
                    axisXMajorTickInterval = 50;
                }
                else if (preciseValue > 50 && preciseValue <= 100)
                {
                    axisXMajorTickInterval = 100;
                }
                else if (preciseValue > 100 && preciseValue <= 200)
                {
                    axisXMajorTickInterval = 200;
                }
                else if (preciseValue > 100 && preciseValue <= 250)
                {
                    axisXMajorTickInterval = 250;
                }
                else if (preciseValue > 250 && preciseValue <= 500)
                {
                    axisXMajorTickInterval = 500;
                }
                else if (preciseValue > 500)
                {
                    axisXMajorTickInterval = Double.NaN;
                }

                if ((diffValue > 50) && (axisXMajorTickInterval < 10))
                {
                    axisXMajorTickInterval = 10;
                }
            }

            return axisXMajorTickInterval;
        }

        /// <summary>
        /// Chooses the Y step for any linear pane; log axes get 0. The step count is the drawable
        /// height over twice the height of "999" in the X tick font, clamped to 1..4. The same
        /// 1-2-5-10 rounding as the calibration X axis follows. A range of 0 to 75000 over 4 steps
        /// gives 18750, floor(log10) is 4, and 1.875 rounds up to 2, giving 20000.
        /// </summary>
        private double CalcurateAxisYMajorTickInterval(Pane pane)
        {
            double AxisYMajorTickInterval = 0;
            PlotData plotData = (PlotData)pane.MarkerData;
            if (plotData != null &&
                !pane.AxisY.IsLogScale)
            {
                Size controllSize = pane.PlotControl.Size;
                Size paneSize = new Size(controllSize.Width / pane.PlotControl.Panes.ColumnCount,
                         controllSize.Height / pane.PlotControl.Panes.RowCount);
                Size tempSize = new Size(paneSize.Width - pane.AxisY.Bounds.Width - pane.AxisY2.Bounds.Width,
                                          paneSize.Height - pane.AxisX.Bounds.Height - pane.Title.Bounds.Height);

                /// axis maximum value.
                string tickMax = "999";

                Font font = pane.AxisX.TickLabelFont;
                SizeF sizef = this.m_graphis.MeasureString(tickMax, font);

                int tickInterval = (tempSize.Height / (int)(sizef.Height * 2));
                if (tickInterval < 1)
                {
                    tickInterval = 1;
                }
                else if (tickInterval > 4)
                {
                    tickInterval = 4;
                }

                double diffValue = pane.AxisY.MaxValue - pane.AxisY.MinValue;
                double preciseValue = diffValue / tickInterval;

                double log10PreciseValue = Math.Log10(preciseValue);
                double valueFloor = Math.Floor(log10PreciseValue);

                if (valueFloor > 0)
                {
                    double base10Exponent = Math.Pow(10, valueFloor);

                    AxisYMajorTickInterval = preciseValue > 0 ?
                        Math.Ceiling(preciseValue / base10Exponent) * base10Exponent :
                        Math.Floor(preciseValue / base10Exponent) * base10Exponent;

                    if (preciseValue > 0)
                    {
                        double preciseNum = Math.Ceiling(preciseValue / base10Exponent);

                        double validTickInterval = Double.NaN;

                        if (preciseNum >= 0 &&
                            preciseNum <= 1)
                        {
                            validTickInterval = 1;
                        }
                        else if (preciseNum > 1 &&
                                 preciseNum <= 2)
                        {
                            validTickInterval = 2;
                        }
                        else if (preciseNum > 2 &&
                                 preciseNum <= 5)
                        {
                            validTickInterval = 5;
                        }
                        else if (preciseNum > 5)
                        {
                            validTickInterval = 10;
                        }

                        AxisYMajorTickInterval = validTickInterval * base10Exponent;
                    }

                }
                else
                {
                    double base10Exponent = Math.Pow(10, -valueFloor);

                    AxisYMajorTickInterval = preciseValue > 0 ?
                        Math.Ceiling(preciseValue * base10Exponent) / base10Exponent :
                        Math.Floor(preciseValue * base10Exponent) / base10Exponent;

                    if (preciseValue > 0)
                    {
                        double preciseNum = Math.Ceiling(preciseValue * base10Exponent);

                        double validTickInterval = Double.NaN;

                        if (preciseNum >= 0 &&
                            preciseNum <= 1)
                        {
                            validTickInterval = 1;
                        }
                        else if (preciseNum > 1 &&
                                 preciseNum <= 2)
                        {
                            validTickInterval = 2;
                        }
                        else if (preciseNum > 2 &&
                                 preciseNum <= 5)
                        {
                            validTickInterval = 5;
                        }
                        else if (preciseNum > 5)
                        {
                            validTickInterval = 10;
                        }

                        AxisYMajorTickInterval = validTickInterval / base10Exponent;
                    }
                }
            }
            else
            {
                AxisYMajorTickInterval = 0;
            }

            return AxisYMajorTickInterval;
        }

        /// <summary>
        /// Reads or sets the autoscale flag of the active pane's entry, and reads false when there
        /// is no active pane, PlotData or entry. Setting first makes the currently selected pane
        /// active, which may be null. It then stores the flag, rescales only if the flag is now
        /// true, and recomputes that pane's tick intervals.
        /// </summary>
        internal bool AutoScale
        {
            get
            {
                if (this.m_activePane != null && this.m_activePane.PlotData != null)
                {
                    PlotData plotData = this.m_activePane.PlotData as PlotData;
                    PaneType type = plotData.PaneType;
                    PaneDictionaryKey key = new PaneDictionaryKey(type, m_activePane.Row, m_activePane.Column);

                    return this.m_panePropertyDic.ContainsKey(key) &&
                           this.m_panePropertyDic[key].m_AutoScale;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.m_activePane = this.GetSelectedPane();
                if (this.m_activePane != null && this.m_activePane.PlotData != null)
                {
                    PlotData plotData = this.m_activePane.PlotData as PlotData;
                    PaneType type = plotData.PaneType;
                    PaneDictionaryKey key = new PaneDictionaryKey(type, m_activePane.Row, m_activePane.Column);

                    if (this.m_panePropertyDic.ContainsKey(key))
                    {
                        this.m_panePropertyDic[key].m_AutoScale = value;

                        _AutoScale(false);
                        AdjustTickLabelInterval(m_activePane);
                    }
                }
            }
        }

        /// <summary>
        /// Rescales the active pane's axes when its flag is on, or always when forceAutoScale is
        /// true. For calibration panes it then recomputes every calibration pane, because the
        /// sampled curve depends on the axis range. Nothing happens without an active pane,
        /// PlotData or entry.
        /// </summary>
        internal void _AutoScale(bool forceAutoScale)
        {
            if (this.m_activePane != null && this.m_activePane.PlotData != null)
            {
                PlotData plotData = this.m_activePane.PlotData as PlotData;
                PaneType type = plotData.PaneType;
                PaneDictionaryKey key = new PaneDictionaryKey(type, m_activePane.Row, m_activePane.Column);

                if (this.m_panePropertyDic.ContainsKey(key))
                {
                    if (!forceAutoScale && !this.m_panePropertyDic[key].m_AutoScale)
                    {
                        return;
                    }

                    if (0 < this.Panes.ColumnCount && 0 < this.Panes.RowCount)
                    {
                        this.m_activePane.AxisX.AutoScale();
                        this.m_activePane.AxisY.AutoScale();
                        if (type == PaneType.CalibrationGraph)
                        {
                           drawCalibrationCurve(m_currentDataSet, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored default X range and marks the entry to use defaults, so the next
        /// drawCalibrationCurve resets the current X range to them. Without an entry the range is 0
        /// to 10.
        /// </summary>
        public override PlotRange GetAutoScaleRangeX(Pane pane)
        {
            PlotRange currentRange = new PlotRange(0, 10);

            Pane currentPane = pane;
            
            if (currentPane != null &&
                currentPane.PlotData != null)
            {
                PlotData pd = currentPane.PlotData as PlotData;
                if (pd != null)
                {
                    PaneType paneType = pd.PaneType;
                    PaneDictionaryKey key = new PaneDictionaryKey(paneType, currentPane.Row, currentPane.Column);
                    if (this.m_panePropertyDic.ContainsKey(key))
                    {                    
                            this.m_panePropertyDic[key].m_IsUseDefaultScaleXList = true;
                            currentRange = new PlotRange(this.m_panePropertyDic[key].m_MinXdefault, this.m_panePropertyDic[key].m_MaxXdefault);
                    }
                }
            }

            return currentRange;
        }

        /// <summary>
        /// Y counterpart of GetAutoScaleRangeX: returns the stored Y defaults, marks the entry to
        /// use them, and falls back to 0 to 10.
        /// </summary>
        public override PlotRange GetAutoScaleRangeY(Pane pane, double minX, double maxX)
        {
            PlotRange currentRange = new PlotRange(0, 10);

            Pane currentPane = pane;
            if (currentPane != null &&
                currentPane.PlotData != null)
            {
                PlotData pd = currentPane.PlotData as PlotData;
                if (pd != null)
                {
                    PaneType paneType = pd.PaneType;
                    PaneDictionaryKey key = new PaneDictionaryKey(paneType, currentPane.Row, currentPane.Column);
                    if (this.m_panePropertyDic.ContainsKey(key))
                    {
                        this.m_panePropertyDic[key].m_IsUseDefaultScaleYList = true;
                        currentRange = new PlotRange(this.m_panePropertyDic[key].m_MinYdefault, this.m_panePropertyDic[key].m_MaxYdefault);
                    }
                }
            }

            return currentRange;
        }

        /// <summary>
        /// Draws a line but ignores an OverflowException from GDI+, which can occur when a point
        /// mapped from data coordinates lies far outside the drawable range. Any other exception
        /// propagates.
        /// </summary>
        internal static void SafeDrawLine(Graphics g, Pen pen, Point startPoint, Point endPoint)
        {
            try
            {
                g.DrawLine(pen, startPoint, endPoint);
            }
            catch (OverflowException)
            {

            }
        }

        /// <summary>
        /// Applies the same OverflowException guard to text drawn at a point.
        /// </summary>
        internal static void SafeDrawString(Graphics g, string text, Font font, Brush brush, Point startPoint)
        {
            try
            {
                g.DrawString(text, font, brush, startPoint);
            }
            catch (OverflowException)
            {

            }
        }
    }
}
