using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// This command creates a method from the scan data of a sample, optionally using a library search.
  /// </summary>
  [CommandClass("QuantCreateMethodFromScanData")]
  public sealed class CmdCreateMethodFromScanData : AppCommandBase
  {
    #region Fields

    private string sampleDirPath;
    private string libraryName;

    #endregion

    #region Constructor(s)

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="context"></param>
    /// <param name="sampleDirPath"></param>
    [CommandEntry]
    public CmdCreateMethodFromScanData(AppCommandContext context, string sampleDirPath, string libraryName)
      : base(context)
    {
      this.sampleDirPath = sampleDirPath;
      this.libraryName = libraryName;
    }

    /// <summary>
    /// A null library name means no library search and selects the shorter log string.
    /// </summary>
    public CmdCreateMethodFromScanData(AppCommandContext context, string sampleDirPath)
      : this(context, sampleDirPath, null)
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
    /// <returns></returns>
    public override object Do()
    {
      // libraryName may be null; it is passed through unchanged.
      MethodSetupSession.GetInstance(Context).CreateMethodFromScanData(sampleDirPath, libraryName);

      return null;
    }

    /// <summary>
    /// Used for method script output
    /// </summary>
    /// <returns></returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This is a standard pattern")]
    public override string GetActionString()
    {
      // Null is the only value that picks the no-library wording; an empty string still uses the
      // library-search wording.
      if (libraryName == null)
      {
        return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateMethodFromScanData, sampleDirPath);
      }
      else
      {
        return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateMethodFromScanDataWithLibrarySearch, sampleDirPath, libraryName);
      }
    }

    /// <summary>
    /// Gets an array of the parameters to use when invoking the command.
    /// This is used to serialize the command to a stream.
    /// </summary>
    /// <returns></returns>
    public override object[] GetParameters()
    {
      // Order matches the CommandEntry constructor, including a null libraryName.
      return new object[] { sampleDirPath, libraryName };
    }

    #endregion
  }
}
