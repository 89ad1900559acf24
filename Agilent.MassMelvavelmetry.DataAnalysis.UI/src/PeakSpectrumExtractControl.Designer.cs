namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class PeakSpectrumExtractControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_GroupBoxSpectrum = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_PeakApexRadioBtn = new System.Windows.Forms.RadioButton();
            this.m_AverageScanRadioBtn = new System.Windows.Forms.RadioButton();
            this.m_LabelPeakHeightThresh = new System.Windows.Forms.Label();
            this.m_TextHeightThresh = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_TextMzRange = new System.Windows.Forms.TextBox();
            this.m_RdBtn2 = new System.Windows.Forms.RadioButton();
            this.m_RdBtn1 = new System.Windows.Forms.RadioButton();
            this.m_LabelSaturationFilter = new System.Windows.Forms.Label();
            this.m_TextThreshold = new System.Windows.Forms.TextBox();
            this.m_ChkBoxExclude = new System.Windows.Forms.CheckBox();
            this.m_LabelBackground = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_textTimeRange = new System.Windows.Forms.TextBox();
            this.m_labelDesignatedTimeRange = new System.Windows.Forms.Label();
            this.m_ComboBackground = new System.Windows.Forms.ComboBox();
            this.m_labelUVSpectraBackground = new System.Windows.Forms.Label();
            this.m_LabelMsMsBackground = new System.Windows.Forms.Label();
            this.m_ComboMsMsBackground = new System.Windows.Forms.ComboBox();
            this.m_comboBoxUVBackground = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxSpectrum.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxSpectrum
            // 
            this.m_GroupBoxSpectrum.AutoSize = true;
            this.m_GroupBoxSpectrum.Controls.Add(this.panel2);
            this.m_GroupBoxSpectrum.Controls.Add(this.panel1);
            this.m_GroupBoxSpectrum.Controls.Add(this.groupBox1);
            this.m_GroupBoxSpectrum.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_GroupBoxSpectrum.Location = new System.Drawing.Point(4, 4);
            this.m_GroupBoxSpectrum.Name = "m_GroupBoxSpectrum";
            this.m_GroupBoxSpectrum.Size = new System.Drawing.Size(363, 168);
            this.m_GroupBoxSpectrum.TabIndex = 0;
            this.m_GroupBoxSpectrum.TabStop = false;
            this.m_GroupBoxSpectrum.Text = "Spectra to include";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 69);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(357, 0);
            this.panel2.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_PeakApexRadioBtn);
            this.panel1.Controls.Add(this.m_AverageScanRadioBtn);
            this.panel1.Controls.Add(this.m_LabelPeakHeightThresh);
            this.panel1.Controls.Add(this.m_TextHeightThresh);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 53);
            this.panel1.TabIndex = 5;
            // 
            // m_PeakApexRadioBtn
            // 
            this.m_PeakApexRadioBtn.AutoSize = true;
            this.m_PeakApexRadioBtn.Location = new System.Drawing.Point(4, 3);
            this.m_PeakApexRadioBtn.Name = "m_PeakApexRadioBtn";
            this.m_PeakApexRadioBtn.Size = new System.Drawing.Size(100, 17);
            this.m_PeakApexRadioBtn.TabIndex = 0;
            this.m_PeakApexRadioBtn.Text = "At apex of peak";
            // 
            // m_AverageScanRadioBtn
            // 
            this.m_AverageScanRadioBtn.AutoSize = true;
            this.m_AverageScanRadioBtn.Location = new System.Drawing.Point(4, 25);
            this.m_AverageScanRadioBtn.Name = "m_AverageScanRadioBtn";
            this.m_AverageScanRadioBtn.Size = new System.Drawing.Size(105, 17);
            this.m_AverageScanRadioBtn.TabIndex = 1;
            this.m_AverageScanRadioBtn.Text = "Average scans >";
            // 
            // m_LabelPeakHeightThresh
            // 
            this.m_LabelPeakHeightThresh.AutoSize = true;
            this.m_LabelPeakHeightThresh.Location = new System.Drawing.Point(239, 27);
            this.m_LabelPeakHeightThresh.Name = "m_LabelPeakHeightThresh";
            this.m_LabelPeakHeightThresh.Size = new System.Drawing.Size(86, 13);
            this.m_LabelPeakHeightThresh.TabIndex = 3;
            this.m_LabelPeakHeightThresh.Text = "% of peak height";
            // 
            // m_TextHeightThresh
            // 
            this.m_TextHeightThresh.Location = new System.Drawing.Point(144, 24);
            this.m_TextHeightThresh.Name = "m_TextHeightThresh";
            this.m_TextHeightThresh.Size = new System.Drawing.Size(80, 20);
            this.m_TextHeightThresh.TabIndex = 2;
            this.m_TextHeightThresh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_TextMzRange);
            this.groupBox1.Controls.Add(this.m_RdBtn2);
            this.groupBox1.Controls.Add(this.m_RdBtn1);
            this.groupBox1.Controls.Add(this.m_LabelSaturationFilter);
            this.groupBox1.Controls.Add(this.m_TextThreshold);
            this.groupBox1.Controls.Add(this.m_ChkBoxExclude);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(3, 69);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(357, 96);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TOF spectra";
            // 
            // m_TextMzRange
            // 
            this.m_TextMzRange.Location = new System.Drawing.Point(144, 67);
            this.m_TextMzRange.Name = "m_TextMzRange";
            this.m_TextMzRange.Size = new System.Drawing.Size(188, 20);
            this.m_TextMzRange.TabIndex = 5;
            // 
            // m_RdBtn2
            // 
            this.m_RdBtn2.AutoSize = true;
            this.m_RdBtn2.Location = new System.Drawing.Point(15, 68);
            this.m_RdBtn2.Name = "m_RdBtn2";
            this.m_RdBtn2.Size = new System.Drawing.Size(96, 17);
            this.m_RdBtn2.TabIndex = 4;
            this.m_RdBtn2.Text = "In m/z range(s)";
            // 
            // m_RdBtn1
            // 
            this.m_RdBtn1.AutoSize = true;
            this.m_RdBtn1.Location = new System.Drawing.Point(15, 44);
            this.m_RdBtn1.Name = "m_RdBtn1";
            this.m_RdBtn1.Size = new System.Drawing.Size(72, 17);
            this.m_RdBtn1.TabIndex = 3;
            this.m_RdBtn1.Text = "Anywhere";
            // 
            // m_LabelSaturationFilter
            // 
            this.m_LabelSaturationFilter.AutoSize = true;
            this.m_LabelSaturationFilter.Location = new System.Drawing.Point(239, 21);
            this.m_LabelSaturationFilter.Name = "m_LabelSaturationFilter";
            this.m_LabelSaturationFilter.Size = new System.Drawing.Size(76, 13);
            this.m_LabelSaturationFilter.TabIndex = 2;
            this.m_LabelSaturationFilter.Text = "% of saturation";
            // 
            // m_TextThreshold
            // 
            this.m_TextThreshold.Location = new System.Drawing.Point(144, 18);
            this.m_TextThreshold.Name = "m_TextThreshold";
            this.m_TextThreshold.Size = new System.Drawing.Size(80, 20);
            this.m_TextThreshold.TabIndex = 1;
            this.m_TextThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_ChkBoxExclude
            // 
            this.m_ChkBoxExclude.AutoSize = true;
            this.m_ChkBoxExclude.Location = new System.Drawing.Point(7, 20);
            this.m_ChkBoxExclude.Name = "m_ChkBoxExclude";
            this.m_ChkBoxExclude.Size = new System.Drawing.Size(105, 17);
            this.m_ChkBoxExclude.TabIndex = 0;
            this.m_ChkBoxExclude.Text = "Exclude if above";
            // 
            // m_LabelBackground
            // 
            this.m_LabelBackground.AutoSize = true;
            this.m_LabelBackground.Location = new System.Drawing.Point(8, 27);
            this.m_LabelBackground.Name = "m_LabelBackground";
            this.m_LabelBackground.Size = new System.Drawing.Size(23, 13);
            this.m_LabelBackground.TabIndex = 4;
            this.m_LabelBackground.Text = "MS";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(4, 172);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(363, 96);
            this.panel3.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.m_textTimeRange);
            this.groupBox2.Controls.Add(this.m_labelDesignatedTimeRange);
            this.groupBox2.Controls.Add(this.m_ComboBackground);
            this.groupBox2.Controls.Add(this.m_labelUVSpectraBackground);
            this.groupBox2.Controls.Add(this.m_LabelBackground);
            this.groupBox2.Controls.Add(this.m_LabelMsMsBackground);
            this.groupBox2.Controls.Add(this.m_ComboMsMsBackground);
            this.groupBox2.Controls.Add(this.m_comboBoxUVBackground);
            this.groupBox2.Location = new System.Drawing.Point(0, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(363, 85);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Peak spectrum background";
            // 
            // m_textTimeRange
            // 
            this.m_textTimeRange.Location = new System.Drawing.Point(147, 56);
            this.m_textTimeRange.Name = "m_textTimeRange";
            this.m_textTimeRange.Size = new System.Drawing.Size(188, 20);
            this.m_textTimeRange.TabIndex = 11;
            // 
            // m_labelDesignatedTimeRange
            // 
            this.m_labelDesignatedTimeRange.AutoSize = true;
            this.m_labelDesignatedTimeRange.Location = new System.Drawing.Point(8, 59);
            this.m_labelDesignatedTimeRange.Name = "m_labelDesignatedTimeRange";
            this.m_labelDesignatedTimeRange.Size = new System.Drawing.Size(74, 13);
            this.m_labelDesignatedTimeRange.TabIndex = 10;
            this.m_labelDesignatedTimeRange.Text = "Time range(s):";
            // 
            // m_ComboBackground
            // 
            this.m_ComboBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBackground.FormattingEnabled = true;
            this.m_ComboBackground.Location = new System.Drawing.Point(67, 24);
            this.m_ComboBackground.Name = "m_ComboBackground";
            this.m_ComboBackground.Size = new System.Drawing.Size(268, 21);
            this.m_ComboBackground.TabIndex = 9;
            // 
            // m_labelUVSpectraBackground
            // 
            this.m_labelUVSpectraBackground.AutoSize = true;
            this.m_labelUVSpectraBackground.Location = new System.Drawing.Point(8, 27);
            this.m_labelUVSpectraBackground.Name = "m_labelUVSpectraBackground";
            this.m_labelUVSpectraBackground.Size = new System.Drawing.Size(22, 13);
            this.m_labelUVSpectraBackground.TabIndex = 7;
            this.m_labelUVSpectraBackground.Text = "UV";
            // 
            // m_LabelMsMsBackground
            // 
            this.m_LabelMsMsBackground.AutoSize = true;
            this.m_LabelMsMsBackground.Location = new System.Drawing.Point(8, 27);
            this.m_LabelMsMsBackground.Name = "m_LabelMsMsBackground";
            this.m_LabelMsMsBackground.Size = new System.Drawing.Size(44, 13);
            this.m_LabelMsMsBackground.TabIndex = 0;
            this.m_LabelMsMsBackground.Text = "MS/MS";
            // 
            // m_ComboMsMsBackground
            // 
            this.m_ComboMsMsBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboMsMsBackground.FormattingEnabled = true;
            this.m_ComboMsMsBackground.Location = new System.Drawing.Point(67, 24);
            this.m_ComboMsMsBackground.Name = "m_ComboMsMsBackground";
            this.m_ComboMsMsBackground.Size = new System.Drawing.Size(268, 21);
            this.m_ComboMsMsBackground.TabIndex = 6;
            // 
            // m_comboBoxUVBackground
            // 
            this.m_comboBoxUVBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxUVBackground.FormattingEnabled = true;
            this.m_comboBoxUVBackground.Location = new System.Drawing.Point(68, 24);
            this.m_comboBoxUVBackground.Name = "m_comboBoxUVBackground";
            this.m_comboBoxUVBackground.Size = new System.Drawing.Size(267, 21);
            this.m_comboBoxUVBackground.TabIndex = 8;
            // 
            // PeakSpectrumExtractControl
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.m_GroupBoxSpectrum);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "PeakSpectrumExtractControl";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(371, 272);
            this.Controls.SetChildIndex(this.m_GroupBoxSpectrum, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxSpectrum.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox m_GroupBoxSpectrum;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox m_TextMzRange;
        private System.Windows.Forms.RadioButton m_RdBtn2;
        private System.Windows.Forms.RadioButton m_RdBtn1;
        private System.Windows.Forms.Label m_LabelSaturationFilter;
        private System.Windows.Forms.TextBox m_TextThreshold;
        private System.Windows.Forms.CheckBox m_ChkBoxExclude;
        private System.Windows.Forms.Label m_LabelBackground;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton m_PeakApexRadioBtn;
        private System.Windows.Forms.Label m_LabelPeakHeightThresh;
        private System.Windows.Forms.TextBox m_TextHeightThresh;
        private System.Windows.Forms.RadioButton m_AverageScanRadioBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox m_ComboMsMsBackground;
        private System.Windows.Forms.Label m_LabelMsMsBackground;
        private System.Windows.Forms.ComboBox m_comboBoxUVBackground;
        private System.Windows.Forms.Label m_labelUVSpectraBackground;
        private System.Windows.Forms.ComboBox m_ComboBackground;
        private System.Windows.Forms.Label m_labelDesignatedTimeRange;
        private System.Windows.Forms.TextBox m_textTimeRange;
    }
}
