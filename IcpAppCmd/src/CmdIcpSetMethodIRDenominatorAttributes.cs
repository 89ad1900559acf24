using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// An Undoable and Redoable command that sets IR denominator attributes of a compound in method.
    /// </summary>
    [CommandClass("IcpSetMethodIRDenominatorAttributes")]
    public class CmdIcpSetMethodIRDenominatorAttributes : IcpAppCommandBase {
        #region Class members
        private short m_compoundID;
        private short m_denomitorID;
        private NameValue[] m_attributes;
        private List<AppCommandBase> m_cmds;
        #endregion
        #region IDisposable members

        /// <summary>
        /// The Dispose(bool) method implements the Disposable pattern and calls the virtual Dispose method.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Children are disposed only on an explicit Dispose, and the list is set to null so a
            // second call skips this block.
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
        /// Initializes a new instance of the command which sets IR denominator attributes.
        ///  1) CmdIcpSetMethodIRDenominatorAttribute is created for each attribute.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="compoundID">The compound ID</param>
        /// <param name="denomitorID">The denominator ID</param>
        /// <param name="attributes">The attribute collection</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpSetMethodIRDenominatorAttributes(AppCommandContext context, short compoundID, short denomitorID, NameValue[] attributes) : base(context) {
            // The constructor only records the arguments and builds one child command per
            // attribute; nothing in the method changes until Do runs.
            m_compoundID = compoundID;
            m_denomitorID = denomitorID;
            m_attributes = attributes;
            m_cmds = new List<AppCommandBase>();
            // An empty attributes array gives no children, so Do, Undo and Redo each return null;
            // a null array throws here.
            foreach (NameValue attr in attributes) {
                m_cmds.Add(new CmdIcpSetMethodIRDenominatorAttribute(context, compoundID, denomitorID, attr.Name, attr.Value));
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
        /// Changes the denominator attributes in method.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Do() {
            object res = null;
            // Children run in the same order as the attributes array, so when a name appears twice
            // its later value is the one left in place.
            for (int i = 0; i < m_cmds.Count; i++) {
                res = m_cmds[i].Do();
            }
            return res;
        }

        /// <summary>
        /// Changes undo operation, the attributes change back to the original.
        /// </summary>
        /// <returns>the result of the last child command</returns>
        public override object Undo() {
            object res = null;
            // Undo runs the children in reverse, so a duplicate name steps back through each value
            // and ends at the value from before the first Do.
            for (int i = m_cmds.Count - 1; 0 <= i; i--) {
                res = m_cmds[i].Undo();
            }
            return res;
        }

        /// <summary>
        /// Changes the denominator attributes in method again.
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
            // The attributes go back wrapped in NameValuesParameter, matching the parameters of
            // the command entry constructor.
            return new object[] { m_compoundID, m_denomitorID, new NameValuesParameter(m_attributes) };
        }
        #endregion
    }
}
