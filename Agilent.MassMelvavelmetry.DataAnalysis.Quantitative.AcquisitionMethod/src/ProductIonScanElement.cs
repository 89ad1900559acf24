using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Production ion scan element in acquisition method.
    /// </summary>
    public class ProductIonScanElement : ScanBaseElement
    {
        /// <summary>
        /// Production ion scan element constructor
        /// </summary>
        /// <param name="scanElementNode">Node parser</param>
        public ProductIonScanElement( XmlNode scanElementNode )
            :
            base( MSScanType.ProductIon, scanElementNode )
        {
            // The reverse of the precursor ion scan: the scanned range comes from the ms2 bounds
            // and the fixed precursor from ms1LowMz. ms1HighMz is not read.
            ms2LowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            ms2HighMz = ParseElementAsDouble(scanElementNode, "ms2HighMz");
            precursorIonMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
        }

        /// <summary>
        /// Lower m/z of the scanned range.
        /// </summary>
        public override double LowMz
        {
            get
            {
                return ms2LowMz;
            }
        }

        /// <summary>
        /// Higher m/z of the scanned range.
        /// </summary>
        public override double HighMz
        {
            get
            {
                return ms2HighMz;
            }
        }

        /// <summary>
        /// Precursor ion m/z
        /// </summary>
        public double PrecursorIonMz
        {
            get
            {
                return precursorIonMz;
            }
        }

        // Private data
        private double ms2LowMz;
        private double ms2HighMz;
        private double precursorIonMz;
    }
}
