/*
 * Edits a window report's page setup as a parameter-editing user control: footer mode, three
 * custom footer texts, page orientation and fit-to-one-page-wide scaling. A host passes in pairs
 * of original and current PSetWindowReportOptions through ParameterSets. The setter stores the
 * first matching pair, writes its values into the radio buttons, text boxes and check box, then
 * marks changed controls and validates. User clicks and text validation write only to the current
 * set. After each write, CheckForChangesAndSetIcon compares it with the original to show change
 * icons, and ValidateCurrentParameterSet shows error or warning icons. Handlers are attached once
 * in the constructor and detached and reattached around every repopulation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{

    /// <summary>
    /// Holds one original/current pair of report-option sets and keeps the controls, the change
    /// icons and the error/warning icons in step with the current set. m_PSets, the providers,
    /// m_Timer, m_ToolTip and m_ErrorInfo are used here but declared in the base class.
    /// </summary>
    public class WindowReportOptionsControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Baseline values used only for comparison and display: change icons show how a value
        /// differs from this set, and the check-box label text is read from it.
        /// </summary>
        private PSetWindowReportOptions m_OriginalParamSet;
        /// <summary>
        /// Working copy that every UI handler writes to and that Validate runs against; most
        /// handlers do nothing while it is null.
        /// </summary>
        private PSetWindowReportOptions m_CurrentParamSet;
        /// <summary>
        /// Keeps keystrokes from raising PartialDataChangeEvent more than once per loaded pair;
        /// cleared by the ParameterSets setter and set by ThrowPartialDataChangeEvent.
        /// </summary>
        private bool m_EventRaised;
        /// <summary>
        /// Backing delegate for PartialDataChangeEvent, fired asynchronously through EventHelper
        /// from keystroke handling.
        /// </summary>
        private ParamControlPartialDataEventHandler m_onPartialDataEvent;
        private IContainer components;
        private GroupBox m_GrpBoxOrientation;
        private RadioButton m_RadioBtnLandscape;
        private RadioButton m_RadioBtnPortrait;
        private GroupBox m_GrpBoxFooter;
        private RadioButton m_RadioBtnCustFooter;
        private RadioButton m_RadioBtnPgNoInFooter;
        private RadioButton m_RadioBtnNoFooter;
        private TextBox m_TxtLeftCustFooter;
        private CheckBox m_ChkBoxFitToOnePgWide;
        private GroupBox m_GrpBoxScaling;
        private Label label3;
        private TextBox m_TxtRightCustFooter;
        private Label label2;
        private Label label1;
        private TextBox m_TxtCenterCustFooter;
        /// <summary>
        /// Only stored and returned through the interface property; nothing in this class reads it
        /// when drawing icons.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Parameter keys handed to the error/warning helper together with m_ListOfControls when
        /// the whole set validates.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        /// <summary>
        /// All nine input controls, including both orientation buttons and all three footer
        /// buttons, so the helper can match keys against whichever button currently holds the key
        /// in its Tag.
        /// </summary>
        private List<Control> m_ListOfControls = new List<Control>();

        /// <summary>
        /// Gates the Tm.Start trace lines written at the start of the interface methods.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("WindowReportOptionsControl", "WindowReportOptionsControl debugging");

        /// <summary>
        /// Builds the designer layout, tags the controls with parameter keys, then subscribes the
        /// handlers exactly once. Later repopulations detach and reattach them, so the subscription
        /// count stays at one.
        /// </summary>
        public WindowReportOptionsControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must follow InitializeComponent, because it writes Tags on controls that only exist
            // after that call.
            AssociateControlsWithParameters();
            EnableEventHandlers();
            // One slot, because this control edits a single parameter-set pair; the ParameterSets
            // setter fills slot 0.
            m_PSets = new PSetReferences[1];
        }

        #region IParamControl Members

        /// <summary>
        /// Delegates to the base-class forced-validation routine.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        /// <summary>
        /// Exposes the stored pair array; the setter scans the incoming array instead of keeping
        /// it.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            set
            {
                // A null array is ignored and leaves the current state untouched.
                if (value != null)
                {
                    PSetWindowReportOptions originalSet = null;
                    PSetWindowReportOptions currentSet = null;

                    // The first reference whose original and current sets are both
                    // PSetWindowReportOptions wins; references of other types are skipped. If none
                    // match, nothing changes.
                    foreach (PSetReferences psetRef in value)
                    {
                        originalSet = psetRef.OriginalPSet as PSetWindowReportOptions;
                        if (originalSet != null)
                        {
                            currentSet = psetRef.CurrentPSet as PSetWindowReportOptions;
                            if (currentSet != null)
                            {
                                m_OriginalParamSet = originalSet;
                                m_CurrentParamSet = currentSet;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Order matters. Labels read DisplayName from m_OriginalParamSet.
                                // Populate sets the Checked states that the two tag methods read.
                                // Change icons are set before validation icons.
                                SetDisplayLabels();
                                PopulateUIControl();
                                SetTagForOrientation();
                                SetTagForFooterOption();
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // A freshly loaded pair starts with no partial-data notification
                                // sent, so the next keystroke raises one.
                                this.m_EventRaised = false;
                                // Stops at the first match, so later references in the array are
                                // never examined.
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the base-class comparison of the stored sets.
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// The UI is refreshed only when the base-class default step reports true; otherwise the
        /// controls keep their current state.
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // On success the controls are rebuilt from m_CurrentParamSet. Stale error icons are
            // cleared, then change and validation icons are rebuilt in the same order as the
            // ParameterSets setter.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl();
                ResetErrorState();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Returns the text that ProcessInvalidParameter accumulates through its ref argument
        /// during validation.
        /// </summary>
        String IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        /// <summary>
        /// Delegates to the base-class validity check of the current sets.
        /// </summary>
        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
        }

        /// <summary>
        /// Same refresh sequence as Default, run only when the base-class reset step returns true.
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (ResetUIControl())
            {
                PopulateUIControl();
                ResetErrorState();
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Single-set access is not supported; callers must use ParameterSets, and both accessors
        /// throw NotSupportedException.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Same as CurrentParameterSet: only the ParameterSets array is supported.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Stored so the host can read it back; the icon logic in this class does not consult it.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Synchronized accessors lock on this instance, so subscribers added or removed from
        /// another thread do not corrupt the multicast delegate.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.m_onPartialDataEvent += value;
            }
            [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.m_onPartialDataEvent -= value;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Links each input control to its parameter key through Tag. Each orientation and footer
        /// radio button starts with the same key, and SetTagForOrientation and
        /// SetTagForFooterOption later narrow that to the checked button.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            //footer options
            m_RadioBtnNoFooter.Tag = PSetWindowReportOptions.KeyFooterOption;
            // Tag must be the key string, because OnCustomFooterTextChanged reads Tag back as a
            // string to index the parameter set.
            m_RadioBtnPgNoInFooter.Tag = PSetWindowReportOptions.KeyFooterOption;
            m_RadioBtnCustFooter.Tag = PSetWindowReportOptions.KeyFooterOption;

            //custom footer
            m_TxtLeftCustFooter.Tag = PSetWindowReportOptions.KeyLeftText_CustomFooter;
            // These three tags are also the indexer keys that OnCustomFooterTextChanged uses to
            // store the edited text.
            m_TxtCenterCustFooter.Tag = PSetWindowReportOptions.KeyCenterText_CustomFooter;
            m_TxtRightCustFooter.Tag = PSetWindowReportOptions.KeyRightText_CustomFooter;


            //orientation type
            m_RadioBtnPortrait.Tag = PSetWindowReportOptions.KeyOrientation;
            m_RadioBtnLandscape.Tag = PSetWindowReportOptions.KeyOrientation;

            //fit to one page wide
            this.m_ChkBoxFitToOnePgWide.Tag = PSetWindowReportOptions.KeyFitToOnePageWide;

            //helpers for public methods
            m_ListOfKeys.Add(PSetWindowReportOptions.KeyFitToOnePageWide);
            m_ListOfKeys.Add(PSetWindowReportOptions.KeyOrientation);
            m_ListOfKeys.Add(PSetWindowReportOptions.KeyLeftText_CustomFooter);
            m_ListOfKeys.Add(PSetWindowReportOptions.KeyCenterText_CustomFooter);
            m_ListOfKeys.Add(PSetWindowReportOptions.KeyRightText_CustomFooter);
            m_ListOfKeys.Add(PSetWindowReportOptions.KeyFooterOption);

            
            // Order here need not match m_ListOfKeys; the lists hold nine controls against six
            // keys, with the radio-button tags deciding which button pairs with a key.
            m_ListOfControls.Add(m_RadioBtnNoFooter);
            m_ListOfControls.Add(m_RadioBtnPgNoInFooter);
            m_ListOfControls.Add(m_RadioBtnCustFooter);
            m_ListOfControls.Add(m_TxtLeftCustFooter);
            m_ListOfControls.Add(m_TxtCenterCustFooter);
            m_ListOfControls.Add(m_TxtRightCustFooter);
            m_ListOfControls.Add(m_ChkBoxFitToOnePgWide);
            m_ListOfControls.Add(m_RadioBtnLandscape);
            m_ListOfControls.Add(m_RadioBtnPortrait);
        }

        /// <summary>
        /// Replaces the designer captions with enum display strings and the parameter's
        /// DisplayName. Because it reads m_OriginalParamSet, it can only run after a pair has been
        /// assigned.
        /// </summary>
        private void SetDisplayLabels()
        {
            this.m_RadioBtnNoFooter.Text = BaseUtilities.GetEnumString(ReportFooterOptions.NoFooter, true);
            this.m_RadioBtnPgNoInFooter.Text = BaseUtilities.GetEnumString(ReportFooterOptions.PageNumber, true);
            this.m_RadioBtnCustFooter.Text = BaseUtilities.GetEnumString(ReportFooterOptions.CustomText, true);

            this.m_ChkBoxFitToOnePgWide.Text = m_OriginalParamSet[PSetWindowReportOptions.KeyFitToOnePageWide].DisplayName;

            m_RadioBtnPortrait.Text = BaseUtilities.GetEnumString(ReportOrientationType.Portrait, true);
            m_RadioBtnLandscape.Text = BaseUtilities.GetEnumString(ReportOrientationType.Landscape, true);
        }

        /// <summary>
        /// Leaves the key only on the checked orientation button and clears the other to
        /// String.Empty. If Portrait is unchecked, Landscape receives the key whether or not it is
        /// checked.
        /// </summary>
        private void SetTagForOrientation()
        {
            if (m_RadioBtnPortrait.Checked == true)
            {
                m_RadioBtnPortrait.Tag = PSetWindowReportOptions.KeyOrientation;
                m_RadioBtnLandscape.Tag = String.Empty;
            }

            else
            {
                m_RadioBtnPortrait.Tag = String.Empty;
                m_RadioBtnLandscape.Tag = PSetWindowReportOptions.KeyOrientation;
            }
        }

        /// <summary>
        /// Same narrowing for the three footer buttons; if none is checked, as after an Unspecified
        /// footer option, every tag is left unchanged.
        /// </summary>
        private void SetTagForFooterOption()
        {
            if (m_RadioBtnNoFooter.Checked == true)
            {
                m_RadioBtnNoFooter.Tag = PSetWindowReportOptions.KeyFooterOption;
                m_RadioBtnPgNoInFooter.Tag = string.Empty;
                m_RadioBtnCustFooter.Tag = string.Empty;
            }
            else if (m_RadioBtnCustFooter.Checked == true)
            {
                m_RadioBtnCustFooter.Tag = PSetWindowReportOptions.KeyFooterOption;
                m_RadioBtnPgNoInFooter.Tag = string.Empty;
                m_RadioBtnNoFooter.Tag = string.Empty;
            }
            else if (m_RadioBtnPgNoInFooter.Checked == true)
            {
                m_RadioBtnPgNoInFooter.Tag = PSetWindowReportOptions.KeyFooterOption;
                m_RadioBtnCustFooter.Tag = string.Empty;
                m_RadioBtnNoFooter.Tag = string.Empty;
            }
        }

        /// <summary>
        /// Writes m_CurrentParamSet into the controls. It does nothing while no set is assigned.
        /// </summary>
        private void PopulateUIControl()
        {
            if (m_CurrentParamSet != null)
            {
                //disable the event handlers            
                DisableEventHandlers();
                // The custom-text boxes are disabled and their icons cleared first; only the
                // CustomText case below enables them again.
                this.m_TxtLeftCustFooter.Enabled = false;
                this.m_TxtCenterCustFooter.Enabled = false;
                this.m_TxtRightCustFooter.Enabled = false;
                ClearIcons(m_TxtLeftCustFooter, m_ToolTip);
                ClearIcons(m_TxtCenterCustFooter, m_ToolTip);
                ClearIcons(m_TxtRightCustFooter, m_ToolTip);

                // Unspecified leaves every footer button as it was. Any value outside the listed
                // cases falls back to selecting No footer in the UI, without changing the
                // parameter set.
                switch (m_CurrentParamSet.FooterOption)
                {
                    case ReportFooterOptions.Unspecified:
                        // do nothing.
                        break;
                    case ReportFooterOptions.NoFooter:
                        m_RadioBtnNoFooter.Checked = true;
                        break;
                    case ReportFooterOptions.PageNumber:
                        m_RadioBtnPgNoInFooter.Checked = true;
                        break;
                    case ReportFooterOptions.CustomText:
                        m_RadioBtnCustFooter.Checked = true;
                        this.m_TxtLeftCustFooter.Enabled = true;
                        this.m_TxtCenterCustFooter.Enabled = true;
                        this.m_TxtRightCustFooter.Enabled = true;
                        break;
                    default:
                        m_RadioBtnNoFooter.Checked = true;
                        break;
                }

                //text for managing custom footers
                m_TxtLeftCustFooter.Text = m_CurrentParamSet.CustomFooterText_Left;
                m_TxtCenterCustFooter.Text = m_CurrentParamSet.CustomFooterText_Center;
                m_TxtRightCustFooter.Text = m_CurrentParamSet.CustomFooterText_Right;


                //fit to one page wide
                m_ChkBoxFitToOnePgWide.Checked = m_CurrentParamSet.FitToOnePageWide;


                //orientation types
                if (m_CurrentParamSet.ReportOrientation == ReportOrientationType.Portrait)
                {
                    m_RadioBtnPortrait.Checked = true;
                }
                else if (m_CurrentParamSet.ReportOrientation == ReportOrientationType.Landscape)
                {
                    m_RadioBtnLandscape.Checked = true;
                }
                // Reattaches the handlers detached at the top, so no handler runs while the
                // controls are being written and each stays subscribed once.
                EnableEventHandlers();
            }
        }


        /// <summary>
        /// Mirror of EnableEventHandlers. Each removal builds a new delegate, which still matches
        /// the one added earlier because it has the same target and method.
        /// </summary>
        private void DisableEventHandlers()
        {
            //footer options
            m_RadioBtnNoFooter.Click -= new EventHandler(this.OnReportFooterOptionChanged);
            m_RadioBtnPgNoInFooter.Click -= new EventHandler(this.OnReportFooterOptionChanged);
            m_RadioBtnCustFooter.Click -= new EventHandler(this.OnReportFooterOptionChanged);

            //orientation type
            m_RadioBtnPortrait.Click -= new EventHandler(this.OnReportOrientationTypeChanged);
            m_RadioBtnLandscape.Click -= new EventHandler(this.OnReportOrientationTypeChanged);

            //Footer text
            m_TxtLeftCustFooter.Validating -= new CancelEventHandler(this.OnCustomFooterTextChanged);
            m_TxtLeftCustFooter.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TxtCenterCustFooter.Validating -= new CancelEventHandler(this.OnCustomFooterTextChanged);
            m_TxtCenterCustFooter.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TxtRightCustFooter.Validating -= new CancelEventHandler(this.OnCustomFooterTextChanged);
            m_TxtRightCustFooter.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            
            //Fit to one page wide
            this.m_ChkBoxFitToOnePgWide.Click -= new EventHandler(this.OnChkBoxFitToOnePgWideClicked);

            //timer
            m_Timer.Tick -= new EventHandler(this.OnTimerTick);

            //mouse click event
            m_GrpBoxFooter.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            m_GrpBoxOrientation.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
            m_GrpBoxScaling.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);
        }


        /// <summary>
        /// Every subscription here must have a matching removal in DisableEventHandlers. Otherwise
        /// each PopulateUIControl call would add another copy and handlers would run repeatedly.
        /// </summary>
        private void EnableEventHandlers()
        {
            //footer options
            m_RadioBtnNoFooter.Click += new EventHandler(this.OnReportFooterOptionChanged);
            m_RadioBtnPgNoInFooter.Click += new EventHandler(this.OnReportFooterOptionChanged);
            m_RadioBtnCustFooter.Click += new EventHandler(this.OnReportFooterOptionChanged);

            //orientation type
            m_RadioBtnPortrait.Click += new EventHandler(this.OnReportOrientationTypeChanged);
            m_RadioBtnLandscape.Click += new EventHandler(this.OnReportOrientationTypeChanged);

            //footer text
            m_TxtLeftCustFooter.Validating += new CancelEventHandler(this.OnCustomFooterTextChanged);
            m_TxtLeftCustFooter.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TxtCenterCustFooter.Validating += new CancelEventHandler(this.OnCustomFooterTextChanged);
            m_TxtCenterCustFooter.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_TxtRightCustFooter.Validating += new CancelEventHandler(this.OnCustomFooterTextChanged);
            m_TxtRightCustFooter.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            
            //Fit to one page wide
            this.m_ChkBoxFitToOnePgWide.Click += new EventHandler(this.OnChkBoxFitToOnePgWideClicked);

            //timer
            m_Timer.Tick += new EventHandler(this.OnTimerTick);

            //mouse click event
            m_GrpBoxFooter.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            m_GrpBoxOrientation.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            m_GrpBoxScaling.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        /// <summary>
        /// Runs the parameter set's own Validate. On success it refreshes error and warning
        /// providers for all keyed controls at once; on failure it hands each control group to
        /// ProcessInvalidParameter one at a time.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            if (m_CurrentParamSet != null)
            {
                //validate window report options parameter set.
                if (m_CurrentParamSet.Validate())
                {
                    UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys,
                        m_ListOfControls, m_ErrorProvider, m_WarningProvider);
                }
                else
                {
                    // For a radio group, only the checked button is passed. If none is checked,
                    // null is passed.
                    Control invalidControl = null;
                    if (m_RadioBtnNoFooter.Checked)
                    {
                        invalidControl = m_RadioBtnNoFooter;
                    }
                    else if (m_RadioBtnPgNoInFooter.Checked)
                    {
                        invalidControl = m_RadioBtnPgNoInFooter;
                    }
                    else if (m_RadioBtnCustFooter.Checked)
                    {
                        invalidControl = m_RadioBtnCustFooter;
                    }
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, invalidControl, m_ErrorProvider,
                        m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);


                    // Each footer text box is processed whether or not it is enabled.
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, this.m_TxtLeftCustFooter,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, this.m_TxtCenterCustFooter,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, this.m_TxtRightCustFooter,
                       m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                    // Reused for the orientation group so the footer button chosen above is not
                    // passed again.
                    invalidControl = null;
                    if (m_RadioBtnLandscape.Checked)
                    {
                        invalidControl = m_RadioBtnLandscape;
                    }
                    else if (m_RadioBtnPortrait.Checked)
                    {
                        invalidControl = m_RadioBtnPortrait;
                    }
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, invalidControl, m_ErrorProvider,
                        m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, this.m_ChkBoxFitToOnePgWide,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }
            }
        }

        /// <summary>
        /// Clears error-provider state on all nine input controls; the order of this array does not
        /// matter.
        /// </summary>
        private void ResetErrorState()
        {
            Control[] controls = { m_RadioBtnPortrait, m_RadioBtnCustFooter, m_RadioBtnLandscape, m_RadioBtnPgNoInFooter,
                                     m_RadioBtnNoFooter, m_TxtLeftCustFooter, m_ChkBoxFitToOnePgWide, m_TxtRightCustFooter, m_TxtCenterCustFooter };

            UIControlUtilities.ResetErrorState(controls, m_ErrorProvider);
        }

        /// <summary>
        /// Compares each value in m_CurrentParamSet with m_OriginalParamSet and shows a change icon
        /// whose message carries the original value. Both sets must be non-null.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            string changedValue = string.Empty;

            //footer options
            if (m_CurrentParamSet.FooterOption != m_OriginalParamSet.FooterOption)
            {
                // For a radio group, the original enum is turned into its lowercase display
                // string, for example the original footer option rendered in lowercase, and this
                // becomes the change-icon text on the checked button.
                changedValue = BaseUtilities.GetEnumString(m_OriginalParamSet.FooterOption, DataValueType.None,
                    StringType.Display, StringCasing.LowerCase, true);
                // Icons on all three buttons are cleared first, so a previously checked button
                // does not keep a stale icon.
                ClearIcons(m_RadioBtnNoFooter, m_ToolTip);
                ClearIcons(m_RadioBtnPgNoInFooter, m_ToolTip);
                ClearIcons(m_RadioBtnCustFooter, m_ToolTip);
                UIControlUtilities.SetChangeIconForCheckedRadioBtns(new RadioButton[] {m_RadioBtnNoFooter,m_RadioBtnPgNoInFooter,
                               m_RadioBtnCustFooter},
                                m_ErrorProvider, m_ChangeProvider,
                                  m_WarningProvider, changedValue, m_ToolTip);
            }
            else
            {
                ClearIcons(m_RadioBtnNoFooter, m_ToolTip);
                ClearIcons(m_RadioBtnPgNoInFooter, m_ToolTip);
                ClearIcons(m_RadioBtnCustFooter, m_ToolTip);
            }

            // custom footer options
            changedValue = (m_OriginalParamSet[PSetWindowReportOptions.KeyLeftText_CustomFooter]
                            as StringParameter).Value;

            if (changedValue == string.Empty)
            {
                changedValue = "Empty";
            }
            // Disabled footer boxes are skipped here; their icons are cleared by PopulateUIControl
            // and OnReportFooterOptionChanged instead.
            if (m_TxtLeftCustFooter.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                    m_TxtLeftCustFooter, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                  changedValue, m_ToolTip);
            }


            changedValue = (m_OriginalParamSet[PSetWindowReportOptions.KeyCenterText_CustomFooter]
                            as StringParameter).Value;
            if (changedValue == string.Empty)
            {
                changedValue = "Empty";
            }
            if (m_TxtCenterCustFooter.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                   m_TxtCenterCustFooter, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                changedValue, m_ToolTip);
            }

            changedValue = (m_OriginalParamSet[PSetWindowReportOptions.KeyRightText_CustomFooter]
                            as StringParameter).Value;
            if (changedValue == string.Empty)
            {
                changedValue = "Empty";
            }
            if (m_TxtRightCustFooter.Enabled)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                   m_TxtRightCustFooter, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                changedValue, m_ToolTip);
            }

            //fit to one page wide
            if ((m_OriginalParamSet[PSetWindowReportOptions.KeyFitToOnePageWide] as BoolParameter).Value == true)
            {
                changedValue = "Checked";
            }
            else
            {
                changedValue = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                m_ChkBoxFitToOnePgWide, m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                              changedValue, m_ToolTip);

            //orientation options
            if (m_CurrentParamSet.ReportOrientation != m_OriginalParamSet.ReportOrientation)
            {
                changedValue = BaseUtilities.GetEnumString(m_OriginalParamSet.ReportOrientation, DataValueType.None,
                    StringType.Display, StringCasing.LowerCase, true);
                ClearIcons(m_RadioBtnLandscape, m_ToolTip);
                ClearIcons(m_RadioBtnPortrait, m_ToolTip);
                UIControlUtilities.SetChangeIconForCheckedRadioBtns(new RadioButton[] { this.m_RadioBtnLandscape,this.m_RadioBtnPortrait },
                                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, changedValue, m_ToolTip);
            }
            else
            {
                ClearIcons(m_RadioBtnLandscape, m_ToolTip);
                ClearIcons(m_RadioBtnPortrait, m_ToolTip);
            }
        }

        /// <summary>
        /// Clears all three providers and the tooltip for one control.
        /// </summary>
        private void ClearIcons(Control control, object tooltip)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider,
                m_WarningProvider, tooltip);
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// KeyPress handler on the footer text boxes, telling the host that unsaved edits exist
        /// before Validating commits them.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;

            // A control that is showing an error or warning has its icons cleared and the event
            // raised on every keystroke, without touching m_EventRaised.
            if (!(String.IsNullOrEmpty(m_ErrorProvider.GetError(control))) ||
                !(String.IsNullOrEmpty(m_WarningProvider.GetError(control))))
            {
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider,
                    m_WarningProvider, m_ToolTip);
                EventHelper.FireEventAsynchronously(this.m_onPartialDataEvent,
                        new object[] { this, EventArgs.Empty });
                return;
            }

            // Otherwise the event is raised once; later keystrokes are silent until a new pair is
            // assigned through ParameterSets.
            if (!this.m_EventRaised)
            {
                EventHelper.FireEventAsynchronously(this.m_onPartialDataEvent,
                        new object[] { this, EventArgs.Empty });
                this.m_EventRaised = true;
            }
        }

        /// <summary>
        /// Mouse Down event over the group boxes(m_GrpBoxFooter,m_GrpBoxOrientation,m_GrpBoxScaling) 
        /// focus should not be lost.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            //since this is a custom user control, set the focus back.
            base.OnMouseDown(e);
        }


        /// <summary>
        /// OnChkBoxFitToOnePgWideClicked
        /// </summary>
        private void OnChkBoxFitToOnePgWideClicked(object sender, EventArgs e)
        {
            // The Click arrives after the check box has toggled, so Checked already holds the new
            // value written into the current set.
            if (m_CurrentParamSet != null)
            {
                m_CurrentParamSet.FitToOnePageWide = m_ChkBoxFitToOnePgWide.Checked;
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Validating handler for the three footer boxes. It rejects bad text by restoring the
        /// stored value, showing a warning and cancelling, which keeps focus in the box. Valid text
        /// is stored in the current set under the box's Tag key.
        /// </summary>
        private void OnCustomFooterTextChanged(object sender, CancelEventArgs e)
        {
            TextBox txtFooter = sender as TextBox;
            // Trimmed before every check and before storing, so text of only spaces counts as
            // empty.
            string newText = txtFooter.Text.Trim();
            string oldTextLeft = string.Empty;
            string oldTextRight = string.Empty;
            string oldTextCenter = string.Empty;
            string controlTag = txtFooter.Tag as string;

            // Whichever box is edited, oldTextCenter ends up holding that box's stored value,
            // while oldTextLeft and oldTextRight hold the other two boxes' values.
            if (controlTag.Equals(PSetWindowReportOptions.KeyCenterText_CustomFooter))
            {
                oldTextCenter = m_CurrentParamSet.CustomFooterText_Center;
                oldTextLeft = m_CurrentParamSet.CustomFooterText_Left;
                oldTextRight = m_CurrentParamSet.CustomFooterText_Right;
            }
            else if (controlTag.Equals(PSetWindowReportOptions.KeyLeftText_CustomFooter))
            {
                // For the left box, oldTextCenter takes the stored left text and the other two
                // variables take center and right.
                oldTextCenter = m_CurrentParamSet.CustomFooterText_Left;
                oldTextLeft = m_CurrentParamSet.CustomFooterText_Center;
                oldTextRight = m_CurrentParamSet.CustomFooterText_Right;
            }
            else if (controlTag.Equals(PSetWindowReportOptions.KeyRightText_CustomFooter))
            {
                // For the right box, oldTextCenter takes the stored right text and the other two
                // variables take left and center.
                oldTextCenter = m_CurrentParamSet.CustomFooterText_Right;
                oldTextLeft = m_CurrentParamSet.CustomFooterText_Left;
                oldTextRight = m_CurrentParamSet.CustomFooterText_Center;
            }

            //can not accept <\t> in custom footer.
            if (newText.Contains("\\t"))
            {
                // Each rejection puts the stored value back in the box, shows the message as both
                // a warning icon and a tooltip, and starts m_Timer before cancelling.
                txtFooter.Text = oldTextCenter;
                string msg = "Page footer can not include <\\t> character." + "Value must be a string with maximum of 500 characters." + Environment.NewLine +
                    "String can contain <#> for page number.";
                ClearIcons(txtFooter, m_ToolTip);
                m_WarningProvider.SetError(txtFooter, msg);
                UIControlUtilities.SetToolTip(m_ToolTip, txtFooter, msg);
                m_Timer.Enabled = true;
                m_Timer.Start();
                e.Cancel = true;
                return;
            }

            //can not accept empty footer values for custom footer.
            if (String.IsNullOrEmpty(newText)
                             && String.IsNullOrEmpty(oldTextLeft)
                              && String.IsNullOrEmpty(oldTextRight))
            {
                txtFooter.Text = oldTextCenter;
                string msg = "Page footer can not be empty. Instead, use 'No footer' option.";
                ClearIcons(txtFooter, m_ToolTip);
                m_WarningProvider.SetError(txtFooter, msg);
                UIControlUtilities.SetToolTip(m_ToolTip, txtFooter, msg);
                m_Timer.Enabled = true;
                m_Timer.Start();
                e.Cancel = true;
                return;
            }


            //if the total length exceeds 500 characters warn user.
            if ((newText.Length + oldTextLeft.Length + oldTextRight.Length) > 500)
            {
                txtFooter.Text = oldTextCenter;
                string msg = "Page footer too long. " + "Value must be a string with maximum of 500 characters.";
                ClearIcons(txtFooter, m_ToolTip);
                m_WarningProvider.SetError(txtFooter, msg);
                UIControlUtilities.SetToolTip(m_ToolTip, txtFooter, msg);
                m_Timer.Enabled = true;
                m_Timer.Start();
                e.Cancel = true;
                return;
            }

            (m_CurrentParamSet[controlTag] as StringParameter).Value = newText;

            // When the text is unchanged, a pending warning is handled first. If HandleWarnings
            // returns false, validation is cancelled so focus stays in the box.
            if (newText == oldTextCenter)
            {
                //keep the focus in the textbox while the warning is not handled.
                if (UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, txtFooter) == false)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Runs after the new value is stored so the change and validation icons reflect it.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }
        /// <summary>
        /// Click handler shared by the three footer buttons. It stores the selected option and
        /// enables the text boxes only for the custom option.
        /// </summary>
        private void OnReportFooterOptionChanged(object sender, EventArgs e)
        {
            if (m_CurrentParamSet != null)
            {
                this.m_TxtLeftCustFooter.Enabled = false;
                this.m_TxtRightCustFooter.Enabled = false;
                this.m_TxtCenterCustFooter.Enabled = false;
                ClearIcons(m_TxtLeftCustFooter, m_ToolTip);
                ClearIcons(m_TxtRightCustFooter, m_ToolTip);
                ClearIcons(m_TxtCenterCustFooter, m_ToolTip);
                // When no button is checked, FooterOption keeps its previous value but the boxes
                // stay disabled.
                if (m_RadioBtnNoFooter.Checked == true)
                {
                    m_CurrentParamSet.FooterOption = ReportFooterOptions.NoFooter;
                }
                else if (m_RadioBtnPgNoInFooter.Checked == true)
                {
                    m_CurrentParamSet.FooterOption = ReportFooterOptions.PageNumber;
                }
                else if (m_RadioBtnCustFooter.Checked == true)
                {
                    m_CurrentParamSet.FooterOption = ReportFooterOptions.CustomText;
                    this.m_TxtLeftCustFooter.Enabled = true;
                    this.m_TxtRightCustFooter.Enabled = true;
                    this.m_TxtCenterCustFooter.Enabled = true;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                // Tags are narrowed last, after the option is stored and the icons are refreshed.
                SetTagForFooterOption();

            }
        }

        /// <summary>
        /// OnReportOrientationTypeChanged
        /// </summary>
        private void OnReportOrientationTypeChanged(object sender, EventArgs e)
        {
            // Shared orientation handler: stores the checked orientation, refreshes icons, then
            // moves the key tag to the checked button.
            if (m_CurrentParamSet != null)
            {
                if (m_RadioBtnLandscape.Checked == true)
                {
                    m_CurrentParamSet.ReportOrientation = ReportOrientationType.Landscape;
                }
                else if (m_RadioBtnPortrait.Checked == true)
                {
                    m_CurrentParamSet.ReportOrientation = ReportOrientationType.Portrait;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                SetTagForOrientation();
            }
        }


        /// <summary>
        /// OnTimerTick
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            // Timer handling is delegated to the utility; the timer is started by each rejected
            // footer edit.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container and then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the footer group on the left, orientation and scaling groups stacked on
        /// the right. The provider fields come from the base class and are wrapped in BeginInit and
        /// EndInit here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GrpBoxOrientation = new GroupBox();
            this.m_RadioBtnLandscape = new RadioButton();
            this.m_RadioBtnPortrait = new RadioButton();
            this.m_GrpBoxFooter = new GroupBox();
            this.label3 = new Label();
            this.m_TxtRightCustFooter = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.m_TxtCenterCustFooter = new TextBox();
            this.m_TxtLeftCustFooter = new TextBox();
            this.m_RadioBtnCustFooter = new RadioButton();
            this.m_RadioBtnPgNoInFooter = new RadioButton();
            this.m_RadioBtnNoFooter = new RadioButton();
            this.m_ChkBoxFitToOnePgWide = new CheckBox();
            this.m_GrpBoxScaling = new GroupBox();
            ((ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxOrientation.SuspendLayout();
            this.m_GrpBoxFooter.SuspendLayout();
            this.m_GrpBoxScaling.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxOrientation
            // 
            this.m_GrpBoxOrientation.Controls.Add(this.m_RadioBtnLandscape);
            this.m_GrpBoxOrientation.Controls.Add(this.m_RadioBtnPortrait);
            this.m_GrpBoxOrientation.Location = new Point(277, 0);
            this.m_GrpBoxOrientation.Name = "m_GrpBoxOrientation";
            this.m_GrpBoxOrientation.Size = new Size(174, 85);
            this.m_GrpBoxOrientation.TabIndex = 5;
            this.m_GrpBoxOrientation.TabStop = false;
            this.m_GrpBoxOrientation.Text = "Orientation";
            // 
            // m_RadioBtnLandscape
            // 
            this.m_RadioBtnLandscape.AutoSize = true;
            this.m_RadioBtnLandscape.Location = new Point(9, 42);
            this.m_RadioBtnLandscape.Name = "m_RadioBtnLandscape";
            this.m_RadioBtnLandscape.Size = new Size(78, 17);
            this.m_RadioBtnLandscape.TabIndex = 8;
            this.m_RadioBtnLandscape.Text = "Landscape";
            // 
            // m_RadioBtnPortrait
            // 
            this.m_RadioBtnPortrait.AutoSize = true;
            this.m_RadioBtnPortrait.Location = new Point(9, 19);
            this.m_RadioBtnPortrait.Name = "m_RadioBtnPortrait";
            this.m_RadioBtnPortrait.Size = new Size(58, 17);
            this.m_RadioBtnPortrait.TabIndex = 7;
            this.m_RadioBtnPortrait.Text = "Portrait";
            // 
            // m_GrpBoxFooter
            // 
            this.m_GrpBoxFooter.Controls.Add(this.label3);
            this.m_GrpBoxFooter.Controls.Add(this.m_TxtRightCustFooter);
            this.m_GrpBoxFooter.Controls.Add(this.label2);
            this.m_GrpBoxFooter.Controls.Add(this.label1);
            this.m_GrpBoxFooter.Controls.Add(this.m_TxtCenterCustFooter);
            this.m_GrpBoxFooter.Controls.Add(this.m_TxtLeftCustFooter);
            this.m_GrpBoxFooter.Controls.Add(this.m_RadioBtnCustFooter);
            this.m_GrpBoxFooter.Controls.Add(this.m_RadioBtnPgNoInFooter);
            this.m_GrpBoxFooter.Controls.Add(this.m_RadioBtnNoFooter);
            this.m_GrpBoxFooter.Location = new Point(3, 0);
            this.m_GrpBoxFooter.Name = "m_GrpBoxFooter";
            this.m_GrpBoxFooter.Size = new Size(269, 171);
            this.m_GrpBoxFooter.TabIndex = 0;
            this.m_GrpBoxFooter.TabStop = false;
            this.m_GrpBoxFooter.Text = "Footer";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(32, 146);
            this.label3.Name = "label3";
            this.label3.Size = new Size(55, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Right text:";
            // 
            // m_TxtRightCustFooter
            // 
            this.m_TxtRightCustFooter.Location = new Point(107, 143);
            this.m_TxtRightCustFooter.Name = "m_TxtRightCustFooter";
            this.m_TxtRightCustFooter.Size = new Size(130, 20);
            this.m_TxtRightCustFooter.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(32, 118);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Center text:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(32, 90);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Left text:";
            // 
            // m_TxtCenterCustFooter
            // 
            this.m_TxtCenterCustFooter.Location = new Point(107, 115);
            this.m_TxtCenterCustFooter.Name = "m_TxtCenterCustFooter";
            this.m_TxtCenterCustFooter.Size = new Size(130, 20);
            this.m_TxtCenterCustFooter.TabIndex = 5;
            // 
            // m_TxtLeftCustFooter
            // 
            this.m_TxtLeftCustFooter.Location = new Point(107, 87);
            this.m_TxtLeftCustFooter.Name = "m_TxtLeftCustFooter";
            this.m_TxtLeftCustFooter.Size = new Size(130, 20);
            this.m_TxtLeftCustFooter.TabIndex = 4;
            // 
            // m_RadioBtnCustFooter
            // 
            this.m_RadioBtnCustFooter.AutoSize = true;
            this.m_RadioBtnCustFooter.Location = new Point(8, 64);
            this.m_RadioBtnCustFooter.Name = "m_RadioBtnCustFooter";
            this.m_RadioBtnCustFooter.Size = new Size(115, 17);
            this.m_RadioBtnCustFooter.TabIndex = 3;
            this.m_RadioBtnCustFooter.Text = "User defined footer";
            // 
            // m_RadioBtnPgNoInFooter
            // 
            this.m_RadioBtnPgNoInFooter.AutoSize = true;
            this.m_RadioBtnPgNoInFooter.Location = new Point(8, 42);
            this.m_RadioBtnPgNoInFooter.Name = "m_RadioBtnPgNoInFooter";
            this.m_RadioBtnPgNoInFooter.Size = new Size(129, 17);
            this.m_RadioBtnPgNoInFooter.TabIndex = 2;
            this.m_RadioBtnPgNoInFooter.Text = "Page number in footer";
            // 
            // m_RadioBtnNoFooter
            // 
            this.m_RadioBtnNoFooter.AutoSize = true;
            this.m_RadioBtnNoFooter.Location = new Point(8, 19);
            this.m_RadioBtnNoFooter.Name = "m_RadioBtnNoFooter";
            this.m_RadioBtnNoFooter.Size = new Size(69, 17);
            this.m_RadioBtnNoFooter.TabIndex = 1;
            this.m_RadioBtnNoFooter.Text = "No footer";
            // 
            // m_ChkBoxFitToOnePgWide
            // 
            this.m_ChkBoxFitToOnePgWide.AutoSize = true;
            this.m_ChkBoxFitToOnePgWide.Location = new Point(9, 30);
            this.m_ChkBoxFitToOnePgWide.Name = "m_ChkBoxFitToOnePgWide";
            this.m_ChkBoxFitToOnePgWide.Size = new Size(122, 17);
            this.m_ChkBoxFitToOnePgWide.TabIndex = 9;
            this.m_ChkBoxFitToOnePgWide.Text = "Fit to one page wide";
            this.m_ChkBoxFitToOnePgWide.UseVisualStyleBackColor = true;
            // 
            // m_GrpBoxScaling
            // 
            this.m_GrpBoxScaling.Controls.Add(this.m_ChkBoxFitToOnePgWide);
            this.m_GrpBoxScaling.Location = new Point(277, 85);
            this.m_GrpBoxScaling.Name = "m_GrpBoxScaling";
            this.m_GrpBoxScaling.Size = new Size(174, 86);
            this.m_GrpBoxScaling.TabIndex = 9;
            this.m_GrpBoxScaling.TabStop = false;
            this.m_GrpBoxScaling.Text = "Scaling";
            // 
            // WindowReportOptionsControl
            // 
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GrpBoxScaling);
            this.Controls.Add(this.m_GrpBoxOrientation);
            this.Controls.Add(this.m_GrpBoxFooter);
            this.Name = "WindowReportOptionsControl";
            this.Size = new Size(454, 175);
            this.Controls.SetChildIndex(this.m_GrpBoxFooter, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxOrientation, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxScaling, 0);
            ((ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxOrientation.ResumeLayout(false);
            this.m_GrpBoxOrientation.PerformLayout();
            this.m_GrpBoxFooter.ResumeLayout(false);
            this.m_GrpBoxFooter.PerformLayout();
            this.m_GrpBoxScaling.ResumeLayout(false);
            this.m_GrpBoxScaling.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
