/*
 * Implements a Windows Forms plot control that shows data items in panes, either one pane per item
 * in a list or several items overlaid in one pane, and keeps those panes in step with
 * notifications about items being added, updated, highlighted, deleted or shown. Item-to-pane
 * bookkeeping is handed to a DAPlotDataItems map owned by the control. Mouse behaviour comes from
 * a stack of event manipulators in a DAUIUpdateDefaultEventContext, and the manipulator on top of
 * that stack decides the reported MouseTool. Between Pause and Resume, notifications reach the map
 * with a false final flag, and highlighted item IDs are queued so Resume can scroll to them after
 * one UpdatePanes pass. Zooming pairs the base ZoomHistory with a saved copy of the ranges from
 * before the first zoom, so UnzoomStep can go back one level further. User actions are reported
 * outward through events kept in the component's Events list, each keyed by a private static
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The item notification methods, InitPane, SetPaneTitle, SetAxisTitles and the On... event
    /// raisers are virtual so subclasses can change them; ChangeWalkSpectrumMode throws
    /// NotSupportedException at this level.
    /// </summary>
    public class UIUpdateDisplayPlotControlBase : DAPlotControl, IUIUpdateDisplay, IUIGraphicsDisplay
    {
        private const string CatBase = "UIUpdateDisplayPlotControlBase";
        /// <summary>
        /// Trace categories whose bracketed prefixes set verbose, entry and exit messages apart in
        /// the trace output.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] UIUpdateDisplayPlotControlBase";
        private const string CatEnter = "[ENTER] UIUpdateDisplayPlotControlBase";
        private const string CatFinish = "[FINISH] UIUpdateDisplayPlotControlBase";

        /// <summary>
        /// Holds the manipulator stack; it is created in the constructor and, in Dispose, revoked,
        /// unsubscribed and disposed in that order.
        /// </summary>
        private DAUIUpdateDefaultEventContext m_context;
        /// <summary>
        /// Maps data items to panes; nearly every item, paging and pane update in this class goes
        /// through it.
        /// </summary>
        private DAPlotDataItems m_dataItemPaneMap;
        /// <summary>
        /// True between Pause and Resume; while set, the map calls get false as their last argument
        /// and highlight changes are queued instead of applied.
        /// </summary>
        private bool pause;
        /// <summary>
        /// Created by Pause and set back to null by Resume; AddItem, UpdateItem and ChangeHighlight
        /// add to it only while pause is true, which Pause sets just before creating the list.
        /// </summary>
        private List<int> m_highlightedItemIdsWhilePaused;
        private bool m_fillPeaksWithTrafficColors;

        /// <summary>
        /// Weak references, so remembering a clicked or anchor pane does not keep a disposed pane
        /// alive.
        /// </summary>
        private WeakReference m_lastClickedPane;
        private WeakReference m_shiftSelectAnchorPane;
        /// <summary>
        /// X unit seen by the previous X-axis ChangeZoomRange call; when the next call sees the
        /// same unit, the new range is widened to cover all exhibited items.
        /// </summary>
        private DataUnit m_lastXUnit;
        private bool m_anchorPanes;
        /// <summary>
        /// Reset clears this flag; it is read and written through the IsXZoomed property.
        /// </summary>
        private bool m_xzoomed;
        private bool m_showPeakLabelsForAllSeries;
        private int m_peakLabelModeParameter;
        private bool m_verticalPeakLabels;
        private List<string> m_visibleSymbolKeys;
        private string m_overridePlotPreferencesKey;
        /// <summary>
        /// Per-pane X and Y ranges from before the first recorded zoom, filled by
        /// OnZoomHistoryChanged and used by UnzoomStep once ZoomHistory cannot unzoom any more;
        /// null when there is nothing to restore.
        /// </summary>
        private Dictionary<Pane, PaneRange> m_firstZoomInfo;

        /// <summary>
        /// The map is built before the context registers the control, so anything that reaches the
        /// map during registration finds it already in place.
        /// </summary>
        public UIUpdateDisplayPlotControlBase()
        {
            InitializeComponent();

            // Caps the number of undo levels kept in the base zoom history at 15.
            this.ZoomHistory.Capacity = 15;

            this.m_context = new DAUIUpdateDefaultEventContext();
            this.m_dataItemPaneMap = new DAPlotDataItems(this);
            // Subscribing to ManipulatorStart and ManipulatorEnd is how mouse-mode changes are
            // turned into ChangeMouseModeEvent notifications.
            this.m_context.RegisterControl(this);
            this.m_context.ManipulatorStart += new DAUIUpdateEventManipulatorEventHandler(OnManipulatorStart);
            this.m_context.ManipulatorEnd += new DAUIUpdateEventManipulatorEventHandler(OnManipulatorEnd);
        }
        /// <summary>
        /// Only managed resources are released here, and each field is set to null afterwards so a
        /// second Dispose call skips it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (null != m_context)
                {
                    // The control is revoked from the context before the handlers are removed and
                    // the context is disposed.
                    m_context.RevokeControl(this);
                    m_context.ManipulatorStart -= new DAUIUpdateEventManipulatorEventHandler(OnManipulatorStart);
                    m_context.ManipulatorEnd -= new DAUIUpdateEventManipulatorEventHandler(OnManipulatorEnd);
                    m_context.Dispose();
                    m_context = null;
                }
                if (null != m_dataItemPaneMap)
                {
                    m_dataItemPaneMap.Dispose();
                    m_dataItemPaneMap = null;
                }
                if (null != m_tooltip)
                {
                    m_tooltip.Dispose();
                    m_tooltip = null;
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Starts with an empty 0 x 0 pane grid in single-selection list mode; panes are added
        /// later as items arrive through the map.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panes.SetDimension(0, 0);
            this.PaneSelectionMode = PaneSelectionMode.Single;
            this.PaneMode = PaneMode.List;

            this.LinkedAxesX.Visible = true;
            this.LinkedAxesX.TitlesVisible = true;
            this.LinkedAxesY.Visible = true;
            this.LinkedAxesY.TitlesVisible = true;

            this.LinkedAxesY.Extent = SystemInformation.MenuFont.Height * 2 + 8;
            this.SelectedPaneBorderColor = System.Drawing.Color.Cyan;
        }

        #region EventContext
        /// <summary>
        /// Exposed as IEventContext so manipulators and subclasses push and pop through the
        /// interface instead of the concrete context.
        /// </summary>
        protected IEventContext EventContext
        {
            get
            {
                return m_context;
            }
        }
        #endregion

        #region Serializable Properties
        /// <summary>
        /// ShouldSerializeMaxNumRowsPerPage returns false, so the designer never writes this value;
        /// the default is 2.
        /// </summary>
        [Browsable(false)]
        public short MaxNumRowsPerPage
        {
            get { return m_maxNumRowsPerPage; }
            // Changing the cap recomputes NumRowsPerPage and AnchorRows and then makes sure the
            // newly visible panes are initialized.
            set
            {
                m_maxNumRowsPerPage = value;
                CheckMaxNumRowsPerPage();
                m_dataItemPaneMap.EnsureInitializePanes();
            }
        }
        short m_maxNumRowsPerPage = 2;
        private bool ShouldSerializeMaxNumRowsPerPage()
        {
            return false;
        }

        /// <summary>
        /// The four peak-drawing flags below share one pattern: the setter stores the value and
        /// calls InitAllPanes, because InitPane combines these flags into each pane's FillPeaks and
        /// DrawPeakMarkers.
        /// </summary>
        [Browsable(false)]
        public bool FillPeaks
        {
            get { return m_fillPeaks; }
            set { m_fillPeaks = value; InitAllPanes(); }
        }
        private bool ShouldSerializeFillPeaks()
        {
            return false;
        }
        private bool m_fillPeaks = true;

        [Browsable(false)]
        public bool DrawBaselines
        {
            get { return m_drawBaselines; }
            set { m_drawBaselines = value; InitAllPanes(); }
        }
        private bool ShouldSerializeDrawBaselines()
        {
            return false;
        }
        private bool m_drawBaselines = true;

        [Browsable(false)]
        public bool DrawBaseRegions
        {
            get { return m_drawBaseRegions; }
            set { m_drawBaseRegions = value; InitAllPanes(); }
        }
        private bool ShouldSerializeDrawBaseRegions()
        {
            return false;
        }
        private bool m_drawBaseRegions = true;

        [Browsable(false)]
        public bool DrawBaselineStartEnd
        {
            get { return m_drawBaselineStartEnd; }
            set { m_drawBaselineStartEnd = value; InitAllPanes(); }
        }
        private bool ShouldSerializeDrawBaselineStartEnd()
        {
            return false;
        }
        private bool m_drawBaselineStartEnd = true;

        /// <summary>
        /// New panes take this value in InitPane; the setter also pushes it to every existing pane,
        /// skipping null slots.
        /// </summary>
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return m_borderWidth; }
            set
            {
                m_borderWidth = value;
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        pane.BorderWidth = m_borderWidth;
                    }
                }
            }
        }
        int m_borderWidth = 1;

        [Browsable(false)]
        public Color PeakStartEndTickMarkColor
        {
            get { return m_peakStartEndTickMarkColor; }
            set{ m_peakStartEndTickMarkColor = value; }
        }
        private bool ShouldSerializePeakStartEndTickMarkColor()
        {
            return false;
        }

        Color m_peakStartEndTickMarkColor = Color.Empty;

        /// <summary>
        /// The setter only stores the flag and repaints; no pane is reinitialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FillPeaksWithTrafficLightColors
        {
            get
            {
                return m_fillPeaksWithTrafficColors;
            }
            set
            {
                m_fillPeaksWithTrafficColors = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Defaults to true; setting it only stores the flag and repaints the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DrawHighlightedPeakMarker
        {
            get
            {
                return m_drawHighlightedPeakMarker;
            }
            set
            {
                m_drawHighlightedPeakMarker = value;
                this.Invalidate();
            }
        }
        bool m_drawHighlightedPeakMarker = true;

        /// <summary>
        /// Convert an EventManipulator object to a MouseTool enumeration value.
        /// </summary>
        static MouseTool EmToTool(IEventManipulator em)
        {
            // Anything other than the three tested types, such as a DefaultEventManipulator or an
            // AdjustPeakThresholdEventManipulator, maps to RangeSelection unless it derives from
            // one of the tested types.
            if (em is SelectPeakEventManipulator)
                return MouseTool.PeakSelection;
            else if (em is WalkSpectraEventManipulator)
                return MouseTool.WalkSpectrum;
            else if (em is DAPlotManuanIntegrationEventManipulator)
                return MouseTool.ManualIntegration;
            else
                return MouseTool.RangeSelection;
        }
        /// <summary>
        /// Reading this property can change state: on an empty manipulator stack the getter pushes
        /// a DefaultEventManipulator first, so the stack has at least one entry afterwards.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public MouseTool MouseTool
        {
            get
            {
                // We want to act like there's always a manipulator on the stack,
                // so if there isn't one, push a default one.
                //
                if (0 == EventContext.StackCount)
                    new DefaultEventManipulator(EventContext).Push();

                return EmToTool(EventContext.Top);
            }
            // Goes through ChangeMouseMode, which rebuilds the manipulator stack instead of
            // storing the value.
            set
            {
                ChangeMouseMode(value);
            }
        }

        /// <summary>
        /// Only major gridlines follow this flag; InitPane always turns minor gridlines off.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowGridlines
        {
            get { return m_showGrid; }
            set
            {
                m_showGrid = value;
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        pane.AxisX.MajorGridlines.Visible = m_showGrid;
                        pane.AxisY.MajorGridlines.Visible = m_showGrid;
                    }
                }
                this.Invalidate();
            }
        }
        bool m_showGrid = true;

        /// <summary>
        /// Both the pane and its plot area get the color, so no strip of another color shows
        /// between the border and the plot area.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color PaneBackColor
        {
            get
            {
                return m_paneBackColor;
            }
            set
            {
                m_paneBackColor = value;
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        pane.BackColor = m_paneBackColor;
                        pane.PlotArea.BackColor = m_paneBackColor;
                    }
                }
                this.Invalidate();
            }
        }
        Color m_paneBackColor = SystemColors.Window;

        /// <summary>
        /// Only stored and repainted here; defaults to ColorPatternWeight.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public LinePreference LinePreference
        {
            get { return m_linePreference; }
            set
            {
                m_linePreference = value;
                this.Invalidate();
            }
        }
        LinePreference m_linePreference = LinePreference.ColorPatternWeight;

        /// <summary>
        /// The getter returns null when nothing was ever stored, when the pane has been collected,
        /// or when the target is not a Pane; the setter wraps even a null value.
        /// </summary>
        internal Pane LastClickedPane
        {
            get
            {
                return m_lastClickedPane == null ? null : !m_lastClickedPane.IsAlive ? null : m_lastClickedPane.Target as Pane;
            }
            set
            {
                m_lastClickedPane = new WeakReference(value);
            }
        }
        /// <summary>
        /// Unlike LastClickedPane, a null value here clears the reference instead of wrapping null.
        /// </summary>
        internal Pane ShiftSelectAnchorPane
        {
            get
            {
                return null == m_shiftSelectAnchorPane || !m_shiftSelectAnchorPane.IsAlive ? null :
                    m_shiftSelectAnchorPane.Target as Pane;
            }
            set
            {
                m_shiftSelectAnchorPane = null != value ? new WeakReference(value) : null;
            }
        }
        /// <summary>
        /// Gives other classes in the assembly, such as the manipulators, direct access to the
        /// item-pane map.
        /// </summary>
        internal DAPlotDataItems DataItems
        {
            get { return m_dataItemPaneMap; }
        }
        /// <summary>
        /// Toggling anchoring makes the map rebuild the panes; CheckMaxNumRowsPerPage only counts
        /// anchored rows while this flag is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AnchorPanes
        {
            get { return this.m_anchorPanes; }
            set
            {
                m_anchorPanes = value;
                m_dataItemPaneMap.UpdatePanes();
            }
        }

        /// <summary>
        /// Only stored and repainted here; defaults to false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowPeakLabelsForAllSeries
        {
            get { return this.m_showPeakLabelsForAllSeries; }
            set
            {
                m_showPeakLabelsForAllSeries = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The peak label mode, parameter and orientation setters each write their value to every
        /// existing pane's PeakLabels and repaint; InitPane copies the same values into new panes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PeakLabelMode PeakLabelMode
        {
            get { return this.m_peakLabelMode; }
            set
            {
                m_peakLabelMode = value;
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        pane.PeakLabels.Mode = value;
                    }
                }
                this.Invalidate();
            }
        }
        PeakLabelMode m_peakLabelMode = PeakLabelMode.NonOverlap;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PeakLabelModeParameter
        {
            get { return this.m_peakLabelModeParameter;}
            set
            {
                m_peakLabelModeParameter = value;
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        pane.PeakLabels.ModeParameter = m_peakLabelModeParameter;
                    }
                }
                this.Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool VerticalPeakLabels
        {
            get { return this.m_verticalPeakLabels; }
            set
            {
                m_verticalPeakLabels = value;
                foreach (Pane pane in this.Panes)
                {
                    if (pane != null)
                    {
                        pane.PeakLabels.Vertical = m_verticalPeakLabels;
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Changing Y-axis linking clears both the zoom history and the saved first-zoom ranges, so
        /// neither UnzoomStep path restores ranges taken under the previous linking.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LinkAllAxesY
        {
            get
            {
                return this.LinkedAxesY.LinkAll;
            }
            set
            {
                this.LinkedAxesY.LinkAll = value;
                m_firstZoomInfo = null;
                this.ZoomHistory.Clear();
            }
        }
        #endregion

        #region Public and Virtual Methods
        /// <summary>
        /// Initializes a pane for display.
        /// </summary>
        /// <param name="pane">Pane to modify.</param>
        public virtual void InitPane(Pane pane)
        {
            // A null pane is ignored.
            if (null == pane)
                return;

            // Each pane's own axes are hidden and it is linked, so the shared LinkedAxesX and
            // LinkedAxesY draw the scales for every pane.
            pane.Linked = true;

            pane.AxisX.Visible = false;
            pane.AxisY.Visible = false;
            pane.AxisX.MinorGridlines.Visible = false;
            pane.AxisX.MajorGridlines.Visible = this.m_showGrid;
            pane.AxisY.MinorGridlines.Visible = false;
            pane.AxisY.MajorGridlines.Visible = this.m_showGrid;
            pane.Title.Visible = true;
            // Single-line title height: a 13-pixel font gives 13 + 2 + 8 = 23; SetPaneTitle
            // doubles the text part when a second title line is shown.
            pane.Title.Extent = pane.Title.Font.Height + 2 + 8;

            pane.PeakLabels.Visible = true;
            pane.PeakLabels.Mode = this.m_peakLabelMode;
            pane.PeakLabels.ModeParameter = this.m_peakLabelModeParameter;
            pane.PeakLabels.Vertical = m_verticalPeakLabels;

            pane.DrawMarkers = true;
            // Filling stays on when only baselines are requested, because either flag needs peaks
            // filled.
            pane.FillPeaks = this.m_fillPeaks || this.m_drawBaselines;
            // Peak markers are drawn when either base regions or baseline start and end points are
            // requested.
            pane.DrawPeakMarkers = this.m_drawBaseRegions || this.m_drawBaselineStartEnd;
            pane.BorderWidth = this.m_borderWidth;

            pane.BackColor = this.m_paneBackColor;
            pane.PlotArea.BackColor = this.m_paneBackColor;
        }

        /// <summary>
        /// Builds the pane title from the item's data title and, when the item's preferences ask
        /// for it, a second line from Title2; a null item yields an empty title.
        /// </summary>
        internal virtual void SetPaneTitle(DAPlotDataItem dataItem, Pane pane)
        {
            // Missing preferences count as ShowSecondTitle false, so the title stays on one line.
            IPlotPreferences ipp = (null == dataItem ? null : dataItem.IPlotPreferences) as IPlotPreferences;
            bool showTitle2 = null == ipp ? false : ipp.ShowSecondTitle;

            IFXData ifxdata = (null == dataItem ? null : dataItem.IFXData) as IFXData;
            StringBuilder title = new StringBuilder();

            if (null != ifxdata)
            {
                // With no IFXData the title is left empty and the title extent is not changed.
                title.Append(ifxdata.Title);

                if (showTitle2)
                {
                    // Two-line height: with a 13-pixel font, (13 + 2) * 2 + 8 = 38.
                    pane.Title.Extent = (pane.Title.Font.Height + 2) * 2 + 8;
                    // Any exception while reading Title2 is swallowed, and the title keeps only
                    // its first line.
                    try
                    {
                        string title2 = ifxdata.Title2;
                        if (null != title2 && 0 < title2.Length)
                        {
                            title.AppendLine();
                            title.Append(title2);
                        }
                    }
                    catch (Exception)
                    {}
                }
                else
                {
                    pane.Title.Extent = pane.Title.Font.Height + 2 + 8;
                }
            }
            pane.Title.Text = title.ToString();

            // In overlay mode the title takes the line color of the given item, normally the top
            // series, so it matches that trace; otherwise it uses the control's ForeColor.
            if (PaneMode.Overlay == this.PaneMode)
            {
                ILineDefinition lineDefinition = null == ipp ? null : ipp.LineDefinition;
                pane.Title.Color = null == lineDefinition ? this.ForeColor : lineDefinition.Color;
            }
            else
            {
                pane.Title.Color = this.ForeColor;
            }
        }
        /// <summary>
        /// Builds one combined axis title from the preferences of all visible items and puts it on
        /// the first linked X axis.
        /// </summary>
        internal virtual void SetAxisTitles()
        {
            // Y tick labels use "SeparateExponentFormat"; further down the first X axis is set to
            // "G".
            for (int i = 0; i < this.LinkedAxesY.Count; ++i)
            {
                Axis axis = this.LinkedAxesY[i];
                if (axis != null)
                    axis.TickLabelFormat = "SeparateExponentFormat";
            }

            StringBuilder yTitle = new StringBuilder();
            StringBuilder xTitle = new StringBuilder();

            // The first visible item that has preferences supplies every label; later items can
            // only make the Y label generic or drop the Y unit.
            bool firstTime = true;
            string yAxisLabel = null;
            string yAxisUnitLabel = null;

            for (int i = 0, count = m_dataItemPaneMap.VisibleItemCount; i < count; ++i)
            {
                DAPlotDataItem item = m_dataItemPaneMap.GetVisibleItem(i);
                if (null != item)
                {
                    IPlotPreferences ipp = item.IPlotPreferences;
                    if (null != ipp)
                    {
                        if (firstTime)
                        {
                            // The builder named yTitle collects the X axis label and unit, for
                            // example "Time (min)", while xTitle below gets the Y label.
                            yTitle.Append(ipp.XAxisLabel);
                            if (!string.IsNullOrEmpty(ipp.XAxisUnitLabel))
                                yTitle.AppendFormat(" ({0})", ipp.XAxisUnitLabel);
                            yAxisLabel = ipp.YAxisLabel;
                            yAxisUnitLabel = ipp.YAxisUnitLabel;

                            firstTime = false;
                        }
                        else
                        {
                            // When visible items disagree on the Y label, the label becomes the
                            // generic response title from the resources.
                            if (string.Compare(ipp.YAxisLabel, yAxisLabel, false, CultureInfo.CurrentUICulture) != 0)
                                yAxisLabel = Agilent.MassMelvavelmetry.DataAnalysis.DAPlotResources.DAPlotResources.AxisTitle_Response;

                            // When visible items disagree on the Y unit, the unit is dropped and
                            // no parentheses are added.
                            if (string.Compare(ipp.YAxisUnitLabel, yAxisUnitLabel, false, CultureInfo.CurrentUICulture) != 0)
                                yAxisUnitLabel = string.Empty;
                        }
                    }
                }
            }

            // The Y unit is added in parentheses only when it is not empty.
            xTitle.Append(yAxisLabel);
            if (!string.IsNullOrEmpty(yAxisUnitLabel))
                xTitle.AppendFormat(" ({0})", yAxisUnitLabel);

            // With no linked X axis, neither the title nor the tick format is set.
            Axis axisRight = (0 < this.LinkedAxesX.Count) ? this.LinkedAxesX[0] : null;
            if (null != axisRight)
            {
                StringBuilder axisRightTitle = new StringBuilder();

                // With both parts present the resource AxisTitleFormat places the Y label first
                // and the X label second; with only one present that part is used alone, and with
                // neither the title becomes empty.
                if (0 < yTitle.Length && 0 < xTitle.Length)
                {
                    axisRightTitle.AppendFormat(
                        Agilent.MassMelvavelmetry.DataAnalysis.DAPlotResources.DAPlotResources.AxisTitleFormat,
                        xTitle.ToString(),
                        yTitle.ToString());
                }
                else if (0 < yTitle.Length)
                {
                    axisRightTitle.Append(yTitle.ToString());
                }
                else if (0 < xTitle.Length)
                {
                    axisRightTitle.Append(xTitle.ToString());
                }

                axisRight.Title.Text = axisRightTitle.ToString();
                axisRight.Title.Alignment = StringAlignment.Center;

                axisRight.TickLabelFormat = "G";
            }
        }

        /// <summary>
        /// Adds the item to the map; while paused the map gets false as its last argument, and
        /// highlighted exhibited items are remembered for Resume.
        /// </summary>
        public virtual void AddItem(IDataItem dataItem, bool initiatedHere)
        {
            if(ts.TraceVerbose)
            {
                System.Diagnostics.Trace.WriteLine( "AddItem - " + dataItem.ItemID, CatVerbose );
            }

            m_dataItemPaneMap.AddItem( dataItem, !pause );

            // Cache new item on most recent items list, since we're in a Pause.
            //
            if (pause && dataItem.DisplayPreferences.Exhibit && dataItem.DisplayPreferences.Highlighted )
            {
                // Resume passes these IDs to ScrollToHighlightedPane so the view moves to the
                // newly highlighted item.
                this.m_highlightedItemIdsWhilePaused.Add( dataItem.ItemID );
            }
        }

        public virtual void UpdateItem(IDataActionItem dataActionItem, bool initiatedHere)
        {
            IDataItem item = dataActionItem.DataItem;

            //If we're "Paused" and the SetHighlight event comes through then we want to cache the
            //itemId of the new highlighted item so we can scroll to it when we resume processing
            //queued events.
            //
            if (DataAction.ChangedHighlight == dataActionItem.Action && pause && item.DisplayPreferences.Highlighted)
            {
                // While paused a highlight change is only queued and does not reach the map; the
                // pane update happens after Resume.
                this.m_highlightedItemIdsWhilePaused.Add(item.ItemID);
                return;
            }

            if (ts.TraceVerbose)
                System.Diagnostics.Trace.WriteLine("UpdateItem - " + item.ItemID, CatVerbose);

            // Need to re-set the display zoom range since axis unit conversion is executed before this.                    
            bool unitChanged = false;

            // The units stored with the plot item are compared with the data's current units
            // before the map update, because the update may overwrite the stored units.
            DAPlotDataItem itemPlotData = m_dataItemPaneMap.FindItem(item.ItemID);
            IFXData ifx = item.DataObj as IFXData;
            if (null != itemPlotData && null != ifx)
            {
                // A difference in either X or Y unit triggers a re-sync of both axis ranges below.
                if (itemPlotData.UnitX != ifx.DataUnits.XUnit || itemPlotData.UnitY != ifx.DataUnits.YUnit)
                {
                    unitChanged = true;
                }
            }

            // The third argument is true here and false in ChangeDisplayState, which calls the
            // same map method.
            m_dataItemPaneMap.UpdateItem(dataActionItem.Action, item, true, !pause );

            // X is re-synced before Y; both are done so each axis matches the item's zoom range in
            // the new units.
            if (unitChanged)
            {
                ChangeZoomRange(false, item);
                ChangeZoomRange(true, item);
            }

        }
        /// <summary>
        /// Forwards the highlight change to the map and, while paused, also queues the ID when the
        /// item is now highlighted.
        /// </summary>
        public virtual void ChangeHighlight(IDataItem dataItem, bool initiatedHere)
        {
            if ( ts.TraceInfo )
                System.Diagnostics.Trace.WriteLine( "Enter - ChangeHighlight - " + dataItem.ItemID, CatEnter );

            m_dataItemPaneMap.ChangeHighlight( dataItem, !pause );
            // Cache new highlighted item on most recent items list, since we're in a Pause.
            //
            if( pause && dataItem.DisplayPreferences.Highlighted )
                this.m_highlightedItemIdsWhilePaused.Add( dataItem.ItemID );

            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - ChangeHighlight", CatFinish );
        }
        /// <summary>
        /// Removes the item through the map; unlike AddItem, nothing is queued while paused.
        /// </summary>
        public virtual void DeleteItem(IDataItem dataItem)
        {
            if(ts.TraceVerbose)
            {
                System.Diagnostics.Trace.WriteLine( "DeleteItem - " + dataItem.ItemID, CatVerbose );
            }
            m_dataItemPaneMap.DeleteItem( dataItem, !pause );
        }
        /// <summary>
        /// Treats a display state change as a ChangedExhibit update with the third argument false.
        /// </summary>
        public virtual void ChangeDisplayState(IDataItem dataItem, bool initiatedHere)
        {
            if(ts.TraceVerbose)
            {
                System.Diagnostics.Trace.WriteLine( "ChangeDisplayState - " + dataItem.ItemID, CatVerbose );
            }
            // Panes are rebuilt only when not paused; Resume calls UpdatePanes itself.
            m_dataItemPaneMap.UpdateItem( DataAction.ChangedExhibit, dataItem, false, !pause );
            if(!pause)
                m_dataItemPaneMap.UpdatePanes();
        }
        // Stop any changes to the GUI.
        //
        public virtual void Pause()
        {
            // The try/finally only ensures the exit trace line is written even if the loop throws.
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - Pause", CatEnter);
            try
            {
                // The flag is set before the list is created, and neither is read by anything that
                // runs in between.
                pause = true;

                // Starts a fresh queue, dropping any IDs from an earlier pause.
                m_highlightedItemIdsWhilePaused = new List<int>();

                //Retrieve range from axis and store in all the data items contained
                //in the axis. This is not handled by Axis.SetRange.
                foreach( Pane pane in this.Panes )
                {
                    if( null == pane )
                    {
                        continue;
                    }

                    // Panes whose plot data is not a DataItemPlotDataBase are skipped.
                    DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;
                    if( null == plotData )
                    {
                        continue;
                    }

                    // Stores the current axis X range in the plot data, because axis range changes
                    // are not written back to the items on their own.
                    plotData.SetXZoomRange(pane.AxisX.MinValue, pane.AxisX.MaxValue, false);
                    DAPlotDataItem ditem = plotData.GetHighlightItem();
                    //Set units for marker data.
                    if( null != ditem )
                    {
                        // Records which X unit the selection ranges are in, so Resume can spot a
                        // unit change made while paused and convert them.
                        plotData.Selections.Unit = ditem.UnitX;
                    }
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - Pause", CatFinish);
            }
        }
        // Handle events after restart.
        //
        public virtual void Resume()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - Resume", CatEnter);
            try
            {
                // The flag is cleared first so the map calls below, and any notifications they
                // cause, run in normal mode.
                pause = false;

                // One rebuild covers all the adds, deletes and display changes that came in while
                // paused.
                m_dataItemPaneMap.UpdatePanes();

                // The null check covers Resume being called without a prior Pause.
                if (null != m_highlightedItemIdsWhilePaused)
                {
                    m_dataItemPaneMap.ScrollToHighlightedPane(m_highlightedItemIdsWhilePaused);
                }
                // Set back to null so nothing is queued again until the next Pause.
                m_highlightedItemIdsWhilePaused = null;

                foreach( Pane pane in this.Panes )
                {
                    if( null == pane )
                    {
                        continue;
                    }

                    DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;

                    if( null == plotData )
                    {
                        continue;
                    }

                    DAPlotDataItem item = plotData.GetHighlightItem();

                    // Selections are converted only when the highlighted item's X unit differs
                    // from the unit recorded in Pause; for example, a change from minutes to
                    // seconds while paused converts each stored selection.
                    if( null != item && plotData.Selections.Unit != item.UnitX )
                    {
                        plotData.Selections.Convert(item.IFXData, item.UnitX);
                    }
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - Resume", CatFinish);
            }
        }
        /// <summary>
        /// Clears every item from the map and forgets that the plot was X-zoomed.
        /// </summary>
        public void Reset()
        {
            m_xzoomed = false;
            m_dataItemPaneMap.Clear();
        }
        /// <summary>
        /// Counts all items in the map, visible or not.
        /// </summary>
        public bool HasData()
        {
            return ( 0 < m_dataItemPaneMap.ItemCount );
        }
        /// <summary>
        /// Only visible items are checked; a highlighted item that is hidden does not count.
        /// </summary>
        public bool HasHighlightedData()
        {
            for( int i = 0, count = m_dataItemPaneMap.VisibleItemCount; i < count; ++i )
            {
                DAPlotDataItem item = m_dataItemPaneMap.GetVisibleItem( i );
                if( null != item )
                {
                    IPlotPreferences ipp = item.IPlotPreferences;
                    if( null != ipp && ipp.Highlighted )
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string at this level; virtual so subclasses can supply a title.
        /// </summary>
        public virtual string GetTitle()
        {
            return string.Empty;
        }
        #endregion

        #region Miscellaneous functions
        /// <summary>
        /// Each static object is a unique key into the component's Events list, so storage is used
        /// only for events that have subscribers.
        /// </summary>
        static object EvtKeyChangeHighlightEvent = new object();
        static object EvtKeyChangeMarkEvent = new object();
        static object EvtKeyDeleteEvent = new object();
        static object EvtKeyHighlightPeaksEvent = new object();
        static object EvtKeyExtractDefaultEvent = new object();
        static object EvtKeyChangeZoomRange = new object();
        static object EvtKeyChangeHighlightManyEvent = new object();
        static object EvtKeyChangeOverlaidModeEvent = new object();
        static object EvtKeyShowContextMenuEvent = new object();
        static object EvtKeyChangeMouseModeEvent = new object();
        static object EvtKeyManualIntegrationEvent = new object();
        static object EvtKeyAdjustPeakThresholdEvent = new object();

        /// <summary>
        /// Raised when a peak could be highlighted.
        /// </summary>  
        public event UIUpdateHighlightEventHandler ChangeHighlightEvent
        {
            add
            {
                // Each event's add and remove accessors just add and remove the handler under its
                // key in Events.
                this.Events.AddHandler(EvtKeyChangeHighlightEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyChangeHighlightEvent, value);
            }
        }
        /// <summary>
        /// Raised when a peak is marked or unmarked.
        /// </summary>
        public event UIUpdateMarkEventHandler ChangeMarkEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyChangeMarkEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyChangeMarkEvent, value);
            }
        }
        /// <summary>
        /// Raised when a data item is to be deleted.
        /// </summary>
        public event UIUpdateDeleteEventHandler DeleteEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyDeleteEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyDeleteEvent, value);
            }
        }
        /// <summary>
        /// Raised when multiple peaks could be highlighted.
        /// </summary>      
        public event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyHighlightPeaksEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyHighlightPeaksEvent, value);
            }
        }

        /// <summary>
        /// Delegates reordering entirely to the map.
        /// </summary>
        public void Reorder( IDataItem[] items )
        {
            m_dataItemPaneMap.Reorder( items );
        }

        #endregion

        #region IUIGraphicsDisplay Members
        /// <summary>
        /// First writes each pane's current axis ranges into every data item shown in it, then
        /// reports each item whose stored X and Y ranges are both non-empty.
        /// </summary>
        SetXYZoomRangeParam[] IUIGraphicsDisplay.RetrieveZoomRanges()
        {
            foreach( Pane pane in this.Panes )
            {
                if( null == pane )
                {
                    continue;
                }

                // Retrieve range from axis and store in all the data items contained
                // in the axis.

                DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;
                if( null == plotData )
                {
                    continue;
                }

                // Despite the names, i holds the series count and count is the loop index, going
                // from 0 upward.
                for( int i = plotData.GetSeriesCount(), count = 0; count < i; ++count )
                {
                    DAPlotDataItem item = plotData.GetDataItem( count );
                    // The pane's X and Y axis ranges are written into each series of the pane, so
                    // items overlaid in one pane all get the same ranges.
                    item.SetZoomRange( pane.AxisX.MinValue, pane.AxisX.MaxValue, pane.AxisY.MinValue, pane.AxisY.MaxValue, true );
                }
            }
            // Keyed by item ID, so an item reached more than once is reported only once.
            Dictionary<int, SetXYZoomRangeParam> dic = new Dictionary<int,SetXYZoomRangeParam>();

            for (int i = 0; i < m_dataItemPaneMap.ItemCount; ++i)
            {
                DAPlotDataItem dataItem = m_dataItemPaneMap.GetItem(i);

                IRange xr = new MinMaxRange(dataItem.ZoomRangeMinX, dataItem.ZoomRangeMaxX);
                xr.DataUnit = dataItem.UnitX;
                xr.DataValueType = dataItem.ValueTypeX;
                IRange yr = new MinMaxRange(dataItem.ZoomRangeMinY, dataItem.ZoomRangeMaxY);
                yr.DataUnit = dataItem.UnitY;
                yr.DataValueType = dataItem.ValueTypeY;

                // An item is skipped when either range is empty or inverted; for example, X 2..8
                // with Y 5..5 is dropped because 5 is not less than 5.
                if (xr.Start < xr.End && yr.Start < yr.End)
                {
                    dic[dataItem.ItemID] = new SetXYZoomRangeParam(dataItem.ItemID, xr, yr);
                }
            }

            // The array order follows the dictionary's enumeration order.
            List<SetXYZoomRangeParam> ret = new List<SetXYZoomRangeParam>();
            ret.AddRange(dic.Values);
            return ret.ToArray();
        }

        /// <summary>
        /// To sync the axix and the plot preference
        /// </summary>
        /// <param name="xrange">True if use x range or use y</param>
        /// <param name="dataitem">DataItem that the axis hold</param>
        public void ChangeZoomRange(bool xrange, IDataItem dataitem)
        {
            // Does nothing for a null item, missing preferences, data that is not IFXData, or
            // missing normalization info.
            if (null == (object)dataitem)
            {
                return;
            }

            // Finds the plot item for the given ID; its preferences give the zoom range to apply.
            DAPlotDataItem plotdata = m_dataItemPaneMap.FindItem(dataitem.ItemID);

            IPlotPreferences plotpref = plotdata.IPlotPreferences;
            if (null == (object)plotpref)
            {
                return;
            }

            IFXData ifxdata = dataitem.DataObj as IFXData;
            if (null == (object)ifxdata)
            {
                return;
            }

            // Y ranges are stored in raw data units and are converted to the displayed scale with
            // this offset and scale factor.
            INormalizationInfo norm = (INormalizationInfo)(ifxdata.NormalizationInfo);
            if (null == (object)norm)
            {
                return;
            }

            Axis axis = null;
            // Left at MaxValue and MinValue, an inverted pair, when no axis is found; the axis
            // check below then skips the update.
            double start = double.MaxValue;
            double end = double.MinValue;


            // In overlay mode the first linked axis is used, since all items share the same scale.
            if (null != this.PaneMode && this.PaneMode == PaneMode.Overlay)
            {
                if (xrange)
                {
                    //to limit the screen coordinates
                    axis = (0 < this.LinkedAxesX.Count) ? this.LinkedAxesX[0] : null;
                    // X ranges are used as stored, with no normalization.
                    start = plotpref.XZoomRange.Start;
                    end = plotpref.XZoomRange.End;
                }
                else
                {
                    //to limit the screen coordinates
                    axis = (0 < this.LinkedAxesY.Count) ? this.LinkedAxesY[0] : null;
                    // For example, a stored Y range of 50..250 with YOffset 10 and ScaleFactor 0.5
                    // becomes (50 - 10) * 0.5 = 20 to (250 - 10) * 0.5 = 120.
                    start = (plotpref.YZoomRange.Start - norm.YOffset) * norm.ScaleFactor;
                    end = (plotpref.YZoomRange.End - norm.YOffset) * norm.ScaleFactor;
                }
            }
            else if (null != this.PaneMode && PaneMode.List == this.PaneMode)
            {
                //linear scan, search the data lists
                foreach (Pane pane in this.Panes)
                {
                    if (null != pane)
                    {
                        // In list mode only the pane whose ListPlotData holds this item ID
                        // supplies the axis, and the search stops at the first match.
                        ListPlotData lineplotdata = (pane.PlotData as ListPlotData);

                        if (null != lineplotdata && lineplotdata.ItemID == dataitem.ItemID)
                        {
                            if (xrange)
                            {
                                axis = pane.AxisX;
                                start = plotpref.XZoomRange.Start;
                                end = plotpref.XZoomRange.End;
                                break;
                            }
                            else
                            {
                                axis = pane.AxisY;

                                start = (plotpref.YZoomRange.Start - norm.YOffset) * norm.ScaleFactor;
                                end = (plotpref.YZoomRange.End - norm.YOffset) * norm.ScaleFactor;
                                break;
                            }
                        }
                    }
                }
            }

            // With no matching axis, for example in a pane mode other than Overlay or List or with
            // no pane for the item, only a trace line is written.
            if (null != (object)axis)
            {               
                if (xrange)
                {
                    // With the same X unit as last time and an axis that differs from the item's
                    // range, the range is widened to include every exhibited visible item, so one
                    // item's zoom does not crop the others; with a changed unit the item's own
                    // range is used alone.
                    if (m_lastXUnit == ifxdata.DataUnits.XUnit)
                    {                        
                        if (axis.MinValue != start || axis.MaxValue != end)
                        {
                            double minX = start;
                            double maxX = end;
                            // For example, an item range of 2..8 and another exhibited item at
                            // 1..5 give 1..8.
                            for (int i = 0; i < m_dataItemPaneMap.VisibleItemCount; ++i)
                            {
                                //to set the new range to the same range
                                DAPlotDataItem item = m_dataItemPaneMap.GetVisibleItem(i);
                                if (item.IPlotPreferences.Exhibit)
                                {
                                    if (minX > item.IPlotPreferences.XZoomRange.Start) minX = item.IPlotPreferences.XZoomRange.Start;
                                    if (maxX < item.IPlotPreferences.XZoomRange.End) maxX = item.IPlotPreferences.XZoomRange.End;
                                }
                            }

                            start = minX;
                            end = maxX;
                        }
                    }

                    // Remembered for the next X call, so a unit switch is applied once without
                    // widening against ranges held in the old unit.
                    m_lastXUnit = ifxdata.DataUnits.XUnit;
                }

                // Empty or inverted ranges leave the axis alone, and the axis is only written when
                // the range actually changes.
                if (start < end)
                {
                    if (axis.MinValue != start || axis.MaxValue != end)
                    {
                        axis.MinValue = start;
                        axis.MaxValue = end;
                    }
                }
            }
            else
            {
                if (ts.TraceVerbose)
                    System.Diagnostics.Trace.WriteLine("ChangeZoomRange: Axis object is null...", CatVerbose);
            }
        }
        #endregion

        #region IUIGraphicsDisplay Members
        /// <summary>
        /// Only stored here; defaults to true.
        /// </summary>
        bool IUIGraphicsDisplay.BoxZoomAutoScaleMode
        {
            get
            {
                return m_boxZoomAutoScaleMode;
            }
            set
            {
                m_boxZoomAutoScaleMode = value;
            }
        }
        bool m_boxZoomAutoScaleMode = true;
        #endregion

        #region IUIGraphicsDisplay Members
        /// <summary>
        /// Switches the manipulator stack to the requested tool; the bottom entry stays while any
        /// extra manipulators above it are popped.
        /// </summary>
        public void ChangeMouseMode(MouseTool tool)
        {
            // Reading MouseTool may push a default manipulator onto an empty stack; when the
            // current tool is range selection, the selections on every pane's marker data are
            // cleared before the switch.
            if (this.MouseTool == MouseTool.RangeSelection)
            {
                // Clear peak selections
                //
                foreach (Pane pane in this.Panes)
                {
                    if (null != pane)
                    {
                        DataItemPlotDataBase plotData = pane.MarkerData as DataItemPlotDataBase;
                        if (null != plotData)
                        {
                            plotData.Selections.Clear();
                        }
                    }
                }
                this.Invalidate();
            }
            switch (tool)
            {
                // Unknown tools leave the stack unchanged.
                default:
                    break;

                case MouseTool.RangeSelection:
                    // Range selection is whatever the single remaining bottom manipulator is, so
                    // the stack is cut back to one entry.
                    while (1 < EventContext.StackCount)
                        EventContext.Pop(EventContext.Top);
                    break;

                case MouseTool.ManualIntegration:
                    if (null == EventContext.Top as DAPlotManuanIntegrationEventManipulator)
                    {
                        // Nothing happens when this tool is already on top; otherwise the stack is
                        // cut to one entry and a new manual integration manipulator is pushed,
                        // followed by a repaint.
                        while (1 < EventContext.StackCount)
                            EventContext.Pop(EventContext.Top);
                        (new DAPlotManuanIntegrationEventManipulator(EventContext, new DAPlotManualIntegration())).Push();
                        this.Invalidate();
                    }
                    break;

                case MouseTool.WalkSpectrum:
                    // The walk spectrum and peak selection cases follow the same pattern: keep an
                    // existing top manipulator of the right type, else cut to one entry and push a
                    // new one.
                    if (null == EventContext.Top as WalkSpectraEventManipulator)
                    {
                        while (1 < EventContext.StackCount)
                            EventContext.Pop(EventContext.Top);
                        (new WalkSpectraEventManipulator(EventContext)).Push();
                    }
                    break;

                case MouseTool.PeakSelection:
                    if (null == EventContext.Top as SelectPeakEventManipulator)
                    {
                        while (1 < EventContext.StackCount)
                            EventContext.Pop(EventContext.Top);
                        (new SelectPeakEventManipulator(EventContext)).Push();
                    }
                    break;
            }
        }
        /// <summary>
        /// This display does not support walk spectrum mode and always throws.
        /// </summary>
        public virtual void ChangeWalkSpectrumMode(bool mode)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// To Disable Overlaid mode
        /// </summary>
        public void DisableOverlaidMode()
        {
            // Setting the pane mode raises OnPaneModeChanged, which rebuilds the panes and reports
            // the overlay change.
            this.PaneMode = PaneMode.List;
        }
        #endregion

        #region IUIGraphicsDisplay Members
        /// <summary>
        /// To auutoscale the plot
        /// </summary>
        public void Autoscale(PlotAutoscaleMode scale)
        {
            // Goes through the same path as the autoscale buttons, so each call adds one zoom
            // history entry; any value other than X, Y or XY does nothing.
            switch (scale)
            {
                case PlotAutoscaleMode.X:
                    OnAutoScaleButtonClick(true, false);
                    break;

                case PlotAutoscaleMode.Y:
                    OnAutoScaleButtonClick(false, true);
                    break;

                case PlotAutoscaleMode.XY:
                    OnAutoScaleButtonClick(true, true);
                    break;
            }
        }
        #endregion

        #region IUIGraphicsDisplay Members
        // This enters and exits an adjust peak threshold event manipulator.
        public void AdjustPeakThreshold(bool enter, int itemId)
        {
            // Entering pushes a threshold manipulator for the item's pane; leaving pops it, but
            // only when it is on top of the stack.
            if (enter)
            {
                // A second enter while the threshold tool is already on top is ignored, so the
                // stack never holds two on top of each other.
                AdjustPeakThresholdEventManipulator armg = EventContext.Top as AdjustPeakThresholdEventManipulator;
                if (null != armg)
                {
                    return;
                }
                else
                {
                    // Needs the item's pane, the item, and a peak list that implements
                    // IPeakHiding; if any is missing nothing is pushed.
                    Pane pane = m_dataItemPaneMap.FindPane(itemId);
                    if (null != pane)
                    {
                        DAPlotDataItem item = m_dataItemPaneMap.FindItem(itemId);
                        if (null != item)
                        {
                            if (null != item.IPeakList)
                            {
                                IPeakHiding iPeakHiding = item.IPeakList as IPeakHiding;
                                if (null != iPeakHiding)
                                {
                                    double threshold = iPeakHiding.DisplayThreshold;
                                    // The manipulator starts from the peak list's current display
                                    // threshold.
                                    AdjustPeakThresholdEventManipulator aptem = new AdjustPeakThresholdEventManipulator(this, EventContext, pane, itemId, threshold);
                                    aptem.Push();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // If another manipulator has been pushed above the threshold tool, leaving does
                // nothing.
                if (EventContext.Top is AdjustPeakThresholdEventManipulator)
                {
                    EventContext.Pop(EventContext.Top);
                }
            }
        }
        #endregion

        #region public and private graphics raised events
        /// <summary>
        /// Raised when requested to extract the results.
        /// </summary>
        public event UIGraphicsExtractDefaultEventHandler ExtractDefaultEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyExtractDefaultEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyExtractDefaultEvent, value);
            }
        }
        /// <summary>
        /// Raised when highlighting related items
        /// </summary>
        public event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyChangeHighlightManyEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyChangeHighlightManyEvent, value);
            }
        }
        /// <summary>
        /// Raised when the user's mouse mode should be changed.
        /// </summary>
        public event UIGraphicsMouseModeEventHandler ChangeMouseModeEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyChangeMouseModeEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyChangeMouseModeEvent, value);
            }
        }
        /// <summary>
        /// Raised when the overlaid mode changes.
        /// </summary>
        public event UIGraphicsOverlaidModeEventHandler ChangeOverlaidModeEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyChangeOverlaidModeEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyChangeOverlaidModeEvent, value);
            }
        }

        /// <summary>
        /// Raised whenever the Adjust Peak Threshold Tool is in use.
        /// </summary>
        public event UIGraphicsAdjustPeakThresholdEventHandler AdjustPeakThresholdEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyAdjustPeakThresholdEvent, value);
            }

            remove
            {
                this.Events.RemoveHandler(EvtKeyAdjustPeakThresholdEvent, value);
            }
        }

        /// <summary>
        /// Lets other classes in the assembly, such as the threshold manipulator, raise
        /// AdjustPeakThresholdEvent with the new threshold.
        /// </summary>
        internal void FireAdjustPeakThresholdEvent(UIGraphicsAdjustPeakThresholdEventArgs e)
        {
            if (ts.TraceInfo)
                System.Diagnostics.Trace.WriteLine("Enter - FireAdjustPeakThresholdEvent NewThreshold: " + e.NewThreshold, CatEnter);

            this.FireEvent(EvtKeyAdjustPeakThresholdEvent, this, e);

            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - FireAdjustPeakThresholdEvent", CatFinish);
        }


        /// <summary>
        /// Raised when a context menu should be displayed.
        /// </summary>
        public event UIUpdateContextMenuEventHandler ShowContextMenuEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyShowContextMenuEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyShowContextMenuEvent, value);
            }
        }
        /// <summary>
        /// Raised when the manual integration finished.
        /// </summary>
        public event UIGraphicsManualIntegrationEventHandler ManualIntegrationEvent
        {
            add
            {
                this.Events.AddHandler(EvtKeyManualIntegrationEvent, value);
            }
            remove
            {
                this.Events.RemoveHandler(EvtKeyManualIntegrationEvent, value);
            }
        }

        #endregion

        #region Zoom
        /// <summary>
        /// To move Unzoom up 1 level
        /// </summary>
        public void UnzoomStep()
        {
            // Unzooms through the history while it can; after that it restores the ranges saved
            // before the first zoom, just once.
            if (this.ZoomHistory.CanUnzoom)
            {
                this.ZoomHistory.Unzoom();
            }
            else if (null != m_firstZoomInfo)
            {
                // Each pane is repainted only when one of its ranges actually changes.
                foreach (Pane pane in m_firstZoomInfo.Keys)
                {
                    if (null != pane)
                    {
                        PaneRange pr = m_firstZoomInfo[pane];
                        PlotRange xRange = pr.XRange;
                        PlotRange yRange = m_firstZoomInfo[pane].YRange;

                        // X and Y are compared and set separately, so a pane that was zoomed in
                        // only one direction is redrawn only once.
                        if (pane.AxisX.MinValue != xRange.Min || pane.AxisX.MaxValue != xRange.Max)
                        {
                            pane.AxisX.MinValue = xRange.Min;
                            pane.AxisX.MaxValue = xRange.Max;
                            pane.Invalidate();
                        }

                        if (pane.AxisY.MinValue != yRange.Min || pane.AxisY.MaxValue != yRange.Max)
                        {
                            pane.AxisY.MinValue = yRange.Min;
                            pane.AxisY.MaxValue = yRange.Max;
                            pane.Invalidate();
                        }
                    }
                }

                // Discarded after use, so CanUnzoomStep goes false until a new zoom is recorded.
                m_firstZoomInfo = null;
            }
        }
        #endregion

        #region Top Plot

        /// <summary>
        /// Moves every overlay pane to its next top series and retitles it; list panes are skipped.
        /// </summary>
        public void TopPlotNext()
        {
            foreach (Pane pane in this.Panes)
            {
                if (null != pane && pane.PlotData is OverlayPlotData)
                {
                    OverlayPlotData plot = (OverlayPlotData)(pane.PlotData);
                    plot.NextTopSeries();
                    // The title follows the new top series, which in overlay mode also sets the
                    // title color.
                    SetPaneTitle(plot.TopData, pane);
                    pane.Invalidate();
                }
            }
        }
        public void TopPlotPrevious()
        {
            foreach (Pane pane in this.Panes)
            {
                if (null != pane && pane.PlotData is OverlayPlotData)
                {
                    OverlayPlotData plot = (OverlayPlotData)(pane.PlotData);
                    plot.PrevTopSeries();
                    SetPaneTitle(plot.TopData, pane);
                    pane.Invalidate();
                }
            }
        }
        /// <summary>
        /// Reads the top series of the first overlay pane that has one; Int32.MinValue means no
        /// overlay pane has a top item.
        /// </summary>
        public int TopPlot
        {
            get
            {
                foreach (Pane pane in this.Panes)
                {
                    if (null != pane && pane.PlotData is OverlayPlotData)
                    {
                        OverlayPlotData plot = (OverlayPlotData)(pane.PlotData);
                        if (null != plot.TopData)
                        {
                            return plot.TopData.ItemID;
                        }
                    }
                }
                return System.Int32.MinValue;
            }
            set
            {
                foreach (Pane pane in this.Panes)
                {
                    if (null != pane && pane.PlotData is OverlayPlotData)
                    {
                        OverlayPlotData plot = (OverlayPlotData)(pane.PlotData);
                        // The setter applies the same ID to every overlay pane and retitles each
                        // one, like SetTopSeries.
                        plot.SetTopSeries(value);
                        SetPaneTitle(plot.TopData, pane);
                        pane.Invalidate();
                    }
                }
            }
        }
        #endregion

        #region IUIGraphicsDisplay Members
        /// <summary>
        /// Replaces each listed item's range selections on its pane's marker data with the adjusted
        /// ranges, then repaints once at the end.
        /// </summary>
        void IUIGraphicsDisplay.AdjustDisplayedRanges(IAdjustedExctrationRanges ranges)
        {
            if (null == ranges)
                return;

            // A null ranges object or ID list does nothing; IDs with no item, pane or marker data
            // are skipped.
            int[] itemIds = ranges.GetItemIds();
            if (null == itemIds)
                return;

            for (int i = 0; i < itemIds.Length; ++i )
            {
                DAPlotDataItem dataItem = m_dataItemPaneMap.FindItem(itemIds[i]);

                if (null != dataItem)
                {
                    Pane pane = m_dataItemPaneMap.FindPane(itemIds[i]);

                    if (null != pane)
                    {
                        // The ranges are drawn on the marker data, not the plot data.
                        DataItemPlotDataBase plotData = pane.MarkerData as DataItemPlotDataBase;

                        if (null != plotData)
                        {
                            RangeCollection rc = ranges.GetAdjustedRanges(itemIds[i]);

                            if (null != rc)
                            {
                                //clear previous selections
                                //
                                plotData.Selections.Clear();

                                // Previous selections are cleared only when the item has a
                                // non-null range collection, so items with none keep theirs.
                                for (int rand = 0; rand < rc.Count; ++rand)
                                {
                                    IRange range = rc[rand];

                                    if (null != range)
                                    {
                                        // Each range becomes a dark gray band with a black fill at
                                        // alpha 32 of 255, about one-eighth opacity.
                                        RangeSelection rs = new RangeSelection(range.Start, range.End, Color.DarkGray, Color.FromArgb(32, Color.Black));
                                        plotData.Selections.Add(rs);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            this.Invalidate();
        }
        /// <summary>
        /// Returns the selections on an item's pane as ranges tagged with the item's X unit, value
        /// type and precision; ID 0 gathers selections from all panes instead, and the result is
        /// never null.
        /// </summary>
        public RangeCollection RetrieveSelectedRanges(int itemId)
        {
            RangeCollection ranges = null;

            Pane pane = m_dataItemPaneMap.FindPane(itemId);
            DAPlotDataItem dataItem = m_dataItemPaneMap.FindItem(itemId);

            // A known item uses its own pane; an unknown non-zero ID returns an empty collection.
            if (null != pane && null != dataItem)
            {
                ranges = new RangeCollection();
                ranges.DataUnit = dataItem.UnitX;
                ranges.DataValueType = dataItem.ValueTypeX;
                ranges.PrecisionDigits = dataItem.IFXStore.PrecisionDigits;
                ranges.PrecisionType = dataItem.IFXStore.PrecisionType;
                // Selections are read from the pane's plot data, each copied as a MinMaxRange from
                // its Min and Max.
                DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;
                if (null != plotData)
                {
                    for (int rand = 0; rand < plotData.Selections.Count; ++rand)
                    {
                        RangeSelection rs = plotData.Selections[rand];

                        IRange range = new MinMaxRange(rs.Min, rs.Max);
                        range.DataUnit = dataItem.UnitX;
                        range.DataValueType = dataItem.ValueTypeX;
                        range.PrecisionDigits = dataItem.IFXStore.PrecisionDigits;
                        range.PrecisionType = dataItem.IFXStore.PrecisionType;

                        ranges.Add(range);
                    }
                }
            }
            else if( 0 == itemId )
            {
                // For ID 0, each pane's first series defines the unit and precision of its
                // selections.
                foreach (Pane thePane in this.Panes)
                {
                    if (null != thePane)
                    {
                        DataItemPlotDataBase plotData = thePane.PlotData as DataItemPlotDataBase;

                        if (null != plotData)
                        {
                            // Panes with no series or no selections add nothing.
                            if (0 != plotData.GetSeriesCount())
                            {
                                dataItem = plotData.GetDataItem(0);

                                if (null != dataItem)
                                {
                                    for (int rand = 0; rand < plotData.Selections.Count; ++rand)
                                    {
                                        // The first pane that has selections sets the collection's
                                        // unit, value type and precision.
                                        if (null == ranges)
                                        {
                                            ranges = new RangeCollection();
                                            ranges.DataUnit = dataItem.UnitX;
                                            ranges.DataValueType = dataItem.ValueTypeX;
                                            ranges.PrecisionDigits = dataItem.IFXStore.PrecisionDigits;
                                            ranges.PrecisionType = dataItem.IFXStore.PrecisionType;
                                        }
                                        else if (ranges.DataUnit != dataItem.UnitX ||
                                            ranges.DataValueType != dataItem.ValueTypeX ||
                                            ranges.PrecisionDigits != dataItem.IFXStore.PrecisionDigits ||
                                            ranges.PrecisionType != dataItem.IFXStore.PrecisionType)
                                        {
                                            // A pane whose first item differs in unit, value type
                                            // or precision stops adding its own selections, but
                                            // later panes are still checked.
                                            break;
                                        }

                                        RangeSelection rs = plotData.Selections[rand];

                                        IRange range = new MinMaxRange(rs.Min, rs.Max);
                                        range.DataUnit = dataItem.UnitX;
                                        range.DataValueType = dataItem.ValueTypeX;
                                        range.PrecisionDigits = dataItem.IFXStore.PrecisionDigits;
                                        range.PrecisionType = dataItem.IFXStore.PrecisionType;

                                        ranges.Add(range);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An empty collection is returned instead of null, so callers can iterate without a
            // check.
            if (null == ranges)
                ranges = new RangeCollection(); 
            return ranges;
        }
        #endregion

        #region OverridePlotPreferencesKey
        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        public string OverridePlotPreferencesKey
        {
            get
            {
                return m_overridePlotPreferencesKey;
            }
            set
            {
                m_overridePlotPreferencesKey = value;
            }
        }
        #endregion

        #region VisiblePlotSymbolKeys
        /// <summary>
        /// The keys are copied, so later changes to the caller's sequence are not seen; null turns
        /// extra symbol drawing off.
        /// </summary>
        public void SetVisibleSymbolKeys(IEnumerable<string> keys)
        {
            m_visibleSymbolKeys = keys != null ? new List<string>(keys) : null;
            this.Invalidate();
        }
        /// <summary>
        /// Returns a copy, or an empty array when no keys are set.
        /// </summary>
        public IEnumerable<string> GetVisibleSymbolKeys()
        {
            return m_visibleSymbolKeys != null ? m_visibleSymbolKeys.ToArray() : new string[0];
        }
        #endregion

        /// <summary>
        /// Gives other classes in the assembly the live list, which may be null.
        /// </summary>
        internal List<string> VisibleSymbolKeys { get { return m_visibleSymbolKeys; } }

        /// <summary>
        /// Same as the TopPlot setter: every overlay pane moves to the given item and is retitled
        /// and repainted.
        /// </summary>
        public void SetTopSeries(int itemId)
        {
            foreach (Pane pane in this.Panes)
            {
                if (null != pane && pane.PlotData is OverlayPlotData)
                {
                    OverlayPlotData plot = (OverlayPlotData)(pane.PlotData);
                    plot.SetTopSeries(itemId);
                    SetPaneTitle(plot.TopData, pane);
                    pane.Invalidate();
                }
            }
        }

        #region IsXZoomed
        /// <summary>
        /// To remember is the plot ever zoomed before
        /// </summary>
        internal bool IsXZoomed { get { return m_xzoomed; } set { m_xzoomed = value; } }
        #endregion

        #region Plot Control Overrides
        /// <summary>
        /// After the pane grid changes size, the paging is recomputed and the newly created linked
        /// axes are styled.
        /// </summary>
        protected override void OnPaneDimensionChanged(System.EventArgs e)
        {
            base.OnPaneDimensionChanged(e);
            // The number of rows depends on the pane count, so it has to be recomputed after every
            // size change.
            CheckMaxNumRowsPerPage();

            //Reduce the number of minor ticks.
            for (int i = 0; i < this.LinkedAxesX.Count; ++i)
            {
                LinkedAxis xAxis = this.LinkedAxesX[i];
                if (null != xAxis)
                {
                    xAxis.MinorTickVisible = false;
                }
            }

            //to lower the exponential labels and reduce the number of minor ticks.
            for (int i = 0; i < this.LinkedAxesY.Count; ++i)
            {
                if (null != this.LinkedAxesY[i])
                {
                    // Moves the exponent label up by 20 pixels and hides minor ticks on every
                    // linked Y axis.
                    this.LinkedAxesY[i].ExponentLabelOffset = -20;
                    this.LinkedAxesY[i].MinorTickVisible = false;
                }
            }
        }

        /// <summary>
        /// Limits the Y range to 0 and up, so negative values are not shown, when the pane's items
        /// ask for that and are not normalized; otherwise uses the base limit.
        /// </summary>
        public override PlotRange GetPreferredYRangeLimit(int row, int column)
        {
            Pane pane = this.Panes[row, column];
            if (null != pane)
            {
                if (pane.PlotData is ListPlotData)
                {
                    DAPlotDataItem dataItem = ((ListPlotData)pane.PlotData).DataItem;
                    IPlotPreferences pp = null == dataItem ? null : dataItem.IPlotPreferences as IPlotPreferences;
                    INormalizationInfo normalizationInfo = null == dataItem ? null : dataItem.INormalizationInfo as INormalizationInfo;

                    // A list pane is limited only when its item has SuppressNegative and
                    // normalization mode None.
                    if (null != pp && pp.SuppressNegative)
                    {
                        if (null != normalizationInfo && normalizationInfo.NormalizationMode == NormalizationModes.None)
                        {
                            // The MaxValue upper bound leaves the top of the range open.
                            return new PlotRange(0.0, double.MaxValue);
                        }
                    }
                }
                else if (pane.PlotData is OverlayPlotData)
                {
                    OverlayPlotData plotData = (OverlayPlotData)(pane.PlotData);
                    bool suppressNegative = false;

                    // For an overlay pane every displayed series is checked in order; series with
                    // no preferences are skipped.
                    for (int series = pane.PlotData.GetSeriesCount(), i = 0; i < series; ++i)
                    {
                        if (pane.PlotData.DisplaySeries(i))
                        {
                            IPlotPreferences pp = plotData.GetDataItem(i).IPlotPreferences as IPlotPreferences;

                            if (null != pp)
                            {
                                INormalizationInfo normalizationInfo = plotData.GetDataItem(i).INormalizationInfo as INormalizationInfo;
                                // Any displayed normalized series turns limiting off for the whole
                                // pane and ends the scan.
                                if (null != normalizationInfo && normalizationInfo.NormalizationMode != NormalizationModes.None)
                                {
                                    suppressNegative = false;
                                    break;
                                }

                                // A series that asks for suppression keeps the flag set.
                                if (pp.SuppressNegative)
                                {
                                    if (!suppressNegative)
                                    {
                                        suppressNegative = true;
                                    }
                                }
                                else
                                {
                                    // One displayed series without SuppressNegative turns limiting
                                    // off and ends the scan; for example, three series flagged
                                    // true, true, false give no limit.
                                    if (suppressNegative)
                                    {
                                        suppressNegative = false;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Limiting applies only when the scan finished with every checked series
                    // asking for it.
                    if (suppressNegative)
                    {
                        return new PlotRange(0.0, double.MaxValue);
                    }
                }
            }
            return base.GetPreferredYRangeLimit(row, column);
        }

        /// <summary>
        /// Do nothing so that the base boxzoom doesn't get called.
        /// </summary>
        protected override void ProcessMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
        }
        /// <summary>
        /// Rebuilds the panes for the new list or overlay mode and reports the change; the old zoom
        /// history no longer applies.
        /// </summary>
        protected override void OnPaneModeChanged(System.EventArgs e)
        {
            base.OnPaneModeChanged(e);

            // The zoom state is captured before the panes are rebuilt.
            ZoomInfo zoomInfo = new ZoomInfo(this);

            if (null != m_dataItemPaneMap)
            {
                m_dataItemPaneMap.UpdatePanes();

                // Overlay mode picks top plots; list mode scrolls to selected panes, looking only
                // at column 0.
                if (null != this.PaneMode && this.PaneMode == PaneMode.Overlay)
                    m_dataItemPaneMap.UpdateTopPlots();
                else
                {
                    // Rows are visited from bottom to top, so the last EnsureVisible call is for
                    // the uppermost selected row.
                    for (int row = this.Panes.RowCount - 1; 0 <= row; --row)
                    {
                        Pane pane = this.Panes[row, 0];

                        if (null != pane && pane.Selected)
                        {
                            pane.EnsureVisible();
                        }
                    }
                }
            }

            // The snapshot is pushed and the history is then cleared, so no unzoom step can go
            // back to ranges from the previous mode.
            this.ZoomHistory.Push(zoomInfo);
            this.ZoomHistory.Clear();

            // Passes true when the new mode is Overlay and false otherwise.
            OnChangeOverlaidModeEvent(new UIGraphicsOverlaidModeEventArgs(null != this.PaneMode && this.PaneMode == PaneMode.Overlay ? 1 != 0 : 0 != 0));
        }
        /// <summary>
        /// Disposes the pane's plot data and marker data when they are disposable, before the base
        /// removes the pane.
        /// </summary>
        protected override void DisposePane(Pane pane)
        {
            if (null == pane)
            {
                return;
            }
            if (pane.PlotData is IDisposable)
            {
                ((IDisposable)pane.PlotData).Dispose();
            }
            if (pane.MarkerData is IDisposable)
            {
                ((IDisposable)pane.MarkerData).Dispose();
            }
            base.DisposePane(pane);
        }
        /// <summary>
        /// After the base drawing, adds time-segment boxes, a marker for single-point items and any
        /// extra symbols chosen through SetVisibleSymbolKeys.
        /// </summary>
        protected override void OnDrawPane(Agilent.MassMelvavelmetry.GUI.Plot.Events.DrawPaneEventArgs e)
        {
            base.OnDrawPane(e);

            // Draw time segment boxes on plotdata (if current plotdata is DataItemPlotDataBase).
            DataItemPlotDataBase dataItemPlotData = e.Pane.PlotData as DataItemPlotDataBase;
            if (null != dataItemPlotData)
            {
                // Time segments are drawn only for panes whose plot data is a
                // DataItemPlotDataBase.
                dataItemPlotData.DrawTimeSegments(e.Graphics, this, e.Pane, e.PaneRectangle);
            }

            // Highlight non-extract single point data
            if (null != dataItemPlotData)
            {
                // Every series is checked, not only the highlighted one.
                for (int i = 0; i < dataItemPlotData.GetSeriesCount(); ++i)
                {
                    DAPlotDataItem dataItem = dataItemPlotData.GetDataItem(i);

                    // A point-mode item with one data point would otherwise be hard to see, so it
                    // gets a small filled square.
                    if (DrawingMode.Point == dataItem.IPlotPreferences.DrawingMode &&
                        1 == dataItem.IFXData.Count)
                    {
                        double x = dataItem.IFXStore.GetX(0);
                        double y = dataItem.IFXStore.GetY(0);

                        INormalizationInfo normalizationInfo = dataItem.INormalizationInfo;
                        if (null != normalizationInfo && normalizationInfo.NormalizationMode != NormalizationModes.None)
                        {
                            // Normalized items are drawn in scaled units: y = 200, YOffset 0 and
                            // ScaleFactor 0.5 give 100.
                            y = (y - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
                        }

                        // The point from DataToPoint is offset by the pane rectangle's location to
                        // get control coordinates.
                        Point point = e.Pane.DataToPoint(x, y);
                        point.Offset(e.PaneRectangle.Location);

                        using (Brush brush = new SolidBrush(dataItemPlotData.GetLineColor(dataItem)))
                        {
                            // Note that Pane.DataToPoint returns a point that is different
                            // than just the control's location.
                            //
                            Rectangle plotAreaBounds = e.Pane.PlotArea.Bounds;
                            Point panePoint = e.Pane.PanePointToControlPoint(plotAreaBounds.Location);
                            plotAreaBounds.X = panePoint.X;
                            plotAreaBounds.Y = panePoint.Y;

                            // The drawing is clipped to the plot area so a point near the edge
                            // does not spill onto the axes or title, and the clip is restored and
                            // its region disposed even if drawing throws.
                            Region saveClip = e.Graphics.Clip;
                            Region clipRegion = new Region(plotAreaBounds);
                            e.Graphics.Clip = clipRegion;
                            try
                            {
                                // A 4 x 4 square centered on the point, for example from (98, 48)
                                // to (102, 52) for a point at (100, 50).
                                e.Graphics.FillRectangle(brush, new Rectangle(point.X - 2, point.Y - 2, 4, 4));
                            }
                            finally
                            {
                                e.Graphics.Clip = saveClip;
                                clipRegion.Dispose();
                            }
                        }
                    }
                }
            }

            // Draw extra symbols stored in the data items (if m_visibleSymbolKeys is not null).
            if (null != dataItemPlotData && null != m_visibleSymbolKeys)
            {
                // For each visible key, the symbols drawn are those stored on the pane's
                // highlighted item only.
                for (int i = 0; i < m_visibleSymbolKeys.Count; ++i)
                {
                    string key = m_visibleSymbolKeys[i];
                    // The highlighted item is looked up again for each key.
                    DAPlotDataItem dataItem = dataItemPlotData.GetHighlightItem();
                    if( null != dataItem )
                    {
                        IPlotPreferences ipp = dataItem.IPlotPreferences;
                        List<IPlotSymbol> listSymbols = null == ipp ? null : ipp.GetPlotSymbolList(key);
                        if (null != listSymbols)
                        {
                            for (int j = 0; j < listSymbols.Count; ++j)
                            {
                                DAPlotDrawUtil.DrawSymbol(e.Graphics, e.Pane, e.PaneRectangle, listSymbols[j], dataItem.INormalizationInfo);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Autoscales the requested directions and pushes the earlier ranges onto the zoom history,
        /// so one unzoom step undoes the autoscale.
        /// </summary>
        protected override void OnAutoScaleButtonClick(bool x, bool y)
        {
            // The snapshot is taken before any axis changes, so it holds the ranges being
            // replaced.
            ZoomInfo zoomInfo = new ZoomInfo(this);

            if (x)
            {
                for (int i = 0; i < base.LinkedAxesX.Count; ++i)
                {
                    Axis axis = base.LinkedAxesX[i];
                    if (null != axis)
                    {
                        axis.AutoScale();
                    }
                }
            }
            if (y)
            {
                // With all Y axes linked, each is autoscaled and the union of their ranges is
                // applied to the first linked Y axis.
                if (this.LinkAllAxesY)
                {
                    double minValue = double.MaxValue;
                    double maxValue = double.MinValue;
                    for (int i = 0; i < base.LinkedAxesY.Count; ++i)
                    {
                        Axis axis = base.LinkedAxesY[i];
                        if (null != axis)
                        {
                            axis.AutoScale();

                            if (minValue > axis.MinValue)
                            {
                                minValue = axis.MinValue;
                            }

                            if (maxValue < axis.MaxValue)
                            {
                                maxValue = axis.MaxValue;
                            }
                        }
                    }
                    // For example, ranges 0..50 and -5..30 give -5..50; if no axis was found the
                    // range stays inverted and nothing is set.
                    if (minValue < maxValue)
                    {
                        if (0 < base.LinkedAxesY.Count)
                        {
                            base.LinkedAxesY[0].MinValue = minValue;
                            base.LinkedAxesY[0].MaxValue = maxValue;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < base.LinkedAxesY.Count; ++i)
                    {
                        Axis axis = base.LinkedAxesY[i];
                        if (null != axis)
                        {
                            axis.AutoScale();
                        }
                    }
                }
            }
            // Pushed even when neither direction was requested.
            this.ZoomHistory.Push(zoomInfo);
        }
        /// <summary>
        /// After autoscaling one axis, its zoomed state is cleared so the zoom logic in the
        /// manipulators no longer treats it as zoomed.
        /// </summary>
        public override void AutoScaleAxis(Axis axis)
        {
            base.AutoScaleAxis(axis);

            // Even though we are just autoscaling a single plot, we need to
            // reset the zoomed state of the axis.
            //
            DAPlotEventManipulatorBase.SetZoomed(this, axis, false);
        }

        /// <summary>
        /// Keeps m_firstZoomInfo in line with the history: cleared with it, and filled from the old
        /// ranges on the first recorded zoom after that.
        /// </summary>
        protected override void OnZoomHistoryChanged(Agilent.MassMelvavelmetry.GUI.Plot.Events.ZoomHistoryEventArgs e)
        {
            base.OnZoomHistoryChanged(e);

            // A null new state is what this code takes as the history being cleared.
            if (null == e.NewZoomInfo)
            {
                // Clear m_firstZoomInfo if the zoom history is cleared.
                m_firstZoomInfo = null;
            }
            else if(null == m_firstZoomInfo && null != e.OldZoomInfo)
            {
                // Filled only while empty, so later zooms do not replace the earliest ranges.
                m_firstZoomInfo = new Dictionary<Pane, PaneRange>();
                foreach (Pane pane in e.OldZoomInfo.Panes)
                {
                    m_firstZoomInfo.Add(pane, new PaneRange(e.OldZoomInfo[pane].XRange, e.OldZoomInfo[pane].YRange));
                }
            }
        }
        /// <summary>
        /// True while the history can unzoom or the first-zoom ranges can still be restored; this
        /// value goes into the context menu arguments.
        /// </summary>
        public bool CanUnzoomStep
        {
            get
            {
                return this.ZoomHistory.CanUnzoom || null != m_firstZoomInfo;
            }
        }

        /// <summary>
        /// Collects the item, the range selections and the displayed items under the cursor and
        /// raises ShowContextMenuEvent with them.
        /// </summary>
        protected override void OnDisplayContextMenu(EventArgs e)
        {
            base.OnDisplayContextMenu(e);

            Keys keys = Control.ModifierKeys;
            // With Shift or Ctrl held, only the base menu handling runs and no event is raised.
            if (Keys.Shift == (keys & Keys.Shift) ||
                Keys.Control == (keys & Keys.Control))
            {
                return;
            }

            // Excract current data item and pane numbers so workflow step
            // can extract peaks/spectra.
            //
            Point cp = PointToClient(Cursor.Position);

            // The cursor position is used, converted to client coordinates, not the position of
            // the triggering mouse event.
            HitTestInfo hti = HitTest(cp);

            ContextMenuLocation area = ContextMenuLocation.Unspecified;

            IDataItem dataItem = null;
            // No peak numbers are collected here; the event always gets an empty array.
            int[] peakNumbers = new int[] { };
            List<IDataItem> items = new List<IDataItem>();
            RangeCollection ranges = new RangeCollection();
            if (null != hti)
            {
                if (null != hti.Pane)
                {
                    DataItemPlotDataBase dataItemPlotData = hti.Pane.PlotData as DataItemPlotDataBase;

                    // The item details come from the pane's highlighted item; a pane with no
                    // series contributes nothing.
                    if (null != dataItemPlotData && 0 < dataItemPlotData.GetSeriesCount())
                    {
                        DAPlotDataItem daPlotDataItem = dataItemPlotData.GetHighlightItem();

                        if (null != daPlotDataItem)
                        {
                            dataItem = daPlotDataItem.IDataItem;

                            IFXData ifxData = daPlotDataItem.IFXData;
                            IFXStore ifxStore = daPlotDataItem.IFXStore;

                            ranges.DataUnit = ifxData.DataUnits.XUnit;
                            ranges.DataValueType = ifxData.DataUnits.XValueType;
                            ranges.PrecisionDigits = ifxStore.PrecisionDigits;
                            ranges.PrecisionType = ifxStore.PrecisionType;
                            
                            // Every range selection on the pane's plot data is copied with the
                            // highlighted item's units and precision.
                            foreach (RangeSelection rangeSelection in dataItemPlotData.Selections)
                            {
                                IRange range = new MinMaxRange(rangeSelection.Min, rangeSelection.Max);

                                range.DataUnit = daPlotDataItem.UnitX;
                                range.DataValueType = daPlotDataItem.ValueTypeX;
                                range.PrecisionDigits = ifxStore.PrecisionDigits;
                                range.PrecisionType = ifxStore.PrecisionType;

                                ranges.Add(range);
                            }

                            // Only series the plot data currently displays are added to the item
                            // list.
                            for (int i = 0; i < dataItemPlotData.GetSeriesCount(); ++i)
                            {
                                if (((IPlotData)dataItemPlotData).DisplaySeries(i))
                                {
                                    daPlotDataItem = dataItemPlotData.GetDataItem(i);

                                    if (null != daPlotDataItem && null != daPlotDataItem.IDataItem)
                                    {
                                        items.Add(daPlotDataItem.IDataItem);
                                    }
                                }
                            }
                        }
                    }
                    // In overlay mode with no visible items the menu is not raised at all.
                    if( PaneMode.Overlay == this.PaneMode && 0 == m_dataItemPaneMap.VisibleItemCount )
                        return;
                }

                // A hit on a Y axis reports PlotTopRight and a hit on an X axis reports
                // PlotBottomLeft; anything else stays Unspecified.
                if (HitTestType.YAxis == hti.Type)
                {
                    area = ContextMenuLocation.PlotTopRight;
                }
                else if (HitTestType.XAxis == hti.Type)
                {
                    area = ContextMenuLocation.PlotBottomLeft;
                }
            }

            // The Unzoom flag in the arguments comes from CanUnzoomStep.
            UIDisplayPlotContextMenuEventArgs cm = new UIDisplayPlotContextMenuEventArgs(area, dataItem, peakNumbers, items.ToArray(), ranges, CanUnzoomStep);

            OnShowContextMenuEvent(cm);
        }

        /// <summary>
        /// Gets the X autoscale range for a given pane, expanding the range so that the value
        /// will never be the same when minX and maxX are passed in.
        /// </summary>
        internal virtual PlotRange GetAutoScaleRangeX(double min, double max)
        {
            PlotRange xr = new PlotRange(min, max);
            // A zero-width range is widened by 5% each way, for example 50..50 becomes 47.5..52.5;
            // a range at 0 stays 0..0, since multiplying 0 cannot widen it.
            if (xr.Min == xr.Max && 0.0 != xr.Min)
            {
                double temp = xr.Min;
                xr.Min = temp * 0.95;
                xr.Max = temp * 1.05;
            }
            return xr;
        }

        /// <summary>
        /// Gets the X autoscale range for a given pane.
        /// </summary>
        public override PlotRange GetAutoScaleRangeX(Pane pane)
        {
            // The base range is passed through the widening above, so a single X value does not
            // produce a zero-width axis.
            PlotRange xr = base.GetAutoScaleRangeX(pane);
            xr = GetAutoScaleRangeX(xr.Min, xr.Max);
            return xr;
        }

        //Gets the Y autoscale range for a given pane.
        public virtual PlotRange GetAutoScaleZoomRangeY(Pane pane, double minX, double maxX)
        {
            // Finds the Y extent of the pane's highlighted item between minX and maxX,
            // interpolating at both ends; the inverted pair MaxValue..MinValue stands for no
            // result.
            if (null == pane)
            {
                return new PlotRange(double.MaxValue, double.MinValue);
            }

            DataItemPlotDataBase dataItemPlotData = pane.PlotData as DataItemPlotDataBase;

            if (null == dataItemPlotData)
            {
                return new PlotRange(double.MaxValue, double.MinValue);
            }

            DAPlotDataItem daPlotDataItem = dataItemPlotData.GetHighlightItem();
            IFXStore store = null == daPlotDataItem ? null : daPlotDataItem.IFXStore;

            // A pane with no highlighted item or an empty store gives the no-result range.
            int count = null == store ? 0 : store.Limits.Count;

            if (0 == count)
            {
                return new PlotRange(double.MaxValue, double.MinValue);
            }

            // Nearest data indexes for both X bounds; a negative index from either lookup gives
            // the no-result range.
            int startIdx = DAPlotDataItem.FindNearestIndex(store, minX, 0, count - 1);
            int endIdx = DAPlotDataItem.FindNearestIndex(store, maxX, 0, count - 1);
            if (0 <= startIdx && 0 <= endIdx)
            {
                // Interpolated Y at the exact bounds, so a peak cut by the window edge still sets
                // the extent at the edge.
                double minY = GetCorrectedY(store, startIdx, minX);
                double maxY = GetCorrectedY(store, endIdx, maxX);

                double min = Math.Min(minY, maxY);
                double max = Math.Max(minY, maxY);

                // Indexes outside [minX, maxX] are stepped inward, so only points inside the
                // window are scanned.
                int startIndex = store.GetX(startIdx) < minX ? startIdx + 1 : startIdx;
                int endIndex = store.GetX(endIdx) > maxX ? endIdx - 1 : endIdx;

                // For example, interpolated ends of 10 and 40 with inside points 25 and 90 give
                // 10..90.
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    double temp = store.GetY(i);
                    if (temp < min)
                        min = temp;
                    if (temp > max)
                        max = temp;
                }

                // Take into account normalization offset and scale factor.
                //
                INormalizationInfo normalizationInfo = daPlotDataItem.INormalizationInfo;
                // Normalized items are scaled to match the display: 10..90 with YOffset 10 and
                // ScaleFactor 0.5 becomes 0..40.
                if (null != normalizationInfo && normalizationInfo.NormalizationMode != NormalizationModes.None)
                {
                    min = (min - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
                    max = (max - normalizationInfo.YOffset) * normalizationInfo.ScaleFactor;
                }

                return new PlotRange(min, max);
            }

            return new PlotRange(double.MaxValue, double.MinValue);
        }

        // This returns the y value at a given point, interpolating if the point does not
        // fall on data.
        private static double GetCorrectedY(IFXStore store, int index, double x)
        {
            // Uses the neighbor below when x is left of the point and the neighbor above when x is
            // right of it; the first and last points are returned as they are.
            double xd = store.GetX(index);
            double yd = store.GetY(index);

            // For example, points (10, 100) and (20, 200) with x = 12 at index 1 give (12 - 10) /
            // (20 - 10) * (200 - 100) + 100 = 120.
            if (x < xd && 0 < index)
            {
                double xd1 = store.GetX(index - 1);
                double yd1 = store.GetY(index - 1);

                double xd2 = xd;
                double yd2 = yd;

                if (xd1 != xd2)
                {
                    yd = (x - xd1) / (xd2 - xd1) * (yd2 - yd1) + yd1;
                }
            }
            else if (x > xd && index < store.Limits.Count - 1)
            {
                // Equal X values would mean dividing by zero, so the raw Y is kept in that case.
                double xd1 = xd;
                double yd1 = yd;

                double xd2 = store.GetX(index + 1);
                double yd2 = store.GetY(index + 1);

                if (xd1 != xd2)
                {
                    yd = (x - xd1) / (xd2 - xd1) * (yd2 - yd1) + yd1;
                }
            }

            return yd;
        }
        /// <summary>
        /// Ctrl+A asks for all visible items to be highlighted by raising ChangeHighlightManyEvent;
        /// the highlight itself is not changed here.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Other modifiers, such as Shift, do not block the shortcut as long as Ctrl is held.
            if( Keys.A == e.KeyCode && (Keys.Control == (e.Modifiers & Keys.Control)))
            {
                // Select all LC extracted chromns and all LS spectra
                //
                List<ItemStateChange> itemStateChanges = new List<ItemStateChange>();
                for( int i = 0; i < m_dataItemPaneMap.VisibleItemCount; ++i )
                {
                    DAPlotDataItem item = m_dataItemPaneMap.GetVisibleItem( i );
                    if( null != item )
                    {
                        // Only items not yet highlighted are listed, each with a new state of
                        // true.
                        if( false == item.IPlotPreferences.Highlighted )
                        {
                            ItemStateChange change = new ItemStateChange();
                            change.itemId = item.ItemID;
                            change.newState = true;
                            itemStateChanges.Add( change );
                        }
                    }
                }
                // The event is raised only when at least one item would change.
                if (0 < itemStateChanges.Count)
                    OnChangeHighlightManyEvent( new UIUpdateHighlightManyEventArgs( itemStateChanges.ToArray() ) );
            }
        }
        /// <summary>
        /// The internal Fire... methods let other classes in the assembly raise these events
        /// through the virtual On... methods, so subclass overrides still run.
        /// </summary>
        internal void FireChangeHighlightEvent(UIUpdateHighlightEventArgs e)
        {
            this.OnChangeHighlightEvent(e);
        }
        protected virtual void OnChangeHighlightEvent(UIUpdateHighlightEventArgs e)
        {
            this.FireEvent(EvtKeyChangeHighlightEvent, this, e);
        }
        internal void FireDeleteEvent(System.EventArgs e)
        {
            this.OnDeleteEvent(e);
        }
        protected virtual void OnDeleteEvent(System.EventArgs e)
        {
            this.FireEvent(EvtKeyDeleteEvent, this, e);
        }
        /// <summary>
        /// Raised from the manipulator handlers below, only when the tool actually changes.
        /// </summary>
        protected virtual void OnChangeMouseMode(UIGraphicsMouseModeEventArgs e)
        {
            if( ts.TraceVerbose )
                System.Diagnostics.Trace.WriteLine( "OnChangeMouseMode", CatVerbose );
            this.FireEvent(EvtKeyChangeMouseModeEvent, this, e);
        }
        internal void FireExtractDefaultEvent( UIGraphicsExtractDefaultEventArgs e )
        {
            this.OnExtractDefaultEvent( e );
        }
        protected virtual void OnExtractDefaultEvent( UIGraphicsExtractDefaultEventArgs e )
        {
            this.FireEvent( EvtKeyExtractDefaultEvent, this, e );
        }

        internal void FireManualIntegrationEvent(UIGraphicsManualIntegrationEventArgs e)
        {
            this.OnManualIntegrationEvent(e);
        }
        protected virtual void OnManualIntegrationEvent(UIGraphicsManualIntegrationEventArgs e)
        {
            this.FireEvent(EvtKeyManualIntegrationEvent, this, e);
        }
        internal void FireChangeHighlightManyEvent(UIUpdateHighlightManyEventArgs e)
        {
            this.OnChangeHighlightManyEvent(e);
        }
        protected virtual void OnChangeHighlightManyEvent(UIUpdateHighlightManyEventArgs e)
        {
            this.FireEvent(EvtKeyChangeHighlightManyEvent, this, e);
        }
        internal void FireHighlightPeaksEvent(UIDisplayHighlightPeaksEventArgs e)
        {
            this.OnHighlightPeaksEvent(e);
        }
        protected virtual void OnHighlightPeaksEvent(UIDisplayHighlightPeaksEventArgs e)
        {
            this.FireEvent(EvtKeyHighlightPeaksEvent, this, e);
        }
        /// <summary>
        /// Verbose tracing dumps every argument before the event is raised.
        /// </summary>
        protected virtual void OnShowContextMenuEvent(UIDisplayPlotContextMenuEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                System.Diagnostics.Trace.WriteLine("================================", CatVerbose);
                System.Diagnostics.Trace.WriteLine("OnShowContextMenuEvent", CatVerbose);
                System.Diagnostics.Trace.WriteLine("Location: " + e.Location, CatVerbose);
                System.Diagnostics.Trace.WriteLine("DataItem: " + (null == e.DataItem ? string.Empty : e.DataItem.ItemID.ToString()));
                System.Diagnostics.Trace.Write("Peak Numbers: ", CatVerbose);
                foreach (int peakNumber in e.PeakNumbers)
                {
                    System.Diagnostics.Trace.Write(peakNumber + ",");
                }
                System.Diagnostics.Trace.WriteLine("");
                System.Diagnostics.Trace.Write("Items: ", CatVerbose);
                foreach (IDataItem item in e.Items)
                {
                    System.Diagnostics.Trace.Write(item.ItemID + ",");
                }
                System.Diagnostics.Trace.WriteLine("");
                System.Diagnostics.Trace.WriteLine("Unzoom: " + e.Unzoom, CatVerbose);
            }
            this.FireEvent(EvtKeyShowContextMenuEvent, this, e);

        }
        protected virtual void OnChangeOverlaidModeEvent(UIGraphicsOverlaidModeEventArgs e)
        {
            this.FireEvent(EvtKeyChangeOverlaidModeEvent, this, e);
        }
        /// <summary>
        /// Lets other classes in the assembly use the DisposePane override above, which also
        /// disposes plot and marker data.
        /// </summary>
        internal void InternalDisposePane(Pane pane)
        {
            DisposePane(pane);
        }

        /// <summary>
        /// When no button is down and the cursor is on a row's Y axis title, shows a balloon
        /// tooltip with that row's normalization; in all other cases the tooltip is hidden.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            bool handled = false;

            // Tooltips are shown only while no mouse button is pressed.
            if (e.Button == MouseButtons.None)
            {
                // See if hit is on a y-axis label.
                HitTestInfo hti = HitTest(e.Location);
                // The row index is range-checked and at least one column must exist before
                // Panes[row, 0] is read.
                if (null != hti && hti.Type == HitTestType.YAxisTitle &&
                    0 <= hti.Row && hti.Row < this.Panes.RowCount &&
                    0 < this.Panes.ColumnCount )
                {
                    // The item shown is the highlighted item in the row's first-column pane.
                    Pane pane = this.Panes[hti.Row, 0];

                    DataItemPlotDataBase plotData = pane == null ? null : pane.PlotData as DataItemPlotDataBase;
                    DAPlotDataItem daPlotDataItem = plotData == null ? null : plotData.GetHighlightItem();
                    INormalizationInfo normalizationInfo = daPlotDataItem == null ? null : daPlotDataItem.INormalizationInfo;

                    // If the tooltip is already showing this item, it is left as it is, so it does
                    // not flicker on every mouse move.
                    if (daPlotDataItem != null && m_lastTooltipItemId == daPlotDataItem.ItemID)
                    {
                        handled = true;
                    }
                    else if ( null != normalizationInfo )
                    {
                        // Uses the enum's display string and falls back to ToString when none is
                        // found.
                        string sNM = BaseUtilities.GetEnumString( normalizationInfo.NormalizationMode, true );
                        if( null == sNM )
                            sNM = normalizationInfo.NormalizationMode.ToString();

                        StringBuilder sb = new StringBuilder();

                        sb.AppendFormat( Agilent.MassMelvavelmetry.DataAnalysis.DAPlotResources.DAPlotResources.Tooltip_YAxis_Normalization, sNM );

                        // Only normalized items get a tooltip; with mode None, handled stays false
                        // and the tooltip is hidden below.
                        if (normalizationInfo.NormalizationMode != NormalizationModes.None)
                        {
                            sb.AppendLine();
                            // 100% is the raw value that scales to 100: with ScaleFactor 0.5 the
                            // line reads "100% = 200.00", and 0% is the raw YOffset.
                            sb.AppendFormat("100% = {0:F2}", (100.0 / normalizationInfo.ScaleFactor));
                            sb.AppendLine();
                            sb.AppendFormat("0% = {0:F2}", normalizationInfo.YOffset);
                            m_tooltip.IsBalloon = true;
                            m_lastTooltipItemId = daPlotDataItem.ItemID;
                            m_tooltip.Show(sb.ToString(), this, e.Location);
                            handled = true;
                        }
                    }
                }
            }

            // Resetting the remembered ID to -1 means the next hover on a title shows the tooltip
            // again.
            if (!handled)
            {
                m_lastTooltipItemId = -1;
                m_tooltip.Hide(this);
            }
        }
        /// <summary>
        /// Hides the tooltip and forgets the item when the mouse leaves, so coming back shows it
        /// again.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            m_lastTooltipItemId = -1;
            m_tooltip.Hide(this);

        }
        #endregion

        #region private methods

        /// <summary>
        /// Reapplies InitPane to every existing pane after a setting that InitPane reads has
        /// changed.
        /// </summary>
        private void InitAllPanes()
        {
            foreach (Pane pane in this.Panes)
            {
                if (null != pane)
                {
                    InitPane(pane);
                }
            }
        }

        /// <summary>
        /// Repaints and, when the starting manipulator means a different tool, records it and
        /// raises the mouse-mode event.
        /// </summary>
        private void OnManipulatorStart(object sender, DAUIUpdateEventManipulatorEventArgs e)
        {
            MouseTool curTool = EmToTool(e.EventManipulator);

            this.Invalidate();

            // Comparing with m_lastTool means pushing a manipulator of the same tool does not
            // raise the event again.
            if (m_lastTool != curTool)
            {
                m_lastTool = curTool;
                OnChangeMouseMode(new UIGraphicsMouseModeEventArgs(curTool));
            }
        }
        /// <summary>
        /// Repaints and, when the manipulator now on top means a different tool, records it and
        /// raises the mouse-mode event.
        /// </summary>
        private void OnManipulatorEnd(object sender, DAUIUpdateEventManipulatorEventArgs e)
        {
            // The tool is taken from the manipulator now on top, since the one that ended no
            // longer counts.
            MouseTool curTool = EmToTool(EventContext.Top);

            this.Invalidate();

            if (m_lastTool != curTool)
            {
                m_lastTool = curTool;
                OnChangeMouseMode(new UIGraphicsMouseModeEventArgs(curTool));
            }
        }
        /// <summary>
        /// Last tool reported through ChangeMouseModeEvent; it starts at the enum's default value.
        /// </summary>
        private MouseTool m_lastTool;

        /// <summary>
        /// Sets NumRowsPerPage from the row cap plus anchored rows, and anchors rows only when
        /// there is room left for at least one scrolling row.
        /// </summary>
        internal void CheckMaxNumRowsPerPage()
        {
            // Anchored rows count only while AnchorPanes is set and the map exists, which it does
            // not yet during construction.
            int anchoredRowCount = this.m_anchorPanes && null != this.m_dataItemPaneMap ? this.m_dataItemPaneMap.GetAnchoredRowCount() : 0;

            // A cap of 0 or less means no cap: every row fits on one page.
            if (0 < m_maxNumRowsPerPage)
            {
                if (this.Panes.RowCount <= m_maxNumRowsPerPage + anchoredRowCount)
                {
                    // When all rows fit, the page holds exactly the row count; an empty grid still
                    // gets one row per page.
                    if (0 < this.Panes.RowCount)
                    {
                        this.NumRowsPerPage = (short)(this.Panes.RowCount);
                    }
                    else
                    {
                        this.NumRowsPerPage = 1;
                    }
                }
                else
                {
                    // For example, cap 2 with 1 anchored row and 5 rows gives 3 rows per page;
                    // with only 2 rows the page would hold 2.
                    this.NumRowsPerPage = (short)(m_maxNumRowsPerPage + anchoredRowCount);
                }
            }
            else
            {
                this.NumRowsPerPage = (short)(this.Panes.RowCount);
            }

            // With 1 anchored row and 3 rows per page, 1 row is anchored; if anchored rows would
            // fill the whole page, anchoring is turned off.
            if (anchoredRowCount < this.NumRowsPerPage)
            {
                this.AnchorRows = (short)anchoredRowCount;
            }
            else
            {
                this.AnchorRows = 0;
            }
        }
        /// <summary>
        /// Scrolling shows new rows, so the map makes sure the panes coming into view are
        /// initialized.
        /// </summary>
        protected override void OnFirstVisibleRowChanged(EventArgs e)
        {
            base.OnFirstVisibleRowChanged(e);
            this.m_dataItemPaneMap.EnsureInitializePanes();
        }

        /// <summary>
        /// Shared tooltip for the Y axis title hover; it is disposed in Dispose.
        /// </summary>
        private System.Windows.Forms.ToolTip m_tooltip = new ToolTip();
        /// <summary>
        /// Item whose normalization tooltip is showing, or -1 when none is.
        /// </summary>
        private int m_lastTooltipItemId = -1;
        #endregion
    }
}
