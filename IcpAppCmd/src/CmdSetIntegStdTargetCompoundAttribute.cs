using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the SetIntegStdTargetCompoundAttribute command. 
    /// </summary>
    [CommandClass("SetIntegStdTargetCompoundAttribute")]
    public sealed class CmdSetIntegStdTargetCompoundAttribute : IcpAppCommandBase
    {
        private short m_compoundId;
        private NameValue[] m_param;
        private short[] m_ids;
        /// <summary>
        /// A second copy of the context; Do uses this one rather than the base Context.
        /// </summary>
        private AppCommandContext m_context;
        /// <summary>
        /// The constructor of the SetIntegStdTargetCompoundAttribute command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="compoundId">the compound ID to be set</param>
        /// <param name="name">the name of the compound</param>
        /// <param name="value">the value of the compound</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdSetIntegStdTargetCompoundAttribute(AppCommandContext context, short compoundId, string name, object value)
            : base(context)
        {
            // Construct the Command
            m_context = context;
            m_compoundId = compoundId;
            // The single-value overload wraps its arguments as one id and one name/value pair.
            m_ids = new short[1] ;
            m_param = new NameValue[1];
            m_ids[0] = compoundId;
            m_param[0] = new NameValue(name, value);
        }

        /// <summary>
        /// The constructor of the SetIntegStdTargetCompoundAttribute command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="compoundId">the compound ID to be set</param>
        /// <param name="param">the parameters of the compound</param>
        /// <returns>Null.</returns>
        public CmdSetIntegStdTargetCompoundAttribute(AppCommandContext context, short[] compoundId,
            NameValue[] param)
            : base(context)
        {
            // Construct the Command
            m_context = context;
            m_ids = compoundId;
            m_param = param;
        }

        /// <summary>
        /// The type of the SetTargetCompoundAttribute command. 
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Whether the command can be undone.
        /// </summary>
        public override bool Reversible
        {
            get
            {
                // The old attribute values are not kept, so the command is reported as not
                // undoable.
                return false;
            }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns> Null.</returns>
        public override object Do()
        {
            foreach (short compoundId in m_ids)
            {
                // Every pair is applied to every id, so 3 ids and 2 pairs make 6 calls, in
                // id-major order.
                foreach (NameValue nv in m_param)
                {
                    MethodSetupSession.GetInstance(m_context).SetIntegStdTargetCompoundAttribute(compoundId, nv.Name, nv.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            // Pairs are wrapped in NameValuesParameter for recording, and replay goes through the
            // array overload.
            object[] pars = new object[] { m_ids, new NameValuesParameter(m_param)};
            return pars; // the constructor parameters
        }
    }
}
