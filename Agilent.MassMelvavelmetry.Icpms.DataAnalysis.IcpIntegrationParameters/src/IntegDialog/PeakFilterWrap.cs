/*
 * Presents a peak filter object as a component with separate boolean and numeric properties. Each
 * boolean property maps to one bit of the filter's PeakFilterType flag set: GetFlag reads the bit
 * and SetFlag writes it. Each numeric property reads or writes the matching threshold or count on
 * the filter. A filter must be attached through the internal PeakFilter property before any
 * property has an effect. The numeric setters store the value first and then turn on its flag, so
 * assigning a value also selects that kind of filtering.
 */
using System.ComponentModel;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using IPeakFilter = Agilent.MassMelvavelmetry.DataAnalysis.IPSetPeakFilter;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog
{
    /// <summary>
    /// Exposes the flags and thresholds of a peak filter as plain properties; with no filter
    /// attached, getters return false or -1 and setters do nothing.
    /// </summary>
    public class PeakFilterWrap : Component
    {
        /// <summary>
        /// Fixed at true, so SetFlag always clears the other area and height flags before it sets
        /// one of them.
        /// </summary>
        private static readonly bool OnlyOneThreshold = true;
        /// <summary>
        /// Fixed at true, so every value setter below also calls SetFlag to switch on the matching
        /// flag.
        /// </summary>
        private static readonly bool AutoChangeType = true;

        /// <summary>
        /// Held as a reference, so every setter writes straight onto the filter object that was
        /// assigned through PeakFilter.
        /// </summary>
        private IPeakFilter m_peakFilter = null;

        public PeakFilterWrap()
        {
        }

        public PeakFilterWrap(IContainer container)
            : this()
        {
            // Adding the component to the container means that disposing the container also
            // disposes this component.
            container.Add(this);
        }

        ~PeakFilterWrap()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        internal IPeakFilter PeakFilter
        {
            get { return m_peakFilter; }
            // Replacing the filter takes effect on the next property access, because nothing here
            // caches flags or values.
            set { m_peakFilter = value; }
        }

        private bool GetFlag(PeakFilterType type)
        {
            if (null == m_peakFilter)
                return false;
            // The requested bit is masked against the filter's current flags, and any result other
            // than Unspecified counts as on. For example, flags MaximumCount|PeakAreaAbsThreshold
            // asked for PeakAreaAbsThreshold give that bit back, so the result is true.
            return PeakFilterType.Unspecified != (type & m_peakFilter.PeakFilter);
        }

        /// <summary>
        /// At most one area or height threshold can be on: setting one of those four flags clears
        /// the other three first. The peak count flag is left alone, so it can be combined with any
        /// one of them.
        /// </summary>
        private void SetFlag(PeakFilterType type, bool value)
        {
            if (null == m_peakFilter)
                return;
            if (value)
            {
                if (OnlyOneThreshold)
                {
                    if (   PeakFilterType.PeakAreaAbsThreshold == type
                        || PeakFilterType.PeakAreaPctThreshold == type
                        || PeakFilterType.PeakHeightAbsThreshold == type
                        || PeakFilterType.PeakHeightPctThreshold == type)
                    {
                        // For example, with AreaAbs and MaxPeakCount set, turning on HeightPct
                        // leaves MaxPeakCount and HeightPct.
                        m_peakFilter.PeakFilter
                            &= ~(PeakFilterType.PeakAreaAbsThreshold
                                | PeakFilterType.PeakAreaPctThreshold
                                | PeakFilterType.PeakHeightAbsThreshold
                                | PeakFilterType.PeakHeightPctThreshold);
                    }
                }
                // OR adds only the requested bit, so MaximumCount and any other bits outside the
                // cleared group keep their state.
                m_peakFilter.PeakFilter |= type;
            }
            else
            {
                // Clearing removes only this bit. Turning a threshold off leaves no threshold
                // selected rather than picking another one.
                m_peakFilter.PeakFilter &= ~type;
            }
        }

        #region "Public Properties"
        public bool AreaAbsolute
        {
            get { return GetFlag(PeakFilterType.PeakAreaAbsThreshold); }
            set { SetFlag(PeakFilterType.PeakAreaAbsThreshold, value); }
        }

        /// <summary>
        /// Setting any threshold value also switches on its flag, which turns off the other area
        /// and height flags.
        /// </summary>
        public double AreaAbsoluteValue
        {
            get
            {
                if (null == m_peakFilter)
                    return -1.0;
                // The stored threshold is returned even while its flag is off, so a value can
                // still be shown for a threshold that is not selected.
                return m_peakFilter.PeakAreaAbsThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakAreaAbsThreshold = value;
                if (AutoChangeType)
                    SetFlag(PeakFilterType.PeakAreaAbsThreshold, true);
            }
        }

        public bool AreaPercent
        {
            get { return GetFlag(PeakFilterType.PeakAreaPctThreshold); }
            set { SetFlag(PeakFilterType.PeakAreaPctThreshold, value); }
        }

        public double AreaPercentValue
        {
            get
            {
                if (null == m_peakFilter)
                    return -1.0;
                return m_peakFilter.PeakAreaPctThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakAreaPctThreshold = value;
                if (AutoChangeType)
                    SetFlag(PeakFilterType.PeakAreaPctThreshold, true);
            }
        }

        public bool HeightAbsolute
        {
            get { return GetFlag(PeakFilterType.PeakHeightAbsThreshold); }
            set { SetFlag(PeakFilterType.PeakHeightAbsThreshold, value); }
        }

        public double HeightAbsoluteValue
        {
            get
            {
                if (null == m_peakFilter)
                    return -1.0;
                return m_peakFilter.PeakHeightAbsThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakHeightAbsThreshold = value;
                if (AutoChangeType)
                    SetFlag(PeakFilterType.PeakHeightAbsThreshold, true);
            }
        }

        public bool HeightPercent
        {
            get { return GetFlag(PeakFilterType.PeakHeightPctThreshold); }
            set { SetFlag(PeakFilterType.PeakHeightPctThreshold, value); }
        }

        public double HeightPercentValue
        {
            get
            {
                if (null == m_peakFilter)
                    return -1.0;
                return m_peakFilter.PeakHeightPctThreshold;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                m_peakFilter.PeakHeightPctThreshold = value;
                if (AutoChangeType)
                    SetFlag(PeakFilterType.PeakHeightPctThreshold, true);
            }
        }

        public bool MaxNumPeaks
        {
            get { return GetFlag(PeakFilterType.MaximumCount); }
            set { SetFlag(PeakFilterType.MaximumCount, value); }
        }
        public long MaxNumPeaksValue
        {
            get
            {
                if (null == m_peakFilter)
                    return -1;
                return (long)m_peakFilter.MaximumPeakCount;
            }
            set
            {
                if (null == m_peakFilter)
                    return;
                // Writing the count turns on MaximumCount. That flag is outside the four threshold
                // flags, so it does not clear them, and the selected area or height threshold
                // stays on.
                m_peakFilter.MaximumPeakCount = value;
                if (AutoChangeType)
                    SetFlag(PeakFilterType.MaximumCount, true);
            }
        }
        #endregion
    }
}
