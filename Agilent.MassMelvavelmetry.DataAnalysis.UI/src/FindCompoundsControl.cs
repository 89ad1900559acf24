/*
 * Shows one clear-old-results checkbox for a PSetResultsOption pair. It also hosts a
 * HighlightResultsControl child, which gets the validation, comparison, default, reset and
 * parameter-set calls after this control handles its own part. The host supplies data through
 * ParameterSets. That setter takes the first original/current pair of the right type, keeps it in
 * fields and in m_PSets[0], fills the checkbox, marks it when it differs from the original, and
 * validates it. Clicking the checkbox writes into the current set and repeats the change and
 * validation steps.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Visual representation/control for the results option parameters.</summary>
	public class FindCompoundsControl : BaseUIParamControl, IParamControl
	{
        #region class data
        /// <summary>
        /// Original and current result-option sets taken from the first matching entry given to
        /// ParameterSets; the original is the baseline for change marking, and the current is what
        /// the checkbox edits.
        /// </summary>
        private PSetResultsOption m_OriginalParamSet;
        private PSetResultsOption m_CurrentParamSet;

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        
        /// <summary>
        /// Shared by all instances; the Trace calls below write only when this switch's level
        /// includes Info.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("FindCompoundsControl", "FindCompoundsControl debugging");

        /// <summary>
        /// Backing value of the ShowErrorProviderIcons property, stored and returned as given.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        #endregion

        #region construction and disposal
        /// <summary>
        /// All wiring happens here once, and m_PSets gets a single slot that the ParameterSets
        /// setter fills with the chosen pair.
        /// </summary>
        public FindCompoundsControl()
		{
            // Required for Windows Form Designer support
            InitializeComponent();

            AssociateControlsWithParameters();
            EnableEventHandlers();
            AddChildUIParamControl(highlightResultsControl1);

            // Add timer event handler
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            m_PSets = new PSetReferences[1];

        }
		#endregion

        #region IParamControl Members

        /// <summary>
        /// Validates this control's own parameter first, then asks the child to validate its own.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            this.DoForcedValidation();
            ((IParamControl)highlightResultsControl1).ForceValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The && short-circuits, so when this control's sets differ the child is not queried
            // and false is returned.
            return AreAllParameterSetsEqual() && ((IParamControl)highlightResultsControl1).AreParameterSetsEqual();
        }

        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // The redraw steps run only when the base helper reports success; the child is
            // defaulted either way.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
            ((IParamControl)highlightResultsControl1).Default();
        }

        /// <summary>
        /// Holds the text that the invalid path of ValidateCurrentParameterSet writes by reference
        /// through ProcessInvalidParameter.
        /// </summary>
        string IParamControl.ErrorMessage
		{
			get
			{
                return m_ErrorInfo;
			}
		}

        bool IParamControl.IsCurrentSetValid()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // As with equality, the child is checked only when this control's sets are valid.
            return AreCurrentSetsValid() && ((IParamControl)highlightResultsControl1).IsCurrentSetValid();
        }

        void IParamControl.Reset()
		{
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            // Same sequence as Default: on success the checkbox is reloaded from the current set,
            // compared with the original, cleared of its error icon and revalidated; the child is
            // reset regardless.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);
                CheckForChangesAndSetIcon();
                ResetErrorState();
                ValidateCurrentParameterSet();
            }
            ((IParamControl)highlightResultsControl1).Reset();
		}

        /// <summary>
        /// Single-set access is not offered, because both accessors here and below throw
        /// NotSupportedException; sets come in only through ParameterSets.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
            set
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
            }
            set
            {
                System.NotSupportedException ex = new System.NotSupportedException();
                throw ex;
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
                // A null array is ignored completely, and the child is not updated either.
                if (value != null)
                {
                    // Find the first combination of PSetResultsOption in paramSets
                    // that have the same variable name and assign it;
                    // don't save off any others.
                    PSetResultsOption o;
                    PSetResultsOption c;
                    // Only the first entry whose original and current sets are both
                    // PSetResultsOption is used. For entries [other type, results option, results
                    // option], the second is taken and the third ignored. When none match, the
                    // fields keep whatever they held before.
                    foreach (PSetReferences pSetsCombo in value)
                    {
                        o = pSetsCombo.OriginalPSet as PSetResultsOption;
                        if (o != null)
                        {
                            c = pSetsCombo.CurrentPSet as PSetResultsOption;
                            if (c != null)
                            {
                                m_OriginalParamSet = o;
                                m_CurrentParamSet = c;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                                // The caption is set from the parameter's display name before the
                                // value is loaded; the change icon and validation then read the
                                // fields just assigned.
                                DisplayLabels(m_CurrentParamSet);
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                break;
                            }
                        }
                    }
                    ((IParamControl)highlightResultsControl1).ParameterSets = value;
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

        #endregion

        private void AssociateControlsWithParameters()
        {
            this.m_CheckBoxClearOldResults.Tag = PSetResultsOption.KeyClearOldResults;
        }

        private void EnableEventHandlers()
        {
            this.m_CheckBoxClearOldResults.Click += new System.EventHandler(this.m_CheckBoxClearOldResults_Click);
            // Mouse-downs on the group box are passed on as this control's own through
            // OnMouseDownOnGroupBox.
            this.m_GrpBoxPreviousResults.MouseDown += new MouseEventHandler(this.OnMouseDownOnGroupBox);
        }

        private void DisplayLabels(PSetResultsOption pset)
        {
            // Replaces the designer caption with the display name held by the parameter itself.
            this.m_CheckBoxClearOldResults.Text = pset[PSetResultsOption.KeyClearOldResults].DisplayName;
        }

        private void PopulateUIControl(PSetResultsOption paramSet)
        {
            if (paramSet.ClearOldResults)
            {
                this.m_CheckBoxClearOldResults.Checked = true;
            }
            else
            {
                this.m_CheckBoxClearOldResults.Checked = false;
            }

            // The highlight child is hidden for sets used for automation and shown otherwise, so
            // repopulating can bring it back.
            if (paramSet.UsedForAutomation)
            {
                highlightResultsControl1.Visible = false;
            }
            else
            {
                highlightResultsControl1.Visible = true;
            }
        }

        private void ValidateCurrentParameterSet()
        {
            // A valid set clears the error icon. An invalid one hands the checkbox, the three
            // providers and the tooltip to ProcessInvalidParameter, which also fills m_ErrorInfo
            // by reference.
            if (m_CurrentParamSet.Validate())
            {
                ResetErrorState();
            }
            else
            {
                UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, this.m_CheckBoxClearOldResults,
                                m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
            }
        }

        private void ResetErrorState()
        {
            // ErrorProvider treats an empty message as no error and removes the icon.
            m_ErrorProvider.SetError(this.m_CheckBoxClearOldResults, "");
        }

        private void CheckForChangesAndSetIcon()
        {
            // The original value is passed as text matching the checkbox states, "Checked" or
            // "Unchecked", together with both sets, so the utility can compare them and mark the
            // checkbox.
            string paramSetOriginalValue;
            if (m_OriginalParamSet.ClearOldResults)
            {
                paramSetOriginalValue = "Checked";
            }
            else
            {
                paramSetOriginalValue = "Unchecked";
            }
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet,
                                    this.m_CheckBoxClearOldResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, paramSetOriginalValue, this.m_ToolTip);
        }

        /// <summary>
        /// Click fires after the checkbox has toggled, so Checked is already the new state. It is
        /// copied into the current set first because the change and validation checks read the set,
        /// not the checkbox.
        /// </summary>
        private void m_CheckBoxClearOldResults_Click(object sender, System.EventArgs e)
        {
            if (this.m_CheckBoxClearOldResults.Checked)
            {
                m_CurrentParamSet.ClearOldResults = true;
            }
            else
            {
                m_CurrentParamSet.ClearOldResults = false;
            }
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // Timer handling is left entirely to the shared utility.
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            // Passes the event on so that listeners on this control also see clicks that land on
            // the group box.
            this.OnMouseDown(e);
        }


		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only on explicit disposal; the base class is
			// always called.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
			

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_CheckBoxClearOldResults = new System.Windows.Forms.CheckBox();
            this.m_GrpBoxPreviousResults = new System.Windows.Forms.GroupBox();
            this.m_LabelIntegrate = new System.Windows.Forms.Label();
            this.highlightResultsControl1 = new Agilent.MassMelvavelmetry.DataAnalysis.HighlightResultsControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxPreviousResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CheckBoxClearOldResults
            // 
            this.m_CheckBoxClearOldResults.AutoSize = true;
            this.m_CheckBoxClearOldResults.Location = new System.Drawing.Point(8, 22);
            this.m_CheckBoxClearOldResults.Name = "m_CheckBoxClearOldResults";
            this.m_CheckBoxClearOldResults.Size = new System.Drawing.Size(126, 17);
            this.m_CheckBoxClearOldResults.TabIndex = 0;
            this.m_CheckBoxClearOldResults.Text = "Clear previous results";
            // 
            // m_GrpBoxPreviousResults
            // 
            this.m_GrpBoxPreviousResults.Controls.Add(this.m_LabelIntegrate);
            this.m_GrpBoxPreviousResults.Controls.Add(this.m_CheckBoxClearOldResults);
            this.m_GrpBoxPreviousResults.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxPreviousResults.Name = "m_GrpBoxPreviousResults";
            this.m_GrpBoxPreviousResults.Size = new System.Drawing.Size(381, 50);
            this.m_GrpBoxPreviousResults.TabIndex = 4;
            this.m_GrpBoxPreviousResults.TabStop = false;
            this.m_GrpBoxPreviousResults.Text = "Previous results";
            // 
            // m_LabelIntegrate
            // 
            this.m_LabelIntegrate.AutoSize = true;
            this.m_LabelIntegrate.Location = new System.Drawing.Point(189, 23);
            this.m_LabelIntegrate.Name = "m_LabelIntegrate";
            this.m_LabelIntegrate.Size = new System.Drawing.Size(0, 13);
            this.m_LabelIntegrate.TabIndex = 1;
            this.m_LabelIntegrate.Visible = false;
            // 
            // highlightResultsControl1
            // 
            this.highlightResultsControl1.Location = new System.Drawing.Point(0, 54);
            this.highlightResultsControl1.Margin = new System.Windows.Forms.Padding(2);
            this.highlightResultsControl1.Name = "highlightResultsControl1";
            this.highlightResultsControl1.Size = new System.Drawing.Size(385, 71);
            this.highlightResultsControl1.TabIndex = 5;
            // 
            // FindCompoundsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.highlightResultsControl1);
            this.Controls.Add(this.m_GrpBoxPreviousResults);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "FindCompoundsControl";
            this.Size = new System.Drawing.Size(390, 125);
            this.Controls.SetChildIndex(this.m_GrpBoxPreviousResults, 0);
            this.Controls.SetChildIndex(this.highlightResultsControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxPreviousResults.ResumeLayout(false);
            this.m_GrpBoxPreviousResults.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_GrpBoxPreviousResults;
        private HighlightResultsControl highlightResultsControl1;
        private System.Windows.Forms.CheckBox m_CheckBoxClearOldResults;
        /// <summary>
        /// The designer leaves this label hidden, with no text and zero width.
        /// </summary>
        protected System.Windows.Forms.Label m_LabelIntegrate;
    }
}
