using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Icpms = Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the IntegrateIntegStandardData command. 
    /// </summary>
    [CommandClass("IntegrateIntegStandardData")]
    public sealed class CmdIntegrateIntegStandardData : IcpAppCommandBase
    {

        /// <summary>
        /// Always an array; the single-id constructor wraps its id in an array of length one.
        /// </summary>
        private short[] m_compoundId;
        /// <summary>
        /// The constructor of the IntegrateIntegStandardData command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="compoundId">compound Id</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdIntegrateIntegStandardData(AppCommandContext context, short compoundId)
            : base(context)
        {
            // Construct the Command
            m_compoundId = new short[1];
            m_compoundId[0] = compoundId;
        }

        /// <summary>
        /// The constructor of the IntegrateIntegStandardData command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="compoundId">compound Id</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdIntegrateIntegStandardData(AppCommandContext context, short[] compoundId)
            : base(context)
        {
            // Construct the Command
            m_compoundId = compoundId;
        }

        /// <summary>
        /// The type of the IntegrateIntegStandardData command. 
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
            // Does nothing when no integration standard data has been opened.
            if (MethodSetupSession.GetInstance(Context).IntegStdChromObj == null)
            {
                return null;
            }

            // A null array throws here; an empty array does nothing.
            foreach (short id in m_compoundId)
            {
                MethodSetupSession.GetInstance(Context).IntegrateIntegrationStdFile(id);
            }

            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            // Always replays through the array overload, even when the command was built with a
            // single id.
            object[] pars = new object[] {m_compoundId};
            return pars; // the constructor parameters
        }

    }
}
