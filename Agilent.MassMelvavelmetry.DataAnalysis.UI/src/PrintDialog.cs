/*
 * Shows a modal print options dialog around an embedded PrintOptionsControl, which it uses through
 * IParamControl. ParameterSet must be assigned before ShowPrintDialog. Its setter keeps the
 * caller's set as the original and gives the control a clone as the current set, and the getter
 * later returns that current set. OK closes the form only when the current set validates;
 * otherwise the control's error text is shown and the dialog stays open. Cancel always closes it,
 * and the six IPrintExportOptions properties forward to the embedded control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class PrintDialog : System.Windows.Forms.Form, IPrintExportOptions
    {
        #region Member Variables
        private IPSetReportCommand m_PSet;
        private PrintOptionsControl m_PrintOptionsControl;
        private System.Windows.Forms.Button m_BtnOk;
        private System.Windows.Forms.Button m_BtnCancel;
        #endregion

        #region Constructors
        public PrintDialog()
        {
            InitializeComponent();

            m_ParamControl = (IParamControl)m_PrintOptionsControl;
            m_PrintOptionsControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            m_ParamControl.ShowErrorProviderIcons = true;

            // Neither button has a DialogResult, so Enter and Esc only reach the Click handlers,
            // and those decide whether the form closes.
            this.AcceptButton = this.m_BtnOk;
            this.CancelButton = this.m_BtnCancel;

            m_BtnOk.Click += new System.EventHandler(this.OnOkBtnClick);
            m_BtnCancel.Click += new System.EventHandler(this.OnCancelBtnClick);
        }
        #endregion

        #region Properties
        public IPSetReportCommand ParameterSet
        {
            get
            {
                // Returns the first entry's CurrentPSet, not the m_PSet value last assigned by the
                // setter. If the set is not an IPSetReportCommand, the as-cast gives null.
                m_PSet = m_ParamControl.ParameterSets[0].CurrentPSet as IPSetReportCommand;
                return m_PSet;
            }
            set
            {
                m_PSet = value;
                PSetReferences thePSets = new PSetReferences();

                // CurrentPSet gets a Clone of the passed set and OriginalPSet gets the passed set
                // itself. They go into a one-element array that replaces any earlier sets.
                thePSets.CurrentPSet = ((IParameter)m_PSet).Clone() as IParameterSet;
                thePSets.OriginalPSet = m_PSet;
                m_ParamControl.ParameterSets = new PSetReferences[] { thePSets };
            }
        }
        #endregion

        #region Show Print Dialog
        public System.Windows.Forms.DialogResult ShowPrintDialog(System.Windows.Forms.IWin32Window owner)
        {
            return ShowDialog(owner);
        }
        #endregion

        #region Button Clicks
        private void OnOkBtnClick(object sender, System.EventArgs e)
        {
            // Only the current set's own Validate is checked. On failure the control's
            // ErrorMessage appears in a plain message box and DialogResult stays None, so the form
            // stays open for correction.
            if (ParameterSet.Validate())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(m_ParamControl.ErrorMessage);
            }
        }


        private void OnCancelBtnClick(object sender, System.EventArgs e)
        {
            // Assigning a DialogResult to a modal form closes it, so ShowPrintDialog returns
            // Cancel.
            DialogResult = DialogResult.Cancel;

        }
        #endregion

        #region Member Variables
        private System.ComponentModel.IContainer components;
        private IParamControl m_ParamControl;
        #endregion

        #region IPrintExportOptions Members
        public event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;

        public bool ShowOnlyVisibleColumnsCheckBox
        {
            get
            {
                return m_PrintOptionsControl.ShowOnlyVisibleColumnsCheckBox;
            }
            set
            {
                m_PrintOptionsControl.ShowOnlyVisibleColumnsCheckBox = value;
            }
        }

        public bool ShowCheckmarkBox
        {
            get
            {
                return m_PrintOptionsControl.ShowCheckmarkBox;
            }
            set
            {
                m_PrintOptionsControl.ShowCheckmarkBox = value;
            }
        }

        public bool ShowOnlyHighlightedCheckBox
        {
            get
            {
                return m_PrintOptionsControl.ShowOnlyHighlightedCheckBox;
            }
            set
            {
                m_PrintOptionsControl.ShowOnlyHighlightedCheckBox = value;
            }
        }

        public bool ShowPeakLimitControl
        {
            get
            {
                return m_PrintOptionsControl.ShowPeakLimitControl;
            }
            set
            {
                m_PrintOptionsControl.ShowPeakLimitControl = value;
            }
        }

        public bool ShowPrintPreview
        {
            get
            {
                return m_PrintOptionsControl.ShowPrintPreview;
            }
            set
            {
                m_PrintOptionsControl.ShowPrintPreview = value;
            }
        }

        public bool UsingRowData
        {
            get
            {
                return m_PrintOptionsControl.UsingRowData;
            }
            set
            {
                m_PrintOptionsControl.UsingRowData = value;
            }
        }
        #endregion
        #region InitalizeComponents
        /// <summary>
        /// The six option flags are set explicitly here, so the dialog starts with the check box
        /// options shown and peak limit, print preview and row data off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_BtnOk = new System.Windows.Forms.Button();
            this.m_BtnCancel = new System.Windows.Forms.Button();
            this.m_PrintOptionsControl = new Agilent.MassMelvavelmetry.DataAnalysis.PrintOptionsControl();
            this.SuspendLayout();
            // 
            // m_BtnOk
            // 
            this.m_BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnOk.Location = new System.Drawing.Point(210, 267);
            this.m_BtnOk.Name = "m_BtnOk";
            this.m_BtnOk.Size = new System.Drawing.Size(80, 25);
            this.m_BtnOk.TabIndex = 1;
            this.m_BtnOk.Text = "OK";
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BtnCancel.Location = new System.Drawing.Point(305, 267);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(80, 25);
            this.m_BtnCancel.TabIndex = 2;
            this.m_BtnCancel.Text = "Cancel";
            // 
            // m_PrintOptionsControl
            // 
            this.m_PrintOptionsControl.Location = new System.Drawing.Point(-1, 0);
            this.m_PrintOptionsControl.Name = "m_PrintOptionsControl";
            this.m_PrintOptionsControl.ShowCheckmarkBox = true;
            this.m_PrintOptionsControl.ShowOnlyHighlightedCheckBox = true;
            this.m_PrintOptionsControl.ShowOnlyVisibleColumnsCheckBox = true;
            this.m_PrintOptionsControl.ShowPeakLimitControl = false;
            this.m_PrintOptionsControl.ShowPrintPreview = false;
            this.m_PrintOptionsControl.Size = new System.Drawing.Size(399, 261);
            this.m_PrintOptionsControl.TabIndex = 0;
            this.m_PrintOptionsControl.UsingRowData = false;
            // 
            // PrintDialog
            // 
            this.ClientSize = new System.Drawing.Size(397, 304);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_BtnOk);
            this.Controls.Add(this.m_PrintOptionsControl);
            this.Name = "PrintDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
