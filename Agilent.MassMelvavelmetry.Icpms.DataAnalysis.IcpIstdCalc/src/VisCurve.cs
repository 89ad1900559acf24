/*
 * Models visual curves as piecewise polynomials over integer mass: a step holds one curve per
 * repetition, and each curve holds formulas covering inclusive mass ranges. A curve lookup
 * delegates to the first formula whose range contains the mass, which evaluates a linear or
 * quadratic polynomial. Constructors size the arrays but leave their slots null for callers to
 * fill.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class VisTuneStep
    {
        private VisCurve[] m_visCurve;
        private int m_numberOfRepetition;
        private string m_curvefitType;

        public VisTuneStep(int NumberOfRepetition)
        {
            m_numberOfRepetition = NumberOfRepetition;
            // Slots start null; callers fill them through the VisCurve property.
            m_visCurve = new VisCurve[NumberOfRepetition];
        }

        public VisCurve[] VisCurve
        {
            get { return m_visCurve; }
        }

        public int NumberOfRepetition
        {
            get { return m_numberOfRepetition; }
        }

        public string CurvefitType
        {
            get { return m_curvefitType; }
            set { m_curvefitType = value; }
        }
    }

    class VisCurve
    {
        private VisFormula[] m_visFormula;
        private int m_numberOfFormula;

        public VisCurve(int NumberOfFormula)
        {
            // Formula slots start null and must be set before GetValue is called.
            m_visFormula = new VisFormula[NumberOfFormula];
            m_numberOfFormula = NumberOfFormula;
        }

        //Given a mass, returns a CPS(Count per second) based on visual segment
        public double GetValue(int mass)
        {
            // Array order decides overlaps: the first formula whose inclusive range holds the mass
            // wins, and each entry reached must be non-null.
            foreach (VisFormula vFormula in m_visFormula)
            {
                if (mass <= vFormula.Maximum && mass >= vFormula.Minimum)
                {
                    return vFormula.GetValue(mass);
                }
            }
            // A mass outside every range yields 0.
            return 0;
        }

        public VisFormula[] VisFormula
        {
            get { return m_visFormula; }
        }

        public int NumberOfFormula
        {
            get { return m_numberOfFormula; }
        }
    }

    class VisFormula
    {
        private double m_coeffA;
        private double m_coeffB;
        private double m_coeffC;
        private int m_order;
        private int m_maximum;
        private int m_minimum;

        public VisFormula()
        {
        }

        //Given a mass, returns a CPS(Count per second) based on the polynomial formula
        public double GetValue(int mass)
        {
            double dMass = (double)mass;
            if (m_order == 2)
            {
                // Example: A=1, B=2, C=3 at mass 10 gives 100 + 20 + 3 = 123.
                return dMass*dMass*m_coeffA + dMass*m_coeffB + m_coeffC;
            }
            else if (m_order == 1)
            {
                // The linear case uses A as slope and B as intercept; C is ignored.
                return dMass*m_coeffA + m_coeffB;
            }
            // Any order other than 1 or 2 yields 0.
            return 0;
        }

        public double CoeffA
        {
            get { return m_coeffA; }
            set { m_coeffA = value; }
        }

        public double CoeffB
        {
            get { return m_coeffB; }
            set { m_coeffB = value; }
        }

        public double CoeffC
        {
            get { return m_coeffC; }
            set { m_coeffC = value; }
        }

        public int Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; }
        }

        public int Minimum
        {
            get { return m_minimum; }
            set { m_minimum = value; }
        }
    }
}
