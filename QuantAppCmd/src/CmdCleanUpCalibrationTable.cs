/*
 * Asks the method setup session for the command's context to combine calibration replicates for
 * one compound. No batch is involved. The description uses that compound's name from the method
 * data set, and if the lookup throws it falls back to showing the raw compound id.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to clean up the calibration table
    /// </summary>
    [CommandClass("QuantCleanUpCalibrationTable")]
    public sealed class CmdCleanUpCalibrationTable : AppCommandBase
    {
        private short compoundId;

        [CommandEntry]
        public CmdCleanUpCalibrationTable(AppCommandContext context, short compoundId)
            : base(context)
        {
            this.compoundId = compoundId;
        }
        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            {
                // Acts on the method setup session, not on any open batch, so no quantitation
                // bracketing is done here.
                MethodSetupSession.GetInstance(Context).CombineCalibrationReplicates(compoundId);
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { compoundId };
        }

        public override string GetActionString()
        {
            try
            {
                // The first two lookup arguments are passed as -1; only the compound id comes from
                // the command.
                QuantitationDataSet.TargetCompoundRow targetCompound = this.Context.MethodDataSet.GetCompoundRow(-1, -1, compoundId);
                string compoundName = targetCompound.GetCompoundName();
                return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCleanUpCalibrationTable, compoundName);
            }
            catch (Exception)
            {
                // The fallback inserts the numeric id where the name would have gone.
                return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCleanUpCalibrationTableUnknown, compoundId);
            }

        }
    }
}
