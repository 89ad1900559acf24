using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// command control class to set peak attribute.
  /// </summary>
  [CommandClass("SetPeakAttribute")]
  public sealed class CmdSetPeakAttribute : IcpAppCommandBase
  {
    #region Private Fields (6) 

    private short m_batchId;
    private short m_sampleId;
    private short m_compoundId;
    private short m_peakId;
    private string m_name;
    private object m_value;

    #endregion Private Fields 

    #region Constructors (1) 

    /// <summary>
    /// Initializes a new instance of the CmdSetPeakAttribute class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="batchId">batch id of data.</param>
    /// <param name="sampleId">sample id of data.</param>
    /// <param name="compoundId">compound id of data.</param>
    /// <param name="peakId">peak id of data.</param>
    /// <param name="name">attribute name.</param>
    /// <param name="value">attribute new value.</param>
    [CommandEntryAttribute()]
    public CmdSetPeakAttribute(AppCommandContext context, 
      short batchId, short sampleId, short compoundId, short peakId, string name, object value)
      : base(context)
    {
      this.m_batchId = batchId;
      this.m_sampleId = sampleId;
      this.m_compoundId = compoundId;
      this.m_peakId = peakId;
      this.m_name = name;
      this.m_value = value;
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
      // The filter names all four keys: batch, sample, compound and peak.
      string format = "BatchID={0} AND SampleID={1} AND CompoundID={2} AND PeakID={3}";
      string parameter = string.Format(format, this.m_batchId, this.m_sampleId, this.m_compoundId, this.m_peakId);
      
      QuantitationDataSet.PeakRow[] peakRows = 
        (QuantitationDataSet.PeakRow[])this.Context.BatchDataSet.Peak.Select(parameter);
      // If no peak row matches, nothing changes. If several match, only the first is written. The
      // value must suit the column's type.
      if (peakRows.Length > 0)
      {
        peakRows[0][this.m_name] = this.m_value;
      }
      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      return new object[] { this.m_batchId, this.m_sampleId, this.m_compoundId, this.m_peakId, this.m_name, this.m_value };
    }

    #endregion Public Methods 
  }
}
