using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// "IcpAddMethodIRElement(elementName, tuneStep)": adds a numerator of the isotope-ratio method,
    /// an analyte of the element at the tune step (the ratio table's new rows); its masses and
    /// abundances are set after.
    /// </summary>
    [CommandClass("IcpAddMethodIRElement")]
    public sealed class CmdIcpAddMethodIRElement : IcpAppCommandBase
    {
        private readonly string m_elementName;
        private readonly int m_tuneStep;
        private readonly CmdIcpAddMethodTargetCompound m_add;
        private CmdSetMethodTargetCompoundAttributes m_set;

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
            m_set = new CmdSetMethodTargetCompoundAttributes(Context, new short[] { rowId.CompoundId }, new NameValue[] {
                new NameValue("IRUsedFlag", true),
                new NameValue("IRElementName", m_elementName),
                new NameValue("TuneStep", m_tuneStep) });
            m_set.Do();
            return rowId;
        }

        public override object Undo()
        {
            m_set.Undo();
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
                if (m_set != null)
                {
                    m_set.Dispose();
                }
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
