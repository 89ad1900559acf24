/*
 * A modal Windows Forms dialog for editing the QC sample title and comment held in a shared
 * IQCConfigUIState. The fields are filled from that state when the form loads and written back
 * only when OK is clicked. Cancel closes the dialog without writing to the state. While typing in
 * either text box, Return moves the focus between controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Dialog to edit the title and comment of the report header.
    /// </summary>
    internal class HeaderDialog : System.Windows.Forms.Form
    {
        private const string CatBase      = "HeaderDialog";
        private const string CatError     = "[ERROR] HeaderDialog";
        private const string CatWarning   = "[WARNING] HeaderDialog";
        private const string CatVerbose   = "[VERBOSE] HeaderDialog";
        /// <summary>
        /// Category tags that this dialog's Trace.WriteLineIf calls pass to mark method entry and
        /// exit.
        /// </summary>
        private const string CatEnter     = "[ENTER] HeaderDialog";
        private const string CatFinish    = "[FINISH] HeaderDialog";

        /// <summary>
        /// The state is read in OnLoad and written only in OnOKClick, so the caller keeps ownership
        /// of it.
        /// </summary>
        private IQCConfigUIState m_uiState;

        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel m_labelTitle;
        private Infragistics.Win.Misc.UltraLabel m_labelComment;
        private TextBoxForIME m_textTitle;
        private TextBoxForIME m_textComment;
        private Infragistics.Win.Misc.UltraButton m_buttonOK;
        private Infragistics.Win.Misc.UltraButton m_buttonCancel;

        internal HeaderDialog(IQCConfigUIState uiState)
        {
            m_uiState = uiState;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the box's live text, so after Cancel it holds whatever was typed rather than the
        /// stored value.
        /// </summary>
        internal string Title
        {
            get { return m_textTitle.Text; }
        }

        internal string Comment
        {
            get { return m_textComment.Text; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_textTitle.Text   = m_uiState.QCSampleTitle;
            m_textComment.Text = m_uiState.QCSampleComment;
        }

        private void OnOKClick(object sender, System.EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceError, "Enter - OnOKClick", CatEnter);
            try
            {
                m_uiState.QCSampleTitle   = m_textTitle.Text;
                m_uiState.QCSampleComment = m_textComment.Text;
                // Setting DialogResult on a modal form closes it, and this happens only after both
                // values have been stored.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // If storing fails, the result is marked Cancel before the exception propagates to
                // the caller.
                DialogResult = DialogResult.Cancel;
                throw ex; //rethrow
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceError, "Finish - OnOKClick", CatFinish);
            }
        }

        // Enter key moves the focus to the next control
        private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnKeyUp", CatEnter);

            bool isChanged = false;
            if (sender is TextBoxForIME)
                isChanged = ((TextBoxForIME)sender).IMEChanged;

            // Return is acted on only when the sending box's IMEChanged flag is false.
            if (e.KeyCode == Keys.Return && !isChanged)
            {
                // Textbox
                if (this.ActiveControl is TextBox)
                {
                    TextBox textBox = (TextBox)this.ActiveControl;
                    if (textBox.Multiline)
                    {
                        // multiline && acceptsReturn
                        if (textBox.AcceptsReturn)
                        {
                            // A multiline box with AcceptsReturn keeps Return as a newline.
                            return;
                        }
                        // multiline && control
                        else if (e.Control)
                        {
                            // Ctrl+Return in a multiline box is left to the box.
                            return;
                        }
                    }
                }
                
                // RichTextbox
                if ((this.ActiveControl is RichTextBox) && e.Control)
                {
                    // Ctrl+Return in a RichTextBox is likewise left alone.
                    return;
                }

                // Return moves the focus forward, and Shift+Return passes false here, so it moves
                // backward.
                ProcessTabKey(!e.Shift);
                // Marks the key as handled once the focus has moved.
                e.Handled = true;
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnKeyUp", CatFinish);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Releases the designer container's components only when disposing from code and
                // when the container was created.
                if(components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeaderDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.m_labelTitle = new Infragistics.Win.Misc.UltraLabel();
            this.m_labelComment = new Infragistics.Win.Misc.UltraLabel();
            this.m_textTitle = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.TextBoxForIME();
            this.m_textComment = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.TextBoxForIME();
            this.m_buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.m_buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.SuspendLayout();
            // 
            // m_labelTitle
            // 
            resources.ApplyResources(this.m_labelTitle, "m_labelTitle");
            resources.ApplyResources(appearance1, "appearance1");
            this.m_labelTitle.Appearance = appearance1;
            this.m_labelTitle.Name = "m_labelTitle";
            // 
            // m_labelComment
            // 
            resources.ApplyResources(this.m_labelComment, "m_labelComment");
            resources.ApplyResources(appearance2, "appearance2");
            this.m_labelComment.Appearance = appearance2;
            this.m_labelComment.Name = "m_labelComment";
            // 
            // m_textTitle
            // 
            resources.ApplyResources(this.m_textTitle, "m_textTitle");
            this.m_textTitle.Name = "m_textTitle";
            this.m_textTitle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // m_textComment
            // 
            resources.ApplyResources(this.m_textComment, "m_textComment");
            this.m_textComment.Name = "m_textComment";
            this.m_textComment.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Click += new System.EventHandler(this.OnOKClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            // 
            // HeaderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_textComment);
            this.Controls.Add(this.m_labelComment);
            this.Controls.Add(this.m_textTitle);
            this.Controls.Add(this.m_labelTitle);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeaderDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
