using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Masses left out of extracted chromatograms: the m/z ranges excluded (when ExcludeMasses is on)
    /// and how a single m/z is widened into a range, by a symmetric m/z or ppm width or by an
    /// asymmetric split of the width.
    /// </summary>
    [Serializable]
    public class PSetExcludeMass : ParameterSet, IPSetExcludeMass
    {
        public const string KeyExcludeMasses = "ExcludeMasses";
        public const string KeyExcludeMassRange = "ExcludeMassRange";
        public const string KeySingleMzExpansionMode = "SingleMzExpansionMode";
        public const string KeySingleMzWidth = "SingleMzWidth";
        public const string KeySinglePpmWidth = "SinglePpmWidth";
        public const string KeyAsymmetricMzWidthLow = "AsymmetricMzWidthLow";
        public const string KeyAsymmetricMzWidthHigh = "AsymmetricMzWidthHigh";

        /// <summary>Nothing excluded; single masses widened by 1 m/z, 20 ppm or an even split.</summary>
        public PSetExcludeMass()
        {
            SetParameter(KeyExcludeMasses, new BoolParameter("Exclude masses", false));
            SetParameter(KeyExcludeMassRange, new RangeCollectionParameter("Excluded m/z ranges", new RangeCollection()));
            SetParameter(KeySingleMzExpansionMode, new EnumParameter<SingleMzExpansionMode>("Single m/z expansion", SingleMzExpansionMode.SymmetricMz));
            SetParameter(KeySingleMzWidth, new DoubleParameter("Single m/z width", 1.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeySinglePpmWidth, new DoubleParameter("Single m/z width (ppm)", 20.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            SetParameter(KeyAsymmetricMzWidthLow, new DoubleParameter("Width below the mass", 0.5, PSetValues.Between(0.0, 1.0)));
            SetParameter(KeyAsymmetricMzWidthHigh, new DoubleParameter("Width above the mass", 0.5, PSetValues.Between(0.0, 1.0)));
        }

        public PSetExcludeMass(PSetExcludeMass source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool ExcludeMasses
        {
            get { return this.Get<bool>(KeyExcludeMasses); }
            set { this.Set(KeyExcludeMasses, value); }
        }

        public RangeCollection ExcludeMassRanges
        {
            get { return this.Get<RangeCollection>(KeyExcludeMassRange); }
            set { this.Set(KeyExcludeMassRange, value); }
        }

        public SingleMzExpansionMode SingleMzExpansionMode
        {
            get { return this.Get<SingleMzExpansionMode>(KeySingleMzExpansionMode); }
            set { this.Set(KeySingleMzExpansionMode, value); }
        }

        public double SingleMzWidth
        {
            get { return this.Get<double>(KeySingleMzWidth); }
            set { this.Set(KeySingleMzWidth, value); }
        }

        public double SinglePpmWidth
        {
            get { return this.Get<double>(KeySinglePpmWidth); }
            set { this.Set(KeySinglePpmWidth, value); }
        }

        public double AsymmetricMzWidthLow
        {
            get { return this.Get<double>(KeyAsymmetricMzWidthLow); }
            set { this.Set(KeyAsymmetricMzWidthLow, value); }
        }

        public double AsymmetricMzWidthHigh
        {
            get { return this.Get<double>(KeyAsymmetricMzWidthHigh); }
            set { this.Set(KeyAsymmetricMzWidthHigh, value); }
        }

        public new IPSetExcludeMass Clone()
        {
            return new PSetExcludeMass(this);
        }

        public bool Equals(IPSetExcludeMass other)
        {
            return Equals((IParameterSet)other);
        }

        protected override IParameter MakeClone()
        {
            return new PSetExcludeMass(this);
        }
    }
}
