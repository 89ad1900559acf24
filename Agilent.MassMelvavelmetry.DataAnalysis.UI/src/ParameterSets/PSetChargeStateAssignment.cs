using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How charge states are assigned to spectrum peaks: isotope peaks belong together when their
    /// spacing matches within an absolute (m/z) plus relative (ppm) tolerance, optionally only with a
    /// peptide-like abundance profile, up to an optional highest charge state.
    /// </summary>
    [Serializable]
    public class PSetChargeStateAssignment : ParameterSet, IPSetChargeStateAssignment
    {
        public const string KeyAbsoluteTolerance = "AbsoluteTolerance";
        public const string KeyRelativeTolerance = "RelativeTolerance";
        public const string KeyLimitMaxChargeState = "LimitMaxChargeState";
        public const string KeyMaximumChargeState = "MaximumChargeState";
        public const string KeyRestrictToC13 = "RestrictToC13";
        public const string KeyDeisotope = "Deisotope";
        public const string KeyRecomputeOnChangedPeakList = "RecomputeOnChangedPeakList";

        /// <summary>Tolerance 0.0025 m/z plus 7 ppm, charge states up to 20, no abundance profile required, deisotoped, recomputed when the peak list changes.</summary>
        public PSetChargeStateAssignment()
        {
            SetParameter(KeyAbsoluteTolerance, new DoubleParameter("Peak spacing tolerance (m/z)", 0.0025, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyRelativeTolerance, new DoubleParameter("Peak spacing tolerance (ppm)", 7.0, PSetValues.AtLeast(0.0, LimitType.Inclusive)));
            SetParameter(KeyLimitMaxChargeState, new BoolParameter("Limit assigned charge states to a maximum of:", true));
            SetParameter(KeyMaximumChargeState, new LongParameter("Maximum charge state", 20, PSetValues.Between(1L, 100L)));
            SetParameter(KeyRestrictToC13, new BoolParameter("Require a peptide-like abundance profile", false));
            SetParameter(KeyDeisotope, new BoolParameter("Deisotope", true));
            SetParameter(KeyRecomputeOnChangedPeakList, new BoolParameter("Recompute when the peak list changes", true));
        }

        public PSetChargeStateAssignment(PSetChargeStateAssignment source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public double AbsoluteTolerance
        {
            get { return this.Get<double>(KeyAbsoluteTolerance); }
            set { this.Set(KeyAbsoluteTolerance, value); }
        }

        public double RelativeTolerance
        {
            get { return this.Get<double>(KeyRelativeTolerance); }
            set { this.Set(KeyRelativeTolerance, value); }
        }

        public bool LimitMaxChargeState
        {
            get { return this.Get<bool>(KeyLimitMaxChargeState); }
            set { this.Set(KeyLimitMaxChargeState, value); }
        }

        public long MaximumChargeState
        {
            get { return this.Get<long>(KeyMaximumChargeState); }
            set { this.Set(KeyMaximumChargeState, value); }
        }

        public bool RestrictToC13
        {
            get { return this.Get<bool>(KeyRestrictToC13); }
            set { this.Set(KeyRestrictToC13, value); }
        }

        public bool Deisotope
        {
            get { return this.Get<bool>(KeyDeisotope); }
            set { this.Set(KeyDeisotope, value); }
        }

        public bool RecomputeOnChangedPeakList
        {
            get { return this.Get<bool>(KeyRecomputeOnChangedPeakList); }
            set { this.Set(KeyRecomputeOnChangedPeakList, value); }
        }

        public new IPSetChargeStateAssignment Clone()
        {
            return new PSetChargeStateAssignment(this);
        }

        public bool Equals(IPSetChargeStateAssignment other)
        {
            return Equals((IParameterSet)other);
        }

        protected override IParameter MakeClone()
        {
            return new PSetChargeStateAssignment(this);
        }
    }
}
