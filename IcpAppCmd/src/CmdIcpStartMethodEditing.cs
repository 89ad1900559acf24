using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// The command to start the method setup sessions.
    /// </summary>
    [CommandClass("IcpStartMethodEditing")]
	public sealed class CmdIcpStartMethodEditing : IcpAppCommandBase {
        #region Command Entry
        /// <summary>
        /// Initializes a new instance of the CmdIcpStartMethodEditing command which puts the methods into editing mode.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpStartMethodEditing(AppCommandContext context) : base(context) {
        }
        #endregion

        #region CommandBase Abstract members
        /// <summary>
        /// Gets the command type which is NORMAL
        /// </summary>
        public override CommandType Type {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// The command puts IR and SemiQuant methods into editing mode.
        /// </summary>
        /// <returns>null, nothing returned</returns>
        public override object Do() {
            //StartMethodSetup
            MethodSetupSession.StartMethodSetup(Context);
            // The IR session starts before the SemiQuant session, and both always start; nothing
            // here can undo either.
            SemiQMethodSetupSession.StartMethodSetup(Context);
            
            return null;
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters() {
            // There are no creation parameters because the command works only on the context.
            return new object[] {  };
        }
        #endregion
    }
}
