using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  public delegate void CommandEventHandler(object sender, CommandEventArgs e);

  public delegate void AnalysisEventHandler(object sender, AnalysisEventArgs e);

  public delegate void ApplyMethodEventHandler(object sender, ApplyMethodEventArgs e);

  /// <summary>
  /// The command the context is about to run, or has run (also when it was undone or redone).
  /// </summary>
  public class CommandEventArgs : EventArgs
  {
    private readonly ICommand command;

    public CommandEventArgs(ICommand command)
    {
      this.command = command;
    }

    public ICommand Command
    {
      get { return command; }
    }
  }

  /// <summary>
  /// Progress of an analysis: the start gives the number of steps, each step its index and the
  /// item analysed; -1 stands for a value the event does not carry.
  /// </summary>
  public class AnalysisEventArgs : EventArgs
  {
    private readonly int stepCount;
    private readonly int currentStep;
    private readonly string analysisTarget;

    public AnalysisEventArgs(int stepCount, int currentStep)
      : this(stepCount, currentStep, string.Empty)
    {
    }

    public AnalysisEventArgs(int stepCount, int currentStep, string analysisTarget)
    {
      this.stepCount = stepCount;
      this.currentStep = currentStep;
      this.analysisTarget = analysisTarget;
    }

    public int StepCount
    {
      get { return stepCount; }
    }

    public int CurrentStep
    {
      get { return currentStep; }
    }

    public string AnalysisTarget
    {
      get { return analysisTarget; }
    }
  }

  /// <summary>
  /// The method being applied and the samples it is applied to.
  /// </summary>
  public class ApplyMethodEventArgs : EventArgs
  {
    private readonly MethodDataSet methodDataSet;
    private readonly List<SampleRowId> sampleIds;

    public ApplyMethodEventArgs(MethodDataSet methodDataSet, IEnumerable<SampleRowId> sampleIds)
    {
      this.methodDataSet = methodDataSet;
      this.sampleIds = new List<SampleRowId>(sampleIds);
    }

    public MethodDataSet MethodDataSet
    {
      get { return methodDataSet; }
    }

    public SampleRowId[] SampleIds
    {
      get { return sampleIds.ToArray(); }
    }

    public int SampleCount
    {
      get { return sampleIds.Count; }
    }
  }

  /// <summary>
  /// The batch a batch-file event is about; -1 stands for every open batch.
  /// </summary>
  public class BatchEventArgs : EventArgs
  {
    private readonly short batchId;

    public BatchEventArgs(short batchId)
    {
      this.batchId = batchId;
    }

    public short BatchId
    {
      get { return batchId; }
    }
  }
}
