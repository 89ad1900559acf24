using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Panel that joins the find-compounds panel and the extract-results panel. Every IParamControl
	/// call handles this control's own two sets first and then passes the call to both children.
	/// </summary>
	public class AutoMSMSResultsControl : 
		Agilent.MassMelvavelmetry.DataAnalysis.BaseUIParamControl,
		Agilent.MassMelvavelmetry.DataAnalysis.IParamControl
	{
		private System.ComponentModel.IContainer components;
		private Agilent.MassMelvavelmetry.DataAnalysis.FindCompoundsControl findCompoundsControl1;
		private Agilent.MassMelvavelmetry.DataAnalysis.AutoMSMSExtractResultsControl autoMSMSExtractResultsControl1;
		private static TraceSwitch ts = new TraceSwitch("AutoMSMSResultsControl", "AutoMSMSResultsControl debugging");
		private PSetResultsOption m_OriginalResultsOption;
		private PSetResultsOption m_CurrentResultsOption;

		private PSetFindCpdsAutoMsMs m_CurrentFindCpdsAutoMsMs;
  		private PSetFindCpdsAutoMsMs m_OriginalFindCpdsAutoMsMs;
		private bool m_EventRaised = false;
		private bool m_ShowErrorProviderIcons = true;

		#region events
		public event Agilent.MassMelvavelmetry.DataAnalysis.ParamControlPartialDataEventHandler PartialDataChangeEvent;
		#endregion

		public AutoMSMSResultsControl()
		{
			InitializeComponent();
			//associate the controls with the parameter objects
			AssociateControlsWithParamters();
			//add control panel list to list of child controllers for validation etc

			AddChildUIParamControl(this.findCompoundsControl1);
			AddChildUIParamControl(this.autoMSMSExtractResultsControl1);
				
			EnableEventHandlers();
			m_Timer.Tick +=new EventHandler(m_Timer_Tick);

			// Slot 0 holds the results-option pair and slot 1 the find-compounds pair. The
			// ParameterSets setter fills them.
			m_PSets = new PSetReferences[2];
		}

		void Agilent.MassMelvavelmetry.DataAnalysis.IParamControl.ForceValidation()
		{
			DoForcedValidation();
			((IParamControl)this.findCompoundsControl1).ForceValidation();
			((IParamControl)this.autoMSMSExtractResultsControl1).ForceValidation();
		}

		/// <summary>
		/// Returns at the first false, so a child's check does not run once an earlier check fails.
		/// </summary>
		public bool AreParameterSetsEqual()
		{
			if (AreAllParameterSetsEqual() == true)
			{
				if (((IParamControl)this.findCompoundsControl1).AreParameterSetsEqual()== true)
				{
					if (((IParamControl)this.autoMSMSExtractResultsControl1).AreParameterSetsEqual() == true)
					{
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
			else
				return false;
		}

		public void Default()
		{
			// The children are defaulted even when this control's own sets are not.
			if (SetParameterSetsToDefault())
			{
                PopulateUIControl(m_CurrentResultsOption, m_CurrentFindCpdsAutoMsMs);
				CheckForChangesAndSetIcon();
				ResetErrorState(m_ErrorProvider);
                ValidateCurrentParameterSet(m_CurrentResultsOption, m_CurrentFindCpdsAutoMsMs);
				m_EventRaised=false;
			}
			((IParamControl)this.findCompoundsControl1).Default();
			((IParamControl)this.autoMSMSExtractResultsControl1).Default();
		}

		public string ErrorMessage
		{
			get
			{
				return m_ErrorInfo;
			}
		}

		/// <summary>
		/// Returns at the first false, in the same order as AreParameterSetsEqual.
		/// </summary>
		public bool IsCurrentSetValid()
		{
			if (AreCurrentSetsValid() == true)
			{
				if (((IParamControl)this.findCompoundsControl1).IsCurrentSetValid()== true)
				{
					if (((IParamControl)this.autoMSMSExtractResultsControl1).IsCurrentSetValid() == true)
					{
						return true;
					}
					else
						return false;
				}
				else
					return false;
			}
			else
				return false;
		}

		public void Reset()
		{
            Trace.WriteLineIf(AutoMSMSResultsControl.ts.TraceInfo, Tm.Start);
			// The children are reset whether or not this control's own sets were reset.
			if (ResetUIControl())
			{
				PopulateUIControl(m_CurrentResultsOption, m_CurrentFindCpdsAutoMsMs);
				CheckForChangesAndSetIcon();
				ResetErrorState(m_ErrorProvider);
                ValidateCurrentParameterSet(m_CurrentResultsOption, m_CurrentFindCpdsAutoMsMs);
				m_EventRaised=false;
			}
			((IParamControl)this.findCompoundsControl1).Reset();
			((IParamControl)this.autoMSMSExtractResultsControl1).Reset();
		}


		Agilent.MassMelvavelmetry.DataAnalysis.PSetReferences[] Agilent.MassMelvavelmetry.DataAnalysis.IParamControl.ParameterSets
		{
			get
			{
				return m_PSets;
			}
			set
			{
				// A null array is ignored, and the children are not updated either.
				if (value != null)
				{
					PSetResultsOption resultsOption = null;
					PSetResultsOption resultsOption2 = null;

                    PSetFindCpdsAutoMsMs findCPAMM = null;
                    PSetFindCpdsAutoMsMs findCPAMM2 = null;

					// Each entry is tested against both set types. The original and the current
					// set must both be of that type for the pair to be taken. A later matching
					// entry replaces an earlier one.
					foreach (PSetReferences aPSet in value)
					{
						resultsOption = aPSet.OriginalPSet as PSetResultsOption;
						if (resultsOption != null)
						{
							resultsOption2 = aPSet.CurrentPSet as PSetResultsOption;
							if (resultsOption2 != null)
							{
								m_OriginalResultsOption = resultsOption;
								m_CurrentResultsOption = resultsOption2;
								m_PSets[0].OriginalPSet = m_OriginalResultsOption;
								m_PSets[0].CurrentPSet = m_CurrentResultsOption;
							}
						}
                        findCPAMM = aPSet.OriginalPSet as PSetFindCpdsAutoMsMs;
                        if (findCPAMM != null)
                        {
                            findCPAMM2 = aPSet.CurrentPSet as PSetFindCpdsAutoMsMs;
                            if (findCPAMM2 != null)
                            {
                                m_OriginalFindCpdsAutoMsMs = findCPAMM;
                                m_CurrentFindCpdsAutoMsMs = findCPAMM2;

                                m_PSets[1].OriginalPSet = m_OriginalFindCpdsAutoMsMs;
                                m_PSets[1].CurrentPSet = m_CurrentFindCpdsAutoMsMs;
                            }
                        }
					}

                    // The UI is filled only once both originals are known. Because the fields
                    // persist, they may come from an earlier assignment.
                    if (m_OriginalFindCpdsAutoMsMs != null && m_OriginalResultsOption != null)
					{
                        PopulateUIControl(m_CurrentResultsOption, m_CurrentFindCpdsAutoMsMs);
						CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet(m_CurrentResultsOption, m_CurrentFindCpdsAutoMsMs);
					}
					((IParamControl)this.findCompoundsControl1).ParameterSets = value;
					((IParamControl)this.autoMSMSExtractResultsControl1).ParameterSets = value;
				}
			}
		}

		bool Agilent.MassMelvavelmetry.DataAnalysis.IParamControl.ShowErrorProviderIcons
		{
			get
			{
				return m_ShowErrorProviderIcons;
			}
			// The flag is only stored here. It is not passed on to the child panels.
			set
			{
				m_ShowErrorProviderIcons = value;
			}
		}

		private void AssociateControlsWithParamters()
		{
		}
    
		private void EnableEventHandlers ()
		{
			this.findCompoundsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnControl);
			this.autoMSMSExtractResultsControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnControl);
		}

		private void PopulateUIControl(PSetResultsOption resultsOption, PSetFindCpdsAutoMsMs findCpdsAutoMsMs)
		{
			PopulateUIControl(resultsOption);
			PopulateUIControl(findCpdsAutoMsMs);
		}

		private void PopulateUIControl(PSetResultsOption resultsOption)
		{
		}


		private void PopulateUIControl(PSetFindCpdsAutoMsMs findCpdsAutoMsMs)
		{
		}

		/// <summary>
		/// Both sets must be assigned before this is called, since Validate is called on each one.
		/// </summary>
		private void ValidateCurrentParameterSet(PSetResultsOption resultsOption, PSetFindCpdsAutoMsMs findCpdsAutoMsMs)
		{
			ValidateCurrentParameterSet(resultsOption);
			ValidateCurrentParameterSet(findCpdsAutoMsMs);
		}

		private void ValidateCurrentParameterSet(PSetResultsOption resultsOption)
		{
			resultsOption.Validate();
		}

		private void ValidateCurrentParameterSet(PSetFindCpdsAutoMsMs findCpdsAutoMsMs)
		{
			findCpdsAutoMsMs.Validate();
		}

		private void ResetErrorState(
			CoreUIErrorProvider eProvider)
		{
			// Error state is cleared only on the two child panels.
			System.Windows.Forms.Control[] ctrls = new System.Windows.Forms.Control[2];
			ctrls[0] = this.findCompoundsControl1;
			ctrls[1] = this.autoMSMSExtractResultsControl1;
			UIControlUtilities.ResetErrorState(ctrls, eProvider);
		}


		private void CheckForChangesAndSetIcon()
		{
			
		}

		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			UIControlUtilities.HandleTimerEvent(m_Timer);
		}


		//
		// clear icon on control and all its children (recursive)
		//
		private void ClearIcons(Control control)
		{
			UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
		}

		/// <summary>
		/// Raises a child's mouse-down as this control's own. The coordinates in e stay relative to
		/// the child that was clicked.
		/// </summary>
		private void OnMouseDownOnControl(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			base.OnMouseDown(e);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The extract panel starts at y 122, while the find panel ends at 0 + 132 = 132, so they
		/// overlap by 10 pixels. Setting the find panel's child index to 0 and then the extract
		/// panel's puts the extract panel in front in that overlap.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.findCompoundsControl1 = new FindCompoundsControl();
			this.autoMSMSExtractResultsControl1 = new AutoMSMSExtractResultsControl();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// findCompoundsControl1
			// 
			this.findCompoundsControl1.Location = new System.Drawing.Point(0, 0);
			this.findCompoundsControl1.Name = "findCompoundsControl1";
			this.findCompoundsControl1.Size = new System.Drawing.Size(390, 132);
			this.findCompoundsControl1.TabIndex = 2;
			// 
			// autoMSMSExtractResultsControl1
			// 
			this.autoMSMSExtractResultsControl1.Location = new System.Drawing.Point(0, 122);
			this.autoMSMSExtractResultsControl1.Name = "autoMSMSExtractResultsControl1";
			this.autoMSMSExtractResultsControl1.Size = new System.Drawing.Size(390, 126);
			this.autoMSMSExtractResultsControl1.TabIndex = 3;
			// 
			// AutoMSMSResultsControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.autoMSMSExtractResultsControl1);
			this.Controls.Add(this.findCompoundsControl1);
			this.Name = "AutoMSMSResultsControl";
			this.Size = new System.Drawing.Size(398, 249);
			this.Controls.SetChildIndex(this.findCompoundsControl1, 0);
			this.Controls.SetChildIndex(this.autoMSMSExtractResultsControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
