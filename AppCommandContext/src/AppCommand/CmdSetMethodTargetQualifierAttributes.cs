using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Sets columns of several qualifiers of the method at once, each qualifier given as
  /// { compound id, qualifier id }; as one command, it is undone as a whole.
  /// </summary>
  [CommandClass("QuantSetMethodTargetQualifierAttributes")]
  public sealed class CmdSetMethodTargetQualifierAttributes : AppCommandBase
  {
    private readonly short[][] qualifierIds;
    private readonly NameValue[] attributes;
    private readonly List<CmdSetMethodTargetQualifierAttribute> done = new List<CmdSetMethodTargetQualifierAttribute>();

    [CommandEntry]
    public CmdSetMethodTargetQualifierAttributes(AppCommandContext context, short[][] qualifierIds, NameValue[] attributes)
      : base(context)
    {
      this.qualifierIds = qualifierIds;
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
    /// Sets the attributes qualifier by qualifier; when one fails, those already set are set back.
    /// </summary>
    public override object Do()
    {
      done.Clear();
      object result = null;
      try
      {
        foreach (short[] ids in qualifierIds)
        {
          foreach (NameValue attribute in attributes)
          {
            CmdSetMethodTargetQualifierAttribute command =
              new CmdSetMethodTargetQualifierAttribute(Context, ids[0], ids[1], attribute.Name, attribute.Value);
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
      foreach (CmdSetMethodTargetQualifierAttribute command in done)
      {
        result = command.Redo();
      }
      return result;
    }

    public override object[] GetParameters()
    {
      return new object[] { qualifierIds, attributes };
    }
  }
}
