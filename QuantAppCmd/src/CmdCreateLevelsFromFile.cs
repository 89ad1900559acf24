/*
 * Reads calibration levels from a file into the calibration setup of the context's method setup
 * session. The path is stored exactly as given. It is the command's only parameter and also
 * appears in the description.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to add calibration levels to the calibration setup page
    /// </summary>
    [CommandClass("QuantCreateLevelsFromFile")]
    public sealed class CmdCreateLevelsFromFile : AppCommandBase
    {
        private string levelFile;

        [CommandEntry]
        public CmdCreateLevelsFromFile(AppCommandContext context, string levelFile)
            : base(context)
        {
            this.levelFile = levelFile;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            {
                // The path is not checked here, so any exception from reading the file propagates
                // out of Do.
                MethodSetupSession.GetInstance(Context).CalibrationSetup.ReadCalibrationLevelsFromFile(levelFile);
            }
            return null;
        }

        public override object[] GetParameters()
        {
            // The path is returned exactly as it was passed to the entry constructor.
            return new object[]
            { 
                levelFile
            };
        }

        public override string GetActionString()
        {
            // The stored path is inserted unchanged into the description text.
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdCreateLevelsFromFile, levelFile);
        }
    }
}
