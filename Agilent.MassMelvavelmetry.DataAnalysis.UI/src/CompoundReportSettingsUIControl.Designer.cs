using System.Windows.Forms;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  partial class CompoundReportSettingsUIControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private GroupBox m_GrpBoxCpdTable;
    private GroupBox m_GrpBoxChromatograms;
    private GroupBox m_GrpBoxMSSpectrum;
    private GroupBox m_GrpBoxMSMSSpectrum;
    private CheckBox m_ChkBoxShowMSPkTable;
    private CheckBox m_ChkBoxShowZoomedSpec;
    private CheckBox m_ChkBoxShowPredIsotopeTable;
    private CheckBox m_ChkBoxShowFullMSSpec;
    private CheckBox m_ChkBoxOverlay;
    private Label label4;
    private Label label3;
    private TextBox m_TxtBoxZoomLmtRight;
    private TextBox m_TxtBoxZoomLmtLeft;
    private Label label2;
    private Label label1;
    private CheckBox m_ChkBoxShowMSMSPkTable;
    private CheckBox m_ChkBoxShowFullMSMSSpec;

    private static TraceSwitch ts = new TraceSwitch("CompoundReportSettingsUIControl", "CompoundReportSettingsUIControl debugging");

    private CheckBox m_ChkBoxShowCpdTable;
    private CheckBox m_ChkBoxShowCpdChroms;
    private ComboBox m_ComboSortOrder;
    private ComboBox m_ComboSortBy;
    private Label label5;
    private Label label6;
    private CheckBox m_ChkBoxShowUserChroms;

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
      this.m_GrpBoxCpdTable = new System.Windows.Forms.GroupBox();
      this.m_ComboSortOrder = new System.Windows.Forms.ComboBox();
      this.m_ComboSortBy = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.m_ChkBoxShowCpdTable = new System.Windows.Forms.CheckBox();
      this.m_GrpBoxChromatograms = new System.Windows.Forms.GroupBox();
      this.m_ChkBoxShowUserChroms = new System.Windows.Forms.CheckBox();
      this.m_ChkBoxShowCpdChroms = new System.Windows.Forms.CheckBox();
      this.m_GrpBoxMSSpectrum = new System.Windows.Forms.GroupBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.m_TxtBoxZoomLmtRight = new System.Windows.Forms.TextBox();
      this.m_TxtBoxZoomLmtLeft = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.m_ChkBoxOverlay = new System.Windows.Forms.CheckBox();
      this.m_ChkBoxShowMSPkTable = new System.Windows.Forms.CheckBox();
      this.m_ChkBoxShowZoomedSpec = new System.Windows.Forms.CheckBox();
      this.m_ChkBoxShowPredIsotopeTable = new System.Windows.Forms.CheckBox();
      this.m_ChkBoxShowFullMSSpec = new System.Windows.Forms.CheckBox();
      this.m_GrpBoxMSMSSpectrum = new System.Windows.Forms.GroupBox();
      this.m_ChkBoxShowMSMSPkTable = new System.Windows.Forms.CheckBox();
      this.m_ChkBoxShowFullMSMSSpec = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
      this.m_GrpBoxCpdTable.SuspendLayout();
      this.m_GrpBoxChromatograms.SuspendLayout();
      this.m_GrpBoxMSSpectrum.SuspendLayout();
      this.m_GrpBoxMSMSSpectrum.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_GrpBoxCpdTable
      // 
      this.m_GrpBoxCpdTable.Controls.Add(this.m_ComboSortOrder);
      this.m_GrpBoxCpdTable.Controls.Add(this.m_ComboSortBy);
      this.m_GrpBoxCpdTable.Controls.Add(this.label5);
      this.m_GrpBoxCpdTable.Controls.Add(this.label6);
      this.m_GrpBoxCpdTable.Controls.Add(this.m_ChkBoxShowCpdTable);
      this.m_GrpBoxCpdTable.Location = new System.Drawing.Point(3, 3);
      this.m_GrpBoxCpdTable.Name = "m_GrpBoxCpdTable";
      this.m_GrpBoxCpdTable.Size = new System.Drawing.Size(365, 102);
      this.m_GrpBoxCpdTable.TabIndex = 3;
      this.m_GrpBoxCpdTable.TabStop = false;
      this.m_GrpBoxCpdTable.Text = "Compound table";
      // 
      // m_ComboSortOrder
      // 
      this.m_ComboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_ComboSortOrder.FormattingEnabled = true;
      this.m_ComboSortOrder.Location = new System.Drawing.Point(109, 68);
      this.m_ComboSortOrder.Name = "m_ComboSortOrder";
      this.m_ComboSortOrder.Size = new System.Drawing.Size(207, 21);
      this.m_ComboSortOrder.TabIndex = 5;
      // 
      // m_ComboSortBy
      // 
      this.m_ComboSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_ComboSortBy.FormattingEnabled = true;
      this.m_ComboSortBy.Location = new System.Drawing.Point(109, 40);
      this.m_ComboSortBy.Name = "m_ComboSortBy";
      this.m_ComboSortBy.Size = new System.Drawing.Size(207, 21);
      this.m_ComboSortBy.TabIndex = 4;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(27, 71);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(56, 13);
      this.label5.TabIndex = 14;
      this.label5.Text = "Sort order:";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(27, 43);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(43, 13);
      this.label6.TabIndex = 13;
      this.label6.Text = "Sort by:";
      // 
      // m_ChkBoxShowCpdTable
      // 
      this.m_ChkBoxShowCpdTable.AutoSize = true;
      this.m_ChkBoxShowCpdTable.Location = new System.Drawing.Point(11, 20);
      this.m_ChkBoxShowCpdTable.Name = "m_ChkBoxShowCpdTable";
      this.m_ChkBoxShowCpdTable.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowCpdTable.TabIndex = 3;
      this.m_ChkBoxShowCpdTable.Text = "checkBox1";
      this.m_ChkBoxShowCpdTable.UseVisualStyleBackColor = true;
      // 
      // m_GrpBoxChromatograms
      // 
      this.m_GrpBoxChromatograms.Controls.Add(this.m_ChkBoxShowUserChroms);
      this.m_GrpBoxChromatograms.Controls.Add(this.m_ChkBoxShowCpdChroms);
      this.m_GrpBoxChromatograms.Location = new System.Drawing.Point(3, 111);
      this.m_GrpBoxChromatograms.Name = "m_GrpBoxChromatograms";
      this.m_GrpBoxChromatograms.Size = new System.Drawing.Size(365, 73);
      this.m_GrpBoxChromatograms.TabIndex = 6;
      this.m_GrpBoxChromatograms.TabStop = false;
      this.m_GrpBoxChromatograms.Text = "Chromatograms";
      // 
      // m_ChkBoxShowUserChroms
      // 
      this.m_ChkBoxShowUserChroms.AutoSize = true;
      this.m_ChkBoxShowUserChroms.Location = new System.Drawing.Point(11, 21);
      this.m_ChkBoxShowUserChroms.Name = "m_ChkBoxShowUserChroms";
      this.m_ChkBoxShowUserChroms.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowUserChroms.TabIndex = 6;
      this.m_ChkBoxShowUserChroms.Text = "checkBox1";
      this.m_ChkBoxShowUserChroms.UseVisualStyleBackColor = true;
      // 
      // m_ChkBoxShowCpdChroms
      // 
      this.m_ChkBoxShowCpdChroms.AutoSize = true;
      this.m_ChkBoxShowCpdChroms.Location = new System.Drawing.Point(11, 47);
      this.m_ChkBoxShowCpdChroms.Name = "m_ChkBoxShowCpdChroms";
      this.m_ChkBoxShowCpdChroms.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowCpdChroms.TabIndex = 7;
      this.m_ChkBoxShowCpdChroms.Text = "checkBox1";
      this.m_ChkBoxShowCpdChroms.UseVisualStyleBackColor = true;
      // 
      // m_GrpBoxMSSpectrum
      // 
      this.m_GrpBoxMSSpectrum.Controls.Add(this.label4);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.label3);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_TxtBoxZoomLmtRight);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_TxtBoxZoomLmtLeft);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.label2);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.label1);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_ChkBoxOverlay);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_ChkBoxShowMSPkTable);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_ChkBoxShowZoomedSpec);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_ChkBoxShowPredIsotopeTable);
      this.m_GrpBoxMSSpectrum.Controls.Add(this.m_ChkBoxShowFullMSSpec);
      this.m_GrpBoxMSSpectrum.Location = new System.Drawing.Point(3, 190);
      this.m_GrpBoxMSSpectrum.Name = "m_GrpBoxMSSpectrum";
      this.m_GrpBoxMSSpectrum.Size = new System.Drawing.Size(365, 146);
      this.m_GrpBoxMSSpectrum.TabIndex = 8;
      this.m_GrpBoxMSSpectrum.TabStop = false;
      this.m_GrpBoxMSSpectrum.Text = "MS Spectrum";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(271, 96);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(25, 13);
      this.label4.TabIndex = 12;
      this.label4.Text = "m/z";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(188, 96);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(13, 13);
      this.label3.TabIndex = 11;
      this.label3.Text = "+";
      // 
      // m_TxtBoxZoomLmtRight
      // 
      this.m_TxtBoxZoomLmtRight.Location = new System.Drawing.Point(201, 93);
      this.m_TxtBoxZoomLmtRight.Name = "m_TxtBoxZoomLmtRight";
      this.m_TxtBoxZoomLmtRight.Size = new System.Drawing.Size(48, 20);
      this.m_TxtBoxZoomLmtRight.TabIndex = 13;
      this.m_TxtBoxZoomLmtRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // m_TxtBoxZoomLmtLeft
      // 
      this.m_TxtBoxZoomLmtLeft.Location = new System.Drawing.Point(119, 93);
      this.m_TxtBoxZoomLmtLeft.Name = "m_TxtBoxZoomLmtLeft";
      this.m_TxtBoxZoomLmtLeft.Size = new System.Drawing.Size(48, 20);
      this.m_TxtBoxZoomLmtLeft.TabIndex = 12;
      this.m_TxtBoxZoomLmtLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(107, 96);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(10, 13);
      this.label2.TabIndex = 8;
      this.label2.Text = "-";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(28, 96);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(78, 13);
      this.label1.TabIndex = 7;
      this.label1.Text = "Zoom padding:";
      // 
      // m_ChkBoxOverlay
      // 
      this.m_ChkBoxOverlay.AutoSize = true;
      this.m_ChkBoxOverlay.Location = new System.Drawing.Point(30, 120);
      this.m_ChkBoxOverlay.Name = "m_ChkBoxOverlay";
      this.m_ChkBoxOverlay.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxOverlay.TabIndex = 14;
      this.m_ChkBoxOverlay.Text = "checkBox6";
      this.m_ChkBoxOverlay.UseVisualStyleBackColor = true;
      // 
      // m_ChkBoxShowMSPkTable
      // 
      this.m_ChkBoxShowMSPkTable.AutoSize = true;
      this.m_ChkBoxShowMSPkTable.Location = new System.Drawing.Point(201, 19);
      this.m_ChkBoxShowMSPkTable.Name = "m_ChkBoxShowMSPkTable";
      this.m_ChkBoxShowMSPkTable.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowMSPkTable.TabIndex = 9;
      this.m_ChkBoxShowMSPkTable.Text = "checkBox4";
      this.m_ChkBoxShowMSPkTable.UseVisualStyleBackColor = true;
      // 
      // m_ChkBoxShowZoomedSpec
      // 
      this.m_ChkBoxShowZoomedSpec.AutoSize = true;
      this.m_ChkBoxShowZoomedSpec.Location = new System.Drawing.Point(11, 72);
      this.m_ChkBoxShowZoomedSpec.Name = "m_ChkBoxShowZoomedSpec";
      this.m_ChkBoxShowZoomedSpec.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowZoomedSpec.TabIndex = 11;
      this.m_ChkBoxShowZoomedSpec.Text = "checkBox3";
      this.m_ChkBoxShowZoomedSpec.UseVisualStyleBackColor = true;
      // 
      // m_ChkBoxShowPredIsotopeTable
      // 
      this.m_ChkBoxShowPredIsotopeTable.AutoSize = true;
      this.m_ChkBoxShowPredIsotopeTable.Location = new System.Drawing.Point(11, 47);
      this.m_ChkBoxShowPredIsotopeTable.Name = "m_ChkBoxShowPredIsotopeTable";
      this.m_ChkBoxShowPredIsotopeTable.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowPredIsotopeTable.TabIndex = 10;
      this.m_ChkBoxShowPredIsotopeTable.Text = "checkBox2";
      this.m_ChkBoxShowPredIsotopeTable.UseVisualStyleBackColor = true;
      // 
      // m_ChkBoxShowFullMSSpec
      // 
      this.m_ChkBoxShowFullMSSpec.AutoSize = true;
      this.m_ChkBoxShowFullMSSpec.Location = new System.Drawing.Point(11, 22);
      this.m_ChkBoxShowFullMSSpec.Name = "m_ChkBoxShowFullMSSpec";
      this.m_ChkBoxShowFullMSSpec.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowFullMSSpec.TabIndex = 8;
      this.m_ChkBoxShowFullMSSpec.Text = "checkBox1";
      this.m_ChkBoxShowFullMSSpec.UseVisualStyleBackColor = true;
      // 
      // m_GrpBoxMSMSSpectrum
      // 
      this.m_GrpBoxMSMSSpectrum.Controls.Add(this.m_ChkBoxShowMSMSPkTable);
      this.m_GrpBoxMSMSSpectrum.Controls.Add(this.m_ChkBoxShowFullMSMSSpec);
      this.m_GrpBoxMSMSSpectrum.Location = new System.Drawing.Point(3, 342);
      this.m_GrpBoxMSMSSpectrum.Name = "m_GrpBoxMSMSSpectrum";
      this.m_GrpBoxMSMSSpectrum.Size = new System.Drawing.Size(365, 53);
      this.m_GrpBoxMSMSSpectrum.TabIndex = 15;
      this.m_GrpBoxMSMSSpectrum.TabStop = false;
      this.m_GrpBoxMSMSSpectrum.Text = "MS/MS Spectrum";
      // 
      // m_ChkBoxShowMSMSPkTable
      // 
      this.m_ChkBoxShowMSMSPkTable.AutoSize = true;
      this.m_ChkBoxShowMSMSPkTable.Location = new System.Drawing.Point(201, 22);
      this.m_ChkBoxShowMSMSPkTable.Name = "m_ChkBoxShowMSMSPkTable";
      this.m_ChkBoxShowMSMSPkTable.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowMSMSPkTable.TabIndex = 16;
      this.m_ChkBoxShowMSMSPkTable.Text = "checkBox1";
      this.m_ChkBoxShowMSMSPkTable.UseVisualStyleBackColor = true;
      // 
      // m_ChkBoxShowFullMSMSSpec
      // 
      this.m_ChkBoxShowFullMSMSSpec.AutoSize = true;
      this.m_ChkBoxShowFullMSMSSpec.Location = new System.Drawing.Point(11, 22);
      this.m_ChkBoxShowFullMSMSSpec.Name = "m_ChkBoxShowFullMSMSSpec";
      this.m_ChkBoxShowFullMSMSSpec.Size = new System.Drawing.Size(80, 17);
      this.m_ChkBoxShowFullMSMSSpec.TabIndex = 15;
      this.m_ChkBoxShowFullMSMSSpec.Text = "checkBox1";
      this.m_ChkBoxShowFullMSMSSpec.UseVisualStyleBackColor = true;
      // 
      // CompoundReportSettingsUIControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.m_GrpBoxCpdTable);
      this.Controls.Add(this.m_GrpBoxChromatograms);
      this.Controls.Add(this.m_GrpBoxMSSpectrum);
      this.Controls.Add(this.m_GrpBoxMSMSSpectrum);
      this.Name = "CompoundReportSettingsUIControl";
      this.Size = new System.Drawing.Size(371, 401);
      this.Controls.SetChildIndex(this.m_GrpBoxMSMSSpectrum, 0);
      this.Controls.SetChildIndex(this.m_GrpBoxMSSpectrum, 0);
      this.Controls.SetChildIndex(this.m_GrpBoxChromatograms, 0);
      this.Controls.SetChildIndex(this.m_GrpBoxCpdTable, 0);
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
      this.m_GrpBoxCpdTable.ResumeLayout(false);
      this.m_GrpBoxCpdTable.PerformLayout();
      this.m_GrpBoxChromatograms.ResumeLayout(false);
      this.m_GrpBoxChromatograms.PerformLayout();
      this.m_GrpBoxMSSpectrum.ResumeLayout(false);
      this.m_GrpBoxMSSpectrum.PerformLayout();
      this.m_GrpBoxMSMSSpectrum.ResumeLayout(false);
      this.m_GrpBoxMSMSSpectrum.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
