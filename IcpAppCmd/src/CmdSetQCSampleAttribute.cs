namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

  /// <summary>
  /// command control class to set attributes for a QC sample.
  /// </summary>
  [CommandClass("SetQCSampleAttribute")]
  public sealed class CmdSetQCSampleAttribute : IcpAppCommandBase
  {
    #region Private Fields (4)

    private short m_groupId;
    private short[] m_qcSampleId;
    private string m_name;
    private object m_value;

    #endregion Private Fields

    #region Constructors (1)

    /// <summary>
    /// Initializes a new instance of the CmdSetQCSampleAttribute class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="groupId">the id of group.</param>
    /// <param name="qcSampleId">the ids of QC samples.</param>
    /// <param name="name">the attribute name.</param>
    /// <param name="value">the attribute value.</param>
    [CommandEntryAttribute()]
    public CmdSetQCSampleAttribute(AppCommandContext context, short groupId, short[] qcSampleId, string name, object value)
      : base(context)
    {
      this.m_groupId = groupId;
      this.m_qcSampleId = qcSampleId;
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
        // All the given QC samples in the group are passed in one call.
        MethodSetupSession.GetInstance(this.Context).MethodQCDataSetWrapper.SetQCSampleAttribute(
            this.m_groupId, this.m_qcSampleId, this.m_name, this.m_value);
      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      return new object[] { this.m_groupId, this.m_qcSampleId, this.m_name, this.m_value };
    }

    #endregion Public Methods
  }
}
