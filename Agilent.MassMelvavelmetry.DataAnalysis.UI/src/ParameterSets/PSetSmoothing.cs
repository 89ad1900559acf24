using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>The functions a trace can be smoothed with.</summary>
    public enum SmoothingFunctionType
    {
        /// <summary>Savitzky-Golay (quadratic) smoothing.</summary>
        Sgolay,
        /// <summary>A moving average.</summary>
        Mean,
        /// <summary>A Gaussian-weighted average; its width is GaussianWidth.</summary>
        Gaussian
    }

    /// <summary>
    /// How a trace is smoothed: the function, its width in points (3 to 101) and, for the
    /// Gaussian function only, the Gaussian width in points. The Gaussian width is applicable only
    /// while the function is Gaussian; a change of the function raises ParameterChangedEvent for it.
    /// </summary>
    [Serializable]
    public class PSetSmoothing : ParameterSet, IPSetSmoothing
    {
        public const string KeySmoothFunction = "SmoothFunction";
        public const string KeyFunctionWidth = "FunctionWidth";
        public const string KeyGaussianWidth = "GaussianWidth";

        /// <summary>Savitzky-Golay over 15 points; a Gaussian would be 5 points wide.</summary>
        public PSetSmoothing()
        {
            SetParameter(KeySmoothFunction, new EnumParameter<SmoothingFunctionType>("Smoothing function", SmoothingFunctionType.Sgolay));
            SetParameter(KeyFunctionWidth, new LongParameter("Function width", 15, PSetValues.Between(3L, 101L)));
            SetParameter(KeyGaussianWidth, new DoubleParameter("Gaussian width", 5.0, PSetValues.AtLeast(0.0, LimitType.Exclusive)));
            UpdateGaussianWidthApplicable();
        }

        public PSetSmoothing(PSetSmoothing source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
                UpdateGaussianWidthApplicable();
            }
        }

        public SmoothingFunctionType SmoothingFunction
        {
            get { return this.Get<SmoothingFunctionType>(KeySmoothFunction); }
            set
            {
                this.Set(KeySmoothFunction, value);
                if (UpdateGaussianWidthApplicable())
                {
                    FireParameterChangedEvent(new ParameterChangedEventArgs(KeyGaussianWidth));
                }
            }
        }

        public long FunctionWidth
        {
            get { return this.Get<long>(KeyFunctionWidth); }
            set { this.Set(KeyFunctionWidth, value); }
        }

        public double GaussianWidth
        {
            get { return this.Get<double>(KeyGaussianWidth); }
            set { this.Set(KeyGaussianWidth, value); }
        }

        /// <summary>Reads the set, then makes the Gaussian width applicable as the function read says.</summary>
        public override void ReadXml(XmlReader reader)
        {
            base.ReadXml(reader);
            UpdateGaussianWidthApplicable();
        }

        protected override IParameter MakeClone()
        {
            return new PSetSmoothing(this);
        }

        /// <summary>True when the applicability of the Gaussian width changed.</summary>
        private bool UpdateGaussianWidthApplicable()
        {
            IParameter gaussianWidth = GetParameter(KeyGaussianWidth);
            bool applicable = SmoothingFunction == SmoothingFunctionType.Gaussian;
            if (gaussianWidth.Applicable == applicable)
            {
                return false;
            }
            gaussianWidth.Applicable = applicable;
            return true;
        }
    }
}
