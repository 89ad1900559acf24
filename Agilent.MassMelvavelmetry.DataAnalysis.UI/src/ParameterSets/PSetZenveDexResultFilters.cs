using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which compounds found by the ZenveDex processing are kept: those without isotopes and those
    /// without a mass can be included, excluded or kept alone.
    /// </summary>
    [Serializable]
    public class PSetZenveDexResultFilters : ParameterSet
    {
        public const string KeyNoIsotopeCpds = "NoIsotopeCpds";
        public const string KeyNoMassCpds = "NoMassCpds";

        /// <summary>Every compound is included.</summary>
        public PSetZenveDexResultFilters()
        {
            SetParameter(KeyNoIsotopeCpds, new EnumParameter<InclusionType>("Compounds without isotopes", InclusionType.Include));
            SetParameter(KeyNoMassCpds, new EnumParameter<InclusionType>("Compounds without a mass", InclusionType.Include));
        }

        public PSetZenveDexResultFilters(PSetZenveDexResultFilters source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public InclusionType NoIsotopeCpds
        {
            get { return this.Get<InclusionType>(KeyNoIsotopeCpds); }
            set { this.Set(KeyNoIsotopeCpds, value); }
        }

        public InclusionType NoMassCpds
        {
            get { return this.Get<InclusionType>(KeyNoMassCpds); }
            set { this.Set(KeyNoMassCpds, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetZenveDexResultFilters(this);
        }
    }
}
