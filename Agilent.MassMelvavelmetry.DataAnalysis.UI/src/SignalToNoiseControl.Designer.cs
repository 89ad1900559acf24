namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	partial class SignalToNoiseControl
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
			this.m_GroupBoxSigMsmt = new System.Windows.Forms.GroupBox();
			this.m_ComboSignalType = new System.Windows.Forms.ComboBox();
			this.m_LabelSigDef = new System.Windows.Forms.Label();
			this.m_GroupBoxNoiseMsmt = new System.Windows.Forms.GroupBox();
			this.m_LabelUnit = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_TextNoiseRegions = new System.Windows.Forms.TextBox();
			this.m_LabelNoiseReg = new System.Windows.Forms.Label();
			this.m_TextMult = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.m_ComboNoiseType = new System.Windows.Forms.ComboBox();
			this.m_LabelNoiseDef = new System.Windows.Forms.Label();
			this.m_CheckBoxRunOnInt = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.m_GroupBoxSigMsmt.SuspendLayout();
			this.m_GroupBoxNoiseMsmt.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_GroupBoxSigMsmt
			// 
			this.m_GroupBoxSigMsmt.Controls.Add(this.m_ComboSignalType);
			this.m_GroupBoxSigMsmt.Controls.Add(this.m_LabelSigDef);
			this.m_GroupBoxSigMsmt.Location = new System.Drawing.Point(5, 1);
			this.m_GroupBoxSigMsmt.Name = "m_GroupBoxSigMsmt";
			this.m_GroupBoxSigMsmt.Size = new System.Drawing.Size(400, 56);
			this.m_GroupBoxSigMsmt.TabIndex = 0;
			this.m_GroupBoxSigMsmt.TabStop = false;
			this.m_GroupBoxSigMsmt.Text = "Signal measurement";
			// 
			// m_ComboSignalType
			// 
			this.m_ComboSignalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboSignalType.FormattingEnabled = true;
			this.m_ComboSignalType.Location = new System.Drawing.Point(109, 21);
			this.m_ComboSignalType.Name = "m_ComboSignalType";
			this.m_ComboSignalType.Size = new System.Drawing.Size(139, 24);
			this.m_ComboSignalType.TabIndex = 1;
			// 
			// m_LabelSigDef
			// 
			this.m_LabelSigDef.AutoSize = true;
			this.m_LabelSigDef.Location = new System.Drawing.Point(6, 24);
			this.m_LabelSigDef.Name = "m_LabelSigDef";
			this.m_LabelSigDef.Size = new System.Drawing.Size(112, 17);
			this.m_LabelSigDef.TabIndex = 0;
			this.m_LabelSigDef.Text = "Signal definition:";
			// 
			// m_GroupBoxNoiseMsmt
			// 
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.m_LabelUnit);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.label2);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.m_TextNoiseRegions);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.m_LabelNoiseReg);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.m_TextMult);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.label1);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.m_ComboNoiseType);
			this.m_GroupBoxNoiseMsmt.Controls.Add(this.m_LabelNoiseDef);
			this.m_GroupBoxNoiseMsmt.Location = new System.Drawing.Point(5, 61);
			this.m_GroupBoxNoiseMsmt.Name = "m_GroupBoxNoiseMsmt";
			this.m_GroupBoxNoiseMsmt.Size = new System.Drawing.Size(400, 109);
			this.m_GroupBoxNoiseMsmt.TabIndex = 1;
			this.m_GroupBoxNoiseMsmt.TabStop = false;
			this.m_GroupBoxNoiseMsmt.Text = "Noise measurement";
			// 
			// m_LabelUnit
			// 
			this.m_LabelUnit.AutoSize = true;
			this.m_LabelUnit.Location = new System.Drawing.Point(319, 49);
			this.m_LabelUnit.Name = "m_LabelUnit";
			this.m_LabelUnit.Size = new System.Drawing.Size(30, 17);
			this.m_LabelUnit.TabIndex = 7;
			this.m_LabelUnit.Text = "min";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(111, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(253, 31);
			this.label2.TabIndex = 6;
			this.label2.Text = "Enter time ranges separated by commas. For example 1-2, 4-5";
			// 
			// m_TextNoiseRegions
			// 
			this.m_TextNoiseRegions.Location = new System.Drawing.Point(109, 46);
			this.m_TextNoiseRegions.Name = "m_TextNoiseRegions";
			this.m_TextNoiseRegions.Size = new System.Drawing.Size(192, 22);
			this.m_TextNoiseRegions.TabIndex = 5;
			// 
			// m_LabelNoiseReg
			// 
			this.m_LabelNoiseReg.AutoSize = true;
			this.m_LabelNoiseReg.Location = new System.Drawing.Point(6, 49);
			this.m_LabelNoiseReg.Name = "m_LabelNoiseReg";
			this.m_LabelNoiseReg.Size = new System.Drawing.Size(99, 17);
			this.m_LabelNoiseReg.TabIndex = 4;
			this.m_LabelNoiseReg.Text = "Noise regions:";
			// 
			// m_TextMult
			// 
			this.m_TextMult.Location = new System.Drawing.Point(312, 16);
			this.m_TextMult.Name = "m_TextMult";
			this.m_TextMult.Size = new System.Drawing.Size(55, 22);
			this.m_TextMult.TabIndex = 3;
			this.m_TextMult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(296, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 17);
			this.label1.TabIndex = 2;
			this.label1.Text = "X";
			// 
			// m_ComboNoiseType
			// 
			this.m_ComboNoiseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ComboNoiseType.FormattingEnabled = true;
			this.m_ComboNoiseType.Location = new System.Drawing.Point(109, 16);
			this.m_ComboNoiseType.Name = "m_ComboNoiseType";
			this.m_ComboNoiseType.Size = new System.Drawing.Size(171, 24);
			this.m_ComboNoiseType.TabIndex = 1;
			// 
			// m_LabelNoiseDef
			// 
			this.m_LabelNoiseDef.AutoSize = true;
			this.m_LabelNoiseDef.Location = new System.Drawing.Point(6, 19);
			this.m_LabelNoiseDef.Name = "m_LabelNoiseDef";
			this.m_LabelNoiseDef.Size = new System.Drawing.Size(109, 17);
			this.m_LabelNoiseDef.TabIndex = 0;
			this.m_LabelNoiseDef.Text = "Noise definition:";
			// 
			// m_CheckBoxRunOnInt
			// 
			this.m_CheckBoxRunOnInt.AutoSize = true;
			this.m_CheckBoxRunOnInt.Location = new System.Drawing.Point(5, 176);
			this.m_CheckBoxRunOnInt.Name = "m_CheckBoxRunOnInt";
			this.m_CheckBoxRunOnInt.Size = new System.Drawing.Size(400, 21);
			this.m_CheckBoxRunOnInt.TabIndex = 2;
			this.m_CheckBoxRunOnInt.Text = "Automatically compute when chromatograms are integrated";
			// 
			// SignalToNoiseControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.m_CheckBoxRunOnInt);
			this.Controls.Add(this.m_GroupBoxNoiseMsmt);
			this.Controls.Add(this.m_GroupBoxSigMsmt);
			this.Location = new System.Drawing.Point(4, 4);
			this.Name = "SignalToNoiseControl";
			this.Size = new System.Drawing.Size(410, 201);
			this.Controls.SetChildIndex(this.m_GroupBoxSigMsmt, 0);
			this.Controls.SetChildIndex(this.m_GroupBoxNoiseMsmt, 0);
			this.Controls.SetChildIndex(this.m_CheckBoxRunOnInt, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.m_GroupBoxSigMsmt.ResumeLayout(false);
			this.m_GroupBoxSigMsmt.PerformLayout();
			this.m_GroupBoxNoiseMsmt.ResumeLayout(false);
			this.m_GroupBoxNoiseMsmt.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.GroupBox m_GroupBoxSigMsmt;
		private System.Windows.Forms.Label m_LabelSigDef;
		private System.Windows.Forms.ComboBox m_ComboSignalType;
		private System.Windows.Forms.GroupBox m_GroupBoxNoiseMsmt;
		private System.Windows.Forms.Label m_LabelNoiseDef;
		private System.Windows.Forms.ComboBox m_ComboNoiseType;
		private System.Windows.Forms.TextBox m_TextMult;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label m_LabelNoiseReg;
		private System.Windows.Forms.TextBox m_TextNoiseRegions;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox m_CheckBoxRunOnInt;
		private System.Windows.Forms.Label m_LabelUnit;
	}
}
