/*
 * Wraps creating a serial dilution series of calibration levels for one compound as a method
 * command. Do passes the compound id, level count and level name prefix to the calibration setup
 * of the session taken from the context. The action string adds the compound's dilution pattern
 * and highest concentration, read from the method data when the text is built rather than at
 * construction.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantCreateSerialDilutionLevels")]
    public sealed class CmdCreateSerialDilutionLevels : AppCommandBase
    {
        private short compoundId;
        private short numberOfLevels;
        private string levelNamePrefix;

        /// <summary>
        /// Count and prefix are copied from SerialDilutionConfig when this object is built.
        /// GetParameters therefore reports those copied values, and later changes to the config do
        /// not affect this command.
        /// </summary>
        public CmdCreateSerialDilutionLevels(AppCommandContext context, short compoundId)
            : base(context)
        {
            this.compoundId = compoundId;

            this.numberOfLevels = SerialDilutionConfig.NumSerialDilutionLevels;
            this.levelNamePrefix = SerialDilutionConfig.LevelNamePrefix;
        }

        [CommandEntry]
        public CmdCreateSerialDilutionLevels(AppCommandContext context, short compoundId, short numberOfLevels,
            string levelNamePrefix)
            : base(context)
        {
            this.compoundId = compoundId;
            this.numberOfLevels = numberOfLevels;
            this.levelNamePrefix = levelNamePrefix;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            MethodSetupSession session = MethodSetupSession.GetInstance(this.Context);
            session.CalibrationSetup.CreateCalibrationLevels(compoundId, numberOfLevels, levelNamePrefix);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] {compoundId, numberOfLevels, levelNamePrefix};
        }

        public override string GetActionString()
        {
            string str = null;

            try
            {
                QuantitationDataSet.TargetCompoundRow compoundRow =
                    (QuantitationDataSet.TargetCompoundRow)
                        this.Context.MethodDataSet.GetCompoundRow(-1, -1, this.compoundId);

                string compoundName = compoundRow.GetCompoundName();
                // The Is...Null checks run before each value is read, so a null pattern or highest
                // concentration becomes an empty string in the text.
                string dilutionPattern = compoundRow.IsDilutionPatternNull()
                    ? String.Empty
                    : compoundRow.DilutionPattern;

                string highestConc;
                if (!compoundRow.IsDilutionHighestConcentrationNull())
                    highestConc =
                        compoundRow.DilutionHighestConcentration.ToString(CultureInfo.CurrentUICulture);
                else
                    highestConc = String.Empty;

                str = string.Format(CultureInfo.CurrentUICulture,
                    ActionStrings.CmdCreateSerialDilutionLevels, compoundName,
                    this.numberOfLevels, this.levelNamePrefix, highestConc, dilutionPattern);
            }
            catch (Exception)
            {
                // Any failure, such as a missing row or a failed cast to TargetCompoundRow, falls
                // back to text with the raw compound id, level count and prefix.
                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdCreateSerialDilutionLevelsUnknown,
                    this.compoundId, this.numberOfLevels, this.levelNamePrefix);
            }

            return str;
        }
    }
}
