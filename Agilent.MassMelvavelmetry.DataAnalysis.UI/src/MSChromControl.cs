#define TRACE

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// MSChromControl provides input controls for modifying MSChromParameterSet parameters.
    /// The input controls in MSChromControl (UI Controls of type BaseUIParamControl) are 
    /// designed to display only those parameters that are contained in a parameter set.
	/// </summary>
	public class MSChromControl : BaseUIParamControl, IParamControl
	{
        #region Private Data Members
        /// <summary>
        /// Component designer variable.
        /// </summary>
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label m_LabelMSLevel;
        System.Windows.Forms.Label m_LabelIonPolarity;
        System.Windows.Forms.Label m_LabelMassRange;
        System.Windows.Forms.TextBox m_TextMassRange;
        System.Windows.Forms.CheckBox m_CheckBoxMergeMasses;
        private System.Windows.Forms.ComboBox m_ComboMSLevel;
        private System.Windows.Forms.ComboBox m_ComboIonPolarity;
        private System.Windows.Forms.ComboBox m_ComboScanType;
        private System.Windows.Forms.Label m_LabelScanType;
        /// <summary>
        /// This combo serves two parameters. Its Tag is KeyScanSegmentNumber for full-spectrum
        /// scans and KeyMzOfInterestFilter otherwise. Every validator, change check and error check
        /// branches on the Tag, so the Tag must be set before the text is validated.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboMzOfInterest;
        private System.Windows.Forms.Label m_LabelMZOfInterest;
        private System.Windows.Forms.CheckBox m_ChkBoxDoCycleSum;
        private System.Windows.Forms.Label m_LabelTransition;
        private System.Windows.Forms.ComboBox m_ComboTransition;
        private System.Windows.Forms.Label m_labelChargeStateLimit;
        private System.Windows.Forms.TextBox m_textChargeStateLimits;

		private PSetExtractChrom m_OriginalParamSet;
		private PSetExtractChrom m_CurrentParamSet;

        // Set once a partial data change event has been raised for the current parameter sets
        private bool m_EventRaised;

        private string m_PrevEICMassRange = "";
        private string m_PrevBPCMassRange = "";
        private string m_PrevNLCMassRange = "";
        private bool m_ShowErrorProviderIcons = true;
        private const string m_RangeFormatTooltip = "Enter range(s) in comma separated format: 200-256, 340";

        // Format of m/z values for the MS/MS Scans (m/z parent) used in the
        // Transition selection combo box
        private const string FORMAT_MZ_INTEREST = ".000";

        // Stores values of combo boxes before a neutral loss transition is selected
        string[,] m_TempValues = new string[3, 3];
        // String for All
        private const string m_AllStr = "All";
        // String for Any
        private const string m_AnyStr = "Any";
        // String for NLC Transition 
        private const string m_NLC = "NLC";


        #endregion

        #region Tracing definition.

        /// <summary>
        /// TRACE is defined at the top of this file, so the Trace calls are compiled. Start and
        /// finish lines are written only when this switch is at Info or above.
        /// </summary>
        private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("MSChromControl", "MSChromControl debugging");
        #endregion

		#region Constructor.

		/// <summary>
		/// Constructor.
		/// </summary>
		public MSChromControl()
		{
			// The controls must exist before their Tags are set. The handlers are attached last,
			// so filling controls later can be guarded by disabling them.
			InitializeComponent();

			AssociateControlsWithParameters();
			EnableEventHandlers();
			// The timer is only stopped on its tick. The validators start it when they reject
			// input.
			m_Timer.Tick += new EventHandler(m_Timer_Tick);
			// One slot, filled when ParameterSets is assigned.
			m_PSets = new PSetReferences[1];
			// m_TempValues is indexed [row, field]. Row 1 is used while the MS level filter is MS
			// and row 2 while it is MS/MS. Column 0 holds the m/z of interest text, column 1 the
			// scan segment text and column 2 the scan type text. These let each level come back to
			// its own last entries when the level or scan type changes. Column 2 starts empty, so
			// no scan type is remembered until one is recorded.
			m_TempValues[0, 0] = m_AnyStr;
			m_TempValues[0, 1] = m_AnyStr;
			m_TempValues[0, 2] = "";
			m_TempValues[1, 0] = m_AnyStr;
			m_TempValues[1, 1] = m_AnyStr;
			m_TempValues[1, 2] = "";
			m_TempValues[2, 0] = m_AnyStr;
			m_TempValues[2, 1] = m_AnyStr;
			m_TempValues[2, 2] = "";
		}

		/// <summary>
		/// Called upon by client if revalidation is needed due to a change in another UI control. 
		/// This action forces a re-evaluation of every parameter.
		/// </summary>
		void IParamControl.ForceValidation()
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				DoForcedValidation();
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Compares current parameter set with original parameter set to check if parameters are different.
		/// </summary>
		/// <returns>Returns true if parameter sets are equal.</returns>
		bool IParamControl.AreParameterSetsEqual()
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				return AreAllParameterSetsEqual();
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Resets parameter sets to default settings.
		/// </summary>
		void IParamControl.Default()
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				// The lists are rebuilt first, so PopulateUIControl can select the default values
				// by text. Old error icons are cleared before the new values are validated.
				if (SetParameterSetsToDefault())
				{
					SetMSLevelFilter(m_CurrentParamSet);
					SetMSScanType(m_CurrentParamSet);
                    SetIonPolarity(m_CurrentParamSet);
                    SetMzOfInterest(m_CurrentParamSet);

					PopulateUIControl(m_CurrentParamSet);
					CheckForChangesAndSetIcon();
					ResetErrorState();
					ValidateCurrentParameterSet();
				}
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Returns generic error message.
		/// </summary>
		string IParamControl.ErrorMessage
		{
			get
			{
				// There is not any tricky formatting, so we can just return the m_ErrorInfo as is.
				return m_ErrorInfo;
			}
		}

		/// <summary>
		/// Validates both the original and current parameter sets and returns true if they are valid.
		/// If invalid icons will appear on UI.
		/// </summary>
		/// <returns>True if parameter sets are valid.</returns>
		bool IParamControl.IsCurrentSetValid()
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				return AreCurrentSetsValid();
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Resets the parameter sets to the state when they are last set. If they were just validated
		/// and set, then they will revert to the most recently validated state.
		/// </summary>
		void IParamControl.Reset()
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				// Same order as in Default, so the restored values can be selected and then
				// validated.
				if (ResetUIControl())
				{
					SetMSLevelFilter(m_CurrentParamSet);
					SetMSScanType(m_CurrentParamSet);
                    SetIonPolarity(m_CurrentParamSet);
                    SetMzOfInterest(m_CurrentParamSet);

					PopulateUIControl(m_CurrentParamSet);
					CheckForChangesAndSetIcon();
					ResetErrorState();
					ValidateCurrentParameterSet();
				}
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		IParameterSet IParamControl.CurrentParameterSet
		{
			get
			{
				// This control is driven only through ParameterSets. Direct access to a single set
				// always throws.
				throw new System.NotSupportedException();
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		IParameterSet IParamControl.OriginalParameterSet
		{
			get
			{
				throw new System.NotSupportedException();
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		/// <summary>
		/// Validates and sets both parameter sets.
		/// </summary>
		PSetReferences[] IParamControl.ParameterSets
		{
			get
			{
				return m_PSets;
			}
			set
			{
				if (value != null)
				{
					// The first entry whose original and current sets are both PSetExtractChrom is
					// used, and the rest are ignored. A null array or no matching entry leaves
					// everything as it was.
					foreach (PSetReferences references in value)
					{
						PSetExtractChrom pset = (references.OriginalPSet as PSetExtractChrom);
						if (pset != null)
						{
							PSetExtractChrom cset = (references.CurrentPSet as PSetExtractChrom);
							if (cset != null)
							{
								m_OriginalParamSet = pset;
								m_CurrentParamSet = cset;
								
								// The single slot created in the constructor mirrors the accepted
								// pair, so the getter returns the sets this control edits.
								m_PSets[0].OriginalPSet = m_OriginalParamSet;
								m_PSets[0].CurrentPSet = m_CurrentParamSet;																								

								DisplayLabels();

                                // The combo lists must be filled before PopulateUIControl, because
                                // it selects entries by their formatted text.
                                SetMSLevelFilter (m_CurrentParamSet);
								SetMSScanType(m_CurrentParamSet);
                                SetIonPolarity(m_CurrentParamSet);
                                SetMzOfInterest(m_CurrentParamSet);								
								
								PopulateUIControl(m_CurrentParamSet);
								CheckForChangesAndSetIcon();
								ValidateCurrentParameterSet();

								// This is cleared so the first key press on the new sets raises
								// PartialDataChangeEvent again.
								m_EventRaised = false;
								// Remove then add, so assigning the same set again leaves exactly
								// one subscription. Removing a handler that is not attached does
								// nothing.
								m_CurrentParamSet.ParameterChangedEvent -= new ParameterChangedEventHandler(m_CurrentParamSet_ParameterChangedEvent);
								m_CurrentParamSet.ParameterChangedEvent += new ParameterChangedEventHandler(m_CurrentParamSet_ParameterChangedEvent);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Used by client applications (e.g. CHUI) to hide or show icons.
		/// </summary>
		bool IParamControl.ShowErrorProviderIcons
		{
			get
			{
				return m_ShowErrorProviderIcons;
			}
			set
			{
				// When false, the validators restore rejected input silently. They set no icon or
				// tooltip, start no timer and do not cancel, so focus is free to leave.
				m_ShowErrorProviderIcons = value;
			}
		}

		#endregion

		#region Private methods.

		private void AssociateControlsWithParameters()
		{
            // Sets the tag of the controls to be the corresponding parameter keys.
            m_LabelMSLevel.Tag = PSetExtractChrom.KeyMSLevelFilter;
            m_LabelScanType.Tag = PSetExtractChrom.KeyMSScanType;
            m_LabelIonPolarity.Tag = PSetExtractChrom.KeyIonPolarity;
            m_LabelMassRange.Tag = PSetExtractChrom.KeyIncludeMassRange;
            m_LabelMZOfInterest.Tag = PSetExtractChrom.KeyMzOfInterestFilter;

            m_ComboScanType.Tag = PSetExtractChrom.KeyMSScanType;
			m_TextMassRange.Tag = PSetExtractChrom.KeyIncludeMassRange;
			// The m/z combo's Tag starts as the m/z key and is switched to the scan segment key
			// for full-spectrum scans.
			m_ComboMzOfInterest.Tag = PSetExtractChrom.KeyMzOfInterestFilter;
			m_CheckBoxMergeMasses.Tag = PSetExtractChrom.KeySingleChromatogram;
			m_ComboMSLevel.Tag = PSetExtractChrom.KeyMSLevelFilter;
			m_ComboIonPolarity.Tag = PSetExtractChrom.KeyIonPolarity;
			m_ChkBoxDoCycleSum.Tag = PSetExtractChrom.KeyDoCycleSum;
			// The transition combo shares the m/z key, because a transition edits the m/z filter
			// together with the mass range.
			m_ComboTransition.Tag = PSetExtractChrom.KeyMzOfInterestFilter;
            m_labelChargeStateLimit.Tag = PSetExtractChrom.KeyChargeStateLimit;
            m_textChargeStateLimits.Tag = PSetExtractChrom.KeyChargeStateLimit;
		}

		/// <summary>
		/// Sets labels for controls based on display names of the parameters.
		/// </summary>
		private void DisplayLabels()
		{
			// Assumes that all the names are of type Label.
			m_LabelMSLevel.Text = m_CurrentParamSet[PSetExtractChrom.KeyMSLevelFilter].DisplayName;
			m_LabelScanType.Text = m_CurrentParamSet[PSetExtractChrom.KeyMSScanType].DisplayName;
			m_LabelIonPolarity.Text = m_CurrentParamSet[PSetExtractChrom.KeyIonPolarity].DisplayName;
			m_LabelMZOfInterest.Text = m_CurrentParamSet[PSetExtractChrom.KeyMzOfInterestFilter].DisplayName;
			m_LabelMassRange.Text = m_CurrentParamSet[PSetExtractChrom.KeyIncludeMassRange].DisplayName;
            m_CheckBoxMergeMasses.Text = m_CurrentParamSet[PSetExtractChrom.KeySingleChromatogram].DisplayName;
            m_labelChargeStateLimit.Text = m_CurrentParamSet[PSetExtractChrom.KeyChargeStateLimit].DisplayName;
		}

		/// <summary>
		/// Sets the Scan Type combo box list.
		/// </summary>
		/// <param name="paramSet">Parameter set object contains scan segment filter.</param>
		private void SetMSScanType(PSetExtractChrom paramSet)
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				EnumParameter<MSScanType> par = paramSet[PSetExtractChrom.KeyMSScanType] as EnumParameter<MSScanType>;
				// The list is rebuilt only for parameters restricted to choices. Otherwise the
				// previous entries stay.
				if (par.RestrictValueToChoices)
				{
					MSScanType[] choices = par.ValueChoices;
					m_ComboScanType.Items.Clear();
					for (int i = 0; i < choices.Length; i++)
					{
						m_ComboScanType.Items.Add(BaseUtilities.GetEnumString(choices[i], DataValueType.String,
							StringType.Normal, StringCasing.FirstCapital, true));
					}
				}
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Sets the MS Level Filter combo box list.
		/// </summary>
		/// <param name="paramSet">Parameter set object contains MS Level filter.</param>
		private void SetMSLevelFilter(PSetExtractChrom paramSet)
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				EnumParameter<MSLevel> par = paramSet[PSetExtractChrom.KeyMSLevelFilter] as EnumParameter<MSLevel>;
				if (par.RestrictValueToChoices)
				{
					MSLevel[] levels = par.ValueChoices;
					m_ComboMSLevel.Items.Clear();
					for (int i = 0; i < levels.Length; i++)
						m_ComboMSLevel.Items.Add(BaseUtilities.GetEnumString(levels[i], DataValueType.String, StringType.UpperCase, StringCasing.AllCaps, true));
				}
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Sets the Ion Polarity combo box list.
		/// </summary>
		/// <param name="paramSet">Parameter set object contains Ion Polarity filter.</param>
		private void SetIonPolarity(PSetExtractChrom paramSet)
		{
			try
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				EnumParameter<IonPolarity> par = paramSet[PSetExtractChrom.KeyIonPolarity] as EnumParameter<IonPolarity>;

				// When polarity does not apply, the combo is disabled with its icons cleared, and
				// its list is left as it was.
				if (par.Applicable == false)
				{
					m_ComboIonPolarity.Enabled = false;
					ClearIcons(m_ComboIonPolarity);
				}
				else
				{
					m_ComboIonPolarity.Enabled = true;
					if (par.RestrictValueToChoices)
					{
						IonPolarity[] choices = par.ValueChoices;
						m_ComboIonPolarity.Items.Clear();
						for (int i = 0; i < choices.Length; i++)
						{
							m_ComboIonPolarity.Items.Add(BaseUtilities.GetEnumString((choices[i]), DataValueType.String,
								StringType.Normal, StringCasing.FirstCapital, true));
						}
					}
				}
			}
			finally
			{
				System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}			
		}

        /// <summary>
        /// Sorts the array of doubles smallest to largest.
        /// </summary>
        /// <param name="values"></param>
        private void Sort(double[] values)
        {
            // In-place bubble sort, ascending. Equal values are swapped, which does not change the
            // order. [3, 1, 2] becomes [1, 2, 3]. An empty array is left alone.
            for (int x = values.Length - 1; x >= 0; x--)
            {
                for (int y = 1; y <= x; y++)
                {
                    if (values[y - 1] >= values[y])
                    {
                        double temp = values[y - 1];
                        values[y - 1] = values[y];
                        values[y] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Mz of Interest Filter combo box list.
        /// </summary>
        /// <param name="paramSet">Parameter set object contains Mz of Interest Filter.</param>
        private void SetMzOfInterest(PSetExtractChrom paramSet)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Checking to see if the combo box is being used by Mz of Interest or Scan Segment.
                if (m_ComboMzOfInterest.Tag.ToString() ==
                    PSetExtractChrom.KeyMzOfInterestFilter)
                {
                    m_ComboMzOfInterest.Items.Clear();
                    RangeCollectionParameter par =
                            paramSet[PSetExtractChrom.KeyMzOfInterestFilter] as RangeCollectionParameter;
                    // A disabled combo never raises Validating. The validator is called directly
                    // so the set receives the empty filter that "Any" stands for.
                    if (par.Applicable == false)
                    {
                        m_ComboMzOfInterest.Enabled = false;
                        ClearIcons(m_ComboMzOfInterest);
                        m_ComboMzOfInterest.Text = m_AnyStr;
                        CancelEventArgs ce = new CancelEventArgs();
                        m_ComboMzOfInterest_Validating(m_ComboMzOfInterest, ce);
                    }
                    else
                    {
                        m_ComboMzOfInterest.Enabled = true;
                        m_ComboMzOfInterest.Items.Add(m_AnyStr);
                        // The suggestions are sorted ascending before being listed after "Any".
                        // Each entry is the center of its expanded range, formatted with the
                        // filter's precision.
                        double[] choices = paramSet.GetMzOfInterestSuggestions();
                        if (choices != null)
                        {
                            Sort(choices);
                            RangeCollection[] rangeCollA = new RangeCollection[choices.Length];
                            // Getting units, value type and precision type for current parameter
                            DisplayPrecisionType pt = par.Value.PrecisionType;
                            long pd = par.Value.PrecisionDigits;
                            for (int i = 0; i < choices.Length; i++)
                            {
                                // Creating range collection from each value.
                                rangeCollA[i] = new RangeCollection();
                                {
                                    if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
                                    {
                                        // The width passed is twice the stored SingleMzWidth: 0.5
                                        // gives a width of 1.0. The Ppm branch doubles
                                        // SinglePpmWidth the same way.
                                        double width = paramSet.SingleMzWidth * 2;
                                        ICenterWidthRange range = new CenterWidthRange(choices[i], width);
                                        // Adding range to colection.
                                        rangeCollA[i].Add(range);
                                        // Adding choices to mz of interest combo box.
                                        m_ComboMzOfInterest.Items.Add(BaseUtilities.FormatDouble(range.Center, pt, pd));
                                    }
                                    else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
                                    {
                                        double width = paramSet.SinglePpmWidth * 2;
                                        // Adding range to colection.
                                        ICenterWidthPpmRange range = new CenterWidthPpmRange(choices[i], width);
                                        rangeCollA[i].Add(range);
                                        // Adding choices to mz of interest combo box.
                                        m_ComboMzOfInterest.Items.Add(BaseUtilities.FormatDouble(range.Center, pt, pd));
                                    }
                                    else if (paramSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                                    {
                                        double lowWidth = paramSet.AsymmetricMzWidthLow;
                                        double highWidth = paramSet.AsymmetricMzWidthHigh;
                                        // Adding range to colection.
                                        IAsymmetricRange range = new AsymmetricRange(choices[i], lowWidth, highWidth);
                                        rangeCollA[i].Add(range);
                                        // Adding choices to mz of interest combo box.
                                        m_ComboMzOfInterest.Items.Add(BaseUtilities.FormatDouble(range.Center, pt, pd));
                                    }
                                }
                                rangeCollA[i].InitializeUnitsAndPrecision(paramSet.MzOfInterestFilter.DataUnit,
                                    paramSet.MzOfInterestFilter.DataValueType, paramSet.MzOfInterestFilter.PrecisionType,
                                    paramSet.MzOfInterestFilter.PrecisionDigits);
                            }
                        }
                    }
                    m_LabelMZOfInterest.Text = par.DisplayName;
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

		/// <summary>
		/// Enables the event handlers for the controls to validate and react to changes made.
		/// </summary>
		private void EnableEventHandlers()
		{
			// Each call adds every handler once. Enable and Disable must alternate: enabling twice
			// would run each handler twice per event. The constructor enables once, and
			// PopulateUIControl wraps its updates in a disable and enable pair.
			m_ComboScanType.SelectedIndexChanged += new EventHandler(OnComboEnumValueChange);
			m_ComboMzOfInterest.Validating += new CancelEventHandler(m_ComboMzOfInterest_Validating);
            m_ComboMzOfInterest.SelectedIndexChanged += new EventHandler(m_ComboMzOfInterest_SelectedIndexChanged);  
			m_TextMassRange.Validating += new CancelEventHandler(m_TextMassRange_Validating);
			m_ComboIonPolarity.SelectedIndexChanged += new EventHandler(OnComboEnumValueChange);
			m_ComboMSLevel.SelectedIndexChanged += new EventHandler(OnComboEnumValueChange);
			m_CheckBoxMergeMasses.Click += new EventHandler(m_CheckBoxMergeMasses_Click);
			m_ChkBoxDoCycleSum.Click += new EventHandler(m_ChkBoxDoCycleSum_Click);
			m_TextMassRange.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_ComboMzOfInterest.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_ComboTransition.Validating += new CancelEventHandler(m_ComboTransition_Validating);
            m_ComboTransition.SelectedIndexChanged += new EventHandler(m_ComboTransition_SelectedIndexChanged);
            m_textChargeStateLimits.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
			m_textChargeStateLimits.Validating += new CancelEventHandler(m_textChargeStateLimits_Validating);
		}

        private void DisableEventHandlers()
        {
            m_ComboScanType.SelectedIndexChanged -= new EventHandler(OnComboEnumValueChange);
            m_ComboMzOfInterest.Validating -= new CancelEventHandler(m_ComboMzOfInterest_Validating);
            m_ComboMzOfInterest.SelectedIndexChanged -= new EventHandler(m_ComboMzOfInterest_SelectedIndexChanged);
            m_TextMassRange.Validating -= new CancelEventHandler(m_TextMassRange_Validating);
            m_ComboIonPolarity.SelectedIndexChanged -= new EventHandler(OnComboEnumValueChange);
            m_ComboMSLevel.SelectedIndexChanged -= new EventHandler(OnComboEnumValueChange);
            m_CheckBoxMergeMasses.Click -= new EventHandler(m_CheckBoxMergeMasses_Click);
            m_ChkBoxDoCycleSum.Click -= new EventHandler(m_ChkBoxDoCycleSum_Click);
            m_TextMassRange.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_ComboMzOfInterest.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_ComboTransition.Validating -= new CancelEventHandler(m_ComboTransition_Validating);
            m_ComboTransition.SelectedIndexChanged -= new EventHandler(m_ComboTransition_SelectedIndexChanged);
            m_textChargeStateLimits.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            m_textChargeStateLimits.Validating -= new CancelEventHandler(m_textChargeStateLimits_Validating);
        }

        private string CreateTransitionStr(double val1, double val2, bool extended)
        {
            // Formating strings
            string str = "";
            // The first number uses the m/z filter precision and the second the mass-range
            // precision. Extended adds 3 digits to each, so a precision of 3 becomes 6.
            DisplayPrecisionType pt = m_CurrentParamSet.MzOfInterestFilter.PrecisionType;
            long pd = m_CurrentParamSet.MzOfInterestFilter.PrecisionDigits;

            // Adding 3 to precision for extended case
            if (extended) 
                pd += 3;
            
            // Value 1 is equal to the m/z of Interest Mass (2nd Mass).
            str = BaseUtilities.FormatDouble(val1, pt, pd);
            str += "->";
            pt = m_CurrentParamSet.IncludeMassRanges.PrecisionType;
            pd = m_CurrentParamSet.IncludeMassRanges.PrecisionDigits;
            
            // Adding 3 to precision for extended case
            if (extended) 
                pd += 3;

            // Value 2 is equal to the Product Ion Mass (1st Mass).
            str += BaseUtilities.FormatDouble(val2, pt, pd);
            return str;
        }

        /// <summary>
        /// Sorts the transitions in place by start value, then by end value.
        /// Empty ranges are not compared.
        /// </summary>
        /// <param name="ranges"></param>
        private void SortTransitions(IRange[] ranges)
        {
            // Empty ranges are never swapped, so they keep their slots. The non-empty ones end up
            // ordered by Start, then End, in the remaining slots. [500-200, empty, 300-100]
            // becomes [300-100, empty, 500-200].
            for (int i = 0; i < ranges.Length; i++)
            {
                for (int j = i; j < ranges.Length; j++)
                {
                    if (!ranges[i].IsEmpty() && !ranges[j].IsEmpty())
                    {
                        if (ranges[i].Start > ranges[j].Start)
                        {
                            IRange temp = ranges[i];
                            ranges[i] = ranges[j];
                            ranges[j] = temp;
                        }
                        else if (ranges[i].Start == ranges[j].Start && ranges[i].End > ranges[j].End)
                        {
                            IRange temp = ranges[i];
                            ranges[i] = ranges[j];
                            ranges[j] = temp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Transition combo box list.
        /// </summary>
        /// <param name="paramSet">Parameter set object contains Mz of Interest Filter.</param>
        private void FillTransitions(PSetExtractChrom paramSet)
        {
            m_ComboTransition.Items.Clear();
            m_ComboTransition.Items.Add(m_AllStr);
            if (paramSet.GetTransitions() != null)
            {
                // Adding all possible transition choices to the Transition combo box
                IRange[] choices = paramSet.GetTransitions();
                // The array returned by GetTransitions is sorted in place before its entries are
                // listed.
                SortTransitions(choices);
                for (int i = 0; i < choices.Length; i++)
                {
                    if (!choices[i].IsEmpty())
                    {
                        // Entries use normal precision, the same as the Text set below, so a
                        // listed transition can match the current value.
                        string str = CreateTransitionStr(choices[i].Start, choices[i].End, false);
                        m_ComboTransition.Items.Add(str);
                    }
                }
            }
            // Setting Transition Combo box to current param set values. 
            m_ComboTransition.Text = GetTransitionParameterStr(paramSet.MzOfInterestFilter,
                paramSet.IncludeMassRanges, false, paramSet.ExtractOneChromatogramPerScanSegment);
        }

        /// <summary>
        /// The Range Collection param is filled with a new range made from expanding the center value
        /// given (determined by the way in which the value is expanded)
        /// </summary>
        /// <param name="center"></param>
        /// <param name="rangeColl"></param>
        private void FillRangeCollFromValue(double center, RangeCollection rangeColl)
        {
            switch (m_CurrentParamSet.SingleMzExpansionMode)
            {
                case SingleMzExpansionMode.SymmetricMz:
                    {
                        double wid = m_CurrentParamSet.SingleMzWidth * 2;
                        ICenterWidthRange range = new CenterWidthRange(center, wid);
                        rangeColl.Add(range);
                    }
                    break;

                case SingleMzExpansionMode.SymmetricPpm:
                    {
                        double wid = m_CurrentParamSet.SinglePpmWidth * 2;
                        ICenterWidthPpmRange range = new CenterWidthPpmRange(center, wid);
                        rangeColl.Add(range);
                    }
                    break;

                case SingleMzExpansionMode.AsymmetricMz:
                    {
                        double lowWid = m_CurrentParamSet.AsymmetricMzWidthLow;
                        double highWid = m_CurrentParamSet.AsymmetricMzWidthHigh;
                        IAsymmetricRange range = new AsymmetricRange (center, lowWid, highWid);
                        rangeColl.Add(range);
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the App from a given transition string (this string could be a string or NLC)
        /// </summary>
        /// <param name="str">string given to fill app parameters</param>
        private void FillParamsFromTransStr(string str)
        {
            // Initialize the range collections to be used for the MSChromPSet
            RangeCollection rangeCollM = new RangeCollection();
            RangeCollection rangeCollP = new RangeCollection();

            // 'All' is equal to an empty mass range
            if (str == m_AllStr)
            {
                rangeCollM.InitializeUnitsAndPrecision(m_CurrentParamSet.MzOfInterestFilter.DataUnit, 
                    m_CurrentParamSet.MzOfInterestFilter.DataValueType, m_CurrentParamSet.MzOfInterestFilter.PrecisionType,
                    m_CurrentParamSet.MzOfInterestFilter.PrecisionDigits);
                rangeCollP.InitializeUnitsAndPrecision(m_CurrentParamSet.IncludeMassRanges.DataUnit, 
                    m_CurrentParamSet.IncludeMassRanges.DataValueType, m_CurrentParamSet.IncludeMassRanges.PrecisionType, 
                    m_CurrentParamSet.IncludeMassRanges.PrecisionDigits);
                m_CurrentParamSet.MzOfInterestFilter = rangeCollM;
                m_CurrentParamSet.IncludeMassRanges = rangeCollP;
                // Applying value to single chrom parameter and resets other extraction methods that are false.
                if (str == m_AllStr)
                {
                    // 'All' extracts one chromatogram per scan segment, and cycle summing is
                    // turned off with it. The check box is set in code, which does not raise its
                    // Click handler.
                    m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = true;
                    m_CurrentParamSet.DoCycleSum = false;
                    m_ChkBoxDoCycleSum.Checked = false;
                }
            }
            else
            {
                // If string is a transition take into consideration.
                string[] transitionArray = str.Split(new string[2] { "->", "-" }, 2, StringSplitOptions.None);
                double val = Convert.ToDouble(transitionArray[0]);
                // The first number becomes the precursor m/z filter and the second the product
                // mass range. Each is expanded with the current mode, e.g. CenterWidth with
                // SingleMzWidth 0.5 gives ranges of width 1.0 around 500.12 and 200.50.
                FillRangeCollFromValue(val, rangeCollM);

                val = Convert.ToDouble(transitionArray[1]);
                FillRangeCollFromValue(val, rangeCollP);

                rangeCollM.InitializeUnitsAndPrecision(m_CurrentParamSet.MzOfInterestFilter.DataUnit, 
                    m_CurrentParamSet.MzOfInterestFilter.DataValueType, m_CurrentParamSet.MzOfInterestFilter.PrecisionType,
                    m_CurrentParamSet.MzOfInterestFilter.PrecisionDigits);
                rangeCollP.InitializeUnitsAndPrecision(m_CurrentParamSet.IncludeMassRanges.DataUnit, 
                    m_CurrentParamSet.IncludeMassRanges.DataValueType, m_CurrentParamSet.IncludeMassRanges.PrecisionType, 
                    m_CurrentParamSet.IncludeMassRanges.PrecisionDigits);
                // Applying value to single chrom parameter.
                m_CurrentParamSet.MzOfInterestFilter = rangeCollM;
                m_CurrentParamSet.IncludeMassRanges = rangeCollP;
                m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
                m_CurrentParamSet.DoCycleSum = false;
                m_ChkBoxDoCycleSum.Checked = false;
            }
        }

        /// <summary>
        /// Applies a scan segment range to the current parameter set.
        /// </summary>
        /// <param name="range">Scan segment range.</param>
        private void UpdateScanSegments(IRange range)
        {
            // Setting min and max values to be used when scan segemnt is invalid
            IRange tempRange = new MinMaxRange();
            // The range keeps the units and precision of the current segment number. The range is
            // changed in place.
            AssignUnitsAndPrecision(range, m_CurrentParamSet.ScanSegmentNumber);

            // Checking if a file is loaded
            if (m_CurrentParamSet.FileInformation != null &&
                !range.IsEmpty())
            {
                // Checking if scan file info set is available.
                if (m_CurrentParamSet.FileInformation.MSScanFileInformation != null)
                {
                    int[] numbers = m_CurrentParamSet.FileInformation.MSScanFileInformation.ScanMethodNumbers;
                    if (numbers.Length > 1)
                    {
                        // The bounds start from the first and last numbers and are then widened by
                        // a scan, so the numbers need not be sorted. For {4, 1, 3} the bounds are
                        // 1 to 4: a range of 2-3 is kept, and 2-6 is replaced by the empty range.
                        int min = numbers[0];
                        int max = numbers[numbers.Length - 1];

                        // This ensures that if the data is not in sorted order it will give correct min/max
                        for (int i = 1; i < numbers.Length; i++)
                        {
                            if (numbers[i] < min) min = numbers[i];
                            if (numbers[i] > max) max = numbers[i];
                        }

                        // The range must be a MinMaxRange here. CreateScanSegmentRange always
                        // returns one.
                        MinMaxRange mmRange = range as MinMaxRange;
                        // Checking if scan is within segment limits, if so applying new scan segment.
                        if ((mmRange.Min >= min) && (mmRange.Max <= max))
                            // Applying new scan segment range.
                            m_CurrentParamSet.ScanSegmentNumber = range;
                        // Scan is out of segment limits, setting to a min max range.
                        else
                            m_CurrentParamSet.ScanSegmentNumber = tempRange;
                    }
                    else
                    // Setting to min max range.
                        m_CurrentParamSet.ScanSegmentNumber = tempRange;
                }
                else
                // Setting to min max range.
                    m_CurrentParamSet.ScanSegmentNumber = tempRange;
            }
            // Setting to min max range
            else
                m_CurrentParamSet.ScanSegmentNumber = tempRange;
            
            // Setting temp values for combo box
            if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                m_TempValues[2, 1] = m_AnyStr;
            else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                m_TempValues[1, 1] = GetScanSegmentStr(m_CurrentParamSet.ScanSegmentNumber, 
                    m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false);
        }

        /// <summary>
        /// Fills the scan segment combo box with the scan segment numbers if possible.
        /// </summary>
        /// <param name="paramSet"></param>
        private void SetScanSegments(PSetExtractChrom paramSet)
        {
            m_ComboMzOfInterest.Enabled = true;
            m_ComboMzOfInterest.Items.Clear();            
            m_ComboMzOfInterest.Items.Add(m_AnyStr);
            
            // Checking if a file is loaded
            if (paramSet.FileInformation != null)
            {
                // Checking if scan file info set is available.
                if (paramSet.FileInformation.MSScanFileInformation != null)
                {
                    int[] scanArray = paramSet.FileInformation.MSScanFileInformation.ScanMethodNumbers;
                    // Only with two or more segment numbers can the user pick one or "All". With
                    // zero or one the combo is disabled.
                    if (scanArray.Length > 1)
                    {
                        // Allow the “All” option for scan segments.
                        m_ComboMzOfInterest.Items.Add(m_AllStr);

                        // Adding each scan segment number to the choices of the combo box.
                        for (int i = 0; i < scanArray.Length; i++)
                            m_ComboMzOfInterest.Items.Add(scanArray[i]);
                    }
                    else
                    {
                        // If there is only one scan segment number, gray out the control.
                        m_ComboMzOfInterest.Enabled = false;
                        
                        // Show “Any”, if none or ‘All’ is the current value and ‘Any’ is in the list.
                        if (paramSet.ExtractOneChromatogramPerScanSegment == false)
                            m_ComboMzOfInterest.Text = m_AnyStr;
                        // Show “All”
                        else
                            m_ComboMzOfInterest.Text = m_AllStr;

                        // The combo is disabled, so it will not raise Validating. The validator is
                        // called directly so the set matches the text just shown.
                        CancelEventArgs ce = new CancelEventArgs();
                        m_ComboMzOfInterest_Validating(m_ComboMzOfInterest, ce);
                    }
                }
                else
                // If there is no scan segment numbers, just show ‘Any’ in the list.
                    m_ComboMzOfInterest.Items.Add(m_AllStr);
            }
            // If there is no scan segment numbers, just show ‘Any’ in the list.
            else
                m_ComboMzOfInterest.Items.Add(m_AllStr);

            // Setting combo box to last state depending on MS Level
            if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                // "MS/MS" value is a string, not a scan segment.
                m_ComboMzOfInterest.Text = m_TempValues[2, 1]; 
            else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                m_ComboMzOfInterest.Text = m_TempValues[1, 1]; 
            else
                m_ComboMzOfInterest.Text = GetScanSegmentStr(paramSet.ScanSegmentNumber,
                    paramSet.ExtractOneChromatogramPerScanSegment, false);            
        }

        private void SetCycleSumChkBox(PSetExtractChrom paramSet)
        {
            // Showing checkbox if scan type and mz of interest is correct
            if (paramSet.MSScanTypeFilter == MSScanType.FullSpectrum)
            {
                if (m_ComboMzOfInterest.Text == m_AnyStr)
                    m_ChkBoxDoCycleSum.Visible = true;
                else
                    m_ChkBoxDoCycleSum.Visible = false;
            }

            if (m_CurrentParamSet.ChromatogramType == ChromType.MultipleReactionMode)
                m_ChkBoxDoCycleSum.Visible = false;
        }

        /// <summary>
        /// Sets Cycle Sum according to instrument method
        /// </summary>
        /// <param name="paramSet"></param>
        private void SetDoCycleSumOption(PSetExtractChrom paramSet)
        {
            // Checking if a file is loaded
            if (paramSet.FileInformation != null)
            {
                // Checking if scan file info set is available.
                if (paramSet.FileInformation.MSScanFileInformation != null)
                {
                    // When scan information exists, the box is shown only for fixed cycle length
                    // data. Without file or scan information, it is always shown.
                    if (paramSet.FileInformation.MSScanFileInformation.IsFixedCycleLengthDataPresent())
                    {
                        m_ChkBoxDoCycleSum.Visible = true;
                        SetCycleSumChkBox(paramSet);
                        paramSet[PSetExtractChrom.KeyDoCycleSum].Applicable = true;
                    }
                    else
                    {
                        m_ChkBoxDoCycleSum.Visible = false;
                        paramSet[PSetExtractChrom.KeyDoCycleSum].Applicable = false;
                    }
                }
                else
                {
                    m_ChkBoxDoCycleSum.Visible = true;
                    SetCycleSumChkBox(paramSet);
                    paramSet[PSetExtractChrom.KeyDoCycleSum].Applicable = true;
                }
            }
            else
            {
                m_ChkBoxDoCycleSum.Visible = true;
                SetCycleSumChkBox(paramSet);
                paramSet[PSetExtractChrom.KeyDoCycleSum].Applicable = true;
            }
        }

        /// <summary>
        /// This method transfers the contents of a parameter set into corresponding UI controls and UI objects.
        /// </summary>
        /// <param name="paramSet">Contains the parameter set to be transferred to the UI.</param>
        private void PopulateUIControl(PSetExtractChrom paramSet)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Local handlers are disabled before changes are made to parameter set objects to prevent an infinate cycle of
                // events from occuring
                DisableEventHandlers();
              
                m_TextMassRange.Text = paramSet.IncludeMassRanges.ValueString(0, false);
                // The text must match the list entries exactly. The list was filled with the same
                // GetEnumString arguments (FirstCapital here, AllCaps for the MS level).
                m_ComboScanType.SelectedItem = BaseUtilities.GetEnumString(paramSet.MSScanTypeFilter,
                                    DataValueType.String, StringType.Normal, StringCasing.FirstCapital, true);
                // Setting temp values for combo box
                if (paramSet.MSLevelFilter == MSLevel.MSMS)
                    m_TempValues[2, 2] = m_ComboScanType.Text;
                else if (paramSet.MSLevelFilter == MSLevel.MS)
                    m_TempValues[1, 2] = m_ComboScanType.Text;
                
                m_ComboMSLevel.SelectedItem = BaseUtilities.GetEnumString(paramSet.MSLevelFilter,
                    DataValueType.String, StringType.UpperCase, StringCasing.AllCaps, true);
                m_ComboIonPolarity.SelectedItem = BaseUtilities.GetEnumString(paramSet.IonPolarityFilter,
                    DataValueType.String, StringType.Normal, StringCasing.FirstCapital, true);

                // The charge state controls are shown only for neutral loss, below.
                m_textChargeStateLimits.Visible = false;
                m_labelChargeStateLimit.Visible = false;

                if (paramSet.ChromatogramType == ChromType.TotalIon)
                {
                    m_CheckBoxMergeMasses.Visible = false;
                }

                // The remembered mass-range texts are cleared and then reloaded only for the
                // current chromatogram type.
                m_ComboMzOfInterest.Text = "";
                m_PrevEICMassRange = "";
                m_PrevBPCMassRange = "";
                m_PrevNLCMassRange = "";

                if (paramSet.ChromatogramType == ChromType.ExtractedIon)
                {
                    m_CheckBoxMergeMasses.Visible = true;
                    m_PrevEICMassRange = m_TextMassRange.Text;
                }

                if (paramSet.ChromatogramType == ChromType.BasePeak)
                {
                    m_CheckBoxMergeMasses.Visible = false;
                    m_PrevBPCMassRange = m_TextMassRange.Text;
                }

                if (paramSet.ChromatogramType == ChromType.NeutralLoss)
                {
                    m_CheckBoxMergeMasses.Visible = true;
                    m_textChargeStateLimits.Visible = true;
                    m_labelChargeStateLimit.Visible = true;
                    m_PrevNLCMassRange = m_TextMassRange.Text;
                }

                m_CheckBoxMergeMasses.Checked = paramSet.SingleChromatogram;
                m_ChkBoxDoCycleSum.Checked = paramSet.DoCycleSum;

                // Gray out text for m/z value(s) if parameter is not applicable.
                if (!paramSet[PSetExtractChrom.KeyIncludeMassRange].Applicable)
                {
                    m_TextMassRange.Enabled = false;
                    // Clear validation icons
                    ClearIcons(m_TextMassRange);
                }
                else
                    m_TextMassRange.Enabled = true;

                ShowHideControls();
                SetDoCycleSumOption(paramSet);

                if (paramSet.ChromatogramType == ChromType.ExtractedIon ||
                    paramSet.ChromatogramType == ChromType.MultipleReactionMode)
                {
                    m_PrevEICMassRange = m_TextMassRange.Text;
                }

                if (paramSet.ChromatogramType == ChromType.BasePeak ||
                    paramSet.ChromatogramType == ChromType.MultipleReactionMode)
                    m_PrevBPCMassRange = m_TextMassRange.Text;

                FillTransitions(paramSet);

                // The combo's Tag is switched here, before any text is assigned. Every handler
                // that reads the combo decides its meaning from the Tag.
                if (paramSet.MSScanTypeFilter == MSScanType.FullSpectrum)
                {
                    m_ComboMzOfInterest.Tag = PSetExtractChrom.KeyScanSegmentNumber;
                    m_LabelMZOfInterest.Text = paramSet[PSetExtractChrom.KeyScanSegmentNumber].DisplayName;

                    // Setting temp values for combo box
                    if (paramSet.MSLevelFilter == MSLevel.MSMS)
                        m_TempValues[2, 1] = m_AnyStr; // “MS/MS” value is a string, not a scan segment.
                    else if (paramSet.MSLevelFilter == MSLevel.MS)
                        m_TempValues[1, 1] = GetScanSegmentStr(paramSet.ScanSegmentNumber,
                            paramSet.ExtractOneChromatogramPerScanSegment, false);

                    // This also restores the segment text remembered for the current level.
                    SetScanSegments(paramSet); // Call anyway here to gray it out if grayed or just to init.
                }
                else
                {
                    m_ComboMzOfInterest.Tag = PSetExtractChrom.KeyMzOfInterestFilter;
                    m_LabelMZOfInterest.Text = paramSet[PSetExtractChrom.KeyMzOfInterestFilter].DisplayName;
                    m_ComboMzOfInterest.Text = GetMzOfInterestStr(paramSet.MzOfInterestFilter, false);

                    // Setting temp values for combo box
                    if (paramSet.MSLevelFilter == MSLevel.MSMS)
                        m_TempValues[2, 0] = m_ComboMzOfInterest.Text;
                    else if (paramSet.MSLevelFilter == MSLevel.MS)
                        m_TempValues[1, 0] = m_ComboMzOfInterest.Text;
                }

                m_textChargeStateLimits.Text = GetChargeStateLimitString(paramSet.ChargeStateLimits, false);
   
                // Re-enable handlers before exiting method
                EnableEventHandlers();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Performs validation if user has exited the edit control.
        /// </summary>
        /// <param name="sender">TextBox.</param>
        /// <param name="e">CancelEventArgs.</param>
        private void m_TextMassRange_Validating(object sender, CancelEventArgs e)
        {
            // Possible values can be: "x", "x, y, z", "x-y, z", etc
            string userString = m_TextMassRange.Text;

            RangeCollection oldRangeColl = m_CurrentParamSet.IncludeMassRanges;
            string oldStr = m_CurrentParamSet.IncludeMassRanges.ValueString(0, false);

            // Creating Range Collection from user input.
            try
            {				
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // For neutral loss, only single m/z values are accepted, not ranges. When the
                // check fails, the old collection and text are put back before the warning is set.
                if ((m_CurrentParamSet.ChromatogramType == ChromType.NeutralLoss) &&
                    !(ValidateMassRangeFormat(userString)))
                {
                    m_CurrentParamSet.IncludeMassRanges = oldRangeColl;
                    m_TextMassRange.Text = oldStr;
                    ClearIcons(m_TextMassRange);
                    // Outputting message to error provider and tool tip.
                    string mess = "Mass range is not allowed. Enter single or multiple mass values.";
                    // Setting warning icons with text.
                    if (m_ShowErrorProviderIcons)
                    {
                        m_WarningProvider.SetError(m_TextMassRange, userString + " is not a valid value. " + mess);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_TextMassRange, userString + " is not a valid value. " + mess);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                    return;
                }

                // Each expansion mode builds ranges with its own width. CenterWidth and Ppm pass
                // twice the stored width (0.5 becomes 1.0) and Asymmetric passes 0 with its low
                // and high widths.
                RangeCollection rangeColl = null;
                if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
                {
                    rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                        (m_CurrentParamSet.SingleMzWidth * 2),
                        (m_CurrentParamSet.AsymmetricMzWidthLow),
                        (m_CurrentParamSet.AsymmetricMzWidthHigh),
                        SingleMzExpansionMode.SymmetricMz);
                }
                else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
                {
                    rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                        (m_CurrentParamSet.SinglePpmWidth * 2),
                        (m_CurrentParamSet.AsymmetricMzWidthLow),
                        (m_CurrentParamSet.AsymmetricMzWidthHigh),
                        SingleMzExpansionMode.SymmetricPpm); 
                }
                else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                {
                    rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                        (0.0),
                        (m_CurrentParamSet.AsymmetricMzWidthLow),
                        (m_CurrentParamSet.AsymmetricMzWidthHigh), 
                        SingleMzExpansionMode.AsymmetricMz);
                }

                // The new collection takes the units and precision of the one it replaces, so
                // formatting and change comparison stay consistent.
                rangeColl.InitializeUnitsAndPrecision(m_CurrentParamSet.IncludeMassRanges.DataUnit, 
                    m_CurrentParamSet.IncludeMassRanges.DataValueType, m_CurrentParamSet.IncludeMassRanges.PrecisionType, 
                    m_CurrentParamSet.IncludeMassRanges.PrecisionDigits);
                m_CurrentParamSet.IncludeMassRanges = rangeColl;

                // Allowing one space to be considered as an empty range
                if (UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.IncludeMassRanges))
                    m_TextMassRange.Text = "";

                // If input is the same as param set and there were errors, they are cleared.
                if (m_ShowErrorProviderIcons && userString == oldStr && 
                    m_WarningProvider.GetError(m_TextMassRange) != "")
                {
                    // If m_Timer is disabled then it is safe to clear icons, otherwise allow timer to cancel event.
                    if (!(m_Timer.Enabled))
                    {
                        m_WarningProvider.SetError(m_TextMassRange, "");
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                CheckForChangesAndSetIcon();
                // Calling method to validate every parameters such as those with ranges constraints.
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                // oldRangeColl is the reference that was in the set, so the set returns to the
                // value it had before the edit.
                m_CurrentParamSet.IncludeMassRanges = oldRangeColl;
                m_TextMassRange.Text = oldStr;
                ClearIcons(m_TextMassRange);
                // Outputting message to error provider and tool tip.
                string mess = "Value must be ";
                // The allowed limits are read from the original set.
                mess += m_OriginalParamSet[PSetExtractChrom.KeyIncludeMassRange].LimitString(true);
                // Setting warning icons with text.
                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_TextMassRange, userString + " is not a valid value. " +mess);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextMassRange, userString + " is not a valid value. " + mess);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                // Resetting mass ranges
                m_CurrentParamSet.IncludeMassRanges = oldRangeColl;
                m_TextMassRange.Text = oldStr;
                ClearIcons(m_TextMassRange);

                // Outputting message to error provider and tool tip.
                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_TextMassRange, userString + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextMassRange, userString + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            finally
            {
                // m_PrevBPCMassRange and m_PrevEICMassRange store values to be used
                // if the ExtractChrom parameter set changes their respective values
                if (m_CurrentParamSet.ChromatogramType == ChromType.BasePeak ||
                    m_CurrentParamSet.ChromatogramType == ChromType.MultipleReactionMode)
                    m_PrevBPCMassRange = m_TextMassRange.Text;

                // MRM updates both the EIC and BPC remembered texts. Each chromatogram type
                // restores its own text when the type changes back.
                if (m_CurrentParamSet.ChromatogramType == ChromType.ExtractedIon ||
                    m_CurrentParamSet.ChromatogramType == ChromType.MultipleReactionMode)
                    m_PrevEICMassRange = m_TextMassRange.Text;

                if (m_CurrentParamSet.ChromatogramType == ChromType.NeutralLoss)
                    m_PrevNLCMassRange = m_TextMassRange.Text;
            }
        }

        /// <summary>
        /// Performs validation when a combo box item is chosen (MS Level, MS Scan Type, Ion Polarity).
        /// </summary>
        /// <param name="sender">ComboBox.</param>
        /// <param name="e">CancelEventArgs.</param>
        private void OnComboEnumValueChange(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                ComboBox comboBox = sender as ComboBox;
                int comboSelectedIndex = comboBox.SelectedIndex;

                if ((comboBox.Tag as string) == PSetExtractChrom.KeyMSScanType)
                {
                    EnumParameter<MSScanType> par = m_CurrentParamSet[PSetExtractChrom.KeyMSScanType] as EnumParameter<MSScanType>;
                    if (par.RestrictValueToChoices)
                    {
                        MSScanType[] values = par.ValueChoices;
                        // The selected index maps directly into ValueChoices. This works because
                        // the list was built from the same choices in the same order. Without
                        // RestrictValueToChoices, the set is left unchanged.
                        m_CurrentParamSet.MSScanTypeFilter = values[(comboSelectedIndex)];

                        // Setting temp values for combo box
                        if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                            m_TempValues[2, 2] = m_ComboScanType.Text;
                        else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                            m_TempValues[1, 2] = m_ComboScanType.Text;
                    }
                }
                else if ((comboBox.Tag as string) == PSetExtractChrom.KeyMSLevelFilter)
                {
                    EnumParameter<MSLevel> par = m_CurrentParamSet[PSetExtractChrom.KeyMSLevelFilter] as EnumParameter<MSLevel>;
                    if (par.RestrictValueToChoices)
                    {
                        MSLevel[] values = par.ValueChoices;
                        m_CurrentParamSet.MSLevelFilter = values[comboSelectedIndex];
                    }
                }
                else if ((comboBox.Tag as string) == PSetExtractChrom.KeyIonPolarity)
                {
                    EnumParameter<IonPolarity> par = m_CurrentParamSet[PSetExtractChrom.KeyIonPolarity] as EnumParameter<IonPolarity>;
                    if (par.RestrictValueToChoices)
                    {
                        IonPolarity[] values = par.ValueChoices;
                        m_CurrentParamSet.IonPolarityFilter = values[comboSelectedIndex];
                    }
                }

                CheckForChangesAndSetIcon();
                // Calling method to validate every parameters such as those with ranges constraints.
                ValidateCurrentParameterSet();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }        
            
        private void AssignUnitsAndPrecision(IRange rangeToAssign, IRange rangeFromAssign)
        {
            rangeToAssign.DataUnit = rangeFromAssign.DataUnit;
            rangeToAssign.DataValueType = rangeFromAssign.DataValueType;
            rangeToAssign.PrecisionType = rangeFromAssign.PrecisionType;
            rangeToAssign.PrecisionDigits = rangeFromAssign.PrecisionDigits;
        }        
            
        /// <summary>
        /// Creates a Range object according to user input.
        /// </summary>
        /// <param name="userstring">UserString.</param>
        /// <returns>A MinMaxRange object.</returns>
        private IRange CreateScanSegmentRange(string userstring)
        {
            // Empty ranges in Range object is equal to the scan segment ranges for Any and for All options.
            if (userstring == m_AnyStr || userstring == m_AllStr)
            {
                // 'Any' and 'All' are both stored as an empty range and differ only in
                // ExtractOneChromatogramPerScanSegment (false for Any, true for All).
                // GetScanSegmentStr maps them back the same way. The match is case-sensitive, so
                // "any" goes on to the numeric parse and fails. The flags are written to the
                // current set here, before the caller assigns the returned range.
                IRange range = new MinMaxRange();
                AssignUnitsAndPrecision(range, m_CurrentParamSet.ScanSegmentNumber);
                // If “All” is entered for a multi-segment file, the chromatogram generation
                // should start off with ExtractOneChromatogramPerScanSegment to true.
                if (userstring == m_AnyStr)
                    m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
                else if (userstring == m_AllStr)
                {
                    m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = true;
                    m_CurrentParamSet.DoCycleSum = false;
                    m_ChkBoxDoCycleSum.Checked = false;
                }

                return range;
            }

            IRange parsedRange;

            // Values can be in the form of: "x", "x-y"
            // If hyphen is not present then string is taken as a single scan number.
            string[] values = (userstring.Split(new char[] { '-' }, 2, StringSplitOptions.None));

            // If split string has one string then it is a single value
            if (values.Length == 1)
            {
                double val = Convert.ToDouble(values[0]);
                parsedRange = new MinMaxRange(val, val);
            }
            // Otherwise the string holds a start and an end value.
            else
            {
                double val1 = Convert.ToDouble(values[0]);
                double val2 = Convert.ToDouble(values[1]);
                parsedRange = new MinMaxRange(val1, val2);
            }
            AssignUnitsAndPrecision(parsedRange, m_CurrentParamSet.ScanSegmentNumber);

            // If there is one scan segemnt range, it is not possible to extract a chrom for both scan segments.
            m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
            m_CurrentParamSet.DoCycleSum = false;
            m_ChkBoxDoCycleSum.Checked = false;
            
            return parsedRange;
        }

        private string GetScanSegmentStr(IRange range, bool extractOneChrom, bool extended)
        {
            string rangeStr = "";
            int unused;
            // An empty range is how Any and All are stored. The per-segment flag chooses which
            // word is shown. Any other range is shown as its value text, in extended precision
            // when asked.
            if (range.IsEmpty() == true)
            {
                if (extractOneChrom == false)
                    rangeStr = m_AnyStr;
                else
                    rangeStr = m_AllStr;
            }
            else if (extended)
            {
                rangeStr = range.ExtendedValueString(false, out unused);
            }
            else
            {
                rangeStr = range.ValueString(false, out unused);
            }
            return rangeStr;
        }

        /// <summary>
        /// Performs validation if user has exited the edit control.
        /// </summary>
        /// <param name="sender">TextBox.</param>
        /// <param name="e">CancelEventArgs.</param>
        private void ValidateScanSegment(object sender, CancelEventArgs e)
        {
            // Possible values can be: "All", "x", "x-y", where the "-" can be preceeded or followed by any spaces of any amount.
            string userstring = m_ComboMzOfInterest.Text;

            IRange oldRange = m_CurrentParamSet.ScanSegmentNumber;
            string oldStr = GetScanSegmentStr(oldRange, m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false);

            // Creating Range Collection from user input.
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // A rejected entry throws before anything in the set changes, so the catch blocks
                // need to restore only the range and the text.
                IRange range = CreateScanSegmentRange(userstring);
                m_CurrentParamSet.ScanSegmentNumber = range;

                // Cycle sum visibility depends on the combo showing "Any", so it is refreshed
                // after each segment change.
                SetDoCycleSumOption(m_CurrentParamSet);

                if (m_ShowErrorProviderIcons && userstring == oldStr &&
                    !(UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboMzOfInterest)))
                {
                    e.Cancel = true;
                    return;
                }

                CheckForChangesAndSetIcon();
                // Calling method to validate every parameters such as those with ranges constraints.
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentParamSet.ScanSegmentNumber = oldRange;
                m_ComboMzOfInterest.Text = oldStr;
                ClearIcons(m_ComboMzOfInterest);
                // Outputting message to error provider and tool tip.
                string mess = "Value must be ";
                mess += m_OriginalParamSet[PSetExtractChrom.KeyScanSegmentNumber].LimitString(true);
                // An empty entry is reported as "Empty", so the message never starts with a blank.
                if (userstring == "")
                    userstring = "Empty";
                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_ComboMzOfInterest, userstring + " is not a valid value. " + mess);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, userstring + " is not a valid value. " + mess);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                m_CurrentParamSet.ScanSegmentNumber = oldRange;
                m_ComboMzOfInterest.Text = oldStr;
                ClearIcons(m_ComboMzOfInterest);
                if (userstring == "")
                    userstring = "Empty";
                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_ComboMzOfInterest, userstring + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, userstring + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Gets formatted string for Mz of Interest.
        /// </summary>
        /// <param name="rangeColl">rangeColl.</param>
        /// <returns>Returns string.</returns>
        private string GetMzOfInterestStr(RangeCollection rangeColl, bool extended)
        {
            if (UIControlUtilities.CheckForEmptyRanges(rangeColl))
                return m_AnyStr;
            else if (extended)
                return rangeColl.ExtendedValueString(0, false);
            else
                return rangeColl.ValueString(0, false);
        }

        /// <summary>
        /// Performs validation if user has exited the edit control.
        /// </summary>
        /// <param name="sender">TextBox.</param>
        /// <param name="e">CancelEventArgs.</param>
        private void m_ComboMzOfInterest_Validating(object sender, CancelEventArgs e)
        {
            // Checking to see if the combo box is being used by Mz of Interest or Scan Segment.
            if (m_ComboMzOfInterest.Tag.ToString() ==
                PSetExtractChrom.KeyMzOfInterestFilter)
            {
                RangeCollection oldRangeColl = m_CurrentParamSet.MzOfInterestFilter;
                string userString = m_ComboMzOfInterest.Text.Trim();
                string oldStr = GetMzOfInterestStr(m_CurrentParamSet.MzOfInterestFilter, false);

                // Creating Range Collection from user input.
                try
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                    RangeCollection rangeColl = null;
                    // "any" is matched case-insensitively and written back as "Any". It stands for
                    // an empty filter.
                    if (userString.ToLower() == m_AnyStr.ToLower())
                    {
                        userString = m_AnyStr;
                        // Text is being set in order to provide all lower case "any" as a valid value.
                        m_ComboMzOfInterest.Text = m_AnyStr;
                        rangeColl = new RangeCollection();
                    }
                    // This switch allows for valdiation of mz ranges based on their type
                    // The range colection is left empty when String is equal to m_AnyStr
                    else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricMz)
                    {
                        rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                            m_CurrentParamSet.SingleMzWidth * 2,
                            m_CurrentParamSet.AsymmetricMzWidthLow,
                            m_CurrentParamSet.AsymmetricMzWidthHigh, 
                            SingleMzExpansionMode.SymmetricMz);
                    }
                    else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.SymmetricPpm)
                    {
                        rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                            m_CurrentParamSet.SinglePpmWidth * 2,
                            m_CurrentParamSet.AsymmetricMzWidthLow,
                            m_CurrentParamSet.AsymmetricMzWidthHigh, 
                            SingleMzExpansionMode.SymmetricPpm);
                    }
                    else if (m_CurrentParamSet.SingleMzExpansionMode == SingleMzExpansionMode.AsymmetricMz)
                    {
                        rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                            0.0,
                            m_CurrentParamSet.AsymmetricMzWidthLow,
                            m_CurrentParamSet.AsymmetricMzWidthHigh, 
                            SingleMzExpansionMode.AsymmetricMz);
                    }

                    rangeColl.InitializeUnitsAndPrecision(m_CurrentParamSet.MzOfInterestFilter.DataUnit, 
                        m_CurrentParamSet.MzOfInterestFilter.DataValueType, m_CurrentParamSet.MzOfInterestFilter.PrecisionType,
                        m_CurrentParamSet.MzOfInterestFilter.PrecisionDigits);
                    m_CurrentParamSet.MzOfInterestFilter = rangeColl;

                    // This is for NLC tool. The Mz of Interest filter must be a single value.
                    if ((m_CurrentParamSet.ChromatogramType == ChromType.NeutralLoss) &&
                        (m_CurrentParamSet.MzOfInterestFilter.Count > 1))
                    {
                        m_CurrentParamSet.MzOfInterestFilter = oldRangeColl;
                        m_ComboMzOfInterest.Text = oldStr;
                        ClearIcons(m_ComboMzOfInterest);
                        string mess = "Enter a single value or single range for m/z.";
                        if (m_ShowErrorProviderIcons)
                        {
                            m_WarningProvider.SetError(m_ComboMzOfInterest, userString + " is not a valid value. " + mess);
                            UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, userString + " is not a valid value. " + mess);
                            m_Timer.Enabled = true;
                            m_Timer.Start();
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Allowing one space to be considered as an empty range
                    if (UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.MzOfInterestFilter))
                        m_ComboMzOfInterest.Text = m_AnyStr;
                    
                    // If input is the same as param set and there were errors, they are cleared.
                    if (m_ShowErrorProviderIcons && userString == oldStr &&
                        m_WarningProvider.GetError(m_ComboMzOfInterest) != "")
                    {
                        // If m_Timer is disabled then it is safe to clear icons, otherwise allow timer to cancel event.
                        if (!(m_Timer.Enabled))
                        {
                            m_WarningProvider.SetError(m_ComboMzOfInterest, "");
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    CheckForChangesAndSetIcon();
                    // Calling method to validate every parameters such as those with ranges constraints.
                    ValidateCurrentParameterSet();
                }
                catch (FormatException)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                    m_CurrentParamSet.MzOfInterestFilter = oldRangeColl;
                    m_ComboMzOfInterest.Text = oldStr;
                    ClearIcons(m_ComboMzOfInterest);
                    // Outputting message to error provider and tool tip.
                    string mess = "Value must be ";
                    mess += m_OriginalParamSet[PSetExtractChrom.KeyMzOfInterestFilter].LimitString(true);
                    if (m_ShowErrorProviderIcons)
                    {
                        m_WarningProvider.SetError(m_ComboMzOfInterest, userString + " is not a valid value. " + mess);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, userString + " is not a valid value. " + mess);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                }
                catch (SystemException ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                    m_CurrentParamSet.MzOfInterestFilter = oldRangeColl;
                    m_ComboMzOfInterest.Text = oldStr;
                    ClearIcons(m_ComboMzOfInterest);
                    if (m_ShowErrorProviderIcons)
                    {
                        m_WarningProvider.SetError(m_ComboMzOfInterest, userString + " is not a valid value. " + ex.Message);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, userString + " is not a valid value. " + ex.Message);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                }
                finally
                {
                    // Setting temp values for combo box
                    if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                        m_TempValues[2, 0] = m_ComboMzOfInterest.Text;
                    else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                        m_TempValues[1, 0] = m_ComboMzOfInterest.Text;
                }
            }
            // Scan Segment Change
            else if (m_ComboMzOfInterest.Tag.ToString() ==
                PSetExtractChrom.KeyScanSegmentNumber)
            {
                // The scan segment text is remembered for the current level after validation, so
                // it holds the accepted or the restored value.
                ValidateScanSegment(sender, e);
                // Setting temp values for combo box
                if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                    m_TempValues[2, 1] = m_ComboMzOfInterest.Text;
                else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                    m_TempValues[1, 1] = m_ComboMzOfInterest.Text;
            }
        }

        /// <summary>
        /// Performs validation if user has exited the edit control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_textChargeStateLimits_Validating(object sender, CancelEventArgs e)
        {
            // Possible values can be: "x", "x-y", "-x-y", "-x", "-x-y", where either value can be negative
            string userstring = m_textChargeStateLimits.Text;

            IRange oldRange = m_CurrentParamSet.ChargeStateLimits;

            // Creating Range Collection from user input.
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                IRange range = CreateChargeStateRange(userstring);
                m_CurrentParamSet.ChargeStateLimits = range;

                // An empty charge state is not allowed for neutral loss extraction. The old range
                // and its text are restored before the warning is set.
                if(m_CurrentParamSet.ChargeStateLimits.IsEmpty())
                {
                    m_CurrentParamSet.ChargeStateLimits = oldRange;
                    m_textChargeStateLimits.Text = GetChargeStateLimitString(oldRange, false);
                    ClearIcons(m_textChargeStateLimits);

                    string msLevel = (BaseUtilities.GetEnumString(ChromType.NeutralLoss, DataValueType.String,
                                        StringType.UpperCase, StringCasing.AllCaps, true));
                    string mess = "Neutral loss charge states cannot be empty for " + msLevel + " extraction.";

                    if (m_ShowErrorProviderIcons)
                    {
                        m_WarningProvider.SetError(m_textChargeStateLimits, mess);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_textChargeStateLimits, mess);
                        m_Timer.Enabled = true;
                        m_Timer.Start();
                        e.Cancel = true;
                    }
                }

                // If input is the same as param set and there were warnings, they are cleared.
                if (m_ShowErrorProviderIcons && 
                    userstring == GetChargeStateLimitString(oldRange, false) &&
                    m_WarningProvider.GetError(m_textChargeStateLimits) != "")
                {
                    // If m_Timer is disabled then it is safe to clear icons, otherwise allow timer to cancel event.
                    if (!(m_Timer.Enabled))
                    {
                        m_WarningProvider.SetError(m_textChargeStateLimits, "");
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                CheckForChangesAndSetIcon();
                // Calling method to validate every parameters such as those with ranges constraints.
                ValidateCurrentParameterSet();
            }
            catch (FormatException)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentParamSet.ChargeStateLimits = oldRange;
                m_textChargeStateLimits.Text = GetChargeStateLimitString(oldRange, false);
                ClearIcons(m_textChargeStateLimits);
                // Outputting message to error provider and tool tip.
                string mess = "Value must be ";
                mess += m_OriginalParamSet[PSetExtractChrom.KeyChargeStateLimit].LimitString(true);

                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_textChargeStateLimits, userstring + " is not a valid value. " + mess);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_textChargeStateLimits, userstring + " is not a valid value. " + mess);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            catch (SystemException ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentParamSet.ChargeStateLimits = oldRange;
                m_textChargeStateLimits.Text = GetChargeStateLimitString(oldRange, false);
                ClearIcons(m_textChargeStateLimits);
                if (m_ShowErrorProviderIcons)
                {
                    m_WarningProvider.SetError(m_textChargeStateLimits, userstring + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_textChargeStateLimits, userstring + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }        

        /// <summary>
        /// Sets chromatogram types if checkbox is checked.
        /// Checks to see if there is a change.
        /// Performs validation of original and current parameter sets.
        /// </summary>
        /// <param name="sender">TextBox.</param>
        /// <param name="e">CancelEventArgs.</param>
        private void m_CheckBoxMergeMasses_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                
                // Same Click rule as the cycle sum box: only a user click copies the state into
                // the set.
                m_CurrentParamSet.SingleChromatogram = m_CheckBoxMergeMasses.Checked;
                CheckForChangesAndSetIcon();
                // Calling method to validate every parameters such as those with ranges constraints.
                ValidateCurrentParameterSet();
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        private void m_ChkBoxDoCycleSum_Click(object sender, EventArgs e)
        {
            // Click is used instead of CheckedChanged, so setting Checked in code does not write
            // back into the set. By the time Click is raised, Checked already holds the toggled
            // value.
            m_CurrentParamSet.DoCycleSum = m_ChkBoxDoCycleSum.Checked;
            CheckForChangesAndSetIcon();
            // Calling method to validate every parameters such as those with ranges constraints.
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Gets the center value of ranges within a range collection.
        /// </summary>
        /// <param name="rangeColl">Range Collection</param>
        /// <param name="success"> Will be true if value found</param>
        /// <returns></returns>
        private double GetCenterValFromRangeColl(RangeCollection rangeColl, out bool success)
        {
            // Check first to see if the range contains the correct centerwidth types
            if ((rangeColl[0].GetType() == typeof(CenterWidthRange)) ||
                (rangeColl[0].GetType() == typeof(CenterWidthPpmRange)) ||
                (rangeColl[0].GetType() == typeof(AsymmetricRange)))
            {
                success = true;
                // Only the first range is read. The callers check that the collection is not empty
                // before calling, because the indexer needs an element 0.
                switch (m_CurrentParamSet.SingleMzExpansionMode)
                {
                    case SingleMzExpansionMode.SymmetricMz:
                        {
                            ICenterWidthRange range = rangeColl[0] as ICenterWidthRange;
                            return range.Center;
                        }
                    case SingleMzExpansionMode.SymmetricPpm:
                        {
                            ICenterWidthPpmRange range = rangeColl[0] as ICenterWidthPpmRange;
                            return range.Center;
                        }
                    case SingleMzExpansionMode.AsymmetricMz:
                        {
                            IAsymmetricRange range = rangeColl[0] as IAsymmetricRange;
                            return range.Center;
                        }
                }
                return 0.0;
            }
            success = false;
            return 0.0;
        }

        /// <summary>
        /// Performs validation of transition value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ComboTransition_Validating(object sender, CancelEventArgs e)
        {
            RangeCollection oldRangeColl = m_CurrentParamSet.MzOfInterestFilter;
            RangeCollection oldMassRange = m_CurrentParamSet.IncludeMassRanges;
            string userstring = m_ComboTransition.Text.Trim();
            // Cycle sum does not apply in transition mode, so it is hidden and marked not
            // applicable before the entry is parsed.
            m_ChkBoxDoCycleSum.Visible = false;
            m_CurrentParamSet[PSetExtractChrom.KeyDoCycleSum].Applicable = false;
            string oldStr = "";

            // oldStr: String is set to compare new user string against it
            oldStr = GetTransitionParameterStr(oldRangeColl, oldMassRange, false,
                m_CurrentParamSet.ExtractOneChromatogramPerScanSegment);

            // When the previous value is 'All', its flag settings are applied again first. If the
            // new text then fails to parse, only the two range references are restored, and the
            // flags still match 'All'.
            if (oldStr == m_AllStr)
                FillParamsFromTransStr(m_AllStr);

            // Creating Range Collection from user input.
            try
            {
                FillParamsFromTransStr(userstring);

                // Checking if text is empty, setting it to "All" if so.
                if (UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.MzOfInterestFilter) && 
                    UIControlUtilities.CheckForEmptyRanges(m_CurrentParamSet.IncludeMassRanges))
                    m_ComboTransition.Text = m_AllStr;

                if (m_ShowErrorProviderIcons && userstring == oldStr)
                    UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_ComboTransition);
                
                CheckForChangesAndSetIcon();        
                // Calling method to validate every parameters such as those with ranges constraints.
                ValidateCurrentParameterSet();
            }
            catch (SystemException)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");
                m_CurrentParamSet.MzOfInterestFilter = oldRangeColl;
                m_CurrentParamSet.IncludeMassRanges = oldMassRange;
                m_ComboTransition.Text = oldStr;
                ClearIcons(m_ComboTransition);
                // Outputting message to error provider and tool tip.
                string mess = "First value must be ";
                mess += m_OriginalParamSet[PSetExtractChrom.KeyMzOfInterestFilter].LimitString(true);
                mess += " and second value must be ";
                mess += m_OriginalParamSet[PSetExtractChrom.KeyIncludeMassRange].LimitString(true);
                if (m_ShowErrorProviderIcons)
                {
                    if (userstring == "") userstring = "Empty";
                    m_WarningProvider.SetError(m_ComboTransition, userstring + " is not a valid value. " + mess);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboTransition, userstring + " is not a valid value. " + mess);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    e.Cancel = true;
                }
            }
            finally
            {
                // Afterwards, the EIC and BPC remembered texts are both set to the product ion
                // center in mass-range precision. For "500.12->200.50" both become 200.5 formatted
                // that way. They are cleared when there is no center-based product range. Leaving
                // transition mode later starts from this value.
                DisplayPrecisionType displayType = m_CurrentParamSet.IncludeMassRanges.PrecisionType;
                long precision = m_CurrentParamSet.IncludeMassRanges.PrecisionDigits;

                if (m_CurrentParamSet.IncludeMassRanges.IsEmpty() == false)
                {
                    bool success;
                    double value = GetCenterValFromRangeColl(m_CurrentParamSet.IncludeMassRanges, out success);

                    if (success)
                    {
                        m_PrevEICMassRange = BaseUtilities.FormatDouble(value, displayType, precision);
                        m_PrevBPCMassRange = BaseUtilities.FormatDouble(value, displayType, precision);
                    }
                    else
                    {
                        m_PrevBPCMassRange = "";
                        m_PrevEICMassRange = "";
                    }
                }
                else
                {
                    m_PrevBPCMassRange = "";
                    m_PrevEICMassRange = "";
                }
            }
        }

        private void m_ComboTransition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged fires without focus leaving, so a picked item is validated at
            // once. The arguments are discarded, so a rejected pick restores the old text but
            // cannot hold focus.
            CancelEventArgs ce = new CancelEventArgs();
            m_ComboTransition_Validating(m_ComboTransition, ce);
        }

        private void m_ComboMzOfInterest_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as the transition combo: a picked entry is validated at once, and
            // Cancel has no effect here.
            CancelEventArgs ce = new CancelEventArgs();
            m_ComboMzOfInterest_Validating(m_ComboMzOfInterest, ce);
        }

        /// <summary>
        /// Event handler that is called in case a change is made during the validation process of
        /// a different UI control group.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="args">Change event arguments.</param>
        private void m_CurrentParamSet_ParameterChangedEvent(object sender, ParameterChangedEventArgs args)
        {
            // Keys are handled in the order given. Each key refreshes only its own controls.
            string[] keys = args.ChangedParameterUsageKeys;
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == PSetExtractChrom.KeyMSLevelFilter)
                {
                    SetMSLevelFilter(m_CurrentParamSet);
                    // The handler is detached while the selection is set in code. Otherwise the
                    // change would be written back into the set as if the user had made it.
                    m_ComboMSLevel.SelectedIndexChanged -= new EventHandler(OnComboEnumValueChange);
                    m_ComboMSLevel.SelectedItem = BaseUtilities.GetEnumString(m_CurrentParamSet.MSLevelFilter,
                                        DataValueType.String, StringType.UpperCase, StringCasing.AllCaps, true);
                    m_ComboMSLevel.SelectedIndexChanged += new EventHandler(OnComboEnumValueChange);
                }
                else if (keys[i] == PSetExtractChrom.KeyMSScanType)
                {
                    // This first sets a new combo box with scan types corresponding to the
                    // new MS Level
                    SetMSScanType(m_CurrentParamSet);
                    m_ComboScanType.SelectedIndexChanged -= new EventHandler(OnComboEnumValueChange);

                    // First gets scan types possible from the MS Level.
                    MSScanType[] choices = (m_CurrentParamSet[PSetExtractChrom.KeyMSScanType] as EnumParameter<MSScanType>).ValueChoices;
                    List<MSScanType> list = new List<MSScanType>(choices);
                    // If such a scan type is present in the current box, it is set as the current value,
                    if (list.Contains(m_CurrentParamSet.MSScanTypeFilter))
                    {
                        m_ComboScanType.SelectedItem = BaseUtilities.GetEnumString(m_CurrentParamSet.MSScanTypeFilter,
                                    DataValueType.String, StringType.Normal, StringCasing.FirstCapital, true);

                    }
                    // If the current combo box is equal to the stored value of the combo
                    // box from before the neutral loss was selected, the value is set as the current value
                    else if ((m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS) &&
                        (m_ComboScanType.Items.Contains(m_TempValues[2, 2])))
                    {
                        m_ComboScanType.SelectedItem = m_TempValues[2, 2];
                        // The combo index matches the choices index because SetMSScanType just
                        // rebuilt the list from these same choices, in order.
                        m_CurrentParamSet.MSScanTypeFilter = choices[m_ComboScanType.SelectedIndex];
                    }
                    else if ((m_CurrentParamSet.MSLevelFilter == MSLevel.MS) &&
                        (m_ComboScanType.Items.Contains(m_TempValues[1, 2])))
                    {
                        m_ComboScanType.SelectedItem = m_TempValues[1, 2];
                        m_CurrentParamSet.MSScanTypeFilter = choices[m_ComboScanType.SelectedIndex];
                    }
                    else
                    { 
                        // Finally, if it is not possible to select a past value, zero index is selected
                        m_ComboScanType.SelectedIndex = 0;
                        m_CurrentParamSet.MSScanTypeFilter = choices[m_ComboScanType.SelectedIndex];
                    }
                    // Setting temp values for combo box
                    if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                        m_TempValues[2, 2] = m_ComboScanType.Text;
                    else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                        m_TempValues[1, 2] = m_ComboScanType.Text;

                    m_ComboScanType.SelectedIndexChanged += new EventHandler(OnComboEnumValueChange);      
                }
                else if (keys[i] == PSetExtractChrom.KeyIonPolarity)
                {
                    SetIonPolarity(m_CurrentParamSet);
                    m_ComboIonPolarity.SelectedIndexChanged -= new EventHandler(OnComboEnumValueChange);

                    // Works the same way as the SetMSScanType section
                    IonPolarity[] choices = (m_CurrentParamSet[PSetExtractChrom.KeyIonPolarity] as EnumParameter<IonPolarity>).ValueChoices;
                    List<IonPolarity> list = new List<IonPolarity>(choices);

                    if (list.Contains(m_CurrentParamSet.IonPolarityFilter))
                    {
                        m_ComboIonPolarity.SelectedItem = BaseUtilities.GetEnumString(m_CurrentParamSet.IonPolarityFilter,
                                    DataValueType.String, StringType.Normal, StringCasing.FirstCapital, true);
                    }
                    else 
                    {
                        // With the current polarity no longer allowed, the first choice is both
                        // selected and written directly into the parameter.
                        m_ComboIonPolarity.SelectedIndex = 0;
                        (m_CurrentParamSet[PSetExtractChrom.KeyIonPolarity] as EnumParameter<IonPolarity>).Value = choices[0];                        
                    }
                    m_ComboIonPolarity.SelectedIndexChanged += new EventHandler(OnComboEnumValueChange);                   
                }
                else if (keys[i] == PSetExtractChrom.KeyMzOfInterestFilter)
                {
                    // The value of the combo box is determined by the scan type filter
                    if (m_CurrentParamSet.MSScanTypeFilter == MSScanType.FullSpectrum)
                    {
                        m_ComboMzOfInterest.Tag = PSetExtractChrom.KeyScanSegmentNumber;
                        m_LabelMZOfInterest.Text = m_CurrentParamSet[PSetExtractChrom.KeyScanSegmentNumber].DisplayName;
                        SetScanSegments(m_CurrentParamSet);
                    }
                    else
                    {
                        // Setting range according to scan number type choices
                        m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
                        IRange range;
                        if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                            range = CreateScanSegmentRange(m_TempValues[2, 1]);
                        else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                            range = CreateScanSegmentRange(m_TempValues[1, 1]);
                        else 
                            range = CreateScanSegmentRange(m_AnyStr);

                        UpdateScanSegments(range);

                        m_ComboMzOfInterest.Tag = PSetExtractChrom.KeyMzOfInterestFilter;
                        m_LabelMZOfInterest.Text = m_CurrentParamSet[PSetExtractChrom.KeyMzOfInterestFilter].DisplayName;
                        SetMzOfInterest(m_CurrentParamSet);

                        // Showing last mz of interest value
                        if (m_CurrentParamSet.MSLevelFilter == MSLevel.MSMS)
                            m_ComboMzOfInterest.Text = m_TempValues[2, 0];
                        else if (m_CurrentParamSet.MSLevelFilter == MSLevel.MS)
                            m_ComboMzOfInterest.Text = m_TempValues[1, 0];
                        else
                            m_ComboMzOfInterest.Text = GetMzOfInterestStr(m_CurrentParamSet.MzOfInterestFilter, false);
                        // If new scan type is all then it is reset to any (mz of interest filter should never be "All"), this occurs in
                        // a case of switching from a NLC or EIC to PIC or BPC (Scan Segment "All" should not become Mz of Interest "All")
                        if (m_ComboMzOfInterest.Text == m_AnyStr || m_ComboMzOfInterest.Text == m_AllStr)
                            m_ComboMzOfInterest.Text = m_AnyStr;

                        CancelEventArgs ce = new CancelEventArgs();
                        m_ComboMzOfInterest_Validating(m_ComboMzOfInterest, ce);
                    }
                    // Cycle sum visibility depends on the combo's final text, so it is refreshed
                    // last.
                    SetDoCycleSumOption(m_CurrentParamSet);
                }
                else if (keys[i] == PSetExtractChrom.KeyIncludeMassRange)
                {
                    // Gray out text for m/z value(s) if parameter is not applicable.
                    if (!m_CurrentParamSet[PSetExtractChrom.KeyIncludeMassRange].Applicable)
                    {
                        m_TextMassRange.Enabled = false;
                        ClearIcons(m_TextMassRange);
                    }
                    else
                    {
                        m_TextMassRange.Enabled = true;
                    }
                    m_LabelMassRange.Text = m_CurrentParamSet[PSetExtractChrom.KeyIncludeMassRange].DisplayName;
                }
                else if (keys[i] == PSetExtractChrom.KeySingleChromatogram)
                {
                    if (m_CurrentParamSet.ChromatogramType == ChromType.TotalIon)
                    {
                        m_CheckBoxMergeMasses.Visible = false;
                        ClearIcons(m_CheckBoxMergeMasses);

                        // Setting ExtractOneChromatogramPerScanSegment to false for TIC (if it is not set to ALL)
                        if (m_CurrentParamSet.MSScanTypeFilter != MSScanType.FullSpectrum ||
                           GetScanSegmentStr(m_CurrentParamSet.ScanSegmentNumber,
                           m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false) != m_AllStr)
                        {
                            m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
                        }
                    }
                    if (m_CurrentParamSet.ChromatogramType == ChromType.BasePeak)
                    {
                        m_CheckBoxMergeMasses.Visible = false;

                        // For a BPC mass range is empty.
                        m_TextMassRange.Text = m_PrevBPCMassRange;
                        CancelEventArgs ce = new CancelEventArgs();
                        m_TextMassRange_Validating(m_TextMassRange, ce);

                        // Setting ExtractOneChromatogramPerScanSegment to false for BPC (if it is not set to ALL)
                        if (m_CurrentParamSet.MSScanTypeFilter != MSScanType.FullSpectrum ||
                           GetScanSegmentStr(m_CurrentParamSet.ScanSegmentNumber,
                           m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false) != m_AllStr)
                        {
                            m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
                        }
                    }
                    if (m_CurrentParamSet.ChromatogramType == ChromType.ExtractedIon)
                    {
                        // Checking for change (to Single Chromatogram param)
                        m_CheckBoxMergeMasses.Checked = m_CurrentParamSet.SingleChromatogram;

                        m_CheckBoxMergeMasses.Visible = true;
                        m_CheckBoxMergeMasses.Enabled = true;

                        // Setting the mass range back to its state before a PIC was selected.
                        m_TextMassRange.Text = m_PrevEICMassRange;
                        CancelEventArgs ce = new CancelEventArgs();
                        m_TextMassRange_Validating(m_TextMassRange, ce);

                        // Setting ExtractOneChromatogramPerScanSegment to false for EIC (if it is not set to ALL)
                        if (m_CurrentParamSet.MSScanTypeFilter != MSScanType.FullSpectrum ||
                           GetScanSegmentStr(m_CurrentParamSet.ScanSegmentNumber,
                           m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false) != m_AllStr)
                        {
                            m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = false;
                        }
                    }
                    if (m_CurrentParamSet.ChromatogramType == ChromType.NeutralLoss)
                    {
                        // Checking for change (to Single Chromatogram param)
                        m_CheckBoxMergeMasses.Checked = m_CurrentParamSet.SingleChromatogram;

                        m_CheckBoxMergeMasses.Visible = true;
                        m_CheckBoxMergeMasses.Enabled = true;

                        m_TextMassRange.Text = m_PrevNLCMassRange;
                        CancelEventArgs ce = new CancelEventArgs();
                        m_TextMassRange_Validating(m_TextMassRange, ce);
                    }

                    // Setting mz value back to its original state
                    if (m_ComboMzOfInterest.Tag.ToString() == PSetExtractChrom.KeyMzOfInterestFilter)
                        m_ComboMzOfInterest.Text = GetMzOfInterestStr(m_CurrentParamSet.MzOfInterestFilter, false);
                    else if (m_ComboMzOfInterest.Tag.ToString() == PSetExtractChrom.KeyScanSegmentNumber)
                        m_ComboMzOfInterest.Text = GetScanSegmentStr(m_CurrentParamSet.ScanSegmentNumber,
                                                        m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false);
                }
                else if (keys[i] == PSetExtractChrom.KeyDoCycleSum)
                {
                    ShowHideControls();
                    SetDoCycleSumOption(m_CurrentParamSet);
                    // An MRM "All" transition always extracts per segment with cycle summing off,
                    // the same settings FillParamsFromTransStr applies for "All".
                    if ((m_CurrentParamSet.ChromatogramType == ChromType.MultipleReactionMode) &&
                        (m_ComboTransition.Text == m_AllStr))
                    {
                        
                        m_CurrentParamSet.ExtractOneChromatogramPerScanSegment = true;
                        m_CurrentParamSet.DoCycleSum = false;
                        m_ChkBoxDoCycleSum.Checked = false;
                    }
                }
                else if (keys[i] == PSetExtractChrom.KeyChromatogramType)
                {
                    // Cycle sum does not apply to these chromatogram types.
                    if ((m_CurrentParamSet.ChromatogramType == ChromType.Signal) ||
                        (m_CurrentParamSet.ChromatogramType == ChromType.ExtractedWavelength) ||
                        (m_CurrentParamSet.ChromatogramType == ChromType.TotalWavelength) ||
                        (m_CurrentParamSet.ChromatogramType == ChromType.InstrumentParameter))
                    {
                        // Cycle sum is marked not applicable for these types. It is not marked
                        // applicable again here.
                        m_CurrentParamSet[PSetExtractChrom.KeyDoCycleSum].Applicable = false;                        
                    }
                }
                else if (keys[i] == PSetExtractChrom.KeyChargeStateLimit)
                {
                    // The charge state controls follow the parameter's applicability.
                    if (m_CurrentParamSet[PSetExtractChrom.KeyChargeStateLimit].Applicable)
                    {
                        m_labelChargeStateLimit.Visible = true;
                        m_textChargeStateLimits.Visible = true;
                    }
                    else
                    {
                        m_labelChargeStateLimit.Visible = false;
                        m_textChargeStateLimits.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Method shows / hides controls depending on Chromatogram Type
        /// </summary>
        private void ShowHideControls()
        {
            // Checking for transition combo box visibility.
            if (m_CurrentParamSet.ChromatogramType == ChromType.MultipleReactionMode)
            {
                m_LabelMZOfInterest.Visible = false;
                m_ComboMzOfInterest.Visible = false;
                ClearIcons(m_ComboMzOfInterest);

                m_TextMassRange.Visible = false;
                ClearIcons(m_TextMassRange);
                m_CheckBoxMergeMasses.Visible = false;
                ClearIcons(m_CheckBoxMergeMasses);
                m_LabelMassRange.Visible = false;

                m_LabelTransition.Visible = true;
                m_ComboTransition.Visible = true;
                
                // Applying transition text back to Step A input control
                m_ComboTransition.Text = GetTransitionParameterStr(m_CurrentParamSet.MzOfInterestFilter,
                    m_CurrentParamSet.IncludeMassRanges, false, m_CurrentParamSet.ExtractOneChromatogramPerScanSegment);
                // 'All' is also returned when a first range is not center-based. Entering MRM in
                // that state therefore clears both collections, turns per-segment extraction on
                // and cycle summing off.
                if (m_ComboTransition.Text == m_AllStr)
                    FillParamsFromTransStr(m_AllStr);

            }
            // Showing all other inputs (this checks for displaying after a transition type is selected)
            else
            {
                m_LabelMZOfInterest.Visible = true;
                m_ComboMzOfInterest.Visible = true;

                m_TextMassRange.Visible = true;
                m_LabelMassRange.Visible = true;

                m_LabelTransition.Visible = false;
                m_ComboTransition.Visible = false;
            }           
        }

        /// <summary>
        /// This method processes changes for text boxes or combo boxes that involve the range
        /// collection class and updates the icons and tool tip information appropriately.
        /// </summary>
        /// <param name="currRangeColl">Current range collection.</param>
        /// <param name="oriRangeColl">Original range collection value.</param>
        /// <param name="control"></param>
        private void ProcessRangeCollForChange(RangeCollection currRangeColl, RangeCollection oriRangeColl, Control control)
        {
            // This function should not be called if the control is not active.
            if (control.Enabled)
            {
                // If both of the ranges are empty, the change icons (and tool tips) should be cleared
                if (UIControlUtilities.CheckForEmptyRanges(currRangeColl) == 
                    UIControlUtilities.CheckForEmptyRanges(oriRangeColl) &&
                    UIControlUtilities.CheckForEmptyRanges(currRangeColl))
                {
                    // If the parameters are the same then there should be no red asterisk.
                    m_ChangeProvider.SetError(control, "");
                    // Both collections empty counts as unchanged.
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_RangeFormatTooltip);
                }
                else if (!UIControlUtilities.AreMassRangesEqual(currRangeColl, oriRangeColl))
                {
                    // The original value is shown in extended precision. An empty original is
                    // shown as "Any" for the m/z combo and as "Empty" for the mass-range box.
                    string oldStr;

                    // Use the Mz of Interest specific formatting call if the control is the Mz of Interest combo box
                    if (control.Tag.ToString() == PSetExtractChrom.KeyMzOfInterestFilter)
                    {
                        oldStr = GetMzOfInterestStr(oriRangeColl, true);
                    }
                    else
                    {
                        oldStr = oriRangeColl.ExtendedValueString(0, false);
                        if (oldStr == "") oldStr = "Empty";
                    }

                    // If the parameters do not match the original parameters, the change icon appears
                    ClearIcons(control);
                    m_ChangeProvider.SetError(control, "This value has changed. The original value was " + oldStr);
                    UIControlUtilities.SetToolTip(m_ToolTip,  control, "This value has changed. The original value was " + oldStr);
                
                }
                // The user has returned the parameter to its original value which indicates that
                // the change icon and corresponding tool tip should be reset.
                else
                {
                    m_ChangeProvider.SetError(control, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_RangeFormatTooltip);
                }
            }
        }

        /// <summary>
        /// Gets Transition Parameter string from a given range collection.
        /// </summary>
        /// <param name="rangeColl1">Range Collection (Has PIC Value for EIC)</param>
        /// <param name="rangeColl2">Range Collection (Has Mass Range Value for EIC)</param>
        /// <param name="extended">Show extended precision.</param>
        /// <returns></returns>
        private string GetTransitionParameterStr(RangeCollection rangeColl1, 
            RangeCollection rangeColl2, bool extended, bool extractOneChromPerScanSeg)
        {
            string str = "";

            // If any of the mass ranges are empty, the transition must be equal to an "All" BPC
            if (rangeColl1.IsEmpty() || rangeColl2.IsEmpty())
            {
                str = m_AllStr;
            }
            else
            {
                bool success1 = false;
                bool success2 = false;

                double val1 = GetCenterValFromRangeColl(rangeColl1, out success1);
                double val2 = GetCenterValFromRangeColl(rangeColl2, out success2);

                // A transition text is produced only when both first ranges gave a center.
                if (success1 && success2 != false)
                {
                    str = CreateTransitionStr(val1, val2, extended);
                }
                else
                {
                    str = m_AllStr;
                }
            }
            return str;
        }

        /// <summary>
        /// This method processes if a UI Change has occured if a scan segment change has occured.
        /// </summary>
        private void ProcessScanSegmentChange()
        {
            if (m_ComboMzOfInterest.Enabled)
            {
                string oldStr = GetScanSegmentStr(m_OriginalParamSet.ScanSegmentNumber,
                    m_OriginalParamSet.ExtractOneChromatogramPerScanSegment, false);
                string str = GetScanSegmentStr(m_CurrentParamSet.ScanSegmentNumber,
                    m_CurrentParamSet.ExtractOneChromatogramPerScanSegment, false);
                // The values are compared in normal precision, so differences smaller than the
                // display precision mark no change. The original value is shown in extended
                // precision.
                if (oldStr != str)
                {
                    string oldStrExt = GetScanSegmentStr(m_OriginalParamSet.ScanSegmentNumber,
                        m_OriginalParamSet.ExtractOneChromatogramPerScanSegment, true);
                    UIControlUtilities.ClearIcons(m_ComboMzOfInterest, m_ErrorProvider,
                        m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(m_ComboMzOfInterest, "This value has changed. The original value was " + oldStrExt);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, "This value has changed. The original value was " + oldStrExt);
                }
                else
                {
                    m_ChangeProvider.SetError(m_ComboMzOfInterest, "");
                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, "");
                }
            }
            else
            {
                ClearIcons(m_ComboMzOfInterest);
            }
        }

        /// <summary>
        /// Method checks the consistency of the data currently being displayed in the UI against
        /// its own original parameter set, in the case where no parameter sets are changed, no icons appear
        /// in the case where a parameter set is changed, an icon will appear indicating it was changed
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // If the developer has opted to not show error provider icons then the change routine will not be called.
                if (m_ShowErrorProviderIcons)
                {
                    // The range tooltips are reset to the format hint first. An unchanged field
                    // then shows the hint, and a changed field has it replaced below.
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextMassRange, m_RangeFormatTooltip);
                    ProcessRangeCollForChange(m_CurrentParamSet.IncludeMassRanges, m_OriginalParamSet.IncludeMassRanges, m_TextMassRange);

                    UIControlUtilities.SetToolTip(m_ToolTip, m_ComboMzOfInterest, m_RangeFormatTooltip);

                    // Checking to see if the combo box is being used by Mz of Interest or Scan Segment.
                    if (m_ComboMzOfInterest.Tag.ToString() ==
                        PSetExtractChrom.KeyMzOfInterestFilter)
                    {
                        ProcessRangeCollForChange(m_CurrentParamSet.MzOfInterestFilter, m_OriginalParamSet.MzOfInterestFilter, m_ComboMzOfInterest);
                    }
                    else if (m_ComboMzOfInterest.Tag.ToString() ==
                        PSetExtractChrom.KeyScanSegmentNumber)
                    {
                        ProcessScanSegmentChange();
                    }

                    string oldStr = BaseUtilities.GetEnumString(m_OriginalParamSet.MSScanTypeFilter,
                                        DataValueType.String, StringType.Normal, StringCasing.FirstCapital, true);
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_ComboScanType, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, 
                        oldStr, m_ToolTip);

                    oldStr = BaseUtilities.GetEnumString(m_OriginalParamSet.IonPolarityFilter, DataValueType.String, 
                        StringType.Normal, StringCasing.FirstCapital, true);
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, 
                        m_ComboIonPolarity, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                        oldStr, m_ToolTip);

                    oldStr = (BaseUtilities.GetEnumString(m_OriginalParamSet.MSLevelFilter,
                        DataValueType.String, StringType.UpperCase, StringCasing.AllCaps, true));
                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, 
                        m_ComboMSLevel, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, 
                        oldStr, m_ToolTip);

                    // The merge box is compared only while it is enabled.
                    if (m_CheckBoxMergeMasses.Enabled)
                    {
                        if (m_OriginalParamSet.SingleChromatogram)
                            oldStr = "Checked";
                        else
                            oldStr = "Unchecked";
                        
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                            m_CheckBoxMergeMasses, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                            oldStr, m_ToolTip);
                    }

                    if (m_OriginalParamSet.DoCycleSum)
                        oldStr = "Checked";
                    else
                        oldStr = "Unchecked";

                    UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                        m_ChkBoxDoCycleSum, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                        oldStr, m_ToolTip);

                    string oldTransitionStr = GetTransitionParameterStr(m_OriginalParamSet.MzOfInterestFilter,
                        m_OriginalParamSet.IncludeMassRanges, false, m_OriginalParamSet.ExtractOneChromatogramPerScanSegment);
                    string transitionStr = GetTransitionParameterStr(m_CurrentParamSet.MzOfInterestFilter,
                        m_CurrentParamSet.IncludeMassRanges, false, m_CurrentParamSet.ExtractOneChromatogramPerScanSegment);
                    
                    // Transitions are compared by their normal-precision text. An original that
                    // cannot be shown as a transition counts as "All".
                    if (oldTransitionStr != transitionStr)
                    {
                        string oldStrExt = GetTransitionParameterStr(m_OriginalParamSet.MzOfInterestFilter,
                            m_OriginalParamSet.IncludeMassRanges, true, m_OriginalParamSet.ExtractOneChromatogramPerScanSegment);
                        UIControlUtilities.ClearIcons(m_ComboTransition, m_ErrorProvider,
                            m_ChangeProvider, m_WarningProvider, m_ToolTip);
                        m_ChangeProvider.SetError(m_ComboTransition, "This value has changed. The original value was " + oldStrExt);
                        UIControlUtilities.SetToolTip(m_ToolTip, m_ComboTransition, "This value has changed. The original value was " + oldStrExt);
                    }
                    else
                    {
                        m_ChangeProvider.SetError(m_ComboTransition, "");
                        UIControlUtilities.SetToolTip(m_ToolTip, m_ComboTransition, "");
                    }
                    
                    // Performing check for Neutral Loss Charge States only if it is visible (for NLCs).
                    if (m_textChargeStateLimits.Visible)
                    {
                        // The charge states are compared only while their box is visible, which is
                        // for neutral loss.
                        string origString = GetChargeStateLimitString(m_OriginalParamSet.ChargeStateLimits, true);
                        UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, 
                            m_textChargeStateLimits, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, 
                            origString, m_ToolTip);
                    }
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }        

        /// <summary>
        /// Method checks for validity of current parameter set, if invalid then it sets the error provider symbol for the control.
        /// </summary>
        /// <param name="key">Parameter key.</param>
        /// <param name="control">Control.</param>
        private void CheckValidation(string key, Control control)
        {
            if (!(m_CurrentParamSet[key].IsValid))
            {
                // m_ErrorInfo ends up holding the message of the last invalid parameter in the
                // order checked in ValidateCurrentParameterSet, where charge state comes last.
                m_ErrorInfo = m_CurrentParamSet[key].ValidationMessage;
                ClearIcons(control);
                if (m_ShowErrorProviderIcons)
                {
                    m_ErrorProvider.SetError(control, m_ErrorInfo);
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_ErrorInfo);
                }
            }
        }

        /// <summary>
        /// Method checks whether the current parameter set is valid, if it is not then the icons are set appropriately
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            try
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                    
                if (m_CurrentParamSet.Validate())
                {
                    ResetErrorState();
                }
                //If it does not validate, the parameters will each have to be checked individually to figure out which is not valid
                else
                {
                    //Single Mass Expansion Mode is ommitted because it is always valid.

                    //Compound name is ommited because it is always valid.
                    CheckValidation(PSetExtractChrom.KeyMSScanType, m_ComboScanType);
                    // These checks run only when the whole set fails to validate. Each invalid
                    // parameter marks its own control.
                    CheckValidation(PSetExtractChrom.KeyMSLevelFilter, m_ComboMSLevel);
                    CheckValidation(PSetExtractChrom.KeyIonPolarity, m_ComboIonPolarity);
                    CheckValidation(PSetExtractChrom.KeySingleChromatogram, m_CheckBoxMergeMasses);
                    CheckValidation(PSetExtractChrom.KeyIncludeMassRange, m_TextMassRange);
                    // The m/z combo is checked against whichever key its Tag holds at the moment.
                    if (m_ComboMzOfInterest.Tag.ToString() == PSetExtractChrom.KeyMzOfInterestFilter)
                    {
                        CheckValidation(PSetExtractChrom.KeyMzOfInterestFilter, m_ComboMzOfInterest);
                    }
                    else if (m_ComboMzOfInterest.Tag.ToString() == PSetExtractChrom.KeyScanSegmentNumber)
                    {
                        CheckValidation(PSetExtractChrom.KeyScanSegmentNumber, m_ComboMzOfInterest);
                    }
                    
                    CheckValidation(PSetExtractChrom.KeyDoCycleSum, m_ChkBoxDoCycleSum);

                    CheckValidation(PSetExtractChrom.KeyChargeStateLimit, m_textChargeStateLimits);
                }
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Method resets error icons.
        /// </summary>
        private void ResetErrorState()
        {
            // If the developer has opted to not show error provider icons then the reset routine will not be called.
            if (m_ShowErrorProviderIcons)
            {
                m_ErrorProvider.SetError(m_TextMassRange, "");
                m_ErrorProvider.SetError(m_ComboScanType, "");
                m_ErrorProvider.SetError(m_ComboMzOfInterest, "");
                m_ErrorProvider.SetError(m_CheckBoxMergeMasses, "");
                m_ErrorProvider.SetError(m_ComboMSLevel, "");
                m_ErrorProvider.SetError(m_ComboIonPolarity, "");
                m_ErrorProvider.SetError(m_ChkBoxDoCycleSum, "");
            }
        }

        /// <summary>
        /// Clears then resets the icons including warning, error, change and tool tip information.
        /// </summary>
        private void ClearIcons(Control control)
        {
            if (m_ShowErrorProviderIcons)
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider,
                    m_WarningProvider, m_ToolTip);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Clears icons if mouse moves over icon and then mouse moves away.
        /// </summary>
        /// <param name="sender">Timer</param>
        /// <param name="e">EventArgs</param>
        private void m_Timer_Tick(object sender, System.EventArgs e)
        {
            // If the developer has opted to not show error provider icons then the timer will not be called.
            if (m_ShowErrorProviderIcons)
            {
                // The timer is used as a one-shot. Each rejection starts it, and the validators
                // read m_Timer.Enabled to tell whether a warning was just raised. While it runs,
                // validating unchanged text cancels to keep focus rather than clearing the
                // warning. After the first tick it stays stopped until the next rejection. With
                // icons hidden, the validators never start it.
                m_Timer.Stop();
                m_Timer.Enabled = false;
            }
        }

        /// <summary>
        /// Throws partial data change event in cases of user key input.
        /// </summary>
        /// <param name="sender">TextBox or ComboBox.</param>
        /// <param name="e">KeyPressEventArgs.</param>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            // After an error or warning, every key press clears the icons and raises the event
            // again. Otherwise only the first key press after the sets were assigned raises it.
            Control control = sender as Control;

            // Clearing Icons for any key press.
            if (m_ErrorProvider.GetError(control) != "" ||
                m_WarningProvider.GetError(control) != "")
            {
                ClearIcons(control);
                // Resetting the tooltip for cases where there was previously errors on the
                // range or scan format control.
                if (control.Tag as string == PSetExtractChrom.KeyIncludeMassRange ||
                    control.Tag as string == PSetExtractChrom.KeyMzOfInterestFilter)
                {
                    UIControlUtilities.SetToolTip(m_ToolTip, control, m_RangeFormatTooltip);
                }

                // Throwing events to client application to signal change even if it is not valid.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            }
            else if (m_EventRaised == false)
            {
                // Throwing events to client application to signal change even if it is not valid.
                EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
                m_EventRaised = true;
            }
        }

        #endregion

        /// <summary>
        /// Gets a ChargeState string from a given ChargeState range
        /// </summary>
        /// <param name="chargeStatelimit">Charge State Limit</param>
        /// <param name="extended">true if Extended</param>
        /// <returns>string</returns>
        private string GetChargeStateLimitString(IRange chargeStatelimit, bool extended)
        {
            string rangeStr;
            if (chargeStatelimit.IsEmpty() == true)
                rangeStr = "";
            else
            {
                int unused;
                // A non-empty limit must be a MinMaxRange. CreateChargeStateRange always builds
                // one.
                MinMaxRange mmRange = chargeStatelimit as MinMaxRange;
                if (extended)
                    rangeStr = mmRange.ExtendedValueString(false, out unused);
                else
                    rangeStr = mmRange.ValueString(false, out unused);
            }
            return rangeStr;
        }

        /// <summary>
        /// Creates a charge state limit ranges based on user inputs
        /// </summary>
        /// <param name="userstring"></param>
        /// <returns></returns>
        private IRange CreateChargeStateRange(string userstring)
        {
            IRange parsedRange;
            // An empty entry becomes an empty range with the current units.
            // m_textChargeStateLimits_Validating rejects it and puts the old range back, even when
            // icons are hidden, so the charge states are never left empty.
            if (userstring == "")
            {
                parsedRange = new MinMaxRange();
                parsedRange.DataUnit = m_CurrentParamSet.ChargeStateLimits.DataUnit;
                parsedRange.DataValueType = m_CurrentParamSet.ChargeStateLimits.DataValueType;
                parsedRange.PrecisionType = m_CurrentParamSet.ChargeStateLimits.PrecisionType;
                parsedRange.PrecisionDigits = m_CurrentParamSet.ChargeStateLimits.PrecisionDigits;

                return parsedRange;
            }
            else
            {
                parsedRange = null;

                // Values can be in the form of: "-x-y", "-x", "-x-y"
                // If any hyphens are not present, string is taken as a single value.
                // Below array will contain the following depending on origional form:
                // 1:["", "x", "y"], 2:["", "x"], 3:["", "x", "-", "y"]
                string[] values = (userstring.Split(new char[] { '-' }, 4, StringSplitOptions.None));

                if (values.Length == 1)
                {
                    double val = Convert.ToDouble(values[0]);
                    parsedRange = new MinMaxRange(val, val);
                }
                else if (values.Length == 2)
                {
                    if (values[0] == "")
                    {
                        double val = Convert.ToDouble(values[1]);
                        parsedRange = new MinMaxRange(-val, -val);
                    }
                    else
                    {
                        double val1 = Convert.ToDouble(values[0]);
                        double val2 = Convert.ToDouble(values[1]);
                        parsedRange = new MinMaxRange(val1, val2);
                    }
                }
                else if (values.Length == 3)
                {
                    if (values[0] == "")
                    {
                        double val1 = Convert.ToDouble(values[1]);
                        double val2 = Convert.ToDouble(values[2]);
                        parsedRange = new MinMaxRange(-val1, val2);
                    }
                    else
                    {
                        double val1 = Convert.ToDouble(values[0]);
                        if (values[1] == "")
                        {
                            double val2 = Convert.ToDouble(values[2]);
                            parsedRange = new MinMaxRange(val1, -val2);
                        }
                        else
                        {
                            throw new FormatException();
                        }
                    }
                }
                else if (values.Length == 4)
                {
                    if ((values[0] == "") && (values[2] == ""))
                    {
                        double val1 = Convert.ToDouble(values[1]);
                        double val2 = Convert.ToDouble(values[3]);
                        parsedRange = new MinMaxRange(-val1, -val2);
                    }
                    else
                    {
                        throw new FormatException();
                    }
                }

                // Every piece count from 1 to 4 either assigns parsedRange or throws, so it is
                // never null here. Units, value type and precision are copied from the current
                // limits so the new range is formatted and compared like the old one.
                parsedRange.DataUnit = m_CurrentParamSet.ChargeStateLimits.DataUnit;
                parsedRange.DataValueType = m_CurrentParamSet.ChargeStateLimits.DataValueType;
                parsedRange.PrecisionType = m_CurrentParamSet.ChargeStateLimits.PrecisionType;
                parsedRange.PrecisionDigits = m_CurrentParamSet.ChargeStateLimits.PrecisionDigits;

                return parsedRange;
            }
        }

        /// <summary>
        /// This private method checks the user input from the mass range textbox and determines 
        /// if single hyphens, commas, or number based characters are used
        /// </summary>
        /// <param name="userString"></param>
        /// <returns></returns>
        private bool ValidateMassRangeFormat(string userString)
        {
            // An empty input yields no ranges and passes. Each parsed entry must come back as a
            // CenterWidthRange of width 0 for the input to pass; any other range type fails. Parse
            // errors from CreateRangeCollection are not caught here, so they reach the caller's
            // FormatException or SystemException handler.
            bool success = true;
            // Converting string to range collection to check all values are center width (so to avoid 
            // using weird hyphens)
            RangeCollection rangeColl = UIControlUtilities.CreateRangeCollection(userString,
                0, 0, 0, SingleMzExpansionMode.SymmetricMz);
            for (int i = 0; i < rangeColl.Count; i++)
            {
                CenterWidthRange range = rangeColl[i] as CenterWidthRange;
                if ((range != null))
                {
                    if (range.Width == 0)
                        continue;
                    else
                    {
                        success = false;
                        break;
                    }
                }
                else
                {
                    success = false;
                    break;
                }
            }
            return success;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here. The rest is left to the base class.
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_LabelMSLevel = new System.Windows.Forms.Label();
            this.m_LabelIonPolarity = new System.Windows.Forms.Label();
            this.m_LabelMassRange = new System.Windows.Forms.Label();
            this.m_TextMassRange = new System.Windows.Forms.TextBox();
            this.m_CheckBoxMergeMasses = new System.Windows.Forms.CheckBox();
            this.m_ComboMSLevel = new System.Windows.Forms.ComboBox();
            this.m_ComboIonPolarity = new System.Windows.Forms.ComboBox();
            this.m_ComboScanType = new System.Windows.Forms.ComboBox();
            this.m_LabelScanType = new System.Windows.Forms.Label();
            this.m_ComboMzOfInterest = new System.Windows.Forms.ComboBox();
            this.m_LabelMZOfInterest = new System.Windows.Forms.Label();
            this.m_ChkBoxDoCycleSum = new System.Windows.Forms.CheckBox();
            this.m_LabelTransition = new System.Windows.Forms.Label();
            this.m_ComboTransition = new System.Windows.Forms.ComboBox();
            this.m_labelChargeStateLimit = new System.Windows.Forms.Label();
            this.m_textChargeStateLimits = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LabelMSLevel
            // 
            this.m_LabelMSLevel.AutoSize = true;
            this.m_LabelMSLevel.Location = new System.Drawing.Point(-2, 9);
            this.m_LabelMSLevel.Name = "m_LabelMSLevel";
            this.m_LabelMSLevel.Size = new System.Drawing.Size(51, 13);
            this.m_LabelMSLevel.TabIndex = 11;
            this.m_LabelMSLevel.Text = "MS level:";
            // 
            // m_LabelIonPolarity
            // 
            this.m_LabelIonPolarity.AutoSize = true;
            this.m_LabelIonPolarity.Location = new System.Drawing.Point(-2, 37);
            this.m_LabelIonPolarity.Name = "m_LabelIonPolarity";
            this.m_LabelIonPolarity.Size = new System.Drawing.Size(44, 13);
            this.m_LabelIonPolarity.TabIndex = 15;
            this.m_LabelIonPolarity.Text = "Polarity:";
            // 
            // m_LabelMassRange
            // 
            this.m_LabelMassRange.AutoSize = true;
            this.m_LabelMassRange.Location = new System.Drawing.Point(-2, 66);
            this.m_LabelMassRange.Name = "m_LabelMassRange";
            this.m_LabelMassRange.Size = new System.Drawing.Size(68, 13);
            this.m_LabelMassRange.TabIndex = 16;
            this.m_LabelMassRange.Text = "m/z value(s):";
            // 
            // m_TextMassRange
            // 
            this.m_TextMassRange.Location = new System.Drawing.Point(90, 63);
            this.m_TextMassRange.Name = "m_TextMassRange";
            this.m_TextMassRange.Size = new System.Drawing.Size(267, 20);
            this.m_TextMassRange.TabIndex = 4;
            // 
            // m_CheckBoxMergeMasses
            // 
            this.m_CheckBoxMergeMasses.AutoSize = true;
            this.m_CheckBoxMergeMasses.Location = new System.Drawing.Point(1, 114);
            this.m_CheckBoxMergeMasses.Name = "m_CheckBoxMergeMasses";
            this.m_CheckBoxMergeMasses.Size = new System.Drawing.Size(243, 17);
            this.m_CheckBoxMergeMasses.TabIndex = 6;
            this.m_CheckBoxMergeMasses.Text = "Merge multiple masses into one chromatogram";
            // 
            // m_ComboMSLevel
            // 
            this.m_ComboMSLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboMSLevel.FormattingEnabled = true;
            this.m_ComboMSLevel.Location = new System.Drawing.Point(54, 6);
            this.m_ComboMSLevel.Name = "m_ComboMSLevel";
            this.m_ComboMSLevel.Size = new System.Drawing.Size(70, 21);
            this.m_ComboMSLevel.TabIndex = 0;
            // 
            // m_ComboIonPolarity
            // 
            this.m_ComboIonPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboIonPolarity.FormattingEnabled = true;
            this.m_ComboIonPolarity.Location = new System.Drawing.Point(54, 34);
            this.m_ComboIonPolarity.Name = "m_ComboIonPolarity";
            this.m_ComboIonPolarity.Size = new System.Drawing.Size(70, 21);
            this.m_ComboIonPolarity.TabIndex = 2;
            // 
            // m_ComboScanType
            // 
            this.m_ComboScanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboScanType.FormattingEnabled = true;
            this.m_ComboScanType.Location = new System.Drawing.Point(185, 6);
            this.m_ComboScanType.Name = "m_ComboScanType";
            this.m_ComboScanType.Size = new System.Drawing.Size(172, 21);
            this.m_ComboScanType.TabIndex = 1;
            // 
            // m_LabelScanType
            // 
            this.m_LabelScanType.AutoSize = true;
            this.m_LabelScanType.Location = new System.Drawing.Point(136, 9);
            this.m_LabelScanType.Name = "m_LabelScanType";
            this.m_LabelScanType.Size = new System.Drawing.Size(40, 13);
            this.m_LabelScanType.TabIndex = 24;
            this.m_LabelScanType.Text = "Scans:";
            // 
            // m_ComboMzOfInterest
            // 
            this.m_ComboMzOfInterest.FormattingEnabled = true;
            this.m_ComboMzOfInterest.Location = new System.Drawing.Point(242, 34);
            this.m_ComboMzOfInterest.Name = "m_ComboMzOfInterest";
            this.m_ComboMzOfInterest.Size = new System.Drawing.Size(115, 21);
            this.m_ComboMzOfInterest.TabIndex = 3;
            // 
            // m_LabelMZOfInterest
            // 
            this.m_LabelMZOfInterest.AutoSize = true;
            this.m_LabelMZOfInterest.Location = new System.Drawing.Point(136, 37);
            this.m_LabelMZOfInterest.Name = "m_LabelMZOfInterest";
            this.m_LabelMZOfInterest.Size = new System.Drawing.Size(93, 13);
            this.m_LabelMZOfInterest.TabIndex = 26;
            this.m_LabelMZOfInterest.Text = "Precursor ion m/z:";
            // 
            // m_ChkBoxDoCycleSum
            // 
            this.m_ChkBoxDoCycleSum.AutoSize = true;
            this.m_ChkBoxDoCycleSum.Location = new System.Drawing.Point(1, 92);
            this.m_ChkBoxDoCycleSum.Name = "m_ChkBoxDoCycleSum";
            this.m_ChkBoxDoCycleSum.Size = new System.Drawing.Size(90, 17);
            this.m_ChkBoxDoCycleSum.TabIndex = 5;
            this.m_ChkBoxDoCycleSum.Text = "Do cycle sum";
            this.m_ChkBoxDoCycleSum.UseVisualStyleBackColor = true;
            this.m_ChkBoxDoCycleSum.Visible = false;
            // 
            // m_LabelTransition
            // 
            this.m_LabelTransition.AutoSize = true;
            this.m_LabelTransition.Location = new System.Drawing.Point(150, 37);
            this.m_LabelTransition.Name = "m_LabelTransition";
            this.m_LabelTransition.Size = new System.Drawing.Size(56, 13);
            this.m_LabelTransition.TabIndex = 28;
            this.m_LabelTransition.Text = "Transition:";
            this.m_LabelTransition.Visible = false;
            // 
            // m_ComboTransition
            // 
            this.m_ComboTransition.FormattingEnabled = true;
            this.m_ComboTransition.Location = new System.Drawing.Point(217, 34);
            this.m_ComboTransition.Name = "m_ComboTransition";
            this.m_ComboTransition.Size = new System.Drawing.Size(137, 21);
            this.m_ComboTransition.TabIndex = 29;
            this.m_ComboTransition.Visible = false;
            // 
            // m_labelChargeStateLimit
            // 
            this.m_labelChargeStateLimit.AutoSize = true;
            this.m_labelChargeStateLimit.Location = new System.Drawing.Point(-2, 138);
            this.m_labelChargeStateLimit.Name = "m_labelChargeStateLimit";
            this.m_labelChargeStateLimit.Size = new System.Drawing.Size(132, 13);
            this.m_labelChargeStateLimit.TabIndex = 30;
            this.m_labelChargeStateLimit.Text = "Neutral loss charge states:";
            // 
            // m_textChargeStateLimits
            // 
            this.m_textChargeStateLimits.Location = new System.Drawing.Point(165, 135);
            this.m_textChargeStateLimits.Name = "m_textChargeStateLimits";
            this.m_textChargeStateLimits.Size = new System.Drawing.Size(64, 20);
            this.m_textChargeStateLimits.TabIndex = 7;
            // 
            // MSChromControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_ComboScanType);
            this.Controls.Add(this.m_LabelScanType);
            this.Controls.Add(this.m_ComboIonPolarity);
            this.Controls.Add(this.m_ComboMSLevel);
            this.Controls.Add(this.m_CheckBoxMergeMasses);
            this.Controls.Add(this.m_LabelMassRange);
            this.Controls.Add(this.m_TextMassRange);
            this.Controls.Add(this.m_LabelIonPolarity);
            this.Controls.Add(this.m_LabelMSLevel);
            this.Controls.Add(this.m_ComboMzOfInterest);
            this.Controls.Add(this.m_ChkBoxDoCycleSum);
            this.Controls.Add(this.m_LabelMZOfInterest);
            this.Controls.Add(this.m_LabelTransition);
            this.Controls.Add(this.m_ComboTransition);
            this.Controls.Add(this.m_textChargeStateLimits);
            this.Controls.Add(this.m_labelChargeStateLimit);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "MSChromControl";
            this.Size = new System.Drawing.Size(375, 157);
            this.Controls.SetChildIndex(this.m_labelChargeStateLimit, 0);
            this.Controls.SetChildIndex(this.m_textChargeStateLimits, 0);
            this.Controls.SetChildIndex(this.m_ComboTransition, 0);
            this.Controls.SetChildIndex(this.m_LabelTransition, 0);
            this.Controls.SetChildIndex(this.m_LabelMZOfInterest, 0);
            this.Controls.SetChildIndex(this.m_ChkBoxDoCycleSum, 0);
            this.Controls.SetChildIndex(this.m_ComboMzOfInterest, 0);
            this.Controls.SetChildIndex(this.m_LabelMSLevel, 0);
            this.Controls.SetChildIndex(this.m_LabelIonPolarity, 0);
            this.Controls.SetChildIndex(this.m_TextMassRange, 0);
            this.Controls.SetChildIndex(this.m_LabelMassRange, 0);
            this.Controls.SetChildIndex(this.m_CheckBoxMergeMasses, 0);
            this.Controls.SetChildIndex(this.m_ComboMSLevel, 0);
            this.Controls.SetChildIndex(this.m_ComboIonPolarity, 0);
            this.Controls.SetChildIndex(this.m_LabelScanType, 0);
            this.Controls.SetChildIndex(this.m_ComboScanType, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Event delegate methods.

        /// <summary>
        /// Event handler for partial data change event for current UI control.  This is an UI event signaling a change
		/// in the current input parameter.  Client applications typically subscribe to this event to be informed of these
		/// changes.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion
	}
}
