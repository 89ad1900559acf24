using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Mass calculation of a base formula: the active polarity with its positive and negative ion
    /// species, the range of charges, and an m/z the calculated masses are compared with.
    /// </summary>
    [Serializable]
    public class PSetMassCalculator : ParameterSet
    {
        public const string KeyBaseFormula = "BaseFormula";
        public const string KeyActivePolarity = "ActivePolarity";
        public const string KeyPosSpeciesDef = "PosSpeciesDef";
        public const string KeyNegSpeciesDef = "NegSpeciesDef";
        public const string KeyChargeRange = "ChargeRange";
        public const string KeyCompareMasses = "CompareMasses";
        public const string KeyComparisonMz = "ComparisonMz";

        /// <summary>No formula, positive polarity with +H, +Na and +NH4 (negative: -H), charges 1 to 3, no comparison.</summary>
        public PSetMassCalculator()
        {
            SetParameter(KeyBaseFormula, new StringParameter("Formula", string.Empty));
            SetParameter(KeyActivePolarity, new EnumParameter<IonPolarity>("Polarity", IonPolarity.Positive));
            SetParameter(KeyPosSpeciesDef, new SpeciesDefinitionListParameter("Positive ions", PSetValues.ListOf<ISpeciesDefinition>(
                new SpeciesDefinition(1, -1, 1, "H", true),
                new SpeciesDefinition(1, -1, 1, "Na", true),
                new SpeciesDefinition(1, -1, 1, "NH4", true))));
            SetParameter(KeyNegSpeciesDef, new SpeciesDefinitionListParameter("Negative ions", PSetValues.ListOf<ISpeciesDefinition>(
                new SpeciesDefinition(1, 1, -1, "H", true))));
            SetParameter(KeyChargeRange, ChargeRangeParameter());
            SetParameter(KeyCompareMasses, new BoolParameter("Compare with m/z", false));
            SetParameter(KeyComparisonMz, new DoubleParameter("Comparison m/z", 100.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
        }

        public PSetMassCalculator(PSetMassCalculator source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public string BaseFormula
        {
            get { return this.Get<string>(KeyBaseFormula); }
            set
            {
                // The formula editor relies on a formula the calculator cannot read being refused here.
                if (!string.IsNullOrEmpty(value) && MSCalculator.ParseFormula(value) == null)
                {
                    throw new ArgumentException(value + " is not a valid formula.");
                }
                this.Set(KeyBaseFormula, value);
            }
        }

        public IonPolarity ActivePolarity
        {
            get { return this.Get<IonPolarity>(KeyActivePolarity); }
            set { this.Set(KeyActivePolarity, value); }
        }

        public IRange ChargeRange
        {
            get { return this.Get<IRange>(KeyChargeRange); }
            set { this.Set(KeyChargeRange, value); }
        }

        public bool CompareMasses
        {
            get { return this.Get<bool>(KeyCompareMasses); }
            set { this.Set(KeyCompareMasses, value); }
        }

        /// <summary>Charges 1 to 3, each end between 1 and 100.</summary>
        private static RangeParameter ChargeRangeParameter()
        {
            RangeParameter charges = new RangeParameter("Number of charges", new MinMaxRange(1.0, 3.0));
            DoubleParameterLimit oneTo100 = PSetValues.Between(1.0, 100.0);
            charges.SetLimits(new RangeParameterLimit(oneTo100, oneTo100));
            return charges;
        }

        protected override IParameter MakeClone()
        {
            return new PSetMassCalculator(this);
        }
    }
}
