using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the CmdNotifyImportAccomplish command. 
    /// </summary>
    [CommandClass("NotifyImportAccomplish")]
    public class CmdNotifyImportAccomplish : IcpAppCommandBase
    {
        /// <summary>
        /// The constructor of the CmdNotifyImportAccomplish command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <returns>Null.</returns>
        public CmdNotifyImportAccomplish(AppCommandContext context)
            : base(context)
        {
            // Construct the Command
        }

        /// <summary>
        /// The type of the command. 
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
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            return new object[0];
        }
    }
}
