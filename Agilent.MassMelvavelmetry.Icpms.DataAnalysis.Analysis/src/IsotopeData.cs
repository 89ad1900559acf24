namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis {

    /// <summary>
    /// One isotope of an element in the isotope-ratio calculation: its mass, its abundance in the
    /// isotope standard, and the counts measured for it in the standard and in the sample.
    /// </summary>
    internal class IsotopeData {
        public int Mass;
        public double IsoStdAbundance;
        public double IsoStdCPS;
        public double SampleCPS;
    }
}
