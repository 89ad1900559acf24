/*
 * Wraps copying calibration levels from one target compound to another as a method command. Do
 * hands both compound ids to the calibration setup of the session obtained from the command
 * context. GetParameters returns the same ids in constructor order, and GetActionString turns them
 * into readable text, using compound names when it can.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCopyCalibrationLevels")]
    public sealed class CmdCopyCalibrationLevels : AppCommandBase
    {
        /// <summary>
        /// Source and target compound ids are fixed at construction and reused unchanged by Do,
        /// GetParameters and GetActionString.
        /// </summary>
        private short fromCompoundId;
        private short toCompoundId;

        [CommandEntry]
        public CmdCopyCalibrationLevels(AppCommandContext context, short fromCompoundId, short toCompoundId)
            : base(context)
        {
            this.fromCompoundId = fromCompoundId;
            this.toCompoundId = toCompoundId;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            MethodSetupSession session = MethodSetupSession.GetInstance(this.Context);

            session.CalibrationSetup.CopyCalibrationLevels(fromCompoundId, toCompoundId);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] {fromCompoundId, toCompoundId};
        }

        public override string GetActionString()
        {
            string str = null;

            // Both rows are looked up and their names read inside one try, so a lookup that throws
            // for either id drops to the fallback text.
            try
            {
                QuantitationDataSet.TargetCompoundRow fromCompoundRow = this.Context.MethodDataSet.GetCompoundRow(-1,
                    -1, this.fromCompoundId);
                QuantitationDataSet.TargetCompoundRow toCompoundRow = this.Context.MethodDataSet.GetCompoundRow(-1, -1,
                    this.toCompoundId);

                string fromCompoundName = fromCompoundRow.GetCompoundName();
                string toCompoundName = toCompoundRow.GetCompoundName();

                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCopyCalibrationLevels,
                    fromCompoundName, toCompoundName);
            }
            catch (Exception)
            {
                // The fallback shows the raw ids, source first, in place of the compound names.
                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCopyCalibrationLevelsUnknown, this.fromCompoundId, this.toCompoundId);
            }

            return str;
        }
    }
}
