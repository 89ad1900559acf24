/*
 * Binds a group of four radio buttons to the ExtractionMode value of a PSetStoredDataOptions
 * parameter set and shows changes and validation results as icons. The host passes in an original
 * and a current set through the ParameterSets property. Its setter labels the buttons, checks the
 * one matching the current mode, marks any change against the original and validates. Clicking a
 * button writes the matching DesiredMSStorageType back into the current set, then repeats the
 * change check and validation. Default and Reset rerun the same display steps after the parameter
 * sets are restored, clearing error icons first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    //Do not change the ordering of the members in these lists.
    public partial class StoredDataControl : BaseUIParamControl, IParamControl
    {
        #region Member Variables
        /// <summary>
        /// Trace.WriteLineIf calls below write only when this switch is at Info level or above. The
        /// switch is looked up by the name StoredDataControl in the application's diagnostics
        /// configuration.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("StoredDataControl",
                                                "StoredDataControl debugging");

        /// <summary>
        /// The unedited set, used only as the reference for change icons. CheckForChangesAndSetIcon
        /// reads its ExtractionMode without a null check, so it expects this set to have been
        /// assigned through the ParameterSets setter first.
        /// </summary>
        private PSetStoredDataOptions m_OriginalParamSet = null;
        /// <summary>
        /// The set being edited: button clicks write into it and validation runs against it. While
        /// it is null, clicks leave the model untouched.
        /// </summary>
        private PSetStoredDataOptions m_CurrentParamSet = null;

        private bool m_ShowErrorProviderIcons = true;

        /// <summary>
        /// Holds a single key, KeyExtractionMode, while m_ListOfControls holds all four buttons
        /// that edit it. Both lists are passed together to SetErrorAndWarningProviderForControls
        /// when the current set validates.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        private List<Control> m_ListOfControls = new List<Control>();

        #endregion


        #region Constructor
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public StoredDataControl()
        {
            // Must run first, because every later step here touches the radio buttons and group
            // box that it creates.
            InitializeComponent(); //This function is in the Designer.cs file

            // Tags each button with KeyExtractionMode and fills the key and control lists; the
            // next call then attaches the click and mouse-down handlers.
            AssociateControlsWithParameters();

            EnableEventHandlers();

            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // A single slot, filled by the ParameterSets setter with the one original/current pair
            // this control edits.
            m_PSets = new PSetReferences[1];
        }

        #endregion

        #region Event Handling

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion


        #region Implementation of IParamControl

        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The UI is refreshed only when SetParameterSetsToDefault returns true. Error icons
            // are cleared before revalidating so that icons from the old values do not linger, and
            // validation then sets icons for the new values.
            if (SetParameterSetsToDefault())
            {
                // Populate UI controls using parameters.
                PopulateUIControl(m_CurrentParamSet);

                CheckForChangesAndSetIcon();

                ResetErrorState();

                ValidateCurrentParameterSet();
            }
        }

        string IParamControl.ErrorMessage
        {
            get { return this.m_ErrorInfo; }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same refresh order as Default, run only when ResetUIControl returns true.
            if (ResetUIControl())
            {
                // Populate UI controls using parameters.
                PopulateUIControl(m_CurrentParamSet);

                CheckForChangesAndSetIcon();

                ResetErrorState();

                ValidateCurrentParameterSet();
            }
        }

        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                // This control exposes its sets only through ParameterSets; both single-set
                // properties throw NotSupportedException on get and on set.
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }



        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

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
                    PSetStoredDataOptions originalPSet = null;
                    PSetStoredDataOptions currentPSet = null;
                    // Takes the first entry whose original and current sets are both
                    // PSetStoredDataOptions and stops there. Later entries are ignored, and a null
                    // array, or one with no such pair, leaves the control unchanged.
                    foreach (PSetReferences psets in value)
                    {
                        originalPSet = psets.OriginalPSet as PSetStoredDataOptions;
                        if (originalPSet != null)
                        {
                            currentPSet = psets.CurrentPSet as PSetStoredDataOptions;
                            if (currentPSet != null)
                            {
                                m_OriginalParamSet = originalPSet;
                                m_CurrentParamSet = currentPSet;

                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Labels are set only here, so until a set is assigned the buttons
                                // show their designer placeholder texts. The steps run in order:
                                // label, check the matching button, compare with the original,
                                // validate. ResetErrorState is not called on this path.
                                DisplayLabels();

                                // Populate UI controls using parameters.
                                PopulateUIControl(m_CurrentParamSet);

                                CheckForChangesAndSetIcon();

                                ValidateCurrentParameterSet();

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The flag defaults to true and is only stored and returned here.
        /// </summary>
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


        #endregion


        #region Set up event handlers for the controls.
        /// <summary>
        /// Sets up the association between various controls and the keys associated with them.
        /// This helps in the display of errors and warnings when validation fails.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // All four buttons share one key because together they edit a single parameter,
            // ExtractionMode; the tag ties each button back to that key.
            m_RdPeakElseProfile.Tag = PSetStoredDataOptions.KeyExtractionMode;
            m_RdProfileElsePeak.Tag = PSetStoredDataOptions.KeyExtractionMode;
            m_RdPeak.Tag = PSetStoredDataOptions.KeyExtractionMode;
            m_RdProfile.Tag = PSetStoredDataOptions.KeyExtractionMode;

            m_ListOfKeys.Add(PSetStoredDataOptions.KeyExtractionMode);

            // Added top to bottom, matching their positions and tab indices in the group box.
            m_ListOfControls.Add(m_RdPeakElseProfile);
            m_ListOfControls.Add(m_RdProfileElsePeak);
            m_ListOfControls.Add(m_RdPeak);
            m_ListOfControls.Add(m_RdProfile);
        }


        /// <summary>
        /// Enables the event handlers of this control and other controls
        /// that this control interacts with.
        /// </summary>
        private void EnableEventHandlers()
        {
            m_RdPeakElseProfile.Click += new EventHandler(OnRadioButtonClick);
            m_RdProfileElsePeak.Click += new EventHandler(OnRadioButtonClick);
            m_RdPeak.Click += new EventHandler(OnRadioButtonClick);
            m_RdProfile.Click += new EventHandler(OnRadioButtonClick);
            // The group box does not raise Click, so a mouse-down on it is forwarded to this
            // control instead.
            groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Disables the event handlers of this control and other controls
        /// that this control interacts with.
        /// </summary>
        private void DisableEventHandlers()
        {
            // Removing a freshly created delegate works because delegates to the same method on
            // the same instance compare equal. This therefore detaches exactly what
            // EnableEventHandlers attached.
            m_RdPeakElseProfile.Click -= new EventHandler(OnRadioButtonClick);
            m_RdProfileElsePeak.Click -= new EventHandler(OnRadioButtonClick);
            m_RdPeak.Click -= new EventHandler(OnRadioButtonClick);
            m_RdProfile.Click -= new EventHandler(OnRadioButtonClick);
            groupBox1.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        #endregion


        #region Methods for communication between UI control and Parameter set

        /// <summary>
        /// Displays labels on the UI control.
        /// </summary>
        private void DisplayLabels()
        {
            // Get the radio button text values from BaseUtilities.

            m_RdPeakElseProfile.Text = BaseUtilities.GetEnumString(DesiredMSStorageType.Peak, true);
            // Each button is labelled with the display string of the storage type it writes in
            // OnRadioButtonClick, so label, checked state and stored value stay aligned.
            m_RdProfileElsePeak.Text = BaseUtilities.GetEnumString(DesiredMSStorageType.Profile, true);
            m_RdPeak.Text = BaseUtilities.GetEnumString(DesiredMSStorageType.PeakLevelDataOnly, true);
            m_RdProfile.Text = BaseUtilities.GetEnumString(DesiredMSStorageType.ProfileLevelDataOnly, true);
        }


        /// <summary>
        /// Populate or display values onto UI controls.
        /// </summary>
        /// <param name="paramSet">The parameter.</param>
        private void PopulateUIControl(PSetStoredDataOptions paramSet)
        {
            // Temporarily disable event handlers.
            DisableEventHandlers();

            // Example: an ExtractionMode of Profile checks m_RdProfileElsePeak, the second button
            // from the top. A value outside these four cases changes no button, so whichever
            // button was checked before stays checked.
            switch (paramSet.ExtractionMode)
            {
                case DesiredMSStorageType.Peak:
                    m_RdPeakElseProfile.Checked = true;
                    break;

                case DesiredMSStorageType.Profile:
                    m_RdProfileElsePeak.Checked = true;
                    break;

                case DesiredMSStorageType.PeakLevelDataOnly:
                    m_RdPeak.Checked = true;
                    break;

                case DesiredMSStorageType.ProfileLevelDataOnly:
                    m_RdProfile.Checked = true;
                    break;
            }

            EnableEventHandlers();
        }

        /// <summary>
        /// Checks whether the current parameter set is valid,
        /// and displays errors and warnings accordingly.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // On success the key and control lists are handed over together. On failure each of
            // the four buttons is processed separately, and m_ErrorInfo is passed by ref to each
            // call, so the text behind IParamControl.ErrorMessage is updated there.
            if (m_CurrentParamSet.Validate())
            {
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
            }
            else
            {
                //Now, let us display errors and warnings
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RdPeakElseProfile, m_ErrorProvider, m_ChangeProvider,
                                                    m_WarningProvider, ref m_ErrorInfo, this.m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RdProfileElsePeak, m_ErrorProvider, m_ChangeProvider,
                                                    m_WarningProvider, ref m_ErrorInfo, this.m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RdPeak, m_ErrorProvider, m_ChangeProvider,
                                                    m_WarningProvider, ref m_ErrorInfo, this.m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RdProfile, m_ErrorProvider, m_ChangeProvider,
                                                    m_WarningProvider, ref m_ErrorInfo, this.m_ToolTip);
            }
        }

        /// <summary>
        /// Clears any warning and error icons that may be set.
        /// </summary>
        private void ResetErrorState()
        {
            // Reset error provider.
            Control[] controls = { m_RdPeakElseProfile, m_RdProfileElsePeak, m_RdPeak, m_RdProfile };
            // Only the error provider is passed here; change and warning icons are handled by
            // CheckForChangesAndSetIcon and ValidateCurrentParameterSet.
            UIControlUtilities.ResetErrorState(controls, m_ErrorProvider);
        }

        /// <summary>
        /// Checks if current parameter set is the same as original parameter set 
        /// and sets marker icon accordingly.
        /// </summary>

        private void CheckForChangesAndSetIcon()
        {
            // Icons are cleared from all four buttons first because only the checked button gets a
            // new icon below. Without this, a button checked earlier would keep its old icon.
            ClearIcons(m_RdPeakElseProfile);
            ClearIcons(m_RdProfileElsePeak);
            ClearIcons(m_RdPeak);
            ClearIcons(m_RdProfile);

            string oldValue = "";

            // The original mode's display string, in the same form as the button labels, is passed
            // along as the old value for the change icon.
            oldValue = BaseUtilities.GetEnumString(m_OriginalParamSet.ExtractionMode, true);

            // At most one branch runs, for the checked button. If no button is checked, all four
            // are left without icons.
            if (m_RdPeakElseProfile.Checked)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RdPeakElseProfile,
                                           m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldValue, m_ToolTip); 
            }
            else if (m_RdProfileElsePeak.Checked)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RdProfileElsePeak,
                                           m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldValue, m_ToolTip);
            }
            else if (m_RdPeak.Checked)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RdPeak,
                                           m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldValue, m_ToolTip);
            }
            else if (m_RdProfile.Checked)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_RdProfile,
                                           m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oldValue, m_ToolTip);
            }
        }


        /// <summary>
        /// Clears any change, warning, and error icons that may be set.
        /// </summary>
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider,
                                          m_WarningProvider, this.m_ToolTip);
        }
        #endregion

        #region Event Handlers
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // The timer itself is handed to the shared helper; this handler was attached in the
            // constructor.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Sets the value of the ExtractionMode parameter in parameter set based 
        /// on the radio button that was clicked.
        /// </summary>
        /// <param name="sender">The object sender</param>
        /// <param name="e">Additional event arguments</param>
        private void OnRadioButtonClick(object sender, System.EventArgs e)
        {   
            // Clicks made before ParameterSets has supplied a set do nothing.
            if (m_CurrentParamSet != null)
            {
                RadioButton rbCurrent = sender as RadioButton;

                // Example: a click on m_RdPeak stores PeakLevelDataOnly, after which the change
                // icon and validation are redone against the new value.
                if (rbCurrent == m_RdPeakElseProfile)
                {
                    m_CurrentParamSet.ExtractionMode = DesiredMSStorageType.Peak;
                }
                else if (rbCurrent == m_RdProfileElsePeak)
                {
                    m_CurrentParamSet.ExtractionMode = DesiredMSStorageType.Profile;
                }
                else if (rbCurrent == m_RdPeak)
                {
                    m_CurrentParamSet.ExtractionMode = DesiredMSStorageType.PeakLevelDataOnly;
                }
                else if (rbCurrent == m_RdProfile)
                {
                    m_CurrentParamSet.ExtractionMode = DesiredMSStorageType.ProfileLevelDataOnly;

                }

                //Check for changes
                CheckForChangesAndSetIcon();
                //Do validation here
                ValidateCurrentParameterSet();
            }
        }



        /// <summary>
        /// Sends user's selection on mouse down on GroupBox, since it does not directly support Click() event.
        /// </summary>
        /// <param name="sender">The object sender</param>
        /// <param name="e">Additional event arguments</param>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Runs this control's own mouse-down handling with the group box's event args
            // unchanged, so the coordinates in e are relative to the group box rather than to this
            // control.
            base.OnMouseDown(e);
        }
        #endregion
    }
}
