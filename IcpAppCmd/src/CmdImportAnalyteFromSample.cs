using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the ImportAnalyteFromSample command. 
    /// </summary>
    [CommandClass("ImportAnalyteFromSample")]
    public sealed class CmdImportAnalyteFromSample : IcpAppCommandBase
    {
        /// <summary>
        /// Holds the path exactly as given; unlike CmdNewBatchFolder, it is not made absolute, so
        /// replay resolves it against the current directory at that time.
        /// </summary>
        private string pathName;
        private short m_batchId;
        private short[] m_CompoundIdList;
        private int[] m_tuneSteps;

        /// <summary>
        /// The constructor of the ImportAnalyteFromSample command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="path">The path string.</param>
        /// <param name="batchId">The batch ID</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdImportAnalyteFromSample(AppCommandContext context, string path, short batchId)
            : base(context)
        {
            // Construct the Command
            List<int> metioned = new List<int>();
            pathName = path;
            m_batchId = batchId;
            m_CompoundIdList = null;
            // The default tune steps are 1 through 6 inclusive, giving {1, 2, 3, 4, 5, 6}.
            for (int i = 1; i <= 6; i++)
            {
                metioned.Add(i);
            }
            m_tuneSteps = metioned.ToArray();
        }

        /// <summary>
        /// The constructor of the ImportAnalyteFromSample command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="path">The path string.</param>
        /// <param name="batchId">The batch ID</param>
        /// <param name="tuneSteps">The tune step mentioned in report file</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdImportAnalyteFromSample(AppCommandContext context, string path, short batchId, int[] tuneSteps)
            : base(context)
        {
            // Construct the Command
            pathName = path;
            m_batchId = batchId;
            m_CompoundIdList = null;
            // The caller's array is stored by reference, and GetParameters returns that same
            // array.
            m_tuneSteps = tuneSteps;
        }

        /// <summary>
        /// The type of the ImportAnalyteFromSample command. 
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// the list of compound id
        /// </summary>
        public short[] AddedCompoundIds { get { return m_CompoundIdList; } }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns> Null.</returns>
        public override object Do()
        {
            // The IR denominator table is cached before the import and written back after it, so
            // these values come out of the import unchanged.
            QuantitationDataSet.IRDenominatorDataTable backup = IcpAppCmdTools.CacheIRDenominator(
                MethodSetupSession.GetInstance(Context).MethodDataSet);
            m_CompoundIdList = MethodSetupSession.GetInstance(Context).ImportAnalyteFromSample(pathName, m_batchId, m_tuneSteps);
            // The dummy qualifier is added after the import and before the denominators are
            // restored, so the restore is the last step.
            MethodSetupSession.GetInstance(Context).AddDummyQualifier();
            IcpAppCmdTools.ResotoreIRDenominator(MethodSetupSession.GetInstance(Context).
                MethodDataSet, backup);
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            // The order and types must match the four-argument constructor, so replay always goes
            // through the tuneSteps overload.
            object[] pars = new object[] {pathName, m_batchId, m_tuneSteps};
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
