/*
 * One-way command with no arguments that ends method setup in the ordinary method setup session
 * for the current context and then in the semi-quantitative one.
 */
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpEndMethodEditing()"
    /// </summary>
    [CommandClass("IcpEndMethodEditing")]
	public sealed class CmdIcpEndMethodEditing : IcpAppCommandBase
    {
        [CommandEntry]
        public CmdIcpEndMethodEditing(AppCommandContext context)
            : base(context)
        {
        }

        public override CommandType Type
        {
            get { return CommandType.OneWay; }
        }

        public override object Do()
        {
			// The ordinary session is ended first. If that call throws, the semi-quantitative
			// session is not ended.
			MethodSetupSession.GetInstance(Context).EndMethodSetup();
            SemiQMethodSetupSession.GetInstance(Context).EndMethodSetup();
			return null;
        }

		public override object[] GetParameters()
		{
			return new object[] {};
		}
	}
}
