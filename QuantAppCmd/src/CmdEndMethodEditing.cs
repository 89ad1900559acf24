/*
 * Ends method editing as a parameterless method command. Do calls EndMethodSetup on the session
 * obtained from the context and returns null, and the action string is a fixed text.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantEndMethodEditing")]
    public sealed class CmdEndMethodEditing : AppCommandBase
    {
        [CommandEntry]
        public CmdEndMethodEditing(AppCommandContext context)
            : base(context)
        {
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            MethodSetupSession.GetInstance(this.Context).EndMethodSetup();

            return null;
        }

        public override object[] GetParameters()
        {
            // The array is empty because the entry constructor takes only the context.
            return new object[] {};
        }


        public override string GetActionString()
        {
            return ActionStrings.CmdEndMethodEditing;
        }
    }
}
