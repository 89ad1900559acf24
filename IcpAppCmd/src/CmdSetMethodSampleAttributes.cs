namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

  /// <summary>
  /// command control class for setting method sample attributes.
  /// This will update all samples.
  /// </summary>
  [CommandClass("SetMethodSampleAttributes")]
  public sealed class CmdSetMethodSampleAttributes : IcpAppCommandBase
  {
    #region Private Fields (3) 

    private AppCommandContext m_context;
    private string m_name;
    private object m_value;

    #endregion Private Fields 

    #region Constructors (1) 

    /// <summary>
    /// Initializes a new instance of the CmdSetMethodSampleAttributes class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="name">method sample name.</param>
    /// <param name="value">new value.</param>
    [CommandEntryAttribute()]
    public CmdSetMethodSampleAttributes(AppCommandContext context, string name, object value)
      : base(context)
    {
      // The context is also kept in a field and passed to MethodSetupSession in Do.
      this.m_context = context;
      this.m_name = name;
      this.m_value = value;
    }

    #endregion Constructors 

    #region Public Properties (2) 

    /// <summary>
    /// Gets the command type.
    /// </summary>
    public override CommandType Type
    {
      get { return CommandType.ContentChanging; }
    }

    /// <summary>
    /// Is the command reversible.
    /// </summary>
    public override bool Reversible
    {
      // The command is irreversible because the setting is written across the batch and no
      // previous values are saved.
      get { return false; }
    }

    #endregion Public Properties 

    #region Public Methods (2) 

    /// <summary>
    /// Execute the command.
    /// </summary>
    public override object Do()
    {
      // The value is applied batch-wide under the given name, not to one sample.
      MethodSetupSession.GetInstance(m_context).SetBatchWideMethodSettings(this.m_name, this.m_value);
      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>parameters.</returns>
    public override object[] GetParameters()
    {
      object[] pairs = new object[2];
      pairs[0] = this.m_name;
      pairs[1] = this.m_value;
      return pairs;
    }

    #endregion Public Methods 
  }
}
