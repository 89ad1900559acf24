using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the NewMethod command. 
    /// </summary>
    [CommandClass("NewMethod")]
    public sealed class CmdNewMethod : IcpAppCommandBase
    {
        private short m_batchId;
        /// <summary>
        /// The constructor of the NewMethod command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="batchId">the batch Id to specify the method</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdNewMethod(AppCommandContext context, short batchId)
            : base(context)
        {
            // Construct the Command
            m_batchId = batchId;
        }

        /// <summary>
        /// The type of the NewMethod command. 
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
            // The quantitative method is reset first, then the semi-quantitative one; both run on
            // the same context.
            MethodSetupSession.GetInstance(Context).IcpNewMethod(m_batchId);

            SemiQMethodSetupSession.GetInstance(Context).IcpNewMethod();
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {m_batchId};
            return pars; // the constructor parameters
        }
    }
}
