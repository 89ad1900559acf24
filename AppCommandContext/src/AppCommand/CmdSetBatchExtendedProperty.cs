using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Sets a batch attribute (see BatchAttributes) from its text, of an open batch or, with batch
  /// ID -1, of the method.
  /// </summary>
  [CommandClass("QuantSetBatchExtendedProperty")]
  public sealed class CmdSetBatchExtendedProperty : AppCommandBase
  {
    private readonly short batchId;
    private readonly string name;
    private readonly string value;
    private string oldValue;

    [CommandEntry]
    public CmdSetBatchExtendedProperty(AppCommandContext context, short batchId, string name, string value)
      : base(context)
    {
      this.batchId = batchId;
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
      if (!BatchAttributes.IsAttribute(name))
      {
        throw new ApplicationCommandException(string.Format(ExceptionMessages.UnknownBatchAttribute, name));
      }
      oldValue = Attributes.GetText(name);
      return Set(value);
    }

    public override object Undo()
    {
      return Set(oldValue);
    }

    public override object Redo()
    {
      return Set(value);
    }

    public override object[] GetParameters()
    {
      return new object[] { batchId, name, value };
    }

    private BatchAttributes Attributes
    {
      get
      {
        if (MethodDataSet.BatchID == batchId)
        {
          return Context.MethodDataSet.BatchAttributes;
        }
        if (!Context.BatchFiles.Contains(batchId))
        {
          throw new ApplicationCommandException(ExceptionMessages.BatchNotFound);
        }
        return Context.BatchFiles[batchId].BatchAttributes;
      }
    }

    private object Set(string text)
    {
      BatchAttributes attributes = Attributes;
      attributes.SetText(name, text);
      if (MethodDataSet.BatchID == batchId)
      {
        attributes.ApplyToExtendedProperties(Context.MethodDataSet);
        Context.MethodDataSet.SetDirty(null, true);
      }
      else
      {
        attributes.ApplyToExtendedProperties(Context.BatchDataSet);
        Context.BatchFiles[batchId].SetDirty(true);
      }
      return text;
    }
  }
}
