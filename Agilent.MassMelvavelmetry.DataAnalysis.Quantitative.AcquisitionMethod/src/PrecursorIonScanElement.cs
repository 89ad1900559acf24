using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Precursor ion scan element in acquisition method.
    /// </summary>
    public class PrecursorIonScanElement : ScanBaseElement
    {
        /// <summary>
        /// Precursor ion scan element constructor
        /// </summary>
        /// <param name="scanElementNode">Node parser</param>
        public PrecursorIonScanElement( XmlNode scanElementNode )
            :
            base( MSScanType.PrecursorIon, scanElementNode )
        {
            ms1LowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms1HighMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
            // The fixed product ion comes from ms2LowMz, while the scanned range comes from the
            // ms1 bounds. ms2HighMz is not read.
            productIonMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
        }

        /// <summary>
        /// Lower m/z of the scanned range.
        /// </summary>
        public override double LowMz
        {
            get
            {
                return ms1LowMz;
            }
        }

        /// <summary>
        /// Higher m/z of the scanned range.
        /// </summary>
        public override double HighMz
        {
            get
            {
                return ms1HighMz;
            }
        }

        /// <summary>
        /// Product ion m/z
        /// </summary>
        public double ProductIonMz
        {
            get
            {
                return productIonMz;
            }
        }

        // Private data
        private double ms1LowMz;
        private double ms1HighMz;
        private double productIonMz;
    }
}
