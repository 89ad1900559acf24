namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	partial class ChargeStateAssignmentControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_LabelAbsTolerance = new System.Windows.Forms.Label();
            this.m_TextAbsTolerance = new System.Windows.Forms.TextBox();
            this.m_LabelMz = new System.Windows.Forms.Label();
            this.m_TextRelTolerance = new System.Windows.Forms.TextBox();
            this.m_LabelRelTolerance = new System.Windows.Forms.Label();
            this.m_CheckBoxRestrictToC13 = new System.Windows.Forms.CheckBox();
            this.m_GrpBoxIsotope = new System.Windows.Forms.GroupBox();
            this.m_GrpBoxChargeState = new System.Windows.Forms.GroupBox();
            this.m_TxtBoxMaxChargeState = new System.Windows.Forms.TextBox();
            this.m_ChkBoxLimitChargeState = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxIsotope.SuspendLayout();
            this.m_GrpBoxChargeState.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_LabelAbsTolerance
            // 
            this.m_LabelAbsTolerance.AutoSize = true;
            this.m_LabelAbsTolerance.Location = new System.Drawing.Point(7, 24);
            this.m_LabelAbsTolerance.Name = "m_LabelAbsTolerance";
            this.m_LabelAbsTolerance.Size = new System.Drawing.Size(122, 13);
            this.m_LabelAbsTolerance.TabIndex = 0;
            this.m_LabelAbsTolerance.Text = "Peak spacing tolerance:";
            // 
            // m_TextAbsTolerance
            // 
            this.m_TextAbsTolerance.Location = new System.Drawing.Point(154, 21);
            this.m_TextAbsTolerance.Name = "m_TextAbsTolerance";
            this.m_TextAbsTolerance.Size = new System.Drawing.Size(62, 20);
            this.m_TextAbsTolerance.TabIndex = 0;
            this.m_TextAbsTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelMz
            // 
            this.m_LabelMz.AutoSize = true;
            this.m_LabelMz.Location = new System.Drawing.Point(232, 24);
            this.m_LabelMz.Name = "m_LabelMz";
            this.m_LabelMz.Size = new System.Drawing.Size(50, 13);
            this.m_LabelMz.TabIndex = 2;
            this.m_LabelMz.Text = "m/z, plus";
            // 
            // m_TextRelTolerance
            // 
            this.m_TextRelTolerance.Location = new System.Drawing.Point(292, 21);
            this.m_TextRelTolerance.Name = "m_TextRelTolerance";
            this.m_TextRelTolerance.Size = new System.Drawing.Size(49, 20);
            this.m_TextRelTolerance.TabIndex = 1;
            this.m_TextRelTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_LabelRelTolerance
            // 
            this.m_LabelRelTolerance.AutoSize = true;
            this.m_LabelRelTolerance.Location = new System.Drawing.Point(357, 24);
            this.m_LabelRelTolerance.Name = "m_LabelRelTolerance";
            this.m_LabelRelTolerance.Size = new System.Drawing.Size(27, 13);
            this.m_LabelRelTolerance.TabIndex = 4;
            this.m_LabelRelTolerance.Text = "ppm";
            // 
            // m_CheckBoxRestrictToC13
            // 
            this.m_CheckBoxRestrictToC13.AutoSize = true;
            this.m_CheckBoxRestrictToC13.Location = new System.Drawing.Point(10, 50);
            this.m_CheckBoxRestrictToC13.Name = "m_CheckBoxRestrictToC13";
            this.m_CheckBoxRestrictToC13.Size = new System.Drawing.Size(217, 17);
            this.m_CheckBoxRestrictToC13.TabIndex = 2;
            this.m_CheckBoxRestrictToC13.Text = "Require a peptide-like abundance profile";
            // 
            // m_GrpBoxIsotope
            // 
            this.m_GrpBoxIsotope.Controls.Add(this.m_CheckBoxRestrictToC13);
            this.m_GrpBoxIsotope.Controls.Add(this.m_LabelRelTolerance);
            this.m_GrpBoxIsotope.Controls.Add(this.m_TextRelTolerance);
            this.m_GrpBoxIsotope.Controls.Add(this.m_LabelMz);
            this.m_GrpBoxIsotope.Controls.Add(this.m_TextAbsTolerance);
            this.m_GrpBoxIsotope.Controls.Add(this.m_LabelAbsTolerance);
            this.m_GrpBoxIsotope.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxIsotope.Name = "m_GrpBoxIsotope";
            this.m_GrpBoxIsotope.Size = new System.Drawing.Size(392, 74);
            this.m_GrpBoxIsotope.TabIndex = 6;
            this.m_GrpBoxIsotope.TabStop = false;
            this.m_GrpBoxIsotope.Text = "Isotope grouping";
            // 
            // m_GrpBoxChargeState
            // 
            this.m_GrpBoxChargeState.Controls.Add(this.m_TxtBoxMaxChargeState);
            this.m_GrpBoxChargeState.Controls.Add(this.m_ChkBoxLimitChargeState);
            this.m_GrpBoxChargeState.Location = new System.Drawing.Point(3, 84);
            this.m_GrpBoxChargeState.Name = "m_GrpBoxChargeState";
            this.m_GrpBoxChargeState.Size = new System.Drawing.Size(392, 55);
            this.m_GrpBoxChargeState.TabIndex = 7;
            this.m_GrpBoxChargeState.TabStop = false;
            this.m_GrpBoxChargeState.Text = "Charge state";
            // 
            // m_TxtBoxMaxChargeState
            // 
            this.m_TxtBoxMaxChargeState.Location = new System.Drawing.Point(292, 24);
            this.m_TxtBoxMaxChargeState.Name = "m_TxtBoxMaxChargeState";
            this.m_TxtBoxMaxChargeState.Size = new System.Drawing.Size(70, 20);
            this.m_TxtBoxMaxChargeState.TabIndex = 4;
            this.m_TxtBoxMaxChargeState.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_ChkBoxLimitChargeState
            // 
            this.m_ChkBoxLimitChargeState.Location = new System.Drawing.Point(10, 16);
            this.m_ChkBoxLimitChargeState.Name = "m_ChkBoxLimitChargeState";
            this.m_ChkBoxLimitChargeState.Size = new System.Drawing.Size(263, 36);
            this.m_ChkBoxLimitChargeState.TabIndex = 3;
            this.m_ChkBoxLimitChargeState.Text = "Limit assigned charge states to a maximum of:";
            this.m_ChkBoxLimitChargeState.UseVisualStyleBackColor = true;            
            // 
            // ChargeStateAssignmentControl
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_GrpBoxChargeState);
            this.Controls.Add(this.m_GrpBoxIsotope);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "ChargeStateAssignmentControl";
            this.Size = new System.Drawing.Size(400, 145);
            this.Controls.SetChildIndex(this.m_GrpBoxIsotope, 0);
            this.Controls.SetChildIndex(this.m_GrpBoxChargeState, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxIsotope.ResumeLayout(false);
            this.m_GrpBoxIsotope.PerformLayout();
            this.m_GrpBoxChargeState.ResumeLayout(false);
            this.m_GrpBoxChargeState.PerformLayout();
            this.ResumeLayout(false);
        }
		#endregion

		private System.Windows.Forms.Label m_LabelAbsTolerance;
		private System.Windows.Forms.TextBox m_TextAbsTolerance;		
		private System.Windows.Forms.Label m_LabelMz;
		private System.Windows.Forms.TextBox m_TextRelTolerance;
		private System.Windows.Forms.Label m_LabelRelTolerance;
        private System.Windows.Forms.CheckBox m_CheckBoxRestrictToC13;
		private System.Windows.Forms.GroupBox m_GrpBoxIsotope;
		private System.Windows.Forms.GroupBox m_GrpBoxChargeState;
		private System.Windows.Forms.CheckBox m_ChkBoxLimitChargeState;
		private System.Windows.Forms.TextBox m_TxtBoxMaxChargeState;
	}
}
