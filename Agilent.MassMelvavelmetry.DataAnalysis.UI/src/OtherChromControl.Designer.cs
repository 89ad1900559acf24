namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class OtherChromControl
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
            this.m_LabelDetector = new System.Windows.Forms.Label();
            this.m_ComboDetector = new System.Windows.Forms.ComboBox();
            this.m_LabelType = new System.Windows.Forms.Label();
            this.m_ComboType = new System.Windows.Forms.ComboBox();
            this.m_ListSignals = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_TextRefBW = new System.Windows.Forms.TextBox();
            this.m_TextRefCenter = new System.Windows.Forms.TextBox();
            this.m_TextBW = new System.Windows.Forms.TextBox();
            this.m_TextCenter = new System.Windows.Forms.TextBox();
            this.m_LabelBW = new System.Windows.Forms.Label();
            this.m_LabelCenter = new System.Windows.Forms.Label();
            this.m_CheckBoxReference = new System.Windows.Forms.CheckBox();
            this.m_LabelSignal = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelDetector
            // 
            this.m_LabelDetector.AutoSize = true;
            this.m_LabelDetector.Location = new System.Drawing.Point(6, 8);
            this.m_LabelDetector.Name = "m_LabelDetector";
            this.m_LabelDetector.Size = new System.Drawing.Size(66, 17);
            this.m_LabelDetector.TabIndex = 0;
            this.m_LabelDetector.Text = "Detector:";
            // 
            // m_ComboDetector
            // 
            this.m_ComboDetector.FormattingEnabled = true;
            this.m_ComboDetector.Location = new System.Drawing.Point(69, 5);
            this.m_ComboDetector.Name = "m_ComboDetector";
            this.m_ComboDetector.Size = new System.Drawing.Size(144, 24);
            this.m_ComboDetector.TabIndex = 1;
            // 
            // m_LabelType
            // 
            this.m_LabelType.AutoSize = true;
            this.m_LabelType.Location = new System.Drawing.Point(232, 8);
            this.m_LabelType.Name = "m_LabelType";
            this.m_LabelType.Size = new System.Drawing.Size(44, 17);
            this.m_LabelType.TabIndex = 2;
            this.m_LabelType.Text = "Type:";
            // 
            // m_ComboType
            // 
            this.m_ComboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboType.FormattingEnabled = true;
            this.m_ComboType.Location = new System.Drawing.Point(276, 5);
            this.m_ComboType.Name = "m_ComboType";
            this.m_ComboType.Size = new System.Drawing.Size(78, 24);
            this.m_ComboType.TabIndex = 3;
            // 
            // m_ListSignals
            // 
            this.m_ListSignals.FormattingEnabled = true;
            this.m_ListSignals.ItemHeight = 16;
            this.m_ListSignals.Location = new System.Drawing.Point(3, 34);
            this.m_ListSignals.Name = "m_ListSignals";
            this.m_ListSignals.Size = new System.Drawing.Size(351, 100);
            this.m_ListSignals.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.m_TextRefBW);
            this.panel1.Controls.Add(this.m_TextRefCenter);
            this.panel1.Controls.Add(this.m_TextBW);
            this.panel1.Controls.Add(this.m_TextCenter);
            this.panel1.Controls.Add(this.m_LabelBW);
            this.panel1.Controls.Add(this.m_LabelCenter);
            this.panel1.Controls.Add(this.m_CheckBoxReference);
            this.panel1.Controls.Add(this.m_LabelSignal);
            this.panel1.Location = new System.Drawing.Point(3, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(351, 101);
            this.panel1.TabIndex = 5;
            // 
            // m_TextRefBW
            // 
            this.m_TextRefBW.Location = new System.Drawing.Point(165, 66);
            this.m_TextRefBW.Name = "m_TextRefBW";
            this.m_TextRefBW.Size = new System.Drawing.Size(45, 22);
            this.m_TextRefBW.TabIndex = 7;
            // 
            // m_TextRefCenter
            // 
            this.m_TextRefCenter.Location = new System.Drawing.Point(165, 40);
            this.m_TextRefCenter.Name = "m_TextRefCenter";
            this.m_TextRefCenter.Size = new System.Drawing.Size(45, 22);
            this.m_TextRefCenter.TabIndex = 6;
            // 
            // m_TextBW
            // 
            this.m_TextBW.Location = new System.Drawing.Point(79, 66);
            this.m_TextBW.Name = "m_TextBW";
            this.m_TextBW.Size = new System.Drawing.Size(45, 22);
            this.m_TextBW.TabIndex = 5;
            // 
            // m_TextCenter
            // 
            this.m_TextCenter.Location = new System.Drawing.Point(79, 40);
            this.m_TextCenter.Name = "m_TextCenter";
            this.m_TextCenter.Size = new System.Drawing.Size(45, 22);
            this.m_TextCenter.TabIndex = 4;
            // 
            // m_LabelBW
            // 
            this.m_LabelBW.AutoSize = true;
            this.m_LabelBW.Location = new System.Drawing.Point(3, 69);
            this.m_LabelBW.Name = "m_LabelBW";
            this.m_LabelBW.Size = new System.Drawing.Size(77, 17);
            this.m_LabelBW.TabIndex = 3;
            this.m_LabelBW.Text = "Bandwidth:";
            // 
            // m_LabelCenter
            // 
            this.m_LabelCenter.AutoSize = true;
            this.m_LabelCenter.Location = new System.Drawing.Point(3, 43);
            this.m_LabelCenter.Name = "m_LabelCenter";
            this.m_LabelCenter.Size = new System.Drawing.Size(54, 17);
            this.m_LabelCenter.TabIndex = 2;
            this.m_LabelCenter.Text = "Center:";
            // 
            // m_CheckBoxReference
            // 
            this.m_CheckBoxReference.AutoSize = true;
            this.m_CheckBoxReference.Location = new System.Drawing.Point(165, 14);
            this.m_CheckBoxReference.Name = "m_CheckBoxReference";
            this.m_CheckBoxReference.Size = new System.Drawing.Size(97, 21);
            this.m_CheckBoxReference.TabIndex = 1;
            this.m_CheckBoxReference.Text = "Reference:";
            this.m_CheckBoxReference.UseVisualStyleBackColor = true;
            // 
            // m_LabelSignal
            // 
            this.m_LabelSignal.AutoSize = true;
            this.m_LabelSignal.Location = new System.Drawing.Point(72, 14);
            this.m_LabelSignal.Name = "m_LabelSignal";
            this.m_LabelSignal.Size = new System.Drawing.Size(80, 17);
            this.m_LabelSignal.TabIndex = 0;
            this.m_LabelSignal.Text = "Signal (nm)";
            // 
            // OtherChromControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_ListSignals);
            this.Controls.Add(this.m_ComboType);
            this.Controls.Add(this.m_LabelType);
            this.Controls.Add(this.m_ComboDetector);
            this.Controls.Add(this.m_LabelDetector);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "OtherChromControl";
            this.Size = new System.Drawing.Size(390, 140);
            this.Controls.SetChildIndex(this.m_LabelDetector, 0);
            this.Controls.SetChildIndex(this.m_ComboDetector, 0);
            this.Controls.SetChildIndex(this.m_LabelType, 0);
            this.Controls.SetChildIndex(this.m_ComboType, 0);
            this.Controls.SetChildIndex(this.m_ListSignals, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label m_LabelDetector;
        private System.Windows.Forms.ComboBox m_ComboDetector;
        private System.Windows.Forms.Label m_LabelType;
        private System.Windows.Forms.ComboBox m_ComboType;
        private System.Windows.Forms.ListBox m_ListSignals;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_LabelSignal;
        private System.Windows.Forms.CheckBox m_CheckBoxReference;
        private System.Windows.Forms.Label m_LabelBW;
        private System.Windows.Forms.Label m_LabelCenter;
        private System.Windows.Forms.TextBox m_TextRefBW;
        private System.Windows.Forms.TextBox m_TextRefCenter;
        private System.Windows.Forms.TextBox m_TextBW;
        private System.Windows.Forms.TextBox m_TextCenter;
    }
}
