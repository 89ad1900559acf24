namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

  /// <summary>
  /// command control class to set QC analytes attributes.
  /// </summary>
  [CommandClass("SetQCAnalyteAttribute")]
  public sealed class CmdSetQCAnalyteAttribute : IcpAppCommandBase
  {
    #region Private Fields (5)

    private short m_groupId;
    private short[] m_qcSampleId;
    private short[] m_analyteId;
    private string m_name;
    private object m_value;

    #endregion Private Fields

    #region Constructors (2)

    /// <summary>
    /// Initializes a new instance of the CmdSetQCAnalyteAttribute class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="groupId">the id of group.</param>
    /// <param name="qcSampleId">the id of QC Sample.</param>
    /// <param name="analyteId">the id of analyte.</param>
    /// <param name="name">the attribute name.</param>
    /// <param name="value">the attribute value.</param>
    [CommandEntryAttribute()]
    public CmdSetQCAnalyteAttribute(AppCommandContext context, short groupId,
      short qcSampleId, short[] analyteId, string name, object value)
      : base(context)
    {
      this.m_groupId = groupId;
      // A single QC sample id is wrapped in an array, so Do loops over one path in both
      // constructors.
      this.m_qcSampleId = new short[1];
      this.m_qcSampleId[0] = qcSampleId;
      this.m_analyteId = analyteId;
      this.m_name = name;
      this.m_value = value;
    }

    /// <summary>
    /// Initializes a new instance of the CmdSetQCAnalyteAttribute class.
    /// </summary>
    [CommandEntryAttribute()]
    public CmdSetQCAnalyteAttribute(AppCommandContext context, short groupId,
      short[] qcSampleId, short[] analyteId, string name, object value)
      : base(context)
    {
      this.m_groupId = groupId;
      this.m_qcSampleId = qcSampleId;
      this.m_analyteId = analyteId;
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
    /// Gets a value indicating whether the command is reversible.
    /// </summary>
    public override bool Reversible
    {
      // The command is irreversible because the previous values are not saved.
      get { return false; }
    }

    #endregion Public Properties

    #region Public Methods (2)

    /// <summary>
    /// Execute the command.
    /// </summary>
    public override object Do()
    {
        // One call is made per QC sample, and each call sets the attribute on every given analyte.
        foreach (short sampleId in this.m_qcSampleId)
        {
            MethodSetupSession.GetInstance(this.Context).MethodQCDataSetWrapper.SetAnalyteAttribute(
                this.m_groupId, sampleId, this.m_analyteId, this.m_name, this.m_value);
        }

      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      return new object[] { this.m_groupId, this.m_qcSampleId, this.m_analyteId, this.m_name, this.m_value };
    }

    #endregion Public Methods
  }
}
