using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A command that imports analytes from integration std file into the IR acq method.
    /// </summary>
    [CommandClass("ImportAnalyteFromIntegStd")]
    public sealed class CmdImportAnalyteFromIntegStd : IcpAppCommandBase
    {
        #region Class members
        private short m_batchId;
        private bool m_RTAndIntegParamOnly;
        #endregion

        #region Command Entry
        /// <summary>
        /// Initializes a new instance of the ImportAnalyteFromIntegStd command which is to import analytes from an integration standard sample to overwrite and update current analytes defined in current IR analysis master method
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">The batch id</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdImportAnalyteFromIntegStd(AppCommandContext context, short batchId)
            : base(context)
        {
            m_batchId = batchId;
            // The single-argument form imports everything, not just RT and integration parameters.
            m_RTAndIntegParamOnly = false;
        }

        /// <summary>
        /// Initializes a new instance of the ImportAnalyteFromIntegStd command which is to import analytes from an integration standard sample to overwrite and update current analytes defined in current IR analysis master method
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">The batch id</param>
        /// <param name="rtAndIntegParamOnly">True indicates importing RT and IntegrationParams only; otherwise False</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdImportAnalyteFromIntegStd(AppCommandContext context, short batchId, bool rtAndIntegParamOnly)
            : base(context)
        {
            m_batchId = batchId;
            m_RTAndIntegParamOnly = rtAndIntegParamOnly;
        }
        #endregion

        #region CommandBase Abstract members
        /// <summary>
        /// Gets the command type which is NORMAL
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Applies the IntegrationStd file to IR acq method.
        /// </summary>
        /// <returns>null, nothing returned</returns>
        public override object Do()
        {
            // The import is done by the method setup session for this context; the command keeps
            // no state to undo it.
            MethodSetupSession.GetInstance(Context).ApplyIntegrationStdFileToMethod(m_batchId, m_RTAndIntegParamOnly);
            return null;
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            return new object[] { m_batchId, m_RTAndIntegParamOnly };
        }
        #endregion

        /// <summary>
        /// This returns the first row of the whole Batch table, with no batch filter, or null when
        /// the table is empty; nothing in this class calls it.
        /// </summary>
        private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
        {
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])batch.Batch.Select();
            if (rows.Length == 0) return null;
            return rows[0];
        }

    }
}
