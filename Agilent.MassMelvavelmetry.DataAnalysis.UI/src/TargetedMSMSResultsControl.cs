/*
 * Combines a find-compounds control and the extract-results check boxes into one panel, running
 * each IParamControl call on its own sets and also passing it to both children. The ParameterSets
 * setter scans every entry for a results-option pair and a targeted MS/MS find-compounds pair and
 * stores them in two slots of m_PSets. It then passes the whole array to both children, so each
 * child picks out the sets it edits. Equality and validity queries are true only when this control
 * and both children agree. ForceValidation, Default and Reset run on this control first and then
 * on each child.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Several IParamControl members here are public and satisfy the interface implicitly. The
    /// children are cast to IParamControl because the extract control implements the interface
    /// explicitly.
    /// </summary>
    public class TargetedMSMSResultsControl : BaseUIParamControl, IParamControl
    {
        private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("TargetedMSMSResultsControl", "TargetedMSMSResultsControl debugging");

        private PSetResultsOption m_OriginalResultsOption;
        private PSetResultsOption m_CurrentResultsOption;

        /// <summary>
        /// The same PSetFindCpdsTargetedMsMs objects reach the extract child through ParameterSets.
        /// When the array holds one such pair, a click in the child therefore edits the object held
        /// here.
        /// </summary>
        private PSetFindCpdsTargetedMsMs m_CurrentFindCpdsTargetedMsMs;
        private PSetFindCpdsTargetedMsMs m_OriginalFindCpdsTargetedMsMs;

        private bool m_EventRaised = false;

        private bool m_ShowErrorProviderIcons = true;

        private System.ComponentModel.IContainer components;
        private FindCompoundsControl findCompoundsControl1;
        private TargetedMSMSExtractResultsControl targetedMSMSExtractResultsControl1;

        public TargetedMSMSResultsControl()
        {
            InitializeComponent();

            AssociateControlsWithParamters();

            // Registers both children with the base class; this has to follow InitializeComponent,
            // which creates them.
            AddChildUIParamControl(findCompoundsControl1);
            AddChildUIParamControl(targetedMSMSExtractResultsControl1);
            EnableEventHandlers();
            m_Timer.Tick += new EventHandler(m_Timer_Tick);

            // Slot 0 holds the results-option pair and slot 1 the targeted MS/MS find-compounds
            // pair.
            m_PSets = new PSetReferences[2];
        }

        #region IParamControl Members

        void IParamControl.ForceValidation()
        {
            // This control's forced validation runs first, then each child's in layout order.
            DoForcedValidation();
            ((IParamControl)findCompoundsControl1).ForceValidation();
            ((IParamControl)targetedMSMSExtractResultsControl1).ForceValidation();
        }

        public bool AreParameterSetsEqual()
        {
            // The && operator stops at the first false, so a later check is skipped once an
            // earlier one has failed. For example, if this control's own sets differ, neither
            // child is queried.
            if (AreAllParameterSetsEqual() && ((IParamControl)findCompoundsControl1).AreParameterSetsEqual()
                && ((IParamControl)targetedMSMSExtractResultsControl1).AreParameterSetsEqual())
            {
                return true;
            }

            return false;
        }

        public IParameterSet CurrentParameterSet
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

        public void Default()
        {
            // This control's refresh runs only when the base default helper succeeds, but both
            // children are always defaulted afterwards.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentResultsOption, m_CurrentFindCpdsTargetedMsMs);
                CheckForChangesAndSetIcon();
                ResetErrorState(this.m_ErrorProvider);
                ValidateCurrentParameterSet(m_CurrentResultsOption, m_CurrentFindCpdsTargetedMsMs);
                m_EventRaised = false;
            }

            ((IParamControl)findCompoundsControl1).Default();
            ((IParamControl)targetedMSMSExtractResultsControl1).Default();
        }

        public string ErrorMessage
        {
            get
            {
                // Returns only this control's m_ErrorInfo; the children's messages are not merged
                // in.
                return m_ErrorInfo;
            }

        }

        public bool IsCurrentSetValid()
        {
            // True only if this control's sets and both children's sets are valid, checked in the
            // same short-circuit order as AreParameterSetsEqual.
            if (AreCurrentSetsValid() && ((IParamControl)findCompoundsControl1).IsCurrentSetValid()
                && ((IParamControl)targetedMSMSExtractResultsControl1).IsCurrentSetValid())
            {
                return true;
            }

            return false;
        }

        public IParameterSet OriginalParameterSet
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

        public void Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Same shape as Default: this control refreshes only when the base reset succeeds, and
            // the children are reset unconditionally.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentResultsOption, m_CurrentFindCpdsTargetedMsMs);
                CheckForChangesAndSetIcon();
                ResetErrorState(this.m_ErrorProvider);
                ValidateCurrentParameterSet(m_CurrentResultsOption, m_CurrentFindCpdsTargetedMsMs);
                m_EventRaised = false;
            }

            ((IParamControl)findCompoundsControl1).Reset();
            ((IParamControl)targetedMSMSExtractResultsControl1).Reset();
        }

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array is ignored and is not passed on to the children.
                if (value != null)
                {
                    // Get the results option parameters required to save it.
                    PSetResultsOption resultsOption = null;
                    PSetResultsOption resultsOptionCurrent = null;

                    // Get the targeted MS/MS find compounds parameters required to save it.
                    PSetFindCpdsTargetedMsMs findCpdsTargetedMsMs = null;
                    PSetFindCpdsTargetedMsMs findCpdsTargetedMsMsCurrent = null;

                    // Unlike the extract control there is no break: every entry is tested against
                    // both types, and a later matching entry overwrites an earlier one.
                    foreach (PSetReferences pr in value)
                    {
                        resultsOption = pr.OriginalPSet as PSetResultsOption;
                        if (resultsOption != null)
                        {
                            resultsOptionCurrent = pr.CurrentPSet as PSetResultsOption;

                            if (resultsOptionCurrent != null)
                            {
                                m_OriginalResultsOption = resultsOption;
                                m_CurrentResultsOption = resultsOptionCurrent;

                                m_PSets[0].OriginalPSet = m_OriginalResultsOption;
                                m_PSets[0].CurrentPSet = m_CurrentResultsOption;
                            }
                        }

                        findCpdsTargetedMsMs = pr.OriginalPSet as PSetFindCpdsTargetedMsMs;
                        if (findCpdsTargetedMsMs != null)
                        {
                            findCpdsTargetedMsMsCurrent = pr.CurrentPSet as PSetFindCpdsTargetedMsMs;

                            if (findCpdsTargetedMsMsCurrent != null)
                            {
                                m_OriginalFindCpdsTargetedMsMs = findCpdsTargetedMsMs;
                                m_CurrentFindCpdsTargetedMsMs = findCpdsTargetedMsMsCurrent;

                                m_PSets[1].OriginalPSet = m_OriginalFindCpdsTargetedMsMs;
                                m_PSets[1].CurrentPSet = m_CurrentFindCpdsTargetedMsMs;
                            }
                        }
                    }

                    // The fields persist across assignments, so this passes if both kinds were
                    // found now or in an earlier assignment; a first assignment missing either
                    // kind skips the refresh. Either way, the full array, not just the matched
                    // pairs, then goes to each child.
                    if (m_OriginalFindCpdsTargetedMsMs != null && m_OriginalResultsOption != null)
                    {
                        PopulateUIControl(m_CurrentResultsOption, m_CurrentFindCpdsTargetedMsMs);
                        CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet(m_CurrentResultsOption, m_CurrentFindCpdsTargetedMsMs);
                    }

                    ((IParamControl)findCompoundsControl1).ParameterSets = value;
                    ((IParamControl)targetedMSMSExtractResultsControl1).ParameterSets = value;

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

        private void AssociateControlsWithParamters()
        {
        }

        private void EnableEventHandlers()
        {
            // Mouse-down on either child is re-raised as this control's MouseDown. Presses on the
            // extract control's group box therefore travel through that control's MouseDown to
            // listeners here.
            findCompoundsControl1.MouseDown += new MouseEventHandler(OnMouseDownOnControl);
            targetedMSMSExtractResultsControl1.MouseDown += new MouseEventHandler(OnMouseDownOnControl);
        }

        private void PopulateUIControl(PSetResultsOption resultsOption, PSetFindCpdsTargetedMsMs findCpdsTargetedMsMs)
        {
            PopulateUIControl(resultsOption);
            PopulateUIControl(findCpdsTargetedMsMs);
        }

        private void PopulateUIControl(PSetResultsOption resultsOption)
        {
        }

        private void PopulateUIControl(PSetFindCpdsTargetedMsMs findCpdsTargetedMsMs)
        {
        }

        private void ValidateCurrentParameterSet(PSetResultsOption resultsOption, PSetFindCpdsTargetedMsMs findCpdsTargetedMsMs)
        {
            ValidateCurrentParameterSet(resultsOption);
            ValidateCurrentParameterSet(findCpdsTargetedMsMs);
        }

        private void ValidateCurrentParameterSet(PSetResultsOption resultsOption)
        {
            resultsOption.Validate();
        }

        private void ValidateCurrentParameterSet(PSetFindCpdsTargetedMsMs findCpdsTargetedMsMs)
        {
            findCpdsTargetedMsMs.Validate();
        }

        private void ResetErrorState(CoreUIErrorProvider eProvider)
        {
            // Clears the given provider's icon on each child control as a whole. Icons on the
            // children's own boxes are cleared by the children's own Default and Reset.
            Control[] theseControls = new Control[2] { findCompoundsControl1, targetedMSMSExtractResultsControl1 };

            UIControlUtilities.ResetErrorState(theseControls, eProvider);
        }

        private void CheckForChangesAndSetIcon()
        {
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Forwards the base timer's tick to the shared helper.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        private void OnMouseDownOnControl(object sender, MouseEventArgs e)
        {
            // Passes the child's event args on unchanged, so X and Y are relative to the child
            // that was pressed.
            base.OnMouseDown(e);
        }

        #endregion

        #region Free Resource

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent; the child controls live in
            // Controls, which base.Dispose disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.findCompoundsControl1 = new FindCompoundsControl();
            this.targetedMSMSExtractResultsControl1 = new TargetedMSMSExtractResultsControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.SuspendLayout();
            //
            // findCompoundsControl1
            // 
            this.findCompoundsControl1.Location = new System.Drawing.Point(0, 0);
            this.findCompoundsControl1.Name = "findCompoundsControl1";
            this.findCompoundsControl1.Size = new System.Drawing.Size(385, 127);
            this.findCompoundsControl1.TabIndex = 0;
            // 
            // targetedMSMSExtractResultsControl1
            // 
            this.targetedMSMSExtractResultsControl1.Location = new System.Drawing.Point(0, 122);
            this.targetedMSMSExtractResultsControl1.Margin = new System.Windows.Forms.Padding(2);
            this.targetedMSMSExtractResultsControl1.Name = "targetedMSMSExtractResultsControl1";
            this.targetedMSMSExtractResultsControl1.Size = new System.Drawing.Size(385, 95);
            this.targetedMSMSExtractResultsControl1.TabIndex = 1;
            // 
            // TargetedMSMSResultsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.targetedMSMSExtractResultsControl1);
            this.Controls.Add(this.findCompoundsControl1);
            this.Name = "TargetedMSMSResultsControl";
            this.Size = new System.Drawing.Size(390, 219);
            this.Controls.SetChildIndex(this.findCompoundsControl1, 0);
            this.Controls.SetChildIndex(this.targetedMSMSExtractResultsControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Component Designer Generated Code
    }
}
