namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	partial class MassCalculatorUIControl
	{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
		{
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
		}

		#region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.massCalculatorParametersUIControl1 = new MassCalculatorParametersUIControl();
      this.grpInputParamsAndResults.SuspendLayout();
      this.panelUIControl.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpInputParamsAndResults
      // 
      this.grpInputParamsAndResults.Size = new System.Drawing.Size(643, 431);
      // 
      // calculatorTable1
      // 
      this.calculatorTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.calculatorTable1.Location = new System.Drawing.Point(323, 8);
      this.calculatorTable1.Size = new System.Drawing.Size(314, 415);
      // 
      // panelUIControl
      // 
      this.panelUIControl.Controls.Add(this.massCalculatorParametersUIControl1);
      this.panelUIControl.Location = new System.Drawing.Point(13, 8);
      this.panelUIControl.Size = new System.Drawing.Size(306, 417);
      // 
      // massCalculatorParametersUIControl1
      // 
      this.massCalculatorParametersUIControl1.Location = new System.Drawing.Point(2, 1);
      this.massCalculatorParametersUIControl1.Name = "massCalculatorParametersUIControl1";
      this.massCalculatorParametersUIControl1.Size = new System.Drawing.Size(281, 412);
      this.massCalculatorParametersUIControl1.TabIndex = 0;
      // 
      // MassCalculatorUIControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "MassCalculatorUIControl";
      this.Size = new System.Drawing.Size(649, 438);
      this.Resize += new System.EventHandler(this.MassCalculatorUIControl_Resize);
      this.grpInputParamsAndResults.ResumeLayout(false);
      this.panelUIControl.ResumeLayout(false);
      this.ResumeLayout(false);

    }
		#endregion

    private MassCalculatorParametersUIControl massCalculatorParametersUIControl1;
    private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("MassCalculatorUIControl", "MassCalculatorUIControl debugging");
	}
}
