using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class MSChromAdvancedControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_LabelIonization = new System.Windows.Forms.Label();
            this.m_ComboIonization = new System.Windows.Forms.ComboBox();
            this.m_ComboFragmentor = new System.Windows.Forms.ComboBox();
            this.m_LabelFragmentor = new System.Windows.Forms.Label();
            this.m_GroupSingleMz = new System.Windows.Forms.GroupBox();
            this.m_LabelPlus = new System.Windows.Forms.Label();
            this.m_LabelMinus = new System.Windows.Forms.Label();
            this.m_TextWidthHigh = new System.Windows.Forms.TextBox();
            this.m_TextWidthLow = new System.Windows.Forms.TextBox();
            this.m_ComboSingleWidth = new System.Windows.Forms.ComboBox();
            this.m_LabelOp = new System.Windows.Forms.Label();
            this.m_ComboSingleMzExpMode = new System.Windows.Forms.ComboBox();
            this.m_LabelCollisionEnergy = new System.Windows.Forms.Label();
            this.m_ComboCollisionEnergy = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupSingleMz.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelIonization
            // 
            this.m_LabelIonization.AutoSize = true;
            this.m_LabelIonization.Location = new System.Drawing.Point(164, 7);
            this.m_LabelIonization.Name = "m_LabelIonization";
            this.m_LabelIonization.Size = new System.Drawing.Size(55, 13);
            this.m_LabelIonization.TabIndex = 22;
            this.m_LabelIonization.Text = "Ionization:";
            // 
            // m_ComboIonization
            // 
            this.m_ComboIonization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboIonization.FormattingEnabled = true;
            this.m_ComboIonization.Location = new System.Drawing.Point(275, 4);
            this.m_ComboIonization.Name = "m_ComboIonization";
            this.m_ComboIonization.Size = new System.Drawing.Size(77, 21);
            this.m_ComboIonization.TabIndex = 1;
            // 
            // m_ComboFragmentor
            // 
            this.m_ComboFragmentor.FormattingEnabled = true;
            this.m_ComboFragmentor.Location = new System.Drawing.Point(82, 4);
            this.m_ComboFragmentor.Name = "m_ComboFragmentor";
            this.m_ComboFragmentor.Size = new System.Drawing.Size(62, 21);
            this.m_ComboFragmentor.Sorted = true;
            this.m_ComboFragmentor.TabIndex = 0;
            // 
            // m_LabelFragmentor
            // 
            this.m_LabelFragmentor.AutoSize = true;
            this.m_LabelFragmentor.Location = new System.Drawing.Point(3, 7);
            this.m_LabelFragmentor.Name = "m_LabelFragmentor";
            this.m_LabelFragmentor.Size = new System.Drawing.Size(63, 13);
            this.m_LabelFragmentor.TabIndex = 21;
            this.m_LabelFragmentor.Text = "Fragmentor:";
            // 
            // m_GroupSingleMz
            // 
            this.m_GroupSingleMz.Controls.Add(this.m_LabelPlus);
            this.m_GroupSingleMz.Controls.Add(this.m_LabelMinus);
            this.m_GroupSingleMz.Controls.Add(this.m_TextWidthHigh);
            this.m_GroupSingleMz.Controls.Add(this.m_TextWidthLow);
            this.m_GroupSingleMz.Controls.Add(this.m_ComboSingleWidth);
            this.m_GroupSingleMz.Controls.Add(this.m_LabelOp);
            this.m_GroupSingleMz.Controls.Add(this.m_ComboSingleMzExpMode);
            this.m_GroupSingleMz.Location = new System.Drawing.Point(5, 68);
            this.m_GroupSingleMz.Name = "m_GroupSingleMz";
            this.m_GroupSingleMz.Size = new System.Drawing.Size(347, 53);
            this.m_GroupSingleMz.TabIndex = 23;
            this.m_GroupSingleMz.TabStop = false;
            this.m_GroupSingleMz.Text = "Single m/z expansion for this chromatogram";
            // 
            // m_LabelPlus
            // 
            this.m_LabelPlus.AutoSize = true;
            this.m_LabelPlus.Location = new System.Drawing.Point(250, 24);
            this.m_LabelPlus.Name = "m_LabelPlus";
            this.m_LabelPlus.Size = new System.Drawing.Size(13, 13);
            this.m_LabelPlus.TabIndex = 15;
            this.m_LabelPlus.Text = "+";
            this.m_LabelPlus.Visible = false;
            // 
            // m_LabelMinus
            // 
            this.m_LabelMinus.AutoSize = true;
            this.m_LabelMinus.Location = new System.Drawing.Point(170, 24);
            this.m_LabelMinus.Name = "m_LabelMinus";
            this.m_LabelMinus.Size = new System.Drawing.Size(10, 13);
            this.m_LabelMinus.TabIndex = 14;
            this.m_LabelMinus.Text = "-";
            this.m_LabelMinus.Visible = false;
            // 
            // m_TextWidthHigh
            // 
            this.m_TextWidthHigh.AcceptsTab = true;
            this.m_TextWidthHigh.Location = new System.Drawing.Point(267, 21);
            this.m_TextWidthHigh.Name = "m_TextWidthHigh";
            this.m_TextWidthHigh.Size = new System.Drawing.Size(46, 20);
            this.m_TextWidthHigh.TabIndex = 5;
            this.m_TextWidthHigh.Visible = false;
            // 
            // m_TextWidthLow
            // 
            this.m_TextWidthLow.AcceptsTab = true;
            this.m_TextWidthLow.Location = new System.Drawing.Point(187, 21);
            this.m_TextWidthLow.Name = "m_TextWidthLow";
            this.m_TextWidthLow.Size = new System.Drawing.Size(46, 20);
            this.m_TextWidthLow.TabIndex = 4;
            this.m_TextWidthLow.Visible = false;
            // 
            // m_ComboSingleWidth
            // 
            this.m_ComboSingleWidth.FormattingEnabled = true;
            this.m_ComboSingleWidth.Location = new System.Drawing.Point(173, 21);
            this.m_ComboSingleWidth.Name = "m_ComboSingleWidth";
            this.m_ComboSingleWidth.Size = new System.Drawing.Size(60, 21);
            this.m_ComboSingleWidth.TabIndex = 4;
            // 
            // m_LabelOp
            // 
            this.m_LabelOp.AutoSize = true;
            this.m_LabelOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_LabelOp.Location = new System.Drawing.Point(156, 21);
            this.m_LabelOp.Name = "m_LabelOp";
            this.m_LabelOp.Size = new System.Drawing.Size(16, 17);
            this.m_LabelOp.TabIndex = 11;
            this.m_LabelOp.Text = "±";
            // 
            // m_ComboSingleMzExpMode
            // 
            this.m_ComboSingleMzExpMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSingleMzExpMode.FormattingEnabled = true;
            this.m_ComboSingleMzExpMode.Location = new System.Drawing.Point(6, 21);
            this.m_ComboSingleMzExpMode.Name = "m_ComboSingleMzExpMode";
            this.m_ComboSingleMzExpMode.Size = new System.Drawing.Size(133, 21);
            this.m_ComboSingleMzExpMode.TabIndex = 3;
            // 
            // m_LabelCollisionEnergy
            // 
            this.m_LabelCollisionEnergy.AutoSize = true;
            this.m_LabelCollisionEnergy.Location = new System.Drawing.Point(164, 40);
            this.m_LabelCollisionEnergy.Name = "m_LabelCollisionEnergy";
            this.m_LabelCollisionEnergy.Size = new System.Drawing.Size(84, 13);
            this.m_LabelCollisionEnergy.TabIndex = 24;
            this.m_LabelCollisionEnergy.Text = "Collision Energy:";
            // 
            // m_ComboCollisionEnergy
            // 
            this.m_ComboCollisionEnergy.FormattingEnabled = true;
            this.m_ComboCollisionEnergy.Location = new System.Drawing.Point(275, 37);
            this.m_ComboCollisionEnergy.Name = "m_ComboCollisionEnergy";
            this.m_ComboCollisionEnergy.Size = new System.Drawing.Size(77, 21);
            this.m_ComboCollisionEnergy.TabIndex = 2;
            // 
            // MSChromAdvancedControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_GroupSingleMz);
            this.Controls.Add(this.m_ComboCollisionEnergy);
            this.Controls.Add(this.m_LabelIonization);
            this.Controls.Add(this.m_LabelCollisionEnergy);
            this.Controls.Add(this.m_ComboIonization);
            this.Controls.Add(this.m_ComboFragmentor);
            this.Controls.Add(this.m_LabelFragmentor);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "MSChromAdvancedControl";
            this.Size = new System.Drawing.Size(382, 128);
            this.Controls.SetChildIndex(this.m_LabelFragmentor, 0);
            this.Controls.SetChildIndex(this.m_ComboFragmentor, 0);
            this.Controls.SetChildIndex(this.m_ComboIonization, 0);
            this.Controls.SetChildIndex(this.m_LabelCollisionEnergy, 0);
            this.Controls.SetChildIndex(this.m_LabelIonization, 0);
            this.Controls.SetChildIndex(this.m_ComboCollisionEnergy, 0);
            this.Controls.SetChildIndex(this.m_GroupSingleMz, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupSingleMz.ResumeLayout(false);
            this.m_GroupSingleMz.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
