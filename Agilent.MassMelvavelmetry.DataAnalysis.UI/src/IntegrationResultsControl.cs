namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Find compounds control that shows the integration results label.
  /// </summary>
  public class IntegrationResultsControl : FindCompoundsControl
  {
    /// <summary>
    /// Set the results label to ResultString_Integrate
    /// </summary>
    public IntegrationResultsControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // Runs after InitializeComponent so this resource string replaces any text the designer code
      // assigns to the inherited label.
      this.m_LabelIntegrate.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.ResultString_Integrate;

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
      this.m_LabelIntegrate.Location = new System.Drawing.Point(190, 23);
      this.m_LabelIntegrate.Visible = true;

      // IntegrationResultsControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;

      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "IntegrationResultsControl";
      this.Size = new System.Drawing.Size(390, 128);
      ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
