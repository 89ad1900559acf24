using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How chromatograms are annotated: peak fill, baselines, peak start and end marks, baseline
    /// calculation points, how highlighted peaks and time segments are marked, a second title and bold
    /// noise regions.
    /// </summary>
    [Serializable]
    public class PSetChromAnnotation : ParameterSet
    {
        public const string KeyPeakFillStyle = "PeakFillStyle";
        public const string KeyDrawBaseline = "DrawBaseline";
        public const string KeyIdentifyPeakStartEnd = "IdentifyPeakStartEnd";
        public const string KeyIdentifyBaselineCalc = "IdentifyBaselineCalc";
        public const string KeyPeakHighlightAnnotation = "PeakHighlightAnnotation";
        public const string KeyTimeSegmentAnnotation = "TimeSegmentAnnotation";
        public const string KeyShowSecondTitle = "ShowSecondTitle";
        public const string KeyShowNoiseRegionsInBold = "ShowNoiseRegionsInBold";

        /// <summary>No peak fill, baselines drawn, highlighted peaks marked by arrows, no time segment marks.</summary>
        public PSetChromAnnotation()
        {
            SetParameter(KeyPeakFillStyle, new EnumParameter<PeakFillStyle>("Peak fill", PeakFillStyle.None));
            SetParameter(KeyDrawBaseline, new BoolParameter("Peak baselines", true));
            SetParameter(KeyIdentifyPeakStartEnd, new BoolParameter("Peak start and end", false));
            SetParameter(KeyIdentifyBaselineCalc, new BoolParameter("Baseline calculation points", false));
            SetParameter(KeyPeakHighlightAnnotation, new EnumParameter<PeakHighlightAnnotations>("Highlighted peaks", PeakHighlightAnnotations.Arrow));
            SetParameter(KeyTimeSegmentAnnotation, new EnumParameter<TimeSegmentAnnotations>("Time segments", TimeSegmentAnnotations.None));
            SetParameter(KeyShowSecondTitle, new BoolParameter("Show in title", false));
            SetParameter(KeyShowNoiseRegionsInBold, new BoolParameter("Noise regions in bold", false));
        }

        public PSetChromAnnotation(PSetChromAnnotation source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public PeakFillStyle PeakFillStyle
        {
            get { return this.Get<PeakFillStyle>(KeyPeakFillStyle); }
            set { this.Set(KeyPeakFillStyle, value); }
        }

        public bool DrawBaseline
        {
            get { return this.Get<bool>(KeyDrawBaseline); }
            set { this.Set(KeyDrawBaseline, value); }
        }

        public bool IdentifyPeakStartEnd
        {
            get { return this.Get<bool>(KeyIdentifyPeakStartEnd); }
            set { this.Set(KeyIdentifyPeakStartEnd, value); }
        }

        public bool IdentifyBaselineCalcPoints
        {
            get { return this.Get<bool>(KeyIdentifyBaselineCalc); }
            set { this.Set(KeyIdentifyBaselineCalc, value); }
        }

        public PeakHighlightAnnotations PeakHighlightAnnotation
        {
            get { return this.Get<PeakHighlightAnnotations>(KeyPeakHighlightAnnotation); }
            set { this.Set(KeyPeakHighlightAnnotation, value); }
        }

        public TimeSegmentAnnotations TimeSegmentAnnotation
        {
            get { return this.Get<TimeSegmentAnnotations>(KeyTimeSegmentAnnotation); }
            set { this.Set(KeyTimeSegmentAnnotation, value); }
        }

        public bool ShowSecondTitle
        {
            get { return this.Get<bool>(KeyShowSecondTitle); }
            set { this.Set(KeyShowSecondTitle, value); }
        }

        public bool ShowNoiseRegionsInBold
        {
            get { return this.Get<bool>(KeyShowNoiseRegionsInBold); }
            set { this.Set(KeyShowNoiseRegionsInBold, value); }
        }

        /// <summary>Peaks are filled whenever a fill style is chosen.</summary>
        public bool FillPeaks
        {
            get { return PeakFillStyle != PeakFillStyle.None; }
        }

        protected override IParameter MakeClone()
        {
            return new PSetChromAnnotation(this);
        }
    }
}
