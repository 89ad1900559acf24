using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Base class for scan elements that use range of m/z values.
    /// </summary>
    public abstract class ScanBaseElement : ScanElement
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="scanType">Gain, loss scan, etc.</param>
        /// <param name="scanElementNode">Node parser</param>
        protected ScanBaseElement( MSScanType scanType, XmlNode scanElementNode )
            :
            base( scanType, scanElementNode )
        {
        }

        /// <summary>
        /// Lower m/z of the scanned range.
        /// </summary>
        public abstract double LowMz { get; }

        /// <summary>
        /// Higher m/z of the scanned range.
        /// </summary>
        public abstract double HighMz { get; }
    }
}
