namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The m/z and abundance points of one scan's spectrum, as read from the peak or profile file.
    /// </summary>
    internal abstract class SpectrumData
    {
        internal abstract int Count { get; }

        internal abstract double GetX(int index);

        internal abstract double GetY(int index);

        /// <summary>
        /// Sums the abundances of the points whose m/z the filter includes.
        /// </summary>
        internal double GetSummedYValue(MzFilterBase filter)
        {
            double sum = 0.0;
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                if (filter.Includes(GetX(i)))
                {
                    sum += GetY(i);
                }
            }
            return sum;
        }
    }

    /// <summary>
    /// Points with float m/z and int abundance.
    /// </summary>
    internal class SpectrumDataFI : SpectrumData
    {
        float[] mz;
        int[] abundance;

        internal SpectrumDataFI(float mz, int abundance)
            : this(new float[] { mz }, new int[] { abundance })
        {
        }

        internal SpectrumDataFI(float[] mz, int[] abundance)
        {
            this.mz = mz;
            this.abundance = abundance;
        }

        internal override int Count { get { return mz.Length; } }
        internal override double GetX(int index) { return mz[index]; }
        internal override double GetY(int index) { return abundance[index]; }
    }

    /// <summary>
    /// Points with double m/z and double abundance.
    /// </summary>
    internal class SpectrumDataDD : SpectrumData
    {
        double[] mz;
        double[] abundance;

        internal SpectrumDataDD(double mz, double abundance)
            : this(new double[] { mz }, new double[] { abundance })
        {
        }

        internal SpectrumDataDD(double[] mz, double[] abundance)
        {
            this.mz = mz;
            this.abundance = abundance;
        }

        internal override int Count { get { return mz.Length; } }
        internal override double GetX(int index) { return mz[index]; }
        internal override double GetY(int index) { return abundance[index]; }
    }

    /// <summary>
    /// Evenly stepped points: the m/z of point i is the first m/z plus i steps.
    /// </summary>
    internal abstract class SteppedSpectrumData : SpectrumData
    {
        double firstMz;
        double stepSize;

        protected SteppedSpectrumData(double firstMz, double stepSize)
        {
            this.firstMz = firstMz;
            this.stepSize = stepSize;
        }

        internal override double GetX(int index)
        {
            return firstMz + index * stepSize;
        }
    }

    internal class SteppedSpectrumDataInt : SteppedSpectrumData
    {
        int[] abundance;

        internal SteppedSpectrumDataInt(double firstMz, double stepSize, int[] abundance)
            : base(firstMz, stepSize)
        {
            this.abundance = abundance;
        }

        internal override int Count { get { return abundance.Length; } }
        internal override double GetY(int index) { return abundance[index]; }
    }

    internal class SteppedSpectrumDataFloat : SteppedSpectrumData
    {
        float[] abundance;

        internal SteppedSpectrumDataFloat(double firstMz, double stepSize, float[] abundance)
            : base(firstMz, stepSize)
        {
            this.abundance = abundance;
        }

        internal override int Count { get { return abundance.Length; } }
        internal override double GetY(int index) { return abundance[index]; }
    }

    internal class SteppedSpectrumDataDouble : SteppedSpectrumData
    {
        double[] abundance;

        internal SteppedSpectrumDataDouble(double firstMz, double stepSize, double[] abundance)
            : base(firstMz, stepSize)
        {
            this.abundance = abundance;
        }

        internal override int Count { get { return abundance.Length; } }
        internal override double GetY(int index) { return abundance[index]; }
    }
}
