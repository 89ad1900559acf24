using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How a spectrum of multiply charged ions is deconvoluted to masses: the mass range and step of
    /// the result, the m/z range used, the signal-to-noise threshold, the isotope width, the ion
    /// species, the average mass and the smallest ion set and fit score a mass needs.
    /// </summary>
    [Serializable]
    public class PSetDeconvolution : ParameterSet
    {
        public const string KeyMassRange = "MassRange";
        public const string KeyMassStep = "MassStep";
        public const string KeySnrThreshold = "SnrThreshold";
        public const string KeyLimitMzRange = "LimitMzRange";
        public const string KeyMzRange = "MzRange";
        public const string KeyIsotopeWidthType = "IsotopeWidthType";
        public const string KeySpecifiedIsotopeWidth = "SpecifiedIsotopeWidth";
        public const string KeyIonSpecies = "IonSpecies";
        public const string KeyAverageMass = "AverageMass";
        public const string KeyMinConsecutiveIonSet = "MinConsecutiveIonSet";
        public const string KeyMinProteinFitScore = "MinProteinFitScore";

        private static readonly DeconvolutionIsotopeWidthType[] s_widthTypes =
        {
            DeconvolutionIsotopeWidthType.Automatic, DeconvolutionIsotopeWidthType.Specified
        };

        /// <summary>Masses 10000 to 100000 in steps of 1, the whole m/z range, protonated ions, automatic isotope width.</summary>
        public PSetDeconvolution()
        {
            SetParameter(KeyMassRange, new RangeParameter("Mass range", PSetValues.Range(10000.0, 100000.0, DataValueType.Mass, DataUnit.Daltons)));
            SetParameter(KeyMassStep, new DoubleParameter("Mass step", 1.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeySnrThreshold, new DoubleParameter("Signal-to-noise threshold", 30.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyLimitMzRange, new BoolParameter("Limit the m/z range used", false));
            SetParameter(KeyMzRange, new RangeParameter("m/z range", PSetValues.Range(600.0, 3000.0, DataValueType.MassToCharge, DataUnit.Mz)));
            SetParameter(KeyIsotopeWidthType, new EnumParameter<DeconvolutionIsotopeWidthType>("Isotope width", DeconvolutionIsotopeWidthType.Automatic, s_widthTypes));
            SetParameter(KeySpecifiedIsotopeWidth, new DoubleParameter("Isotope width", 7.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyIonSpecies, new SpeciesDefinitionListParameter("Adduct", PSetValues.ListOf<ISpeciesDefinition>(
                new SpeciesDefinition(1, -1, 1, "H", true))));
            SetParameter(KeyAverageMass, new DoubleParameter("Average mass (%)", 50.0, PSetValues.Between(0.0, 100.0)));
            SetParameter(KeyMinConsecutiveIonSet, new LongParameter("Minimum consecutive charge states", 5, PSetValues.AtLeast(1L)));
            SetParameter(KeyMinProteinFitScore, new LongParameter("Minimum fit score", 8, PSetValues.AtLeast(0L)));
        }

        public PSetDeconvolution(PSetDeconvolution source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public IRange MassRange
        {
            get { return this.Get<IRange>(KeyMassRange); }
            set { this.Set(KeyMassRange, value); }
        }

        public double MassStep
        {
            get { return this.Get<double>(KeyMassStep); }
            set { this.Set(KeyMassStep, value); }
        }

        public double SnrThreshold
        {
            get { return this.Get<double>(KeySnrThreshold); }
            set { this.Set(KeySnrThreshold, value); }
        }

        public bool LimitMzRange
        {
            get { return this.Get<bool>(KeyLimitMzRange); }
            set { this.Set(KeyLimitMzRange, value); }
        }

        public IRange MzRange
        {
            get { return this.Get<IRange>(KeyMzRange); }
            set { this.Set(KeyMzRange, value); }
        }

        public DeconvolutionIsotopeWidthType IsotopeWidthType
        {
            get { return this.Get<DeconvolutionIsotopeWidthType>(KeyIsotopeWidthType); }
            set { this.Set(KeyIsotopeWidthType, value); }
        }

        public double SpecifiedIsotopeWidth
        {
            get { return this.Get<double>(KeySpecifiedIsotopeWidth); }
            set { this.Set(KeySpecifiedIsotopeWidth, value); }
        }

        public ICoreList<ISpeciesDefinition> IonSpecies
        {
            get { return this.Get<ICoreList<ISpeciesDefinition>>(KeyIonSpecies); }
            set { this.Set(KeyIonSpecies, value); }
        }

        public double AverageMass
        {
            get { return this.Get<double>(KeyAverageMass); }
            set { this.Set(KeyAverageMass, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetDeconvolution(this);
        }
    }
}
