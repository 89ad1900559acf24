using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How many plot panes the chromatogram, spectrum and deconvoluted spectrum windows show.
    /// </summary>
    [Serializable]
    public class PSetPaneCount : ParameterSet
    {
        public const string KeyChromResultsPlots = "ChromResultsPlots";
        public const string KeySpecResultsPlots = "SpecResultsPlots";
        public const string KeySpecPreviewPlots = "SpecPreviewPlots";
        public const string KeyDeconvolutedMsResultPlots = "DeconvolutedMsResultPlots";

        /// <summary>One pane for each, previews of spectra in three.</summary>
        public PSetPaneCount()
        {
            SetParameter(KeyChromResultsPlots, new LongParameter("Chromatogram panes", 1, PSetValues.Between(1L, 10L)));
            SetParameter(KeySpecResultsPlots, new LongParameter("Spectrum panes", 1, PSetValues.Between(1L, 10L)));
            SetParameter(KeySpecPreviewPlots, new LongParameter("Spectrum preview panes", 3, PSetValues.Between(1L, 10L)));
            SetParameter(KeyDeconvolutedMsResultPlots, new LongParameter("Deconvoluted spectrum panes", 1, PSetValues.Between(1L, 10L)));
        }

        public PSetPaneCount(PSetPaneCount source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public long ChromResultsPlots
        {
            get { return this.Get<long>(KeyChromResultsPlots); }
            set { this.Set(KeyChromResultsPlots, value); }
        }

        public long SpecResultsPlots
        {
            get { return this.Get<long>(KeySpecResultsPlots); }
            set { this.Set(KeySpecResultsPlots, value); }
        }

        public long SpecPreviewPlots
        {
            get { return this.Get<long>(KeySpecPreviewPlots); }
            set { this.Set(KeySpecPreviewPlots, value); }
        }

        public long DeconvolutedMsResultPlots
        {
            get { return this.Get<long>(KeyDeconvolutedMsResultPlots); }
            set { this.Set(KeyDeconvolutedMsResultPlots, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetPaneCount(this);
        }
    }
}
