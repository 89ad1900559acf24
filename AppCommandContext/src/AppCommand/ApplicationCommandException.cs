using System;
using System.Runtime.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// A command could not do its work; the message is meant for the user. HelpId names the help
  /// topic that explains the failure (0 when there is none).
  /// </summary>
  [Serializable]
  public class ApplicationCommandException : ApplicationException
  {
    private int helpId;

    public ApplicationCommandException()
    {
    }

    public ApplicationCommandException(string message)
      : base(message)
    {
    }

    public ApplicationCommandException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    public ApplicationCommandException(string message, int helpId)
      : base(message)
    {
      this.helpId = helpId;
    }

    protected ApplicationCommandException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      helpId = info.GetInt32("HelpId");
    }

    public int HelpId
    {
      get { return helpId; }
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("HelpId", helpId);
    }
  }

  /// <summary>
  /// The user cancelled the command; shown as information rather than as an error.
  /// </summary>
  [Serializable]
  public class ApplicationCommandCancelledException : ApplicationCommandException
  {
    public ApplicationCommandCancelledException(string message)
      : base(message)
    {
    }

    public ApplicationCommandCancelledException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    protected ApplicationCommandCancelledException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
