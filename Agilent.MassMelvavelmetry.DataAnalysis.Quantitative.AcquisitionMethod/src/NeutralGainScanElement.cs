using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Neutral gain scan element in acquisition method.
    /// </summary>
    public class NeutralGainScanElement : ScanBaseElement
    {
        /// <summary>
        /// Neutral gain scan element constructor
        /// </summary>
        /// <param name="scanElementNode">Node parser</param>
        public NeutralGainScanElement( XmlNode scanElementNode )
            :
            base( MSScanType.NeutralGain, scanElementNode )
        {
            ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            double ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            // Gain is the fixed offset between the two low ends; for example, ms1LowMz 100 and
            // ms2LowMz 118 give 18. Only the ms1 bounds are kept as the scanned range, and
            // ms2HighMz is not read.
            gain = ms2LowMz - ms1LowMz;
        }

        /// <summary>
        /// Lower m/z of the range used to calculate gain scan.
        /// </summary>
        public override double LowMz
        {
            get
            {
                return ms1LowMz;
            }
        }

        /// <summary>
        /// Higher m/z of the range used to calculate gain scan.
        /// </summary>
        public override double HighMz
        {
            get
            {
                return ms1HighMz;
            }
        }

        /// <summary>
        /// Gain
        /// </summary>
        public double Gain
        {
            get
            {
                return gain;
            }
        }

        // Private data
        private double ms1LowMz;
        private double ms1HighMz;
        private double gain;
    }
}
