using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A tune step filter of the worktable and the method table: all target compounds, the
    /// compounds of one tune step, or the compounds that have no tune step.
    /// </summary>
    [Serializable]
    public sealed class TuneStepFilterInfo : IComparable<TuneStepFilterInfo>, IComparable
    {
        private readonly TuneStepFilterType m_type;
        private readonly int m_tuneStep;

        public TuneStepFilterInfo(TuneStepFilterType type, int tuneStep)
        {
            m_type = type;
            // Only a single-tune-step filter carries a tune step.
            m_tuneStep = type == TuneStepFilterType.SingleTuneStep ? tuneStep : -1;
        }

        /// <summary>
        /// The filter that selects the tune step of the compound.
        /// </summary>
        public TuneStepFilterInfo(QuantitationDataSet.TargetCompoundRow row)
            : this(row.IsTuneStepNull() ? TuneStepFilterType.Unassigned : TuneStepFilterType.SingleTuneStep,
                   row.IsTuneStepNull() ? -1 : row.TuneStep)
        {
        }

        public TuneStepFilterType Type
        {
            get { return m_type; }
        }

        public int TuneStep
        {
            get { return m_tuneStep; }
        }

        public bool Matches(QuantitationDataSet.TargetCompoundRow row)
        {
            switch (m_type)
            {
                case TuneStepFilterType.All:
                    return true;
                case TuneStepFilterType.Unassigned:
                    return row.IsTuneStepNull();
                default:
                    return !row.IsTuneStepNull() && row.TuneStep == m_tuneStep;
            }
        }

        /// <summary>The compound of the key is in the tune step(s) shown (the worktables' row paths).</summary>
        public bool Matches(CompoundKey key)
        {
            switch (m_type)
            {
                case TuneStepFilterType.All:
                    return true;
                case TuneStepFilterType.Unassigned:
                    return !key.HasTuneStep;
                default:
                    return key.HasTuneStep && key.TuneStep == m_tuneStep;
            }
        }

        public override bool Equals(object obj)
        {
            TuneStepFilterInfo other = obj as TuneStepFilterInfo;
            return other != null && other.m_type == m_type && other.m_tuneStep == m_tuneStep;
        }

        public override int GetHashCode()
        {
            return ((int)m_type << 16) ^ m_tuneStep;
        }

        /// <summary>
        /// All first, then the tune steps in ascending order, then the unassigned compounds.
        /// </summary>
        public int CompareTo(TuneStepFilterInfo other)
        {
            if (other == null)
            {
                return 1;
            }
            int rank = Rank(m_type).CompareTo(Rank(other.m_type));
            return rank != 0 ? rank : m_tuneStep.CompareTo(other.m_tuneStep);
        }

        int IComparable.CompareTo(object obj)
        {
            return CompareTo(obj as TuneStepFilterInfo);
        }

        public override string ToString()
        {
            switch (m_type)
            {
                case TuneStepFilterType.All:
                    return "All";
                case TuneStepFilterType.Unassigned:
                    return "Unassigned";
                default:
                    return "Tune Step " + m_tuneStep.ToString(CultureInfo.InvariantCulture);
            }
        }

        private static int Rank(TuneStepFilterType type)
        {
            switch (type)
            {
                case TuneStepFilterType.All:
                    return 0;
                case TuneStepFilterType.SingleTuneStep:
                    return 1;
                default:
                    return 2;
            }
        }
    }
}
