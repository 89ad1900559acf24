/*
 * Imports a quantitation method from a batch file, given as a data folder plus file name, into the
 * method setup session. A session is started first if none is active. Any failure is rethrown as
 * ApplicationCommandException with a fixed message, and the original exception is kept as the
 * inner exception. The description shows the full batch path built from the two parts.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Commands to import quantitation method from a ZenveDex batch file
    /// </summary>
    [CommandClass("QuantImportMethodFromBatch")]
    public sealed class CmdImportMethodFromBatch : AppCommandBase
    {
        private string dataPath;
        private string batchFileName;

        [CommandEntry]
        public CmdImportMethodFromBatch(AppCommandContext context, string dataPath, string batchFileName)
            : base(context)
        {
            this.dataPath = dataPath;
            this.batchFileName = batchFileName;
        }

        public override CommandType Type
        {
            get { return CommandType.Data; }
        }

        public override object Do()
        {
            try
            {
                {
                    // An already active session is reused; a new one is started only when none
                    // exists.
                    if (!MethodSetupSession.IsActive(this.Context))
                    {
                        MethodSetupSession.StartMethodSetup(this.Context);
                    }

                    MethodSetupSession.GetInstance(this.Context).ImportMethodFromBatchFile(dataPath, batchFileName);
                }
            }
            catch (Exception ex)
            {
                // This wraps every exception from the try block, including one from starting the
                // session.
                throw new ApplicationCommandException(ExceptionMessages.FailedToImportMethodFromBatch, ex);
            }

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[]
            { 
                dataPath, 
                batchFileName 
            };
        }

        public override string GetActionString()
        {
            // The full path is built on each call and sits outside any try, so an exception here
            // reaches the caller of GetActionString.
            string fullBatchPath = BatchFile.GetFullBatchPath(dataPath,batchFileName);
            return string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdImportMethodFromBatch, fullBatchPath);
        }
    }
}
