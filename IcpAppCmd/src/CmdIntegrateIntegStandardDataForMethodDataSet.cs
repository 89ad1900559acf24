namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

  /// <summary>
  /// Command control for initiate the integration parameters for the integration standard data in IR mode
  /// </summary>
  [CommandClass("IntegrateIntegStandardDataForMethodDataSet")]
  public sealed class CmdIntegrateIntegStandardDataForMethodDataSet : IcpAppCommandBase
  {
    #region Private Fields (1) 

    private short[] m_compoundId;

    #endregion Private Fields 

    #region Constructors (2) 

    /// <summary>
    /// Initializes a new instance of the CmdIntegrateIntegStandardDataForMethodDataSet class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    [CommandEntryAttribute()]
    public CmdIntegrateIntegStandardDataForMethodDataSet(AppCommandContext context, short compoundId)
      : base(context)
    {
        // A single compound id is stored as a one-element array, so both constructors feed the
        // same integration call.
        m_compoundId = new short[1];
        m_compoundId[0] = compoundId;
    }

    [CommandEntryAttribute()]
    public CmdIntegrateIntegStandardDataForMethodDataSet(AppCommandContext context, short[] compoundId)
      : base(context)
    {
        m_compoundId = compoundId;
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
      // When no chromatogram object is loaded for the method dataset, the command does nothing and
      // returns null.
      if ((MethodSetupSession.GetInstance(this.Context).MethodDataSetChromObj) == null)
      {
        return null;
      }

      // The integration runs for the currently active batch, not for a batch id passed to this
      // command.
      MethodSetupSession.GetInstance(this.Context).IntegrateIntegrationStdFileForMethodDataSet(m_compoundId, Analysis.BatchAnalysisContext.GetActiveBatch().BatchID);
      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      return new object[] { m_compoundId };
    }

    #endregion Public Methods 
  }
}
