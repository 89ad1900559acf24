/*
 * Dialog that collects one comment string from the user and hands it back through Comment.
 * Clicking Add or pressing Enter submits: non-empty text is stored and the dialog hides with OK,
 * while empty text hides it with Cancel. The Point constructor moves the form so its bottom and
 * right edges stay inside the primary screen. Enter is not treated as a submit while IMEChanged is
 * set, nor in a multiline box that accepts returns, nor with Ctrl held.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class AddDeleteCommentForm : Form
    {
        /// <summary>
        /// Set only by a non-empty submit or by the Comment setter, so a Cancel leaves the previous
        /// value in place.
        /// </summary>
        string m_comment;

        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private TextBoxForIME m_commentTextBox;
        private Label label1;
        private Button cancelButton;
        private Button addButon;

        public AddDeleteCommentForm()
        {
            InitializeComponent();
            InitializeValiables();
        }

        public AddDeleteCommentForm(Point point)
        {
            InitializeComponent();
            InitializeValiables();
            AdjustFormLocation(point);
        }

        /// <summary>
        /// With a 1080-pixel-high screen, a 200-pixel-high form and point.Y = 1000, Y becomes 880;
        /// only the bottom and right edges are checked.
        /// </summary>
        private void AdjustFormLocation(Point point)
        {
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            if (point.Y + this.Height > rect.Height)
            {
                point.Y = rect.Height - this.Height;
            }
            if (point.X + this.Width > rect.Width)
            {
                point.X = rect.Width - this.Width;
            }
            this.Location = point;
        }

        private void InitializeValiables()
        {
            m_comment = string.Empty;
        }

        private void addButon_Click(object sender, EventArgs e)
        {
            AddButtonOrEnterKey();     
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Hiding keeps the instance undisposed, so the caller can still read DialogResult and
            // Comment afterwards.
            this.Hide();
        }

        private void m_commentTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Stays false for any sender that is not a TextBoxForIME, so Enter from other controls
            // always submits.
            bool isIMEChanged = false;
            if (sender is TextBoxForIME)
            {
                isIMEChanged = ((TextBoxForIME)sender).IMEChanged;
            }
            //press Enter key and clicked ok button
            if (e.KeyCode == Keys.Return && !isIMEChanged)
            {
                //if the active control is multiline text box
                if (this.ActiveControl is TextBox)
                {
                    TextBox commentBox = (TextBox)this.ActiveControl;
                    if (commentBox.Multiline == true)
                    {
                        //if acceptreturn or Ctrl+Return key is pressed
                        if (commentBox.AcceptsReturn == true || e.Control)
                        {
                            // Leaves the Return in the text as a line break instead of submitting.
                            return;
                        }
                    }
                }
                else if (this.ActiveControl is RichTextBox)
                {
                    if (e.Control)
                    {
                        return;
                    }
                }

                AddButtonOrEnterKey();

                // Marks the key as consumed once the submit has run.
                e.Handled = true;
            }
        }
        private void AddButtonOrEnterKey()
        {
            // An empty box gives Cancel rather than storing an empty comment.
            if (m_commentTextBox.Text != string.Empty)
            {
                m_comment = m_commentTextBox.Text;
                DialogResult = DialogResult.OK;
                this.Hide();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                this.Hide();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDeleteCommentForm));
            this.splitContainer1 = new SplitContainer();
            this.m_commentTextBox = new TextBoxForIME();
            this.label1 = new Label();
            this.addButon = new Button();
            this.cancelButton = new Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.m_commentTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.addButon);
            this.splitContainer1.Panel2.Controls.Add(this.cancelButton);
            // 
            // m_commentTextBox
            // 
            resources.ApplyResources(this.m_commentTextBox, "m_commentTextBox");
            this.m_commentTextBox.Name = "m_commentTextBox";
            this.m_commentTextBox.KeyUp += new KeyEventHandler(this.m_commentTextBox_KeyUp);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // addButon
            // 
            resources.ApplyResources(this.addButon, "addButon");
            this.addButon.Name = "addButon";
            this.addButon.UseVisualStyleBackColor = true;
            this.addButon.Click += new EventHandler(this.addButon_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            // 
            // AddDeleteCommentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "AddDeleteCommentForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
