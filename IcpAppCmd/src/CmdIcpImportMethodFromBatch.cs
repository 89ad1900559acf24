/*
 * Imports method settings from a batch file, given its folder and file name, into the ordinary
 * method setup session and then into the semi-quantitative one. It starts the ordinary session
 * first if none is active.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpImportMethodFromBatch(dataPath, batchFileName)"
    /// </summary>
    [CommandClass("IcpImportMethodFromBatch")]
	public sealed class CmdIcpImportMethodFromBatch : IcpAppCommandBase
    {
		string	dataPath;
		string  batchFileName;

        [CommandEntry]
		public CmdIcpImportMethodFromBatch(AppCommandContext context, string dataPath, string batchFileName)
        : base(context)
        {
			this.dataPath = dataPath;
			this.batchFileName = batchFileName;
        }

        public override CommandType Type
        {
            get { return CommandType.OneWay; }
        }

        public override object Do()
        {
			try
			{
				// The import needs an active session. A session that is already open is reused
				// rather than started again.
				if (!MethodSetupSession.IsActive(Context))
					MethodSetupSession.StartMethodSetup(Context);

				MethodSetupSession.GetInstance(Context).ImportMethodFromBatchFile(dataPath, batchFileName);
                SemiQMethodSetupSession.GetInstance(Context).ImportMethodFromBatchFile(dataPath, batchFileName);
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as ApplicationCommandException with the resource message
				// and the original exception inside. This covers starting the session and either
				// import. If the semi-quantitative import is the one that fails, the ordinary
				// import has already been applied.
				throw new ApplicationCommandException(Resources.FailedToImportMethodFromBatch, ex);
			}
			return null;
        }
		public override object[] GetParameters()
		{
			return new object[] { dataPath, batchFileName };
		}
	}
}
