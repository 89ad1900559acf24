/*
 * Exposes the main form's chromatogram/spectrum pane through the IChromSpecPane and plot-pane
 * interfaces by forwarding each member to that pane. Every forwarded member goes through the Pane
 * property, which reads UIState.MainForm.ChromSpecPane on each call. Nothing is cached, so every
 * call reaches whatever pane the main form holds at that moment. The plot-pane region supplies
 * editing, scaling and printing to the base class. A few members answer without the pane: delete
 * and paste are refused, printing is always offered, and the list of tune steps comes from the
 * main form's data navigator.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal sealed class ChromSpecPaneImpl : PlotControlPaneBase, IChromSpecPane
	{
		/// <summary>
		/// Passes the shared UI state and the "ChromSpecPane" key to the base class; this class
		/// declares no fields of its own.
		/// </summary>
		internal ChromSpecPaneImpl( UiStateImpl state )
			: base( state, "ChromSpecPane" )
		{
		}

		protected override void Dispose( bool disposing )
		{
			// Do not destroy/invalidate state
			base.Dispose( disposing );
		}

		/// <summary>
		/// Resolved through UIState.MainForm on every access rather than stored, so each interface
		/// call acts on the pane the main form exposes at that moment.
		/// </summary>
		private ChromSpec Pane
		{
			get { return this.UIState.MainForm.ChromSpecPane; }
		}

		/// <summary>
		/// The base class gets its plot control by the same live lookup, read straight from the
		/// main form's pane.
		/// </summary>
		protected override Agilent.MassMelvavelmetry.GUI.Plot.PlotControl PlotControl
		{
			get { return this.UIState.MainForm.ChromSpecPane.PlotControl; }
		}

		#region IChromSpecPane Members

		/// <summary>
		/// The Can... flags come straight from the pane; this class adds no checks of its own
		/// before forwarding the matching actions further down.
		/// </summary>
		bool IChromSpecPane.CanClearManualIntegration
		{
			get { return Pane.CanClearManualIntegration; }
		}

		bool IChromSpecPane.CanFitToPeak
		{
			get { return Pane.CanFitToPeak; }
		}

		bool IChromSpecPane.CanManualIntegrate
		{
			get { return Pane.CanManualIntegrate; }
		}

		void IChromSpecPane.ClearManualIntegration()
		{
			Pane.ClearManualIntegration();
		}

		void IChromSpecPane.EnterManualIntegrationMode()
		{
			Pane.EnterManualIntegrationMode();
		}

		void IChromSpecPane.ExitManualIntegrationMode()
		{
			Pane.ExitManualIntegrationMode();
		}

		bool IChromSpecPane.FillPeaks
		{
			get { return Pane.FillPeaks; }
			set { Pane.FillPeaks = value; }
		}

		bool IChromSpecPane.FitToPeak
		{
			get { return Pane.FitToPeak; }
			set { Pane.FitToPeak = value; }
		}

		/// <summary>
		/// Read-only here; this class changes it only through EnterManualIntegrationMode and
		/// ExitManualIntegrationMode.
		/// </summary>
		bool IChromSpecPane.ManualIntegrateMode
		{
			get { return Pane.ManualIntegrateMode; }
		}

		bool IChromSpecPane.NormalizeQualifiers
		{
			get { return Pane.NormalizeQualifiers; }
			set { Pane.NormalizeQualifiers = value; }
		}

		bool IChromSpecPane.ShowBaselineCalculationPoints
		{
			get { return Pane.ShowBaselineCalculationPoints; }
			set { Pane.ShowBaselineCalculationPoints = value; }
		}

		bool IChromSpecPane.ShowBaselines
		{
			get { return Pane.ShowBaselines; }
			set { Pane.ShowBaselines = value; }
		}

		bool IChromSpecPane.ShowChromatogram
		{
			get { return Pane.ShowChromatogram; }
			set { Pane.ShowChromatogram = value; }
		}

		bool IChromSpecPane.ShowIstd
		{
			get { return Pane.ShowIstd; }
			set { Pane.ShowIstd = value; }
		}

		void IChromSpecPane.ShowPeakLabelsDialog()
		{
			Pane.ShowPeakLabelsDialog();
		}

		bool IChromSpecPane.ShowQualifiers
		{
			get { return Pane.ShowQualifiers; }
			set { Pane.ShowQualifiers = value; }
		}

		bool IChromSpecPane.ShowSpectrum
		{
			get { return Pane.ShowSpectrum; }
			set { Pane.ShowSpectrum = value; }
		}

		bool IChromSpecPane.ShowUncertaintyBand
		{
			get { return Pane.ShowUncertaintyBand; }
			set { Pane.ShowUncertaintyBand = value; }
		}

        bool IChromSpecPane.ShowQualifierAnnotations
        {
            get { return Pane.ShowQualifierAnnotations; }
            set { Pane.ShowQualifierAnnotations = value; }
        }

		/// <summary>
		/// The interface's ShowTIC maps to the pane's ShowTic.
		/// </summary>
		bool IChromSpecPane.ShowTIC
		{
			get { return Pane.ShowTic; }
			set { Pane.ShowTic = value; }
		}

        /// <summary>
        /// MultiDataMode has no pane member of the same name: it reads and sets whether the pane
        /// shows its data list pane.
        /// </summary>
        bool IChromSpecPane.MultiDataMode
        {
            get { return Pane.ShowDataListPane; }
            set { Pane.ShowDataListPane = value; }
        }

        bool IChromSpecPane.OverLaidMode {
            get { return Pane.OverlaidMode; }
            set { Pane.OverlaidMode = value; }
        }

        bool IChromSpecPane.SpectrumThreeRowsMode
        {
            get { return Pane.Spectrum3RowMode; }
            set { Pane.Spectrum3RowMode = value; }
        }

        /// <summary>
        /// Forwards to the pane's SpectrumEnvelope.
        /// </summary>
        bool IChromSpecPane.SpectrumEnvwlope
        {
            get { return Pane.SpectrumEnvelope; }
            set { Pane.SpectrumEnvelope = value; }
        }

        /// <summary>
        /// SubtractData switches the pane's ExecuteSubtraction flag, and SubtractedDataFiles
        /// returns whatever array the pane's SubstractedDataFile property gives.
        /// </summary>
        bool IChromSpecPane.SubtractData
        {
            get { return Pane.ExecuteSubtraction; }
            set { Pane.ExecuteSubtraction = value; }
        }

        string[] IChromSpecPane.SubtractedDataFiles
        {
            get { return Pane.SubstractedDataFile; }
        }
        
        double IChromSpecPane.SpectrumRetentionTime
        {
            get { return Pane.SpectrumRetentionTime; }
        }

        /// <summary>
        /// IsCount maps to the pane's ShowSpectrumInCount, not to CountDisplayMode further down;
        /// the two are separate pane flags.
        /// </summary>
        bool IChromSpecPane.IsCount
        {
            get { return Pane.ShowSpectrumInCount; }
            set { Pane.ShowSpectrumInCount = value; }
        }

        /// <summary>
        /// Forwards to the pane's addElemntTemplate; the addition-mode flag below is read and set
        /// separately.
        /// </summary>
        void IChromSpecPane.AddElementTemplate()
        {
            Pane.addElemntTemplate();
        }

        bool IChromSpecPane.IsElementTemplateAddtionMode
        {
            get { return Pane.IsElementTemplateAdditionMode; }
            set { Pane.IsElementTemplateAdditionMode = value; }
        }

        void IChromSpecPane.DeleteTemplate()
        {
            Pane.DeleteElementTemplate();
        }
        
        bool IChromSpecPane.FullRangeMode
        {
            get { return Pane.FullRangeMode; }
            set { Pane.FullRangeMode = value; }
        }

        bool IChromSpecPane.ShowSpectrumAtRT
        {
            get { return Pane.ShowSpectrumAtRT; }
            set { Pane.ShowSpectrumAtRT = value; }
        }

        bool IChromSpecPane.IsLogScaleY
        {
            get { return Pane.IsLogScaleY; }
            set { Pane.IsLogScaleY = value; }
        }

        bool IChromSpecPane.AnnotationMode
        {
            get { return Pane.AnnotationMode; }
            set { Pane.AnnotationMode = value; }
        }

        bool IChromSpecPane.ElementTemplateMode
        {
            get { return Pane.ElementTemplateMode; }
            set { Pane.ElementTemplateMode = value; }
        }

        bool IChromSpecPane.IsMultipleCharts
        {
            get { return Pane.IsMultipleCharts; }
        }

        bool IChromSpecPane.IsMultipleTunes
        {
            get { return Pane.IsMultiTunes; }
        }

        /// <summary>
        /// The current tune step is held by the pane, but the list of existing steps is asked of
        /// the main form's data navigator.
        /// </summary>
        int IChromSpecPane.ChromTuneStep
        {
            get { return Pane.TuneStep; }
            set { Pane.TuneStep = value; }
        }

        int[] IChromSpecPane.ExistingTuneSteps
        {
            get { return UIState.MainForm.DataNavigator.GetExistingTuneSteps(); }
        }

        bool IChromSpecPane.CountDisplayMode
        {
            get { return Pane.CountDisplayMode; }
            set { Pane.CountDisplayMode = value; }
        }

        /// <summary>
        /// The three mode flags are views of one PaneMode value. Each getter is true only for its
        /// own mode. Each setter switches the pane to its mode whether true or false is assigned,
        /// so a mode is turned off by setting another one.
        /// </summary>
        bool IChromSpecPane.ISTDStabMode
        {
            get { return Pane.PaneMode == PaneMode.ISTDStability; }
            set { Pane.PaneMode = PaneMode.ISTDStability;  }
        }

        bool IChromSpecPane.QCStabMode
        {
            get { return Pane.PaneMode == PaneMode.QCSampleStablity; }
            set { Pane.PaneMode = PaneMode.QCSampleStablity; }
        }

        bool IChromSpecPane.ChromSpecMode
        {
            get { return Pane.PaneMode == PaneMode.ChromSpec; }
            set { Pane.PaneMode = PaneMode.ChromSpec; }
        }

        /// <summary>
        /// Like the mode flags, the three display tests compare one DisplayedGraph value, so at
        /// most one of them is true at a time.
        /// </summary>
        bool IChromSpecPane.IsStabilityDisplay
        {
            get { return Pane.DisplayedGraph == ChromSpecDisplayedGraph.Stability; }
        }

        bool IChromSpecPane.IsSpectrumDisplay
        {
            get { return Pane.DisplayedGraph == ChromSpecDisplayedGraph.Spectrum; }
        }

        bool IChromSpecPane.IsTRADisplay
        {
            get { return Pane.DisplayedGraph == ChromSpecDisplayedGraph.TRA; }
        }

        /// <summary>
        /// Each Change... action opens the matching dialog on the pane.
        /// </summary>
        void IChromSpecPane.ChangeStabGraph()
        {
            Pane.ShowChangeStabilityGraphDialog();
        }

        void IChromSpecPane.ChangeSpectrum()
        {
            Pane.ShowChangeSpectrumDialogue();
        }

        void IChromSpecPane.ChangeChart()
        {
            Pane.ShowChangeChartDialogue();
        }

        bool IChromSpecPane.FollowPeakShape {
            get { return Pane.FollowPeakShape; }
            set { Pane.FollowPeakShape = value; }
        }

        bool IChromSpecPane.CanFollowPeakShape
        {
            get { return Pane.CanFollowPeakShape; }
        }

        /// <summary>
        /// Always throws NotSupportedException instead of reaching the pane.
        /// </summary>
        void IChromSpecPane.ConfigOverlayOffset()
        {
            throw new NotSupportedException("In this version, this function is not supported");
        }

        bool IChromSpecPane.CanExportAreaPercentReport
        {
            get { return Pane.CanExportAreaPercentReport; }
        }

        /// <summary>
        /// Both out values come from the pane call; nothing is added around it.
        /// </summary>
        IAPRInfo[] IChromSpecPane.GetAPRInfoArray(out bool eic, out double extractedIon)
        {
            return Pane.GetAPRInfoArray(out eic, out extractedIon);
        }

        #endregion

        #region IPlotControlPane Members

        /// <summary>
        /// Scaling availability, the AutoScale flag and the per-axis rescale calls are all decided
        /// by the pane.
        /// </summary>
        public override bool CanAutoScale
        {
            get { return Pane.CanAutoScale; }
        }

        public override bool AutoScale
        {
            get
            {
                return Pane.AutoScale;
            }
            set
            {
                Pane.AutoScale = value;
            }
        }

        public override void AutoScaleX()
        {
            Pane.AutoScaleX();
        }

        public override void AutoScaleY()
        {
            Pane.AutoScaleY();
        }

        public override bool CanCopy
        {
            get
            {
                return Pane.CanCopy;
            }
        }

        /// <summary>
        /// Copy is decided by the pane, but delete and paste are fixed off: CanDelete and CanPaste
        /// return false, Delete throws NotSupportedException and Paste returns without effect.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        public override bool CanPaste
        {
            get
            {
                return false;
            }
        }

        public override void Copy()
        {
            Pane.Copy();
        }

        public override void Delete()
        {
            throw new NotSupportedException();
        }

        public override void Paste()
        {
            // do nothing
        }

        /// <summary>
        /// Printing is reported as always available, without asking the pane whether it has
        /// anything to print.
        /// </summary>
        public override bool CanPrint
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Page setup, printing and preview are all done by the pane; the displayDialog argument of
        /// Print is passed through unchanged.
        /// </summary>
        public override void PageSetup()
        {
            Pane.PageSetup();
        }

        public override void Print(bool displayDialog)
        {
            Pane.Print(displayDialog);
        }

        public override void PrintPreview()
        {
            Pane.PrintPreview();
        }

        #endregion
	}
}
