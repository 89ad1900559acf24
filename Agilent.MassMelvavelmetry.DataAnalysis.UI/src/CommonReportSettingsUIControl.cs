/*
 * Edits a pair of PSetCommonReportSettings sets in a Windows Forms control. Each checkbox, radio
 * button and text box carries a parameter key in its Tag. User edits are written into the current
 * set, and the original set is the baseline for change icons. The ParameterSets setter must run
 * before any label or handler code, because both dereference the sets. After an edit,
 * CheckForChangesAndSetIcon runs and then ValidateCurrentParameterSet, and both mark fields
 * through shared error, change and warning providers. PopulateUIControl copies the current set
 * into the controls with handlers detached, and range boxes accept text such as 10-20 or 5.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Represents a user interface for the parameters in a <c>PSetCommonReportSettings</c> object.
	///	</summary>
	public class CommonReportSettingsUIControl : BaseUIParamControl, IParamControl
	{
		#region fields

	    /// <summary>
	    /// Baseline set supplied through ParameterSets. It is read for the display labels, for the
	    /// Checked/Unchecked and value strings passed as original settings, and for the limit hint
	    /// in range error messages; its contents are not modified here.
	    /// </summary>
	    private PSetCommonReportSettings m_OriginalParamSet;
	    /// <summary>
	    /// The set that every handler writes into; it is null until ParameterSets is assigned.
	    /// PopulateUIControl and OnReportOrientationTypeChanged do nothing while it is null, but
	    /// the checkbox and text box handlers dereference it directly.
	    /// </summary>
	    private PSetCommonReportSettings m_CurrentParamSet;
	
		/// <summary>
		/// Set to true once a keystroke in a clean peak-count box has fired PartialDataChangeEvent.
		/// It is cleared only when ParameterSets accepts a set, so later keystrokes in clean boxes
		/// stay silent until then.
		/// </summary>
		private bool m_EventRaised = false;
		/// <summary>
		/// Delegate list behind PartialDataChangeEvent; it is null until a subscriber is added, and
		/// it is passed as it stands to EventHelper.FireEventAsynchronously.
		/// </summary>
		private ParamControlPartialDataEventHandler cb = null;
		/// <summary>
		/// Backing value for IParamControl.ShowErrorProviderIcons, true by default.
		/// </summary>
		private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Parameter keys in a fixed order, with the orientation key held once. It is filled once
        /// by AssociateControlsWithParameters and passed to
        /// UIControlUtilities.SetErrorAndWarningProviderForControls whenever the current set
        /// validates.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        /// <summary>
        /// Every bound control, including both orientation radio buttons. It is filled once
        /// alongside m_ListOfKeys and passed with it on the valid path of
        /// ValidateCurrentParameterSet.
        /// </summary>
        private List<Control> m_ListOfControls = new List<Control>();

		#endregion

		#region ctors

          /// <summary>
          /// The control stays empty until ParameterSets is assigned, because no parameter set
          /// exists at construction time.
          /// </summary>
          public CommonReportSettingsUIControl()
            : base()
            {
                // Designer controls must exist before their tags and handlers can be attached, so
                // this call comes first.
                InitializeComponent();

                // Tags are set before handlers are hooked, because the checkbox and range handlers
                // identify their parameter only through Tag.
                AssociateControlsWithParameters();
                EnableEventHandlers();

                // One slot, filled by the ParameterSets setter with the single set this control
                // edits.
                m_PSets = new PSetReferences[1];
            }

		#endregion

        #region IParamControl members

        void IParamControl.ForceValidation()
        {
            // Forced validation is left entirely to DoForcedValidation; this control adds nothing
            // of its own.
            DoForcedValidation();
        }

        /// <summary>
        /// The getter exposes the one-slot array from the constructor. The setter scans the
        /// supplied references and adopts only the first one whose original and current sets are
        /// both PSetCommonReportSettings.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array, or one with no matching pair, leaves the sets, labels and control
                // values as they were.
                if (value != null)
                {
                    foreach (PSetReferences pSetRef in value)
                    {
                        PSetCommonReportSettings originalSet = pSetRef.OriginalPSet as PSetCommonReportSettings;
                        if (originalSet != null)
                        {
                            PSetCommonReportSettings currentSet = pSetRef.CurrentPSet as PSetCommonReportSettings;
                            if (currentSet != null)
                            {
                                // The fields and slot 0 are updated together, so m_PSets and the
                                // fields used by the handlers refer to the same pair.
                                m_OriginalParamSet = originalSet;
                                m_CurrentParamSet = currentSet;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Order matters here. The labels read the original set, and
                                // PopulateUIControl sets the radio buttons that
                                // SetTagForOrientation inspects. Change icons are applied before
                                // validation, so error marks come last.
                                SetDisplayLabels();
                                PopulateUIControl();
                                SetTagForOrientation();
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // Loading a new set re-arms the one-time partial-data notification
                                // for the next keystroke.
                                m_EventRaised = false;
                                // Once a match is taken, any later elements of the array are
                                // ignored.
                                return;
                            }
                        }
                    }
                }
            }
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            // The comparison is left to AreAllParameterSetsEqual; this method only adds a trace
            // line.
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The UI is refreshed only when SetParameterSetsToDefault returns true; on false, the
            // controls and icons keep their present state.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl();
                // Error icons are reset before change icons and validation are reapplied, so marks
                // left from the replaced values are not carried over.
                ResetErrorState();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        string IParamControl.ErrorMessage
        {
            get
            {
                // Returns the text that ValidateCurrentParameterSet builds up through the ref
                // argument of ProcessInvalidParameter.
                return m_ErrorInfo;
            }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Validity is decided by AreCurrentSetsValid; ValidateCurrentParameterSet is not run
            // again here.
            return AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Works like Default: the controls are refreshed only when ResetUIControl returns
            // true.
            if (ResetUIControl())
            {
                PopulateUIControl();
                ResetErrorState();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        bool IParamControl.ShowErrorProviderIcons
        {
            get
            {
                return m_ShowErrorProviderIcons;
            }
            set
            {
                m_ShowErrorProviderIcons = value;
            }
        }

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // The explicit accessors store handlers in cb. Synchronized makes each add or remove
            // lock on this instance, so concurrent subscriptions cannot lose an update to the
            // combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                cb += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                cb -= value;
            }
        }

        #endregion

		#region methods

        /// <summary>
        /// Each control's Tag holds the parameter key it edits. OnChkBoxValueChanged dispatches on
        /// that key and OnRangeValidating uses it to index the current set, so a wrong key here
        /// routes edits to the wrong parameter.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            m_ChkBoxHideEmptyCols.Tag = PSetCommonReportSettings.KeyHideEmptyColumns;
            // Both radio buttons start with the orientation key; SetTagForOrientation later leaves
            // it on the checked button only.
            m_RadioBtnPortrait.Tag = PSetCommonReportSettings.KeyOrientation;
            m_RadioBtnLandscape.Tag = PSetCommonReportSettings.KeyOrientation;
            m_ChkBoxShowSampleInfo.Tag = PSetCommonReportSettings.KeyShowSampleInformation;
            m_ChkBoxLimitChromPeaks.Tag = PSetCommonReportSettings.KeyLimitChromPeaks;
            m_ChkBoxLimitSpectralPeaks.Tag = PSetCommonReportSettings.KeyLimitSpectrumPeaks;
            m_TxtBoxMaxChromPeakCount.Tag = PSetCommonReportSettings.KeyMaxChromPeaks;
            m_TxtBoxMaxSpectralPeakCount.Tag = PSetCommonReportSettings.KeyMaxSpectrumPeaks;
            m_ChkBoxUseUserChrom.Tag = PSetCommonReportSettings.KeyUseUserChromPlotLimits;
            m_TxtBoxUserChrom.Tag = PSetCommonReportSettings.KeyUserChromPlotLimits;
            m_ChkBoxUseCpdChrom.Tag = PSetCommonReportSettings.KeyUseCpdChromPlotLimits;
            m_TxtBoxCpdChrom.Tag = PSetCommonReportSettings.KeyCpdChromPlotLimits;
            m_ChkBoxUseMsSpectra.Tag = PSetCommonReportSettings.KeyUseMsSpectrumPlotLimits;
            m_TxtBoxMsSpectra.Tag = PSetCommonReportSettings.KeyMsSpectrumPlotLimits;
            m_ChkBoxUseMsMsSpectra.Tag = PSetCommonReportSettings.KeyUseMsMsSpectrumPlotLimits;
            m_TxtBoxMsMsSpectra.Tag = PSetCommonReportSettings.KeyMsMsSpectrumPlotLimits;
            m_ChkBoxUseDeconvoluted.Tag = PSetCommonReportSettings.KeyUseDeconvolutedSpectrumPlotLimits;
            m_TxtBoxDeconvoluted.Tag = PSetCommonReportSettings.KeyDeconvolutedSpectrumPlotLimits;
            m_ChkBoxUseUvSpectra.Tag = PSetCommonReportSettings.KeyUseUvSpectrumPlotLimits;
            m_TxtBoxUvSpectra.Tag = PSetCommonReportSettings.KeyUvSpectrumPlotLimits;

            // build important lists upfront
            // list of keys
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyHideEmptyColumns);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyOrientation);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyShowSampleInformation);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyLimitChromPeaks);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyLimitSpectrumPeaks);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyMaxChromPeaks);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyMaxSpectrumPeaks);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUseUserChromPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUserChromPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUseCpdChromPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyCpdChromPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUseMsSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyMsSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUseMsMsSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyMsMsSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUseDeconvolutedSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyDeconvolutedSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUseUvSpectrumPlotLimits);
            this.m_ListOfKeys.Add(PSetCommonReportSettings.KeyUvSpectrumPlotLimits);

            // list of controls
            this.m_ListOfControls.Add(m_ChkBoxHideEmptyCols);
            // Portrait and Landscape both appear here, so this list has one entry more than
            // m_ListOfKeys.
            this.m_ListOfControls.Add(m_RadioBtnPortrait);
            this.m_ListOfControls.Add(m_RadioBtnLandscape);
            this.m_ListOfControls.Add(m_ChkBoxShowSampleInfo);
            this.m_ListOfControls.Add(m_ChkBoxLimitChromPeaks);
            this.m_ListOfControls.Add(m_ChkBoxLimitSpectralPeaks);
            this.m_ListOfControls.Add(m_TxtBoxMaxChromPeakCount);
            this.m_ListOfControls.Add(m_TxtBoxMaxSpectralPeakCount);
            this.m_ListOfControls.Add(m_ChkBoxUseUserChrom);
            this.m_ListOfControls.Add(m_TxtBoxUserChrom);
            this.m_ListOfControls.Add(m_ChkBoxUseCpdChrom);
            this.m_ListOfControls.Add(m_TxtBoxCpdChrom);
            this.m_ListOfControls.Add(m_ChkBoxUseMsSpectra);
            this.m_ListOfControls.Add(m_TxtBoxMsSpectra);
            this.m_ListOfControls.Add(m_ChkBoxUseMsMsSpectra);
            this.m_ListOfControls.Add(m_TxtBoxMsMsSpectra);
            this.m_ListOfControls.Add(m_ChkBoxUseDeconvoluted);
            this.m_ListOfControls.Add(m_TxtBoxDeconvoluted);
            this.m_ListOfControls.Add(m_ChkBoxUseUvSpectra);
            this.m_ListOfControls.Add(m_TxtBoxUvSpectra);

        }

        /// <summary>
        /// Called only from the ParameterSets setter, after m_OriginalParamSet is assigned. It
        /// replaces the designer placeholder texts on all ten checkboxes with each parameter's
        /// DisplayName.
        /// </summary>
        private void SetDisplayLabels()
        {
            // The radio labels come from the orientation enum rather than from the parameter set.
            m_RadioBtnPortrait.Text = BaseUtilities.GetEnumString(ReportOrientationType.Portrait, true);
            m_RadioBtnLandscape.Text = BaseUtilities.GetEnumString(ReportOrientationType.Landscape, true);

            this.m_ChkBoxLimitSpectralPeaks.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyLimitSpectrumPeaks].DisplayName;
            this.m_ChkBoxLimitChromPeaks.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyLimitChromPeaks].DisplayName;
            this.m_ChkBoxShowSampleInfo.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyShowSampleInformation].DisplayName;
            this.m_ChkBoxHideEmptyCols.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyHideEmptyColumns].DisplayName;
            this.m_ChkBoxUseUserChrom.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyUseUserChromPlotLimits].DisplayName;
            this.m_ChkBoxUseCpdChrom.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyUseCpdChromPlotLimits].DisplayName;
            this.m_ChkBoxUseMsSpectra.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyUseMsSpectrumPlotLimits].DisplayName;
            this.m_ChkBoxUseMsMsSpectra.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyUseMsMsSpectrumPlotLimits].DisplayName;
            this.m_ChkBoxUseDeconvoluted.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyUseDeconvolutedSpectrumPlotLimits].DisplayName;
            this.m_ChkBoxUseUvSpectra.Text = m_OriginalParamSet[PSetCommonReportSettings.KeyUseUvSpectrumPlotLimits].DisplayName;
        }

        /// <summary>
        /// DisableEventHandlers undoes each subscription made here, one for one. Calling this twice
        /// without a disable in between would attach each handler twice, so the constructor and
        /// PopulateUIControl keep the calls paired.
        /// </summary>
        private void EnableEventHandlers()
        {
            // check box handlers
            m_ChkBoxHideEmptyCols.Click += OnChkBoxValueChanged;
            m_ChkBoxLimitChromPeaks.Click += OnChkBoxValueChanged;
            m_ChkBoxLimitSpectralPeaks.Click += OnChkBoxValueChanged;
            m_ChkBoxShowSampleInfo.Click += OnChkBoxValueChanged;

            // text box handlers
            m_TxtBoxMaxSpectralPeakCount.Validating += OnTxtBoxValidating;
            // Only the two peak-count boxes use OnTxtBoxValidating and KeyPress; the range boxes
            // are validated by OnRangeValidating and raise no partial-data event.
            m_TxtBoxMaxChromPeakCount.Validating += OnTxtBoxValidating;
            this.m_TxtBoxMaxSpectralPeakCount.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TxtBoxMaxChromPeakCount.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);

            // radio button handlers
            m_RadioBtnPortrait.Click += OnReportOrientationTypeChanged;
            // The radio buttons use Click, which the programmatic Checked assignments in
            // PopulateUIControl do not raise.
            m_RadioBtnLandscape.Click += OnReportOrientationTypeChanged;

            // checkbox for ranges event handler
            this.m_ChkBoxUseUserChrom.Click += OnChkBoxValueChanged;
            this.m_ChkBoxUseCpdChrom.Click += OnChkBoxValueChanged;
            this.m_ChkBoxUseMsSpectra.Click += OnChkBoxValueChanged;
            this.m_ChkBoxUseMsMsSpectra.Click += OnChkBoxValueChanged;
            this.m_ChkBoxUseDeconvoluted.Click += OnChkBoxValueChanged;
            this.m_ChkBoxUseUvSpectra.Click += OnChkBoxValueChanged;

            // text boxes for ranges event handler
            this.m_TxtBoxUserChrom.Validating += OnRangeValidating;
            this.m_TxtBoxCpdChrom.Validating += OnRangeValidating;
            this.m_TxtBoxMsSpectra.Validating += OnRangeValidating;
            this.m_TxtBoxMsMsSpectra.Validating += OnRangeValidating;
            this.m_TxtBoxDeconvoluted.Validating += OnRangeValidating;
            this.m_TxtBoxUvSpectra.Validating += OnRangeValidating;

            // mouse down event is needed to dismiss error tool tip
            this.m_GrpBoxOrientation.MouseDown += OnMouseDownOnControl;
            this.m_GrpBoxPeakLimits.MouseDown += OnMouseDownOnControl;
            this.m_GrpBoxPlotLimits.MouseDown +=OnMouseDownOnControl;

            // timer event handler
            m_Timer.Tick += OnTimerTick;
        }

        /// <summary>
        /// Exact inverse of EnableEventHandlers. Any handler added there must also be removed here,
        /// or each PopulateUIControl call will stack a duplicate.
        /// </summary>
        private void DisableEventHandlers()
        {
            // check box handlers
            m_ChkBoxHideEmptyCols.Click -= OnChkBoxValueChanged;
            m_ChkBoxLimitChromPeaks.Click -= OnChkBoxValueChanged;
            m_ChkBoxLimitSpectralPeaks.Click -= OnChkBoxValueChanged;
            m_ChkBoxShowSampleInfo.Click -= OnChkBoxValueChanged;

            // text box handlers
            m_TxtBoxMaxSpectralPeakCount.Validating -= OnTxtBoxValidating;
            m_TxtBoxMaxChromPeakCount.Validating -= OnTxtBoxValidating;
            // Removing with a fresh KeyPressEventHandler works because delegates compare equal
            // when they wrap the same method on the same target.
            this.m_TxtBoxMaxSpectralPeakCount.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_TxtBoxMaxChromPeakCount.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);

            // radio button handlers
            m_RadioBtnPortrait.Click -= OnReportOrientationTypeChanged;
            m_RadioBtnLandscape.Click -= OnReportOrientationTypeChanged;

            // checkbox for ranges event handler
            this.m_ChkBoxUseUserChrom.Click -= OnChkBoxValueChanged;
            this.m_ChkBoxUseCpdChrom.Click -= OnChkBoxValueChanged;
            this.m_ChkBoxUseMsSpectra.Click -= OnChkBoxValueChanged;
            this.m_ChkBoxUseMsMsSpectra.Click -= OnChkBoxValueChanged;
            this.m_ChkBoxUseDeconvoluted.Click -= OnChkBoxValueChanged;
            this.m_ChkBoxUseUvSpectra.Click -= OnChkBoxValueChanged;

            // text boxes for ranges event handler
            this.m_TxtBoxUserChrom.Validating -= OnRangeValidating;
            this.m_TxtBoxCpdChrom.Validating -= OnRangeValidating;
            this.m_TxtBoxMsSpectra.Validating -= OnRangeValidating;
            this.m_TxtBoxMsMsSpectra.Validating -= OnRangeValidating;
            this.m_TxtBoxDeconvoluted.Validating -= OnRangeValidating;
            this.m_TxtBoxUvSpectra.Validating -= OnRangeValidating;

            // mouse down event is needed to dismiss error tool tip
            this.m_GrpBoxOrientation.MouseDown -= OnMouseDownOnControl;
            this.m_GrpBoxPeakLimits.MouseDown -= OnMouseDownOnControl;
            this.m_GrpBoxPlotLimits.MouseDown -= OnMouseDownOnControl;

            // timer event handler
            m_Timer.Tick -= OnTimerTick;
        }

        /// <summary>
        /// Only the checked orientation button keeps the orientation key in its Tag, and the other
        /// gets an empty string. Code that finds the parameter through Tag therefore finds it on
        /// the selected button.
        /// </summary>
        private void SetTagForOrientation()
        {
            if (m_RadioBtnPortrait.Checked == true)
            {
                m_RadioBtnPortrait.Tag = PSetCommonReportSettings.KeyOrientation;
                m_RadioBtnLandscape.Tag = string.Empty;
            }
            else // otherwise, m_RadioBtnLandscape.Checked is true
            {
                // This branch also runs when neither button is checked, in which case Landscape
                // takes the key.
                m_RadioBtnPortrait.Tag = string.Empty;
                m_RadioBtnLandscape.Tag = PSetCommonReportSettings.KeyOrientation;
            }
        }

        /// <summary>
        /// Copies the current set into the controls with the handlers detached, so these writes are
        /// not treated as user edits. With no current set, it does nothing.
        /// </summary>
        private void PopulateUIControl()
        {
            if (m_CurrentParamSet != null)
            {
                this.DisableEventHandlers();


                // check boxes
                this.m_ChkBoxHideEmptyCols.Checked = m_CurrentParamSet.HideEmptyColumns;
                m_ChkBoxLimitChromPeaks.Checked = m_CurrentParamSet.LimitChromPeaks;
                // Each count box is enabled from the boolean parameter itself, so its state
                // follows the set rather than whatever the checkbox showed before.
                m_TxtBoxMaxChromPeakCount.Enabled = m_CurrentParamSet.LimitChromPeaks;
                m_ChkBoxLimitSpectralPeaks.Checked = m_CurrentParamSet.LimitSpectrumPeaks;
                m_TxtBoxMaxSpectralPeakCount.Enabled = m_CurrentParamSet.LimitSpectrumPeaks;
                m_ChkBoxShowSampleInfo.Checked = m_CurrentParamSet.ShowSampleInformation;

                // text boxes
                m_TxtBoxMaxSpectralPeakCount.Text = ((m_CurrentParamSet[PSetCommonReportSettings.KeyMaxSpectrumPeaks] as LongParameter)).ValueString;
                m_TxtBoxMaxChromPeakCount.Text = ((m_CurrentParamSet[PSetCommonReportSettings.KeyMaxChromPeaks] as LongParameter)).ValueString;

                // radio buttons
                if (m_CurrentParamSet.Orientation == ReportOrientationType.Portrait)
                {
                    // An orientation that is neither Portrait nor Landscape leaves both buttons as
                    // they were.
                    this.m_RadioBtnPortrait.Checked = true;
                }
                else if (m_CurrentParamSet.Orientation == ReportOrientationType.Landscape)
                {
                    this.m_RadioBtnLandscape.Checked = true;
                }

                // text boxes that are disabled need to have icons cleared
                if (!m_TxtBoxMaxChromPeakCount.Enabled)
                {
                    this.ClearIcons(this.m_TxtBoxMaxChromPeakCount);
                }
                if (!m_TxtBoxMaxSpectralPeakCount.Enabled)
                {
                    this.ClearIcons(this.m_TxtBoxMaxSpectralPeakCount);
                }

                // checkbox for ranges
                this.m_ChkBoxUseUserChrom.Checked = this.m_CurrentParamSet.UseUserChromPlotLimits;
                // Range boxes follow the same rule and are enabled only while the matching Use
                // checkbox is set. Their icons are cleared in CheckForChangesAndSetIcon rather
                // than here.
                this.m_TxtBoxUserChrom.Enabled = this.m_CurrentParamSet.UseUserChromPlotLimits;

                this.m_ChkBoxUseCpdChrom.Checked = this.m_CurrentParamSet.UseCpdChromPlotLimits;
                this.m_TxtBoxCpdChrom.Enabled = this.m_CurrentParamSet.UseCpdChromPlotLimits;

                this.m_ChkBoxUseMsSpectra.Checked = this.m_CurrentParamSet.UseMsSpectrumPlotLimits;
                this.m_TxtBoxMsSpectra.Enabled = this.m_CurrentParamSet.UseMsSpectrumPlotLimits;

                this.m_ChkBoxUseMsMsSpectra.Checked = this.m_CurrentParamSet.UseMsMsSpectrumPlotLimits;
                this.m_TxtBoxMsMsSpectra.Enabled = this.m_CurrentParamSet.UseMsMsSpectrumPlotLimits;

                this.m_ChkBoxUseDeconvoluted.Checked = this.m_CurrentParamSet.UseDeconvolutedSpectrumPlotLimits;
                this.m_TxtBoxDeconvoluted.Enabled = this.m_CurrentParamSet.UseDeconvolutedSpectrumPlotLimits;

                this.m_ChkBoxUseUvSpectra.Checked = this.m_CurrentParamSet.UseUvSpectrumPlotLimits;
                this.m_TxtBoxUvSpectra.Enabled = this.m_CurrentParamSet.UseUvSpectrumPlotLimits;

                // text boxes for ranges
                int sigFig = 0;
                // ValueString(false, ...) supplies the display text; the significant-figure output
                // is written to sigFig and not used further.
                this.m_TxtBoxUserChrom.Text = this.m_CurrentParamSet.UserChromPlotLimits.ValueString(false, out sigFig);
                this.m_TxtBoxCpdChrom.Text = this.m_CurrentParamSet.CpdChromPlotLimits.ValueString(false, out sigFig);
                this.m_TxtBoxMsSpectra.Text = this.m_CurrentParamSet.MsSpectrumPlotLimits.ValueString(false, out sigFig);
                this.m_TxtBoxMsMsSpectra.Text = this.m_CurrentParamSet.MsMsSpectrumPlotLimits.ValueString(false, out sigFig);
                this.m_TxtBoxDeconvoluted.Text = this.m_CurrentParamSet.DeconvolutedSpectrumPlotLimits.ValueString(false, out sigFig);
                this.m_TxtBoxUvSpectra.Text = this.m_CurrentParamSet.UvSpectrumPlotLimits.ValueString(false, out sigFig);

                // The handlers are reattached only inside the null check, which matches the
                // DisableEventHandlers call above.
                this.EnableEventHandlers();
            }
        }

        /// <summary>
        /// Compares each control's parameter in the current set with the original and passes the
        /// original as display text. That text is Checked or Unchecked for booleans, the enum name
        /// for orientation, and value strings for counts and ranges. Each call to
        /// UIControlUtilities.CheckForChangedParamAndSetIcon receives both sets, the control, all
        /// three providers and the tooltip.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {

            // Reused for every control. Each block overwrites it before its call, so no value
            // carries over from one block to the next.
            string originalControlSetting = string.Empty;
            // check boxes
            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyLimitChromPeaks] as BoolParameter).Value == true)
            {
                // For example, an original LimitChromPeaks of true yields Checked, and that is
                // what is passed even if the user has since cleared the box.
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, this.m_ChkBoxLimitChromPeaks, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);


            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyLimitSpectrumPeaks] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, this.m_ChkBoxLimitSpectralPeaks, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);


            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyShowSampleInformation] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, this.m_ChkBoxShowSampleInfo, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);

            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyHideEmptyColumns] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, this.m_ChkBoxHideEmptyCols, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);

            // orientation
            if (m_CurrentParamSet.Orientation != m_OriginalParamSet.Orientation)
            {
                // Orientation is compared directly here rather than through the utility. When it
                // differs, both buttons are cleared and SetChangeIconForCheckedRadioBtns receives
                // the proper-cased name of the original orientation.
                originalControlSetting = BaseUtilities.GetEnumString(m_OriginalParamSet.Orientation, DataValueType.Enumerated, StringType.Unknown, StringCasing.Proper, true);
                ClearIcons(this.m_RadioBtnLandscape);
                ClearIcons(this.m_RadioBtnPortrait);
                System.Windows.Forms.RadioButton[] radioBtns = {this.m_RadioBtnLandscape, this.m_RadioBtnPortrait};
                UIControlUtilities.SetChangeIconForCheckedRadioBtns(radioBtns, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);
            }
			else
			{
                // When the orientation is unchanged, neither button keeps an icon.
                ClearIcons(this.m_RadioBtnLandscape);
                ClearIcons(this.m_RadioBtnPortrait);
			}



            // text boxes
            originalControlSetting = ((m_OriginalParamSet[PSetCommonReportSettings.KeyMaxChromPeaks] as LongParameter)).ValueString;
            // Disabled count boxes are skipped. Their icons are cleared by PopulateUIControl and
            // OnChkBoxValueChanged when the boxes become disabled.
            if (m_TxtBoxMaxChromPeakCount.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, this.m_TxtBoxMaxChromPeakCount, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);
            }

            originalControlSetting = ((m_OriginalParamSet[PSetCommonReportSettings.KeyMaxSpectrumPeaks] as LongParameter)).ValueString;
            if (m_TxtBoxMaxSpectralPeakCount.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, this.m_TxtBoxMaxSpectralPeakCount, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, originalControlSetting, m_ToolTip);
            }


            // check box with range values
            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyUseUserChromPlotLimits] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            // The six Use checkboxes for plot limits repeat the boolean pattern above, one block
            // per range parameter.
            UIControlUtilities.CheckForChangedParamAndSetIcon(
                m_CurrentParamSet, 
                m_OriginalParamSet, 
                this.m_ChkBoxUseUserChrom, 
                this.m_ErrorProvider, 
                this.m_ChangeProvider, 
                this.m_WarningProvider, 
                originalControlSetting, m_ToolTip);

            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyUseCpdChromPlotLimits] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(
                m_CurrentParamSet,
                m_OriginalParamSet,
                this.m_ChkBoxUseCpdChrom,
                this.m_ErrorProvider,
                this.m_ChangeProvider,
                this.m_WarningProvider,
                originalControlSetting, m_ToolTip);

            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyUseMsSpectrumPlotLimits] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(
                m_CurrentParamSet, 
                m_OriginalParamSet, 
                this.m_ChkBoxUseMsSpectra, 
                this.m_ErrorProvider, 
                this.m_ChangeProvider, 
                this.m_WarningProvider, 
                originalControlSetting, m_ToolTip);

            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyUseMsMsSpectrumPlotLimits] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(
                m_CurrentParamSet, 
                m_OriginalParamSet, 
                this.m_ChkBoxUseMsMsSpectra, 
                this.m_ErrorProvider, 
                this.m_ChangeProvider, 
                this.m_WarningProvider, 
                originalControlSetting, m_ToolTip);

            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyUseDeconvolutedSpectrumPlotLimits] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(
                m_CurrentParamSet,
                m_OriginalParamSet,
                this.m_ChkBoxUseDeconvoluted,
                this.m_ErrorProvider,
                this.m_ChangeProvider,
                this.m_WarningProvider,
                originalControlSetting, m_ToolTip);

            if ((m_OriginalParamSet[PSetCommonReportSettings.KeyUseUvSpectrumPlotLimits] as BoolParameter).Value == true)
            {
                originalControlSetting = "Checked";
            }
            else
            {
                originalControlSetting = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(
                m_CurrentParamSet,
                m_OriginalParamSet,
                this.m_ChkBoxUseUvSpectra,
                this.m_ErrorProvider,
                this.m_ChangeProvider,
                this.m_WarningProvider,
                originalControlSetting, m_ToolTip);

            // range
            int sigFig = 0;
            // Range boxes are compared only while enabled. A disabled box has its icons cleared in
            // the else branch, so a stale change or error mark is not left on it.
            if (this.m_TxtBoxUserChrom.Enabled == true)
            {
                // ExtendedValueString of the original range is the baseline text. When it renders
                // as an empty string, the word Empty is passed in its place.
                originalControlSetting = this.m_OriginalParamSet.UserChromPlotLimits.ExtendedValueString(false, out sigFig);
                if (originalControlSetting == "")
                {
                    originalControlSetting = "Empty";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    this.m_TxtBoxUserChrom,
                    this.m_ErrorProvider,
                    this.m_ChangeProvider,
                    this.m_WarningProvider,
                    originalControlSetting, m_ToolTip); 
            }
            else
            {
                this.ClearIcons(this.m_TxtBoxUserChrom);
            }

            if (this.m_TxtBoxCpdChrom.Enabled == true)
            {
                originalControlSetting = this.m_OriginalParamSet.CpdChromPlotLimits.ExtendedValueString(false, out sigFig);
                if (originalControlSetting == "")
                {
                    originalControlSetting = "Empty";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    this.m_TxtBoxCpdChrom,
                    this.m_ErrorProvider,
                    this.m_ChangeProvider,
                    this.m_WarningProvider,
                    originalControlSetting, m_ToolTip); 
            }
            else
            {
                this.ClearIcons(this.m_TxtBoxCpdChrom);
            }

            if (this.m_TxtBoxMsSpectra.Enabled == true)
            {
                originalControlSetting = this.m_OriginalParamSet.MsSpectrumPlotLimits.ExtendedValueString(false, out sigFig);
                if (originalControlSetting == "")
                {
                    originalControlSetting = "Empty";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    this.m_TxtBoxMsSpectra,
                    this.m_ErrorProvider,
                    this.m_ChangeProvider,
                    this.m_WarningProvider,
                    originalControlSetting, m_ToolTip); 
            }
            else
            {
                this.ClearIcons(this.m_TxtBoxMsSpectra);
            }

            if (this.m_TxtBoxMsMsSpectra.Enabled == true)
            {
                originalControlSetting = this.m_OriginalParamSet.MsMsSpectrumPlotLimits.ExtendedValueString(false, out sigFig);
                if (originalControlSetting == "")
                {
                    originalControlSetting = "Empty";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    this.m_TxtBoxMsMsSpectra,
                    this.m_ErrorProvider,
                    this.m_ChangeProvider,
                    this.m_WarningProvider,
                    originalControlSetting, m_ToolTip); 
            }
            else
            {
                this.ClearIcons(this.m_TxtBoxMsMsSpectra);
            }

            if (this.m_TxtBoxDeconvoluted.Enabled == true)
            {
                originalControlSetting = this.m_OriginalParamSet.DeconvolutedSpectrumPlotLimits.ExtendedValueString(false, out sigFig);
                if (originalControlSetting == "")
                {
                    originalControlSetting = "Empty";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    this.m_TxtBoxDeconvoluted,
                    this.m_ErrorProvider,
                    this.m_ChangeProvider,
                    this.m_WarningProvider,
                    originalControlSetting, m_ToolTip); 
            }
            else
            {
                this.ClearIcons(this.m_TxtBoxDeconvoluted);
            }

            if (this.m_TxtBoxUvSpectra.Enabled == true)
            {
                originalControlSetting = this.m_OriginalParamSet.UvSpectrumPlotLimits.ExtendedValueString(false, out sigFig);
                if (originalControlSetting == "")
                {
                    originalControlSetting = "Empty";
                }
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    this.m_TxtBoxUvSpectra,
                    this.m_ErrorProvider,
                    this.m_ChangeProvider,
                    this.m_WarningProvider,
                    originalControlSetting, m_ToolTip); 
            }
            else
            {
                this.ClearIcons(this.m_TxtBoxUvSpectra);
            }
        }

        /// <summary>
        /// Passes all twenty bound controls to UIControlUtilities.ResetErrorState together with the
        /// error provider only; change and warning icons are left to CheckForChangesAndSetIcon.
        /// </summary>
        private void ResetErrorState()
        {
            Control[] controlArray = {this.m_ChkBoxShowSampleInfo,
									  this.m_ChkBoxLimitSpectralPeaks,
									  this.m_ChkBoxLimitChromPeaks,
									  this.m_ChkBoxHideEmptyCols,
									  this.m_TxtBoxMaxSpectralPeakCount,
									  this.m_TxtBoxMaxChromPeakCount,
                                      this.m_RadioBtnLandscape,
                                      this.m_RadioBtnPortrait,
                                      this.m_ChkBoxUseUserChrom,
                                      this.m_TxtBoxUserChrom,
                                      this.m_ChkBoxUseCpdChrom,
                                      this.m_TxtBoxCpdChrom,
                                      this.m_ChkBoxUseMsSpectra,
                                      this.m_TxtBoxMsSpectra,
                                      this.m_ChkBoxUseMsMsSpectra,
                                      this.m_TxtBoxMsMsSpectra,
                                      this.m_ChkBoxUseDeconvoluted,
                                      this.m_TxtBoxDeconvoluted,
                                      this.m_ChkBoxUseUvSpectra,
                                      this.m_TxtBoxUvSpectra};
            UIControlUtilities.ResetErrorState(controlArray, m_ErrorProvider);
		}

		private void ClearIcons(Control control)
		{
            // Passes the control, all three providers and the tooltip to
            // UIControlUtilities.ClearIcons in a single call.
            UIControlUtilities.ClearIcons(control, this.m_ErrorProvider, this.m_ChangeProvider, this.m_WarningProvider, m_ToolTip);
		}

		/// <summary>
		/// Validates the current set and reflects the result on the controls. The invalid path
		/// visits each bound control in turn, so each failing parameter gets its own processing.
		/// </summary>
		private void ValidateCurrentParameterSet()
		{
            // validate the current param set anyway (don't move this statement
            // inside of the if statement for whatever reason)
            bool isValid = m_CurrentParamSet.Validate();

            // If everything is valid, we can just return right away
            if (isValid)
            {
                // On success, the two lists built by AssociateControlsWithParameters are passed
                // with the error and warning providers; m_ErrorInfo is not touched on this path.
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
                return;
            }
            else
            {
                // list of controls is known upfront
                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxLimitChromPeaks,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                // Each call receives m_ErrorInfo by reference, so the message can be extended
                // across this sequence of calls.
                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxLimitSpectralPeaks,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxShowSampleInfo,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxHideEmptyCols,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxMaxChromPeakCount,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxMaxSpectralPeakCount,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                // Only the checked orientation button is processed; if neither button is checked,
                // control stays null and null is passed.
                Control control = null;
                if (m_RadioBtnLandscape.Checked == true)
                {
                    control = m_RadioBtnLandscape;
                }
                else if (m_RadioBtnPortrait.Checked == true)
                {
                    control = m_RadioBtnPortrait;
                }
                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    control,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                // The plot-limit checkboxes and then their range boxes are processed whether or
                // not the boxes are enabled.
                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxUseUserChrom,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxUseCpdChrom,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxUseMsSpectra,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxUseMsMsSpectra,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxUseDeconvoluted,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_ChkBoxUseUvSpectra,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxUserChrom,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxCpdChrom,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxMsSpectra,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxMsMsSpectra,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxDeconvoluted,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(
                    m_CurrentParamSet,
                    m_TxtBoxUvSpectra,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    ref m_ErrorInfo,
                    m_ToolTip);
            }
         
		}

        /// <summary>
        /// Group boxes do not pass their mouse clicks up to this control, so their MouseDown is
        /// forwarded to the base OnMouseDown. The event coordinates stay relative to the group box.
        /// </summary>
        private void OnMouseDownOnControl(object sender, MouseEventArgs e)
        {
            // call the base class version so the context menu works
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Runs on a Click of either radio button, when Checked already reflects the new choice;
        /// the set is updated from whichever button is checked.
        /// </summary>
        private void OnReportOrientationTypeChanged(object sender, EventArgs e)
        {
            // With no set loaded, nothing is changed or refreshed.
            if (m_CurrentParamSet != null)
            {
                if (m_RadioBtnLandscape.Checked == true)
                {
                    m_CurrentParamSet.Orientation = ReportOrientationType.Landscape;
                }
                else if (m_RadioBtnPortrait.Checked == true)
                {
                    m_CurrentParamSet.Orientation = ReportOrientationType.Portrait;
                }

                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
                // Tags are moved after icons and validation, so those two steps still see the tags
                // from before this click.
                this.SetTagForOrientation();
            }
        }

        /// <summary>
        /// Handles KeyPress in the two peak-count boxes. A box that already shows an error or
        /// warning is cleared and fires PartialDataChangeEvent on every keystroke. A clean box
        /// fires the event once, until ParameterSets resets m_EventRaised.
        /// </summary>
        private void ThrowPartialDataChangeEvent(System.Object sender, KeyPressEventArgs e)
        {
            // cast sender to control
            Control control = sender as Control;

            // If there is current error for this control
            if ((m_ErrorProvider.GetError(control) != string.Empty) || (m_WarningProvider.GetError(control) != string.Empty))
            {
                // Clear all the icons
                this.ClearIcons(control);

                // Raise an event right away
                EventHelper.FireEventAsynchronously(cb, this, EventArgs.Empty);

                // Do not handle the KeyPress event
                return;
            }

            // Otherwise, if this is the first time the user is typing, we want to raise the PartialDataEvent
            if (this.m_EventRaised == false)
            {
                // e.Handled is left unchanged on both paths, so the typed character still reaches
                // the text box.
                EventHelper.FireEventAsynchronously(cb, this, EventArgs.Empty);
                this.m_EventRaised = true;
            }
        }

        /// <summary>
        /// Click handler for all ten checkboxes. The Tag selects which boolean in the current set
        /// is written, and the limit checkboxes also enable or disable their text box. By the time
        /// Click fires, Checked already holds the new state.
        /// </summary>
        private void OnChkBoxValueChanged(object sender, EventArgs e)
        {
            // cast generic control to what it really is, a Checkbox
            CheckBox checkbox = sender as CheckBox;
            // Senders that are not CheckBoxes are ignored and trigger no refresh.
            if (checkbox != null)
            { 
	            // Tag is read as a string, so == below compares text. A tag that matches no key
	            // falls through to the refresh with no parameter changed.
	            string keyValue = checkbox.Tag as string;
	
				// take care of checkboxes first
	            if (keyValue == PSetCommonReportSettings.KeyLimitChromPeaks)
	            {
		            this.m_CurrentParamSet.LimitChromPeaks = checkbox.Checked;

                    // The box is enabled from the value just written to the set, which equals
                    // checkbox.Checked.
                    this.m_TxtBoxMaxChromPeakCount.Enabled = this.m_CurrentParamSet.LimitChromPeaks;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxMaxChromPeakCount.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxMaxChromPeakCount);
                    }
                }
                else if (keyValue == PSetCommonReportSettings.KeyLimitSpectrumPeaks)
                {
                    this.m_CurrentParamSet.LimitSpectrumPeaks = checkbox.Checked;

                    this.m_TxtBoxMaxSpectralPeakCount.Enabled = this.m_CurrentParamSet.LimitSpectrumPeaks;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxMaxSpectralPeakCount.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxMaxSpectralPeakCount);
                    }
	            }
	            else if (keyValue == PSetCommonReportSettings.KeyHideEmptyColumns)
	            {
		            this.m_CurrentParamSet.HideEmptyColumns = checkbox.Checked;
	            }
                else if (keyValue == PSetCommonReportSettings.KeyShowSampleInformation)
                {
                    this.m_CurrentParamSet.ShowSampleInformation = checkbox.Checked;
                }
                else if (keyValue == PSetCommonReportSettings.KeyUseUserChromPlotLimits)
                {
                    this.m_CurrentParamSet.UseUserChromPlotLimits = checkbox.Checked;

                    // Only Enabled changes. The text stays as it was, so checking the box again
                    // shows the last range entered.
                    this.m_TxtBoxUserChrom.Enabled = checkbox.Checked;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxUserChrom.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxUserChrom);
                    }

                }
                else if (keyValue == PSetCommonReportSettings.KeyUseCpdChromPlotLimits)
                {
                    this.m_CurrentParamSet.UseCpdChromPlotLimits = checkbox.Checked;

                    this.m_TxtBoxCpdChrom.Enabled = checkbox.Checked;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxCpdChrom.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxCpdChrom);
                    }
                }
                else if (keyValue == PSetCommonReportSettings.KeyUseMsSpectrumPlotLimits)
                {
                    this.m_CurrentParamSet.UseMsSpectrumPlotLimits = checkbox.Checked;

                    this.m_TxtBoxMsSpectra.Enabled = checkbox.Checked;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxMsSpectra.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxMsSpectra);
                    }
                }
                else if (keyValue == PSetCommonReportSettings.KeyUseMsMsSpectrumPlotLimits)
                {
                    this.m_CurrentParamSet.UseMsMsSpectrumPlotLimits = checkbox.Checked;

                    this.m_TxtBoxMsMsSpectra.Enabled = checkbox.Checked;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxMsMsSpectra.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxMsMsSpectra);
                    }
                }
                else if (keyValue == PSetCommonReportSettings.KeyUseDeconvolutedSpectrumPlotLimits)
                {
                    this.m_CurrentParamSet.UseDeconvolutedSpectrumPlotLimits = checkbox.Checked;

                    this.m_TxtBoxDeconvoluted.Enabled = checkbox.Checked;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxDeconvoluted.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxDeconvoluted);
                    }
                }
                else if (keyValue == PSetCommonReportSettings.KeyUseUvSpectrumPlotLimits)
                {
                    this.m_CurrentParamSet.UseUvSpectrumPlotLimits = checkbox.Checked;

                    this.m_TxtBoxUvSpectra.Enabled = checkbox.Checked;
                    // if this textbox is not enabled, we need to make sure that
                    // there is no icon associated with it. ie. if there was an
                    // invalid value entered, but then the user checks the 
                    // checkbox, it would still contain an error icon
                    if (!this.m_TxtBoxUvSpectra.Enabled)
                    {
                        this.ClearIcons(this.m_TxtBoxUvSpectra);
                    }
                }

	            // The refresh runs for every CheckBox sender, even when no key matched.
	            this.CheckForChangesAndSetIcon();
	            this.ValidateCurrentParameterSet();
	            
            }
        }

		private void OnTxtBoxValidating(object sender, CancelEventArgs e)
		{
            // only validate if there were changes to the string
            // this prevents the validate from occurring if there was
            // an invalid entry and the user wants to move the mouse to the
            // close/cancel button
            if (UIControlUtilities.AssignValueToParameter(
                sender,
                m_CurrentParamSet,
                m_WarningProvider,
                m_Timer,
                m_ChangeProvider,
                m_ErrorProvider,
                m_ErrorInfo,
                e,
                m_ToolTip))
            {
			    // Icons and validation are refreshed only when AssignValueToParameter returns
			    // true; whether e is cancelled otherwise is decided inside that call.
			    CheckForChangesAndSetIcon();
			    ValidateCurrentParameterSet();
            }
		}

        private void OnTimerTick(object sender, EventArgs e)
        {
            // The timer is started by OnRangeValidating on bad input, and it is also passed to
            // AssignValueToParameter and HandleWarnings.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Validating handler for the six range boxes. It parses the text into a range and stores
        /// it under the box's Tag key. On bad input it restores the previous range and text, shows
        /// a warning and keeps focus in the box.
        /// </summary>
        private void OnRangeValidating(object sender, CancelEventArgs e)
        {
            // This handler is attached only to TextBoxes, so the cast is expected to succeed.
            TextBox t = sender as TextBox;

            // The raw text is kept so that warning messages can quote exactly what was typed.
            string userstring = t.Text;
            string myKey = (sender as TextBox).Tag as string;
            // originalRange is the current set's value before this edit, not the original set's.
            // It is read before the try, so the catches below do not cover this lookup.
            IRange originalRange = (m_CurrentParamSet[myKey] as IRangeParameter).Value;

            int sigFig = 0;
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The parsed range is stored before the unchanged-text check, so a pass that is
                // cancelled still leaves the parsed value in the set.
                IRange myrange = CreateRange(userstring, myKey);
                (m_CurrentParamSet[myKey] as IRangeParameter).Value = myrange;

                // Don't perform the validation if the value has not had any changes to it
                // Reason: An invalid value may be entered, but the user wants to access the parent's context 
                //         menu or the OK/Cancel buttons, then we don't want to validate
                if ((userstring == originalRange.ValueString(false, out sigFig)) && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, t))
                {
                    // Setting Cancel keeps focus in the box. Here that happens when the text
                    // matches the previous value and HandleWarnings returns false.
                    e.Cancel=true;
                    return;
                }
                // Otherwise, we proceed ahead with the check
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                (m_CurrentParamSet[myKey] as IRangeParameter).Value = originalRange;
                // The previous range and its text are restored before the warning is shown, so the
                // set does not keep the rejected entry.
                t.Text = originalRange.ValueString(false, out sigFig);

                ClearIcons(t);
                // The hint comes from LimitString on the original set's parameter for this key.
                string errorMessage = "Value must be " + this.m_OriginalParamSet[myKey].LimitString(true);
                this.m_WarningProvider.SetError(t, userstring + " is not a valid value. " + errorMessage);
                UIControlUtilities.SetToolTip(m_ToolTip, t, userstring + " is not a valid value. " + errorMessage);
                // The timer is enabled and started here, and its ticks are handled by OnTimerTick.
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                // Cancelling keeps focus in the box until a value is accepted.
                e.Cancel = true;
            }
            catch (SystemException sysEx)
            {
                // Any other SystemException, such as one thrown when the new range is assigned,
                // gets the same rollback, but the warning shows the exception message instead of
                // the limit hint.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, sysEx.Message);
                (m_CurrentParamSet[myKey] as IRangeParameter).Value = originalRange;
                t.Text = originalRange.ValueString(false, out sigFig);

                ClearIcons(t);
                this.m_WarningProvider.SetError(t, userstring + " is not a valid value. " + sysEx.Message);
                UIControlUtilities.SetToolTip(m_ToolTip, t, userstring + " is not a valid value. " + sysEx.Message);
                this.m_Timer.Enabled = true;
                this.m_Timer.Start();
                e.Cancel = true;
		    }
        }

        /// <summary>
        /// Copies unit, value type, precision type and precision digits from the stored range onto
        /// a newly parsed one; both arguments are cast to IUnitsAndPrecision.
        /// </summary>
        private void AssignUnitsAndPrecision(IRange rangeToAssign, IRange rangeFromAssign)
        {
            (rangeToAssign as IUnitsAndPrecision).DataUnit = (rangeFromAssign as IUnitsAndPrecision).DataUnit;
            (rangeToAssign as IUnitsAndPrecision).DataValueType = (rangeFromAssign as IUnitsAndPrecision).DataValueType;
            (rangeToAssign as IUnitsAndPrecision).PrecisionType = (rangeFromAssign as IUnitsAndPrecision).PrecisionType;
            (rangeToAssign as IUnitsAndPrecision).PrecisionDigits = (rangeFromAssign as IUnitsAndPrecision).PrecisionDigits;
        }

        /// <summary>
        /// Parses the text of a range box. Empty text gives a MinMaxRange built with no arguments.
        /// Otherwise the text is split at its first hyphen, and the four unit and precision
        /// properties are copied from the range currently stored under the key.
        /// </summary>
        private IRange CreateRange(string userstring, string paramKey)
        {
            // parse the string and create a new min/max range
            if (userstring == "")
            {
                IRange mrange = new MinMaxRange();
                AssignUnitsAndPrecision(mrange, (m_CurrentParamSet[paramKey] as IRangeParameter).Value);
                return mrange;
            }

            IRange returnRange;
            // The split gives at most two parts. 10-20 gives 10 and 20. 1-2-3 gives 1 and 2-3, and
            // 2-3 then fails to convert. -5 gives an empty first part, which also fails.
            string[] limits = userstring.Split(new char[] { '-' }, 2, StringSplitOptions.None);
            if (limits.Length == 1)
            {
                // A single number becomes a zero-width range, so 7.5 gives min 7.5 and max 7.5.
                double limit = Convert.ToDouble(limits[0]);
                returnRange = new MinMaxRange(limit, limit);
            }
            else 
            {
                double min = Convert.ToDouble(limits[0]);
                double max = Convert.ToDouble(limits[1]);
                returnRange = new MinMaxRange(min, max);
            }
            // The properties are copied from the range still stored under paramKey, since
            // OnRangeValidating assigns the result only after this method returns.
            AssignUnitsAndPrecision(returnRange, (m_CurrentParamSet[paramKey] as IRangeParameter).Value);
            return returnRange;

        }

		#region Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when called from Dispose and it exists, then lets
            // the base class release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with three group boxes: general options, peak table limits and plot
        /// limits. Unit labels sit beside the range boxes. Checkbox texts such as checkBox1 are
        /// placeholders that SetDisplayLabels overwrites once a set is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GrpBoxOrientation = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_RadioBtnLandscape = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnPortrait = new System.Windows.Forms.RadioButton();
            this.m_ChkBoxHideEmptyCols = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxShowSampleInfo = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxLimitChromPeaks = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxLimitSpectralPeaks = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_TxtBoxMaxSpectralPeakCount = new System.Windows.Forms.TextBox();
            this.m_TxtBoxMaxChromPeakCount = new System.Windows.Forms.TextBox();
            this.m_GrpBoxPeakLimits = new System.Windows.Forms.GroupBox();
            this.m_GrpBoxPlotLimits = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.m_TxtBoxUserChrom = new System.Windows.Forms.TextBox();
            this.m_TxtBoxCpdChrom = new System.Windows.Forms.TextBox();
            this.m_TxtBoxMsSpectra = new System.Windows.Forms.TextBox();
            this.m_TxtBoxMsMsSpectra = new System.Windows.Forms.TextBox();
            this.m_TxtBoxDeconvoluted = new System.Windows.Forms.TextBox();
            this.m_TxtBoxUvSpectra = new System.Windows.Forms.TextBox();
            this.m_ChkBoxUseUvSpectra = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxUseDeconvoluted = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxUseMsMsSpectra = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxUseMsSpectra = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxUseCpdChrom = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxUseUserChrom = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxOrientation.SuspendLayout();
            this.m_GrpBoxPeakLimits.SuspendLayout();
            this.m_GrpBoxPlotLimits.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxOrientation
            // 
            this.m_GrpBoxOrientation.Controls.Add(this.label3);
            this.m_GrpBoxOrientation.Controls.Add(this.m_RadioBtnLandscape);
            this.m_GrpBoxOrientation.Controls.Add(this.m_RadioBtnPortrait);
            this.m_GrpBoxOrientation.Controls.Add(this.m_ChkBoxHideEmptyCols);
            this.m_GrpBoxOrientation.Controls.Add(this.m_ChkBoxShowSampleInfo);
            this.m_GrpBoxOrientation.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxOrientation.Name = "m_GrpBoxOrientation";
            this.m_GrpBoxOrientation.Size = new System.Drawing.Size(389, 94);
            this.m_GrpBoxOrientation.TabIndex = 1;
            this.m_GrpBoxOrientation.TabStop = false;
            this.m_GrpBoxOrientation.Text = "General";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Page orientation:";
            // 
            // m_RadioBtnLandscape
            // 
            this.m_RadioBtnLandscape.AutoSize = true;
            this.m_RadioBtnLandscape.Location = new System.Drawing.Point(256, 19);
            this.m_RadioBtnLandscape.Name = "m_RadioBtnLandscape";
            this.m_RadioBtnLandscape.Size = new System.Drawing.Size(78, 17);
            this.m_RadioBtnLandscape.TabIndex = 1;
            this.m_RadioBtnLandscape.TabStop = true;
            this.m_RadioBtnLandscape.Text = "Landscape";
            // 
            // m_RadioBtnPortrait
            // 
            this.m_RadioBtnPortrait.AutoSize = true;
            this.m_RadioBtnPortrait.Location = new System.Drawing.Point(142, 19);
            this.m_RadioBtnPortrait.Name = "m_RadioBtnPortrait";
            this.m_RadioBtnPortrait.Size = new System.Drawing.Size(58, 17);
            this.m_RadioBtnPortrait.TabIndex = 0;
            this.m_RadioBtnPortrait.TabStop = true;
            this.m_RadioBtnPortrait.Text = "Portrait";
            // 
            // m_ChkBoxHideEmptyCols
            // 
            this.m_ChkBoxHideEmptyCols.AutoSize = true;
            this.m_ChkBoxHideEmptyCols.Location = new System.Drawing.Point(10, 44);
            this.m_ChkBoxHideEmptyCols.Name = "m_ChkBoxHideEmptyCols";
            this.m_ChkBoxHideEmptyCols.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxHideEmptyCols.TabIndex = 6;
            this.m_ChkBoxHideEmptyCols.Text = "checkBox3";
            this.m_ChkBoxHideEmptyCols.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxShowSampleInfo
            // 
            this.m_ChkBoxShowSampleInfo.AutoSize = true;
            this.m_ChkBoxShowSampleInfo.Location = new System.Drawing.Point(10, 70);
            this.m_ChkBoxShowSampleInfo.Name = "m_ChkBoxShowSampleInfo";
            this.m_ChkBoxShowSampleInfo.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxShowSampleInfo.TabIndex = 7;
            this.m_ChkBoxShowSampleInfo.Text = "checkBox4";
            this.m_ChkBoxShowSampleInfo.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxLimitChromPeaks
            // 
            this.m_ChkBoxLimitChromPeaks.AutoSize = true;
            this.m_ChkBoxLimitChromPeaks.Location = new System.Drawing.Point(10, 24);
            this.m_ChkBoxLimitChromPeaks.Name = "m_ChkBoxLimitChromPeaks";
            this.m_ChkBoxLimitChromPeaks.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxLimitChromPeaks.TabIndex = 2;
            this.m_ChkBoxLimitChromPeaks.Text = "checkBox1";
            this.m_ChkBoxLimitChromPeaks.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxLimitSpectralPeaks
            // 
            this.m_ChkBoxLimitSpectralPeaks.AutoSize = true;
            this.m_ChkBoxLimitSpectralPeaks.Location = new System.Drawing.Point(10, 50);
            this.m_ChkBoxLimitSpectralPeaks.Name = "m_ChkBoxLimitSpectralPeaks";
            this.m_ChkBoxLimitSpectralPeaks.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxLimitSpectralPeaks.TabIndex = 4;
            this.m_ChkBoxLimitSpectralPeaks.Text = "checkBox2";
            this.m_ChkBoxLimitSpectralPeaks.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(265, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "largest peaks per table";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(265, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "largest peaks per table";
            // 
            // m_TxtBoxMaxSpectralPeakCount
            // 
            this.m_TxtBoxMaxSpectralPeakCount.Location = new System.Drawing.Point(191, 47);
            this.m_TxtBoxMaxSpectralPeakCount.Name = "m_TxtBoxMaxSpectralPeakCount";
            this.m_TxtBoxMaxSpectralPeakCount.Size = new System.Drawing.Size(52, 20);
            this.m_TxtBoxMaxSpectralPeakCount.TabIndex = 5;
            this.m_TxtBoxMaxSpectralPeakCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_TxtBoxMaxChromPeakCount
            // 
            this.m_TxtBoxMaxChromPeakCount.Location = new System.Drawing.Point(191, 22);
            this.m_TxtBoxMaxChromPeakCount.Name = "m_TxtBoxMaxChromPeakCount";
            this.m_TxtBoxMaxChromPeakCount.Size = new System.Drawing.Size(52, 20);
            this.m_TxtBoxMaxChromPeakCount.TabIndex = 3;
            this.m_TxtBoxMaxChromPeakCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_GrpBoxPeakLimits
            // 
            this.m_GrpBoxPeakLimits.Controls.Add(this.label2);
            this.m_GrpBoxPeakLimits.Controls.Add(this.m_ChkBoxLimitSpectralPeaks);
            this.m_GrpBoxPeakLimits.Controls.Add(this.label1);
            this.m_GrpBoxPeakLimits.Controls.Add(this.m_ChkBoxLimitChromPeaks);
            this.m_GrpBoxPeakLimits.Controls.Add(this.m_TxtBoxMaxSpectralPeakCount);
            this.m_GrpBoxPeakLimits.Controls.Add(this.m_TxtBoxMaxChromPeakCount);
            this.m_GrpBoxPeakLimits.Location = new System.Drawing.Point(3, 103);
            this.m_GrpBoxPeakLimits.Name = "m_GrpBoxPeakLimits";
            this.m_GrpBoxPeakLimits.Size = new System.Drawing.Size(389, 80);
            this.m_GrpBoxPeakLimits.TabIndex = 19;
            this.m_GrpBoxPeakLimits.TabStop = false;
            this.m_GrpBoxPeakLimits.Text = "Peak table limits  (include all peaks unless limits are specified)";
            // 
            // m_GrpBoxPlotLimits
            // 
            this.m_GrpBoxPlotLimits.Controls.Add(this.label4);
            this.m_GrpBoxPlotLimits.Controls.Add(this.label5);
            this.m_GrpBoxPlotLimits.Controls.Add(this.label6);
            this.m_GrpBoxPlotLimits.Controls.Add(this.label7);
            this.m_GrpBoxPlotLimits.Controls.Add(this.label8);
            this.m_GrpBoxPlotLimits.Controls.Add(this.label9);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_TxtBoxUserChrom);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_TxtBoxCpdChrom);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_TxtBoxMsSpectra);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_TxtBoxMsMsSpectra);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_TxtBoxDeconvoluted);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_TxtBoxUvSpectra);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_ChkBoxUseUvSpectra);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_ChkBoxUseDeconvoluted);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_ChkBoxUseMsMsSpectra);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_ChkBoxUseMsSpectra);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_ChkBoxUseCpdChrom);
            this.m_GrpBoxPlotLimits.Controls.Add(this.m_ChkBoxUseUserChrom);
            this.m_GrpBoxPlotLimits.Location = new System.Drawing.Point(3, 189);
            this.m_GrpBoxPlotLimits.Name = "m_GrpBoxPlotLimits";
            this.m_GrpBoxPlotLimits.Size = new System.Drawing.Size(389, 181);
            this.m_GrpBoxPlotLimits.TabIndex = 20;
            this.m_GrpBoxPlotLimits.TabStop = false;
            this.m_GrpBoxPlotLimits.Text = "Custom plot limits  (autoscaled unless limits are specified)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(353, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "min";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(353, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "min";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(353, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "m/z";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(353, 104);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "m/z";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(353, 130);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Da";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(353, 156);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "nm";
            // 
            // m_TxtBoxUserChrom
            // 
            this.m_TxtBoxUserChrom.Location = new System.Drawing.Point(191, 23);
            this.m_TxtBoxUserChrom.Name = "m_TxtBoxUserChrom";
            this.m_TxtBoxUserChrom.Size = new System.Drawing.Size(138, 20);
            this.m_TxtBoxUserChrom.TabIndex = 21;
            // 
            // m_TxtBoxCpdChrom
            // 
            this.m_TxtBoxCpdChrom.Location = new System.Drawing.Point(191, 49);
            this.m_TxtBoxCpdChrom.Name = "m_TxtBoxCpdChrom";
            this.m_TxtBoxCpdChrom.Size = new System.Drawing.Size(138, 20);
            this.m_TxtBoxCpdChrom.TabIndex = 22;
            // 
            // m_TxtBoxMsSpectra
            // 
            this.m_TxtBoxMsSpectra.Location = new System.Drawing.Point(191, 75);
            this.m_TxtBoxMsSpectra.Name = "m_TxtBoxMsSpectra";
            this.m_TxtBoxMsSpectra.Size = new System.Drawing.Size(138, 20);
            this.m_TxtBoxMsSpectra.TabIndex = 23;
            // 
            // m_TxtBoxMsMsSpectra
            // 
            this.m_TxtBoxMsMsSpectra.Location = new System.Drawing.Point(191, 101);
            this.m_TxtBoxMsMsSpectra.Name = "m_TxtBoxMsMsSpectra";
            this.m_TxtBoxMsMsSpectra.Size = new System.Drawing.Size(138, 20);
            this.m_TxtBoxMsMsSpectra.TabIndex = 24;
            // 
            // m_TxtBoxDeconvoluted
            // 
            this.m_TxtBoxDeconvoluted.Location = new System.Drawing.Point(191, 127);
            this.m_TxtBoxDeconvoluted.Name = "m_TxtBoxDeconvoluted";
            this.m_TxtBoxDeconvoluted.Size = new System.Drawing.Size(138, 20);
            this.m_TxtBoxDeconvoluted.TabIndex = 25;
            // 
            // m_TxtBoxUvSpectra
            // 
            this.m_TxtBoxUvSpectra.Location = new System.Drawing.Point(191, 153);
            this.m_TxtBoxUvSpectra.Name = "m_TxtBoxUvSpectra";
            this.m_TxtBoxUvSpectra.Size = new System.Drawing.Size(138, 20);
            this.m_TxtBoxUvSpectra.TabIndex = 26;
            // 
            // m_ChkBoxUseUvSpectra
            // 
            this.m_ChkBoxUseUvSpectra.AutoSize = true;
            this.m_ChkBoxUseUvSpectra.Location = new System.Drawing.Point(10, 155);
            this.m_ChkBoxUseUvSpectra.Name = "m_ChkBoxUseUvSpectra";
            this.m_ChkBoxUseUvSpectra.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxUseUvSpectra.TabIndex = 5;
            this.m_ChkBoxUseUvSpectra.Text = "checkBox6";
            this.m_ChkBoxUseUvSpectra.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxUseDeconvoluted
            // 
            this.m_ChkBoxUseDeconvoluted.AutoSize = true;
            this.m_ChkBoxUseDeconvoluted.Location = new System.Drawing.Point(10, 129);
            this.m_ChkBoxUseDeconvoluted.Name = "m_ChkBoxUseDeconvoluted";
            this.m_ChkBoxUseDeconvoluted.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxUseDeconvoluted.TabIndex = 4;
            this.m_ChkBoxUseDeconvoluted.Text = "checkBox5";
            this.m_ChkBoxUseDeconvoluted.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxUseMsMsSpectra
            // 
            this.m_ChkBoxUseMsMsSpectra.AutoSize = true;
            this.m_ChkBoxUseMsMsSpectra.Location = new System.Drawing.Point(10, 103);
            this.m_ChkBoxUseMsMsSpectra.Name = "m_ChkBoxUseMsMsSpectra";
            this.m_ChkBoxUseMsMsSpectra.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxUseMsMsSpectra.TabIndex = 3;
            this.m_ChkBoxUseMsMsSpectra.Text = "checkBox4";
            this.m_ChkBoxUseMsMsSpectra.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxUseMsSpectra
            // 
            this.m_ChkBoxUseMsSpectra.AutoSize = true;
            this.m_ChkBoxUseMsSpectra.Location = new System.Drawing.Point(10, 77);
            this.m_ChkBoxUseMsSpectra.Name = "m_ChkBoxUseMsSpectra";
            this.m_ChkBoxUseMsSpectra.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxUseMsSpectra.TabIndex = 2;
            this.m_ChkBoxUseMsSpectra.Text = "checkBox3";
            this.m_ChkBoxUseMsSpectra.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxUseCpdChrom
            // 
            this.m_ChkBoxUseCpdChrom.AutoSize = true;
            this.m_ChkBoxUseCpdChrom.Location = new System.Drawing.Point(10, 51);
            this.m_ChkBoxUseCpdChrom.Name = "m_ChkBoxUseCpdChrom";
            this.m_ChkBoxUseCpdChrom.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxUseCpdChrom.TabIndex = 1;
            this.m_ChkBoxUseCpdChrom.Text = "checkBox2";
            this.m_ChkBoxUseCpdChrom.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxUseUserChrom
            // 
            this.m_ChkBoxUseUserChrom.AutoSize = true;
            this.m_ChkBoxUseUserChrom.Location = new System.Drawing.Point(10, 25);
            this.m_ChkBoxUseUserChrom.Name = "m_ChkBoxUseUserChrom";
            this.m_ChkBoxUseUserChrom.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxUseUserChrom.TabIndex = 0;
            this.m_ChkBoxUseUserChrom.Text = "checkBox1";
            this.m_ChkBoxUseUserChrom.UseVisualStyleBackColor = true;
            // 
            // CommonReportSettingsUIControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GrpBoxPlotLimits);
            this.Controls.Add(this.m_GrpBoxPeakLimits);
            this.Controls.Add(this.m_GrpBoxOrientation);
            this.Name = "CommonReportSettingsUIControl";
            this.Size = new System.Drawing.Size(395, 376);
            this.Controls.SetChildIndex(this.m_GrpBoxOrientation, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxPeakLimits, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxPlotLimits, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxOrientation.ResumeLayout(false);
            this.m_GrpBoxOrientation.PerformLayout();
            this.m_GrpBoxPeakLimits.ResumeLayout(false);
            this.m_GrpBoxPeakLimits.PerformLayout();
            this.m_GrpBoxPlotLimits.ResumeLayout(false);
            this.m_GrpBoxPlotLimits.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_GrpBoxOrientation;
        private System.Windows.Forms.RadioButton m_RadioBtnLandscape;
        private System.Windows.Forms.RadioButton m_RadioBtnPortrait;
        private System.Windows.Forms.CheckBox m_ChkBoxLimitChromPeaks;
        private System.Windows.Forms.CheckBox m_ChkBoxLimitSpectralPeaks;
        private System.Windows.Forms.CheckBox m_ChkBoxHideEmptyCols;
        private System.Windows.Forms.CheckBox m_ChkBoxShowSampleInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_TxtBoxMaxSpectralPeakCount;
        private System.Windows.Forms.TextBox m_TxtBoxMaxChromPeakCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox m_GrpBoxPeakLimits;
        private System.Windows.Forms.GroupBox m_GrpBoxPlotLimits;
        private System.Windows.Forms.CheckBox m_ChkBoxUseUvSpectra;
        private System.Windows.Forms.CheckBox m_ChkBoxUseDeconvoluted;
        private System.Windows.Forms.CheckBox m_ChkBoxUseMsMsSpectra;
        private System.Windows.Forms.CheckBox m_ChkBoxUseMsSpectra;
        private System.Windows.Forms.CheckBox m_ChkBoxUseCpdChrom;
        private System.Windows.Forms.CheckBox m_ChkBoxUseUserChrom;
        private System.Windows.Forms.TextBox m_TxtBoxUserChrom;
        private System.Windows.Forms.TextBox m_TxtBoxCpdChrom;
        private System.Windows.Forms.TextBox m_TxtBoxMsSpectra;
        private System.Windows.Forms.TextBox m_TxtBoxMsMsSpectra;
        private System.Windows.Forms.TextBox m_TxtBoxDeconvoluted;
        private System.Windows.Forms.TextBox m_TxtBoxUvSpectra;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        #endregion

        #endregion

        /// <summary>
        /// Static trace switch checked by the Trace.WriteLineIf calls. Its name includes a trailing
        /// space, which a configuration entry must match exactly.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("CommonReportSettingsUIControl ", "CommonReportSettingsUIControl debugging");

	}
}
