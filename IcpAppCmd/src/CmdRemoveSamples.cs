using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "RemoveSamples": the samples named with RemoveSample are removed from their batch, with
    /// what belongs to them, as one command; Undo puts them back.
    /// </summary>
    [CommandClass("RemoveSamples")]
    public sealed class CmdRemoveSamples : IcpAppCommandBase
    {
        private readonly List<CmdRemoveSample> m_commands = new List<CmdRemoveSample>();

        public CmdRemoveSamples(AppCommandContext context)
            : base(context)
        {
        }

        public void RemoveSample(short batchId, short sampleId)
        {
            m_commands.Add(new CmdRemoveSample(Context, batchId, sampleId));
        }

        public override CommandType Type
        {
            get { return CommandType.Modification; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            foreach (CmdRemoveSample command in m_commands)
            {
                command.Do();
            }
            return null;
        }

        public override object Undo()
        {
            for (int i = m_commands.Count - 1; i >= 0; i--)
            {
                m_commands[i].Undo();
            }
            return null;
        }

        public override object[] GetParameters()
        {
            List<object> parameters = new List<object>();
            foreach (CmdRemoveSample command in m_commands)
            {
                parameters.AddRange(command.GetParameters());
            }
            return parameters.ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (CmdRemoveSample command in m_commands)
                {
                    command.Dispose();
                }
                m_commands.Clear();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// "CloseSQGlobFile()": ends the editing of the semi-quant basic parameters file.
    /// </summary>
    [CommandClass("CloseSQGlobFile")]
    public sealed class CmdCloseSQGlobFile : IcpAppCommandBase
    {
        [CommandEntry]
        public CmdCloseSQGlobFile(AppCommandContext context)
            : base(context)
        {
        }

        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        public override object Do()
        {
            SQGlobDataSetWrapper.EndEditSQGlob(Context);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { };
        }
    }

    /// <summary>
    /// "ClearIntegStandardData()": the integration standard opened for the method is let go.
    /// </summary>
    [CommandClass("ClearIntegStandardData")]
    public sealed class CmdClearIntegStandardData : IcpAppCommandBase
    {
        [CommandEntry]
        public CmdClearIntegStandardData(AppCommandContext context)
            : base(context)
        {
        }

        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        public override object Do()
        {
            MethodSetupSession.GetInstance(Context).ClearIntegrationStdFile();
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { };
        }
    }
}
