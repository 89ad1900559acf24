/*
 * Asks the calibration setup of the context's method setup session to create calibration levels
 * from the calibration samples of one batch in the batch data set. The command keeps only the
 * batch id, and its description is a fixed string.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to add calibration levels to the calibration setup page
    /// </summary>
    [CommandClass("QuantCreateLevelsFromCalSamples")]
    public sealed class CmdCreateLevelsFromCalSamples : AppCommandBase
    {
        private short batchId;

        [CommandEntry]
        public CmdCreateLevelsFromCalSamples(AppCommandContext context, short batchId)
            : base(context)
        {
            this.batchId = batchId;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            {
                // The whole batch data set is passed along with the batch id, so the choice of
                // batch rows is made inside the calibration setup.
                MethodSetupSession.GetInstance(this.Context).CalibrationSetup
                    .CreateCalibrationLevelsFromCalSamples(this.Context.BatchDataSet, batchId);
            }
            return null;
        }

        public override object[] GetParameters()
        {
            // The batch id is the only parameter, matching the entry constructor.
            return new object[]
            { 
                batchId 
            };
        }

        public override string GetActionString()
        {
            // The text is fixed and does not include the batch id.
            return ActionStrings.CmdCreateLevelsFromCalSamples;
        }
    }
}
