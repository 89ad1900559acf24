/*
 * Pairs a list of opened data files with the export-options control and returns both choices once
 * the user confirms. Callers set AnalysisFiles, optionally HighlightFiles, and ParameterSet, then
 * call ShowSelectAndExportDialog; afterwards they read SelectedFiles and ParameterSet. While the
 * dialog is open, each list selection change turns the OK button on or off and is re-raised
 * through SelectionChangeEvent, and the export control's single-select switch is pushed down to
 * the list. OK closes the form only after parameter validation, the control's validity check and
 * its duplicate-filename check all pass; m_PSet carries the current set from the ParameterSet
 * getter to the click handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Export dialog with a list of opened data files. OK is enabled while at least one file is
    /// selected, or from the start when exactly one file was supplied.
    /// </summary>
    public class SelectAndExportDialog : System.Windows.Forms.Form, ISelectAnalysis, IPrintExportOptions
    {
        #region Member Variables
        /// <summary>
        /// Cached current parameter set. Both ParameterSet accessors write it, and OnOkBtnClick
        /// sets OverwriteExistingData on it.
        /// </summary>
        private IPSetReportCommand m_PSet;
        /// <summary>
        /// True only when the most recent AnalysisFiles array held exactly one file. HighlightFiles
        /// reads it so that an empty highlight cannot disable OK in that case.
        /// </summary>
        private bool m_IsSingleEntry;
        #endregion

        #region Constructors/Destructors
        public SelectAndExportDialog()
        {
            InitializeComponent();

            // Must run after InitializeComponent, which creates the control. The explicit cast
            // throws InvalidCastException if the control does not implement IParamControl.
            m_ParamControl = (IParamControl)m_exportWindowDataControl;
            m_ParamControl.ShowErrorProviderIcons = true;

            // Keeps the OK button's enabled state in step with the list selection.
            m_selectAnalysisListControl.SelectionChangeEvent += new SelectionChangeEventHandler(m_selectAnalysisListControl_SelectionChangeEvent);

            AcceptButton = m_Btn;
            CancelButton = BtnCancel;

            m_Btn.Click += new System.EventHandler(this.OnOkBtnClick);
            BtnCancel.Click += new System.EventHandler(this.OnCancelBtnClick);
            m_IsSingleEntry = false;

            // The export control's single-select switch is mirrored onto the file list.
            m_exportWindowDataControl.SingleSelectChange += new ExportWindowDataControl.OnSingleSelectChange(OnSingleSelectChange);
        }

        #endregion

        #region  Properties
        /// <summary>
        /// The OK button starts enabled because the designer never disables it, so it stays usable
        /// until HighlightFiles or a selection change turns it off.
        /// </summary>
        public IDataItem[] AnalysisFiles
        {
            set
            {
                m_selectAnalysisListControl.AnalysisFiles = value;
                // With exactly one file, that file is highlighted and OK is enabled up front.
                // m_IsSingleEntry then stops HighlightFiles from disabling OK. A null array throws
                // on Length after it has already reached the list control.
                if (1 == value.Length)
                {
                    m_selectAnalysisListControl.HighlightFiles = value;
                    m_Btn.Enabled = true;
                    m_IsSingleEntry = true;
                }
                else
                    m_IsSingleEntry = false;
            }
        }
        /// <summary>
        /// Example: after AnalysisFiles gets three files, assigning an empty array disables OK.
        /// After AnalysisFiles gets one file, the same assignment leaves OK enabled. A null array
        /// throws on Length after it has already reached the list.
        /// </summary>
        public IDataItem[] HighlightFiles
        {
            set
            {
                m_selectAnalysisListControl.HighlightFiles = value;
                // Only ever disables OK, and only for an empty array when other than one file was
                // supplied. It never re-enables OK.
                if (value.Length < 1 && !m_IsSingleEntry)
                {
                    m_Btn.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Passes through the list's current selection. Read it after ShowSelectAndExportDialog
        /// returns OK.
        /// </summary>
        public IDataItem[] SelectedFiles
        {
            get { return m_selectAnalysisListControl.SelectedFiles; }
        }

        /// <summary>
        /// Raised from the list's selection handler with this dialog as sender.
        /// </summary>
        public event SelectionChangeEventHandler SelectionChangeEvent;
        public IPSetReportCommand ParameterSet
        {
            get
            {
                // Reads index 0 of the array the setter installs, so the setter must run first.
                // "as" gives null when the set is not an IPSetReportCommand. This also refreshes
                // m_PSet, which OnOkBtnClick relies on.
                m_PSet = m_ParamControl.ParameterSets[0].CurrentPSet as IPSetReportCommand;
                return m_PSet;
            }
            // The caller's object becomes the current set and a clone becomes the original, so the
            // getter returns that same object right after this setter. The form caption is left
            // unchanged.
            set
            {

                m_PSet = value;

                PSetReferences thePSets = new PSetReferences();

                thePSets.CurrentPSet = value;
                // If value is null, the cast yields null and the Clone call throws a
                // NullReferenceException. An object that does not implement IParameter throws an
                // InvalidCastException.
                thePSets.OriginalPSet = ((IParameter)value).Clone() as IParameterSet;

                m_ParamControl.ParameterSets = new PSetReferences[] { thePSets };
            }
        }
        #endregion

        #region SelectAndDataExportDialog
        /// <summary>
        /// Blocks until a handler sets DialogResult or the user closes the form, and returns that
        /// result.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowSelectAndExportDialog(System.Windows.Forms.IWin32Window owner)
        {
            return ShowDialog(owner);

        }
        #endregion

        #region Button Clicks

        private void OnOkBtnClick(object sender, System.EventArgs e)
        {
            // Evaluating ParameterSet refreshes m_PSet for OverwriteExistingData below. The dialog
            // stays open when the duplicate check returns false.
            if (ParameterSet.Validate() && m_ParamControl.IsCurrentSetValid())
            {

                if (m_exportWindowDataControl.CheckForDuplicateFilename())
                {
                    m_PSet.OverwriteExistingData = true;
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // Because of the short-circuit, IsCurrentSetValid is not called when Validate
                // fails. Either failure shows the same box with the control's error text, and the
                // dialog stays open.
                MessageBox.Show(m_ParamControl.ErrorMessage, "Error in Options", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnCancelBtnClick(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns Cancel.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Selection Change Event

        private void m_selectAnalysisListControl_SelectionChangeEvent(object sender, SelectionChangedEventArgs e)
        {
            // OK follows the selection: enabled for one or more selected files and disabled for
            // none, including when a single file was supplied.
            if (0 < m_selectAnalysisListControl.SelectedFiles.Length)
            {
                m_Btn.Enabled = true;
            }
            else
            {
                m_Btn.Enabled = false;
            }

            // Forwards the list's event args unchanged with this dialog as sender. It is skipped
            // when there are no subscribers.
            if (null != SelectionChangeEvent)
                SelectionChangeEvent(this, e);

        }
        #endregion

        #region SingleSelectChange
        /// <summary>
        /// Sets the list directly without touching m_SingleSelect, so the SingleSelect property
        /// keeps reporting the last value assigned through it.
        /// </summary>
        private void OnSingleSelectChange(bool singleSelect)
        {
            m_selectAnalysisListControl.SingleSelect = singleSelect;
        }
        #endregion
        #region & IPrintExportOptions

        public event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;

        /// <summary>
        /// This property and the five below it hold no state of their own. They read and write the
        /// export control, and InitializeComponent sets their starting values.
        /// </summary>
        public bool ShowOnlyVisibleColumnsCheckBox
        {
            get { return m_exportWindowDataControl.ShowOnlyVisibleColumnsCheckBox; }
            set { m_exportWindowDataControl.ShowOnlyVisibleColumnsCheckBox = value; }
        }

        public bool ShowCheckmarkBox
        {
            get { return m_exportWindowDataControl.ShowCheckmarkBox; }
            set { m_exportWindowDataControl.ShowCheckmarkBox = value; }
        }

        public bool ShowOnlyHighlightedCheckBox
        {
            get { return m_exportWindowDataControl.ShowOnlyHighlightedCheckBox; }
            set { m_exportWindowDataControl.ShowOnlyHighlightedCheckBox = value; }
        }

        public bool ShowPeakLimitControl
        {
            get { return m_exportWindowDataControl.ShowPeakLimitControl; }
            set { m_exportWindowDataControl.ShowPeakLimitControl = value; }
        }

        public bool ShowPrintPreview
        {
            get { return m_exportWindowDataControl.ShowPrintPreview; }
            set { m_exportWindowDataControl.ShowPrintPreview = value; }
        }

        public bool UsingRowData
        {
            get { return m_exportWindowDataControl.UsingRowData; }
            set { m_exportWindowDataControl.UsingRowData = value; }

        }
        /// <summary>
        /// Stores the flag and also applies it to the list, so both agree after each assignment.
        /// </summary>
        public bool SingleSelect
        {
            get { return m_SingleSelect; }
            set { m_SingleSelect = value; m_selectAnalysisListControl.SingleSelect = value; }
        }
        #endregion


        //# Member Variables #
        private System.ComponentModel.IContainer components;
        private IParamControl m_ParamControl;
        /// <summary>
        /// The OK button. Its Enabled state is changed by AnalysisFiles, HighlightFiles and the
        /// selection handler.
        /// </summary>
        private System.Windows.Forms.Button m_Btn;
        private System.Windows.Forms.Label m_ListLabel;
        private System.Windows.Forms.Button BtnCancel;
        private ExportWindowDataControl m_exportWindowDataControl;
        private SelectAnalysisListControl m_selectAnalysisListControl;
        private bool m_SingleSelect;

#region & Dispose
        /// <summary>
        /// Disposes the components container. base.Dispose disposes the child controls, including
        /// the list and export controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer, disposing is false and managed objects are left alone.
            // Only base.Dispose runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
#endregion

#region & InitializeComponent
        /// <summary>
        /// Lays out the file list on the left (x=14, width 183) and the export control to its right
        /// (x=206, width 415). Both are 293 high, and both buttons are anchored bottom-right. The
        /// FixedDialog border with the maximize and minimize boxes off keeps the client size at
        /// 622x364.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Btn = new System.Windows.Forms.Button();
            this.m_ListLabel = new System.Windows.Forms.Label();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.m_exportWindowDataControl = new Agilent.MassMelvavelmetry.DataAnalysis.ExportWindowDataControl();
            this.m_selectAnalysisListControl = new Agilent.MassMelvavelmetry.DataAnalysis.SelectAnalysisListControl();
            this.SuspendLayout();
            // 
            // m_Btn
            // 
            this.m_Btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Btn.Location = new System.Drawing.Point(420, 329);
            this.m_Btn.Margin = new System.Windows.Forms.Padding(4);
            this.m_Btn.Name = "m_Btn";
            this.m_Btn.Size = new System.Drawing.Size(80, 25);
            this.m_Btn.TabIndex = 0;
            this.m_Btn.Text = "OK";
            // 
            // m_ListLabel
            // 
            this.m_ListLabel.AutoSize = true;
            this.m_ListLabel.Location = new System.Drawing.Point(12, 9);
            this.m_ListLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_ListLabel.Name = "m_ListLabel";
            this.m_ListLabel.Size = new System.Drawing.Size(119, 13);
            this.m_ListLabel.TabIndex = 3;
            this.m_ListLabel.Text = "List of opened data files";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.Location = new System.Drawing.Point(527, 329);
            this.BtnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(80, 25);
            this.BtnCancel.TabIndex = 4;
            this.BtnCancel.Text = "Cancel";
            // 
            // m_exportWindowDataControl
            // 
            this.m_exportWindowDataControl.Location = new System.Drawing.Point(206, 30);
            this.m_exportWindowDataControl.Margin = new System.Windows.Forms.Padding(4);
            this.m_exportWindowDataControl.Name = "m_exportWindowDataControl";
            this.m_exportWindowDataControl.ShowCheckmarkBox = true;
            this.m_exportWindowDataControl.ShowOnlyHighlightedCheckBox = true;
            this.m_exportWindowDataControl.ShowOnlyVisibleColumnsCheckBox = true;
            this.m_exportWindowDataControl.ShowPeakLimitControl = false;
            this.m_exportWindowDataControl.ShowPrintPreview = false;
            this.m_exportWindowDataControl.Size = new System.Drawing.Size(415, 293);
            this.m_exportWindowDataControl.TabIndex = 5;
            this.m_exportWindowDataControl.UsingRowData = false;
            // 
            // m_selectAnalysisListControl
            // 
            this.m_selectAnalysisListControl.Location = new System.Drawing.Point(14, 30);
            this.m_selectAnalysisListControl.Margin = new System.Windows.Forms.Padding(5);
            this.m_selectAnalysisListControl.Name = "m_selectAnalysisListControl";
            this.m_selectAnalysisListControl.SingleSelect = false;
            this.m_selectAnalysisListControl.Size = new System.Drawing.Size(183, 293);
            this.m_selectAnalysisListControl.TabIndex = 1;
            // 
            // SelectAndExportDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(622, 364);
            this.Controls.Add(this.m_exportWindowDataControl);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.m_ListLabel);
            this.Controls.Add(this.m_selectAnalysisListControl);
            this.Controls.Add(this.m_Btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectAndExportDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select and Export";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
#endregion
    }
}
