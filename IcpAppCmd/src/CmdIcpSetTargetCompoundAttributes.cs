using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// An Undoable and Redoable command that sets target compound attributes of samples in a batch.
    /// </summary>
    [CommandClass("IcpSetTargetCompoundAttributes")]
	public class CmdIcpSetTargetCompoundAttributes : IcpAppCommandBase {
        #region Class members
        private short m_batchId;
        private short[] m_sampleIds;
        private short[] m_compoundIds;
        private NameValue[] m_attributes;
        private List<AppCommandBase> m_cmds;
        private IDValue[] m_idAttributes;
        private bool m_toSamples;
        string m_columnKey = string.Empty;
        private bool m_changeCal;
        private bool m_applyAllSamples;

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
        /// Initializes a new instance of the command which sets target compounds attributes in a batch basis.
        ///  1) CmdSetTargetCompoundAttribute apply to target compounds in samples list.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">The batch ID</param>
        /// <param name="sampleIds">The sample ID list</param>
        /// <param name="compoundIds">The compound ID list</param>
        /// <param name="toSamples">Apply toSamples: one sample = mutiples analytes or one analyte = multiple samples</param>
        /// <param name="attributes">The compound attribute collection</param>
        /// <param name="applyAllSamples">Apply to all samples or current sample</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpSetTargetCompoundAttributes(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, bool toSamples, NameValue[] attributes, bool applyAllSamples)
            : base(context) {
            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundIds = compoundIds;
            m_toSamples = toSamples;
            m_applyAllSamples = applyAllSamples;
            m_attributes = attributes;
            m_cmds = new List<AppCommandBase>();
            // m_changeCal is set to true here and never read by any code shown in this class.
            m_changeCal = true;
            // With toSamples true, every sample gets the attributes for compoundIds[0] only;
            // otherwise every compound gets them for sampleIds[0] only, so the unused array must
            // still have at least one element.
            if (toSamples) {
                foreach (short sampleID in sampleIds) {
                    // Children are grouped by sample or by compound, with the attributes in their
                    // given order inside each group, so duplicates resolve to the last value.
                    foreach(NameValue attr in attributes)
                        m_cmds.Add(new CmdSetTargetCompoundAttribute(context, batchId, sampleID, compoundIds[0], attr.Name, attr.Value, applyAllSamples));
                }
            }
            else {
                foreach (short compoundID in compoundIds) {
                    foreach (NameValue attr in attributes)
                        m_cmds.Add(new CmdSetTargetCompoundAttribute(context, batchId, sampleIds[0], compoundID, attr.Name, attr.Value, applyAllSamples));
                }
            }

        }

        /// <summary>
        /// Initializes a new instance of the command which sets target compounds attributes in a batch basis.
        ///  1) CmdSetTargetCompoundAttribute apply to target compounds in samples list.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">The batch ID</param>
        /// <param name="sampleIds">The sample ID list</param>
        /// <param name="compoundIds">The compound ID list</param>
        /// <param name="toSamples">Apply toSamples: one sample = mutiples analytes or one analyte = multiple samples</param>
        /// <param name="attributes">The compound attribute collection</param>
        /// <returns></returns>
        public CmdIcpSetTargetCompoundAttributes(AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, bool toSamples, params NameValue[] attributes)
            : this(context, batchId, sampleIds, compoundIds, toSamples, attributes, false) { }


        /// <summary>
        /// The command is used to update one column of a list of targets in a sample.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="batchId">The batch ID</param>
        /// <param name="sampleId">The sample ID</param>
        /// <param name="attributes">The compound ID and value collection</param>
        /// <param name="columnKey">The column key</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpSetTargetCompoundAttributes(AppCommandContext context, short batchId, short sampleId, IDValue[] attributes, string columnKey) : base(context) {
            // This form leaves m_compoundIds and m_attributes null and sets m_idAttributes, which
            // GetParameters uses to tell the two forms apart.
            m_batchId = batchId; m_sampleIds = new short[] { sampleId }; m_idAttributes = attributes; m_columnKey = columnKey;            m_cmds = new List<AppCommandBase>();
            foreach (IDValue attr in attributes) {
                // Each IDValue here is a compound ID and its value for one sample, and
                // applyAllSamples is always false.
                m_cmds.Add(new CmdSetTargetCompoundAttribute(context, batchId, sampleId, attr.ID, columnKey, attr.Value, false));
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
        /// Changes a target compound attribute from attributes.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Do() {
            object res = null;
            for (int i = 0; i < m_cmds.Count; i++) {
                res = m_cmds[i].Do();
           }
            return res;
        }

        /// <summary>
        /// Changes undo operation, a compound changes back to the original.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Undo() {
            object res = null;
            for (int i = m_cmds.Count - 1; 0 <= i; i--) {
                res = m_cmds[i].Undo();
            }
            return res;
        }

        /// <summary>
        /// Changes the target compound attributes again.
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
            // A null m_idAttributes marks the name/value form; its parameters include
            // applyAllSamples, so a replay through them keeps the original value.
            if (m_idAttributes == null) {
                return new object[] { m_batchId, m_sampleIds, m_compoundIds, m_toSamples, new NameValuesParameter(m_attributes), m_applyAllSamples };
            }
            else {
                return new object[] { m_batchId, m_sampleIds[0], new IDValuesParameter(m_idAttributes), m_columnKey };
            }
        }
        #endregion    
	}
}
