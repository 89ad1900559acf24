using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This user control would provide the interface to get user inputs for all the print options.
    /// </summary>
    public class PrintQualReportOptionsUI : BaseUIParamControl, IParamControl
    {
        // TraceSwitch for de-bugging
        static TraceSwitch ts = new TraceSwitch("PrintQualReportOptionsUIControl", "PrintQualReportOptionsUIControl debugging");

        // Internal pointers to original and current ParameterSets
        private PSetPrintQualReportOptions m_OriginalParamSet;
        /// <summary>
        /// The original set is only read for comparison, and user edits go to the current set.
        /// </summary>
        private PSetPrintQualReportOptions m_CurrentParamSet;
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Keeps PartialDataChangeEvent to one firing per edit until new parameter sets arrive.
        /// </summary>
        private bool m_EventRaised = false;

        #region Keys & Control tags for Parameter Set elements
        // The Lists below would contain all the keys and associated controls for all the parameters of current parameter set
        // So that they will be used to loop through them and set the ErrorProviders if the parameter is not Valid.
        // The Tag property of the control is also set exactly to the same value as that of key in the collection
        // so that during the Validation (which is a one time event) when we try to find the control 
        // associated with the Invalid parameter we would check the tag property of each control with key instead of doing
        // a linear search (by value of key) on the collection of controls. 
        // Since we have to map Parameters to Controls and also vice versa these lists will be arranged in same order.

        private List<string> m_ListOfKeys = new List<string>();
        private List<Control> m_ListOfControls = new List<Control>();

        #endregion Keys & Control tags for Parameter Set elements

        /// <summary>
        /// Constructor
        /// </summary>
        public PrintQualReportOptionsUI()
        {
            // Initializes the designer generated code and
            // associates the UI controls with the keys of the Current Parameter Set
            // associates the keys with the UI controls
            // attaches event handlers
            InitializeComponent();
            // InitializeComponent must run first, because tags and handlers are attached to the
            // controls it creates.
            AssociateControlsWithParameters();
            EnableEventHandlers();

            //Initializing m_PSets here itself as it is required in the UT Case
            m_PSets = new PSetReferences[1];
        }

        /// <summary>
        /// Forces Validation of all the parameter values.
        /// Validation occurs upon losing the focus.
        /// This may not occur if the window is closed without losing focus.
        /// Hence this method is being provided.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();

        }
        /// <summary>
        /// Sets the internal references to the pair of parameter sets
        /// that are being displayed and manipulated by the user.  
        /// This is an implementation of the ParameterSets property of IParamControl. 
        /// When setting parameter sets, the control takes the first matching pair,
        /// populates its user interface, marks the changes and validates the current parameter set.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array, or one with no pair whose original and current sets are both
                // PSetPrintQualReportOptions, leaves the control unchanged. Only the first
                // matching pair is used.
                if (value != null)
                {
                    foreach (PSetReferences references in value)
                    {
                        // Get the Original and Current parameter sets
                        PSetPrintQualReportOptions paramSet1 = (references.OriginalPSet) as PSetPrintQualReportOptions;
                        if (paramSet1 != null)
                        {
                            PSetPrintQualReportOptions paramSet2 = (references.CurrentPSet) as PSetPrintQualReportOptions;
                            if (paramSet2 != null)
                            {
                                // keep references to Original and Current and also 
                                // Maintain the same data in m_PSets
                                this.m_OriginalParamSet = paramSet1;
                                this.m_CurrentParamSet = paramSet2;

                                // m_PSets is created in the constructor with exactly one element,
                                // which mirrors the pair held here.
                                m_PSets[0].OriginalPSet = this.m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = this.m_CurrentParamSet;

                                // Set the text of the UI controls based on the 
                                // parameter values in the OriginalParamSove
                                SetDisplayLabels();

                                // Populates the UI controls with 
                                // data from the m_OriginalParamSet and m_CurrentParamSet
                                PopulateUIControl();

                                // Tags depend on the Checked states, so they are set only after
                                // PopulateUIControl has set those states.
                                SetTagForOverwriteRadioBtns();
                                SetTagForReportDestRadioBtns();
                                SetTagForResultsRadioBtns();

                                // Check for changes and set icons for modified params 
                                // and clear the icons for the ones without changes
                                CheckForChangesAndSetIcon();

                                ValidateCurrentParameterSet();

                                // Reset the flags before returning
                                m_EventRaised = false;
                                return;
                            }

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Method to check value equality of the given parameter sets
        /// </summary>
        bool IParamControl.AreParameterSetsEqual()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Sets default values for the current parameter set
        /// </summary>
        void IParamControl.Default()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The controls are refreshed only when the base class reports that it applied the
            // defaults.
            if (SetParameterSetsToDefault())
            {
                // set controls to the values of the current parameter set
                PopulateUIControl();
                // Errors from the previous values are cleared before change icons and validation
                // are redrawn for the new values.
                ResetErrorState();
                // Check for changes and set icons for modified params 
                // and clear the icons for the ones without changes
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Message to report validation failure
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreCurrentSetsValid();
        }

        /// <summary>
        /// Resets values for the current parameter set
        /// </summary>
        void IParamControl.Reset()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The controls are refreshed only when the base class reports that the reset was done.
            if (ResetUIControl())
            {
                PopulateUIControl();
                ResetErrorState();
                // Check for changes and set icons for modified params 
                // and clear the icons for the ones without changes
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Not supported by this control.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            // Only ParameterSets is supported for passing sets to this control.
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Not supported by this control.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Sets the value of the ShowErrorProviderFlag of the UIControl - Local implementation
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Raised when the user starts editing the data in the control.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // Synchronized add and remove lock on this instance, so subscribers can be added or
            // removed from any thread without losing one.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ce += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ce -= value;
            }
        }

        /// <summary>
        /// Function used to set Report destination path in IDE.
        /// </summary>
        /// <param name="inputPath">The new report directory.</param>
        /// <param name="e">Validation arguments, or null when not called from validation.</param>
        private void SetReportDestinationPath(string inputPath, CancelEventArgs e)
        {
            if (m_CurrentParamSet != null)
            {
                // Holds the old directory so the text box can be restored if the setter throws.
                string previousText = "";
                try
                {
                    previousText = m_CurrentParamSet.SpecifiedReportDirectory;

                    // The setter may throw for a path it rejects. The catch restores the previous
                    // text and shows the exception message as a warning.
                    m_CurrentParamSet.SpecifiedReportDirectory = inputPath;
                    // The box shows the value read back from the set, not inputPath, so it matches
                    // whatever the set stored.
                    m_TxtBoxRptDestination.Text = m_CurrentParamSet.SpecifiedReportDirectory;

                    // When HandleWarnings returns false and this call came from Validating, the
                    // event is cancelled and focus stays in the text box. When called from the
                    // Browse button there is nothing to cancel, so icons and validation are
                    // refreshed anyway.
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TxtBoxRptDestination))
                    {
                        if (e != null)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    //Setting up the change and error icon
                    //for the respective controls and their parameters.
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }
                catch (Exception ex)
                {
                    m_TxtBoxRptDestination.Text = previousText;
                    bool IsSpecifiedPathValid = m_CurrentParamSet.Validate();
                    // When the set itself is invalid, the error icons from
                    // ValidateCurrentParameterSet take precedence and no warning is shown.
                    if (!IsSpecifiedPathValid)
                    {
                        ValidateCurrentParameterSet();
                        return;
                    }

                    if (e != null)
                    {
                        e.Cancel = true;
                    }

                    // The timer tick is handled by UIControlUtilities.HandleTimerEvent.
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    // Other icons are cleared first so only the warning shows beside the box.
                    ClearIcons(m_TxtBoxRptDestination);
                    m_WarningProvider.SetError(m_TxtBoxRptDestination, ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TxtBoxRptDestination, ex.Message);

                }

            }
        }

        /// <summary>
        /// Looks for the UI controls having the same name parameters in a flat list in CurrentParamSet
        /// sets the Tag property of each control with correspoing Key and also adds them to the Lists in the same order.
        /// The Lists would be used for setting the error and warning provider if the param values are not valid.
        /// Sets the Tag of the each control to the Key of the corresponding parameter value.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // Both buttons of each radio pair start with the same key. SetTagForResultsRadioBtns
            // and its siblings later blank the tag of whichever button is unchecked.
            m_RadioBtnAllResults.Tag = PSetPrintQualReportOptions.KeyContentToInclude;
            m_RadioBtnHighLightedResults.Tag = PSetPrintQualReportOptions.KeyContentToInclude;

            m_ChkBoxPrintRpt.Tag = PSetPrintQualReportOptions.KeyPrintReport;
            m_ComboPrinters.Tag = PSetPrintQualReportOptions.KeyPrinterName;
            m_ChkBoxPrintPreview.Tag = PSetPrintQualReportOptions.KeyPrintPreview;

            m_ChkBoxSaveRpt.Tag = PSetPrintQualReportOptions.KeySaveReport;
            m_RadioBtnSaveInDataFile.Tag = PSetPrintQualReportOptions.KeySaveReportInsideDataFile;
            m_RadioBtnSaveAtSpecDir.Tag = PSetPrintQualReportOptions.KeySaveReportInsideDataFile;
            m_TxtBoxRptDestination.Tag = PSetPrintQualReportOptions.KeySpecifiedReportDirectory;
            m_RadioBtnOverwrite.Tag = PSetPrintQualReportOptions.KeyOverwriteExistingReport;
            m_RadioBtnAutoGenerate.Tag = PSetPrintQualReportOptions.KeyOverwriteExistingReport;

            m_ChkBoxSeperateRptPerDataFile.Tag = PSetPrintQualReportOptions.KeySeparateReportPerDataFile;

            // Adding all the keys to the list in the same order as parameters are sitting in this parameter set
            // User Inputs
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeyContentToInclude);

            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeyPrintReport);
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeyPrinterName);
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeyPrintPreview);

            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeySaveReport);
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeySaveReportInsideDataFile);
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeySpecifiedReportDirectory);
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeyOverwriteExistingReport);
            m_ListOfKeys.Add(PSetPrintQualReportOptions.KeySeparateReportPerDataFile);

            // Associates and adds all the controls to the list in the same order as parameters are sitting in this parameter set
            // User Inputs
            m_ListOfControls.Add(m_RadioBtnAllResults);
            m_ListOfControls.Add(m_RadioBtnHighLightedResults);

            m_ListOfControls.Add(m_ChkBoxPrintRpt);
            m_ListOfControls.Add(m_ComboPrinters);
            m_ListOfControls.Add(m_ChkBoxPrintPreview);

            m_ListOfControls.Add(m_ChkBoxSaveRpt);
            m_ListOfControls.Add(m_RadioBtnSaveInDataFile);
            m_ListOfControls.Add(m_RadioBtnSaveAtSpecDir);
            m_ListOfControls.Add(m_TxtBoxRptDestination);
            m_ListOfControls.Add(m_RadioBtnOverwrite);
            m_ListOfControls.Add(m_RadioBtnAutoGenerate);
            m_ListOfControls.Add(m_ChkBoxSeperateRptPerDataFile);
        }

        private void SetDisplayLabels()
        {
            // Check box texts come from the parameters' display names, replacing the designer
            // texts.
            m_ChkBoxPrintRpt.Text = ((BoolParameter)m_OriginalParamSet[PSetPrintQualReportOptions.KeyPrintReport]).DisplayName;
            m_ChkBoxPrintPreview.Text = ((BoolParameter)m_OriginalParamSet[PSetPrintQualReportOptions.KeyPrintPreview]).DisplayName;

            m_ChkBoxSaveRpt.Text = ((BoolParameter)m_OriginalParamSet[PSetPrintQualReportOptions.KeySaveReport]).DisplayName;
            
            m_ChkBoxSeperateRptPerDataFile.Text = ((BoolParameter)m_OriginalParamSet[PSetPrintQualReportOptions.KeySeparateReportPerDataFile]).DisplayName;
        }

        /// <summary>
        /// This is called from the constructor and at the end of every PopulateUIControl. Apart
        /// from the constructor call, each call must follow DisableEventHandlers, or every handler
        /// is attached twice and fires twice.
        /// </summary>
        private void EnableEventHandlers()
        {
            // Only one button of each radio pair is hooked. CheckedChanged fires both when a
            // button is checked and when it is unchecked, so one handler sees every switch in the
            // pair.
            this.m_RadioBtnAllResults.CheckedChanged += new EventHandler(this.OnResultsRadioBtnCheckedChanged);
            this.m_ChkBoxPrintRpt.Click += new EventHandler(this.OnChkBoxClicked);
            this.m_ChkBoxPrintPreview.Click += new EventHandler(this.OnChkBoxClicked);
            this.m_ChkBoxSaveRpt.Click += new EventHandler(this.OnChkBoxClicked);
            this.m_RadioBtnOverwrite.CheckedChanged += new EventHandler(this.OnOverwriteRadioBtnCheckedChanged);
            this.m_RadioBtnSaveInDataFile.CheckedChanged += new EventHandler(this.OnRptDestDataFileBtnCheckedChanged);
            this.m_Timer.Tick += new EventHandler(this.OnTimerTick);
            this.m_TxtBoxRptDestination.Validating += new CancelEventHandler(this.OnTxtBoxValidating);
            this.m_TxtBoxRptDestination.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_ComboPrinters.SelectedIndexChanged += new EventHandler(this.OnComboSelectedIndexChanged);
            this.m_BtnBrowse.Click += new EventHandler(this.OnBtnClicked);
            this.m_ComboPrinters.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_ChkBoxPrintPreview.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnSaveInDataFile.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnSaveAtSpecDir.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_TxtBoxRptDestination.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnOverwrite.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnAutoGenerate.EnabledChanged += new EventHandler(this.OnControlEnableChanged);
            this.m_ComboPrinters.DropDown += new EventHandler(this.OnPrinterComboDropDown);
            this.m_ChkBoxSeperateRptPerDataFile.Click += new EventHandler(this.OnChkBoxClicked);
            this.m_GrpBoxOverwrite.MouseDown += new MouseEventHandler(OnMouseDownOnControl);
            this.m_GrpBoxPrintRpt.MouseDown += new MouseEventHandler(OnMouseDownOnControl);
            this.m_GrpBoxResults.MouseDown += new MouseEventHandler(OnMouseDownOnControl);
            this.m_GrpBoxSaveRpt.MouseDown += new MouseEventHandler(OnMouseDownOnControl);

            this.VisibleChanged += new EventHandler(this.PrintQualReportOptionsUI_VisibleChanged);

        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when target and
        /// method match.
        /// </summary>
        private void DisableEventHandlers()
        {
            this.m_RadioBtnAllResults.CheckedChanged -= new EventHandler(this.OnResultsRadioBtnCheckedChanged);
            this.m_ChkBoxPrintRpt.Click -= new EventHandler(this.OnChkBoxClicked);
            this.m_ChkBoxPrintPreview.Click -= new EventHandler(this.OnChkBoxClicked);
            this.m_ChkBoxSaveRpt.Click -= new EventHandler(this.OnChkBoxClicked);
            this.m_RadioBtnOverwrite.CheckedChanged -= new EventHandler(this.OnOverwriteRadioBtnCheckedChanged);
            this.m_RadioBtnSaveInDataFile.CheckedChanged -= new EventHandler(this.OnRptDestDataFileBtnCheckedChanged);
            this.m_Timer.Tick -= new EventHandler(this.OnTimerTick);
            this.m_TxtBoxRptDestination.Validating -= new CancelEventHandler(this.OnTxtBoxValidating);
            this.m_TxtBoxRptDestination.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            this.m_ComboPrinters.SelectedIndexChanged -= new EventHandler(this.OnComboSelectedIndexChanged);
            this.m_BtnBrowse.Click -= new EventHandler(this.OnBtnClicked);
            this.m_ComboPrinters.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_ChkBoxPrintPreview.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnSaveInDataFile.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnSaveAtSpecDir.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_TxtBoxRptDestination.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnOverwrite.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_RadioBtnAutoGenerate.EnabledChanged -= new EventHandler(this.OnControlEnableChanged);
            this.m_ChkBoxSeperateRptPerDataFile.Click -= new EventHandler(this.OnChkBoxClicked);
            this.m_GrpBoxOverwrite.MouseDown -= new MouseEventHandler(OnMouseDownOnControl);
            this.m_GrpBoxPrintRpt.MouseDown -= new MouseEventHandler(OnMouseDownOnControl);
            this.m_GrpBoxResults.MouseDown -= new MouseEventHandler(OnMouseDownOnControl);
            this.m_GrpBoxSaveRpt.MouseDown -= new MouseEventHandler(OnMouseDownOnControl);

            this.VisibleChanged -= new EventHandler(this.PrintQualReportOptionsUI_VisibleChanged);
        }

        /// <summary>
        /// Populates the fields in the UI based on the CurrentParameter Set
        /// </summary>
        private void PopulateUIControl()
        {

            if (m_CurrentParamSet != null)
            {
                // Handlers are detached while controls are filled. Setting Checked, SelectedIndex
                // or Text would otherwise raise CheckedChanged, Click or SelectedIndexChanged,
                // write the values back into m_CurrentParamSet and redraw icons part way through
                // the fill.
                DisableEventHandlers();
                SetDisplayLabels();

                //Filling up the list of printers in the combo.
                FillPrinterComboBox();

                // The gap is measured from the current group positions before anything is moved,
                // and every group is then stacked with it. With the designer layout, the print
                // group bottom is 78 + 89 = 167 and the save group top is 173, so the gap is 6.
                // Hiding the results group then gives print top 3, save top 3 + 89 + 6 = 98 and
                // height 98 + 188 + 6 = 292.
                int gap = m_GrpBoxSaveRpt.Top - m_GrpBoxPrintRpt.Bottom;

                // Hiding the report contents group as the search result is already containing that information.
                if (m_CurrentParamSet.ReportType == ReportStyleType.ConformerLabel
                    || m_CurrentParamSet.ReportType == ReportStyleType.ConformerSummary
                    || m_CurrentParamSet.ReportType == ReportStyleType.ToxSummary
                    || m_CurrentParamSet.WorklistSettings)
                {
                    m_GrpBoxResults.Visible = false;
                    m_GrpBoxPrintRpt.Top = m_GrpBoxResults.Top;
                    m_GrpBoxSaveRpt.Top = m_GrpBoxPrintRpt.Bottom + gap;
                    this.Height = m_GrpBoxSaveRpt.Bottom + gap;
                }
                else
                {
                    m_GrpBoxResults.Visible = true;
                    m_GrpBoxResults.Top = gap;
                    m_GrpBoxPrintRpt.Top = m_GrpBoxResults.Bottom + gap;
                    m_GrpBoxSaveRpt.Top = m_GrpBoxPrintRpt.Bottom + gap;
                    this.Height = m_GrpBoxSaveRpt.Bottom + gap;

                }

                // The Visible test makes this shrink happen only once. Later calls, such as the
                // one from VisibleChanged, find the preview box already hidden and do not shrink
                // the group again. With the designer height of 17, the print group goes from 89 to
                // 72.
                if (m_CurrentParamSet.WorklistSettings && m_ChkBoxPrintPreview.Visible)
                {
                    m_ChkBoxPrintPreview.Visible = !m_CurrentParamSet.WorklistSettings;
                    m_GrpBoxPrintRpt.Height = m_GrpBoxPrintRpt.Height - m_ChkBoxPrintPreview.Height;
                    m_GrpBoxSaveRpt.Top = m_GrpBoxSaveRpt.Top - m_ChkBoxPrintPreview.Height;
                    this.Height = m_GrpBoxSaveRpt.Bottom + gap;
                }

                //Select the printer if available otherwise select the default
                if (m_ComboPrinters.Items.Contains(m_CurrentParamSet.PrinterName))
                {
                    int tempIndex = m_ComboPrinters.Items.IndexOf(m_CurrentParamSet.PrinterName);
                    if (tempIndex >= 0)
                    {
                        m_ComboPrinters.SelectedIndex = tempIndex;
                    }
                }
                else
                {
                    // Index 0 always holds the default-printer entry, because FillPrinterComboBox
                    // adds it first, even when the installed printers cannot be read. A stored
                    // printer that is not installed is replaced by that entry in the current set,
                    // so it can show as changed.
                    m_ComboPrinters.SelectedIndex = 0;                    
                    m_CurrentParamSet.PrinterName = Properties.Resources.DefaultPrinter;
                }

                m_ComboPrinters.Refresh();

                m_ChkBoxPrintRpt.Checked = m_CurrentParamSet.PrintReport;
                m_ChkBoxPrintPreview.Checked = m_CurrentParamSet.PrintPreview;

                m_ChkBoxSaveRpt.Checked = m_CurrentParamSet.SaveReport;
                m_ChkBoxSeperateRptPerDataFile.Checked = m_CurrentParamSet.SeparateReportPerDataFile;
                
                if (m_CurrentParamSet.ContentToInclude == ContentToInclude.AllResults)
                {
                    m_RadioBtnAllResults.Checked = true;
                }
                else if (m_CurrentParamSet.ContentToInclude == ContentToInclude.HighlightedResults)
                {
                    m_RadioBtnHighLightedResults.Checked = true;
                }

                // Both buttons are set explicitly, because the event handlers are detached during
                // the fill.
                m_RadioBtnSaveInDataFile.Checked = m_CurrentParamSet.SaveReportInsideDataFile;
                m_RadioBtnSaveAtSpecDir.Checked = !m_CurrentParamSet.SaveReportInsideDataFile;

                m_RadioBtnOverwrite.Checked = m_CurrentParamSet.OverwriteExistingReport;
                m_RadioBtnAutoGenerate.Checked = !m_CurrentParamSet.OverwriteExistingReport;

                m_TxtBoxRptDestination.Text = m_CurrentParamSet.SpecifiedReportDirectory;
                
                // Handlers are attached again before the Enabled states below are set, so
                // OnControlEnableChanged runs for every control that becomes disabled and clears
                // its icons. Setting Enabled before this line would leave stale icons on disabled
                // controls.
                EnableEventHandlers();

                // Enabling / Disabling the controls.
                m_ComboPrinters.Enabled = m_CurrentParamSet.PrintReport;
                m_ChkBoxPrintPreview.Enabled = m_CurrentParamSet.PrintReport;

                m_RadioBtnAutoGenerate.Enabled = m_CurrentParamSet.SaveReport;
                m_RadioBtnOverwrite.Enabled = m_CurrentParamSet.SaveReport;
                m_RadioBtnSaveAtSpecDir.Enabled = m_CurrentParamSet.SaveReport;

                // These report types never allow saving inside the data file, whatever SaveReport
                // says.
                if (m_CurrentParamSet.ReportType == ReportStyleType.ConformerLabel
                    || m_CurrentParamSet.ReportType == ReportStyleType.ConformerSummary
                    || m_CurrentParamSet.ReportType == ReportStyleType.ToxSummary)
                {
                    m_RadioBtnSaveInDataFile.Enabled = false;
                }
                else
                {
                    m_RadioBtnSaveInDataFile.Enabled = m_CurrentParamSet.SaveReport;
                }

                // The directory box and Browse button are usable only when saving is on and the
                // report is not kept inside the data file.
                m_TxtBoxRptDestination.Enabled = m_CurrentParamSet.SaveReport && !(m_CurrentParamSet.SaveReportInsideDataFile);
                m_BtnBrowse.Enabled = m_CurrentParamSet.SaveReport && !(m_CurrentParamSet.SaveReportInsideDataFile);
                m_GrpBoxOverwrite.Enabled = m_CurrentParamSet.SaveReport;
            }
        }

        /// <summary>
        /// Check for changes in params and set icon
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            string backUppedData = string.Empty;

            // The original value is given to the helper as "Checked" or "Unchecked" text for the
            // change marker.
            if ( (m_OriginalParamSet[PSetPrintQualReportOptions.KeySeparateReportPerDataFile] as BoolParameter).Value)
            {
                backUppedData = "Checked";
            }
            else
            {
                backUppedData = "Unchecked";
            }

            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet,
                                        m_ChkBoxSeperateRptPerDataFile, this.m_ErrorProvider,
                                        this.m_ChangeProvider, this.m_WarningProvider, backUppedData, m_ToolTip);

            // Radio pairs are compared by value here rather than through
            // CheckForChangedParamAndSetIcon, because the key may sit on either button of the
            // pair.
            if (m_CurrentParamSet.ContentToInclude != m_OriginalParamSet.ContentToInclude)
            {
                EnumParameter<ContentToInclude> originalContentToInclude =
                           m_OriginalParamSet[PSetPrintQualReportOptions.KeyContentToInclude] as EnumParameter<ContentToInclude>;


                if (originalContentToInclude.Value == ContentToInclude.AllResults)
                {
                    // The original choice is described by the label of its radio button.
                    backUppedData = m_RadioBtnAllResults.Text;
                }
                else if (originalContentToInclude.Value == ContentToInclude.HighlightedResults)
                {
                    backUppedData = m_RadioBtnHighLightedResults.Text;
                }

                // Both buttons are cleared first, so no icon stays on the button that was checked
                // before.
                ClearIcons(m_RadioBtnAllResults);
                ClearIcons(m_RadioBtnHighLightedResults);

                UIControlUtilities.SetChangeIconForCheckedRadioBtns(new RadioButton[2] { m_RadioBtnAllResults, m_RadioBtnHighLightedResults },
                                                  m_ErrorProvider, m_ChangeProvider, m_WarningProvider, backUppedData, m_ToolTip);

            }

            else
            {
                ClearIcons(m_RadioBtnAllResults);
                ClearIcons(m_RadioBtnHighLightedResults);
            }

            if ((m_OriginalParamSet[PSetPrintQualReportOptions.KeyPrintReport] as BoolParameter).Value)
            {
                backUppedData = "Checked";
            }
            else
            {
                backUppedData = "Unchecked";
            }

            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet,
                                         this.m_ChkBoxPrintRpt, this.m_ErrorProvider,
                                         this.m_ChangeProvider, this.m_WarningProvider, backUppedData, m_ToolTip);

            // Printer and preview change icons are set only while the controls are enabled.
            // Disabled controls lose their icons through OnControlEnableChanged.
            if (m_ComboPrinters.Enabled)
            {
                backUppedData = (m_OriginalParamSet[PSetPrintQualReportOptions.KeyPrinterName] as StringParameter).Value;

                UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet,
                                                this.m_ComboPrinters, this.m_ErrorProvider,
                                                this.m_ChangeProvider, this.m_WarningProvider, backUppedData, m_ToolTip);

            }

            if (m_ChkBoxPrintPreview.Enabled)
            {
                if ((m_OriginalParamSet[PSetPrintQualReportOptions.KeyPrintPreview] as BoolParameter).Value)
                {
                    backUppedData = "Checked";
                }
                else
                {
                    backUppedData = "Unchecked";
                }

                UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet,
                                            this.m_ChkBoxPrintPreview, this.m_ErrorProvider,
                                            this.m_ChangeProvider, this.m_WarningProvider, backUppedData, m_ToolTip);
                
            }

            if ((m_OriginalParamSet[PSetPrintQualReportOptions.KeySaveReport] as BoolParameter).Value)
            {
                backUppedData = "Checked";
            }
            else
            {
                backUppedData = "Unchecked";
            }

            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet,
                                         this.m_ChkBoxSaveRpt, this.m_ErrorProvider,
                                         this.m_ChangeProvider, this.m_WarningProvider, backUppedData, m_ToolTip);

            // When saving is off, the save controls are disabled, and their icons were cleared
            // when they became disabled.
            if (m_CurrentParamSet.SaveReport)
            {
                if (m_CurrentParamSet.SaveReportInsideDataFile != m_OriginalParamSet.SaveReportInsideDataFile)
                {
                    if ((m_OriginalParamSet[PSetPrintQualReportOptions.KeySaveReportInsideDataFile] as
                    BoolParameter).Value)
                    {
                        // These texts describe the original choice and follow the radio button
                        // labels.
                        backUppedData = "Inside data file's reports subdirectory";
                    }
                    else
                    {
                        backUppedData = "At specified directory";
                    }

                    ClearIcons(m_RadioBtnSaveInDataFile);
                    ClearIcons(m_RadioBtnSaveAtSpecDir);


                    UIControlUtilities.SetChangeIconForCheckedRadioBtns(new RadioButton[2] { m_RadioBtnSaveInDataFile, m_RadioBtnSaveAtSpecDir },
                                                      m_ErrorProvider, m_ChangeProvider, m_WarningProvider, backUppedData, m_ToolTip);
                }
                else
                {
                    ClearIcons(m_RadioBtnSaveAtSpecDir);
                    ClearIcons(m_RadioBtnSaveInDataFile);
                }

                if (m_CurrentParamSet.OverwriteExistingReport != m_OriginalParamSet.OverwriteExistingReport)
                {
                    if ((m_OriginalParamSet[PSetPrintQualReportOptions.KeyOverwriteExistingReport]
                            as BoolParameter).Value)
                    {
                        backUppedData = "Overwrite existing report";
                    }
                    else
                    {
                        backUppedData = "Auto-generate new report file name";
                    }


                    ClearIcons(m_RadioBtnOverwrite);
                    ClearIcons(m_RadioBtnAutoGenerate);


                    UIControlUtilities.SetChangeIconForCheckedRadioBtns(new RadioButton[2] { m_RadioBtnOverwrite, m_RadioBtnAutoGenerate },
                                                      m_ErrorProvider, m_ChangeProvider, m_WarningProvider, backUppedData, m_ToolTip);
                }
                else
                {
                    ClearIcons(m_RadioBtnOverwrite);
                    ClearIcons(m_RadioBtnAutoGenerate);
                }

                // The directory is compared only while it can be edited, which means saving is on
                // and the data-file option is not selected.
                if (m_TxtBoxRptDestination.Enabled)
                {
                    backUppedData = (m_OriginalParamSet[PSetPrintQualReportOptions.KeySpecifiedReportDirectory]
                                                        as StringParameter).Value;

                    UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet,
                                                this.m_TxtBoxRptDestination, this.m_ErrorProvider,
                                                this.m_ChangeProvider, this.m_WarningProvider, backUppedData, m_ToolTip);
                    
                }
                else
                {
                    ClearIcons(m_TxtBoxRptDestination);
                }

            }
        }


        /// <summary>
        /// Reset error provider of each parameter control
        /// </summary>
        private void ResetErrorState()
        {

            // All twelve parameter controls, including both buttons of each radio pair.
            UIControlUtilities.ResetErrorState(new Control[12] { m_RadioBtnAllResults, m_RadioBtnHighLightedResults, m_RadioBtnAutoGenerate, m_RadioBtnOverwrite, 
                                                                m_RadioBtnSaveAtSpecDir, m_RadioBtnSaveInDataFile, m_ChkBoxSaveRpt, m_ChkBoxPrintPreview, m_ChkBoxPrintRpt,
                                                                m_TxtBoxRptDestination, m_ComboPrinters, m_ChkBoxSeperateRptPerDataFile }, m_ErrorProvider);
        }

        /// <summary>
        /// Clear the error, change and warning provider of the given control.
        /// </summary>
        /// <param name="control">The control whose icons are cleared.</param>
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Validate current parameter set.
        /// If Valid, Set Error Provider for all controls.
        /// If Not Valid, Display the error provider and warning icons for invalid parameters
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            // If parameters are valid,
            // Mark all the controls having Errors as valid controls
            // ErrorProviders
            if (m_CurrentParamSet.Validate())
            {
                // When the set is valid, the key and control lists are given to the helper to mark
                // every control as valid.
                UIControlUtilities.SetErrorAndWarningProviderForControls(this.m_ListOfKeys, this.m_ListOfControls,
                                                                            this.m_ErrorProvider, m_WarningProvider);
            }
            else
            {
                // m_ErrorInfo is passed by ref to each call, and it is what
                // IParamControl.ErrorMessage returns.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxPrintPreview, m_ErrorProvider,
                                m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxPrintRpt, m_ErrorProvider,
                                m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxSaveRpt, m_ErrorProvider,
                                m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ComboPrinters, m_ErrorProvider,
                                m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TxtBoxRptDestination, m_ErrorProvider,
                                m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxSeperateRptPerDataFile, m_ErrorProvider,
                                m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                // After SetTagFor*RadioBtns, only the checked button of each pair carries the key
                // and the other has an empty tag. These checks send the error icon only to the
                // selected button. Tags are never null here, because
                // AssociateControlsWithParameters sets every one.
                if (!string.IsNullOrEmpty(m_RadioBtnAllResults.Tag.ToString()))
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnAllResults, m_ErrorProvider,
                                    m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);                    

                }
                
                if (!string.IsNullOrEmpty(m_RadioBtnHighLightedResults.Tag.ToString()))
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnHighLightedResults,
                                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

                }

                if (!string.IsNullOrEmpty(m_RadioBtnAutoGenerate.Tag.ToString()))
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnAutoGenerate,
                                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }

                if (!string.IsNullOrEmpty(m_RadioBtnOverwrite.Tag.ToString()))
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnOverwrite,
                                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }

                if (!string.IsNullOrEmpty(m_RadioBtnSaveAtSpecDir.Tag.ToString()))
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnSaveAtSpecDir,
                                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }

                if (!string.IsNullOrEmpty(m_RadioBtnSaveInDataFile.Tag.ToString()))
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_RadioBtnSaveInDataFile,
                                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }
            } // end of else of if
        }

        /// <summary>
        /// Properly sets the tag to the associated key based on user's selection
        /// of Results radio buttons i.e., All results & Highlighted results.
        /// </summary>
        /// Since the collection m_ListOfControls would always be associated with
        /// same keys (only one key here) in the same order, there is no validation necessary.
        private void SetTagForResultsRadioBtns()
        {
            if (m_RadioBtnAllResults.Checked)
            {
                m_RadioBtnAllResults.Tag = PSetPrintQualReportOptions.KeyContentToInclude;
                m_RadioBtnHighLightedResults.Tag = string.Empty;
            }
            else
            {
                m_RadioBtnAllResults.Tag = string.Empty;
                m_RadioBtnHighLightedResults.Tag = PSetPrintQualReportOptions.KeyContentToInclude;
            }
        }

        /// <summary>
        /// Properly sets the tag to the associated key based on user's selection
        /// of overwrite radio buttons i.e., overwrite & auto-generate new name.
        /// </summary>
        /// Since the collection m_ListOfControls would always be associated with
        /// same keys (only one key here) in the same order, there is no validation necessary.
        private void SetTagForOverwriteRadioBtns()
        {
            if (m_RadioBtnOverwrite.Checked)
            {
                m_RadioBtnOverwrite.Tag = PSetPrintQualReportOptions.KeyOverwriteExistingReport;
                m_RadioBtnAutoGenerate.Tag = string.Empty;
            }
            else
            {
                m_RadioBtnOverwrite.Tag = string.Empty;
                m_RadioBtnAutoGenerate.Tag = PSetPrintQualReportOptions.KeyOverwriteExistingReport;
            }
        }

        /// <summary>
        /// Properly sets the tag to the associated key based on user's selection
        /// of report destination radio btns.
        /// </summary>
        private void SetTagForReportDestRadioBtns()
        {
            if (m_RadioBtnSaveInDataFile.Checked)
            {
                m_RadioBtnSaveInDataFile.Tag = PSetPrintQualReportOptions.KeySaveReportInsideDataFile;
                m_RadioBtnSaveAtSpecDir.Tag = string.Empty;
            }
            else
            {
                m_RadioBtnSaveInDataFile.Tag = string.Empty;
                m_RadioBtnSaveAtSpecDir.Tag = PSetPrintQualReportOptions.KeySaveReportInsideDataFile;
            }
        }

        private void FillPrinterComboBox()
        {
            // The list is rebuilt from scratch each time, with the default entry always first.
            m_ComboPrinters.Items.Clear();
            m_ComboPrinters.Items.Add(Properties.Resources.DefaultPrinter);
            PrinterSettings.StringCollection installedPrinters;
            try
            {
                installedPrinters = PrinterSettings.InstalledPrinters;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Ignoring exception while getting installed printers " + e.Message);
                // On failure the list keeps only the default-printer entry.
                return;
            }
            foreach (string printer in installedPrinters)
            {
                m_ComboPrinters.Items.Add(printer);
            }

            m_ComboPrinters.SelectedIndex = 0;
            m_ComboPrinters.Refresh();
        }

        /// <summary>
        /// The list is rebuilt on each drop-down, so printers added or removed since the last fill
        /// appear.
        /// </summary>
        private void OnPrinterComboDropDown(object sender, EventArgs e)
        {
            object selectedPrinter = m_ComboPrinters.SelectedItem;
            this.m_ComboPrinters.SelectedIndexChanged -= new EventHandler(this.OnComboSelectedIndexChanged);
            FillPrinterComboBox();
            int selectedIndex = (selectedPrinter != null) ? m_ComboPrinters.Items.IndexOf(selectedPrinter) : -1;
            if (selectedIndex >= 0)
            {
                m_ComboPrinters.SelectedIndex = selectedIndex;
            }
            this.m_ComboPrinters.SelectedIndexChanged += new EventHandler(this.OnComboSelectedIndexChanged);
            if (selectedIndex < 0)
            {
                OnComboSelectedIndexChanged(m_ComboPrinters, EventArgs.Empty);
            }

        }

        /// <summary>
        /// Common event handler for the Overwrite radio buttons - Overwrite and Append with file name
        /// </summary>
        private void OnOverwriteRadioBtnCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtnCtrl = sender as RadioButton;

            if (rdoBtnCtrl != null)
            {
                
                //Setting the new Value to the parameter
                //if selected.
                if (rdoBtnCtrl.Checked)
                {
                    m_CurrentParamSet.OverwriteExistingReport = true;
                }
                else
                {
                    m_CurrentParamSet.OverwriteExistingReport = false;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

                //Make the control with Valid tag
                SetTagForOverwriteRadioBtns();

            }
        }

        /// <summary>
        /// Common event handler for all the controls of Print option.
        /// It occurs whenever any of its state changes from enable to disable and vice versa.
        /// This would remove the icons of all controls which are transitioning from enabled state 
        /// to disabled state.
        /// </summary>
        private void OnControlEnableChanged(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // Only the move to disabled clears icons. Icons come back on re-enable through the
            // next CheckForChangesAndSetIcon.
            if ((ctrl != null) && (!ctrl.Enabled))
            {
                ClearIcons(ctrl);
            }
        }

        /// <summary>
        /// Called when Browse button is clicked.
        /// </summary>
        private void OnBtnClicked(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowseDlg = new FolderBrowserDialog();

            folderBrowseDlg.Description = "Save Report To:";
            // The dialog opens at the directory currently stored in the set.
            folderBrowseDlg.SelectedPath = m_CurrentParamSet.SpecifiedReportDirectory;
            if (folderBrowseDlg.ShowDialog() == DialogResult.OK)
            {
                // A null CancelEventArgs means there is no validation event to cancel.
                SetReportDestinationPath(folderBrowseDlg.SelectedPath, null);
            }
        }

        /// <summary>
        /// Event handler when Report Dest Radiobutton value is changed.
        /// </summary>
        private void OnRptDestDataFileBtnCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtnCtrl = sender as RadioButton;

            if (rdoBtnCtrl != null)
            {
                
                //Setting the new Value to the parameter
                //if selected.
                if (rdoBtnCtrl.Checked)
                {
                    m_CurrentParamSet.SaveReportInsideDataFile = true;
                }
                else
                {
                    m_CurrentParamSet.SaveReportInsideDataFile = false;
                }

                //Enabling and disabling the textbox and browse button
                //based on the radiobuttons selected.
                m_TxtBoxRptDestination.Enabled = !(m_CurrentParamSet.SaveReportInsideDataFile);
                m_BtnBrowse.Enabled = !(m_CurrentParamSet.SaveReportInsideDataFile);

                //Setting up change icon and error provider.
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();

                //Make the control with Valid tag
                SetTagForReportDestRadioBtns();
            }
        }

        /// <summary>
        /// Event handler when Results Radiobutton value is changed.
        /// </summary>
        private void OnResultsRadioBtnCheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdoBtnCtrl = sender as RadioButton;

            if ((rdoBtnCtrl != null) && (m_CurrentParamSet != null))
            {
                //Setting the new Value to the parameter
                //if selected.
                if (rdoBtnCtrl.Checked)
                {
                    m_CurrentParamSet.ContentToInclude = ContentToInclude.AllResults;
                }
                else
                {
                    m_CurrentParamSet.ContentToInclude = ContentToInclude.HighlightedResults;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                SetTagForResultsRadioBtns();

            }
        }

        /// <summary>
        /// Event Handler for Mouse Down event on controls contained in this UserControl
        /// </summary>
        private void OnMouseDownOnControl(object sender, MouseEventArgs e)
        {
            // Mouse-down on a group box is forwarded to this control's OnMouseDown, so MouseDown
            // listeners on the control also receive these clicks.
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Event handler when any of the checkboxes is clicked.
        /// </summary>
        private void OnChkBoxClicked(object sender, EventArgs e)
        {
            CheckBox chkBoxCtrl = sender as CheckBox;

            if (chkBoxCtrl != null)
            {
                // Convert.ToString returns an empty string for a null tag, so Equals never throws
                // here.
                string paramKey = Convert.ToString(chkBoxCtrl.Tag);

                if (paramKey.Equals(PSetPrintQualReportOptions.KeyPrintReport))
                {
                    m_CurrentParamSet.PrintReport = chkBoxCtrl.Checked;
                    m_ComboPrinters.Enabled = m_CurrentParamSet.PrintReport;
                    m_ChkBoxPrintPreview.Enabled = m_CurrentParamSet.PrintReport;
                }
                else if (paramKey.Equals(PSetPrintQualReportOptions.KeyPrintPreview))
                {
                    m_CurrentParamSet.PrintPreview = chkBoxCtrl.Checked;                    
                }
                else if (paramKey.Equals(PSetPrintQualReportOptions.KeySaveReport))
                {
                    m_CurrentParamSet.SaveReport = chkBoxCtrl.Checked;
                    // These Enabled rules mirror PopulateUIControl and must be kept in step with
                    // it.
                    m_RadioBtnOverwrite.Enabled = m_CurrentParamSet.SaveReport;
                    m_RadioBtnAutoGenerate.Enabled = m_CurrentParamSet.SaveReport;

                    // This must follow the same report-type rule as PopulateUIControl, or the
                    // data-file option is re-enabled for those types.
                    if (m_CurrentParamSet.ReportType != ReportStyleType.ConformerLabel
                    && m_CurrentParamSet.ReportType != ReportStyleType.ConformerSummary
                    && m_CurrentParamSet.ReportType != ReportStyleType.ToxSummary)
                    {
                        m_RadioBtnSaveInDataFile.Enabled = m_CurrentParamSet.SaveReport;
                    }
                    
                    m_RadioBtnSaveAtSpecDir.Enabled = m_CurrentParamSet.SaveReport;
                    m_TxtBoxRptDestination.Enabled = m_CurrentParamSet.SaveReport &&
                                                        !(m_CurrentParamSet.SaveReportInsideDataFile);
                    m_BtnBrowse.Enabled = m_CurrentParamSet.SaveReport && !(m_CurrentParamSet.SaveReportInsideDataFile);
                    m_GrpBoxOverwrite.Enabled = m_CurrentParamSet.SaveReport;
                }
                else if (paramKey.Equals(PSetPrintQualReportOptions.KeySeparateReportPerDataFile))
                {
                   m_CurrentParamSet.SeparateReportPerDataFile = chkBoxCtrl.Checked;
                }

                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
                
            }
        }

        /// <summary>
        /// Event handler for timer.
        /// When window is minimized, this event occurs and removes the icons
        /// from the window.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Throws an event to indicate the data in control has been changed.
        /// Involved mostly for Cancel.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control ctrl = sender as Control;
            //The below condition is used for Canceling only. If any warning or error occurred
            //and pressed Cancel, we would like to clear all the errors and let the binding manager to 
            //throw away the data.
            if (m_ErrorProvider.GetError(ctrl) != string.Empty ||
                m_WarningProvider.GetError(ctrl) != string.Empty)
            {
                ClearIcons(ctrl);
                // The event is fired asynchronously, so subscribers run after this key press
                // handler returns.
                EventHelper.FireEventAsynchronously(ce, new object[] { this, EventArgs.Empty });

            }
            else
            {
                // m_EventRaised is cleared only when ParameterSets is assigned, so later key
                // presses do not raise the event again until then.
                if (!m_EventRaised)
                {
                    EventHelper.FireEventAsynchronously(ce, new object[] { this, EventArgs.Empty });
                    m_EventRaised = true;
                }
            }
        }

        /// <summary>
        /// Event handler when Selected index is changed.
        /// </summary>
        private void OnComboSelectedIndexChanged(object sender, EventArgs e)
        {
            
            ComboBox cmbBoxCtrl = sender as ComboBox;
            if (cmbBoxCtrl != null)
            {
                //Get the parameter key from the tag.
                string paramKey = Convert.ToString(cmbBoxCtrl.Tag);

                //Because the tag property of the control would be in sync with
                //the collection m_ListOfControls and m_ListOfKeys lists, once the control is known
                //as associated with a parameter we could directly use the value of the correcponding key
                //for getting the parameter and setting the value without any checking.
                if (paramKey.Equals(PSetPrintQualReportOptions.KeyPrinterName))
                {
                    // Convert.ToString gives an empty string when nothing is selected.
                    m_CurrentParamSet.PrinterName = Convert.ToString(cmbBoxCtrl.SelectedItem);
                }

                //Check for changes and set icon for modified params 
                //and clear the icons for the ones without changes
                CheckForChangesAndSetIcon();

                //Validate current param set and set error 
                //providers for controls
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Called when the validation occurs. 
        /// Saves the value to current parameter set.
        /// </summary>
        private void OnTxtBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox txtBoxCtrl = sender as TextBox;

            if (txtBoxCtrl != null)
            {
                SetReportDestinationPath(txtBoxCtrl.Text, e);
            }
        }

        /// <summary>
        /// When Visible of this control changes, we need to populate 
        /// the controls with the CurrentParamSet 
        /// (since control has received an updated CurrentParamSet while it was not visible.)
        /// </summary>
        private void PrintQualReportOptionsUI_VisibleChanged(object sender, EventArgs e)
        {
            PrintQualReportOptionsUI control = sender as PrintQualReportOptionsUI;

            // The control is repopulated only when it becomes visible and a current set exists.
            if (control.Visible && m_CurrentParamSet != null)
            {
                PopulateUIControl();

            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">True when called from Dispose.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_GrpBoxResults = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxSeperateRptPerDataFile = new System.Windows.Forms.CheckBox();
            this.m_RadioBtnHighLightedResults = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnAllResults = new System.Windows.Forms.RadioButton();
            this.m_GrpBoxPrintRpt = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxPrintPreview = new System.Windows.Forms.CheckBox();
            this.m_ComboPrinters = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ChkBoxPrintRpt = new System.Windows.Forms.CheckBox();
            this.m_GrpBoxSaveRpt = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxSaveRpt = new System.Windows.Forms.CheckBox();
            this.m_BtnBrowse = new System.Windows.Forms.Button();
            this.m_TxtBoxRptDestination = new System.Windows.Forms.TextBox();
            this.m_GrpBoxOverwrite = new System.Windows.Forms.GroupBox();
            this.m_RadioBtnAutoGenerate = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnOverwrite = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnSaveAtSpecDir = new System.Windows.Forms.RadioButton();
            this.m_RadioBtnSaveInDataFile = new System.Windows.Forms.RadioButton();
            
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxResults.SuspendLayout();
            this.m_GrpBoxPrintRpt.SuspendLayout();
            this.m_GrpBoxSaveRpt.SuspendLayout();
            this.m_GrpBoxOverwrite.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxResults
            // 
            this.m_GrpBoxResults.Controls.Add(this.m_ChkBoxSeperateRptPerDataFile);
            this.m_GrpBoxResults.Controls.Add(this.m_RadioBtnHighLightedResults);
            this.m_GrpBoxResults.Controls.Add(this.m_RadioBtnAllResults);
            this.m_GrpBoxResults.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxResults.Name = "m_GrpBoxResults";
            this.m_GrpBoxResults.Size = new System.Drawing.Size(367, 69);
            this.m_GrpBoxResults.TabIndex = 0;
            this.m_GrpBoxResults.TabStop = false;
            this.m_GrpBoxResults.Text = "Report contents";
            // 
            // m_ChkBoxSeperateRptPerDataFile
            // 
            this.m_ChkBoxSeperateRptPerDataFile.AutoSize = true;
            this.m_ChkBoxSeperateRptPerDataFile.Location = new System.Drawing.Point(183, 20);
            this.m_ChkBoxSeperateRptPerDataFile.Name = "m_ChkBoxSeperateRptPerDataFile";
            this.m_ChkBoxSeperateRptPerDataFile.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxSeperateRptPerDataFile.TabIndex = 1;
            this.m_ChkBoxSeperateRptPerDataFile.Text = "checkBox2";
            this.m_ChkBoxSeperateRptPerDataFile.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnHighLightedResults
            // 
            this.m_RadioBtnHighLightedResults.AutoSize = true;
            this.m_RadioBtnHighLightedResults.Location = new System.Drawing.Point(9, 42);
            this.m_RadioBtnHighLightedResults.Name = "m_RadioBtnHighLightedResults";
            this.m_RadioBtnHighLightedResults.Size = new System.Drawing.Size(133, 17);
            this.m_RadioBtnHighLightedResults.TabIndex = 2;
            this.m_RadioBtnHighLightedResults.TabStop = true;
            this.m_RadioBtnHighLightedResults.Text = "Only highlighted results";
            this.m_RadioBtnHighLightedResults.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnAllResults
            // 
            this.m_RadioBtnAllResults.AutoSize = true;
            this.m_RadioBtnAllResults.Location = new System.Drawing.Point(9, 19);
            this.m_RadioBtnAllResults.Name = "m_RadioBtnAllResults";
            this.m_RadioBtnAllResults.Size = new System.Drawing.Size(69, 17);
            this.m_RadioBtnAllResults.TabIndex = 0;
            this.m_RadioBtnAllResults.TabStop = true;
            this.m_RadioBtnAllResults.Text = "All results";
            this.m_RadioBtnAllResults.UseVisualStyleBackColor = true;
            // 
            // m_GrpBoxPrintRpt
            // 
            this.m_GrpBoxPrintRpt.Controls.Add(this.m_ChkBoxPrintPreview);
            this.m_GrpBoxPrintRpt.Controls.Add(this.m_ComboPrinters);
            this.m_GrpBoxPrintRpt.Controls.Add(this.label1);
            this.m_GrpBoxPrintRpt.Controls.Add(this.m_ChkBoxPrintRpt);
            this.m_GrpBoxPrintRpt.Location = new System.Drawing.Point(3, 78);
            this.m_GrpBoxPrintRpt.Name = "m_GrpBoxPrintRpt";
            this.m_GrpBoxPrintRpt.Size = new System.Drawing.Size(367, 89);
            this.m_GrpBoxPrintRpt.TabIndex = 3;
            this.m_GrpBoxPrintRpt.TabStop = false;
            this.m_GrpBoxPrintRpt.Text = "Print report";
            // 
            // m_ChkBoxPrintPreview
            // 
            this.m_ChkBoxPrintPreview.AutoSize = true;
            this.m_ChkBoxPrintPreview.Location = new System.Drawing.Point(28, 63);
            this.m_ChkBoxPrintPreview.Name = "m_ChkBoxPrintPreview";
            this.m_ChkBoxPrintPreview.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxPrintPreview.TabIndex = 5;
            this.m_ChkBoxPrintPreview.Text = "checkBox2";
            this.m_ChkBoxPrintPreview.UseVisualStyleBackColor = true;
            // 
            // m_ComboPrinters
            // 
            this.m_ComboPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPrinters.FormattingEnabled = true;
            this.m_ComboPrinters.Location = new System.Drawing.Point(110, 38);
            this.m_ComboPrinters.Name = "m_ComboPrinters";
            this.m_ComboPrinters.Size = new System.Drawing.Size(234, 21);
            this.m_ComboPrinters.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Printer name:";
            // 
            // m_ChkBoxPrintRpt
            // 
            this.m_ChkBoxPrintRpt.AutoSize = true;
            this.m_ChkBoxPrintRpt.Location = new System.Drawing.Point(9, 18);
            this.m_ChkBoxPrintRpt.Name = "m_ChkBoxPrintRpt";
            this.m_ChkBoxPrintRpt.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxPrintRpt.TabIndex = 3;
            this.m_ChkBoxPrintRpt.Text = "checkBox1";
            this.m_ChkBoxPrintRpt.UseVisualStyleBackColor = true;
            // 
            // m_GrpBoxSaveRpt
            // 
            this.m_GrpBoxSaveRpt.Controls.Add(this.m_ChkBoxSaveRpt);
            this.m_GrpBoxSaveRpt.Controls.Add(this.m_BtnBrowse);
            this.m_GrpBoxSaveRpt.Controls.Add(this.m_TxtBoxRptDestination);
            this.m_GrpBoxSaveRpt.Controls.Add(this.m_GrpBoxOverwrite);
            this.m_GrpBoxSaveRpt.Controls.Add(this.m_RadioBtnSaveAtSpecDir);
            this.m_GrpBoxSaveRpt.Controls.Add(this.m_RadioBtnSaveInDataFile);
            this.m_GrpBoxSaveRpt.Location = new System.Drawing.Point(3, 173);
            this.m_GrpBoxSaveRpt.Name = "m_GrpBoxSaveRpt";
            this.m_GrpBoxSaveRpt.Size = new System.Drawing.Size(367, 188);
            this.m_GrpBoxSaveRpt.TabIndex = 6;
            this.m_GrpBoxSaveRpt.TabStop = false;
            this.m_GrpBoxSaveRpt.Text = "Save report";
            // 
            // m_ChkBoxSaveRpt
            // 
            this.m_ChkBoxSaveRpt.AutoSize = true;
            this.m_ChkBoxSaveRpt.Location = new System.Drawing.Point(9, 18);
            this.m_ChkBoxSaveRpt.Name = "m_ChkBoxSaveRpt";
            this.m_ChkBoxSaveRpt.Size = new System.Drawing.Size(80, 17);
            this.m_ChkBoxSaveRpt.TabIndex = 6;
            this.m_ChkBoxSaveRpt.Text = "checkBox1";
            this.m_ChkBoxSaveRpt.UseVisualStyleBackColor = true;
            // 
            // m_BtnBrowse
            // 
            this.m_BtnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnBrowse.Location = new System.Drawing.Point(321, 80);
            this.m_BtnBrowse.Name = "m_BtnBrowse";
            this.m_BtnBrowse.Size = new System.Drawing.Size(36, 23);
            this.m_BtnBrowse.TabIndex = 10;
            this.m_BtnBrowse.Text = "...";
            this.m_BtnBrowse.UseVisualStyleBackColor = true;
            // 
            // m_TxtBoxRptDestination
            // 
            this.m_TxtBoxRptDestination.Location = new System.Drawing.Point(44, 82);
            this.m_TxtBoxRptDestination.Name = "m_TxtBoxRptDestination";
            this.m_TxtBoxRptDestination.Size = new System.Drawing.Size(256, 20);
            this.m_TxtBoxRptDestination.TabIndex = 9;
            // 
            // m_GrpBoxOverwrite
            // 
            this.m_GrpBoxOverwrite.Controls.Add(this.m_RadioBtnAutoGenerate);
            this.m_GrpBoxOverwrite.Controls.Add(this.m_RadioBtnOverwrite);
            this.m_GrpBoxOverwrite.Location = new System.Drawing.Point(18, 109);
            this.m_GrpBoxOverwrite.Name = "m_GrpBoxOverwrite";
            this.m_GrpBoxOverwrite.Size = new System.Drawing.Size(339, 70);
            this.m_GrpBoxOverwrite.TabIndex = 11;
            this.m_GrpBoxOverwrite.TabStop = false;
            this.m_GrpBoxOverwrite.Text = "If report file already exists";
            // 
            // m_RadioBtnAutoGenerate
            // 
            this.m_RadioBtnAutoGenerate.AutoSize = true;
            this.m_RadioBtnAutoGenerate.Location = new System.Drawing.Point(10, 42);
            this.m_RadioBtnAutoGenerate.Name = "m_RadioBtnAutoGenerate";
            this.m_RadioBtnAutoGenerate.Size = new System.Drawing.Size(190, 17);
            this.m_RadioBtnAutoGenerate.TabIndex = 12;
            this.m_RadioBtnAutoGenerate.TabStop = true;
            this.m_RadioBtnAutoGenerate.Text = "Auto-generate new report file name";
            this.m_RadioBtnAutoGenerate.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnOverwrite
            // 
            this.m_RadioBtnOverwrite.AutoSize = true;
            this.m_RadioBtnOverwrite.Location = new System.Drawing.Point(10, 19);
            this.m_RadioBtnOverwrite.Name = "m_RadioBtnOverwrite";
            this.m_RadioBtnOverwrite.Size = new System.Drawing.Size(138, 17);
            this.m_RadioBtnOverwrite.TabIndex = 11;
            this.m_RadioBtnOverwrite.TabStop = true;
            this.m_RadioBtnOverwrite.Text = "Overwrite existing report";
            this.m_RadioBtnOverwrite.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnSaveAtSpecDir
            // 
            this.m_RadioBtnSaveAtSpecDir.AutoSize = true;
            this.m_RadioBtnSaveAtSpecDir.Location = new System.Drawing.Point(28, 61);
            this.m_RadioBtnSaveAtSpecDir.Name = "m_RadioBtnSaveAtSpecDir";
            this.m_RadioBtnSaveAtSpecDir.Size = new System.Drawing.Size(126, 17);
            this.m_RadioBtnSaveAtSpecDir.TabIndex = 8;
            this.m_RadioBtnSaveAtSpecDir.TabStop = true;
            this.m_RadioBtnSaveAtSpecDir.Text = "At specified directory:";
            this.m_RadioBtnSaveAtSpecDir.UseVisualStyleBackColor = true;
            // 
            // m_RadioBtnSaveInDataFile
            // 
            this.m_RadioBtnSaveInDataFile.AutoSize = true;
            this.m_RadioBtnSaveInDataFile.Location = new System.Drawing.Point(28, 38);
            this.m_RadioBtnSaveInDataFile.Name = "m_RadioBtnSaveInDataFile";
            this.m_RadioBtnSaveInDataFile.Size = new System.Drawing.Size(195, 17);
            this.m_RadioBtnSaveInDataFile.TabIndex = 7;
            this.m_RadioBtnSaveInDataFile.TabStop = true;
            this.m_RadioBtnSaveInDataFile.Text = "Inside data file\'s reports subdirectory";
            this.m_RadioBtnSaveInDataFile.UseVisualStyleBackColor = true;
            
            //
            // PrintQualReportOptionsUI
            //

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_GrpBoxSaveRpt);
            this.Controls.Add(this.m_GrpBoxPrintRpt);
            this.Controls.Add(this.m_GrpBoxResults);
            this.Name = "PrintQualReportOptionsUI";
            this.Size = new System.Drawing.Size(372, 367);
            this.Controls.SetChildIndex(this.m_GrpBoxResults, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxPrintRpt, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxSaveRpt, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxResults.ResumeLayout(false);
            this.m_GrpBoxResults.PerformLayout();
            this.m_GrpBoxPrintRpt.ResumeLayout(false);
            this.m_GrpBoxPrintRpt.PerformLayout();
            this.m_GrpBoxSaveRpt.ResumeLayout(false);
            this.m_GrpBoxSaveRpt.PerformLayout();
            this.m_GrpBoxOverwrite.ResumeLayout(false);
            this.m_GrpBoxOverwrite.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        #region Fields
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The delegate behind PartialDataChangeEvent.
        /// </summary>
        private ParamControlPartialDataEventHandler ce;

        private System.Windows.Forms.GroupBox m_GrpBoxResults;
        private System.Windows.Forms.RadioButton m_RadioBtnHighLightedResults;
        private System.Windows.Forms.RadioButton m_RadioBtnAllResults;
        private System.Windows.Forms.GroupBox m_GrpBoxPrintRpt;
        private System.Windows.Forms.CheckBox m_ChkBoxPrintPreview;
        private System.Windows.Forms.ComboBox m_ComboPrinters;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox m_ChkBoxPrintRpt;
        private System.Windows.Forms.GroupBox m_GrpBoxSaveRpt;
        private System.Windows.Forms.RadioButton m_RadioBtnSaveAtSpecDir;
        private System.Windows.Forms.RadioButton m_RadioBtnSaveInDataFile;
        private System.Windows.Forms.Button m_BtnBrowse;
        private System.Windows.Forms.TextBox m_TxtBoxRptDestination;
        private System.Windows.Forms.GroupBox m_GrpBoxOverwrite;
        private System.Windows.Forms.RadioButton m_RadioBtnAutoGenerate;
        private System.Windows.Forms.RadioButton m_RadioBtnOverwrite;
        private System.Windows.Forms.CheckBox m_ChkBoxSaveRpt;
        private System.Windows.Forms.CheckBox m_ChkBoxSeperateRptPerDataFile;
        
        #endregion Fields
    }
}
