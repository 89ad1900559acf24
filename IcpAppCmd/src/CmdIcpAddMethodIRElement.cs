using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpAddMethodIRElement(elementName, tuneStep)": adds a numerator of the isotope-ratio method,
    /// an analyte of the element with the method's defaults at the tune step (the ratio table's
    /// new rows), named for the element, with the levels of the other analytes; its masses and
    /// abundances are set after.
    /// </summary>
    [CommandClass("IcpAddMethodIRElement")]
    public sealed class CmdIcpAddMethodIRElement : IcpAppCommandBase
    {
        private readonly string m_elementName;
        private readonly int m_tuneStep;
        private readonly CmdIcpAddMethodTargetCompound m_add;
        private readonly List<AppCommandBase> m_cmds = new List<AppCommandBase>();

        [CommandEntry()]
        public CmdIcpAddMethodIRElement(AppCommandContext context, string elementName, int tuneStep)
            : base(context)
        {
            m_elementName = elementName;
            m_tuneStep = tuneStep;
            m_add = new CmdIcpAddMethodTargetCompound(context);
        }

        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            TargetCompoundRowId rowId = (TargetCompoundRowId)m_add.Do();
            // The tune step goes first: the method's handlers of the other columns read it.
            List<NameValue> attributes = new List<NameValue> { new NameValue("TuneStep", m_tuneStep) };
            attributes.AddRange(System.Array.FindAll(MethodSetupSession.GetInstance(Context).GetTargetCompoundDefault(), v => v.Name != "TuneStep"));
            attributes.AddRange(new NameValue[] {
                new NameValue("IRUsedFlag", true),
                new NameValue("IRElementName", m_elementName),
                new NameValue("CompoundName", m_elementName) });
            m_cmds.Add(new CmdSetMethodTargetCompoundAttributes(Context, new short[] { rowId.CompoundId }, attributes.ToArray()));
            // The calibration levels of the other analytes, as every compound of the method has
            // them (the apply takes the method's levels from each compound).
            foreach (QuantitationDataSet.TargetCompoundRow compound in Context.MethodDataSet.TargetCompound.Select("CompoundID<>" + rowId.CompoundId))
            {
                foreach (QuantitationDataSet.CalibrationRow level in compound.GetCalibrationRows())
                {
                    m_cmds.Add(new CmdAddMethodCalibration(Context, rowId.CompoundId, level.LevelID));
                    m_cmds.Add(new CmdSetMethodCalibrationAttribute(Context, rowId.CompoundId, level.LevelID, "LevelName", level["LevelName"]));
                }
                break;
            }
            foreach (AppCommandBase cmd in m_cmds)
            {
                cmd.Do();
            }
            return rowId;
        }

        public override object Undo()
        {
            for (int i = m_cmds.Count - 1; i >= 0; i--)
            {
                m_cmds[i].Undo();
            }
            return m_add.Undo();
        }

        public override object[] GetParameters()
        {
            return new object[] { m_elementName, m_tuneStep };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_add.Dispose();
                m_cmds.ForEach(cmd => cmd.Dispose());
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// "IcpAddMethodIRDenominator(compoundId, denominatorId, attributes)": adds a denominator to
    /// a numerator of the isotope-ratio method and sets its attributes.
    /// </summary>
    [CommandClass("IcpAddMethodIRDenominator")]
    public sealed class CmdIcpAddMethodIRDenominator : IcpAppCommandBase
    {
        private readonly IRDenominatorRowId m_rowId;
        private readonly NameValue[] m_attributes;
        private readonly CmdIcpSetMethodIRDenominatorAttributes m_set;

        [CommandEntry()]
        public CmdIcpAddMethodIRDenominator(AppCommandContext context, short compoundId, short denominatorId, NameValue[] attributes)
            : base(context)
        {
            m_rowId = new IRDenominatorRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, denominatorId);
            m_attributes = attributes;
            m_set = new CmdIcpSetMethodIRDenominatorAttributes(context, compoundId, denominatorId, attributes);
        }

        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            MethodDataSet dataSet = Context.MethodDataSet;
            try
            {
                dataSet.BeginChange();
                m_rowId.AddRowTo(dataSet);
            }
            finally
            {
                dataSet.EndChange();
            }
            return m_set.Do();
        }

        public override object Undo()
        {
            m_set.Undo();
            MethodDataSet dataSet = Context.MethodDataSet;
            try
            {
                dataSet.BeginChange();
                m_rowId.RemoveRowFrom(dataSet);
            }
            finally
            {
                dataSet.EndChange();
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_rowId.CompoundId, m_rowId.DenominatorId, m_attributes };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_set.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
