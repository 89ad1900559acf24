// Stand-in for the DataFitX2 curve-fitting COM server (its RegressionParameter and
// RegressionParameters objects): the fitted parameters, looked up by name without regard to case.
using System;
using System.Collections;
using System.Collections.Generic;
using MathNet.Numerics.Distributions;

namespace DataFitX2
{
    public class RegressionParameter
    {
        private readonly double variance;
        private readonly int degreesOfFreedom;

        internal RegressionParameter(string name, double value, double variance, int degreesOfFreedom)
        {
            Name = name;
            Value = value;
            this.variance = variance;
            this.degreesOfFreedom = degreesOfFreedom;
        }

        public string Name { get; private set; }

        public double Value { get; private set; }

        /// <summary>
        /// Half-width of the two-sided confidence interval of the given percent (e.g. 95) around the
        /// value: the Student t quantile for the fit's degrees of freedom times the standard error
        /// of the parameter.
        /// </summary>
        public double CalculateCIDelta(double Percent)
        {
            if (!(Percent > 0 && Percent < 100))
            {
                throw new ArgumentOutOfRangeException("Percent", Percent, "The confidence must lie between 0 and 100 percent.");
            }
            double t = StudentT.InvCDF(0.0, 1.0, degreesOfFreedom, 1.0 - (1.0 - Percent / 100.0) / 2.0);
            return t * Math.Sqrt(variance);
        }
    }

    public class RegressionParameters : IEnumerable<RegressionParameter>
    {
        private readonly List<RegressionParameter> items = new List<RegressionParameter>();

        internal void Add(RegressionParameter parameter)
        {
            items.Add(parameter);
        }

        public RegressionParameter this[string name]
        {
            get
            {
                foreach (RegressionParameter p in items)
                {
                    if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return p;
                    }
                }
                throw new ArgumentException("The model has no parameter named " + name);
            }
        }

        public IEnumerator<RegressionParameter> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
