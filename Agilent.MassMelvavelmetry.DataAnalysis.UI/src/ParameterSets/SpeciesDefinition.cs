using System;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// An ion species of a molecule M: how many M it holds, the modifier formula added (positive
    /// count) or lost (negative count), and the electrons added (positive) or removed (negative).
    /// The charge is minus the electron count: M+H with one electron removed is (1, -1, 1, "H"),
    /// M-H with one electron added is (1, 1, -1, "H"), a neutral M is (1, 0, 0, null).
    /// </summary>
    [Serializable]
    public class SpeciesDefinition : ISpeciesDefinition
    {
        private int m_baseCount;
        private int m_electronCount;
        private int m_modifierCount;
        private string m_modifierFormula;
        private string m_neutralLoss;
        private bool m_active;
        private string m_label;
        private int m_isobaricMassNumber;
        private bool m_hasChanged;
        private bool m_checkingSuspended;

        public SpeciesDefinition(int baseCount, int electronCount, int modifierCount, string modifierFormula, bool active)
        {
            m_baseCount = baseCount;
            m_electronCount = electronCount;
            m_modifierCount = modifierCount;
            m_modifierFormula = modifierFormula ?? string.Empty;
            m_active = active;
        }

        /// <summary>
        /// A species with a neutral loss is a NeutralLoss; one with a modifier is an Adduct
        /// (PositiveIon) when positive, a Deduct (NegativeIon) when negative, and when neutral by the
        /// sign of the modifier count; one without is a radical when charged, else neutral or an n-mer.
        /// </summary>
        public SpeciesType SpeciesType
        {
            get
            {
                if (!string.IsNullOrEmpty(m_neutralLoss))
                {
                    return SpeciesType.NeutralLoss;
                }
                if (m_modifierCount != 0)
                {
                    int charge = Charge;
                    return charge > 0 || (charge == 0 && m_modifierCount > 0) ? SpeciesType.Adduct : SpeciesType.Deduct;
                }
                if (m_electronCount != 0)
                {
                    return m_baseCount > 1 ? SpeciesType.RadicalNmer : SpeciesType.Radical;
                }
                return m_baseCount > 1 ? SpeciesType.Nmer : SpeciesType.Neutral;
            }
        }

        /// <summary>How many M the species holds.</summary>
        public int BaseCount
        {
            get { return m_baseCount; }
        }

        /// <summary>The formula added or lost (see the modifier count's sign).</summary>
        public string ModifierFormula
        {
            get { return m_modifierFormula; }
        }

        /// <summary>The formula a neutral species loses; empty for none.</summary>
        public string NeutralLoss
        {
            get { return m_neutralLoss ?? string.Empty; }
            set { m_neutralLoss = value; Changed(); }
        }

        public bool Active
        {
            get { return m_active; }
            set { m_active = value; }
        }

        /// <summary>The given label, else one built from the species, e.g. "[M+H]+" or "[2M-H]-".</summary>
        public string Label
        {
            get { return string.IsNullOrEmpty(m_label) ? BuildLabel() : m_label; }
            set { m_label = value; Changed(); }
        }

        public int Charge
        {
            get { return -m_electronCount; }
            set { m_electronCount = -value; Changed(); }
        }

        /// <summary>Positive or negative by the sign of the charge; a neutral species is unassigned.</summary>
        public IonPolarity Polarity
        {
            get { return m_electronCount < 0 ? IonPolarity.Positive : (m_electronCount > 0 ? IonPolarity.Negative : IonPolarity.Unassigned); }
            set
            {
                int size = Math.Abs(m_electronCount);
                m_electronCount = value == IonPolarity.Positive ? -size : (value == IonPolarity.Negative ? size : 0);
                Changed();
            }
        }

        public int IsobaricMassNumber
        {
            get { return m_isobaricMassNumber; }
            set { m_isobaricMassNumber = value; Changed(); }
        }

        /// <summary>The modifier formula when it is added, else empty.</summary>
        public string AdductFormula
        {
            get { return m_modifierCount > 0 ? m_modifierFormula : string.Empty; }
            set { SetModifier(value, 1); }
        }

        /// <summary>The modifier formula when it is lost, else empty.</summary>
        public string LossFormula
        {
            get { return m_modifierCount < 0 ? m_modifierFormula : string.Empty; }
            set { SetModifier(value, -1); }
        }

        public bool HasChanged
        {
            get { return m_hasChanged; }
        }

        public bool CheckingSuspended
        {
            get { return m_checkingSuspended; }
            set { m_checkingSuspended = value; }
        }

        /// <summary>The fields are always consistent; this only clears HasChanged.</summary>
        public void MakeConsistent()
        {
            m_hasChanged = false;
        }

        /// <summary>At least one M; a species that adds or loses a modifier names its formula, a neutral loss species its loss.</summary>
        public bool IsValid()
        {
            return m_baseCount >= 1 && (m_modifierCount == 0 || m_modifierFormula.Trim().Length > 0)
                && (m_neutralLoss == null || m_neutralLoss.Trim().Length > 0);
        }

        /// <summary>Deprecated in ISpeciesDefinition and called by nothing; formula arithmetic is not part of this class.</summary>
        public string MolecularFormula(string baseFormula)
        {
            throw new NotSupportedException("SpeciesDefinition.MolecularFormula is deprecated.");
        }

        /// <summary>Deprecated in ISpeciesDefinition and called by nothing; element masses are not part of this class.</summary>
        public double NeutralMassOfM(double ionMz)
        {
            throw new NotSupportedException("SpeciesDefinition.NeutralMassOfM is deprecated.");
        }

        public ISpeciesDefinition Clone()
        {
            return (SpeciesDefinition)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>Same M count, electrons, modifier, formula, neutral loss, activity, label and isobaric mass number.</summary>
        public bool Equals(ISpeciesDefinition other)
        {
            SpeciesDefinition o = other as SpeciesDefinition;
            return o != null && o.m_baseCount == m_baseCount && o.m_electronCount == m_electronCount
                && o.m_modifierCount == m_modifierCount && o.m_modifierFormula == m_modifierFormula
                && o.m_active == m_active && o.m_label == m_label && o.m_isobaricMassNumber == m_isobaricMassNumber
                && o.NeutralLoss == NeutralLoss;
        }

        public override string ToString()
        {
            return Label;
        }

        internal void WriteXmlAttributes(XmlWriter writer)
        {
            writer.WriteAttributeString("BaseCount", XmlConvert.ToString(m_baseCount));
            writer.WriteAttributeString("ElectronCount", XmlConvert.ToString(m_electronCount));
            writer.WriteAttributeString("ModifierCount", XmlConvert.ToString(m_modifierCount));
            writer.WriteAttributeString("ModifierFormula", m_modifierFormula);
            writer.WriteAttributeString("Active", XmlConvert.ToString(m_active));
            writer.WriteAttributeString("IsobaricMassNumber", XmlConvert.ToString(m_isobaricMassNumber));
            if (m_label != null)
            {
                writer.WriteAttributeString("Label", m_label);
            }
            if (m_neutralLoss != null)
            {
                writer.WriteAttributeString("NeutralLoss", m_neutralLoss);
            }
        }

        internal static SpeciesDefinition ReadXmlAttributes(XmlReader reader)
        {
            SpeciesDefinition sd = new SpeciesDefinition(XmlConvert.ToInt32(reader.GetAttribute("BaseCount")),
                XmlConvert.ToInt32(reader.GetAttribute("ElectronCount")), XmlConvert.ToInt32(reader.GetAttribute("ModifierCount")),
                reader.GetAttribute("ModifierFormula"), XmlConvert.ToBoolean(reader.GetAttribute("Active")));
            sd.m_isobaricMassNumber = XmlConvert.ToInt32(reader.GetAttribute("IsobaricMassNumber"));
            sd.m_label = reader.GetAttribute("Label");
            sd.m_neutralLoss = reader.GetAttribute("NeutralLoss");
            return sd;
        }

        private void SetModifier(string formula, int sign)
        {
            m_modifierFormula = formula ?? string.Empty;
            m_modifierCount = m_modifierFormula.Length == 0 ? 0 : sign * Math.Max(1, Math.Abs(m_modifierCount));
            Changed();
        }

        private void Changed()
        {
            m_hasChanged = true;
        }

        private string BuildLabel()
        {
            StringBuilder sb = new StringBuilder("[");
            if (m_baseCount > 1)
            {
                sb.Append(m_baseCount.ToString(CultureInfo.InvariantCulture));
            }
            sb.Append('M');
            if (!string.IsNullOrEmpty(m_neutralLoss))
            {
                sb.Append('-').Append(m_neutralLoss);
            }
            if (m_modifierCount != 0)
            {
                sb.Append(m_modifierCount > 0 ? '+' : '-');
                if (Math.Abs(m_modifierCount) > 1)
                {
                    sb.Append(Math.Abs(m_modifierCount).ToString(CultureInfo.InvariantCulture));
                }
                sb.Append(m_modifierFormula);
            }
            sb.Append(']');
            int charge = Charge;
            if (charge != 0)
            {
                if (Math.Abs(charge) > 1)
                {
                    sb.Append(Math.Abs(charge).ToString(CultureInfo.InvariantCulture));
                }
                sb.Append(charge > 0 ? '+' : '-');
            }
            return sb.ToString();
        }
    }

    /// <summary>A list of ion species as a parameter.</summary>
    [Serializable]
    public class SpeciesDefinitionListParameter : CoreListParameter<ISpeciesDefinition>, ISpeciesDefinitionListParameter
    {
        public SpeciesDefinitionListParameter()
        {
        }

        public SpeciesDefinitionListParameter(string displayName, ICoreList<ISpeciesDefinition> defaultValue)
            : base(displayName, defaultValue)
        {
        }

        public bool Equals(ISpeciesDefinitionListParameter other)
        {
            return Equals((IParameter)other);
        }

        public new ISpeciesDefinitionListParameter Clone()
        {
            return (ISpeciesDefinitionListParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            SpeciesDefinitionListParameter p = new SpeciesDefinitionListParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override ISpeciesDefinition CloneItem(ISpeciesDefinition item)
        {
            return item.Clone();
        }

        protected override bool ItemsEqual(ISpeciesDefinition a, ISpeciesDefinition b)
        {
            return a.Equals(b);
        }

        protected override bool IsItemValid(ISpeciesDefinition item)
        {
            return item.IsValid();
        }

        protected override void WriteItemAttributes(XmlWriter writer, ISpeciesDefinition item)
        {
            ((SpeciesDefinition)item).WriteXmlAttributes(writer);
        }

        protected override ISpeciesDefinition ReadItemAttributes(XmlReader reader)
        {
            return SpeciesDefinition.ReadXmlAttributes(reader);
        }
    }
}
