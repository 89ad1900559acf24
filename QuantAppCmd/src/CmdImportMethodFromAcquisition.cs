/*
 * Imports a quant method from a sample directory as a method command. The path is stored exactly
 * as given, with no resolution to a full path. That same value is passed to the session's import
 * call, returned by GetParameters and shown in the action string.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantImportMethodFromAcquisition")]
    public sealed class CmdImportMethodFromAcquisition : AppCommandBase
    {
        private string sampleDirPath;

        [CommandEntry]
        public CmdImportMethodFromAcquisition(AppCommandContext context, string sampleDirPath)
            : base(context)
        {
            this.sampleDirPath = sampleDirPath;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            // Returns null, and any exception from the import propagates uncaught.
            MethodSetupSession.GetInstance(this.Context).ImportMethodFromAcquisition(this.sampleDirPath);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] {sampleDirPath};
        }

        public override string GetActionString()
        {
            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromAcquisition, sampleDirPath);
        }
    }
}
