/*
 * Removes a compound from the method by delegating to CmdRemoveMethodTargetCompound with the
 * stored compound ID. Do builds that inner command, runs it and returns its result. Dispose
 * releases whatever commands are held in m_cmds.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Define CmdIcpRemoveMethodIRElement.
    /// </summary>
    [CommandClass("IcpRemoveMethodIRElement")]
    public class CmdIcpRemoveMethodIRElement : IcpAppCommandBase
    {
        #region Fields
        /// <summary>
        /// compoundID.
        /// </summary>
        private short m_compoundId;
        /// <summary>
        /// Comamnds lists.
        /// </summary>
        private List<AppCommandBase> m_cmds;
        #endregion
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Command context.</param>
        /// <param name="compoundID">compoundID.</param>
        [CommandEntry()]
        public CmdIcpRemoveMethodIRElement(AppCommandContext context, short compoundID)
            : base(context)
        {
            m_compoundId = compoundID;
        }

        /// <summary>
        /// create Commands.
        /// </summary>
        /// <returns>create commands.</returns>
        private AppCommandBase CreateCommands()
        {
            // A new inner command is built on every call, bound to this command's current Context.
            return new CmdRemoveMethodTargetCompound(Context, m_compoundId);
        }
        /// <summary>
        /// hidden method.
        /// </summary>
        /// <param name="disposing">disposing not.</param>
        protected override void Dispose(bool disposing)
        {
            // Child commands are released only on an explicit dispose. Setting the list to null
            // makes a second Dispose skip this block.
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

        #region Command Overriden Methods
        /// <summary>
        /// Get command type.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        /// <summary>
        /// Do this command.
        /// </summary>
        /// <returns>command results.</returns>
        public override object Do()
        {
            object ret = null;
            // The result is passed through unchanged from the inner command's Do.
            ret = CreateCommands().Do();
            return ret;
        }

        /// <summary>
        /// Get command paratemters.
        /// </summary>
        /// <returns>compoundID.</returns>
        public override object[] GetParameters()
        {
            // Only the compound ID is reported, which matches the constructor's arguments apart
            // from the context.
            return new object[] { m_compoundId };
        }
        #endregion
    }
}
