/*
 * Binds a report-options parameter set to two header/footer check boxes and a portrait/landscape
 * radio pair. The host passes sets through the ParameterSets setter, which keeps the first
 * matching original/current pair and runs InitUIControl to set labels, load values, tag the
 * orientation button, mark changes and validate. Each user edit is written straight into the
 * current set, and then OnValueChange compares it with the original set to show or clear a change
 * icon and tooltip. Reset and Default reload the controls from the sets and redo the same marking
 * and validation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public class PlotWindowReportOptionsControl : BaseUIParamControl, IParamControl
	{
		/// <summary>
		/// Original values, used for the display labels and as the baseline that changes are
		/// compared against; edits go only into m_CurrentParamSet.
		/// </summary>
		PSetPlotWindowReportOptions m_OriginalParamSet;
		PSetPlotWindowReportOptions m_CurrentParamSet;
		
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox m_ContentsGroupBox;
        private System.Windows.Forms.GroupBox m_LayoutGroupBox;
        private System.Windows.Forms.RadioButton m_LandscapeRadioBtn;
        private System.Windows.Forms.RadioButton m_PortraitRadioBtn;
        private System.Windows.Forms.CheckBox m_FooterChkBox;
        private System.Windows.Forms.CheckBox m_HeaderChkBox;

		/// <summary>
		/// Gates the Tm.Start trace lines written at the start of the interface methods.
		/// </summary>
		private static TraceSwitch ts = 
			new TraceSwitch("PlotWindowReportOptionsControl", "PlotWindowReportOptionsControl debugging");

		/// <summary>
		/// Limits the no-error partial-data event to one firing per loaded set; the ParameterSets
		/// setter clears it.
		/// </summary>
		bool m_EventRaised = false;
		private bool m_ShowErrorProviderIcons = true;

		public PlotWindowReportOptionsControl()
		{
			InitializeComponent();
			
			AssociateControlsWithParameters();

			// A single slot, whose fields the ParameterSets setter fills with the chosen
			// original/current pair.
			m_PSets = new PSetReferences[1];
		}
		
		#region IParamControl Implements

		void IParamControl.ForceValidation()
		{
			DoForcedValidation();
		}

		PSetReferences[] IParamControl.ParameterSets
		{
			get	{ return m_PSets; }
			// Only the first entry whose original and current sets both cast to
			// PSetPlotWindowReportOptions is used, and later entries are ignored; a null array or
			// no match leaves the previous sets in place.
			set
			{
				if (value != null )
				{
					foreach ( PSetReferences psetRef in value )
					{
						PSetPlotWindowReportOptions originalSet = psetRef.OriginalPSet as PSetPlotWindowReportOptions;
						if (originalSet != null)
						{
							PSetPlotWindowReportOptions currentSet = psetRef.CurrentPSet as PSetPlotWindowReportOptions;
							if (currentSet != null)
							{
								m_OriginalParamSet = originalSet;
								m_CurrentParamSet = currentSet;
								m_PSets[0].OriginalPSet = m_OriginalParamSet;
								m_PSets[0].CurrentPSet = m_CurrentParamSet;
								InitUIControl();
								m_EventRaised = false;
								break;
							}
						}
					}
				}
			}
		}

		bool IParamControl.AreParameterSetsEqual()
		{
			Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

			return AreAllParameterSetsEqual();
		}
	
		void IParamControl.Default()
		{
			Trace.WriteLineIf( ts.TraceInfo, Tm.Start );

			// The controls are reloaded only when the base class reports that the defaults were
			// applied.
			if ( SetParameterSetsToDefault() )
			{
				PopulateUIControl();
				ResetErrorState();
				checkForChanges();
				ValidateCurrentParameterSet();
			}
		}

		string IParamControl.ErrorMessage
		{
			get	{ return m_ErrorInfo; }
		}
	
		bool IParamControl.IsCurrentSetValid()
		{
			Trace.WriteLineIf( ts.TraceInfo, Tm.Start );

			return AreCurrentSetsValid();
		}

		void IParamControl.Reset()
		{
			Trace.WriteLineIf( ts.TraceInfo, Tm.Start );

			if ( ResetUIControl() )
			{
				PopulateUIControl();
				ResetErrorState();
				checkForChanges();
				ValidateCurrentParameterSet();
			}		
		}

		/// <summary>
		/// Single-set access is not offered; callers must go through ParameterSets.
		/// </summary>
		IParameterSet IParamControl.CurrentParameterSet
		{
			get
			{
				throw new System.NotSupportedException();
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}

		IParameterSet IParamControl.OriginalParameterSet
		{
			get
			{
				throw new System.NotSupportedException();
			}
			set
			{
				throw new System.NotSupportedException();
			}
		}
		
		bool IParamControl.ShowErrorProviderIcons
		{
			get {return m_ShowErrorProviderIcons;}
			set {m_ShowErrorProviderIcons = value;}
		}
		

		#endregion

		#region IParamControl Event Members

		public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
		
		#endregion

		#region Private Methods
		
		private void InitUIControl()
		{
			SetDisplayLabels();
			PopulateUIControl();
			setTagForOrientation();
			checkForChanges();
			ValidateCurrentParameterSet();
		}
		
		private void AssociateControlsWithParameters()
		{
			m_FooterChkBox.Tag		= PSetPlotWindowReportOptions.KeyIncludeFooter;
			m_HeaderChkBox.Tag		= PSetPlotWindowReportOptions.KeyIncludeHeader;


			m_FooterChkBox.CheckedChanged += new System.EventHandler(OnHeaderFooterChange);
			m_HeaderChkBox.CheckedChanged += new System.EventHandler(OnHeaderFooterChange);

			
			m_PortraitRadioBtn.CheckedChanged += new System.EventHandler(OnReportOrientationTypeChanged);
			m_LandscapeRadioBtn.CheckedChanged += new System.EventHandler(OnReportOrientationTypeChanged);
			
			m_Timer.Tick +=new EventHandler(m_Timer_Tick);

			m_ContentsGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
			m_LayoutGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
			
		}

		private void OnMouseDownOnGroupBox(object sender,System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		/// <summary>
		/// A control that has error or warning text has its icons cleared and the event fires every
		/// time; otherwise the event fires only while m_EventRaised is still false.
		/// </summary>
		private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
		{	
			Control senderControl = sender as Control;		
			
			if ("" != m_ErrorProvider.GetError(senderControl) ||
			"" != m_WarningProvider.GetError(senderControl) )
			{
				UIControlUtilities.ClearIcons(senderControl, m_ErrorProvider, 
					m_ChangeProvider, m_WarningProvider, m_ToolTip);

				EventHelper.FireEventAsynchronously( 
					PartialDataChangeEvent,
					new object[] { this, EventArgs.Empty });
			}
			else if ( m_EventRaised == false )
			{
				EventHelper.FireEventAsynchronously( 
					PartialDataChangeEvent,
					new object[] { this, EventArgs.Empty });

				m_EventRaised = true;
			}		
		}
		
		private void SetDisplayLabels()
		{
			m_FooterChkBox.Text = m_OriginalParamSet[PSetPlotWindowReportOptions.KeyIncludeFooter].DisplayName;
			m_HeaderChkBox.Text = m_OriginalParamSet[PSetPlotWindowReportOptions.KeyIncludeHeader].DisplayName;
			
		}

		/// <summary>
		/// Only the checked radio button carries the orientation key, so OnValueChange, which skips
		/// controls with an empty tag, can mark only that button as changed.
		/// </summary>
		private void setTagForOrientation()
		{
			if ( true == m_PortraitRadioBtn.Checked)
			{
				m_PortraitRadioBtn.Tag  = PSetPlotWindowReportOptions.KeyOrientation;
				m_LandscapeRadioBtn.Tag = "";
			}
			else
			{
				m_PortraitRadioBtn.Tag = "";
				m_LandscapeRadioBtn.Tag = PSetPlotWindowReportOptions.KeyOrientation;
			}
		}

		private void PopulateUIControl()
		{
			if (m_CurrentParamSet != null)
			{
				m_FooterChkBox.Checked = m_CurrentParamSet.IncludeFooter;
				m_HeaderChkBox.Checked = m_CurrentParamSet.IncludeHeader;

				// Any orientation other than Portrait is shown as landscape.
				if (m_CurrentParamSet.ReportOrientation == ReportOrientationType.Portrait)
					m_PortraitRadioBtn.Checked = true;
				else
					m_LandscapeRadioBtn.Checked = true;
				
			}
		}

		/// <summary>
		/// Looks up the parameter by the control's tag key in both sets and sets or clears the
		/// change icon and tooltip depending on whether the two values differ.
		/// </summary>
		private void OnValueChange(Object sender)
		{
			if (m_CurrentParamSet != null)
			{
				Control eventControl = sender as Control;
				if (eventControl != null)
				{
					// Untagged controls, such as the unchecked orientation button, always have
					// their change marker cleared.
					if (eventControl.Tag == null || eventControl.Tag.ToString() == "")
					{
						m_ChangeProvider.SetError(eventControl, ""); 
						UIControlUtilities.SetToolTip(m_ToolTip, eventControl,"");
					}
					else if (!m_CurrentParamSet[eventControl.Tag.ToString()].
						Equals(m_OriginalParamSet[eventControl.Tag.ToString()]))
					{
						UIControlUtilities.ClearIcons(eventControl, m_ErrorProvider, 
							m_ChangeProvider, m_WarningProvider, m_ToolTip);
					
						String sOriginalValue = GetAppropriateChangeString(eventControl);

						m_ChangeProvider.SetError(eventControl, "This value has changed. Original value was  " + sOriginalValue);
						UIControlUtilities.SetToolTip(m_ToolTip, eventControl,
							"This value has changed. Original value was  " + sOriginalValue);
					}
					else
					{
						m_ChangeProvider.SetError(eventControl, "");
						UIControlUtilities.SetToolTip(m_ToolTip, eventControl,"");
					}
				}
			}	
		}			
		
		/// <summary>
		/// Both settings have only two states, so once a value is known to differ, the original is
		/// the opposite of what is shown now; for example, a check box that is now checked gives
		/// "Unchecked".
		/// </summary>
		private string GetAppropriateChangeString(Control eventControl)
		{
			string OriginalValue = "";
            if (eventControl is CheckBox)
			{					
				if((eventControl as CheckBox).Checked)
					OriginalValue = "Unchecked";
				else
					OriginalValue = "Checked";
			}
			else
			{
				// The tag key must exist in the original set, because the lookup runs for every
				// non-checkbox control even though only the ValueString branch uses it.
				IParameter param = m_OriginalParamSet[eventControl.Tag.ToString()];	
				if (eventControl is RadioButton)
				{
					if (m_LandscapeRadioBtn.Checked)
						OriginalValue = "Portrait";
					else
						OriginalValue = "Landscape";
				}
				else										
					OriginalValue = param.ValueString;
			}
			return OriginalValue;
		}

		/// <summary>
		/// The error state and message are cleared only when Validate succeeds; if it fails,
		/// m_ErrorInfo keeps whatever it held before.
		/// </summary>
		private void ValidateCurrentParameterSet()
		{
			if (m_CurrentParamSet != null)
			{
				if (m_CurrentParamSet.Validate())
				{
					ResetErrorState();
					m_ErrorInfo = ""; 
				}
			}
		}

		private void ResetErrorState()
		{
		}


		#endregion
		
		
		#region User driven events
		private void OnHeaderFooterChange(object sender, EventArgs e)
		{
			if (m_CurrentParamSet != null)
			{
				CheckBox chkBox = sender as CheckBox;
				if (chkBox != null)
				{
					((m_CurrentParamSet[chkBox.Tag.ToString()] as IBoolParameter)).Value = 
						chkBox.Checked;

					OnValueChange(sender);
				}
			}
		}
				
	
		private void OnReportOrientationTypeChanged(Object sender, EventArgs e)
		{
			if (m_CurrentParamSet != null)
			{
				// The orientation is read from the landscape button alone, so the result is the
				// same whichever of the two buttons raised the event.
				if (m_LandscapeRadioBtn.Checked)
					m_CurrentParamSet.ReportOrientation = ReportOrientationType.Landscape;
				else
					m_CurrentParamSet.ReportOrientation = ReportOrientationType.Portrait;

				// Both buttons are compared before setTagForOrientation runs, so the comparison
				// uses the tags as they stood before this change.
				OnValueChange(m_LandscapeRadioBtn); OnValueChange(m_PortraitRadioBtn);
				setTagForOrientation();
				
			}
		}
		
		/// <summary>
		/// Stops the base-class timer after its first tick.
		/// </summary>
		private void m_Timer_Tick(object sender, EventArgs e)
		{
			m_Timer.Stop();
			m_Timer.Enabled = false;
		}

		/// <summary>
		/// Refreshes the change markers for all four controls, used after the values are reloaded
		/// from a parameter set.
		/// </summary>
		private void checkForChanges()
		{
			OnValueChange(m_HeaderChkBox);
			OnValueChange(m_FooterChkBox);
			OnValueChange(m_LandscapeRadioBtn);
			OnValueChange(m_PortraitRadioBtn);
		}
		#endregion User driven events

		#region Auto-generated Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container components are released only on an explicit dispose, and the base class
			// always gets to clean up its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ContentsGroupBox = new System.Windows.Forms.GroupBox();
			this.m_FooterChkBox = new System.Windows.Forms.CheckBox();
			this.m_HeaderChkBox = new System.Windows.Forms.CheckBox();
			this.m_LayoutGroupBox = new System.Windows.Forms.GroupBox();
			this.m_LandscapeRadioBtn = new System.Windows.Forms.RadioButton();
			this.m_PortraitRadioBtn = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.m_ContentsGroupBox.SuspendLayout();
			this.m_LayoutGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ContentsGroupBox
			// 
			this.m_ContentsGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.m_FooterChkBox,
																							 this.m_HeaderChkBox});
			this.m_ContentsGroupBox.Location = new System.Drawing.Point(4, -1);
			this.m_ContentsGroupBox.Name = "m_ContentsGroupBox";
			this.m_ContentsGroupBox.Size = new System.Drawing.Size(141, 77);
			this.m_ContentsGroupBox.TabIndex = 0;
			this.m_ContentsGroupBox.TabStop = false;
			this.m_ContentsGroupBox.Text = "Contents";
			// 
			// m_FooterChkBox
			// 
			this.m_FooterChkBox.AutoSize = true;
			this.m_FooterChkBox.Location = new System.Drawing.Point(11, 46);
			this.m_FooterChkBox.Name = "m_FooterChkBox";
			this.m_FooterChkBox.Size = new System.Drawing.Size(91, 17);
			this.m_FooterChkBox.TabIndex = 2;
			this.m_FooterChkBox.Text = "Include footer";
			// 
			// m_HeaderChkBox
			// 
			this.m_HeaderChkBox.AutoSize = true;
			this.m_HeaderChkBox.Location = new System.Drawing.Point(11, 21);
			this.m_HeaderChkBox.Name = "m_HeaderChkBox";
			this.m_HeaderChkBox.Size = new System.Drawing.Size(97, 17);
			this.m_HeaderChkBox.TabIndex = 0;
			this.m_HeaderChkBox.Text = "Include header";
			// 
			// m_LayoutGroupBox
			// 
			this.m_LayoutGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.m_LandscapeRadioBtn,
																							this.m_PortraitRadioBtn});
			this.m_LayoutGroupBox.Location = new System.Drawing.Point(150, -1);
			this.m_LayoutGroupBox.Name = "m_LayoutGroupBox";
			this.m_LayoutGroupBox.Size = new System.Drawing.Size(141, 77);
			this.m_LayoutGroupBox.TabIndex = 1;
			this.m_LayoutGroupBox.TabStop = false;
			this.m_LayoutGroupBox.Text = "Orientation";
			// 
			// m_LandscapeRadioBtn
			// 
			this.m_LandscapeRadioBtn.AutoSize = true;
			this.m_LandscapeRadioBtn.Location = new System.Drawing.Point(9, 45);
			this.m_LandscapeRadioBtn.Name = "m_LandscapeRadioBtn";
			this.m_LandscapeRadioBtn.Size = new System.Drawing.Size(78, 17);
			this.m_LandscapeRadioBtn.TabIndex = 1;
			this.m_LandscapeRadioBtn.Text = "Landscape";
			// 
			// m_PortraitRadioBtn
			// 
			this.m_PortraitRadioBtn.AutoSize = true;
			this.m_PortraitRadioBtn.Location = new System.Drawing.Point(9, 20);
			this.m_PortraitRadioBtn.Name = "m_PortraitRadioBtn";
			this.m_PortraitRadioBtn.Size = new System.Drawing.Size(58, 17);
			this.m_PortraitRadioBtn.TabIndex = 0;
			this.m_PortraitRadioBtn.Text = "Portrait";
			// 
			// PlotWindowReportOptionsControl
			// 
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.m_LayoutGroupBox,
																		  this.m_ContentsGroupBox});
			this.Name = "PlotWindowReportOptionsControl";
			this.Size = new System.Drawing.Size(295, 80);
			this.Controls.SetChildIndex(this.m_ContentsGroupBox, 0);
			this.Controls.SetChildIndex(this.m_LayoutGroupBox, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.m_ContentsGroupBox.ResumeLayout(false);
			this.m_ContentsGroupBox.PerformLayout();
			this.m_LayoutGroupBox.ResumeLayout(false);
			this.m_LayoutGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion Auto-generated Code
	}
}
