using System.Diagnostics.CodeAnalysis;

using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// This command starts a method setup session.
  /// </summary>
  [CommandClass("QuantStartMethodEditing")]
  public sealed class CmdStartMethodEditing : AppCommandBase
  {
    #region Constructor(s)

    /// <summary>
    /// Default constructor
    /// </summary>
    [CommandEntry]
    public CmdStartMethodEditing(AppCommandContext context)
      : base(context)
    {
    }

    #endregion

    #region Command Members

    /// <summary>
    /// Identifies the command type
    /// </summary> 
    public override CommandType Type
    {
      get { return CommandType.Setup; }
    }

    /// <summary>
    /// Executes the command doing the actual work.
    ///  </summary>
    /// <returns>result object</returns>
    public override object Do()
    {
      // Starts the method setup session; the other setup commands get it through
      // MethodSetupSession.GetInstance.
      MethodSetupSession.StartMethodSetup(Context);

      return null;
    }

    /// <summary>
    /// Gets an array of the parameters to use when invoking the command.
    /// This is used to serialize the command to a stream.
    /// </summary>
    /// <returns></returns>
    public override object[] GetParameters()
    {
      // No parameters besides the context, so the serialized array is empty.
      return new object[] { };
    }

    /// <summary>
    /// Used for method script output
    /// </summary>
    /// <returns></returns>
    public override string GetActionString()
    {
      return ActionStrings.CmdStartMethodEditing;
    }

    #endregion
  }
}
