using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Formula generation for an observed m/z: its charge state and the assumed charge carriers, the
    /// nitrogen rule, the element limits, the largest mass, the m/z error allowed and its units, and
    /// the lowest score kept.
    /// </summary>
    [Serializable]
    public class PSetFormulaCalculator : ParameterSet
    {
        public const string KeyObservedMz = "ObservedMz";
        public const string KeyChargeState = "ChargeState";
        public const string KeyPosChargeCarrier = "PosChargeCarrier";
        public const string KeyNegChargeCarrier = "NegChargeCarrier";
        public const string KeyNitrogenRule = "NitrogenRule";
        public const string KeyElementLimits = "ElementLimits";
        public const string KeyMaximumMass = "MaximumMass";
        public const string KeyMaximumMzError = "MaximumMzError";
        public const string KeyMzErrorUnits = "MzErrorUnits";
        public const string KeyMinimumScore = "MinimumScore";
        public const string KeyMinimumDbe = "MinimumDbe";
        public const string KeyMaximumDbe = "MaximumDbe";
        public const string KeyMaximumHits = "MaximumHits";

        private static readonly DataUnit[] s_errorUnits = { DataUnit.PartsPerMillion, DataUnit.Mz };

        /// <summary>m/z 100 with charge 1 carried by H, either nitrogen rule, C 0-50, H 0-100, N 0-10, O 0-20, masses up to 1000, 5 ppm error, DBE -0.5 to 50, 20 formulas.</summary>
        public PSetFormulaCalculator()
        {
            SetParameter(KeyObservedMz, new DoubleParameter("Observed m/z", 100.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyChargeState, new LongParameter("Charge state", 1, PSetValues.Between(-10L, 10L)));
            SetParameter(KeyPosChargeCarrier, new StringParameter("Positive charge carrier", "H"));
            SetParameter(KeyNegChargeCarrier, new StringParameter("Negative charge carrier", "H"));
            SetParameter(KeyNitrogenRule, new EnumParameter<NitrogenRule>("Nitrogen rule", NitrogenRule.None));
            SetParameter(KeyElementLimits, new ElementLimitListParameter("Element limits", PSetValues.ListOf<IElementLimit>(
                new ElementLimit("C", 0, 50),
                new ElementLimit("H", 0, 100),
                new ElementLimit("N", 0, 10),
                new ElementLimit("O", 0, 20))));
            SetParameter(KeyMaximumMass, new DoubleParameter("Maximum mass", 1000.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyMaximumMzError, new DoubleParameter("Maximum m/z error", 5.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyMzErrorUnits, new EnumParameter<DataUnit>("m/z error units", DataUnit.PartsPerMillion, s_errorUnits));
            SetParameter(KeyMinimumScore, new DoubleParameter("Minimum score", 0.0, PSetValues.Between(0.0, 100.0)));
            SetParameter(KeyMinimumDbe, new DoubleParameter("Minimum DBE", -0.5, PSetValues.Between(-100.0, 100.0)));
            SetParameter(KeyMaximumDbe, new DoubleParameter("Maximum DBE", 50.0, PSetValues.Between(-100.0, 100.0)));
            SetParameter(KeyMaximumHits, new LongParameter("Maximum results", 20, PSetValues.Between(1L, 1000L)));
        }

        public PSetFormulaCalculator(PSetFormulaCalculator source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public double ObservedMz
        {
            get { return this.Get<double>(KeyObservedMz); }
            set { this.Set(KeyObservedMz, value); }
        }

        public long ChargeState
        {
            get { return this.Get<long>(KeyChargeState); }
            set { this.Set(KeyChargeState, value); }
        }

        public string PositiveAssumedChargeCarrier
        {
            get { return this.Get<string>(KeyPosChargeCarrier); }
            set { this.Set(KeyPosChargeCarrier, value); }
        }

        public string NegativeAssumedChargeCarrier
        {
            get { return this.Get<string>(KeyNegChargeCarrier); }
            set { this.Set(KeyNegChargeCarrier, value); }
        }

        public NitrogenRule NitrogenRule
        {
            get { return this.Get<NitrogenRule>(KeyNitrogenRule); }
            set { this.Set(KeyNitrogenRule, value); }
        }

        public ICoreList<IElementLimit> ElementLimits
        {
            get { return this.Get<ICoreList<IElementLimit>>(KeyElementLimits); }
            set { this.Set(KeyElementLimits, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetFormulaCalculator(this);
        }
    }
}
