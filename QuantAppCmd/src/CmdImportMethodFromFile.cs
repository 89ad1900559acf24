/*
 * Imports a quant method from a method file as a method command. Do first calls the session's
 * PrepareToImportMethodFromFile and only then has the method data set import the file. The same
 * resolved path feeds GetParameters and the action string.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantImportMethodFromFile")]
    public sealed class CmdImportMethodFromFile : AppCommandBase
    {
        private string pathName;

        [CommandEntry]
        public CmdImportMethodFromFile(AppCommandContext context, string methodFilePath)
            : base(context)
        {
            // The path is resolved against the current directory at construction, so the recorded
            // parameter is absolute. A null or malformed path throws here, before Do ever runs.
            this.pathName = System.IO.Path.GetFullPath(methodFilePath);
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            MethodSetupSession.GetInstance(this.Context).PrepareToImportMethodFromFile();
            this.Context.MethodDataSet.ImportFromFile(this.pathName);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] {pathName};
        }

        public override string GetActionString()
        {
            return string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromFile, this.pathName);
        }
    }
}
