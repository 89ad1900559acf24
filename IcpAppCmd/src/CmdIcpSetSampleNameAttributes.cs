using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// An Undoable and Redoable command that set batch sample names.
    /// </summary>
    [CommandClass("IcpSetSampleNameAttributes")]
    public class CmdIcpSetSampleNameAttributes : IcpAppCommandBase
    {
        /// <summary>
        /// The column is fixed to the sample name column; callers give only sample IDs and names.
        /// </summary>
        private static string ColumnKey = SchemaConsts.BatchSampleName;

        #region Class members
        private short m_batchId;
        private IDValue[] m_attributes;
        private List<CmdSetSampleAttribute> m_cmds;
        #endregion
        #region IDisposable members

        /// <summary>
        /// The Dispose(bool) method implements the Disposable pattern and calls the virtual Dispose method.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_cmds != null)
            {
                foreach (AppCommandBase cmd in m_cmds)
                {
                    cmd.Dispose();
                }
                m_cmds.Clear();
                m_cmds = null;
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Command Entry
        /// <summary>
        /// Initializes a new instance of the CmdIcpSetSampleNameAttributes command which sets the sample names of the given samples in the batch.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">the batch id</param>        
        /// <param name="attributes">the attributes</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpSetSampleNameAttributes(AppCommandContext context, short batchId, IDValue[] attributes): base(context)
        {
            m_batchId = batchId;            
            m_attributes = attributes;
            // Only the sample name column is touched, one child per attribute, in the same order
            // as the array.
            m_cmds = new List<CmdSetSampleAttribute>();
            foreach (IDValue attr in attributes)
            {
                // Duplicate sample IDs give several children; the last value stays after Do, and
                // Undo in reverse order brings back the first original.
                m_cmds.Add(new CmdSetSampleAttribute(context, batchId, attr.ID, ColumnKey, attr.Value));
            }
        }
        #endregion

        #region CommandBase Abstract members
        /// <summary>
        /// Gets whether the command is reversible or not
        /// </summary>
        public override bool Reversible
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the command type
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Changes the sample names.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Do()
        {
            object res = null;
            for (int i = 0; i < m_cmds.Count; i++)
            {
                res = m_cmds[i].Do();
            }
            return res;
        }

        /// <summary>
        /// Changes undo operation, the sample names change back to the original.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Undo()
        {
            object res = null;
            // Reverse order makes sure duplicate writes to one sample unwind to the value from
            // before the first Do.
            for (int i = m_cmds.Count-1; 0<=i; i--)
            {
                res = m_cmds[i].Undo();
            }
            return res;
        }

        /// <summary>
        /// Changes the sample names again.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Redo()
        {
            object res = null;
            for (int i = 0; i < m_cmds.Count; i++)
            {
                res = m_cmds[i].Redo();
            }
            return res;
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // The values go back wrapped in IDValuesParameter, in the same order as the command
            // entry constructor.
            return new object[] { m_batchId, new IDValuesParameter(m_attributes) };
        }
        #endregion
    }
}
