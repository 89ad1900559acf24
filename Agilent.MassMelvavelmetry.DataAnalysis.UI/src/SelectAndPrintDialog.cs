/*
 * Modal Windows Forms dialog that lets the user pick data files from a list and edit print options
 * for a report parameter set. The caller passes files through AnalysisFiles and HighlightFiles and
 * a parameter set through ParameterSet, then shows the dialog with ShowSelectAndPrintDialog. The
 * options control edits a clone of that parameter set. When OK is clicked, the clone is read back
 * through the ParameterSet getter and validated, and the dialog closes with OK only if validation
 * succeeds. Selection changes in the file list enable or disable OK and are re-raised to this
 * dialog's own subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Dialog to select data files and options for printing
    /// </summary>
	public class SelectAndPrintDialog : Form, ISelectAnalysis, IPrintExportOptions
	{
        #region Fields

        /// <summary>
        /// Holds the parameter set most recently assigned, or the edited clone most recently read
        /// through the ParameterSet getter.
        /// </summary>
        private IPSetReportCommand m_PSet;
        /// <summary>
        /// True only when the last AnalysisFiles assignment held exactly one file, so an empty
        /// HighlightFiles assignment does not disable OK.
        /// </summary>
        bool m_IsSingleEntry;
        /// <summary>
        /// The same object as m_printOptionsControl, seen through IParamControl for parameter-set
        /// and error-message access.
        /// </summary>
        IParamControl m_ParamControl;

        private IContainer components;
        private Button m_Btn;
        private Label m_ListLabel;
        private Button BtnCancel;
        private PrintOptionsControl m_printOptionsControl;
        private SelectAnalysisListControl m_selectAnalysisListControl;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
		public SelectAndPrintDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must come after InitializeComponent, because that is where the options control is
            // created.
            m_ParamControl = m_printOptionsControl;
            m_selectAnalysisListControl.SelectionChangeEvent += new SelectionChangeEventHandler(m_selectAnalysisListControl_SelectionChangeEvent);

			// Lets the options control show error icons beside fields that fail validation.
			m_ParamControl.ShowErrorProviderIcons = true;

			// Validate before closing
			AcceptButton = (IButtonControl)m_Btn;
            // Escape clicks BtnCancel, which closes the dialog through OnCancelBtnClick.
            CancelButton = (IButtonControl)BtnCancel;

            m_Btn.Click +=new EventHandler(OnOkBtnClick);
            BtnCancel.Click += new EventHandler(OnCancelBtnClick);
            m_IsSingleEntry = false;
        }

        #endregion

        #region ISelectAnalysis

        /// <summary>
        /// Inherited from ISelectAnalysis
        /// </summary>
        public IDataItem[] AnalysisFiles
		{
            set
            {
                m_selectAnalysisListControl.AnalysisFiles = value;
                // With one file, it is highlighted and OK is enabled without any user selection.
                // With, for example, three files, the OK button's state is left unchanged here.
                if (value.Length == 1)     // only one data file, so show it as checked
                {
                    m_selectAnalysisListControl.HighlightFiles = value;
                    m_Btn.Enabled = true;
                    m_IsSingleEntry = true;
                }
                else
                {
                    m_IsSingleEntry = false;
                }
            }
		}

        /// <summary>
        /// Inherited from ISelectAnalysis
        /// </summary>
        public IDataItem[] HighlightFiles
        {
            set
            {

                m_selectAnalysisListControl.HighlightFiles = value;
                // Given an empty array after a multi-file list, OK is disabled. After a
                // single-file list, OK stays enabled.
                if ((value.Length < 1) && (m_IsSingleEntry == false))
                {
                    m_Btn.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Inherited from ISelectAnalysis
        /// </summary>
        public IDataItem[] SelectedFiles
        {
             get
             {
                     return m_selectAnalysisListControl.SelectedFiles;
             }
         }

        /// <summary>
        /// Inherited from ISelectAnalysis
        /// </summary>
        public event SelectionChangeEventHandler SelectionChangeEvent;
        #endregion

        #region IPSetReportCommand

        /// <summary>
        /// Inherited from IPSetReportCommand
        /// </summary>
        public IPSetReportCommand ParameterSet
		{
			get 
			{
				// Reads the first entry's CurrentPSet, which is the edited clone and not the
				// caller's original, so callers get the user's changes. This depends on the setter
				// having run first, and it yields null if that entry is not an IPSetReportCommand.
				m_PSet = m_ParamControl.ParameterSets[0].CurrentPSet as IPSetReportCommand;
				return m_PSet; 
			}
			set
			{
				m_PSet = value;

				PSetReferences[] psets = new PSetReferences[1];

				// The options control edits a copy, while the object passed in is kept alongside
				// as OriginalPSet.
				psets[0].CurrentPSet  = ((IParameter)m_PSet).Clone() as IParameterSet;
				psets[0].OriginalPSet = m_PSet;
                m_ParamControl.ParameterSets = psets;

            }
		}
        #endregion

        #region Methods

        /// <summary>
        /// Displays a dialog modally with respect to owner
        /// </summary>
        /// <param name="owner">IWin32Window the modal dialog box should wait for before becoming inactive</param>
        /// <returns>DialogResult enum constant</returns>
        public DialogResult ShowSelectAndPrintDialog(IWin32Window owner)
        {
            // Blocks until an OK or Cancel handler sets DialogResult or the form is closed.
            return ShowDialog(owner);
        }

        /// <summary>
        /// fired when the OK button is clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnOkBtnClick(object sender, EventArgs e)
		{
            // validate parameter set
			if(((IParameter)ParameterSet).Validate() == true)
                DialogResult = DialogResult.OK;
            else
            {
                // DialogResult stays unset, so the modal dialog remains open and the user can
                // correct the options.
                MessageBox.Show(m_ParamControl.ErrorMessage, "Error in Options",
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
		}

        /// <summary>
        /// fired when the Cancel button is clicked
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void OnCancelBtnClick(object sender, EventArgs e)
        {
                // Setting DialogResult on a modal form closes it and returns Cancel from
                // ShowDialog.
                DialogResult = DialogResult.Cancel;
        }
#endregion

        #region Events

        /// <summary>
        /// fired when the selection changes
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void m_selectAnalysisListControl_SelectionChangeEvent(object sender, SelectionChangedEventArgs e)
        {
            // OK is enabled exactly when at least one file is selected. For example, clearing the
            // last selected file disables it, even for a single-file list.
            if(m_selectAnalysisListControl.SelectedFiles.Length > 0)
            {
                m_Btn.Enabled = true;
            }
            else
            {
                m_Btn.Enabled = false;
            }
            // Forwards the list's event arguments with this dialog as the sender. A null event
            // means there are no subscribers.
            if (SelectionChangeEvent != null)
            {
                SelectionChangeEvent(this, e);
            }
        }
        #endregion
        #region IPrintExportOptions Members

        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;
        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public bool ShowOnlyVisibleColumnsCheckBox
        {
            // Each IPrintExportOptions property passes straight through to the print options
            // control, and this dialog keeps no copy of its own.
            get
            {
                return m_printOptionsControl.ShowOnlyVisibleColumnsCheckBox;
            }
            set
            {
                m_printOptionsControl.ShowOnlyVisibleColumnsCheckBox = value;
            }
        }

        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public bool ShowCheckmarkBox
        {
            get
            {
                return m_printOptionsControl.ShowCheckmarkBox;
            }
            set
            {
                m_printOptionsControl.ShowCheckmarkBox = value;
            }
        }

        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public bool ShowOnlyHighlightedCheckBox
        {
            get
            {
                return m_printOptionsControl.ShowOnlyHighlightedCheckBox;
            }
            set
            {
                m_printOptionsControl.ShowOnlyHighlightedCheckBox = value;
            }
        }

        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public bool ShowPeakLimitControl
        {
            get
            {
                return m_printOptionsControl.ShowPeakLimitControl;
            }
            set
            {
                m_printOptionsControl.ShowPeakLimitControl = value;
            }
        }

        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public bool ShowPrintPreview
        {
            get
            {
                return m_printOptionsControl.ShowPrintPreview;
            }
            set
            {
                m_printOptionsControl.ShowPrintPreview = value;
            }
        }

        /// <summary>
        /// Inherited from IPrintExportOptions
        /// </summary>
        public bool UsingRowData
        {
            get
            {
                return m_printOptionsControl.UsingRowData;
            }
            set
            {
                m_printOptionsControl.UsingRowData = value;
            }
        }



        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when called from Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_Btn = new Button();
            this.m_ListLabel = new Label();
            this.BtnCancel = new Button();
            this.m_printOptionsControl = new PrintOptionsControl();
            this.m_selectAnalysisListControl = new SelectAnalysisListControl();
            this.SuspendLayout();
            // 
            // m_Btn
            // 
            this.m_Btn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.m_Btn.Location = new Point(414, 291);
            this.m_Btn.Margin = new Padding(4);
            this.m_Btn.Name = "m_Btn";
            this.m_Btn.Size = new Size(80, 25);
            this.m_Btn.TabIndex = 0;
            this.m_Btn.Text = "OK";
            // 
            // m_ListLabel
            // 
            this.m_ListLabel.AutoSize = true;
            this.m_ListLabel.Location = new Point(9, 7);
            this.m_ListLabel.Margin = new Padding(4, 0, 4, 0);
            this.m_ListLabel.Name = "m_ListLabel";
            this.m_ListLabel.Size = new Size(119, 13);
            this.m_ListLabel.TabIndex = 3;
            this.m_ListLabel.Text = "List of opened data files";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BtnCancel.Location = new Point(511, 291);
            this.BtnCancel.Margin = new Padding(4);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(80, 25);
            this.BtnCancel.TabIndex = 4;
            this.BtnCancel.Text = "Cancel";
            // 
            // m_printOptionsControl
            // 
            this.m_printOptionsControl.Location = new Point(203, 28);
            this.m_printOptionsControl.Margin = new Padding(4);
            this.m_printOptionsControl.Name = "m_printOptionsControl";
            this.m_printOptionsControl.ShowCheckmarkBox = true;
            this.m_printOptionsControl.ShowOnlyHighlightedCheckBox = true;
            this.m_printOptionsControl.ShowOnlyVisibleColumnsCheckBox = true;
            this.m_printOptionsControl.ShowPeakLimitControl = false;
            this.m_printOptionsControl.ShowPrintPreview = false;
            this.m_printOptionsControl.Size = new Size(394, 257);
            this.m_printOptionsControl.TabIndex = 5;
            this.m_printOptionsControl.UsingRowData = false;
            // 
            // m_selectAnalysisListControl
            // 
            this.m_selectAnalysisListControl.Location = new Point(11, 28);
            this.m_selectAnalysisListControl.Margin = new Padding(5);
            this.m_selectAnalysisListControl.Name = "m_selectAnalysisListControl";
            this.m_selectAnalysisListControl.SingleSelect = false;
            this.m_selectAnalysisListControl.Size = new Size(183, 257);
            this.m_selectAnalysisListControl.TabIndex = 1;
            // 
            // SelectAndPrintDialog
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ClientSize = new Size(599, 323);
            this.Controls.Add(this.m_printOptionsControl);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.m_ListLabel);
            this.Controls.Add(this.m_selectAnalysisListControl);
            this.Controls.Add(this.m_Btn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAndPrintDialog";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select and Print";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
