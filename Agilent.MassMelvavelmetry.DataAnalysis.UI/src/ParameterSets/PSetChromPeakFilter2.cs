using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The chromatogram peak filter of the height/area switch: besides the filters in use it keeps
    /// those of the other side (LastPeakFilter), so switching between height and area filters and
    /// back restores them.
    /// </summary>
    [Serializable]
    public class PSetChromPeakFilter2 : PSetChromPeakFilter
    {
        public const string KeyLastPeakFilter = "LastPeakFilter";

        /// <summary>Height filters, none switched on on either side.</summary>
        public PSetChromPeakFilter2()
        {
            SetParameter(KeyLastPeakFilter, new EnumParameter<PeakFilterType>("Other peak filters", PeakFilterType.Unspecified));
        }

        public PSetChromPeakFilter2(PSetChromPeakFilter2 source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        /// <summary>The filters of the side not in use (area filters while filtering on height, and the reverse).</summary>
        public PeakFilterType LastPeakFilter
        {
            get { return this.Get<PeakFilterType>(KeyLastPeakFilter); }
            set { this.Set(KeyLastPeakFilter, value); }
        }

        /// <summary>True while filtering on height (FilterOnHeight).</summary>
        public bool PeakFilterHeight
        {
            get { return FilterOnHeight; }
            set { FilterOnHeight = value; }
        }

        protected override IParameter MakeClone()
        {
            return new PSetChromPeakFilter2(this);
        }
    }
}
