namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public partial class InstrumentCurveControl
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
            this.m_LabelDevice = new System.Windows.Forms.Label();
            this.m_ComboDevice = new System.Windows.Forms.ComboBox();
            this.m_ComboSignal = new System.Windows.Forms.ComboBox();
            this.m_LabelSignal = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LabelDevice
            // 
            this.m_LabelDevice.AutoSize = true;
            this.m_LabelDevice.Location = new System.Drawing.Point(3, 9);
            this.m_LabelDevice.Name = "m_LabelDevice";
            this.m_LabelDevice.Size = new System.Drawing.Size(55, 17);
            this.m_LabelDevice.TabIndex = 0;
            this.m_LabelDevice.Text = "Device:";
            // 
            // m_ComboDevice
            // 
            this.m_ComboDevice.FormattingEnabled = true;
            this.m_ComboDevice.Location = new System.Drawing.Point(58, 6);
            this.m_ComboDevice.Name = "m_ComboDevice";
            this.m_ComboDevice.Size = new System.Drawing.Size(287, 24);
            this.m_ComboDevice.TabIndex = 1;
            // 
            // m_ComboSignal
            // 
            this.m_ComboSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboSignal.FormattingEnabled = true;
            this.m_ComboSignal.Location = new System.Drawing.Point(58, 36);
            this.m_ComboSignal.Name = "m_ComboSignal";
            this.m_ComboSignal.Size = new System.Drawing.Size(287, 24);
            this.m_ComboSignal.TabIndex = 2;
            // 
            // m_LabelSignal
            // 
            this.m_LabelSignal.AutoSize = true;
            this.m_LabelSignal.Location = new System.Drawing.Point(3, 39);
            this.m_LabelSignal.Name = "m_LabelSignal";
            this.m_LabelSignal.Size = new System.Drawing.Size(51, 17);
            this.m_LabelSignal.TabIndex = 3;
            this.m_LabelSignal.Text = "Signal:";
            // 
            // InstrumentCurveControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_LabelSignal);
            this.Controls.Add(this.m_ComboSignal);
            this.Controls.Add(this.m_ComboDevice);
            this.Controls.Add(this.m_LabelDevice);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "InstrumentCurveControl";
            this.Size = new System.Drawing.Size(392, 67);
            this.Controls.SetChildIndex(this.m_LabelDevice, 0);
            this.Controls.SetChildIndex(this.m_ComboDevice, 0);
            this.Controls.SetChildIndex(this.m_ComboSignal, 0);
            this.Controls.SetChildIndex(this.m_LabelSignal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label m_LabelDevice;
        private System.Windows.Forms.ComboBox m_ComboDevice;
        private System.Windows.Forms.ComboBox m_ComboSignal;
        private System.Windows.Forms.Label m_LabelSignal;
    }
}
