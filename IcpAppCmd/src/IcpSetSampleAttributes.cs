using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// An Undoable and Redoable command that set batch sample attributes.
    /// </summary>
    [CommandClass("IcpSetSampleAttributes")]
    public class CmdIcpSetSampleAttributes : IcpAppCommandBase
    {
        #region Class members
        private short m_batchId;
        private IDValue[] m_attributes;
        /// <summary>
        /// The column key is passed straight to every child, so all samples in one command change
        /// the same column.
        /// </summary>
        private string m_columnKey;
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
        /// Initializes a new instance of the CmdIcpSetSampleAttributes command which sets a column attribute of the given samples in the batch.
        /// 1) This command creates child commands CmdSetSampleAttribute depends the input attribute number.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">the batch id</param>        
        /// <param name="attributes">the attributes</param>
        /// <param name="columnKey">The column id</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpSetSampleAttributes(AppCommandContext context, short batchId, IDValue[] attributes, string columnKey) : base(context) {
            m_batchId = batchId;
            m_attributes = attributes;
            m_columnKey = columnKey;
            m_cmds = new List<CmdSetSampleAttribute>();
            // Each IDValue gives one child command for sample attr.ID; duplicate IDs give more
            // than one child for the same sample, and the last one wins on Do.
            foreach (IDValue attr in attributes) {
                m_cmds.Add(new CmdSetSampleAttribute(context, batchId, attr.ID, columnKey, attr.Value));
            }
        }
        #endregion

        #region CommandBase Abstract members
        /// <summary>
        /// Gets whether the command is reversible or not
        /// </summary>
        public override bool Reversible {
            get { return true; }
        }

        /// <summary>
        /// Gets the command type
        /// </summary>
        public override CommandType Type {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Changes the sample attributes.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Do() {
            object res = null;
            // Children run forward on Do and Redo and backward on Undo, so repeated writes to the
            // same cell unwind in the right order.
            for (int i = 0; i < m_cmds.Count; i++) {
                res = m_cmds[i].Do();
            }
            return res;
        }

        /// <summary>
        /// Changes undo operation, the sample attributes change back to the original.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Undo() {
            object res = null;
            for (int i = m_cmds.Count-1; 0 <= i; i--) {
                res = m_cmds[i].Undo();
            }
            return res;
        }

        /// <summary>
        /// Changes the sample attributes again.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Redo() {
            object res = null;
            for (int i = 0; i < m_cmds.Count; i++) {
                res = m_cmds[i].Redo();
            }
            return res;
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters() {
            // The values go back wrapped in IDValuesParameter, in the same order as the command
            // entry constructor.
            return new object[] { m_batchId, new IDValuesParameter(m_attributes), m_columnKey };
        }
        #endregion
    }

    /// <summary>
    /// A command that sets a sample attribute of all samples in a batch.
    /// </summary>
    [CommandClass("SetSampleAttributeToAll")]
    public sealed class CmdSetSampleAttributeToAll : IcpAppCommandBase
    {
        #region Class members
        private short m_batchId;
        private string m_name;
        private object m_value;
        #endregion

        #region Command Entry
        /// <summary>
        /// Initializes a new instance of the CmdSetSampleAttributeToAll command which is to set an arbitrary sample attribute specified by the name for all samples of the batch
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">the batch id</param>
        /// <param name="name">The attribute name</param>
        /// <param name="value">The attribute value</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdSetSampleAttributeToAll(AppCommandContext context, short batchId, string name, object value) : base(context) {
            m_batchId = batchId;
            m_name = name;
            m_value = value;
        }
        #endregion
        #region CommandBase Abstract members
        /// <summary>
        /// Gets the command type
        /// </summary>
        public override CommandType Type {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Changes the sample attribute of every sample in the batch.
        /// </summary>
        /// <returns>null, nothing returned</returns>
        public override object Do() {
            // Rows are chosen by the batch filter at the moment Do runs, so samples added later
            // are not affected by an earlier call.
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])Context.BatchDataSet.Batch.Select(string.Format("BatchID={0}", m_batchId));
            // The child commands are not kept, and Reversible is not overridden here, so undo
            // depends on the base class default.
            foreach (QuantitationDataSet.BatchRow row in batchRows) {
                // Each row's own BatchID and SampleID address the child, and one value goes to
                // every sample.
                CmdSetSampleAttribute cmd = new CmdSetSampleAttribute(Context, row.BatchID, row.SampleID, m_name, m_value);
                cmd.Do();
            }
            return null;
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters() {
            return new object[] { m_batchId, m_name, m_value };
        }
        #endregion
    }

}
