using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// This command is responsible for performing retention time updates in method setup.
  /// </summary>
  [CommandClass("QuantShiftRetentionTime")]
  public class CmdShiftRetentionTime : AppCommandBase
  {
    private short compoundId;
    private double shift;
    private double scale;

    #region Constructor(s)

    /// <summary>
    /// DefaultForeignKeyID as compoundId is logged with the generic wording, suggesting all
    /// compounds.
    /// </summary>
    public CmdShiftRetentionTime(AppCommandContext context, short compoundId, double shift, double scale)
      : base(context)
    {
      this.compoundId = compoundId;
      this.shift = shift;
      this.scale = scale;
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
      MethodSetupSession.GetInstance(Context).CompoundSetup.ShiftRetentionTime(compoundId, shift, scale);
      return null;
    }

    /// <summary>
    /// Used for method script output
    /// </summary>
    /// <returns></returns>
    public override string GetActionString()
    {
      string commandActionString = null;
      // Format arguments go scale then shift, while the constructor and GetParameters order is
      // shift then scale.
      if (DataSetBase.DefaultForeignKeyID == compoundId)
        commandActionString = string.Format(CultureInfo.CurrentUICulture,
            ActionStrings.CmdShiftRetentionTimeUnknown, scale, shift);
      else
      {
        try
        {
          QuantitationDataSet.TargetCompoundRow cRow = Context.MethodDataSet.GetCompoundRow(
            QuantitationDataSet.DefaultBatchID, QuantitationDataSet.DefaultSampleID, compoundId);

          commandActionString = string.Format(CultureInfo.CurrentUICulture,
            ActionStrings.CmdShiftRetentionTime,
            cRow.CompoundName, scale, shift);
        }
        catch (Exception)
        {
          // Unlike the branch above, this returns the format string without filling in scale and
          // shift.
          commandActionString = ActionStrings.CmdShiftRetentionTimeUnknown;
        }
      }

      return commandActionString;
    }

    /// <summary>
    /// Gets an array of the parameters to use when invoking the command.
    /// This is used to serialize the command to a stream.
    /// </summary>
    /// <returns></returns>
    public override object[] GetParameters()
    {
      // Order matches the constructor: compoundId, shift, scale.
      return new object[] { compoundId, shift, scale };
    }
    #endregion
  }
}
