using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Neutral loss scan element in acquisition method.
    /// </summary>
    public class NeutralLossScanElement : ScanBaseElement
    {
        /// <summary>
        /// Neutral loss scan element constructor
        /// </summary>
        /// <param name="scanElementNode">Node parser</param>
        public NeutralLossScanElement( XmlNode scanElementNode )
            :
            base( MSScanType.NeutralLoss, scanElementNode )
        {
            ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            double ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            // Loss is the ms1 low end minus the ms2 low end; for example, 300 and 282 give 18.
            // Only the ms1 bounds are kept as the scanned range, and ms2HighMz is not read.
            loss = ms1LowMz - ms2LowMz;
        }

        /// <summary>
        /// Lower m/z of the range used to calculate loss scan.
        /// </summary>
        public override double LowMz
        {
            get
            {
                return ms1LowMz;
            }
        }

        /// <summary>
        /// Higher m/z of the range used to calculate loss scan.
        /// </summary>
        public override double HighMz
        {
            get
            {
                return ms1HighMz;
            }
        }

        /// <summary>
        /// Loss
        /// </summary>
        public double Loss
        {
            get
            {
                return loss;
            }
        }

        // Private data
        private double ms1LowMz;
        private double ms1HighMz;
        private double loss;
    }
}
