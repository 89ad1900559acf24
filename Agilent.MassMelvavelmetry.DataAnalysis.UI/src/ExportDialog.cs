/*
 * Shows a modal export options dialog that edits a report command parameter set through an
 * embedded ExportWindowDataControl. The caller assigns ParameterSet before ShowExportDialog, and
 * the setter wraps the original and a clone in one PSetReferences entry for the control. On OK the
 * handler validates the current set, checks the target filename, marks the set to overwrite and
 * closes. The caller then reads ParameterSet to get the edited current set. The six
 * IPrintExportOptions properties pass straight through to the embedded control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Modal export options dialog. It closes with OK only after the options validate and
    /// CheckForDuplicateFilename returns true. Otherwise DialogResult stays None and the form
    /// stays open.
    /// </summary>
    public class ExportDialog : System.Windows.Forms.Form, IPrintExportOptions
    { 
        #region Member Variables
        private IPSetReportCommand m_PSet;
        private System.Windows.Forms.Button m_BtnOk;
        private System.Windows.Forms.Button m_BtnCancel;

    
        private ExportWindowDataControl m_ExportWindowDataControl;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors/Destructors
        public ExportDialog()
        {
            InitializeComponent();

            // The embedded control is used through IParamControl for its parameter sets,
            // validation and error text. This cast throws if the control does not implement that
            // interface.
            m_ParamControl = (IParamControl) m_ExportWindowDataControl;

            m_ExportWindowDataControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_ParamControl.ShowErrorProviderIcons =true;

            // Enter and Esc reach the buttons' Click handlers. Neither button has its own
            // DialogResult, so the form closes only when a handler assigns one.
            this.AcceptButton = m_BtnOk;
            this.CancelButton = m_BtnCancel;    

            m_BtnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            m_BtnCancel.Click += new System.EventHandler(this.OnCancelBtnClick);
        }
        #endregion

        #region Events
        public event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;
        #endregion

        #region Properties
        public IPSetReportCommand ParameterSet
        {
            get
            {
                // Reads the first entry's CurrentPSet and caches it in m_PSet. After the setter
                // runs, that entry is the clone. The as-cast yields null if the set is not an
                // IPSetReportCommand.
                m_PSet = m_ParamControl.ParameterSets[0].CurrentPSet as IPSetReportCommand;
                return m_PSet;
            }
            set
            {

                PSetReferences thePSets = new PSetReferences();

                thePSets.OriginalPSet = value;
                // The caller's object goes in OriginalPSet and a Clone of it in CurrentPSet, which
                // is what the getter returns. The one-element array replaces any earlier sets.
                thePSets.CurrentPSet = ((IParameter)value).Clone() as IParameterSet;

                m_ParamControl.ParameterSets = new PSetReferences[]{thePSets};

                // Replaces the designer caption "Export" with the control's Title, which is read
                // after the new sets are installed.
                Text = m_ExportWindowDataControl.Title;
            }
        }
        #endregion

        #region Show Export Dialog
        public System.Windows.Forms.DialogResult ShowExportDialog(System.Windows.Forms.IWin32Window owner)
        {
            return ShowDialog(owner);
        
        }
        #endregion

        #region Button Clicks
        private void OnOkBtnClick(object sender, System.EventArgs e)
        {
           
                // Because && short-circuits, IsCurrentSetValid runs only when Validate succeeds.
                // Either failure shows the control's ErrorMessage. The ParameterSet getter called
                // here also refreshes m_PSet, and the OverwriteExistingData assignment below
                // depends on that.
                if (ParameterSet.Validate() && m_ParamControl.IsCurrentSetValid())
                {
                    
                    // Reached only when the duplicate check returns true. If it returns false, no
                    // DialogResult is set and the dialog stays open.
                    if (m_ExportWindowDataControl.CheckForDuplicateFilename())
                    {
                        // This is set only after the duplicate check passes. m_PSet is the
                        // instance the getter cached in the outer condition.
                        m_PSet.OverwriteExistingData = true;
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    MessageBox.Show(m_ParamControl.ErrorMessage, "Error in Options", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
           
        }


        private void OnCancelBtnClick(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Member Variables
        private IParamControl m_ParamControl;
        #endregion

        #region IPrintExportOptions Members
        public bool   ShowOnlyVisibleColumnsCheckBox
        {
            get
            {
                return m_ExportWindowDataControl.ShowOnlyVisibleColumnsCheckBox;
            }
            set
            {
                m_ExportWindowDataControl.ShowOnlyVisibleColumnsCheckBox = value;
            }
        }

        public bool ShowCheckmarkBox
        {
            get
            {
                return m_ExportWindowDataControl.ShowCheckmarkBox;
            }
            set
            {
                m_ExportWindowDataControl.ShowCheckmarkBox = value;
            }
        }

        public bool ShowOnlyHighlightedCheckBox
        {
            get
            {
                return m_ExportWindowDataControl.ShowOnlyHighlightedCheckBox;
            }
            set
            {
                m_ExportWindowDataControl.ShowOnlyHighlightedCheckBox = value;
            }
        }

        public bool ShowPeakLimitControl
        {
            get
            {
                return m_ExportWindowDataControl.ShowPeakLimitControl;
            }
            set
            {
                m_ExportWindowDataControl.ShowPeakLimitControl = value;
            }
        }

        public bool ShowPrintPreview
        {
            get
            {
                return m_ExportWindowDataControl.ShowPrintPreview;
            }
            set
            {
                m_ExportWindowDataControl.ShowPrintPreview = value;
            }
        }

        public bool UsingRowData
        {
            get
            {
                return m_ExportWindowDataControl.UsingRowData;
            }
            set
            {
                m_ExportWindowDataControl.UsingRowData = value;
            }
        }


        #endregion


        #region InitalizeComponents
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_BtnOk = new System.Windows.Forms.Button();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.m_ExportWindowDataControl = new Agilent.MassMelvavelmetry.DataAnalysis.ExportWindowDataControl();
            this.SuspendLayout();
            // 
            // m_BtnOk
            // 
            this.m_BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnOk.Location = new System.Drawing.Point(221, 301);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new System.Drawing.Size(80, 25);
            this.m_BtnOk.TabIndex = 1;
            this.m_BtnOk.Text = "OK";
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnCancel.Location = new System.Drawing.Point(324, 301);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(80, 25);
            this.m_BtnCancel.TabIndex = 2;
            this.m_BtnCancel.Text = "Cancel";
            // 
            // m_ExportWindowDataControl
            // 
            this.m_ExportWindowDataControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ExportWindowDataControl.Location = new System.Drawing.Point(0, 0);
            this.m_ExportWindowDataControl.Name = "m_ExportWindowDataControl";
            this.m_ExportWindowDataControl.ShowCheckmarkBox = true;
            this.m_ExportWindowDataControl.ShowOnlyHighlightedCheckBox = true;
            this.m_ExportWindowDataControl.ShowOnlyVisibleColumnsCheckBox = true;
            this.m_ExportWindowDataControl.ShowPeakLimitControl = false;
            this.m_ExportWindowDataControl.ShowPrintPreview = false;
            this.m_ExportWindowDataControl.Size = new System.Drawing.Size(411, 301);
            this.m_ExportWindowDataControl.TabIndex = 3;
            this.m_ExportWindowDataControl.UsingRowData = false;
            // 
            // ExportDialog
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(411, 338);
            this.Controls.Add(this.m_ExportWindowDataControl);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_BtnOk);
            this.Name = "ExportDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
