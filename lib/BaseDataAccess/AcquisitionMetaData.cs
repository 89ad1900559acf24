using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Retention time (minutes) and base peak mass of every scan of a data file; converts values
    /// between time units and scan numbers (1-based) with them.
    /// </summary>
    [Serializable]
    public class AcquisitionMetaData : IAcqMetaData
    {
        private double[] m_rt = new double[0];
        private double[] m_bpm = new double[0];
        private bool m_checkingSuspended;

        public int Count
        {
            get { return m_rt.Length; }
        }

        public void SetData(double[] rt, double[] bpm, int pointCount)
        {
            m_rt = new double[pointCount];
            m_bpm = new double[pointCount];
            Array.Copy(rt, m_rt, Math.Min(pointCount, rt.Length));
            Array.Copy(bpm, m_bpm, Math.Min(pointCount, bpm.Length));
        }

        public void SetRT(int index, double rt) { m_rt[index] = rt; }
        public void SetBPM(int index, double bpMass) { m_bpm[index] = bpMass; }
        public double GetRT(int index) { return m_rt[index]; }
        public double GetBPM(int index) { return m_bpm[index]; }

        /// <summary>The base peak mass of the scan nearest the given time (or scan number).</summary>
        public double FindBPM(DataUnit currentUnit, double value)
        {
            int index = GetClosestIndexAtRT(Convert(currentUnit, DataUnit.Minutes, value));
            return index < 0 ? 0.0 : m_bpm[index];
        }

        /// <summary>The index of the scan whose retention time is nearest rt (minutes); -1 when there are no scans.</summary>
        public int GetClosestIndexAtRT(double rt)
        {
            int best = -1;
            for (int i = 0; i < m_rt.Length; i++)
            {
                if (best < 0 || Math.Abs(m_rt[i] - rt) < Math.Abs(m_rt[best] - rt))
                {
                    best = i;
                }
            }
            return best;
        }

        private enum UnitKind { None, Time, Mass, Abundance }

        private static UnitKind KindOf(DataUnit unit)
        {
            switch (unit)
            {
                case DataUnit.Minutes:
                case DataUnit.Seconds:
                case DataUnit.Microseconds:
                case DataUnit.ScanNumber:
                case DataUnit.Cycle:
                    return UnitKind.Time;
                case DataUnit.Daltons:
                case DataUnit.Thompsons:
                    return UnitKind.Mass;
                case DataUnit.Abundance:
                case DataUnit.Counts:
                    return UnitKind.Abundance;
                default:
                    return UnitKind.None;
            }
        }

        private static double MinutesPer(DataUnit unit)
        {
            switch (unit)
            {
                case DataUnit.Seconds: return 1.0 / 60.0;
                case DataUnit.Microseconds: return 1.0 / 60.0e6;
                default: return 1.0;
            }
        }

        // A cycle of time-resolved ICP-MS data is one scan: cycle n is scan number n.
        private double ToMinutes(DataUnit unit, double value, bool interpolate)
        {
            if (unit != DataUnit.ScanNumber && unit != DataUnit.Cycle)
            {
                return value * MinutesPer(unit);
            }
            if (m_rt.Length == 0)
            {
                throw new InvalidOperationException("No scans to convert a scan number.");
            }
            double index = value - 1.0;
            if (!interpolate)
            {
                index = Math.Round(index);
            }
            if (index <= 0) return m_rt[0];
            if (index >= m_rt.Length - 1) return m_rt[m_rt.Length - 1];
            int low = (int)Math.Floor(index);
            return m_rt[low] + (index - low) * (m_rt[low + 1] - m_rt[low]);
        }

        private double FromMinutes(DataUnit unit, double minutes, bool interpolate)
        {
            if (unit != DataUnit.ScanNumber && unit != DataUnit.Cycle)
            {
                return minutes / MinutesPer(unit);
            }
            int nearest = GetClosestIndexAtRT(minutes);
            if (nearest < 0)
            {
                throw new InvalidOperationException("No scans to convert a time to a scan number.");
            }
            if (!interpolate || m_rt.Length < 2)
            {
                return nearest + 1;
            }
            int low = minutes >= m_rt[nearest] ? nearest : nearest - 1;
            if (low < 0) return 1;
            if (low >= m_rt.Length - 1) return m_rt.Length;
            double span = m_rt[low + 1] - m_rt[low];
            return low + 1 + (span == 0 ? 0 : (minutes - m_rt[low]) / span);
        }

        private double ConvertValue(DataUnit oldUnit, DataUnit newUnit, double value, bool interpolate)
        {
            if (oldUnit == newUnit || oldUnit == DataUnit.Unspecified || newUnit == DataUnit.Unspecified)
            {
                return value;
            }
            UnitKind kind = KindOf(oldUnit);
            if (kind == UnitKind.None || kind != KindOf(newUnit))
            {
                throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Cannot convert {0} to {1}.", oldUnit, newUnit));
            }
            if (kind != UnitKind.Time)
            {
                // Mass and m/z (charge one), abundance and counts hold the same numbers.
                return value;
            }
            return FromMinutes(newUnit, ToMinutes(oldUnit, value, interpolate), interpolate);
        }

        public double Convert(DataUnit oldUnit, DataUnit newUnit, double value)
        {
            return ConvertValue(oldUnit, newUnit, value, false);
        }

        public void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = ConvertValue(oldUnit, newUnit, values[i], false);
            }
        }

        public int Convert(DataUnit oldUnit, DataUnit newUnit, int value)
        {
            return (int)Math.Round(ConvertValue(oldUnit, newUnit, value, false));
        }

        public void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = Convert(oldUnit, newUnit, values[i]);
            }
        }

        public long Convert(DataUnit oldUnit, DataUnit newUnit, long value)
        {
            return (long)Math.Round(ConvertValue(oldUnit, newUnit, value, false));
        }

        public void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = Convert(oldUnit, newUnit, values[i]);
            }
        }

        public void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange)
        {
            ConvertRange(currentUnit, newUnit, theRange, false);
        }

        public void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection)
        {
            foreach (IRange range in theCollection)
            {
                ConvertRange(currentUnit, newUnit, range, false);
            }
        }

        public double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value)
        {
            return ConvertValue(oldUnit, newUnit, value, true);
        }

        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = ConvertValue(oldUnit, newUnit, values[i], true);
            }
        }

        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue)
        {
            ConvertRange(oldUnit, newUnit, rangeValue, true);
        }

        /// <summary>Converts both ends of a range; a range given by center and width keeps that form.</summary>
        private void ConvertRange(DataUnit oldUnit, DataUnit newUnit, IRange range, bool interpolate)
        {
            if (range == null || range.IsEmpty())
            {
                return;
            }
            double start = ConvertValue(oldUnit, newUnit, range.Start, interpolate);
            double end = ConvertValue(oldUnit, newUnit, range.End, interpolate);
            IMinMaxRange minMax = range as IMinMaxRange;
            ICenterWidthRange centerWidth = range as ICenterWidthRange;
            if (minMax != null)
            {
                minMax.Min = start;
                minMax.Max = end;
            }
            else if (centerWidth != null)
            {
                centerWidth.Center = (start + end) / 2.0;
                centerWidth.Width = end - start;
            }
            else
            {
                throw new NotSupportedException("Only min/max and center/width ranges can be converted.");
            }
        }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }
    }
}
