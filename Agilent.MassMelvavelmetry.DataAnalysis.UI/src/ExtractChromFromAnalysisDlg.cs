/*
 * A modal dialog that pairs a multi-select list of opened data files with an extract-chromatogram
 * parameter control docked in the group box. When files are selected, their combined file
 * information is written into the control's first parameter set, which must be a PSetExtractChrom.
 * The sets are then pushed back into the control so it shows the new data. OK closes the dialog
 * only after the control accepts the current set; otherwise the control's error text is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Summary description for ExtractChromFromAnalysisDlg.
	/// </summary>
	public class ExtractChromFromAnalysisDlg : System.Windows.Forms.Form,ISelectAnalysis
	{
		/// <summary>
		/// Holds the first parameter set cast to PSetExtractChrom, or null when that entry is of
		/// another type.
		/// </summary>
		private PSetExtractChrom m_PSet;
		/// <summary>
		/// Holds the sets last handed to ParaSets; they are reassigned to the control after each
		/// file information update.
		/// </summary>
		private PSetReferences [] m_PSetReferences;
		/// <summary>
		/// True when AnalysisFiles received exactly one file, so an empty highlight afterwards
		/// leaves the OK button as it is.
		/// </summary>
		private bool m_IsSingleEntry;
		private IParamControl m_ParamControl = null; // to keep parameters
		private ExtractChromControl m_ExtractChromControl;

		private static System.Diagnostics.TraceSwitch m_TraceSwitch = new System.Diagnostics.TraceSwitch("ExtractChromFromAnalysisDlg", "ExtractChromFromAnalysisDlg debugging");

		public ExtractChromFromAnalysisDlg()
		{
			try
			{
				Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Start);

				InitializeComponent();
			
				m_ExtractChromControl = new ExtractChromControl();
				m_ExtractChromControl.Parent = groupBox1;
				m_ExtractChromControl.BorderStyle = BorderStyle.None;
				m_ExtractChromControl.Dock = DockStyle.Fill;
				// The same control serves as IParamControl for validation, error text and
				// parameter sets.
				m_ParamControl = (IParamControl)m_ExtractChromControl;
				m_ParamControl.ShowErrorProviderIcons = true;

				// Enter and Escape route to the OK and Cancel click handlers.
				AcceptButton = m_Btn;
				CancelButton = BtnCancel;
				m_Btn.Click += new EventHandler(OnOkBtnClick);
				BtnCancel.Click  += new EventHandler(OnCancelBtnClick);
	
				// two sub dialogs to keep the parameters
				m_PSetReferences = new PSetReferences[2];
			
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
				// update the list
				m_selectAnalysisListControl.AnalysisFiles = value;

				// A single file is highlighted directly on the list and OK is enabled, without
				// waiting for the user to pick it.
				if (value.Length == 1)
				{
					// auto select it
					m_selectAnalysisListControl.HighlightFiles = value;
					
					// enable the button
					m_Btn.Enabled = true;

					m_IsSingleEntry = true;
					
					// set the appropriate mass range information
					SetAppropriateFileInformation();
				}
				else
					m_IsSingleEntry = false;
			}
		}

		/// <summary>
		/// All the highlighted files
		/// </summary>
		public IDataItem [] HighlightFiles
		{
			set
			{
				// prevent side effects
				m_selectAnalysisListControl.SelectionChangeEvent -= new SelectionChangeEventHandler(m_selectAnalysisListControl_SelectionChangeEvent);

				m_selectAnalysisListControl.HighlightFiles = value;
				// With several files, an empty highlight disables OK. With a single-entry list,
				// the button keeps its state, and file information is still refreshed.
				if(value.Length < 1 && !m_IsSingleEntry)
					m_Btn.Enabled = false;
				else
				{
					if (value.Length > 0)
						m_Btn.Enabled = true;
					SetAppropriateFileInformation();
				}
				
				// prevent side effects
				m_selectAnalysisListControl.SelectionChangeEvent += new SelectionChangeEventHandler(m_selectAnalysisListControl_SelectionChangeEvent);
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

		public PSetReferences [] ParaSets
		{
			get { return m_PSetReferences; }
			set 
			{
				// Null is ignored and the previous sets stay in place.
				if (value != null)
				{
					m_ParamControl.ParameterSets = value;
					// save the values
					m_PSetReferences = value;
					SetAppropriateFileInformation();
				}
			}
		}

		public DialogResult ShowChromAnalysisDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}

		private void OnOkBtnClick(object sender, System.EventArgs e)
		{
			// A valid set assigns OK, which closes the modal dialog; an invalid one leaves it
			// open.
			if(m_ParamControl.IsCurrentSetValid())
			{
				DialogResult = DialogResult.OK; 
			}
			else
			{
				MessageBox.Show(m_ParamControl.ErrorMessage, "Extract Chromatogram Analysis Dialog");
			}
		}

		private void OnCancelBtnClick(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel; 
		}

		// A file was selected
		private void m_selectAnalysisListControl_SelectionChangeEvent(object sender, SelectionChangedEventArgs e)
		{
			// Runs only after HighlightFiles has attached it. A non-empty selection enables OK and
			// refreshes file information, and the event is then passed on with the dialog as
			// sender.
			if (m_selectAnalysisListControl.SelectedFiles.Length > 0)
			{
				m_Btn.Enabled = true;

				// set the appropriate mass range information
				SetAppropriateFileInformation();
			}
			else
				m_Btn.Enabled = false;

			// this is to forward the selection event
			if (SelectionChangeEvent != null)
				SelectionChangeEvent(this, e);
		}

		/// <summary>
		/// Set the file information for the controls and then refresh the display
		/// </summary>
		private void SetAppropriateFileInformation()
		{
			try
			{
				Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Start);

				// make sure the PSetExtractChrom is the correct type.
				m_PSet = m_ParamControl.ParameterSets[0].CurrentPSet as PSetExtractChrom;
				// Reads entry 0, so the control needs at least one set. Nothing changes unless
				// that set is a PSetExtractChrom and at least one file is selected.
				if (m_PSet != null && m_selectAnalysisListControl.SelectedFiles != null && m_selectAnalysisListControl.SelectedFiles.Length > 0)
				{
					IDataItem dataItem = m_selectAnalysisListControl.SelectedFiles[0] as IDataItem;
					// The first selected item, as IDataItemUtilities, builds one combined file
					// information from every selected file.
					IBDAFileInformation fileInformation = (dataItem as IDataItemUtilities).CombinedFileInformation(m_selectAnalysisListControl.SelectedFiles);
					m_PSet.FileInformation = fileInformation;
					// Reassigning the sets makes the control show the updated file information.
					m_ParamControl.ParameterSets = m_PSetReferences;
				}
			}
			finally
			{
				Trace.WriteLineIf(m_TraceSwitch.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.m_ListLabel = new System.Windows.Forms.Label();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_selectAnalysisListControl = new Agilent.MassMelvavelmetry.DataAnalysis.SelectAnalysisListControl();
			this.SuspendLayout();
			// 
			// m_Btn
			// 
			this.m_Btn.Location = new System.Drawing.Point(425, 285);
			this.m_Btn.Margin = new System.Windows.Forms.Padding(4);
			this.m_Btn.Name = "m_Btn";
			this.m_Btn.Size = new System.Drawing.Size(80, 25);
			this.m_Btn.TabIndex = 0;
			this.m_Btn.Text = "OK";
			// 
			// m_ListLabel
			// 
			this.m_ListLabel.AutoSize = true;
			this.m_ListLabel.Location = new System.Drawing.Point(3, 7);
			this.m_ListLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.m_ListLabel.Name = "m_ListLabel";
			this.m_ListLabel.Size = new System.Drawing.Size(119, 13);
			this.m_ListLabel.TabIndex = 3;
			this.m_ListLabel.Text = "List of opened data files";
			// 
			// BtnCancel
			// 
			this.BtnCancel.Location = new System.Drawing.Point(513, 285);
			this.BtnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(80, 25);
			this.BtnCancel.TabIndex = 1;
			this.BtnCancel.Text = "Cancel";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(195, 22);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(396, 255);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			// 
			// m_selectAnalysisListControl
			// 
			this.m_selectAnalysisListControl.Location = new System.Drawing.Point(5, 28);
			this.m_selectAnalysisListControl.Margin = new System.Windows.Forms.Padding(5);
			this.m_selectAnalysisListControl.Name = "m_selectAnalysisListControl";
			this.m_selectAnalysisListControl.SingleSelect = false;
			this.m_selectAnalysisListControl.Size = new System.Drawing.Size(183, 249);
			this.m_selectAnalysisListControl.TabIndex = 2;
			// 
			// ExtractChromFromAnalysisDlg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(595, 313);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.m_ListLabel);
			this.Controls.Add(this.m_selectAnalysisListControl);
			this.Controls.Add(this.m_Btn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtractChromFromAnalysisDlg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Extract Chromatograms";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button m_Btn;
		private System.Windows.Forms.Label m_ListLabel;
		private System.Windows.Forms.Button BtnCancel;
		private SelectAnalysisListControl m_selectAnalysisListControl;
		private System.Windows.Forms.GroupBox groupBox1;
	}
}
