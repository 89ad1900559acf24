namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Find compounds control that shows the deconvolution results label.
  /// </summary>
  public class DeconvolutionResultsControl : FindCompoundsControl
  {
    /// <summary>
    /// Set the results label to ResultString_Deconvolute
    /// </summary>
    public DeconvolutionResultsControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Runs after InitializeComponent so this resource string replaces any text the designer code
      // assigns to the inherited label.
      this.m_LabelIntegrate.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.ResultString_Deconvolute;

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      // Called whether or not disposing is true, so the base control still releases its own
      // resources.
      base.Dispose( disposing );
    }

    #region Form Designer Code
    private IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
      this.SuspendLayout();
      // m_LabelIntegrate
      // 
      this.m_LabelIntegrate.Location = new System.Drawing.Point(186, 23);
      this.m_LabelIntegrate.Visible = true;

      // DeconvolutionResultsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "DeconvolutionResultsControl";
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
