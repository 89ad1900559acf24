using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the OpenSQGlobFile command. 
    /// </summary>
    [CommandClass("OpenSQGlobFile")]
    public sealed class CmdOpenSQGlobFile : IcpAppCommandBase
    {
        private string m_xmlFullPath;
        /// <summary>
        /// The constructor of the OpenSQGlobFile command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="xmlFullPath">fill the full XML file path</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdOpenSQGlobFile(AppCommandContext context, string xmlFullPath)
            : base(context)
        {
            // Construct the Command
            m_xmlFullPath = xmlFullPath;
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
            // A static call that starts editing from the given file; no instance is looked up
            // first.
            SQGlobDataSetWrapper.StartEditSQGlob(m_xmlFullPath,Context);
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {m_xmlFullPath};
            return pars; // the constructor parameters
        }
    }
}
