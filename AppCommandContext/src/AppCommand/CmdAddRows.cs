using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Base of the commands that add a row to the method; RowId names the row once it was added.
  /// </summary>
  public abstract class CmdAddRowBase : AppCommandBase
  {
    private RowIdBase rowId;

    protected CmdAddRowBase(AppCommandContext context)
      : base(context)
    {
    }

    public RowIdBase RowId
    {
      get { return rowId; }
    }

    public override CommandType Type
    {
      get { return CommandType.QuantMethod; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    /// <summary>
    /// The ID of the row to add; called once, by the first Do.
    /// </summary>
    protected abstract RowIdBase CreateRowId(MethodDataSet dataset);

    public override object Do()
    {
      MethodDataSet dataset = Context.MethodDataSet;
      lock (dataset.LockObject)
      {
        if (null == rowId)
        {
          rowId = CreateRowId(dataset);
        }
        rowId.AddRowTo(dataset);
        dataset.SetDirty(rowId, true);
      }
      return rowId;
    }

    public override object Undo()
    {
      MethodDataSet dataset = Context.MethodDataSet;
      rowId.RemoveRowFrom(dataset);
      dataset.SetDirty(rowId, true);
      return null;
    }

    /// <summary>
    /// Throws when the method has no such compound; added rows must belong to one.
    /// </summary>
    protected static void CheckCompound(MethodDataSet dataset, short compoundId)
    {
      if (null == dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId))
      {
        throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
      }
    }
  }

  /// <summary>
  /// Adds a target compound with the next free ID and the configured defaults to the method.
  /// </summary>
  [CommandClass("QuantAddMethodTargetCompound")]
  public class CmdAddMethodTargetCompound : CmdAddRowBase
  {
    [CommandEntry]
    public CmdAddMethodTargetCompound(AppCommandContext context)
      : base(context)
    {
    }

    protected override RowIdBase CreateRowId(MethodDataSet dataset)
    {
      return new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, dataset.GetUniqueTargetCompoundId());
    }

    public override object[] GetParameters()
    {
      return new object[0];
    }
  }

  /// <summary>
  /// Adds a qualifier to a target compound of the method, with the given ID or the next free one.
  /// </summary>
  [CommandClass("QuantAddMethodTargetQualifier")]
  public sealed class CmdAddMethodTargetQualifier : CmdAddRowBase
  {
    private readonly short compoundId;
    private short qualifierId;
    private bool qualifierIdGiven;

    public CmdAddMethodTargetQualifier(AppCommandContext context, short compoundId)
      : base(context)
    {
      this.compoundId = compoundId;
    }

    [CommandEntry]
    public CmdAddMethodTargetQualifier(AppCommandContext context, short compoundId, short qualifierId)
      : base(context)
    {
      this.compoundId = compoundId;
      this.qualifierId = qualifierId;
      qualifierIdGiven = true;
    }

    protected override RowIdBase CreateRowId(MethodDataSet dataset)
    {
      CheckCompound(dataset, compoundId);
      if (!qualifierIdGiven)
      {
        qualifierId = dataset.GetUniqueTargetQualifierId(compoundId);
        qualifierIdGiven = true;
      }
      return new TargetQualifierRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
    }

    public override object[] GetParameters()
    {
      return qualifierIdGiven ? new object[] { compoundId, qualifierId } : new object[] { compoundId };
    }
  }

  /// <summary>
  /// Adds a calibration level to a target compound of the method.
  /// </summary>
  [CommandClass("QuantAddMethodCalibration")]
  public sealed class CmdAddMethodCalibration : CmdAddRowBase
  {
    private readonly short compoundId;
    private readonly short levelId;

    [CommandEntry]
    public CmdAddMethodCalibration(AppCommandContext context, short compoundId, short levelId)
      : base(context)
    {
      this.compoundId = compoundId;
      this.levelId = levelId;
    }

    protected override RowIdBase CreateRowId(MethodDataSet dataset)
    {
      CheckCompound(dataset, compoundId);
      return new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, levelId);
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId, levelId };
    }
  }
}
