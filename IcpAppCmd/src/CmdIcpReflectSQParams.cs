using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Define CmdIcpReflectSQParams.
    /// </summary>
    [CommandClass("IcpReflectSQParams")]
    public class CmdIcpReflectSQParams : IcpAppCommandBase
    {
        #region Fields
        /// <summary>
        /// Batch ID.
        /// </summary>
        private short m_batchID;

        /// <summary>
        /// Sample ID.
        /// </summary>
        private short m_sampleID;

        /// <summary>
        /// Method editing indicator.
        /// </summary>
        private bool m_isMethodEditing;

        /// <summary>
        /// Command lists.
        /// </summary>
        private List<AppCommandBase> m_cmds;
        #endregion

        #region Constructor, Dispose

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Command context.</param>
        /// <param name="currentBatchID">Current batchID.</param>
        /// <param name="currentSampleID">current sampleID.</param>
        /// <param name="isMethodEditing">method editing indicator.</param>
        [CommandEntry()]
        public CmdIcpReflectSQParams(AppCommandContext context, short currentBatchID, short currentSampleID, bool isMethodEditing)
            : base(context)
        {
            m_batchID = currentBatchID;
            m_sampleID = currentSampleID;
            m_isMethodEditing = isMethodEditing;
            m_cmds = new List<AppCommandBase>();
        }

        /// <summary>
        /// hidden method.
        /// </summary>
        /// <param name="disposing">disposing not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_cmds != null)
                {
                    foreach (AppCommandBase acb in m_cmds)
                    {
                        acb.Dispose();
                    }
                    m_cmds.Clear();
                    m_cmds = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Command Overridden Methods

        /// <summary>
        /// Get command type.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        /// <summary>
        /// Get undo availability.
        /// </summary>
        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// Do this command.
        /// </summary>
        /// <returns>command results.</returns>
        public override object Do()
        {
            object ret = null;

            // When editing is already under way, the caller owns the session, so the method is
            // neither imported from the sample nor is a new session started; the session is still
            // ended below in both cases.
            if (!m_isMethodEditing)
            {
                m_cmds.Add(new CmdIcpStartMethodEditing(Context));
                m_cmds.Add(new CmdIcpImportMethodFromSample(Context, m_batchID, m_sampleID));
            }
            m_cmds.Add(new CmdIcpApplyMethodToAllSamples(Context, m_batchID));
            // The working method is cleared before editing ends, so the applied parameters survive
            // only in the samples.
            m_cmds.Add(new CmdMethodClear(Context));
            m_cmds.Add(new CmdIcpEndMethodEditing(Context));

            // The subcommands run strictly in the order they were added; only the result of the
            // last one, ending method editing, is returned.
            for (int i = 0; i < m_cmds.Count; i++)
            {
                // An exception stops the sequence, so a method editing session started here can be
                // left open.
                ret = m_cmds[i].Do();
            }

            return ret;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>base parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] { m_batchID, m_sampleID, m_isMethodEditing };
        }
        #endregion
    }
}
