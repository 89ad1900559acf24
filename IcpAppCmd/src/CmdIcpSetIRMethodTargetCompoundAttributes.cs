namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

  /// <summary>
  /// This command will set attribute values for the method.
  /// </summary>
  [CommandClass("IcpSetIRMethodTargetCompoundAttributes")]
  public class CmdIcpSetIRMethodTargetCompoundAttributes : IcpAppCommandBase
  {
    #region Private Fields (2)

    private short m_compoundID;
    private NameValue[] m_attributes;

    #endregion Private Fields

    #region Constructors (1)

    /// <summary>
    /// Initializes a new instance of the CmdIcpSetIRMethodTargetCompoundAttributes class.
    /// </summary>
    /// <param name="context">
    /// The context parameter is the AppCommandContext.
    /// </param>
    /// <param name="compoundID">
    /// The id of the target compound.
    /// </param>
    /// <param name="attributes">
    /// The attribute names and values to set.
    /// </param>
    [CommandEntry()]
    public CmdIcpSetIRMethodTargetCompoundAttributes(AppCommandContext context, short compoundID, NameValue[] attributes)
      : base(context)
    {
      m_compoundID = compoundID;
      m_attributes = attributes;
    }

    #endregion Constructors

    #region Protected Methods (1)

    /// <summary>
    /// Release resources.
    /// </summary>
    /// <param name="disposing">
    /// true: release unmanaged and managed resources;
    /// false: release unmanaged resources and optionally release managed resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    #endregion Protected Methods

    #region Public Properties (1)

    /// <summary>
    /// Gets the command type.
    /// </summary>
    public override CommandType Type
    {
      get
      {
        return CommandType.ContentChanging;
      }
    }

    #endregion Public Properties

    #region Public Methods (2)

    /// <summary>
    /// Execute the command.
    /// </summary>
    public override object Do()
    {
      object ret = null;
      try
      {
        // The IR element edit is opened before the child command runs, and the finally block
        // always closes it, even when the child throws.
        MethodSetupSession.GetInstance(this.Context).BeginEditMethodIRElement();

        // The single compound id is wrapped in a one-element array because the method-level
        // command takes a list of compounds.
        CmdSetMethodTargetCompoundAttributes cmdSetTargetCompoundAttributes = new CmdSetMethodTargetCompoundAttributes(
          this.Context, new short[] {m_compoundID}, m_attributes);
        cmdSetTargetCompoundAttributes.Do();

        ret = null;
      }
      finally
      {
        MethodSetupSession.GetInstance(this.Context).EndEditMethodIRElement();
      }
      return ret;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      // The attributes are wrapped in NameValuesParameter so the array can be reported as a single
      // parameter value.
      return new object[]{m_compoundID, new NameValuesParameter(m_attributes)};
    }

    #endregion Public Methods
  }
}
