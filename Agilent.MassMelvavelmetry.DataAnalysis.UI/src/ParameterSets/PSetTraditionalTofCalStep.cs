using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A TOF calibration step of the traditional formula, sqrt(m) = A (t - t0): coefficient 0 is A, coefficient 1 is t0.</summary>
    [Serializable]
    public class PSetTraditionalTofCalStep : ParameterSet, IPSetTofCalStep
    {
        private const string KeyA = "A";
        private const string KeyT0 = "T0";

        public PSetTraditionalTofCalStep()
        {
            SetParameter(KeyA, new DoubleParameter("A", 0.0, new DoubleParameterLimit()));
            SetParameter(KeyT0, new DoubleParameter("t0", 0.0, new DoubleParameterLimit()));
        }

        public PSetTraditionalTofCalStep(PSetTraditionalTofCalStep source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public TofCalibrationFormula CalibrationFormula
        {
            get { return TofCalibrationFormula.Traditional; }
        }

        public double GetCoefficient(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Get<double>(KeyA);
                case 1:
                    return this.Get<double>(KeyT0);
                default:
                    throw new ArgumentOutOfRangeException("index", index, "The traditional formula has the coefficients 0 (A) and 1 (t0).");
            }
        }

        public void SetCoefficients(double a, double t0)
        {
            this.Set(KeyA, a);
            this.Set(KeyT0, t0);
        }

        protected override IParameter MakeClone()
        {
            return new PSetTraditionalTofCalStep(this);
        }
    }
}
