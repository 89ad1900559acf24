using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Base of the application commands. A command is made with the context it works on and is run
  /// through that context (Execute), which checks the permission, keeps the undo history, informs
  /// the log listeners and raises the command events.
  /// </summary>
  public abstract class AppCommandBase : CommandBase, IComplianceLightCommand
  {
    private readonly AppCommandContext context;

    protected AppCommandBase(AppCommandContext context)
    {
      this.context = context;
    }

    public AppCommandContext Context
    {
      get { return context; }
    }

    /// <summary>
    /// The name commands are known by in the permission map: the class name.
    /// </summary>
    public string Name
    {
      get { return GetType().Name; }
    }

    public string ActionString
    {
      get { return GetActionString(); }
    }

    /// <summary>
    /// Runs the command through its context and returns what Do returned.
    /// </summary>
    public object Execute()
    {
      return context.Execute(this);
    }
  }
}
