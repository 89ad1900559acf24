/*
 * Shows a two-way choice between highlighting only the first result and highlighting all of them,
 * and keeps it in step with the HighlightAll flag of a PSetResultsOption. The host supplies an
 * original set and a current set through IParamControl.ParameterSets. The setter picks the
 * matching pair, sets the button captions from the algorithm type, checks the right button, marks
 * any change against the original and validates. Each button click writes the flag into the
 * current set, then runs the change check and validation in that order, because the change check
 * clears every indicator provider first. Reset and Default reload the sets through base-class
 * helpers and refresh the buttons the same way.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// HighlightResults UI control
    /// </summary>
    public class HighlightResultsControl : BaseUIParamControl, IParamControl
    {
        private System.Windows.Forms.GroupBox m_GroupBoxNewResults;
        private RadioButton m_rbtnHighlightallcomps;
        private RadioButton m_rbtnHighlightfirstcomp;

        /// <summary>
        /// Gates the start trace lines written by the IParamControl members; they are written only
        /// when this switch is at Info level or higher.
        /// </summary>
        static private TraceSwitch ts = new TraceSwitch("HighlightResultsControl", "HighlightResultsControl debugging");

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The original set is the baseline for the change icon, and the current set receives every
        /// edit. Both are null until ParameterSets or the property setters assign them, and the
        /// handlers below assume they are set.
        /// </summary>
        private PSetResultsOption

            m_OriginalParamSet, 
            m_CurrentParamSet;
        /// <summary>
        /// Captions chosen by DisplayLabels. Besides appearing on the buttons, the caption that
        /// matches the original choice is passed to the change check as its label.
        /// </summary>
        private String

            m_strHighlightfirstcomp,
            m_strHighlightallcomps;

        /// <summary>
        /// Stored and returned through IParamControl.ShowErrorProviderIcons; nothing else in this
        /// class reads it.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        #region Public Methods

        /// <summary>
        /// The designer controls must exist first, because the next two calls touch the radio
        /// buttons and the group box. m_Timer and m_PSets are not declared here, so they come from
        /// BaseUIParamControl; the single slot holds the one pair of sets this control edits.
        /// </summary>
        public HighlightResultsControl()
        {
            // This is required by the Windows Form Designer
            InitializeComponent();

            AssociateControlsWithParameters();
            EnableEventHandlers();

            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            m_PSets = new PSetReferences[1];
        }
        #endregion

        #region private methodsInternal

        private void AssociateControlsWithParameters()
        {
            // Both buttons edit the same parameter, so both carry the HighlightAll key.
            m_rbtnHighlightfirstcomp.Tag = PSetResultsOption.KeyHighlightAll;
            m_rbtnHighlightallcomps.Tag = PSetResultsOption.KeyHighlightAll;
        }

        private void EnableEventHandlers()
        {
            m_rbtnHighlightfirstcomp.Click += new EventHandler(m_rbtnHighlightfirstcomp_Click);
            m_rbtnHighlightallcomps.Click += new EventHandler(m_rbtnHighlightallcomps_Click);
            m_GroupBoxNewResults.MouseDown += new MouseEventHandler( OnMouseDownOnGroupBox );
        }

        /// <summary>
        /// Maps the algorithm type to a noun: AccurateMass and BinnedCpd give compound,
        /// SpectralPeak gives peak, and UnknownMFE gives spectrum and spectra. For any other type
        /// the strings keep whatever an earlier call left, and before any call they are null.
        /// </summary>
        private void DisplayLabels(PSetResultsOption pset)
        {
            if (pset.ResultsAlgorithmType == AlgorithmType.AccurateMass || pset.ResultsAlgorithmType == AlgorithmType.BinnedCpd)
            {
                m_strHighlightfirstcomp = "Highlight first compound";
                m_strHighlightallcomps = "Highlight all compounds";
            }
            else if (pset.ResultsAlgorithmType == AlgorithmType.SpectralPeak)
            {
                m_strHighlightfirstcomp = "Highlight first peak";
                m_strHighlightallcomps = "Highlight all peaks";
            }
            else if (pset.ResultsAlgorithmType == AlgorithmType.UnknownMFE)
            {
                m_strHighlightfirstcomp = "Highlight first spectrum";
                m_strHighlightallcomps = "Highlight all spectra";
            }
            m_rbtnHighlightfirstcomp.Text = m_strHighlightfirstcomp;
            m_rbtnHighlightallcomps.Text = m_strHighlightallcomps;
        }

        /// <summary>
        /// Exactly one button ends up checked, chosen from HighlightAll. Setting Checked in code
        /// raises no Click, so this does not write the flag back into the set.
        /// </summary>
        private void PopulateUIControl(PSetResultsOption paramSet)
        {
            if (paramSet.HighlightAll)
            {
                m_rbtnHighlightallcomps.Checked = true;
                m_rbtnHighlightfirstcomp.Checked = false;
            }
            else
            {
                m_rbtnHighlightallcomps.Checked = false;
                m_rbtnHighlightfirstcomp.Checked = true;
            }
        }

        /// <summary>
        /// When the set is valid, this only clears the error marks. Otherwise it marks both
        /// buttons, since they share one parameter. m_ErrorInfo is passed by reference so the
        /// helper can set the text that IParamControl.ErrorMessage returns.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            if (m_CurrentParamSet.Validate() == true)
            {
                ResetErrorState();
                return;
            }

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_rbtnHighlightfirstcomp, m_ErrorProvider,
                               m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

            UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_rbtnHighlightallcomps, m_ErrorProvider,
                               m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
        }

        /// <summary>
        /// Clears only the error marks; change and warning icons are left as they are.
        /// </summary>
        private void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_rbtnHighlightallcomps, "");
            m_ErrorProvider.SetError(m_rbtnHighlightfirstcomp, "");
        }

        /// <summary>
        /// Check if the highlight parameter has changed and set the change icon if it has changed.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            // All three providers are emptied first, so any error icon from an earlier validation
            // disappears here, and callers must validate again afterwards.
            m_ErrorProvider.Clear();
            m_ChangeProvider.Clear();
            m_WarningProvider.Clear();

            // The label names the originally chosen option, while the icon goes on the button
            // chosen now. Example: an original HighlightAll of false and a current value of true
            // pass the first-item caption as the label and put the icon beside the all-items
            // button.
            String label = null;
            if (m_OriginalParamSet.HighlightAll)
            {
                label = m_strHighlightallcomps;
            }
            else
            {
                label = m_strHighlightfirstcomp;
            }
            if (m_CurrentParamSet.HighlightAll)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                                                 m_rbtnHighlightallcomps,
                                                                 m_ErrorProvider, m_ChangeProvider, m_WarningProvider, label, m_ToolTip);
            }
            else
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                m_rbtnHighlightfirstcomp,
                                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, label, m_ToolTip);
            }
        }
        #endregion

        #region private event delegates

        /// <summary>
        /// A radio button updates Checked before raising Click, so the state read here is the new
        /// one.
        /// </summary>
        private void m_rbtnHighlightallcomps_Click(object sender, EventArgs e)
        {
            if (m_rbtnHighlightallcomps.Checked == true)
            {
                m_CurrentParamSet.HighlightAll = true;
            }
            else
            {
                m_CurrentParamSet.HighlightAll = false;
            }


            // The change check runs before validation because it clears every provider; reversing
            // these calls would erase the error marks that validation just set.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }
        /// <summary>
        /// Mirror of the handler above with the flag inverted: a checked first-item button means
        /// HighlightAll is false.
        /// </summary>
        private void m_rbtnHighlightfirstcomp_Click(object sender, EventArgs e)
        {
            if (m_rbtnHighlightfirstcomp.Checked == true)
            {
                m_CurrentParamSet.HighlightAll = false;
            }
            else
            {
                m_CurrentParamSet.HighlightAll = true;
            }

            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Timer behaviour is handled by UIControlUtilities; this class only subscribes to the
        /// tick.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }
        #endregion

        #region public methods and member variables of IParamControl
        /// <summary>
        /// The IParamControl members are implemented explicitly, so callers can reach them only
        /// through an IParamControl reference.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Refreshes only when the base helper returns true. The order matters: buttons first, then
        /// change icons (which clear every provider), then a clean error state, then validation,
        /// which may add errors back.
        /// </summary>
        void IParamControl.Default()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }

        String IParamControl.ErrorMessage
        {
            get
            {
                return m_ErrorInfo;
            }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return AreCurrentSetsValid();
        }

        /// <summary>
        /// Runs the same refresh sequence as Default, when the base helper reports that it restored
        /// the sets.
        /// </summary>
        void IParamControl.Reset()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
        }


        /// <summary>
        /// The as cast turns a set of any other type into null instead of throwing.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                return m_CurrentParamSet;
            }
            set
            {	
                m_CurrentParamSet = value as PSetResultsOption;
            }
        }
        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                return m_OriginalParamSet;
            }
            set
            {	
                m_OriginalParamSet = value as PSetResultsOption;
            }
        }
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            // Takes the first entry whose original and current sets are both PSetResultsOption and
            // ignores the rest. A null array, or one with no such entry, leaves the control
            // unchanged. Labels are set before the change check because that check reads the
            // caption strings.
            set
            {
                if (value != null)
                {
				    PSetResultsOption
					    originalPSet = null,
					    currentPSet = null;

                    foreach(PSetReferences pset in value)
                    {
                        originalPSet = pset.OriginalPSet as PSetResultsOption;
                        if (originalPSet != null)
                        {
                            currentPSet = pset.CurrentPSet as PSetResultsOption;
                            if (currentPSet != null)
                            {
					            m_OriginalParamSet = pset.OriginalPSet as PSetResultsOption;
					            m_CurrentParamSet = pset.CurrentPSet as PSetResultsOption;
						
					            //keep the references
					            m_PSets[0].OriginalPSet = m_OriginalParamSet;
					            m_PSets[0].CurrentPSet = m_CurrentParamSet;
						
					            DisplayLabels(m_CurrentParamSet);
					            PopulateUIControl(m_CurrentParamSet);
					            CheckForChangesAndSetIcon();
					            ValidateCurrentParameterSet();

					            return;
                            }
                        }
                    }
                }
            }
        }


        #endregion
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only if the designer created it; the child controls are
            // released by the base Dispose.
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
            this.m_GroupBoxNewResults = new System.Windows.Forms.GroupBox();
            this.m_rbtnHighlightallcomps = new System.Windows.Forms.RadioButton();
            this.m_rbtnHighlightfirstcomp = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxNewResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxNewResults
            // 
            this.m_GroupBoxNewResults.Controls.Add(this.m_rbtnHighlightallcomps);
            this.m_GroupBoxNewResults.Controls.Add(this.m_rbtnHighlightfirstcomp);
            this.m_GroupBoxNewResults.Location = new System.Drawing.Point(3, 3);
            this.m_GroupBoxNewResults.Name = "m_GroupBoxNewResults";
            this.m_GroupBoxNewResults.Padding = new System.Windows.Forms.Padding(0);
            this.m_GroupBoxNewResults.Size = new System.Drawing.Size(380, 63);
            this.m_GroupBoxNewResults.TabIndex = 0;
            this.m_GroupBoxNewResults.TabStop = false;
            this.m_GroupBoxNewResults.Text = "New results";
            // 
            // m_rbtnHighlightallcomps
            // 
            this.m_rbtnHighlightallcomps.AutoSize = true;
            this.m_rbtnHighlightallcomps.Location = new System.Drawing.Point(8, 38);
            this.m_rbtnHighlightallcomps.Name = "m_rbtnHighlightallcomps";
            this.m_rbtnHighlightallcomps.Size = new System.Drawing.Size(200, 17);
            this.m_rbtnHighlightallcomps.TabIndex = 2;
            this.m_rbtnHighlightallcomps.TabStop = true;
            this.m_rbtnHighlightallcomps.Text = "Highlight all compounds radioButton2";
            this.m_rbtnHighlightallcomps.UseVisualStyleBackColor = true;
            // 
            // m_rbtnHighlightfirstcomp
            // 
            this.m_rbtnHighlightfirstcomp.AutoSize = true;
            this.m_rbtnHighlightfirstcomp.Location = new System.Drawing.Point(8, 17);
            this.m_rbtnHighlightfirstcomp.Name = "m_rbtnHighlightfirstcomp";
            this.m_rbtnHighlightfirstcomp.Size = new System.Drawing.Size(201, 17);
            this.m_rbtnHighlightfirstcomp.TabIndex = 1;
            this.m_rbtnHighlightfirstcomp.TabStop = true;
            this.m_rbtnHighlightfirstcomp.Text = "Highlight first compound radioButton1";
            this.m_rbtnHighlightfirstcomp.UseVisualStyleBackColor = true;
            // 
            // HighlightResultsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_GroupBoxNewResults);
            this.Name = "HighlightResultsControl";
            this.Size = new System.Drawing.Size(390, 72);
            this.Controls.SetChildIndex(this.m_GroupBoxNewResults, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxNewResults.ResumeLayout(false);
            this.m_GroupBoxNewResults.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Passes a press on the group box to this control's own OnMouseDown, so handlers on the
        /// control see presses that land on the group box. The coordinates in e stay relative to
        /// the group box.
        /// </summary>
        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }
    }
}
