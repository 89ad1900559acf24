/*
 * Clears the current quant method as a parameterless method command. Do calls ClearMethod directly
 * on the method data set, with no method setup session involved, and returns null; the action
 * string is a fixed text.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    [CommandClass("QuantMethodClear")]
    public sealed class CmdMethodClear : AppCommandBase
    {
        [CommandEntry]
        public CmdMethodClear(AppCommandContext context)
            : base(context)
        {
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            this.Context.MethodDataSet.ClearMethod();

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { };
        }

        public override string GetActionString()
        {
            return ActionStrings.CmdMethodClear;
        }
    }
}
