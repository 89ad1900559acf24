namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class RTEIntegratorUIControl2
    {
        private System.Windows.Forms.GroupBox m_GroupBoxDetector;
        private System.Windows.Forms.GroupBox m_GroupBoxBaselineAllocation;
        private System.Windows.Forms.Label m_LabelDetectionFiltering;
        private System.Windows.Forms.Label m_LabelDataPointSampling;
        private System.Windows.Forms.CheckBox m_CheckBoxSmoothing;
        private System.Windows.Forms.Label m_LabelStopThreshold;
        private System.Windows.Forms.Label m_LabelStartThreshold;
        private System.Windows.Forms.TextBox m_TextBoxDataPoint;
        private System.Windows.Forms.ComboBox m_ComboDetectionFiltering;
        private System.Windows.Forms.TextBox m_TextBoxStopThreshold;
        private System.Windows.Forms.TextBox m_TextBoxStartThreshold;
        private System.Windows.Forms.ComboBox m_ComboPeakLocation;
        private System.Windows.Forms.Label m_LabelPeakLocation;
        private System.Windows.Forms.Label m_LabelBaseline;
        private System.Windows.Forms.Label m_LabelBaselineReset;
        private System.Windows.Forms.TextBox m_TextBoxBaselineValley;
        private System.Windows.Forms.TextBox m_TextBoxBaselineReset;
        private System.Windows.Forms.Label m_LabelPercent;
        private System.Windows.Forms.ComboBox m_ComboBaselinePreference;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton m_MSRadioBtn;
        private System.Windows.Forms.RadioButton m_RTERadioBtn;

        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_GroupBoxDetector = new System.Windows.Forms.GroupBox();
            this.m_ComboPeakLocation = new System.Windows.Forms.ComboBox();
            this.m_LabelPeakLocation = new System.Windows.Forms.Label();
            this.m_TextBoxStopThreshold = new System.Windows.Forms.TextBox();
            this.m_TextBoxStartThreshold = new System.Windows.Forms.TextBox();
            this.m_ComboDetectionFiltering = new System.Windows.Forms.ComboBox();
            this.m_TextBoxDataPoint = new System.Windows.Forms.TextBox();
            this.m_CheckBoxSmoothing = new System.Windows.Forms.CheckBox();
            this.m_LabelStopThreshold = new System.Windows.Forms.Label();
            this.m_LabelStartThreshold = new System.Windows.Forms.Label();
            this.m_LabelDetectionFiltering = new System.Windows.Forms.Label();
            this.m_LabelDataPointSampling = new System.Windows.Forms.Label();
            this.m_GroupBoxBaselineAllocation = new System.Windows.Forms.GroupBox();
            this.m_ComboBaselinePreference = new System.Windows.Forms.ComboBox();
            this.m_LabelPercent = new System.Windows.Forms.Label();
            this.m_TextBoxBaselineValley = new System.Windows.Forms.TextBox();
            this.m_TextBoxBaselineReset = new System.Windows.Forms.TextBox();
            this.m_LabelBaseline = new System.Windows.Forms.Label();
            this.m_LabelBaselineReset = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_RTERadioBtn = new System.Windows.Forms.RadioButton();
            this.m_MSRadioBtn = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GroupBoxDetector.SuspendLayout();
            this.m_GroupBoxBaselineAllocation.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_GroupBoxDetector
            // 
            this.m_GroupBoxDetector.Controls.Add(this.m_ComboPeakLocation);
            this.m_GroupBoxDetector.Controls.Add(this.m_LabelPeakLocation);
            this.m_GroupBoxDetector.Controls.Add(this.m_TextBoxStopThreshold);
            this.m_GroupBoxDetector.Controls.Add(this.m_TextBoxStartThreshold);
            this.m_GroupBoxDetector.Controls.Add(this.m_ComboDetectionFiltering);
            this.m_GroupBoxDetector.Controls.Add(this.m_TextBoxDataPoint);
            this.m_GroupBoxDetector.Controls.Add(this.m_CheckBoxSmoothing);
            this.m_GroupBoxDetector.Controls.Add(this.m_LabelStopThreshold);
            this.m_GroupBoxDetector.Controls.Add(this.m_LabelStartThreshold);
            this.m_GroupBoxDetector.Controls.Add(this.m_LabelDetectionFiltering);
            this.m_GroupBoxDetector.Controls.Add(this.m_LabelDataPointSampling);
            this.m_GroupBoxDetector.Location = new System.Drawing.Point(3, 60);
            this.m_GroupBoxDetector.Name = "m_GroupBoxDetector";
            this.m_GroupBoxDetector.Size = new System.Drawing.Size(389, 95);
            this.m_GroupBoxDetector.TabIndex = 1;
            this.m_GroupBoxDetector.TabStop = false;
            this.m_GroupBoxDetector.Text = "Detector";
            // 
            // m_ComboPeakLocation
            // 
            this.m_ComboPeakLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboPeakLocation.FormattingEnabled = true;
            this.m_ComboPeakLocation.Items.AddRange(new object[] {
            "Top",
            "Centriod"});
            this.m_ComboPeakLocation.Location = new System.Drawing.Point(289, 63);
            this.m_ComboPeakLocation.Name = "m_ComboPeakLocation";
            this.m_ComboPeakLocation.Size = new System.Drawing.Size(80, 21);
            this.m_ComboPeakLocation.TabIndex = 7;
            // 
            // m_LabelPeakLocation
            // 
            this.m_LabelPeakLocation.AutoSize = true;
            this.m_LabelPeakLocation.Location = new System.Drawing.Point(194, 66);
            this.m_LabelPeakLocation.Name = "m_LabelPeakLocation";
            this.m_LabelPeakLocation.Size = new System.Drawing.Size(75, 13);
            this.m_LabelPeakLocation.TabIndex = 6;
            this.m_LabelPeakLocation.Text = "Peak location:";
            // 
            // m_TextBoxStopThreshold
            // 
            this.m_TextBoxStopThreshold.Location = new System.Drawing.Point(289, 37);
            this.m_TextBoxStopThreshold.Name = "m_TextBoxStopThreshold";
            this.m_TextBoxStopThreshold.Size = new System.Drawing.Size(80, 20);
            this.m_TextBoxStopThreshold.TabIndex = 6;
            this.m_TextBoxStopThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_TextBoxStartThreshold
            // 
            this.m_TextBoxStartThreshold.Location = new System.Drawing.Point(289, 12);
            this.m_TextBoxStartThreshold.Name = "m_TextBoxStartThreshold";
            this.m_TextBoxStartThreshold.Size = new System.Drawing.Size(80, 20);
            this.m_TextBoxStartThreshold.TabIndex = 5;
            this.m_TextBoxStartThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_ComboDetectionFiltering
            // 
            this.m_ComboDetectionFiltering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboDetectionFiltering.FormattingEnabled = true;
            this.m_ComboDetectionFiltering.Items.AddRange(new object[] {
            "5 point",
            "7 point",
            "9 point"});
            this.m_ComboDetectionFiltering.Location = new System.Drawing.Point(106, 63);
            this.m_ComboDetectionFiltering.Name = "m_ComboDetectionFiltering";
            this.m_ComboDetectionFiltering.Size = new System.Drawing.Size(69, 21);
            this.m_ComboDetectionFiltering.TabIndex = 4;
            // 
            // m_TextBoxDataPoint
            // 
            this.m_TextBoxDataPoint.Location = new System.Drawing.Point(106, 12);
            this.m_TextBoxDataPoint.Name = "m_TextBoxDataPoint";
            this.m_TextBoxDataPoint.Size = new System.Drawing.Size(69, 20);
            this.m_TextBoxDataPoint.TabIndex = 2;
            this.m_TextBoxDataPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_CheckBoxSmoothing
            // 
            this.m_CheckBoxSmoothing.AutoSize = true;
            this.m_CheckBoxSmoothing.Location = new System.Drawing.Point(14, 39);
            this.m_CheckBoxSmoothing.Name = "m_CheckBoxSmoothing";
            this.m_CheckBoxSmoothing.Size = new System.Drawing.Size(76, 17);
            this.m_CheckBoxSmoothing.TabIndex = 3;
            this.m_CheckBoxSmoothing.Text = "Smoothing";
            // 
            // m_LabelStopThreshold
            // 
            this.m_LabelStopThreshold.AutoSize = true;
            this.m_LabelStopThreshold.Location = new System.Drawing.Point(194, 40);
            this.m_LabelStopThreshold.Name = "m_LabelStopThreshold";
            this.m_LabelStopThreshold.Size = new System.Drawing.Size(78, 13);
            this.m_LabelStopThreshold.TabIndex = 6;
            this.m_LabelStopThreshold.Text = "Stop threshold:";
            // 
            // m_LabelStartThreshold
            // 
            this.m_LabelStartThreshold.AutoSize = true;
            this.m_LabelStartThreshold.Location = new System.Drawing.Point(194, 15);
            this.m_LabelStartThreshold.Name = "m_LabelStartThreshold";
            this.m_LabelStartThreshold.Size = new System.Drawing.Size(78, 13);
            this.m_LabelStartThreshold.TabIndex = 5;
            this.m_LabelStartThreshold.Text = "Start threshold:";
            // 
            // m_LabelDetectionFiltering
            // 
            this.m_LabelDetectionFiltering.AutoSize = true;
            this.m_LabelDetectionFiltering.Location = new System.Drawing.Point(6, 66);
            this.m_LabelDetectionFiltering.Name = "m_LabelDetectionFiltering";
            this.m_LabelDetectionFiltering.Size = new System.Drawing.Size(46, 13);
            this.m_LabelDetectionFiltering.TabIndex = 1;
            this.m_LabelDetectionFiltering.Text = "Filtering:";
            // 
            // m_LabelDataPointSampling
            // 
            this.m_LabelDataPointSampling.AutoSize = true;
            this.m_LabelDataPointSampling.Location = new System.Drawing.Point(6, 15);
            this.m_LabelDataPointSampling.Name = "m_LabelDataPointSampling";
            this.m_LabelDataPointSampling.Size = new System.Drawing.Size(78, 13);
            this.m_LabelDataPointSampling.TabIndex = 0;
            this.m_LabelDataPointSampling.Text = "Point sampling:";
            // 
            // m_GroupBoxBaselineAllocation
            // 
            this.m_GroupBoxBaselineAllocation.Controls.Add(this.m_ComboBaselinePreference);
            this.m_GroupBoxBaselineAllocation.Controls.Add(this.m_LabelPercent);
            this.m_GroupBoxBaselineAllocation.Controls.Add(this.m_TextBoxBaselineValley);
            this.m_GroupBoxBaselineAllocation.Controls.Add(this.m_TextBoxBaselineReset);
            this.m_GroupBoxBaselineAllocation.Controls.Add(this.m_LabelBaseline);
            this.m_GroupBoxBaselineAllocation.Controls.Add(this.m_LabelBaselineReset);
            this.m_GroupBoxBaselineAllocation.Location = new System.Drawing.Point(3, 161);
            this.m_GroupBoxBaselineAllocation.Name = "m_GroupBoxBaselineAllocation";
            this.m_GroupBoxBaselineAllocation.Size = new System.Drawing.Size(389, 79);
            this.m_GroupBoxBaselineAllocation.TabIndex = 2;
            this.m_GroupBoxBaselineAllocation.TabStop = false;
            this.m_GroupBoxBaselineAllocation.Text = "Baseline allocation";
            // 
            // m_ComboBaselinePreference
            // 
            this.m_ComboBaselinePreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboBaselinePreference.FormattingEnabled = true;
            this.m_ComboBaselinePreference.Items.AddRange(new object[] {
            "Baseline",
            "Tangent"});
            this.m_ComboBaselinePreference.Location = new System.Drawing.Point(201, 47);
            this.m_ComboBaselinePreference.Name = "m_ComboBaselinePreference";
            this.m_ComboBaselinePreference.Size = new System.Drawing.Size(168, 21);
            this.m_ComboBaselinePreference.TabIndex = 10;
            // 
            // m_LabelPercent
            // 
            this.m_LabelPercent.AutoSize = true;
            this.m_LabelPercent.Location = new System.Drawing.Point(185, 50);
            this.m_LabelPercent.Name = "m_LabelPercent";
            this.m_LabelPercent.Size = new System.Drawing.Size(15, 13);
            this.m_LabelPercent.TabIndex = 5;
            this.m_LabelPercent.Text = "%";
            // 
            // m_TextBoxBaselineValley
            // 
            this.m_TextBoxBaselineValley.Location = new System.Drawing.Point(106, 47);
            this.m_TextBoxBaselineValley.Name = "m_TextBoxBaselineValley";
            this.m_TextBoxBaselineValley.Size = new System.Drawing.Size(69, 20);
            this.m_TextBoxBaselineValley.TabIndex = 9;
            this.m_TextBoxBaselineValley.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_TextBoxBaselineReset
            // 
            this.m_TextBoxBaselineReset.Location = new System.Drawing.Point(106, 19);
            this.m_TextBoxBaselineReset.Name = "m_TextBoxBaselineReset";
            this.m_TextBoxBaselineReset.Size = new System.Drawing.Size(69, 20);
            this.m_TextBoxBaselineReset.TabIndex = 8;
            this.m_TextBoxBaselineReset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelBaseline
            // 
            this.m_LabelBaseline.AutoSize = true;
            this.m_LabelBaseline.Location = new System.Drawing.Point(3, 50);
            this.m_LabelBaseline.Name = "m_LabelBaseline";
            this.m_LabelBaseline.Size = new System.Drawing.Size(81, 13);
            this.m_LabelBaseline.TabIndex = 1;
            this.m_LabelBaseline.Text = "If either edge < ";
            // 
            // m_LabelBaselineReset
            // 
            this.m_LabelBaselineReset.AutoSize = true;
            this.m_LabelBaselineReset.Location = new System.Drawing.Point(3, 22);
            this.m_LabelBaselineReset.Name = "m_LabelBaselineReset";
            this.m_LabelBaselineReset.Size = new System.Drawing.Size(82, 13);
            this.m_LabelBaselineReset.TabIndex = 0;
            this.m_LabelBaselineReset.Text = "Baseline reset >";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_RTERadioBtn);
            this.groupBox1.Controls.Add(this.m_MSRadioBtn);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(389, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Integrator selection";
            // 
            // m_RTERadioBtn
            // 
            this.m_RTERadioBtn.AutoSize = true;
            this.m_RTERadioBtn.Location = new System.Drawing.Point(213, 21);
            this.m_RTERadioBtn.Name = "m_RTERadioBtn";
            this.m_RTERadioBtn.Size = new System.Drawing.Size(110, 17);
            this.m_RTERadioBtn.TabIndex = 1;
            this.m_RTERadioBtn.Text = "General Integrator";
            // 
            // m_MSRadioBtn
            // 
            this.m_MSRadioBtn.AutoSize = true;
            this.m_MSRadioBtn.Location = new System.Drawing.Point(44, 21);
            this.m_MSRadioBtn.Name = "m_MSRadioBtn";
            this.m_MSRadioBtn.Size = new System.Drawing.Size(110, 17);
            this.m_MSRadioBtn.TabIndex = 0;
            this.m_MSRadioBtn.Text = "MS/MS Integrator";
            // 
            // RTEIntegratorUIControl2
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_GroupBoxBaselineAllocation);
            this.Controls.Add(this.m_GroupBoxDetector);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "RTEIntegratorUIControl2";
            this.Size = new System.Drawing.Size(397, 247);
            this.Controls.SetChildIndex(this.m_GroupBoxDetector, 0);
            this.Controls.SetChildIndex(this.m_GroupBoxBaselineAllocation, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GroupBoxDetector.ResumeLayout(false);
            this.m_GroupBoxDetector.PerformLayout();
            this.m_GroupBoxBaselineAllocation.ResumeLayout(false);
            this.m_GroupBoxBaselineAllocation.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
