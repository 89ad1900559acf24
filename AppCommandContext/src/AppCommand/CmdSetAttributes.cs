using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Sets a column of a sample (Batch table row) of the batch data.
  /// </summary>
  [CommandClass("QuantSetSampleAttribute")]
  public sealed class CmdSetSampleAttribute : AppCommandBase
  {
    private readonly short batchId;
    private readonly short sampleId;
    private readonly string name;
    private readonly object value;
    private ColumnValues change;

    [CommandEntry]
    public CmdSetSampleAttribute(AppCommandContext context, short batchId, short sampleId, string name, object value)
      : base(context)
    {
      this.batchId = batchId;
      this.sampleId = sampleId;
      this.name = name;
      this.value = value;
    }

    public override CommandType Type
    {
      get { return CommandType.Modification; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      change = new ColumnValues(Context.BatchDataSet, name, value);
      return change.Set(new RowIdBase[] { new SampleRowId(batchId, sampleId) }, ExceptionMessages.SampleNotFound);
    }

    public override object Undo()
    {
      return change.Undo();
    }

    public override object Redo()
    {
      return change.Redo();
    }

    public override object[] GetParameters()
    {
      return new object[] { batchId, sampleId, name, value };
    }
  }

  /// <summary>
  /// Sets a column of a target compound of the batch data; with applyAllSamples, of that compound
  /// in every sample of the batch.
  /// </summary>
  [CommandClass("QuantSetTargetCompoundAttribute")]
  public sealed class CmdSetTargetCompoundAttribute : AppCommandBase
  {
    private readonly short batchId;
    private readonly short sampleId;
    private readonly short compoundId;
    private readonly string name;
    private readonly object value;
    private readonly bool applyAllSamples;
    private ColumnValues change;

    [CommandEntry]
    public CmdSetTargetCompoundAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId,
      string name, object value, bool applyAllSamples)
      : base(context)
    {
      this.batchId = batchId;
      this.sampleId = sampleId;
      this.compoundId = compoundId;
      this.name = name;
      this.value = value;
      this.applyAllSamples = applyAllSamples;
    }

    public override CommandType Type
    {
      get { return CommandType.Modification; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      BatchDataSet dataset = Context.BatchDataSet;
      List<RowIdBase> ids = new List<RowIdBase>();
      if (applyAllSamples)
      {
        foreach (DataRow row in dataset.TargetCompound.Select(
          SchemaConsts.TargetCompoundBatchID + "=" + batchId + " AND " + SchemaConsts.TargetCompoundCompoundID + "=" + compoundId))
        {
          ids.Add(new TargetCompoundRowId(batchId, (short)row[SchemaConsts.TargetCompoundSampleID], compoundId));
        }
      }
      if (0 == ids.Count)
      {
        ids.Add(new TargetCompoundRowId(batchId, sampleId, compoundId));
      }
      change = new ColumnValues(dataset, name, value);
      return change.Set(ids, ExceptionMessages.TargetCompoundNotFound);
    }

    public override object Undo()
    {
      return change.Undo();
    }

    public override object Redo()
    {
      return change.Redo();
    }

    public override object[] GetParameters()
    {
      return new object[] { batchId, sampleId, compoundId, name, value, applyAllSamples };
    }
  }

  /// <summary>
  /// Sets a column of a calibration level of the batch data; with applyAllSamples, of that level
  /// in every sample of the batch.
  /// </summary>
  [CommandClass("QuantSetCalibrationAttribute")]
  public sealed class CmdSetCalibrationAttribute : AppCommandBase
  {
    private readonly short batchId;
    private readonly short sampleId;
    private readonly short compoundId;
    private readonly short levelId;
    private readonly string name;
    private readonly object value;
    private readonly bool applyAllSamples;
    private ColumnValues change;

    [CommandEntry]
    public CmdSetCalibrationAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId,
      short levelId, string name, object value, bool applyAllSamples)
      : base(context)
    {
      this.batchId = batchId;
      this.sampleId = sampleId;
      this.compoundId = compoundId;
      this.levelId = levelId;
      this.name = name;
      this.value = value;
      this.applyAllSamples = applyAllSamples;
    }

    public override CommandType Type
    {
      get { return CommandType.Modification; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      BatchDataSet dataset = Context.BatchDataSet;
      List<RowIdBase> ids = new List<RowIdBase>();
      if (applyAllSamples)
      {
        foreach (DataRow row in dataset.Calibration.Select(
          SchemaConsts.CalibrationBatchID + "=" + batchId + " AND " + SchemaConsts.CalibrationCompoundID + "=" + compoundId +
          " AND " + SchemaConsts.CalibrationLevelID + "=" + levelId))
        {
          ids.Add(new CalibrationRowId(batchId, (short)row[SchemaConsts.CalibrationSampleID], compoundId, levelId));
        }
      }
      if (0 == ids.Count)
      {
        ids.Add(new CalibrationRowId(batchId, sampleId, compoundId, levelId));
      }
      change = new ColumnValues(dataset, name, value);
      return change.Set(ids, ExceptionMessages.CalibrationNotFound);
    }

    public override object Undo()
    {
      return change.Undo();
    }

    public override object Redo()
    {
      return change.Redo();
    }

    public override object[] GetParameters()
    {
      return new object[] { batchId, sampleId, compoundId, levelId, name, value, applyAllSamples };
    }
  }

  /// <summary>
  /// Sets a column of a target compound of the method.
  /// </summary>
  [CommandClass("QuantSetMethodTargetCompoundAttribute")]
  public sealed class CmdSetMethodTargetCompoundAttribute : AppCommandBase
  {
    private readonly short compoundId;
    private readonly string name;
    private readonly object value;
    private ColumnValues change;

    [CommandEntry]
    public CmdSetMethodTargetCompoundAttribute(AppCommandContext context, short compoundId, string name, object value)
      : base(context)
    {
      this.compoundId = compoundId;
      this.name = name;
      this.value = value;
    }

    public override CommandType Type
    {
      get { return CommandType.QuantMethod; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      change = new ColumnValues(Context.MethodDataSet, name, value);
      return change.Set(new RowIdBase[] { new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId) },
        ExceptionMessages.TargetCompoundNotFound);
    }

    public override object Undo()
    {
      return change.Undo();
    }

    public override object Redo()
    {
      return change.Redo();
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId, name, value };
    }
  }

  /// <summary>
  /// Sets several columns of several target compounds of the method.
  /// </summary>
  [CommandClass("QuantSetMethodTargetCompoundAttributes")]
  public sealed class CmdSetMethodTargetCompoundAttributes : AppCommandBase
  {
    private readonly short[] compoundIds;
    private readonly NameValue[] attributes;
    private readonly List<CmdSetMethodTargetCompoundAttribute> done = new List<CmdSetMethodTargetCompoundAttribute>();

    [CommandEntry]
    public CmdSetMethodTargetCompoundAttributes(AppCommandContext context, short[] compoundIds, params NameValue[] attributes)
      : base(context)
    {
      this.compoundIds = compoundIds;
      this.attributes = attributes;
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
    /// Sets the attributes compound by compound; when one fails, those already set are set back.
    /// </summary>
    public override object Do()
    {
      done.Clear();
      object result = null;
      try
      {
        foreach (short compoundId in compoundIds)
        {
          foreach (NameValue attribute in attributes)
          {
            CmdSetMethodTargetCompoundAttribute command =
              new CmdSetMethodTargetCompoundAttribute(Context, compoundId, attribute.Name, attribute.Value);
            result = command.Do();
            done.Add(command);
          }
        }
      }
      catch (Exception)
      {
        Undo();
        throw;
      }
      return result;
    }

    public override object Undo()
    {
      object result = null;
      for (int i = done.Count - 1; i >= 0; i--)
      {
        result = done[i].Undo();
      }
      return result;
    }

    public override object Redo()
    {
      object result = null;
      foreach (CmdSetMethodTargetCompoundAttribute command in done)
      {
        result = command.Redo();
      }
      return result;
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundIds, attributes };
    }
  }

  /// <summary>
  /// Sets a column of a calibration level of the method.
  /// </summary>
  [CommandClass("QuantSetMethodCalibrationAttribute")]
  public sealed class CmdSetMethodCalibrationAttribute : AppCommandBase
  {
    private readonly short compoundId;
    private readonly short levelId;
    private readonly string name;
    private readonly object value;
    private ColumnValues change;

    [CommandEntry]
    public CmdSetMethodCalibrationAttribute(AppCommandContext context, short compoundId, short levelId, string name, object value)
      : base(context)
    {
      this.compoundId = compoundId;
      this.levelId = levelId;
      this.name = name;
      this.value = value;
    }

    public override CommandType Type
    {
      get { return CommandType.QuantMethod; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      change = new ColumnValues(Context.MethodDataSet, name, value);
      return change.Set(new RowIdBase[] { new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, levelId) },
        ExceptionMessages.CalibrationNotFound);
    }

    public override object Undo()
    {
      return change.Undo();
    }

    public override object Redo()
    {
      return change.Redo();
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId, levelId, name, value };
    }
  }

  /// <summary>
  /// Sets a column of a qualifier of the method.
  /// </summary>
  [CommandClass("QuantSetMethodTargetQualifierAttribute")]
  public sealed class CmdSetMethodTargetQualifierAttribute : AppCommandBase
  {
    private readonly short compoundId;
    private readonly short qualifierId;
    private readonly string name;
    private readonly object value;
    private ColumnValues change;

    [CommandEntry]
    public CmdSetMethodTargetQualifierAttribute(AppCommandContext context, short compoundId, short qualifierId, string name, object value)
      : base(context)
    {
      this.compoundId = compoundId;
      this.qualifierId = qualifierId;
      this.name = name;
      this.value = value;
    }

    public override CommandType Type
    {
      get { return CommandType.QuantMethod; }
    }

    public override bool Reversible
    {
      get { return true; }
    }

    public override object Do()
    {
      change = new ColumnValues(Context.MethodDataSet, name, value);
      return change.Set(new RowIdBase[] { new TargetQualifierRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId) },
        ExceptionMessages.TargetQualifierNotFound);
    }

    public override object Undo()
    {
      return change.Undo();
    }

    public override object Redo()
    {
      return change.Redo();
    }

    public override object[] GetParameters()
    {
      return new object[] { compoundId, qualifierId, name, value };
    }
  }
}
