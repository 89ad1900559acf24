/*
 * Edits the ion species settings held in a PSetZenveDexProcessing: a positive and a negative
 * species list control, a salt dominated checkbox and a radicals checkbox. Parameter sets arrive
 * through the IParamControl members, and PopulateUIControl copies their values into the controls.
 * Checkbox clicks and positive list changes write straight into the current set. After each change
 * the code compares the current set with the original to set change icons, then validates the
 * current set to set error and warning icons. The original set must be assigned before population
 * or comparison, because both read it directly.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Settings panel for the allowed positive and negative ion species, the salt dominated flag
    /// and the radical assumption. It keeps an original and a current PSetZenveDexProcessing and
    /// marks differences, errors and warnings with icons.
    /// </summary>
    public class ZenveDexIonSpeciesControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Positive list; its ValueChanged decides whether the salt dominated checkbox is enabled.
        /// </summary>
        private SpeciesDefinitionsControl m_PosIonControl;
        private SpeciesDefinitionsControl m_NegIonControl;
        /// <summary>
        /// Baseline for change icons and the first entry of each species list pair; it is never
        /// edited here.
        /// </summary>
        private PSetZenveDexProcessing m_OriginalParamSet;
        /// <summary>
        /// Receives every edit made through this control and is the set that gets validated.
        /// </summary>
        private PSetZenveDexProcessing m_CurrentParamSet;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox m_ChkBoxSaltDominated;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox m_TextChargeState;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox m_ChkBoxPeptidicIsotope;
        private System.Windows.Forms.CheckBox m_ChkBoxAssumeRadicals;

        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Parallel to m_ListOfControls: index i of one names the parameter shown by index i of the
        /// other, so both must be filled in the same order.
        /// </summary>
        private List<string> m_ListOfKeys = new List<string>();
        private List<Control> m_ListOfControls = new List<Control>();

        /// <summary>
        /// Static, so one switch serves every instance; TraceInfo is true only when the configured
        /// level is Info or higher.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("ZenveDexIonSpeciesControl", "ZenveDexIonSpeciesControl debugging");


        #region Constructor

        public ZenveDexIonSpeciesControl()
        {
            // Must run first, because the lines below use groupBox1 and the checkboxes it creates.
            InitializeComponent();

            // Create the positive ion species control
            m_PosIonControl = new SpeciesDefinitionsControl();
            // Setting Parent places the list inside groupBox1, at 41 pixels from the top, below
            // the "Positive Ions" label at 21.
            m_PosIonControl.Parent = groupBox1;
            m_PosIonControl.Location = new Point(2, 41);                                                      
            // "+H" can be neither removed from nor deselected in the positive list, so that
            // species is always allowed.
            m_PosIonControl.NonRemovableItems = new string[] { "+H" };
            m_PosIonControl.NonDeselectableItems = new string[] { "+H" };
                                               
            // Create the negative ion species control
            m_NegIonControl = new SpeciesDefinitionsControl();
            m_NegIonControl.Parent = groupBox1;
            m_NegIonControl.Location = new Point(200, 41);
            // "-H" gets the same protection in the negative list.
            m_NegIonControl.NonRemovableItems = new string[] { "-H" };
            m_NegIonControl.NonDeselectableItems = new string[] { "-H" };

            SetTabOrder();

            // Runs once here; a second call would append duplicate keys and controls and break the
            // index pairing.
            AssociateControlsWithParameters();

            // The Click handlers read each checkbox's Tag, so the Tags must already be set by the
            // call above.
            EnableEventHandlers();

            // Add timer tick event handler to change tooltip 
            // duration's choice in the ErrorProvider
            m_Timer.Tick += new EventHandler(m_Timer_Tick);
           
            // Create the parameter sets needed.
            m_PSets = new PSetReferences[1];

            // Call this to add the child controls to the list that's used internally.
            AddChildUIParamControl(m_PosIonControl);
            AddChildUIParamControl(m_NegIonControl);

        }
        #endregion

        #region IParamControl Members
        void IParamControl.ForceValidation()
        {
            // The validation behaviour comes entirely from DoForcedValidation.
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        { 
            if (ts.TraceInfo) Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();           
        }

        void IParamControl.Default()
        {  
           if (ts.TraceInfo) Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
           
           // Only when defaults were actually applied is the UI refreshed. ResetErrorState clears
           // old error icons before ValidateCurrentParameterSet sets new ones, so that order must
           // be kept.
           if (SetParameterSetsToDefault())
           {
              PopulateUIControl(m_CurrentParamSet);
              CheckForChangesAndSetIcon();
              ResetErrorState(); 
              ValidateCurrentParameterSet();
           }
        }

        string IParamControl.ErrorMessage
        {
            // Filled by ValidateCurrentParameterSet through the ref argument when the current set
            // fails validation.
            get { return m_ErrorInfo; }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            if (ts.TraceInfo) Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();            
        }
        
        void IParamControl.Reset()
        {
            if (ts.TraceInfo) Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            
            // Same refresh sequence as Default, run only when ResetUIControl returns true.
            if ( ResetUIControl() )
            {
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
                return m_CurrentParamSet;
            }           
            set
            {
                // Any set that is not a PSetZenveDexProcessing becomes null here.
                m_CurrentParamSet = value as PSetZenveDexProcessing;
            }
        }

        /// <summary>
        /// Assigning here or to CurrentParameterSet only swaps the reference; unlike ParameterSets
        /// it neither repopulates the UI nor revalidates.
        /// </summary>
        IParameterSet IParamControl.OriginalParameterSet
        {

            get
            {
                return m_OriginalParamSet;
            }
            set
            {
                m_OriginalParamSet = value as PSetZenveDexProcessing;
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
                // A null array is ignored. Only the first entry whose original and current sets
                // are both PSetZenveDexProcessing is taken. If none match, the previous sets and
                // UI stay as they were.
                if (value != null)
                {
                    // This control requires its own type of PSetReferences.
                    // Ignore any others.
                    PSetZenveDexProcessing originalParamSet = null;
                    PSetZenveDexProcessing currentParamSet = null;

                    foreach (PSetReferences paramSetRefs in value)
                    {
                        originalParamSet = paramSetRefs.OriginalPSet as PSetZenveDexProcessing;
                        if (originalParamSet != null)
                        {
                            currentParamSet = paramSetRefs.CurrentPSet as PSetZenveDexProcessing;
                            if (currentParamSet != null)
                            {
                                // Both casts succeeded, so both fields are set together before
                                // anything reads them.
                                m_OriginalParamSet = originalParamSet;
                                m_CurrentParamSet = currentParamSet;

                                // Must assign these to our local copy.
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Populate the UI controls with values from the parameter sets
                                PopulateUIControl(m_CurrentParamSet);

                                // Population must come first, because the change check tests
                                // m_ChkBoxSaltDominated.Enabled, which PopulateUIControl sets.
                                CheckForChangesAndSetIcon();

                                // Perform validation on the current parameter set.
                                ValidateCurrentParameterSet();

                                break;
                            }
                        }
                    }
                }
            }
        }

        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        /// <summary>
        /// Declared with new, so it hides any inherited member of the same name.
        /// </summary>
        new public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        #endregion

        #region Private/Protected Methods
        /// <summary>
        /// These indexes replace the designer values (4 and 5 for the checkboxes) and order the
        /// four editors within groupBox1.
        /// </summary>
        private void SetTabOrder()
        {
            m_PosIonControl.TabIndex = 0;
            m_NegIonControl.TabIndex = 1;
            m_ChkBoxSaltDominated.TabIndex = 2;
            m_ChkBoxAssumeRadicals.TabIndex = 3;
        }

        /// <summary>
        /// Only the positive list's ValueChanged is hooked, since only that list affects the salt
        /// dominated checkbox. DisableEventHandlers must remove exactly the same handlers.
        /// </summary>
        private void EnableEventHandlers()
        {
            m_PosIonControl.ValueChanged +=new EventHandler(OnPosIonSpeciesValueChange);

            groupBox1.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);


            m_ChkBoxSaltDominated.Click += new EventHandler(OnCheckBoxClick);
            m_ChkBoxAssumeRadicals.Click += new EventHandler(OnCheckBoxClick);
        }

        private void DisableEventHandlers()
        {
            m_PosIonControl.ValueChanged -= new EventHandler(OnPosIonSpeciesValueChange);

            groupBox1.MouseDown -= new MouseEventHandler(OnMouseDownOnGroupBox);


            m_ChkBoxSaltDominated.Click -= new EventHandler(OnCheckBoxClick);
            m_ChkBoxAssumeRadicals.Click -= new EventHandler(OnCheckBoxClick);
        }

        private void AssociateControlsWithParameters()
        {
            // OnCheckBoxClick later reads these Tags as the parameter key to write.
            m_ChkBoxSaltDominated.Tag = PSetZenveDexProcessing.KeyPositiveSaltDominated;
            m_ChkBoxAssumeRadicals.Tag = PSetZenveDexProcessing.KeyAssumeUnidentifiedIonsAreRadicals;         
            m_PosIonControl.Tag = PSetZenveDexProcessing.KeyPositiveSpeciesDefinitions;
            m_NegIonControl.Tag = PSetZenveDexProcessing.KeyNegativeSpeciesDefinitions;
            
            // Hold an ordered list of keys.
            m_ListOfKeys.Add(PSetZenveDexProcessing.KeyPositiveSaltDominated);
            m_ListOfKeys.Add(PSetZenveDexProcessing.KeyAssumeUnidentifiedIonsAreRadicals);
            m_ListOfKeys.Add(PSetZenveDexProcessing.KeyPositiveSpeciesDefinitions);
            m_ListOfKeys.Add(PSetZenveDexProcessing.KeyNegativeSpeciesDefinitions);

            // Hold an ordered list of controls.
            m_ListOfControls.Add(m_ChkBoxSaltDominated);
            m_ListOfControls.Add(m_ChkBoxAssumeRadicals);
            m_ListOfControls.Add(m_PosIonControl);
            m_ListOfControls.Add(m_NegIonControl);
        }

        // Populates UI controls from their argument parameter set
        private void PopulateUIControl(PSetZenveDexProcessing paramSet)
        {
            // Detached so that any ValueChanged or Click raised while values are assigned below
            // does not write back into the set being loaded.
            DisableEventHandlers();
            
            // Each list control gets a pair: element 0 from the original set for comparison,
            // element 1 from the given set for editing.
            SpeciesDefinitionListParameter[] specDefListParam = new SpeciesDefinitionListParameter[2];

            specDefListParam[0] = m_OriginalParamSet.GetParameter(PSetZenveDexProcessing.KeyPositiveSpeciesDefinitions) as SpeciesDefinitionListParameter;
            specDefListParam[1] = paramSet.GetParameter(PSetZenveDexProcessing.KeyPositiveSpeciesDefinitions) as SpeciesDefinitionListParameter;
            m_PosIonControl.SpeciesDefListParameter = specDefListParam;
            m_PosIonControl.PositiveIonControl = true;

            specDefListParam = new SpeciesDefinitionListParameter[2];
            specDefListParam[0] = m_OriginalParamSet.GetParameter(PSetZenveDexProcessing.KeyNegativeSpeciesDefinitions) as SpeciesDefinitionListParameter;
            specDefListParam[1] = paramSet.GetParameter(PSetZenveDexProcessing.KeyNegativeSpeciesDefinitions) as SpeciesDefinitionListParameter;
            m_NegIonControl.SpeciesDefListParameter = specDefListParam;
            m_NegIonControl.PositiveIonControl = false;

            m_ChkBoxSaltDominated.Checked = paramSet.PositiveSaltDominated;
            // The checkbox is usable only when the freshly loaded positive list allows it. A
            // checked value can still be shown, disabled, if the set holds true.
            if (m_PosIonControl.EnableSaltDominated)
            {
              m_ChkBoxSaltDominated.Enabled = true;
            }
            else
            {
              m_ChkBoxSaltDominated.Enabled = false;
            }

            m_ChkBoxAssumeRadicals.Checked = paramSet.AssumeUnidentifiedIonsAreRadicals;

            EnableEventHandlers();
        }

        // Perform validation of the current parameter set and populate
        // error providers if necesssary.  The control's associated parameters
        // value get pushed to the parameter object properly in the 
        // associated events or on an explicit Apply() call
        // so we don't need to bind the variables here.  Doing so would 
        // cause the parameters to be set to invalid values up front
        // which is not what we want in this case.
        private void ValidateCurrentParameterSet()
        {
            // When the set is valid, errors and warnings are set per control through the paired
            // key and control lists. When it is not, ProcessInvalidParameter sets the icons with
            // the salt dominated checkbox as the control passed and stores the message in
            // m_ErrorInfo.
            if (m_CurrentParamSet.Validate())
            {
                UIControlUtilities.SetErrorAndWarningProviderForControls(m_ListOfKeys, m_ListOfControls, m_ErrorProvider, m_WarningProvider);
            }
            else
            {
                // This will get the error info and set the error icons.
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxSaltDominated,
                                                         m_ErrorProvider, m_ChangeProvider, m_WarningProvider,
                                                         ref m_ErrorInfo,
                                                         m_ToolTip);
            }
        }

        // Examines the error state and resets it to the current error state.
        private void ResetErrorState()
        {
            // The same four editors that carry parameter keys; their error icons are reset before
            // revalidation.
            Control[] controls = { m_ChkBoxSaltDominated, m_PosIonControl, m_NegIonControl, m_ChkBoxAssumeRadicals };
            UIControlUtilities.ResetErrorState(controls, m_ErrorProvider);
        }

        /// <summary>
        /// Gives the text of a checkbox value, for example true becomes "Checked"; it is passed as
        /// the original value when change icons are set.
        /// </summary>
        private string GetCheckBoxString(bool val)
        {
            string checkBoxString;
            if (val)
            {
                checkBoxString = "Checked";
            }
            else
            {
                checkBoxString = "Unchecked";
            }
            return checkBoxString;
        }

        private void CheckForChangesAndSetIcon()
        {
            string checkBoxString;

            // A disabled salt dominated checkbox is skipped here. OnPosIonSpeciesValueChange
            // clears its icons instead when it becomes disabled.
            if(m_ChkBoxSaltDominated.Enabled)
            {
                checkBoxString = GetCheckBoxString(m_OriginalParamSet.PositiveSaltDominated);
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxSaltDominated,
                                 m_ErrorProvider, m_ChangeProvider, m_WarningProvider, checkBoxString, m_ToolTip);
            }

            // The radicals checkbox is always compared, because it is never disabled by this code.
            checkBoxString = GetCheckBoxString(m_OriginalParamSet.AssumeUnidentifiedIonsAreRadicals);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxAssumeRadicals,
                             m_ErrorProvider, m_ChangeProvider, m_WarningProvider, checkBoxString, m_ToolTip);
        }
        #endregion


        #region Event Handlers
        /// <summary>
        /// Forwards each tick of m_Timer to the shared timer routine.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Must take the time base as an argument, since 
            // the HandleTimerEvent method is shared among all classes.
            // Alternatively we could pass in  a reference to the
            // error provider, but that choice creates a
            // dependancy between classes which we don't want.
            UIControlUtilities.HandleTimerEvent(m_Timer);  
        }
        
        /// <summary>
        /// Removes the error, change and warning icons and the tooltip from one control.
        /// </summary>
        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, 
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }
        #endregion

        #region Event Handler Methods
        /// <summary>
        /// Only groupBox1's MouseDown is forwarded, through EnableEventHandlers.
        /// </summary>
        private void OnMouseDownOnGroupBox(Object sender, MouseEventArgs e)
     {
         // This is required to be explicitly called here, otherwise the icons
         // do not appear.  Apparently the MouseDown event is consumed within the
         // groupbox and does not percolate up to the UserControl.  
        base.OnMouseDown(e);
     }
        private void OnPosIonSpeciesValueChange(Object sender, EventArgs e)
        {
            // Only the positive list is hooked to this handler, so the cast gets that list.
            m_ChkBoxSaltDominated.Enabled = (sender as SpeciesDefinitionsControl).EnableSaltDominated;

            // Clear the salt dominated parameter if the salt dominated checkbox is disabled
            if (!m_ChkBoxSaltDominated.Enabled)
            {
                // Example: a change to the positive list makes EnableSaltDominated false while the
                // box is checked. The box is then unchecked, PositiveSaltDominated in the current
                // set becomes false, and its icons are removed, so no stale value stays behind a
                // disabled control.
                m_ChkBoxSaltDominated.Checked = false;
                m_CurrentParamSet.PositiveSaltDominated = false;
                ClearIcons(m_ChkBoxSaltDominated);
            }
        }
        
        private void OnCheckBoxClick(Object sender, EventArgs e)
        {
            // Only the two checkboxes are hooked here. Their Tags are keys of boolean parameters,
            // so the IBoolParameter cast applies.
            CheckBox chkBox = sender as CheckBox;
            string key = chkBox.Tag as string;
            (m_CurrentParamSet[key] as IBoolParameter).Value = chkBox.Checked;
            // The value is written first, so the change check and validation both see the new
            // state.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// components is disposed only on an explicit Dispose call; the base class then releases
        /// the rest.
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
        /// Designer layout of the group box, labels and checkboxes. The two species lists are
        /// placed later by the constructor through their Parent property.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxAssumeRadicals = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxSaltDominated = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_ChkBoxAssumeRadicals);
            this.groupBox1.Controls.Add(this.m_ChkBoxSaltDominated);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(396, 263);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Allowed ion species";
            // 
            // m_ChkBoxAssumeRadicals
            // 
            this.m_ChkBoxAssumeRadicals.Location = new System.Drawing.Point(9, 220);
            this.m_ChkBoxAssumeRadicals.Name = "m_ChkBoxAssumeRadicals";
            this.m_ChkBoxAssumeRadicals.Size = new System.Drawing.Size(327, 36);
            this.m_ChkBoxAssumeRadicals.TabIndex = 5;
            this.m_ChkBoxAssumeRadicals.Text = "Assume unidentified ions are radicals";
            this.m_ChkBoxAssumeRadicals.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxSaltDominated
            // 
            this.m_ChkBoxSaltDominated.Location = new System.Drawing.Point(9, 190);
            this.m_ChkBoxSaltDominated.Name = "m_ChkBoxSaltDominated";
            this.m_ChkBoxSaltDominated.Size = new System.Drawing.Size(327, 36);
            this.m_ChkBoxSaltDominated.TabIndex = 4;
            this.m_ChkBoxSaltDominated.Text = "Salt dominated positive ions (M+H may be weak or missing)";
            this.m_ChkBoxSaltDominated.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(241, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Negative Ions";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Positive Ions";
            // 
            // ZenveDexIonSpeciesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ZenveDexIonSpeciesControl";
            this.Size = new System.Drawing.Size(404, 280);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
