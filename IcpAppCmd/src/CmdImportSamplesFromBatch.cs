namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
  using System.Collections.Generic;
  using System.IO;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
  using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
  using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

  /// <summary>
  /// command control class for importing samples from an acquisition batch.
  /// </summary>
  [CommandClass("ImportSamplesFromBatch")]
  public sealed class CmdImportSamplesFromBatch : IcpAppCommandBase
  {
    #region Private Fields (3)

    private string[] m_dataFullPath;
    private short m_batchId;
    private bool m_importFromCurrentBatch;

    #endregion Private Fields

    #region Constructors (2)

    /// <summary>
    /// Initializes a new instance of the CmdImportSamplesFromBatch class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="dataFullPath">The full path of datafiles.</param>
    [CommandEntry()]
    public CmdImportSamplesFromBatch(AppCommandContext context, string[] dataFullPath, short batchId)
      : base(context)
    {
      this.m_dataFullPath = dataFullPath;
      this.m_batchId = batchId;
      this.m_importFromCurrentBatch = false;
    }

    /// <summary>
    /// Initializes a new instance of the CmdImportSamplesFromBatch class.
    /// </summary>
    /// <param name="context">an instance of application context.</param>
    /// <param name="dataFullPath">The full path of datafiles.</param>
    [CommandEntry()]
    public CmdImportSamplesFromBatch(AppCommandContext context, string[] dataFullPath, short batchId, bool importFromCurrentBatch)
      : base(context)
    {
      this.m_dataFullPath = dataFullPath;
      this.m_batchId = batchId;
      this.m_importFromCurrentBatch = importFromCurrentBatch;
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
      List<string> addDataFullPath = new List<string>();

      // The adder is opened before copying and is always closed in the finally block, even when
      // the copy or the add throws.
      AddSampleExecutor handler = new AddSampleExecutor(this.Context, m_batchId);

      BatchFile batch = this.Context.BatchFiles[m_batchId];
      Dictionary<string, short> samplePair = null;

      try
      {
        handler.StartAdding(true);
        string[] validSampleFiles;
        // The flag decides which copy routine runs. Both fill samplePair through ref, and it is
        // passed to AddSample.
        if (this.m_importFromCurrentBatch)
        {
          validSampleFiles = MethodSetupSession.GetInstance(this.Context).SeqCopySamplesToBatch(
            this.m_dataFullPath, this.m_batchId, ref samplePair);
        }
        else
        {
          validSampleFiles = MethodSetupSession.GetInstance(this.Context).CopySamplesToBatch(
            this.m_dataFullPath, this.m_batchId, ref samplePair);
        }
        
        // Only the file names returned by the copy are added, each joined to the batch's data
        // path.
        foreach (string sampleFile in validSampleFiles)
        {
          addDataFullPath.Add(Path.Combine(batch.DataPath, sampleFile));
        }

        handler.AddSample(addDataFullPath, samplePair);
      }
      finally
      {
        handler.EndAdding(true);
      }

      // here we do not use command control to do the same thing since the overhead is too high.
      BatchAnalysisContext.GetActiveBatch().SetForceAnalyzeInImportSamplesFromBatch();

      return null;
    }

    /// <summary>
    /// Get an array of objects. Each object represents a parameter.
    /// </summary>
    /// <returns>Parameters.</returns>
    public override object[] GetParameters()
    {
      return new object[] { this.m_dataFullPath, this.m_batchId, this.m_importFromCurrentBatch};
    }

    #endregion Public Methods

    #region Private Methods (1)

    private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
    {
      QuantitationDataSet.BatchRow[] batchRow =
        (QuantitationDataSet.BatchRow[])batch.Batch.Select();
      if (batchRow.Length == 0)
      {
        return null;
      }

      return batchRow[0];
    }

    #endregion Private Methods
  }
}
