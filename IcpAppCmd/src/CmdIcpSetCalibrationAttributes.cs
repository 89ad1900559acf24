namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
  using System.Collections.Generic;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
  using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
  using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

  /// <summary>
  /// command control class for setting calibration attributes.
  /// </summary>
  [CommandClass("IcpSetCalibrationAttributes")]
  public class CmdIcpSetCalibrationAttributes : IcpAppCommandBase
  {
    #region Private Fields (8)

    private short m_batchId;
    private short m_compoundId;
    private bool m_applyAllSamples;
    private List<CmdSetCalibrationAttribute> m_cmds;
    private NameValue[] m_attributes;
    private short m_levelId;
    private short[] m_sampleIds;
    private short[] m_qunatitaedSampleIds;

    #endregion Private Fields

    #region Constructors (2)

    /// <summary>
    /// Initializes a new instance of the CmdIcpSetCalibrationAttributes class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="batchId">batch id</param>
    /// <param name="sampleIds">sample ids</param>
    /// <param name="quantitatedSampleIds">quantitated sample ids</param>
    /// <param name="compoundId">compound id</param>
    /// <param name="levelId">level id</param>
    /// <param name="attributes">attribute names and values</param>
    /// <param name="applyAllSamples">whether to apply to all samples</param>
    [CommandEntry()]
    public CmdIcpSetCalibrationAttributes(AppCommandContext context,
      short batchId, short[] sampleIds, short[] quantitatedSampleIds, short compoundId, short levelId, NameValue[] attributes, bool applyAllSamples)
      : base(context)
    {
      this.m_batchId = batchId;
      this.m_sampleIds = sampleIds;
      this.m_compoundId = compoundId;
      this.m_levelId = levelId;
      this.m_attributes = attributes;
      this.m_applyAllSamples = applyAllSamples;
      this.m_cmds = new List<CmdSetCalibrationAttribute>();
      m_qunatitaedSampleIds = quantitatedSampleIds;
      // One child command is made per sample and per attribute. Three samples with two attributes
      // give six commands, ordered by sample first and attribute second.
      foreach (short sampleId in sampleIds)
      {
        foreach (NameValue nameValue in attributes)
        {
          this.m_cmds.Add(new CmdSetCalibrationAttribute(
            context, batchId, sampleId, compoundId, levelId, nameValue.Name, nameValue.Value, this.m_applyAllSamples));
        }
      }
    }

     /// <summary>
    /// Initializes a new instance of the CmdIcpSetCalibrationAttributes class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="batchId">batch id</param>
    /// <param name="sampleIds">sample ids</param>
    /// <param name="quantitatedSampleIds">quantitated sample ids</param>
    /// <param name="compoundId">compound id</param>
    /// <param name="levelId">level id</param>
    /// <param name="attributes">attribute names and values</param>
    public CmdIcpSetCalibrationAttributes(AppCommandContext context,
      short batchId, short[] sampleIds, short[] quantitatedSampleIds, short compoundId, short levelId, NameValue[] attributes)
      :this(context, batchId, sampleIds, quantitatedSampleIds, compoundId, levelId, attributes, false)
    {
    }

    #endregion Constructors

    #region Protected Methods (1)

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources
    /// </summary>
    /// <param name="disposing">
    /// <c>true</c> to release both managed and unmanaged resources; 
    /// <c>false</c> to release only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.m_cmds != null)
        {
          foreach (AppCommandBase cmd in this.m_cmds)
          {
            cmd.Dispose();
          }
          this.m_cmds.Clear();
          this.m_cmds = null;
        }
      }
      base.Dispose(disposing);
    }

    #endregion Protected Methods

    #region Public Properties (2)

    /// <summary>
    /// Is the command reversible.
    /// </summary>
    public override bool Reversible
    {
      get
      {
        return true;
      }
    }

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

    #region Public Methods (4)

    /// <summary>
    /// Execute the command.
    /// </summary>
    public override object Do()
    {
        object result = null;
        // Only the result of the last child command is returned. With no child commands the result
        // is null.
        for (int i = 0; i < this.m_cmds.Count; i++)
        {
            result = this.m_cmds[i].Do();
        }

        // This check runs only in IRM analysis mode. The calibration columns are re-checked for
        // the quantitated samples when a level's enable or concentration is changed.
        if (BatchAnalysisContext.GetActiveBatch().GetAnalysisMode() == AnalysisMode.IRM.ToString())
        {
            foreach (NameValue nameValue in this.m_attributes)
            {
                // If both names are present, the verification runs once for each matching
                // attribute.
                if (nameValue.Name == Calibration.LevelEnable || nameValue.Name == Calibration.LevelConcentration)
                {
                    foreach (short sampleId in this.m_qunatitaedSampleIds)
                    {
                        BatchAnalysisContext.GetActiveBatch().VerifyCalColumns(sampleId, this.m_compoundId);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Undo the command.
    /// </summary>
    public override object Undo()
    {
        object result = null;
      // Children are undone last to first, so a repeated attribute returns to the value it had
      // before the first of them.
      for (int index = this.m_cmds.Count - 1; 0 <= index; index--)
      {
        result = this.m_cmds[index].Undo();
      }

      return result;
    }

    /// <summary>
    /// Redo the command.
    /// </summary>
    public override object Redo()
    {
        object result = null;
        for (int i = 0; i < this.m_cmds.Count; i++)
        {
            result = this.m_cmds[i].Redo();
        }

        return result;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
        // The order matches the full constructor, including the applyAllSamples flag.
        return new object[] { this.m_batchId, this.m_sampleIds, this.m_qunatitaedSampleIds, this.m_compoundId, 
            this.m_levelId, new NameValuesParameter(this.m_attributes), this.m_applyAllSamples };
    }

    #endregion Public Methods
  }
}
