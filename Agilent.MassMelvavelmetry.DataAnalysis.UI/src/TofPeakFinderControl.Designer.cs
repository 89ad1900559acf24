namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class TofPeakFinderControl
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_PeakLocation = new System.Windows.Forms.GroupBox();
            this.textboxRequiredValley = new System.Windows.Forms.TextBox();
            this.labelRequiredValley = new System.Windows.Forms.Label();
            this.textboxMaxSpikeWidth = new System.Windows.Forms.TextBox();
            this.labelMaxSpikeWidth = new System.Windows.Forms.Label();
            this.groupBoxBaseLineCalc = new System.Windows.Forms.GroupBox();
            this.textBoxMinChunks = new System.Windows.Forms.TextBox();
            this.labelMinChunks = new System.Windows.Forms.Label();
            this.textBoxTolerance = new System.Windows.Forms.TextBox();
            this.labelTolerance = new System.Windows.Forms.Label();
            this.textBoxFractiontoUse = new System.Windows.Forms.TextBox();
            this.labelFractiontoUse = new System.Windows.Forms.Label();
            this.textBoxFractiontoSkip = new System.Windows.Forms.TextBox();
            this.labelFractiontoSkip = new System.Windows.Forms.Label();
            this.textBoxChunkSize = new System.Windows.Forms.TextBox();
            this.labelChunkSize = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox_PeakLocation.SuspendLayout();
            this.groupBoxBaseLineCalc.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_PeakLocation
            // 
            this.groupBox_PeakLocation.Controls.Add(this.textboxRequiredValley);
            this.groupBox_PeakLocation.Controls.Add(this.labelRequiredValley);
            this.groupBox_PeakLocation.Controls.Add(this.textboxMaxSpikeWidth);
            this.groupBox_PeakLocation.Controls.Add(this.labelMaxSpikeWidth);
            this.groupBox_PeakLocation.Location = new System.Drawing.Point(3, 3);
            this.groupBox_PeakLocation.Name = "groupBox_PeakLocation";
            this.groupBox_PeakLocation.Size = new System.Drawing.Size(264, 77);
            this.groupBox_PeakLocation.TabIndex = 0;
            this.groupBox_PeakLocation.TabStop = false;
            this.groupBox_PeakLocation.Text = "Peak location";
            // 
            // textboxRequiredValley
            // 
            this.textboxRequiredValley.Location = new System.Drawing.Point(146, 46);
            this.textboxRequiredValley.Name = "textboxRequiredValley";
            this.textboxRequiredValley.Size = new System.Drawing.Size(93, 20);
            this.textboxRequiredValley.TabIndex = 3;
            this.textboxRequiredValley.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelRequiredValley
            // 
            this.labelRequiredValley.AutoSize = true;
            this.labelRequiredValley.Location = new System.Drawing.Point(8, 49);
            this.labelRequiredValley.Name = "labelRequiredValley";
            this.labelRequiredValley.Size = new System.Drawing.Size(83, 13);
            this.labelRequiredValley.TabIndex = 2;
            this.labelRequiredValley.Text = "Required valley:";
            // 
            // textboxMaxSpikeWidth
            // 
            this.textboxMaxSpikeWidth.Location = new System.Drawing.Point(146, 20);
            this.textboxMaxSpikeWidth.Name = "textboxMaxSpikeWidth";
            this.textboxMaxSpikeWidth.Size = new System.Drawing.Size(93, 20);
            this.textboxMaxSpikeWidth.TabIndex = 1;
            this.textboxMaxSpikeWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelMaxSpikeWidth
            // 
            this.labelMaxSpikeWidth.AutoSize = true;
            this.labelMaxSpikeWidth.Location = new System.Drawing.Point(8, 23);
            this.labelMaxSpikeWidth.Name = "labelMaxSpikeWidth";
            this.labelMaxSpikeWidth.Size = new System.Drawing.Size(110, 13);
            this.labelMaxSpikeWidth.TabIndex = 0;
            this.labelMaxSpikeWidth.Text = "Maximum spike width:";
            // 
            // groupBoxBaseLineCalc
            // 
            this.groupBoxBaseLineCalc.Controls.Add(this.textBoxMinChunks);
            this.groupBoxBaseLineCalc.Controls.Add(this.labelMinChunks);
            this.groupBoxBaseLineCalc.Controls.Add(this.textBoxTolerance);
            this.groupBoxBaseLineCalc.Controls.Add(this.labelTolerance);
            this.groupBoxBaseLineCalc.Controls.Add(this.textBoxFractiontoUse);
            this.groupBoxBaseLineCalc.Controls.Add(this.labelFractiontoUse);
            this.groupBoxBaseLineCalc.Controls.Add(this.textBoxFractiontoSkip);
            this.groupBoxBaseLineCalc.Controls.Add(this.labelFractiontoSkip);
            this.groupBoxBaseLineCalc.Controls.Add(this.textBoxChunkSize);
            this.groupBoxBaseLineCalc.Controls.Add(this.labelChunkSize);
            this.groupBoxBaseLineCalc.Location = new System.Drawing.Point(4, 98);
            this.groupBoxBaseLineCalc.Name = "groupBoxBaseLineCalc";
            this.groupBoxBaseLineCalc.Size = new System.Drawing.Size(361, 178);
            this.groupBoxBaseLineCalc.TabIndex = 1;
            this.groupBoxBaseLineCalc.TabStop = false;
            this.groupBoxBaseLineCalc.Text = "Baseline calculation";
            this.groupBoxBaseLineCalc.Visible = false;
            // 
            // textBoxMinChunks
            // 
            this.textBoxMinChunks.Location = new System.Drawing.Point(158, 144);
            this.textBoxMinChunks.Name = "textBoxMinChunks";
            this.textBoxMinChunks.Size = new System.Drawing.Size(120, 20);
            this.textBoxMinChunks.TabIndex = 9;
            this.textBoxMinChunks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelMinChunks
            // 
            this.labelMinChunks.AutoSize = true;
            this.labelMinChunks.Location = new System.Drawing.Point(20, 147);
            this.labelMinChunks.Name = "labelMinChunks";
            this.labelMinChunks.Size = new System.Drawing.Size(89, 13);
            this.labelMinChunks.TabIndex = 8;
            this.labelMinChunks.Text = "Minimum chunks:";
            // 
            // textBoxTolerance
            // 
            this.textBoxTolerance.Location = new System.Drawing.Point(158, 114);
            this.textBoxTolerance.Name = "textBoxTolerance";
            this.textBoxTolerance.Size = new System.Drawing.Size(120, 20);
            this.textBoxTolerance.TabIndex = 7;
            this.textBoxTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelTolerance
            // 
            this.labelTolerance.AutoSize = true;
            this.labelTolerance.Location = new System.Drawing.Point(20, 117);
            this.labelTolerance.Name = "labelTolerance";
            this.labelTolerance.Size = new System.Drawing.Size(58, 13);
            this.labelTolerance.TabIndex = 6;
            this.labelTolerance.Text = "Tolerance:";
            // 
            // textBoxFractiontoUse
            // 
            this.textBoxFractiontoUse.Location = new System.Drawing.Point(158, 85);
            this.textBoxFractiontoUse.Name = "textBoxFractiontoUse";
            this.textBoxFractiontoUse.Size = new System.Drawing.Size(120, 20);
            this.textBoxFractiontoUse.TabIndex = 5;
            this.textBoxFractiontoUse.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFractiontoUse
            // 
            this.labelFractiontoUse.AutoSize = true;
            this.labelFractiontoUse.Location = new System.Drawing.Point(20, 88);
            this.labelFractiontoUse.Name = "labelFractiontoUse";
            this.labelFractiontoUse.Size = new System.Drawing.Size(80, 13);
            this.labelFractiontoUse.TabIndex = 4;
            this.labelFractiontoUse.Text = "Fraction to use:";
            // 
            // textBoxFractiontoSkip
            // 
            this.textBoxFractiontoSkip.Location = new System.Drawing.Point(158, 56);
            this.textBoxFractiontoSkip.Name = "textBoxFractiontoSkip";
            this.textBoxFractiontoSkip.Size = new System.Drawing.Size(120, 20);
            this.textBoxFractiontoSkip.TabIndex = 3;
            this.textBoxFractiontoSkip.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFractiontoSkip
            // 
            this.labelFractiontoSkip.AutoSize = true;
            this.labelFractiontoSkip.Location = new System.Drawing.Point(20, 59);
            this.labelFractiontoSkip.Name = "labelFractiontoSkip";
            this.labelFractiontoSkip.Size = new System.Drawing.Size(82, 13);
            this.labelFractiontoSkip.TabIndex = 2;
            this.labelFractiontoSkip.Text = "Fraction to skip:";
            // 
            // textBoxChunkSize
            // 
            this.textBoxChunkSize.Location = new System.Drawing.Point(158, 27);
            this.textBoxChunkSize.Name = "textBoxChunkSize";
            this.textBoxChunkSize.Size = new System.Drawing.Size(120, 20);
            this.textBoxChunkSize.TabIndex = 1;
            this.textBoxChunkSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelChunkSize
            // 
            this.labelChunkSize.AutoSize = true;
            this.labelChunkSize.Location = new System.Drawing.Point(20, 30);
            this.labelChunkSize.Name = "labelChunkSize";
            this.labelChunkSize.Size = new System.Drawing.Size(64, 13);
            this.labelChunkSize.TabIndex = 0;
            this.labelChunkSize.Text = "Chunk Size:";
            // 
            // TofPeakFinderControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBoxBaseLineCalc);
            this.Controls.Add(this.groupBox_PeakLocation);
            this.Name = "TofPeakFinderControl";
            this.Size = new System.Drawing.Size(270, 83);
            this.Controls.SetChildIndex(this.groupBox_PeakLocation, 0);
            this.Controls.SetChildIndex(this.groupBoxBaseLineCalc, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox_PeakLocation.ResumeLayout(false);
            this.groupBox_PeakLocation.PerformLayout();
            this.groupBoxBaseLineCalc.ResumeLayout(false);
            this.groupBoxBaseLineCalc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_PeakLocation;
        private System.Windows.Forms.Label labelMaxSpikeWidth;
        private System.Windows.Forms.TextBox textboxRequiredValley;
        private System.Windows.Forms.Label labelRequiredValley;
        private System.Windows.Forms.TextBox textboxMaxSpikeWidth;
        private System.Windows.Forms.GroupBox groupBoxBaseLineCalc;
        private System.Windows.Forms.TextBox textBoxMinChunks;
        private System.Windows.Forms.Label labelMinChunks;
        private System.Windows.Forms.TextBox textBoxTolerance;
        private System.Windows.Forms.Label labelTolerance;
        private System.Windows.Forms.TextBox textBoxFractiontoUse;
        private System.Windows.Forms.Label labelFractiontoUse;
        private System.Windows.Forms.TextBox textBoxFractiontoSkip;
        private System.Windows.Forms.Label labelFractiontoSkip;
        private System.Windows.Forms.TextBox textBoxChunkSize;
        private System.Windows.Forms.Label labelChunkSize;
    }
}
