namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

  /// <summary>
  /// A command to calculate qualifier concentration and ratio based on the target compound concentration.
  /// </summary>
  [CommandClass("CalculateQualifierRelativeResponse")]
  public sealed class CmdCalculateQualifierRelativeResponse : IcpAppCommandBase
  {
    #region Private Fields (2)

    private short m_qualifierTargetCompoundId;
    private short m_targetCompoundId;

    #endregion Private Fields

    #region Constructors (1)

    /// <summary>
    /// Initializes a new instance of the CmdCalculateQualifierRelativeResponse class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="qualifierTargetCompoundId">qualifier target compound id</param>
    /// <param name="targetCompoundId">target compound id</param>
    [CommandEntry()]
    public CmdCalculateQualifierRelativeResponse(AppCommandContext context,
      short qualifierTargetCompoundId, short targetCompoundId)
      : base(context)
    {
      this.m_qualifierTargetCompoundId = qualifierTargetCompoundId;
      this.m_targetCompoundId = targetCompoundId;
    }

    #endregion Constructors

    #region Public Properties (1)

    /// <summary>
    /// Gets the command type.
    /// </summary>
    public override CommandType Type
    {
      get { return CommandType.ContentChanging; }
    }

    #endregion Public Properties

    #region Public Methods (2)

    /// <summary>
    /// Execute the command.
    /// </summary>
    public override object Do()
    {
      // The qualifier's values are derived from the target compound's values. The argument order
      // is qualifier first, then target.
      MethodSetupSession.GetInstance(this.Context).CalculateQualifierRelativeResponse(m_qualifierTargetCompoundId, m_targetCompoundId);
      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      return new object[] { m_qualifierTargetCompoundId , m_targetCompoundId };
    }

    #endregion Public Methods
  }
}
