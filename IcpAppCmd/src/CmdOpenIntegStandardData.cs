using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Icpms = Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the OpenIntegStandardData command. 
    /// </summary>
    [CommandClass("OpenIntegStandardData")]
    public sealed class CmdOpenIntegStandardData : IcpAppCommandBase
    {
        private string pathName;
        /// <summary>
        /// The constructor of the OpenIntegStandardData command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="path">The path string.</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdOpenIntegStandardData(AppCommandContext context, string path)
            : base(context)
        {
            // Construct the Command
            pathName = path;
        }

        /// <summary>
        /// The type of the OpenIntegStandardData command. 
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns> Null.</returns>
        public override object Do()
        {
            // Opens the integration standard file, which IntegrateIntegStandardData requires
            // before it does anything.
            MethodSetupSession.GetInstance(Context).OpenIntegrationStdFile(pathName);
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {pathName};
            return pars; // the constructor parameters
        }

        /// <summary>
        /// Returns only the first row of the Batch table, or null when the table is empty.
        /// </summary>
        private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
        {
            // Find the row in batch table that contains the method information
            QuantitationDataSet.BatchRow[] batches = (QuantitationDataSet.BatchRow[])batch.Batch.Select();
            // Should only be one row in batch table that describes the source of method
            if (batches.Length == 0)
            {
                return null;
            }
            return batches[0];
        }
    }
}
