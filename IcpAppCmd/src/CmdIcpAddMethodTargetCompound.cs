using System.Linq;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpAddMethodTargetCompound()": adds an analyte with the next free compound ID and the
    /// defaults of an ICP analyte (MethodSetupSession.GetTargetCompoundDefault: a target at m/z 2,
    /// tune step 1, as the analytes loaded from acquired data start) to the method. Once done,
    /// the parameters hold the ID it was given (the analyte list reads it to set the new
    /// analyte's mass, tune step and levels).
    /// </summary>
    [CommandClass("IcpAddMethodTargetCompound")]
    public sealed class CmdIcpAddMethodTargetCompound : IcpAppCommandBase
    {
        private readonly CmdAddMethodTargetCompound m_add;
        private CmdSetMethodTargetCompoundAttributes m_set;
        private short m_compoundId = -1;

        [CommandEntry()]
        public CmdIcpAddMethodTargetCompound(AppCommandContext context)
            : base(context)
        {
            m_add = new CmdAddMethodTargetCompound(context);
        }

        public override CommandType Type
        {
            get { return CommandType.QuantMethod; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            TargetCompoundRowId rowId = (TargetCompoundRowId)m_add.Do();
            m_compoundId = rowId.CompoundId;
            // The m/z and tune step go first: the session's ISTD flag handler reads them.
            NameValue[] defaults = MethodSetupSession.GetInstance(Context).GetTargetCompoundDefault()
                .OrderBy(d => d.Name != "MZ" && d.Name != "TuneStep").ToArray();
            m_set = new CmdSetMethodTargetCompoundAttributes(Context, new short[] { m_compoundId }, defaults);
            m_set.Do();
            return rowId;
        }

        /// <summary>Removes the analyte, with the defaults it was given.</summary>
        public override object Undo()
        {
            return m_add.Undo();
        }

        public override object[] GetParameters()
        {
            return new object[] { m_compoundId };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_add.Dispose();
                if (m_set != null)
                {
                    m_set.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
