using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// MRM scan element in acquisition method.
    /// </summary>
    public class MRMScanElement : SingleCompoundScanElement
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="scanElementNode">Node parser</param>
        public MRMScanElement( XmlNode scanElementNode )
            :
            base( MSScanType.MRM, scanElementNode )
        {
            // ms1LowMz is the precursor and ms2LowMz the product, as Compound uses them. A missing
            // element makes Double.Parse throw.
            ms1mz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            ms2mz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
        }

        /// <summary>
        /// MS1 m/z
        /// </summary>
        public double Ms1mz
        {
            get
            {
                return ms1mz;
            }
        }

        /// <summary>
        /// MS2 m/z
        /// </summary>
        public double Ms2mz
        {
            get
            {
                return ms2mz;
            }
        }

        // Private data
        private double ms1mz;
        private double ms2mz;
    }
}
