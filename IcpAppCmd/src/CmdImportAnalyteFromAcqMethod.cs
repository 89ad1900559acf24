/*
 * Imports analytes from an acquisition method into the method data set as a content-changing
 * command. Do caches the IR denominator table, runs the import for the stored path, batch and tune
 * steps, adds a dummy qualifier, and then hands the cached table back to the restore call. The
 * compound ids returned by the import are kept for AddedCompoundIds. When the caller gives no tune
 * steps, steps 1 through 6 are used.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using System.Collections.Generic;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    /// <summary>
    /// command control class for import analytes from an acquisition method.
    /// </summary>
    [CommandClass("ImportAnalyteFromAcqMethod")]
    public sealed class CmdImportAnalyteFromAcqMethod : IcpAppCommandBase
    {
        #region Private Fields (4)

        private string pathName;
        private short m_batchId;
        /// <summary>
        /// Set only by Do, from the ids that the import returns.
        /// </summary>
        private short[] m_CompoundIdList;
        private int[] m_tuneSteps;

        #endregion Private Fields

        #region Constructors (2)

        /// <summary>
        /// Initializes a new instance of the CmdImportAnalyteFromAcqMethod class.
        /// </summary>
        /// <param name="context">an instance of application context.</param>
        /// <param name="path">path of the acquisition method.</param>
        /// <param name="batchId">batch id.</param>
        [CommandEntry()]
        public CmdImportAnalyteFromAcqMethod(AppCommandContext context, string path, short batchId)
            : base(context)
        {
            pathName = path;
            m_batchId = batchId;
            // Stays null until Do runs, so AddedCompoundIds reads null before execution.
            m_CompoundIdList = null;
            List<int> tuneSteps = new List<int>();
            // Builds the default step list {1, 2, 3, 4, 5, 6}.
            for (int tuneStep = 1; tuneStep <= 6; tuneStep++)
            {
                tuneSteps.Add(tuneStep);
            }

            m_tuneSteps = tuneSteps.ToArray();
        }

        [CommandEntry()]
        public CmdImportAnalyteFromAcqMethod(AppCommandContext context, string path, short batchId, int[] tuneSteps)
            : base(context)
        {
            pathName = path;
            m_batchId = batchId;
            m_CompoundIdList = null;
            // The caller's array is stored as given, so later changes to it are seen by Do and
            // GetParameters.
            m_tuneSteps = tuneSteps;
        }

        #endregion Constructors

        #region Public Properties (2)

        /// <summary>
        /// Gets the command type.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.ContentChanging; }
        }

        public short[] AddedCompoundIds
        {
            get { return m_CompoundIdList; }
        }

        #endregion Public Properties

        #region Public Methods (2)

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override object Do()
        {
            // The table is cached before the import, so the copy holds the state from before the
            // import.
            QuantitationDataSet.IRDenominatorDataTable oldIRDenominator =
              IcpAppCmdTools.CacheIRDenominator(MethodSetupSession.GetInstance(this.Context).MethodDataSet );
            m_CompoundIdList = MethodSetupSession.GetInstance(this.Context).ImportAnalyteFromAcqMethod(
              pathName, m_batchId, m_tuneSteps);

            // Runs after the import and before the restore call.
            MethodSetupSession.GetInstance(this.Context).AddDummyQualifier();
            IcpAppCmdTools.ResotoreIRDenominator(MethodSetupSession.GetInstance(this.Context).MethodDataSet, oldIRDenominator);
                        
            return null;
        }

        /// <summary>
        /// Get an array of objects. Each object represents a parameter.
        /// </summary>
        /// <returns>Parameters.</returns>
        public override object[] GetParameters()
        {
            // For the three-argument constructor this reports the built default array {1..6}, so a
            // replay through the four-argument entry uses the same steps.
            return new object[] { pathName, m_batchId, m_tuneSteps };
        }

        #endregion Public Methods

        #region Private Methods (1)

        /// <summary>
        /// Returns the first row of the batch's Batch table, or null when that table has no rows.
        /// </summary>
        private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
        {
            QuantitationDataSet.BatchRow[] batchRow =
              (QuantitationDataSet.BatchRow[])batch.Batch.Select();
            if (batchRow.Length == 0)
            {
                return null;
            }

            return batchRow[0];
        }

        #endregion Private Methods
    }
}
