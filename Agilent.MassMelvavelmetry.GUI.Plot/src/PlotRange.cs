using System;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// A range of data values shown along one axis, from Min to Max. A value type, so a range
	/// returned by a method can be changed without touching the original. Min above Max (as in
	/// new PlotRange(double.MaxValue, double.MinValue)) stands for an empty range.
	/// </summary>
	public struct PlotRange
	{
		private double m_min;
		private double m_max;

		public PlotRange(double min, double max)
		{
			m_min = min;
			m_max = max;
		}

		/// <summary>
		/// The unlimited range, used where no preferred limit applies.
		/// </summary>
		public static PlotRange Default
		{
			get { return new PlotRange(double.MinValue, double.MaxValue); }
		}

		public double Min
		{
			get { return m_min; }
			set { m_min = value; }
		}

		public double Max
		{
			get { return m_max; }
			set { m_max = value; }
		}

		/// <summary>
		/// Returns the index, between first and last, of the point of the series whose X is
		/// nearest to x. The points must be ordered by X, since the search halves the index range.
		/// </summary>
		public static int FindIndex(IPlotData plotData, int series, int first, int last, double x)
		{
			if (plotData == null) throw new ArgumentNullException("plotData");

			double xVal, yVal;
			int lo = first;
			int hi = last;
			while (lo < hi)
			{
				int mid = lo + (hi - lo) / 2;
				plotData.GetPoint(series, mid, out xVal, out yVal);
				if (xVal < x)
					lo = mid + 1;
				else
					hi = mid;
			}

			// lo is now the first point at or past x; the point before it may be nearer.
			if (lo > first)
			{
				double xLo, xPrev;
				plotData.GetPoint(series, lo, out xLo, out yVal);
				plotData.GetPoint(series, lo - 1, out xPrev, out yVal);
				if (Math.Abs(x - xPrev) <= Math.Abs(xLo - x))
					return lo - 1;
			}
			return lo;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is PlotRange))
				return false;
			PlotRange range = (PlotRange)obj;
			return m_min == range.m_min && m_max == range.m_max;
		}

		public override int GetHashCode()
		{
			return m_min.GetHashCode() ^ (m_max.GetHashCode() * 31);
		}

		public static bool operator ==(PlotRange a, PlotRange b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(PlotRange a, PlotRange b)
		{
			return !a.Equals(b);
		}

		public override string ToString()
		{
			return "[" + m_min + ", " + m_max + "]";
		}
	}
}
