/*
 * Binds one intermediate-report-data parameter set to a group box that holds a "keep directories"
 * checkbox and a path text box with a browse button. When the host assigns ParameterSets, the
 * first reference whose original and current sets are both of that type is stored and put into
 * slot 0 of m_PSets. Its values are then pushed into the controls, compared with the original for
 * change icons, and validated. User edits come back through the click, validating and
 * folder-dialog handlers into the current set, and each edit is followed by the same change check
 * and validation. Key presses in the path box raise PartialDataChangeEvent asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Intermediate report data customization UI screen.
    /// </summary>
    public partial class IntermediateReportDataUI : BaseUIParamControl, IParamControl
    {                
        #region Private Members

        /// <summary>
        /// Exposed through IParamControl.ShowErrorProviderIcons and starts as true.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Baseline that CheckForChangesAndSetIcon compares against. It stays null until
        /// ParameterSets receives a matching reference.
        /// </summary>
        private PSetIntermediateReportData m_OriginalParamSet;
        /// <summary>
        /// Target of every edit made through the controls. Validation and the ErrorMessage text are
        /// derived from this set.
        /// </summary>
        private PSetIntermediateReportData m_CurrentParamSet;
        /// <summary>
        /// Parallel to m_ListOfControls: the key at index i belongs to the control at index i. Both
        /// lists are filled in AssociateControlsWithParameters and passed together when the set is
        /// valid.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        private List<Control> m_ListOfControls = new List<Control>();
        /// <summary>
        /// Static, so every instance shares one switch; the interface methods trace at info level.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("IntermediateReportDataUI", "IntermediateReportDataUI debugging");
        /// <summary>
        /// Limits the no-icon branch of ThrowPartialDataChangeEvent to one event. It is cleared
        /// again each time a matching parameter set is assigned.
        /// </summary>
        private bool m_EventRaised = false;

        #endregion Private Members

        #region Constructor

        public IntermediateReportDataUI()
        {
            // Must run first so the controls exist before they are tagged and have handlers
            // attached.
            InitializeComponent();
            AssociateControlsWithParameters();
            EnableEventHandlers();
            // Sized to one because this screen tracks exactly one parameter set.
            this.m_PSets = new PSetReferences[1];
        }

        #endregion

        #region IParamControl Members
       
        /// <summary>
        /// IParamControl bindings.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        /// <summary>
        /// IParamControl bindings.
        /// Gets or Sets the parameter sets visible to the UI screen.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return this.m_PSets;
            }
            set
            {
                // A null array is ignored. If no entry has both sets of the right type, the stored
                // sets and the controls stay as they were.
                if (value != null)
                {
                    PSetIntermediateReportData orig = null;
                    PSetIntermediateReportData curr = null;
                    foreach (PSetReferences psr in value)
                    {
                        orig = psr.OriginalPSet as PSetIntermediateReportData;
                        if (orig != null)
                        {
                            curr = psr.CurrentPSet as PSetIntermediateReportData;
                            if (curr != null)
                            {
                                this.m_OriginalParamSet = orig;
                                this.m_CurrentParamSet = curr;
                                //
                                //update pset
                                //
                                this.m_PSets[0].OriginalPSet = this.m_OriginalParamSet;
                                this.m_PSets[0].CurrentPSet = this.m_CurrentParamSet;
                                // Order matters: the controls are filled from the new set first,
                                // then change icons are set, then validation can add error icons
                                // on top.
                                PopulateUIControl();
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                // Re-arms the one-time partial-data event for the newly loaded
                                // set.
                                this.m_EventRaised = false;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IParamControl bindings.
        /// Verifies if the current and original parameter sets are equal.
        /// </summary>
        /// <returns>true, when parameter sets are equal.</returns>
        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// IParamControl bindings.
        /// Reset current parameter set to factory defaults.
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start); 
            // SetParameterSetsToDefault reports whether anything was applied, and only then are
            // the controls and icons refreshed. Old error state is cleared before the change check
            // and revalidation.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl();
                ResetErrorState();
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }            
        }

        /// <summary>
        /// IParamControl bindings.
        /// Gets the error message.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get 
            {
                return this.m_ErrorInfo;
            }
        }

        /// <summary>
        /// IParamControl bindings.
        /// Verifies validity of current parameter set.
        /// </summary>
        /// <returns>true, when all current parameter sets are valid</returns>
        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start); 
            return AreCurrentSetsValid();
        }

        /// <summary>
        /// IParamControl bindings.
        /// Reset current parameter set to original parameter set.
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same refresh sequence as Default, run only when ResetUIControl reports success.
            if (ResetUIControl())
            {
                PopulateUIControl();
                ResetErrorState();
                this.CheckForChangesAndSetIcon();
                this.ValidateCurrentParameterSet();
            }            
        }

        /// <summary>
        /// IParamControl bindings.
        /// Gets or sets the boolean flag to display icons on error, change, or warning.
        /// </summary>
        bool IParamControl.ShowErrorProviderIcons
        {
            get
            {
                return this.m_ShowErrorProviderIcons;
            }
            set
            {
                this.m_ShowErrorProviderIcons = value;
            }
        }

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Private Methods

        /// <summary>
        /// When a user clicks the checkbox, set the KeepIntermediateReportDirectories
        /// to the checkbox checked state, then check for changes and validate
        /// the current parameter set.
        /// </summary>
        /// <param name="sender">Click event sender</param>
        /// <param name="e">Event arguments</param>

        private void OnChkBoxClicked(Object sender, EventArgs e)
        {
            // Senders that are not checkboxes are ignored entirely.
            CheckBox chkBox = (sender as CheckBox);
            if (chkBox != null)
            {
                // The Tag holds the key set in AssociateControlsWithParameters. A null Tag
                // converts to an empty string, so nothing is written but icons and validation
                // still refresh.
                string key = System.Convert.ToString(chkBox.Tag);
                if (key.Equals(PSetIntermediateReportData.KeyKeepIntermediateReportDirectories))
                {
                    this.m_CurrentParamSet.KeepIntermediateReportDirectories = chkBox.Checked;
                }                
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// Validate the path.
        /// If the validation fails, cancel the event and return error.
        /// If the validation succeeds, set the path.
        /// </summary>
        /// <param name="sender">Text changed event sender</param>
        /// <param name="e">Event arguments</param>
        private void OnTxtBoxValidating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox txtBox = (sender as TextBox);
            if (txtBox != null)
            {
                // Passing the event args lets a rejected path cancel validation, which keeps focus
                // in the box.
                SetIntermediateDataLocation(txtBox.Text, e);                
            }
        }

        /// <summary>
        /// Shared by the Validating handler (with args) and the browse button (null args). The path
        /// is written to the current set and read back into the box, so the box shows whatever the
        /// setter stored. If the setter throws, the old text is restored. An invalid set then gets
        /// normal error icons; otherwise the exception message is shown as a warning and tooltip.
        /// </summary>
        private void SetIntermediateDataLocation(string inputPath, System.ComponentModel.CancelEventArgs e)
        {
            if (this.m_CurrentParamSet != null)
            {
                // Captured before the assignment so the catch block can put the previous text
                // back.
                string oldValue = "";
                try
                {
                    oldValue = this.m_CurrentParamSet.IntermediateDataLocation;
                    this.m_CurrentParamSet.IntermediateDataLocation = inputPath;
                    m_TxtBoxDataPath.Text = this.m_CurrentParamSet.IntermediateDataLocation;                    
                    // When HandleWarnings returns false with args present, the change check and
                    // validation are skipped. With null args, as from the browse button, execution
                    // falls through to them.
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, this.m_TxtBoxDataPath) && e != null)
                    {
                        e.Cancel = true;
                        return;
                    }
                     
                    CheckForChangesAndSetIcon();
                    ValidateCurrentParameterSet();
                }                
                catch (Exception ex)
                {
                    m_TxtBoxDataPath.Text = oldValue;
                    // If the set is now invalid, the standard validation icons are used instead of
                    // the exception message, and validation is not cancelled.
                    bool ok = this.m_CurrentParamSet.Validate();
                    if (!ok)
                    {
                        ValidateCurrentParameterSet();
                        return;
                    }

                    if (e != null)
                    {
                        e.Cancel = true;
                    }

                    // The timer is started together with the warning; its ticks are handled by
                    // UIControlUtilities.HandleTimerEvent.
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    // Existing icons on the box are cleared before the exception message is set as
                    // its warning and tooltip.
                    ClearIcons(m_TxtBoxDataPath);
                    m_WarningProvider.SetError(m_TxtBoxDataPath, ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, (Control)m_TxtBoxDataPath, ex.Message);
                }
            }
        }


        /// <summary>
        /// Tags connect each control to its parameter key for OnChkBoxClicked. The two lists must
        /// be added in the same order.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            this.m_ChkBoxKeepData.Tag = PSetIntermediateReportData.KeyKeepIntermediateReportDirectories;            
            this.m_TxtBoxDataPath.Tag = PSetIntermediateReportData.KeyIntermediateDataLocation;
            m_ListOfKeys.Add(PSetIntermediateReportData.KeyKeepIntermediateReportDirectories);
            m_ListOfKeys.Add(PSetIntermediateReportData.KeyIntermediateDataLocation);
            m_ListOfControls.Add(this.m_ChkBoxKeepData);            
            m_ListOfControls.Add(this.m_TxtBoxDataPath);
        }

        /// <summary>
        /// Called once in the constructor and again after each PopulateUIControl. A call that is
        /// not paired with DisableEventHandlers would subscribe every handler twice.
        /// </summary>
        private void EnableEventHandlers()
        {
            m_Timer.Tick += new EventHandler(this.OnTimerTick);            
            m_BtnBrowse.Click += new EventHandler(this.OnBtnClicked);            
            m_ChkBoxKeepData.Click += new EventHandler(this.OnChkBoxClicked);
            m_TxtBoxDataPath.Validating += new System.ComponentModel.CancelEventHandler(this.OnTxtBoxValidating);
            m_TxtBoxDataPath.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_GrpBoxKeepData.MouseDown += new MouseEventHandler(this.OnMouseDownOnControl);
        }

        private void DisableEventHandlers()
        {
            // Removing a newly created delegate works because delegates compare by target and
            // method, so these lines detach exactly what EnableEventHandlers attached.
            m_Timer.Tick -= new EventHandler(this.OnTimerTick);            
            m_BtnBrowse.Click -= new EventHandler(this.OnBtnClicked);            
            m_ChkBoxKeepData.Click -= new EventHandler(this.OnChkBoxClicked);
            m_TxtBoxDataPath.Validating -= new System.ComponentModel.CancelEventHandler(this.OnTxtBoxValidating);
            m_TxtBoxDataPath.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_GrpBoxKeepData.MouseDown -= new MouseEventHandler(this.OnMouseDownOnControl);
        }

        /// <summary>
        /// Handlers are detached while values are written and reattached afterwards. A null current
        /// set leaves the controls untouched.
        /// </summary>
        private void PopulateUIControl()
        {
            if (this.m_CurrentParamSet != null)
            {
                DisableEventHandlers();
                m_TxtBoxDataPath.Text = this.m_CurrentParamSet.IntermediateDataLocation;
                m_ChkBoxKeepData.Checked = this.m_CurrentParamSet.KeepIntermediateReportDirectories;                
                EnableEventHandlers();
            }
        }

        /// <summary>
        /// The checkbox's original value is shown as text: an original of true passes "Checked",
        /// false passes "Unchecked". The path box passes the original path string as is.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            string originalString = string.Empty;
            // The indexer returns a parameter object that is cast by key. A key mapped to another
            // parameter type would throw here.
            if (((BoolParameter)this.m_OriginalParamSet[PSetIntermediateReportData.KeyKeepIntermediateReportDirectories]).Value)
            {
                originalString = "Checked";
            }
            else
            {
                originalString = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_ChkBoxKeepData, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalString, m_ToolTip);
            //
            originalString = ((StringParameter)this.m_OriginalParamSet[PSetIntermediateReportData.KeyIntermediateDataLocation]).Value;
            UIControlUtilities.CheckForChangedParamAndSetIcon(this.m_CurrentParamSet, this.m_OriginalParamSet, this.m_TxtBoxDataPath, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalString, m_ToolTip);            
        }

        private void ResetErrorState()
        {
            Control[] controls = new Control[] { m_ChkBoxKeepData, m_TxtBoxDataPath};
            UIControlUtilities.ResetErrorState(controls, m_ErrorProvider);
        }
        
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// A valid set resets providers for every key/control pair. An invalid set is processed per
        /// control, and m_ErrorInfo is updated by reference, which is what ErrorMessage returns.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            if(this.m_CurrentParamSet.Validate())
            {
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
                return;
            }
            UIControlUtilities.ProcessInvalidParameter(this.m_CurrentParamSet, m_ChkBoxKeepData, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            UIControlUtilities.ProcessInvalidParameter(this.m_CurrentParamSet, m_TxtBoxDataPath, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip); 
        }        

        private void OnBtnClicked(Object sender, EventArgs e)
        {
            // The dialog opens at the current location. Cancelling it leaves the set unchanged.
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "Save intermediate report data at:";
            folder.SelectedPath = this.m_CurrentParamSet.IntermediateDataLocation;            
            if (folder.ShowDialog() == DialogResult.OK)
            {
                // Null args mean there is no validation to cancel, so a warning result does not
                // stop the change check.
                SetIntermediateDataLocation(folder.SelectedPath, null);
            }
        }

        private void OnMouseDownOnControl(Object sender, MouseEventArgs e)
        {
            // Raises this control's own MouseDown. The coordinates in e are relative to the group
            // box, which sits at (3, 3) inside this control.
            base.OnMouseDown(e);                
        }

        private void OnTimerTick(Object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);    
        }
        
        /// <summary>
        /// While the box shows an error or warning, each key press clears its icons and raises the
        /// event. Otherwise the event fires only on the first key press after a parameter set is
        /// assigned. The error branch leaves m_EventRaised unchanged.
        /// </summary>
        private void ThrowPartialDataChangeEvent(Object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;
            if (this.m_ErrorProvider.GetError(control) != string.Empty || 
                this.m_WarningProvider.GetError(control) != string.Empty)
            {
                this.ClearIcons(control);
                ParamControlPartialDataEventHandler cd = this.PartialDataChangeEvent;
                EventHelper.FireEventAsynchronously(cd, this, EventArgs.Empty);
            }
            else
            {
                if (!this.m_EventRaised)
                {
                    ParamControlPartialDataEventHandler cd = this.PartialDataChangeEvent;
                    EventHelper.FireEventAsynchronously(cd, this, EventArgs.Empty);
                    this.m_EventRaised = true;
                }
            }
        }
        #endregion Private Methods
    }
}
