using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the ResetProcessOrder command. 
    /// </summary>
    [CommandClass("ResetProcessOrder")]
    public sealed class CmdResetProcessOrder : IcpAppCommandBase
    {
        private short m_batchId;
        /// <summary>
        /// The constructor of the ResetProcessOrder command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="batchId">the batch ID</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdResetProcessOrder(AppCommandContext context, short batchId)
            : base(context)
        {
            // Construct the Command
            m_batchId = batchId;
        }

        /// <summary>
        /// The type of the ResetProcessOrder command. 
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
            // A filter string selects every row of the given batch, both the batch-level row and
            // the sample rows.
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])Context.BatchDataSet.Batch.Select(String.Format("BatchID={0}", m_batchId));
            foreach (QuantitationDataSet.BatchRow row in rows)
            {
                // Both values are set to null rather than given defaults, which leaves the order
                // to be worked out again.
                row.SetProcessOrderNull();
                row.SetSpecificProcKeywordNull();
            }
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {m_batchId};
            return pars; // the constructor parameters
        }
    }
}
