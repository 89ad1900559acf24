using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A set of time ranges and whether they are used.
    /// </summary>
    [Serializable]
    public class PSetTimeRangeCollection : ParameterSet
    {
        public const string KeyUseRanges = "UseRanges";
        public const string KeyRanges = "Ranges";

        /// <summary>No ranges, not used.</summary>
        public PSetTimeRangeCollection()
        {
            SetParameter(KeyUseRanges, new BoolParameter("Use time ranges", false));
            SetParameter(KeyRanges, new RangeCollectionParameter("Time ranges", new RangeCollection()));
        }

        public PSetTimeRangeCollection(PSetTimeRangeCollection source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool UseRanges
        {
            get { return this.Get<bool>(KeyUseRanges); }
            set { this.Set(KeyUseRanges, value); }
        }

        public RangeCollection Ranges
        {
            get { return this.Get<RangeCollection>(KeyRanges); }
            set { this.Set(KeyRanges, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetTimeRangeCollection(this);
        }
    }
}
