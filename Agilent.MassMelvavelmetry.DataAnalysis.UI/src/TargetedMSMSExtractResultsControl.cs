/*
 * Shows three check boxes that edit the three extract flags of a targeted MS/MS find-compounds
 * parameter set, and reports changes and validation errors against it. The host hands in parameter
 * sets through ParameterSets, whose setter keeps the first original/current pair of that type. It
 * then labels the boxes from the set's display names and fills them from the current set. Each
 * box's Click handler writes its flag back to the current set, marks boxes whose value differs
 * from the original set, and revalidates. Default and Reset go through base-class helpers and,
 * when those report success, run the same refresh so the boxes, change icons and error icons
 * follow the new values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Relies on base-class members (m_Timer, m_PSets, m_ErrorInfo, the error, change and warning
    /// providers and the tooltip). It implements IParamControl explicitly, so callers reach those
    /// members only through an IParamControl reference.
    /// </summary>
    public class TargetedMSMSExtractResultsControl : BaseUIParamControl, IParamControl
    {
        /// <summary>
        /// Trace output below is written only when this switch, looked up by its name in the
        /// application configuration, is set to Info or a more detailed level.
        /// </summary>
        private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("TargetedMSMSExtractResultsControl", "TargetedMSMSExtractResultsControl debugging");

        /// <summary>
        /// The original set is the baseline for change icons, and the current set is the one the
        /// check boxes edit. Both stay null until ParameterSets is assigned, and nearly every
        /// method below dereferences them, so that assignment has to come first.
        /// </summary>
        private PSetFindCpdsTargetedMsMs m_OriginalParamSet;
        private PSetFindCpdsTargetedMsMs m_CurrentParamSet;

        private bool m_EventRaised = false;

        /// <summary>
        /// Starts true; the ShowErrorProviderIcons property stores and returns it.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_GrpBoxChromSpec;
        private System.Windows.Forms.CheckBox m_ChkBoxExtractMsSpectra;
        private System.Windows.Forms.CheckBox m_ChkBoxExtractMsMsSpectra;
        private System.Windows.Forms.CheckBox m_ChkBoxExtractMsMsChrom;

        public TargetedMSMSExtractResultsControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because tagging the boxes and wiring their handlers
            // need the check boxes to exist.
            AssociateControlsWithParameters();
            EnableEventHandlers();
            // The timer belongs to the base class; each tick is passed on to the shared helper
            // together with the timer itself.
            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // One slot, since this control keeps a single original/current pair; the ParameterSets
            // setter fills slot 0 and the getter hands the same array back.
            m_PSets = new PSetReferences[1];
        }

        #region IParamControl Members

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

            // The base helper returns whether it changed the sets, and the UI is refreshed only
            // then. Errors are cleared before revalidating so icons from the old values do not
            // linger, and validation then re-flags any box that is still invalid.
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
            get
            {
                // Holds the error text that ValidateCurrentParameterSet updates through a ref
                // argument when the current set fails validation.
                return m_ErrorInfo;
            }

        }

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Same refresh sequence as Default, run only when the base reset reports success.
            if (ResetUIControl())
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
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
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
                // A null array is ignored and leaves the previously stored sets and the UI
                // unchanged.
                if (value != null)
                {
                    // Get the original parameters required to save it.
                    PSetFindCpdsTargetedMsMs ps = null;

                    // Get the current parameters required to save it.
                    PSetFindCpdsTargetedMsMs pg = null;

                    // Entries are tried in order, and the first one whose original and current
                    // sets are both PSetFindCpdsTargetedMsMs wins. Entries of other types are
                    // skipped, and if none matches, nothing is stored or refreshed.
                    foreach (PSetReferences pr in value)
                    {
                        ps = pr.OriginalPSet as PSetFindCpdsTargetedMsMs;
                        if (ps != null)
                        {
                            pg = pr.CurrentPSet as PSetFindCpdsTargetedMsMs;
                            if (pg != null)
                            {
                                // Break and save the parameter sets.
                                m_OriginalParamSet = ps;
                                m_CurrentParamSet = pg;

                                // Store the necessary reference in m_PSets here to pass it back later.
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;

                                // Setup control UI here.
                                DisplayLabels();
                                PopulateUIControl(m_CurrentParamSet);
                                // Change icons compare current against original, so they need both
                                // fields stored. Validation comes last so that its error icons
                                // match the values just shown.
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                m_EventRaised = false;
                                break;
                            }
                        }
                    }
                }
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

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Private Method

        private void AssociateControlsWithParameters()
        {
            // Each box's Tag holds the key of the parameter it edits, the same keys DisplayLabels
            // uses to read display names from the set.
            m_ChkBoxExtractMsMsChrom.Tag = PSetFindCpdsTargetedMsMs.KeyExtractMsMsChrom;
            m_ChkBoxExtractMsMsSpectra.Tag = PSetFindCpdsTargetedMsMs.KeyExtractMsMsSpec;
            m_ChkBoxExtractMsSpectra.Tag = PSetFindCpdsTargetedMsMs.KeyExtractMSSpec;
        }

        private void EnableEventHandlers()
        {
            // Click is used rather than CheckedChanged because setting Checked in code, as
            // PopulateUIControl does, does not raise Click. Filling the boxes therefore never
            // writes back into the set, while mouse clicks and the space key do.
            m_ChkBoxExtractMsMsChrom.Click += new EventHandler(m_ChkBoxExtractMsMsChrom_Click);
            m_ChkBoxExtractMsMsSpectra.Click += new EventHandler(m_ChkBoxExtractMsMsSpectra_Click);
            m_ChkBoxExtractMsSpectra.Click += new EventHandler(m_ChkBoxExtractMsSpectra_Click);
            // The group box covers almost the whole control, so its mouse-down is forwarded in
            // order to make this control's own MouseDown event fire.
            m_GrpBoxChromSpec.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }

        private void DisplayLabels()
        {
            m_ChkBoxExtractMsMsChrom.Text = m_CurrentParamSet[PSetFindCpdsTargetedMsMs.KeyExtractMsMsChrom].DisplayName;
            m_ChkBoxExtractMsMsSpectra.Text = m_CurrentParamSet[PSetFindCpdsTargetedMsMs.KeyExtractMsMsSpec].DisplayName;
            m_ChkBoxExtractMsSpectra.Text = m_CurrentParamSet[PSetFindCpdsTargetedMsMs.KeyExtractMSSpec].DisplayName;
        }

        /// <summary>
        /// Every caller passes m_CurrentParamSet; each flag is copied straight to its box without
        /// raising the Click handlers.
        /// </summary>
        private void PopulateUIControl(PSetFindCpdsTargetedMsMs paramSet)
        {
            if (paramSet.ExtractMsMsChromatogram)
            {
                m_ChkBoxExtractMsMsChrom.Checked = true;
            }
            else
            {
                m_ChkBoxExtractMsMsChrom.Checked = false;
            }

            if (paramSet.ExtractMsMsSpectrum)
            {
                m_ChkBoxExtractMsMsSpectra.Checked = true;
            }
            else
            {
                m_ChkBoxExtractMsMsSpectra.Checked = false;
            }

            if (paramSet.ExtractMsSpectrum)
            {
                m_ChkBoxExtractMsSpectra.Checked = true;
            }
            else
            {
                m_ChkBoxExtractMsSpectra.Checked = false;
            }
        }

        private void ValidateCurrentParameterSet()
        {
            // When the whole set validates, error icons on all three boxes are cleared. Otherwise
            // each box is handed to the helper along with the set and the providers, and the
            // helper updates m_ErrorInfo by ref, which is the text ErrorMessage returns.
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState();
            }
            else
            {
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxExtractMsMsChrom,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxExtractMsMsSpectra,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_ChkBoxExtractMsSpectra,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        private void ResetErrorState()
        {
            // Only the error provider is cleared here; change icons go through
            // CheckForChangesAndSetIcon, which receives the change provider.
            Control[] theseControls = new Control[3] { m_ChkBoxExtractMsMsChrom, m_ChkBoxExtractMsMsSpectra,
                m_ChkBoxExtractMsSpectra};

            UIControlUtilities.ResetErrorState(theseControls, m_ErrorProvider);
        }

        private void CheckForChangesAndSetIcon()
        {
            string strCheckedState;

            // For each box, the helper gets both sets, the box, the providers and a Checked or
            // Unchecked string naming the original set's state. For example, an original
            // ExtractMsMsChromatogram of true sends "Checked" with the chromatogram box.
            if (m_OriginalParamSet.ExtractMsMsChromatogram)
            {
                strCheckedState = "Checked";
            }
            else
            {
                strCheckedState = "Unchecked";
            }

            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxExtractMsMsChrom,
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, strCheckedState, m_ToolTip);

            if (m_OriginalParamSet.ExtractMsMsSpectrum)
            {
                strCheckedState = "Checked";
            }
            else
            {
                strCheckedState = "Unchecked";
            }

            UIControlUtilities.CheckForChangedParamAndSetIcon (m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxExtractMsMsSpectra,
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, strCheckedState, m_ToolTip);

            if (m_OriginalParamSet.ExtractMsSpectrum)
            {
                strCheckedState = "Checked";
            }
            else
            {
                strCheckedState = "Unchecked";
            }

            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ChkBoxExtractMsSpectra,
                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, strCheckedState, m_ToolTip);
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        private void m_ChkBoxExtractMsMsChrom_Click(object sender, EventArgs e)
        {
            // Checked already holds the new state here because the check box toggles before
            // raising Click. The flag is copied, and then icons and validation are refreshed in
            // the same order as on load.
            if (m_ChkBoxExtractMsMsChrom.Checked)
            {
                m_CurrentParamSet.ExtractMsMsChromatogram = true;
            }
            else
            {
                m_CurrentParamSet.ExtractMsMsChromatogram = false;
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_ChkBoxExtractMsMsSpectra_Click(object sender, EventArgs e)
        {
            // Same pattern as the chromatogram box, for the MS/MS spectrum flag.
            if (m_ChkBoxExtractMsMsSpectra.Checked)
            {
                m_CurrentParamSet.ExtractMsMsSpectrum = true;
            }
            else
            {
                m_CurrentParamSet.ExtractMsMsSpectrum = false;
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_ChkBoxExtractMsSpectra_Click(object sender, EventArgs e)
        {
            // Same pattern as the chromatogram box, for the MS spectrum flag.
            if (m_ChkBoxExtractMsSpectra.Checked)
            {
                m_CurrentParamSet.ExtractMsSpectrum = true;
            }
            else
            {
                m_CurrentParamSet.ExtractMsSpectrum = false;
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Raises this control's MouseDown with the group box's event args, so X and Y stay
            // relative to the group box, not to this control.
            base.OnMouseDown(e);
        }

        #endregion

        #region Free Resource

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Only the designer container is disposed here, and base.Dispose runs whether or not
            // disposing is true.
            if( disposing && (components != null) )	{
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_GrpBoxChromSpec = new System.Windows.Forms.GroupBox();
            this.m_ChkBoxExtractMsSpectra = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxExtractMsMsSpectra = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxExtractMsMsChrom = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxChromSpec.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GrpBoxChromSpec
            // 
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsSpectra);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsMsSpectra);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsMsChrom);
            this.m_GrpBoxChromSpec.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxChromSpec.Name = "m_GrpBoxChromSpec";
            this.m_GrpBoxChromSpec.Padding = new System.Windows.Forms.Padding(0);
            this.m_GrpBoxChromSpec.Size = new System.Drawing.Size(380, 87);
            this.m_GrpBoxChromSpec.TabIndex = 0;
            this.m_GrpBoxChromSpec.TabStop = false;
            this.m_GrpBoxChromSpec.Text = "Chromatograms and spectra";
            // 
            // m_ChkBoxExtractMsSpectra
            // 
            this.m_ChkBoxExtractMsSpectra.AutoSize = true;
            this.m_ChkBoxExtractMsSpectra.Location = new System.Drawing.Point(6, 40);
            this.m_ChkBoxExtractMsSpectra.Name = "m_ChkBoxExtractMsSpectra";
            this.m_ChkBoxExtractMsSpectra.Size = new System.Drawing.Size(124, 17);
            this.m_ChkBoxExtractMsSpectra.TabIndex = 2;
            this.m_ChkBoxExtractMsSpectra.Text = "Extract MS spectrum";
            this.m_ChkBoxExtractMsSpectra.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxExtractMsMsSpectra
            // 
            this.m_ChkBoxExtractMsMsSpectra.AutoSize = true;
            this.m_ChkBoxExtractMsMsSpectra.Location = new System.Drawing.Point(6, 62);
            this.m_ChkBoxExtractMsMsSpectra.Name = "m_ChkBoxExtractMsMsSpectra";
            this.m_ChkBoxExtractMsMsSpectra.Size = new System.Drawing.Size(145, 17);
            this.m_ChkBoxExtractMsMsSpectra.TabIndex = 1;
            this.m_ChkBoxExtractMsMsSpectra.Text = "Extract MS/MS spectrum";
            this.m_ChkBoxExtractMsMsSpectra.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxExtractMsMsChrom
            // 
            this.m_ChkBoxExtractMsMsChrom.AutoSize = true;
            this.m_ChkBoxExtractMsMsChrom.Location = new System.Drawing.Point(6, 18);
            this.m_ChkBoxExtractMsMsChrom.Name = "m_ChkBoxExtractMsMsChrom";
            this.m_ChkBoxExtractMsMsChrom.Size = new System.Drawing.Size(131, 17);
            this.m_ChkBoxExtractMsMsChrom.TabIndex = 0;
            this.m_ChkBoxExtractMsMsChrom.Text = "Extract MS/MS chrom";
            this.m_ChkBoxExtractMsMsChrom.UseVisualStyleBackColor = true;
            // 
            // TargetedMSMSExtractResultsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_GrpBoxChromSpec);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TargetedMSMSExtractResultsControl";
            this.Size = new System.Drawing.Size(390, 95);
            this.Controls.SetChildIndex(this.m_GrpBoxChromSpec, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxChromSpec.ResumeLayout(false);
            this.m_GrpBoxChromSpec.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer Generated Code
    }
}
