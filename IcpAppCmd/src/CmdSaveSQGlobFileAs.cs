using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Icpms = Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the SaveSQGlobFileAs command. 
    /// </summary>
    [CommandClass("SaveSQGlobFileAs")]
    public sealed class CmdSaveSQGlobFileAs : IcpAppCommandBase
    {
        private string m_xmlFullPath;
        /// <summary>
        /// The constructor of the SaveSQGlobFileAs command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="xmlFullPath">the full XML file path</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdSaveSQGlobFileAs(AppCommandContext context, string xmlFullPath)
            : base(context)
        {
            // Construct the Command
            m_xmlFullPath = xmlFullPath;
        }

        /// <summary>
        /// The type of the SaveSQGlobFileAs command. 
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
            // The file is saved first, and then every semi-quantitative result of the active batch
            // is set to be processed again, even if the save wrote nothing new.
            SQGlobDataSetWrapper.GetInstance(Context).SaveAs(m_xmlFullPath);
            Batch batch = BatchAnalysisContext.GetActiveBatch();
            batch.SetSQProcessForceAll();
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
