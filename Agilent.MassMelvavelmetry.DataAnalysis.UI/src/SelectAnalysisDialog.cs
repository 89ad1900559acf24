/*
 * A modal dialog reused for several actions on opened data files: TargetDialog chooses the title
 * and button captions. The caller reads SelectedFiles and the returned DialogResult. Selection
 * events from the list control enable or disable the main and save buttons and are re-raised to
 * subscribers. The main button returns No for Close and Exit and Yes for every other target, the
 * save button returns Yes, and Cancel returns Cancel. AnalysisFiles should be set before
 * HighlightFiles, since highlighting matches items by reference against the list already loaded.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// A dialog to allow the user to select one or more data analysis files
	/// </summary>
	public class SelectAnalysisDialog : System.Windows.Forms.Form,ISelectAnalysis
	{
		/// <summary>
		/// Defaults to Close, so the constructor's SetButtonCaption shows the Close captions until
		/// TargetDialog is set.
		/// </summary>
		private SelectAnalysisTarget m_DialogType = SelectAnalysisTarget.Close;
		private bool m_SaveNeeded;
		/// <summary>
		/// Set only when AnalysisFiles gets exactly one file; in that case an empty HighlightFiles
		/// still enables the buttons.
		/// </summary>
		private bool m_IsSingleEntry;
		
		private static System.Diagnostics.TraceSwitch m_TraceSwitch = new System.Diagnostics.TraceSwitch("SelectAnalysisDialog", "SelectAnalysisDialog debugging");

		public SelectAnalysisDialog()
		{
			try
			{
				Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Start);

				InitializeComponent();
				
				m_SaveNeeded = false;
				// Subscribed once here, so both programmatic highlighting and user selection
				// update the buttons and get forwarded.
				m_selectAnalysisListControl.SelectionChangeEvent += new SelectionChangeEventHandler(m_selectAnalysisListControl_SelectionChangeEvent);
				m_chkSave.Click += new EventHandler(m_chkSave_Click);
			
				SetButtonCaption();
			
				AcceptButton = m_Btn;
				CancelButton = BtnCancel;
				m_Btn.Click += new EventHandler(OnBtnClick);
				BtnSaveExit.Click += new EventHandler(BtnSaveExit_Click);
				BtnCancel.Click += new EventHandler(BtnCancel_Click);

				m_IsSingleEntry = false;
			}
			finally
			{
				Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// All the displayed files
		/// </summary>
		public IDataItem [] AnalysisFiles
		{
			set 
			{
				try
				{
					Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Start);
					// The list is reloaded first, then the single-entry flag is reset on each call
					// so an earlier one-file list does not carry over.
					m_selectAnalysisListControl.AnalysisFiles = value;

					// one file does not mean it can be auto selected
					m_IsSingleEntry = false;

					// at least one file
					if (value.Length < 1)
					{
						// An empty list disables both action buttons; with two or more files the
						// buttons are left until a selection arrives.
						m_Btn.Enabled = false;
						SetSaveExitBtnState( false );
					}
					else if (value.Length == 1)
					{
						// auto select it
						m_selectAnalysisListControl.HighlightFiles = value;
					
						// it is a single entry
						m_IsSingleEntry = true;
					}
				}
				finally
				{
					Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Finish);
				}
			}
		}

		/// <summary>
		/// All the highlighted files
		/// </summary>
		public IDataItem [] HighlightFiles
		{
			set
			{
				m_selectAnalysisListControl.HighlightFiles = value;
				// With several files, an empty highlight disables both buttons. Any non-empty
				// highlight, or an empty one on a single-entry list, enables them.
				if(value.Length < 1 && !m_IsSingleEntry)
				{
					m_Btn.Enabled = false;
					SetSaveExitBtnState(false);
				}
				else
				{
					m_Btn.Enabled = true;
					SetSaveExitBtnState(true);
				}
			}
		}

		/// <summary>
		/// The selected files
		/// </summary>
		public IDataItem [] SelectedFiles
		{
			get { return m_selectAnalysisListControl.SelectedFiles; }
		}

		public event SelectionChangeEventHandler SelectionChangeEvent;

		/// <summary>
		/// Target dialog
		/// </summary>
		public SelectAnalysisTarget TargetDialog
		{
			get { return m_DialogType; }
			set 
			{ 
				m_DialogType=value;
				// Captions are refreshed at once, so the target can change after construction.
				SetButtonCaption();
				}
		}

		/// <summary>
		/// Flag indicating whether to save the selected method to all items
		/// </summary>
		public bool MethodSaveNeeded
		{
			get { return m_SaveNeeded; }
			set 
			{ 
				m_SaveNeeded = value;
				// The flag reaches the checkbox only while it is visible; the designer creates it
				// hidden, and then only the field changes.
				SetCheckBtnState();
			}
		}
		
		public DialogResult ShowAnalysisDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		/// <summary>
		/// Set the check button state
		/// </summary>
		private void SetCheckBtnState()
		{
			if(m_chkSave.Visible)
				m_chkSave.Checked = m_SaveNeeded;
		}

		private void OnBtnClick(object sender, System.EventArgs e)
		{
			// For Close and Exit, the main button means go ahead without saving and returns No,
			// while the save button returns Yes. For any other target, the main button returns
			// Yes.
			if(m_DialogType==SelectAnalysisTarget.Close || m_DialogType==SelectAnalysisTarget.Exit)
			{
				DialogResult = DialogResult.No; 
			}
			else
			{
				DialogResult = DialogResult.Yes;
			}
		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel; 
		}

		private void BtnSaveExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Yes; 
		}

		private void m_chkSave_Click(object sender, System.EventArgs e)
		{
			// Click fires after the checkbox has toggled, so Checked already holds the new state.
			m_SaveNeeded = m_chkSave.Checked;
		}

		private void SetButtonCaption()
		{
			// only close allows user to save     
			BtnSaveExit.Visible = false;

			// The save button was hidden above, and only Close and Exit show it again. A doubled
			// && displays one ampersand, and a single & marks the Alt access key, so &Close
			// answers to Alt+C. A target not listed keeps the previous captions.
			switch(m_DialogType)
			{
				case SelectAnalysisTarget.Close:
					BtnSaveExit.Visible = true;
					m_Btn.Text="&Close";
					BtnSaveExit.Text = "Save && Close";
					Text="Close Data File";	
					break;

				case SelectAnalysisTarget.Save:
					Text="Save Data File";
					m_Btn.Text="&Save";
					break;

				case SelectAnalysisTarget.Exit:
					BtnSaveExit.Visible = true;
					Text="Exit";
					BtnSaveExit.Text = "Save && Exit";
					m_Btn.Text="E&xit";
					break;

				case SelectAnalysisTarget.ZenveDex:
					Text="Find Compounds";
					m_Btn.Text="&Find";
					break;

				case SelectAnalysisTarget.RunScript:
					Text="Run Action";
					m_Btn.Text="&Run";
					break;

				case SelectAnalysisTarget.ClearResults:
					Text="Clear Results";
					m_Btn.Text="&Clear";
					break;

				case SelectAnalysisTarget.AutoMSMS:
					Text="Find Compounds";
					m_Btn.Text="&Find";
					break;

				case SelectAnalysisTarget.Chromatogram:
					Text="Find Compound Chromatogram";
					m_Btn.Text="&Find";
					break;
				
				case SelectAnalysisTarget.ExtractChromatogram:
					Text="Extract Defined Chromatograms";
					m_Btn.Text="&Extract";
					break;
				
				case SelectAnalysisTarget.ExtractSpectrum:
					Text="Extract Spectrum";
					m_Btn.Text="&Extract";
					break;

				case SelectAnalysisTarget.DeleteCompounds:
					Text="Delete Compounds";
					m_Btn.Text="&Delete";
					break;
			}
		}
		
		// A file was selected
		private void m_selectAnalysisListControl_SelectionChangeEvent(object sender, SelectionChangedEventArgs e)
		{
			// The main and save buttons follow whether anything is selected; the event is then
			// passed on with the dialog as sender.
			if (m_selectAnalysisListControl.SelectedFiles.Length > 0)
			{
				m_Btn.Enabled = true;
				SetSaveExitBtnState(true);
			}
			else
			{
				m_Btn.Enabled = false;
				SetSaveExitBtnState(false);
			}

			// this is to forward the selection event
			if (SelectionChangeEvent != null)
				SelectionChangeEvent(this, e);
		}
		
		/// <summary>
		/// Set the state of the button to save and exit all the files
		/// </summary>
		/// <param name="bState"></param>
		private void SetSaveExitBtnState(bool bState)
		{
			BtnSaveExit.Enabled = bState;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is checked for null before it is disposed, and base.Dispose then releases
			// the form and its controls.
			if(disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_Btn = new System.Windows.Forms.Button();
			this.m_chkSave = new System.Windows.Forms.CheckBox();
			this.m_ListLabel = new System.Windows.Forms.Label();
			this.m_selectAnalysisListControl = new Agilent.MassMelvavelmetry.DataAnalysis.SelectAnalysisListControl();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnSaveExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_Btn
			// 
			this.m_Btn.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.m_Btn.Location = new System.Drawing.Point(137, 341);
			this.m_Btn.Margin = new System.Windows.Forms.Padding(4);
			this.m_Btn.Name = "m_Btn";
			this.m_Btn.Size = new System.Drawing.Size(90, 25);
			this.m_Btn.TabIndex = 0;
			this.m_Btn.Text = "Close";
			// 
			// m_chkSave
			// 
			this.m_chkSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_chkSave.AutoSize = true;
			this.m_chkSave.Location = new System.Drawing.Point(16, 297);
			this.m_chkSave.Margin = new System.Windows.Forms.Padding(4);
			this.m_chkSave.Name = "m_chkSave";
			this.m_chkSave.Size = new System.Drawing.Size(110, 21);
			this.m_chkSave.TabIndex = 2;
			this.m_chkSave.Text = "Save Method";
			this.m_chkSave.Visible = false;
			// 
			// m_ListLabel
			// 
			this.m_ListLabel.AutoSize = true;
			this.m_ListLabel.Location = new System.Drawing.Point(14, 9);
			this.m_ListLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.m_ListLabel.Name = "m_ListLabel";
			this.m_ListLabel.Size = new System.Drawing.Size(159, 17);
			this.m_ListLabel.TabIndex = 3;
			this.m_ListLabel.Text = "List of opened data files";
			// 
			// m_selectAnalysisListControl
			// 
			this.m_selectAnalysisListControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_selectAnalysisListControl.Location = new System.Drawing.Point(16, 31);
			this.m_selectAnalysisListControl.Margin = new System.Windows.Forms.Padding(5);
			this.m_selectAnalysisListControl.Name = "m_selectAnalysisListControl";
			this.m_selectAnalysisListControl.Size = new System.Drawing.Size(315, 269);
			this.m_selectAnalysisListControl.TabIndex = 1;
			// 
			// BtnCancel
			// 
			this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnCancel.Location = new System.Drawing.Point(241, 341);
			this.BtnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(90, 25);
			this.BtnCancel.TabIndex = 4;
			this.BtnCancel.Text = "Cancel";
			// 
			// BtnSaveExit
			// 
			this.BtnSaveExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnSaveExit.Location = new System.Drawing.Point(39, 341);
			this.BtnSaveExit.Margin = new System.Windows.Forms.Padding(4);
			this.BtnSaveExit.Name = "BtnSaveExit";
			this.BtnSaveExit.Size = new System.Drawing.Size(94, 25);
			this.BtnSaveExit.TabIndex = 5;
			this.BtnSaveExit.Text = "Save && Exit";
			// 
			// SelectAnalysisDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(347, 386);
			this.Controls.Add(this.BtnSaveExit);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.m_ListLabel);
			this.Controls.Add(this.m_chkSave);
			this.Controls.Add(this.m_selectAnalysisListControl);
			this.Controls.Add(this.m_Btn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "SelectAnalysisDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Form1";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_Btn;
		private System.Windows.Forms.CheckBox m_chkSave;
		private System.Windows.Forms.Label m_ListLabel;
		private SelectAnalysisListControl m_selectAnalysisListControl;
		private System.Windows.Forms.Button BtnCancel;
		private System.Windows.Forms.Button BtnSaveExit;
	}
}
