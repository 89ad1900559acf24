/*
 * Hosts the chromatogram, spectrum and stability-graph panes on a PlotControl and keeps per-pane
 * zoom and scale state in a dictionary keyed by each pane's PlotData.PaneID. Zoom, draw, key and
 * layout events from the base control flow through the overrides here: zoom changes update the
 * stored state and reset combo boxes, drawing adds overlays by pane type, and layout changes
 * reposition the combo boxes. Mouse handling is delegated to event manipulators kept as a stack in
 * an EventContext, swapped according to pane mode and annotation or count-display toggles. The
 * owner supplies the navigator, ChromSpec, toolbar manager and pane references through setters.
 * OnPaneDimensionChanged and stability-graph drawing dereference m_chromSpec and m_dataNavigator
 * without null checks, so those setters must be called before such events fire.
 */
using System ;
using System.Drawing;
using System.Collections.Generic ;
using System.Diagnostics ;
using System.Windows.Forms;
using System.Xml.Serialization ;
using Agilent.MassMelvavelmetry.EventManipulating ;
using Agilent.MassMelvavelmetry.EventManipulating.Model ;
using Agilent.MassMelvavelmetry.GUI.Plot ;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Summary description for ICPChromSpec.
	/// </summary>
	internal partial class IcpChromSpecControl : PlotControl
	{
        /// <summary>
        /// Trace categories; the enter, finish and error variants prefix the shared base name.
        /// </summary>
        private const string CatBase = "ChromSpec";
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;
        private const string CatError = "[Error]" + CatBase;
        private const SpectrumProfileDrawMode m_spectrumProfileDrawMode = SpectrumProfileDrawMode.OutLineOnly;
		/// <summary>
		/// Spectrum panes get an X limit of MinimumMZ to MaximumMZ + 35, that is 0 to 305.
		/// </summary>
		private const double MaximumMZ = 270d;
		private const double MinimumMZ = 0d;
		private const int SELECTED_ION_FOR_TIC = -2;
		private const int SELECTED_ION_FOR_PEEKPANE = -1;
		private const int SELECTED_ION_FOR_SPECTUM = 0;

		private EventContext m_eventContext ;
		private MethodSetupSession m_methodSetupSession;
		private ToolbarsManagerBase m_toolbarsManager;
		private DataNavigator m_dataNavigator ;
		internal Pane m_activePane;
		private Pane m_targetPane ;
		private Pane m_qualifierPane;
		private Pane m_spectrumPane;
		private Pane m_istdTargetPane ;	
		private Pane m_istdQualifierPane ;
		private Pane m_istdSpectrumPane;
		private Pane m_ticPane ;
		private Pane m_targetAndQualifierPane ;
		private Pane m_IstdAndQualifierPane;
		private Pane m_methodEditorTicPane ;
		private Pane m_methodEditorEicPane ;
		private Pane m_fullTimeRangeEicPane ;
		private Pane m_methodEditorTargetAndQualifierPane ;
		/// <summary>
		/// Per-pane zoom, autoscale, log-scale and combo-box state keyed by PlotData.PaneID; filled
		/// through AddPanePropertyToDictionary, updated on zoom, and read by the preferred-range
		/// methods.
		/// </summary>
		private Dictionary<int, PaneProperties> m_paneDictionary ;

        /// <summary>
        /// Annotation comments keyed by data file path, tune step, selected ion and pane type, as
        /// built in DrawComment.
        /// </summary>
        private Dictionary<CommentDictionaryKey, CommentsForOneDataFile> m_commentDictionary ;
        private bool m_overlaidMode;
		private ElementTemplate m_elementTemplate;

		internal ChromSpec m_chromSpec ;
		private double m_rtForSpectrum ;
		internal bool m_setMassSelectionListBoxDone ;
		private List<SpectrumLegend> m_spectrumLegendList;
		/// <summary>
		/// Graphics object created once from the control's handle in initializeVariables.
		/// </summary>
		private System.Drawing.Graphics m_graphis;
		private bool tickLabelIntervalIsAdjusting;

		internal string[] m_sgAxisXStings;
		internal double m_upperLimit;
		internal double m_lowerLimit;
		internal List<QCCriteriaLimitLine> m_QCCriticalLineList;
		internal StabilityGraphSettingForm m_sgSettingForm;
		internal Dictionary<CommentDictionaryKey, PeaksData> m_additionalPeaks;
        private ComboBoxCollection m_comboBoxes;
		private bool m_printMode;
		private System.ComponentModel.IContainer components;

		internal ComboBoxCollection ComboBoxes 
		{ 
			get { return m_comboBoxes ; }
		}

		/// <summary>
		/// initializeVariables reads Panes[0,0], so it runs after InitializeComponent.
		/// </summary>
		public IcpChromSpecControl() : 
			base()
		{
			InitializeComponent();
			initializeVariables();
		}
 
		public IcpChromSpecControl(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			initializeVariables();
		}

		private void initializeVariables()
		{
			// Each control owns one event context; manipulators pushed later by this class are
			// stacked on it.
			m_eventContext = new EventContext();
			m_eventContext.RegisterControl( this ) ;
			
			//pane properties
			m_paneDictionary = new Dictionary<int, PaneProperties>();

			//annotation
			m_commentDictionary = new Dictionary<CommentDictionaryKey, CommentsForOneDataFile>() ;

			// The active pane starts as the top-left pane and is replaced only by a non-null
			// selection.
			m_activePane = this.Panes[0,0];
			m_overlaidMode = false;
			// NaN marks that no retention time has been chosen for a spectrum yet.
			m_rtForSpectrum = double.NaN ;
			// Under Mono creating the handle (CreateGraphics) already raises SizeChanged, which
			// lays out the combo boxes, so they exist first.
			m_comboBoxes = new ComboBoxCollection(this);
			m_graphis = this.CreateGraphics() ;

			m_QCCriticalLineList = new List<QCCriteriaLimitLine>() ;

			//for multicharge draw
			m_spectrumLegendList = new List<SpectrumLegend>() ;
			//for additional peaks
			m_additionalPeaks = new Dictionary<CommentDictionaryKey,PeaksData>() ;

		}

		public void SetToolbarsManager( ToolbarsManagerBase toolbarsManager )
		{
			m_toolbarsManager = toolbarsManager ;
		}

	    internal ToolbarsManagerBase ToolbarsManager {
	        get { return m_toolbarsManager ; }
	    }

		/// <summary>
		/// Shows the calibration-curve popup only when a toolbar manager is set and that tool
		/// exists and implements IPopupMenuToolState; otherwise the right click does nothing.
		/// </summary>
		private void OnPlotDisplayContextMenu( object sender, System.EventArgs e )
		{
			if (m_toolbarsManager != null)
			{
				var popup = m_toolbarsManager.GetTool("ContextMenu.CalCurve") as IPopupMenuToolState;
				if (popup!=null)
				{
					popup.ShowPopupMenu();
				}
			}
		}

		internal void SetDataNaigator( DataNavigator dataNavigator )
		{
			m_dataNavigator = dataNavigator ;
		}

		internal void SetMethodSetupSession( AppCommandContext context )
		{
			m_methodSetupSession = MethodSetupSession.GetInstance( context ) ;
		}

		internal void SetChromSpec( ChromSpec chromSpec )
		{
			m_chromSpec = chromSpec ;
		}

		/// <summary>
		/// Passes m_chromSpec to the manipulator, so SetChromSpec must be called first.
		/// </summary>
		internal void SetInitialEventManipulator()
		{
			StabilityGraphEventManipulator sgEM = new StabilityGraphEventManipulator( m_eventContext, m_chromSpec, this ) ; 
			sgEM.Push();
		}

		public void SetTargetPane( Pane pane )
		{
			m_targetPane = pane;
		}

		public void SetQualifierPane( Pane pane )
		{
			m_qualifierPane = pane;
		}

		public void SetTargetAndQualifierPane( Pane pane )
		{
			m_targetAndQualifierPane = pane;
		}

		public void SetSpectrumPane( Pane pane )
		{
			m_spectrumPane = pane;
		}

		public void SetIstdTargetPane( Pane pane )
		{
			m_istdTargetPane = pane;
		}

		public void SetIstdQualifierPane( Pane pane )
		{
			m_istdQualifierPane = pane;
		}

		public void SetIstdAndQualifierPane( Pane pane )
		{
			m_IstdAndQualifierPane = pane;
		}

		public void SetIstdSpectrumPane( Pane pane )
		{
			m_istdSpectrumPane = pane;
		}

		public void SetTicPane( Pane pane )
		{
			m_ticPane = pane;
		}

		public void SetMethodEditorTicPane( Pane pane )
		{
			m_methodEditorTicPane = pane;
		}

		public void SetMethodEditorEicPane( Pane pane )
		{
			m_methodEditorEicPane = pane;
		}

		public void SetFullTimeRangeEicPane( Pane pane )
		{
			m_fullTimeRangeEicPane = pane;
		}

		public void SetMethodEditorTargetAndQualifierPane( Pane pane )
		{
			m_methodEditorTargetAndQualifierPane = pane;
		}

		protected override void OnPaneSelectionChanged(PaneEventArgs e)
		{
			base.OnPaneSelectionChanged (e);
			// When the selection is cleared the previous active pane is kept, so m_activePane
			// stays non-null.
			if (this.GetSelectedPane() == null){
				return;
			}

			this.m_activePane = this.GetSelectedPane();
		}

		/// <summary>
		/// Records the new zoom on each known pane, resets the Y-max combo box of any pane whose Y
		/// max no longer matches it, and finally syncs scales across the linked spectrum and
		/// qualifier panes.
		/// </summary>
		protected override void OnZoomHistoryChanged(ZoomHistoryEventArgs e)
		{
			base.OnZoomHistoryChanged (e);

			// No zoom bookkeeping runs while the active pane has no data.
			if (this.m_activePane.PlotData == null)
			{
				return;
			}

			if (e.OldZoomInfo == null || e.NewZoomInfo == null){
				return ;
			}

			foreach (Pane pane in e.NewZoomInfo.Panes)
			{
				PlotData plotData = (PlotData)pane.PlotData ; 
				if (plotData == null)
				{
					continue ;
				}

				int paneID = plotData.PaneID;
				if (m_paneDictionary.ContainsKey(paneID))
				{
					PaneProperties pp = m_paneDictionary[paneID];
					// Exact comparison with the stored defaults, so any zoom that moves a bound,
					// however slightly, turns autoscale off for that pane until something sets it
					// again.
					if ((pp.m_MaxXdefault != pane.AxisX.MaxValue) || (pp.m_MinXdefault != pane.AxisX.MinValue) || (pp.m_MaxYdefault != pane.AxisY.MaxValue) ||
						(pp.m_MinYdefault != pane.AxisY.MinValue))
					{
						pp.m_AutoScale = false;
					}
					pp.m_MaxX = pane.AxisX.MaxValue;
					pp.m_MaxY = pane.AxisY.MaxValue;
					pp.m_MinX = pane.AxisX.MinValue;
					pp.m_MinY = pane.AxisY.MinValue;

					// Tick intervals are recomputed on the active pane, not on the looped pane.
					this.m_activePane.AxisX.MajorTickInterval = CalcurateAxisXMajorTickInterval(m_activePane);
					this.m_activePane.AxisY.MajorTickInterval = CalcurateAxisYMajorTickInterval(m_activePane);
				}
			}
			// Each combo box holds a Y-axis maximum as text; if the pane's Y max differs, for
			// example "1000" selected but a zoom left Y max at 500, the box returns to its default
			// entry and the stored index to 0.
			foreach (Pane pane in Panes)
			{
				int row = pane.Row;
				int column = pane.Column;
				string selectedValueAtRowColumn = ComboBoxes.SelectedValueAtRowColumn(row, column);
				if (selectedValueAtRowColumn != null)
				{
					double maxY = pane.AxisY.MaxValue;
					double selectedValue = Convert.ToDouble(selectedValueAtRowColumn);
					if (maxY != selectedValue)
					{
						ComboBoxes.SetSelectionToDefaultAtRowColumn(row, column);
						PlotData plotData = (PlotData)pane.PlotData;
						if (plotData != null)
						{
							int paneID = plotData.PaneID;
							PaneProperties paneProperties = this.GetPaneProperties(paneID);
							if (paneProperties != null)
							{
								paneProperties.m_comboboxIndex = 0;
							}
						}
					}
				}
			}

			 
			// Only target spectrum, qualifier and combined target-and-qualifier panes are
			// interlocked.
			PlotData activePaneData = (PlotData)m_activePane.PlotData;  
			if (activePaneData != null)
			{  
				if (activePaneData.PaneType == PaneType.TargetSpectrum ||
					activePaneData.PaneType == PaneType.Qualifier ||
					activePaneData.PaneType == PaneType.TargetAndQualifier )
				{ 
					InterLockScaleInfo( activePaneData );
				}
			}
		}

        protected override void OnDrawPane(DrawPaneEventArgs e)
        {
            // The base draws first, so the overlays below are painted on top of the plot.
            base.OnDrawPane(e);

            Pane pane = e.Pane;
            PlotData plotData = (PlotData)pane.PlotData;
            if (plotData == null)
                return;

            // TIC overlays are drawn only once a TIC pane has been assigned through SetTicPane.
            if ((m_ticPane != null) && (plotData.PaneType == PaneType.TIC))
            {
                DrawCurrentPeakPosition(e);
				this.DrawLegendsForTICPane(e);
            }
			else if (plotData.PaneType == PaneType.FullTimeRangeEIC)
			{
				DrawCurrentPeakPosition(e);
				this.DrawLegendsForFullTimeEICPane(e);
			}
            else if (plotData.PaneType == PaneType.TargetAndQualifier)
            {
                DrawTargetAndQualifierPaneTitle(e);
                DrawQualifierInfo(e);
            }
            else if (plotData.PaneType == PaneType.ISTDStabilityGraph || plotData.PaneType == PaneType.QCSampleStabilityGraph)
            {
				// Stability-graph axis labels, legends and limit lines are skipped while the
				// navigator holds only its placeholder row.
				if (!m_dataNavigator.HasOnlyDummyRow)
				{
					DisplayStringsOnAxis(e.Graphics, e.Pane, m_sgAxisXStings);
					DrawGraphLegends(e);
					DrawLimitLines(e);
				}
            }
			else if (plotData.PaneType == PaneType.SpectrumModePain)
			{
				DisplayLegendsForSpectrumPane(e);
			}

			// Sum-peak info is added after the type-specific overlays for the three peak pane
			// types.
			if (plotData.PaneType == PaneType.TargetSpectrum || plotData.PaneType == PaneType.Qualifier ||
				plotData.PaneType == PaneType.TargetAndQualifier )
			{
				DrawSumPeaksInfo(e);
			}

			int paneID = plotData.PaneID;
			PaneProperties pp = GetPaneProperties(paneID);

			if (e != null && e.Pane != null && e.Pane.AxisY != null)
			{
				// If the axis log state disagrees with the stored pane setting, ChromSpec is told
				// to reapply the stored one.
				if (pp != null && (e.Pane.AxisY.IsLogScale != pp.m_isLogY))
				{
					m_chromSpec.SetLogScaleY(pp.m_isLogY);
				}
			}
		}

		/// <summary>
		/// Arrow keys move through compounds (left and right) and samples (up and down) and are not
		/// passed to the base; other keys are. Nothing happens without a navigator.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (m_dataNavigator == null){
				return ;
			}

			if (e.KeyCode == Keys.Right)
			{
				// At the last compound the right arrow is ignored rather than wrapping.
				if (!m_dataNavigator.HasNextCompoundKey())
				{
					return;
				}
				m_dataNavigator.GotoNextCompoundKey() ;
			}
			else if (e.KeyCode == Keys.Left)
			{	
				if (!m_dataNavigator.HasPrevCompoundKey())
				{
					return;
				}

				m_dataNavigator.GotoPrevCompoundKey() ;
			}
			else if (e.KeyCode == Keys.Down)
			{
				// true means move down the sample list, false up.
				m_dataNavigator.InformMoveSamples(true) ;
			}
			else if (e.KeyCode == Keys.Up)
			{
				m_dataNavigator.InformMoveSamples(false) ;
			}

			else {
				base.OnKeyDown (e);
			}
		}
		
		/// <summary>
		/// Spectrum panes are limited to 0 to 305 m/z. The ISTD stability graph uses its stored
		/// default X range, or, before one is stored, point indices 0 to count-1, e.g. 0 to 9 for
		/// ten points; other panes have no upper limit.
		/// </summary>
		public override PlotRange GetPreferredXRangeLimit(int row, int column)
		{
			Pane pane = this.Panes[row, column];
			PlotData plotData = (PlotData)pane.PlotData ;
			if (plotData !=null)
			{
				switch (plotData.PaneType)
				{
					case PaneType.TargetSpectrum:
					case PaneType.ISTDSpectrum:
						return new PlotRange( MinimumMZ, MaximumMZ + 35 ) ;
					case PaneType.SpectrumModePain:
					case PaneType.SpectrumAtSpecifiedRT:
						return new PlotRange( MinimumMZ, MaximumMZ + 35 ) ;
					case PaneType.ISTDStabilityGraph:
						int paneID = plotData.PaneID;
						if (m_paneDictionary.ContainsKey(paneID))
						{
							PaneProperties pp = m_paneDictionary[paneID];
							return new PlotRange( pp.m_MinXdefault, pp.m_MaxXdefault ) ;
						}
						else
						{
							int pointCount = plotData.GetPointCount( 0 ) ;
							return new PlotRange( 0 , pointCount - 1 ) ;
						}
					default:
						return new PlotRange( 0 , double.MaxValue ) ;
				}
			}
			
			return new PlotRange( 0 , double.MaxValue ) ;
		}

		/// <summary>
		/// Spectra are floored at zero intensity; other panes allow a negative floor only when
		/// their stored default minimum is negative, e.g. a default of -50 gives -50 to MaxValue,
		/// while 20 gives 0 to MaxValue.
		/// </summary>
		public override PlotRange GetPreferredYRangeLimit(int row, int column)
		{
			Pane pane = this.Panes[row, column];
			PlotData plotData = (PlotData)pane.PlotData ;
			if (plotData !=null)
			{
				int paneID = plotData.PaneID;
				double minYdefault = 0d;
				PaneProperties pp;
				if (this.m_paneDictionary.ContainsKey(paneID))
				{
					pp = m_paneDictionary[paneID];
					minYdefault = pp.m_MinYdefault;
				}

				switch (plotData.PaneType)
				{
					case PaneType.TargetSpectrum:
					case PaneType.ISTDSpectrum:
						return new PlotRange(0d, double.MaxValue);
					case PaneType.SpectrumModePain:
					case PaneType.SpectrumAtSpecifiedRT:
						return new PlotRange(0d, double.MaxValue);
					default:
						if (minYdefault < 0.0)
						{
							return new PlotRange(minYdefault, double.MaxValue);
						}

						return new PlotRange(0d, double.MaxValue);
				}
			}
			
			return new PlotRange( 0 , double.MaxValue ) ;
		}

		public override void AutoScaleAxis(Axis axis)
		{
			base.AutoScaleAxis(axis);
			// Each autoscale is recorded as a new zoom history entry.
			this.ZoomHistory.Push( new ZoomInfo(this) );
		}

		/// <summary>
		/// The combo boxes float over the panes, so every change of size, scroll position or page
		/// size lays them out again.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			m_comboBoxes.LayoutComboBoxPositions();
		}

		protected override void OnPaneDimensionChanged(EventArgs e)
		{
			base.OnPaneDimensionChanged (e);

			int rows = Panes.RowCount;
			int columns = Panes.ColumnCount;

			for( int j = 0; j < rows; j++ )
			{
				for( int i = 0; i < columns; i++ )
				{
					Pane pane = Panes[j,i];

					// All panes get the same title and axis alignment and fixed extents of 30 for
					// the axes and 45 for the title.
					pane.AxisX.Title.Alignment = StringAlignment.Center;
					pane.AxisY.Title.Alignment = StringAlignment.Center;
					pane.Title.Alignment = StringAlignment.Near;
					pane.AxisX.Extent = 30;
					pane.AxisY.Extent = 30;
					pane.Title.Extent = 45;
					pane.Title.LineAlignment = StringAlignment.Near;
				}
			}

			// Combo boxes are resized to the grid and shown only in ChromSpec mode and hidden in
			// either stability mode; other modes leave them unchanged.
			if (m_chromSpec.PaneMode == PaneMode.ChromSpec)
			{
				m_comboBoxes.SetDimension( rows,  columns);
				m_comboBoxes.MakeComboBoxVisible();
			}
			else if (m_chromSpec.PaneMode == PaneMode.QCSampleStablity ||
				     m_chromSpec.PaneMode == PaneMode.ISTDStability)
			{
				m_comboBoxes.MakeComboBoxUnvisible();
			}
		}
		protected override void OnFirstVisibleRowChanged(EventArgs e)
		{
			base.OnFirstVisibleRowChanged (e);
			m_comboBoxes.LayoutComboBoxPositions();
		}

		protected override void OnFirstVisibleColumnChanged(EventArgs e)
		{
			base.OnFirstVisibleColumnChanged (e);
			m_comboBoxes.LayoutComboBoxPositions();
		}

		/// <summary>
		/// Hides the base property, so combo boxes are re-laid out only when it is set through this
		/// type.
		/// </summary>
		public new short NumRowsPerPage
		{
			get 
			{ 
				return base.NumRowsPerPage; 
			}
			set 
			{ 
				base.NumRowsPerPage = value; 
				ComboBoxes.LayoutComboBoxPositions();
			}
		}

		public new short NumColumnsPerPage
		{
			get 
			{ 
				return base.NumColumnsPerPage; 
			}
			set 
			{ 
				base.NumColumnsPerPage = value; 
				ComboBoxes.LayoutComboBoxPositions();
			}
		}

		public Pane ActivePane
		{
			get 
			{ 
				return m_activePane; 
			}
			set 
			{ 
				m_activePane = value; 
			}
		}

		public void ClearPaneDictionaryExceptStabilityPane()
		{
			PaneProperties isgPP = null;
			PaneProperties qsgPP = null;
			// The two stability graph panes are the ones whose settings survive this clear; every other
			// pane's stored zoom and scale is dropped.
			if (m_paneDictionary.ContainsKey((int)PaneID.IsStbilityGraph))
			{
				isgPP = m_paneDictionary[(int)PaneID.IsStbilityGraph];
			}
			if (m_paneDictionary.ContainsKey((int)PaneID.QcStabilityGraph))
			{
				qsgPP = m_paneDictionary[(int)PaneID.QcStabilityGraph];
			}

			// Clearing and re-adding the saved entries keeps the same PaneProperties objects for
			// the stability panes.
			m_paneDictionary.Clear();
			if (isgPP != null)
			{
				this.m_paneDictionary.Add((int)PaneID.IsStbilityGraph, isgPP);
			}
			if (qsgPP != null)
			{
				this.m_paneDictionary.Add((int)PaneID.QcStabilityGraph, qsgPP);
			}
		}

		public void ClearPaneDictionary()
		{
			this.m_paneDictionary.Clear();
		}

		/// <summary>
		/// Marks every stored pane as manually scaled; panes added later are unaffected.
		/// </summary>
		public void SetAutoscaleToFalse()
		{
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetAutoscaleToFalse", CatEnter);
            foreach(KeyValuePair<int, PaneProperties> dic in m_paneDictionary) 
			{
				PaneProperties pp = dic.Value;
				pp.m_AutoScale = false;
			}
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetAutoscaleToFalse", CatFinish);
		}

		public DataNavigator DataNavigator
		{
			get
			{ 
				return m_dataNavigator; 
			}
		}

		/// <summary>
		/// Does nothing if the ID is absent; RemovePaneIDFromPaneDictionary behaves the same way.
		/// </summary>
		public void DeletePaneIDFromDictionary(int paneID)
		{
			if( m_paneDictionary.ContainsKey(paneID) )
			{ 
				m_paneDictionary.Remove( paneID );
			}
		}

		/// <summary>
		/// The first registration for an ID wins; later calls with the same ID are ignored and do
		/// not replace it.
		/// </summary>
		public void AddPanePropertyToDictionary(PaneProperties pp, int paneID )
		{
			if (!m_paneDictionary.ContainsKey(paneID))
			{
				m_paneDictionary.Add(paneID, pp);
			}
		}

		/// <summary>
		/// Returns null when the ID has no entry, which callers check before use.
		/// </summary>
		public PaneProperties GetPaneProperties(int paneID)
		{
			PaneProperties pp;
			m_paneDictionary.TryGetValue(paneID, out pp);
			return pp;
		}

		public void RemovePaneIDFromPaneDictionary(int paneID)
		{
			if (m_paneDictionary.ContainsKey(paneID))
			{
				m_paneDictionary.Remove(paneID);
			}
		}

		/// <summary>
		/// Swaps the top manipulator between the stability-graph and default chrom/spec ones to
		/// match the mode; if the top is some other manipulator, or the mode is neither kind, the
		/// stack is left unchanged.
		/// </summary>
		public void ChangeEventManipulator(PaneMode paneMode)
		{
			IEventManipulator topEM = m_eventContext.Top;
			if( paneMode == PaneMode.QCSampleStablity || paneMode == PaneMode.ISTDStability  )
			{
				if( topEM is IcpChromSpecDefaultEventManipulator )
				{
					m_eventContext.Pop( topEM );
					
					StabilityGraphEventManipulator sgEM =
						new StabilityGraphEventManipulator( m_eventContext, m_chromSpec, this ) ; 
					sgEM.Push();
					return;
				}
				else if( topEM is StabilityGraphEventManipulator )
				{
					return;
				}
			}
			else if ( paneMode == PaneMode.ChromSpec )
			{
				if( topEM is StabilityGraphEventManipulator)
				{
					m_eventContext.Pop( topEM );

					IcpChromSpecDefaultEventManipulator icDEM = 
						new IcpChromSpecDefaultEventManipulator( m_eventContext, this ) ;
					icDEM.Push();
					return;
				}
				else if( topEM is IcpChromSpecDefaultEventManipulator )
				{
					return;
				}
			}
		}

		internal Dictionary<CommentDictionaryKey, CommentsForOneDataFile> CommentDictionary
		{
			get { return m_commentDictionary ; }
		}

		/// <summary>
		/// Rebuilds the pane's comment markers from the stored comments for its file, tune step,
		/// ion and pane type; panes without stored comments are left untouched.
		/// </summary>
		public void DrawComment(Pane pane)
		{
			PlotData plotData = (PlotData)pane.PlotData ;
			if (plotData == null) 
			{ 
				return ;
			}

			CommentDictionaryKey commentDictionaryKey = new CommentDictionaryKey( 
				plotData.FullPathName, 
				plotData.TuneStep, 
				plotData.SelectedIon,
				plotData.PaneType ) ;

			CommentsForOneDataFile comments ;
			// TryGetValue alone would answer the lookup; the ContainsKey check adds no further
			// case.
			if (m_commentDictionary.ContainsKey( commentDictionaryKey) && m_commentDictionary.TryGetValue(commentDictionaryKey, out comments))
			{
				PlotData markerData = (PlotData)pane.MarkerData ;
				if (markerData == null )
				{
					markerData = new PlotData(pane) ;
				}

				// Existing comment markers are cleared first so repeated redraws do not duplicate
				// them; other markers in the same marker data are kept.
				markerData.ClearAllCommentMarkers();
				foreach( Comment comment in comments.CommentList )
				{
					markerData.AddCommentMarker( comment.m_X, comment.m_Y, comment.m_Comment ) ;
				}

				pane.MarkerData = markerData ;
				pane.DrawMarkers = true ; //draw comment and other markers
				pane.Invalidate();
			}
		}

		public bool OverlaidMode
		{
			get{ return m_overlaidMode ; }
			set{ m_overlaidMode = value ; }
		}

		/// <summary>
		/// Turning the mode off pops whatever manipulator is on top, so it restores the previous
		/// state only if nothing else was pushed after the annotation manipulator.
		/// </summary>
		public void SetAnnotationMode(bool value)
		{
			if (value)
			{
				AnnotationEventManupulator aEM = new AnnotationEventManupulator( m_eventContext, this ) ; 
				aEM.Push() ;
				Invalidate();
			}
			else
			{
				m_eventContext.Pop( m_eventContext.Top );
				Invalidate();
			}
		}

		/// <summary>
		/// Same push and pop pattern as annotation mode, with the count-box manipulator.
		/// </summary>
		public void SetCountDisplayMode(bool value)
		{
			if (value)
			{
				CountBoxEventManipulator aEM = new CountBoxEventManipulator( m_eventContext, this ) ; 
				aEM.Push() ;
				Invalidate();
			}
			else
			{
				m_eventContext.Pop( m_eventContext.Top );
				Invalidate();
			}
		}
	}
}
