namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.IO;
    using System.Diagnostics;
    using System.Data;
    using System.Text;
    using System.Drawing;

    using Agilent.MassMelvavelmetry.GUI.Plot;
    using Agilent.MassMelvavelmetry.EventManipulating;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>It responsible for processing the Graph events. </summary>
    /// <remarks>It inherits from the <see cref="CalCurveDefaultEventManipulator"/></remarks>
    internal class CalCurveGraphEventManipulator : CalCurveDefaultEventManipulator
    {
        #region constant
        /// <summary>category for trace</summary>
        private const string CatBase = "CalCurveGraphEventManipulator";

        /// <summary>category for trace</summary>
        private const string CatEnter = "[Enter]" + CatBase;

        /// <summary>category for trace</summary>
        private const string CatFinish = "[Finish]" + CatBase;
        #endregion constant

        #region private variables

        /// <summary>EventContext to do something about Command</summary>
        private EventContext m_eventContext;

        /// <summary>Cal curve plot</summary>
        private CalCurvePlot m_plot;

        /// <summary>store X of plot control</summary>
        private double m_plotX;

        /// <summary>store Y of plot control</summary>
        private double m_plotY;

        /// <summary>Batch ID of the point return from hit test</summary>
        private short m_batchID;

        /// <summary>Sample ID of the point return from hit test</summary>
        private short m_sampleID;

        /// <summary>Compound ID of the point return from hit test</summary>
        private short m_compoundID;

        /// <summary>Level ID of the point return from hit test</summary>
        private short m_levelID;

        /// <summary>whether the point is diasbled or not</summary>
        private bool m_disabled = false;

        /// <summary>indicate whether a cal point has been hit</summary>
        private bool m_calPointHit = false;

        /// <summary>Store the cursor for a disable calibration point</summary>
        private Cursor m_cursorDisable = null;

        /// <summary>Store the cursor for a enable calibration point</summary>
        private Cursor m_cursorEnable = null;

        /// <summary>ToolTip instance for show the level info</summary>
        /// <remarks>Used to replace the Native ToolTip.</remarks>
        private Infragistics.Win.ToolTip m_tooltip;
        #endregion private variables

        /// <summary>
        /// "user32.dll", used to LoadCursorFile
        /// </summary>
        /// <param name="fileName">file name of .cur file.</param>
        /// <returns>the result handle of loaded cursor.</returns>
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
        private static extern IntPtr LoadCursorFromFile(string fileName);

        /// <summary>Constructors</summary>
        /// <param name="eventContext">eventContext as a parameter of the base constructor</param>
        /// <param name="calcurvePlot">calCurvePlot as a parameter of the base constructor</param>
        public CalCurveGraphEventManipulator(EventContext eventContext, CalCurvePlot calcurvePlot)
            : base(eventContext, calcurvePlot)
        {
            // m_eventContext used to not disable graph now
            m_eventContext = eventContext;

            this.m_plot = calcurvePlot;

            this.m_tooltip = new Infragistics.Win.ToolTip(this.m_plot);

            // reset properties for popup
            // balloon style popup
            this.m_tooltip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.BalloonTip;

            // show info image
            this.m_tooltip.ToolTipImage = Infragistics.Win.ToolTipImage.Info;

            // no any pending when mouse over.
            this.m_tooltip.InitialDelay = 0;

            // already disappear after check.
            this.m_tooltip.AutoPopDelay = 0;
        }

        #region override
        #region event manipulator
        /// <summary>
        /// The mouse up event handler
        /// </summary>
        /// <param name="sender">Standard signature for event handling </param>
        /// <param name="e">Standard signature for event handling </param>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // The base handler runs first; the hit state used below was stored by the last
            // SetControlCursor call during mouse move.
            base.OnMouseUp(sender, e);

            // if there is a level point under cursor and not under processing move the cursor to calcurve grid and set the level row with new value, they'll change whole chart
            if (null != this.m_plot && null != this.m_plot.m_calCurve && null != this.m_plot.m_calCurve.m_dataNavigator && m_calPointHit)
            {
                // A click on a hit point toggles that level's enable flag through commands, which
                // then refresh the whole chart.
                DataNavigator dataNavigator = this.m_plot.m_calCurve.m_dataNavigator;
                AppCommandBase[] cmds = this.CreateChangeRjctCommand(dataNavigator);
                if (null == cmds)
                {
                    // A null command set means the user declined the apply-to-all prompt, so
                    // nothing changes.
                    return;
                }

                Exception exceptionF;
                // Only known exceptions come back here and are shown; other failures propagate out
                // of ExecuteCommand.
                if (!IcpCalCurveUtils.ExecuteCommand(cmds, dataNavigator, out exceptionF) && null != exceptionF)
                {
                    UiUtilities.ShowExceptionMessage(this.m_plot, exceptionF);
                }
            }
        }

        /// <summary>Create command for changing the level from RevokedPts grid</summary>
        /// <param name="dataNavigator">dataNavigator as a parameter of the CreateCalCommands</param>
        /// <returns>BaseAppCommand[]</returns>
        private AppCommandBase[] CreateChangeRjctCommand(DataNavigator dataNavigator)
        {
            // applyAll starts as the inverse of the current-calibration setting and may be forced
            // true by the prompt below.
            bool applyAll = !CalCurveConfiguration.ApplyChangeToCurretnCal;

            // ask user if continue, if 'not all', set CalibrationID to a special value.
            DialogResult answer = this.AskApplyAll(ref applyAll, dataNavigator);
            if (DialogResult.Yes != answer)
            {
                return null;
            }

            // The old value is the current disabled state and the new value its opposite, so each
            // click toggles the point.
            return CalCommandsCreater.CreateCalCommands(
                        dataNavigator,
                        this.m_batchID,
                        this.m_sampleID,
                        this.m_compoundID,
                        this.m_levelID,
                        dataNavigator.CalibrationID,
                        Schema.Calibration.LevelEnable,
                        this.m_disabled,
                        !this.m_disabled,
                        applyAll,
                        dataNavigator.IsSpecificProcessOrder,
                        true,
                        true);
        }

        /// <summary> pop an form for prompting of 'whole' or 'not'</summary>
        /// <param name="applyAll">doUpd value</param>
        /// <param name="dataNavigator">dataNavigator</param>
        /// <returns>DialogResult</returns>
        private DialogResult AskApplyAll(ref bool applyAll, DataNavigator dataNavigator)
        {
            DialogResult answer = DialogResult.Yes;

            // No prompt is needed when the change already applies to all.
            if (!applyAll)
            {
                // Without a filled calibration ID a change can only apply to all samples, so the
                // user is asked to confirm that or cancel.
                if (!dataNavigator.IsCalibrationIDFilled)
                {
                    answer = UiUtilities.ShowMessage(
                                this.m_plot,
                                Resources.Prompt_ApplyAllSamples,
                                null,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);

                    // user select NO
                    if (DialogResult.Yes != answer)
                    {
                        // Cancel instead of No lets the caller treat any non-Yes answer as abort.
                        return DialogResult.Cancel;
                    }

                    applyAll = true;
                }
            }

            return answer;
        }

        /// <summary>
        /// Handle The MouseMove event
        /// </summary>
        /// <param name="sender">Standard signature for event handling </param>
        /// <param name="e">Standard signature for event handling </param>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            // The mouse position is stored before the base call, which leads to SetControlCursor
            // reading these fields for the hit test.
            this.m_plotX = e.Location.X;
            this.m_plotY = e.Location.Y;
            base.OnMouseMove(sender, e);
        }
        #endregion event manipulator

        /// <summary>
        /// Get Cursor of control for marker over the plot control
        /// </summary>
        /// <param name="control">Plot control</param>
        /// <param name="hitTestInfo">the PlotData information</param>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            // default give cursor.
            bool giveCursor = true;
            // Only marker hits are checked point by point; all other hit types fall back to the
            // base cursor.
            if (null != hitTestInfo && hitTestInfo.Type.Equals(HitTestType.PlotArea) && null != hitTestInfo.Pane)
            {
                // get Pane
                Pane pane = hitTestInfo.Pane;

                if (null != pane.MarkerData)
                {
                    PlotData lcPlotData = (PlotData)pane.MarkerData;
                    PointD[] lcPoints = lcPlotData.m_Point;
                    short[] lcLevelID = lcPlotData.m_LevelID;

                    // The loop assumes m_LevelID and m_pointDisabled have one entry per point in
                    // m_Point.
                    for (short lcOrdinal = 0; lcOrdinal < lcPoints.Length; ++lcOrdinal)
                    {
                        short lcLevelOrdinal = lcLevelID[lcOrdinal];
                        Point lcPanePoint = pane.DataToPoint(lcPoints[lcOrdinal].X, lcPoints[lcOrdinal].Y);

                        Point lcControlPoint = pane.PanePointToControlPoint(lcPanePoint);

                        // A point counts as hit when the cursor is within the marker size in
                        // control pixels, matching the drawn size.
                        double lcDistance = Math.Sqrt(Math.Pow(lcControlPoint.X - this.m_plotX, 2) + Math.Pow(lcControlPoint.Y - this.m_plotY, 2));
                        int lcMarkerSize = CalibPointMarker.DeterminMarkerSize(pane.PlotArea.Bounds.Width);
                        if (lcDistance < lcMarkerSize)
                        {
                            // The point is hit, but it is only editable when EditRjctChecker
                            // allows it; OnMouseUp relies on this flag.
                            this.m_calPointHit = this.EditRjctChecker;
                            this.m_batchID = lcPlotData.m_batchID;
                            this.m_sampleID = lcPlotData.m_sampleID;
                            this.m_compoundID = lcPlotData.m_compoundID;
                            this.m_levelID = lcLevelOrdinal;
                            this.m_disabled = lcPlotData.m_pointDisabled[lcOrdinal];

                            // set cursor
                            if (this.m_calPointHit)
                            {
                                if (this.m_disabled)
                                {
                                    // A disabled point shows the enable cursor because a click
                                    // would enable it, and the reverse.
                                    control.Cursor = this.EnableCursor;
                                }
                                else
                                {
                                    control.Cursor = this.DisableCursor;
                                }
                            }
                            else
                            {
                                control.Cursor = Cursors.Default;
                            }

                            giveCursor = false;
                            // The tooltip is only built while none is shown, so moving within one
                            // point does not rebuild it each move.
                            if (string.IsNullOrEmpty(this.m_tooltip.ToolTipText))
                            {
                                // through the level, get the level title and description.
                                string levelTitle, levelDesc;
                                this.CreateLevelInfo(this.m_batchID, this.m_sampleID, this.m_compoundID, this.m_levelID, out levelTitle, out levelDesc);
                                this.m_tooltip.ToolTipTitle = levelTitle;
                                this.m_tooltip.ToolTipText = levelDesc;
                                this.m_tooltip.Show(this.m_plot.PointToScreen(lcControlPoint));
                            }

                            // The first point within range wins, so with overlapping points the
                            // lowest ordinal is used.
                            break;
                        }
                        else
                        {
                            // A miss clears the flag, so a stale hit cannot trigger a toggle on
                            // mouse up.
                            this.m_calPointHit = false;
                        }
                    }
                }
            }

            if (giveCursor)
            {
                this.m_calPointHit = false;

                // Leaving all points clears the text, which also lets the next hover build a new
                // tooltip.
                if (!string.IsNullOrEmpty(this.m_tooltip.ToolTipText))
                {
                    this.m_tooltip.ToolTipText = string.Empty;
                    this.m_tooltip.Hide();
                }

                base.SetControlCursor(control, hitTestInfo);
            }
        }

        /// <summary>
        /// To process double click a point
        /// </summary>
        /// <param name="sender">Standard signature for event handling </param>
        /// <param name="e">Standard signature for event handling </param>
        public override void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double click first leaves the twelve-display mode before the base handling.
            if (this.m_plot.m_calCurve.TwelveDisplayMode)
            {
                this.m_plot.m_calCurve.TwelveDisplayMode = false;
            }

            base.OnMouseDoubleClick(sender, e);
        }
        #endregion override

        /// <summary>
        /// Gets a value indicating whether disable or enable a level point is avaible.
        /// </summary>
        /// <value>Is it avaible to edit the Rjct field of a level point?</value>
        private bool EditRjctChecker
        {
            get
            {
                // has current cal
                DataNavigator navigator = this.m_plot.m_calCurve.m_dataNavigator;
                if (null == navigator)
                {
                    return false;
                }

                // No edits are allowed while a command is running, to avoid overlapping changes.
                if (navigator.PresentationState.Context.IsCommandRunning)
                {
                    return false;
                }

                // get instance of targetCompound row
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = null;
                try
                {
                    // The lookup uses the IDs of the last hit, which SetControlCursor sets before
                    // reading this property.
                    targetCompoundRow = navigator.PresentationState.Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                           this.m_batchID,
                           this.m_sampleID,
                           this.m_compoundID);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex.Message);
                    return false;
                }

                if (null == targetCompoundRow)
                {
                    return false;
                }

                //// ISTD will never be editted.
                if (!targetCompoundRow.IsISTDFlagNull())
                {
                    return !targetCompoundRow.ISTDFlag;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets cursor instance
        /// </summary>
        private Cursor DisableCursor
        {
            get
            {
                // The cursor is loaded once and cached; the file next to the program is tried
                // first and the embedded resource is the fallback.
                if (null == this.m_cursorDisable)
                {
                    // The path is relative, so it resolves against the working directory.
                    IntPtr result = LoadCursorFromFile("cur/disable_32.cur");
                    if (result != System.IntPtr.Zero)
                    {
                        m_cursorDisable = new Cursor(result);
                    }
                    else
                    {
                        // create it from memoryStream
                        using (MemoryStream cursorInfoStream = new MemoryStream(LocalizableResIcpCalCurve.Disable))
                        {
                            m_cursorDisable = new Cursor(cursorInfoStream);
                        }
                    }
                }

                return this.m_cursorDisable;
            }
        }

        /// <summary>
        /// Gets cursor instance
        /// </summary>
        private Cursor EnableCursor
        {
            get
            {
                // Same caching and fallback as the disable cursor.
                if (null == this.m_cursorEnable)
                {
                    IntPtr result = LoadCursorFromFile("cur/enable_32.cur");
                    if (result != System.IntPtr.Zero)
                    {
                        m_cursorEnable = new Cursor(result);
                    }
                    else
                    {
                        // create it from memoryStream
                        using (MemoryStream cursorInfoStream = new MemoryStream(LocalizableResIcpCalCurve.Enable))
                        {
                            m_cursorEnable = new Cursor(cursorInfoStream);
                        }
                    }
                }

                return this.m_cursorEnable;
            }
        }

        /// <summary>
        /// create level info according to batchID, sampleID, compundID, levelID
        /// </summary>
        /// <param name="batchID">batch ID</param>
        /// <param name="sampleID">sample ID</param>
        /// <param name="compundID">compund ID</param>
        /// <param name="levelID">level ID</param>
        /// <param name="levelTitle">[out] level title</param>
        /// <param name="levelDesc">[out] level description</param>
        private void CreateLevelInfo(short batchID, short sampleID, short compundID, short levelID, out string levelTitle, out string levelDesc)
        {
            if (null == this.m_plot.DataNavigator)
            {
                levelTitle = string.Empty;
                levelDesc = string.Empty;
                return;
            }

            // While a command runs the data may be changing, so only a processing notice is shown.
            if (this.m_plot.DataNavigator.PresentationState.Context.IsCommandRunning)
            {
                levelTitle = LocalizableResIcpCalCurve.UnderProcessing;
                levelDesc = string.Empty;
                return;
            }

            string amStr = this.m_plot.DataNavigator.GetBatchAnalysisMode;
            try
            {
                AnalysisMode amMode = (AnalysisMode)Enum.Parse(typeof(AnalysisMode), amStr, true);
            }
            catch
            {
                // do nothing
            }

            // 搜索条件
            string findexpression = string.Format(
                                                "{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                                Schema.Calibration.CalibrationBatchID,
                                                batchID,
                                                Schema.Calibration.CalibrationSampleID,
                                                sampleID,
                                                Schema.Calibration.CalibrationCompoundID,
                                                compundID,
                                                Schema.Calibration.LevelID,
                                                levelID);

            string findexpressionTarget = string.Format(
                                                        "{0}={1} AND {2}={3} AND {4}={5}",
                                                        Schema.Calibration.CalibrationBatchID,
                                                        batchID,
                                                        Schema.Calibration.CalibrationSampleID,
                                                        sampleID,
                                                        Schema.Calibration.CalibrationCompoundID,
                                                        compundID);

            // 查找数据
            QuantitationDataSet ds = this.m_plot.DataNavigator.PresentationState.Context.BatchDataSet;
            // Index 0 is read with no length check, so the filter must match at least one row;
            // otherwise this throws.
            QuantitationDataSet.TargetCompoundRow[] foundTargetRows = (QuantitationDataSet.TargetCompoundRow[])ds.TargetCompound.Select(findexpressionTarget);
            QuantitationDataSet.TargetCompoundRow targetRow = foundTargetRows[0];

            // 设计表中的一行
            QuantitationDataSet.CalibrationRow[] foundCalRows = (QuantitationDataSet.CalibrationRow[])ds.Calibration.Select(findexpression);

            string overRange = GridConfiguration.OverRangeCaption;
            bool overRangeDetector = false;
            // In Auto detector mode the values below show the over-range caption instead of
            // numbers.
            if (!foundCalRows[0].IsDetectorModeNull())
            {
                // Detector mode
                string drm = foundCalRows[0].DetectorMode;
                try
                {
                    DetectorMode lcDrm = (DetectorMode)Enum.Parse(typeof(DetectorMode), drm, true);
                    if (lcDrm == DetectorMode.Auto)
                    {
                        overRangeDetector = true;
                    }
                }
                catch
                {
                    // do nothing.
                }
            }

            string levelConcV = string.Empty;
            if (!foundCalRows[0].IsLevelConcentrationNull())
            {
                // native level name
                if (!foundCalRows[0].IsLevelNameForDisplayNull() && foundCalRows[0].LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                {
                    levelConcV = ((double)(0)).ToString(UIConfiguration.SignificantNumber);
                }
                else
                {
                    double levelConc = foundCalRows[0].LevelConcentration;
                    levelConcV = levelConc.ToString(UIConfiguration.SignificantNumber);
                }
            }

            string calc_Conc = string.Empty;
            if (overRangeDetector)
            {
                calc_Conc = overRange;
            }
            else if (!foundCalRows[0].IsCalculatedConcNull())
            {
                double calcConcV = foundCalRows[0].CalculatedConc;
                calc_Conc = calcConcV.ToString(UIConfiguration.SignificantNumber);
            }

            string levelRSD = string.Empty;
            if (overRangeDetector)
            {
                levelRSD = overRange;
            }
            else if (!foundCalRows[0].IsLevelRSDNull())
            {
                double levelRSDV = foundCalRows[0].LevelRSD;
                levelRSD = levelRSDV.ToString(NumberFormats.GetMultiplierFormat());
            }

            string levelResp = string.Empty;
            if (overRangeDetector)
            {
                levelResp = overRange;
            }
            else if (!foundCalRows[0].IsLevelResponseNull())
            {
                levelResp = foundCalRows[0].LevelResponse.ToString(UIConfiguration.CpsOrCountFormat);
            }

            string levelRespRatio = string.Empty;
            if (overRangeDetector)
            {
                levelRespRatio = overRange;
            }
            else if (!foundCalRows[0].IsLevelResponseFactorNull())
            {
                double levelRespRatioV = foundCalRows[0].LevelResponseFactor;
                levelRespRatio = levelRespRatioV.ToString(UIConfiguration.ISTDRatioFormat);
            }

            string detectorRange = string.Empty;
            if (!foundCalRows[0].IsDetectorModeNull())
            {
                DetectorMode dref;
                try
                {
                    // An unparsable detector mode falls back to Auto only for its display text
                    // here.
                    dref = (DetectorMode)Enum.Parse(typeof(DetectorMode), foundCalRows[0].DetectorMode, true);
                }
                catch
                {
                    dref = DetectorMode.Auto;
                }

                detectorRange = EnumUtils.LocalizeEnumString(dref);
            }

            // get tooltip content
            StringBuilder toolTipInfo = new StringBuilder();
            // Tooltip lines are caption, the localized equals text, then the value; empty values
            // still produce a line.
            toolTipInfo.AppendLine(WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName, Schema.Calibration.LevelConcentration) + LocalizableResIcpCalCurve.Equal + levelConcV);
            toolTipInfo.AppendLine(WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName, Schema.Calibration.CalculatedConc) + LocalizableResIcpCalCurve.Equal + calc_Conc);
            toolTipInfo.AppendLine(GridConfiguration.GetResponseCaption(this.m_plot.DataNavigator.GetBatchAnalysisMode) + LocalizableResIcpCalCurve.Equal + levelResp);
            toolTipInfo.AppendLine(WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName, Schema.Calibration.LevelResponseFactor) + LocalizableResIcpCalCurve.Equal + levelRespRatio);
            toolTipInfo.AppendLine(WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName, Schema.Calibration.DetectorMode) + LocalizableResIcpCalCurve.Equal + detectorRange);
            toolTipInfo.AppendLine(WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName, Schema.Calibration.LevelRSD) + LocalizableResIcpCalCurve.Equal + levelRSD);
            // A null display name yields a fixed English title.
            if (!foundCalRows[0].IsLevelNameForDisplayNull())
            {
                levelTitle = LocalizableResIcpCalCurve.Level + " " + foundCalRows[0].LevelNameForDisplay;
            }
            else
            {
                levelTitle = "LevelNameForDisplay is Null!";
            }

            // get level desc content, a text string to tell user this level
            levelDesc = toolTipInfo.ToString();
        }
    }
}
