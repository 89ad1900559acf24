/*
 * Holds one compound's calibration plot: fit type and weighting, point arrays, per-level use
 * flags, fit status, the unknown's coordinates, rho and an equation string.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class QUANT_CALIB_PLOT_DATA
    {
        public CurveFitType plottype;
        public CurveFitWeighting usWeightType;
        public string compound_name;

        public double[] Abscissa;//this is the X axis data for either concentration or area ratio
        public double[] Ordinate;
        public bool[] m_bLevelInUseForCompound;
        public CurveFitStatus m_curveFitStatus;
        public double unknownAbs;
        public double unknownOrd;
        public double rho;
        public bool internalStdPlot;
        public string equation;
        public QUANT_CALIB_PLOT_DATA()
        {
            // All three arrays get a fixed 101 slots, indexed in parallel; this class keeps no
            // count of filled points.
            Abscissa = new double[101];
            Ordinate = new double[101];
            m_bLevelInUseForCompound = new bool[101];
        }
    }
}
