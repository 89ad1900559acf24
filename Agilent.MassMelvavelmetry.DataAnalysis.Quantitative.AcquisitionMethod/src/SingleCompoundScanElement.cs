using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Base class for scan elements that only reference one compound. This derives from ScanElement.
    /// </summary>
    public abstract class SingleCompoundScanElement: ScanElement, ISingleCompoundScanElement
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="scanType">MRM, single quad SIM etc</param>
        /// <param name="scanElementNode">Node parser</param>
        protected SingleCompoundScanElement( MSScanType scanType, XmlNode scanElementNode )
            :
            base( scanType, scanElementNode )
        {
            // May be null when absent. The name becomes part of the compound key in TimeSegment.
            compoundName = GetElementText(scanElementNode, "compoundName");
            // isISTD is required. bool.Parse throws on a missing element or on text other than
            // true or false, ignoring case.
            isISTD = bool.Parse( GetElementText(scanElementNode, "isISTD") );
        }

        /// <summary>
        /// Compound name of the MRM, SIM scan
        /// </summary>
        public string CompoundName
        {
            get
            {
                return compoundName;
            }
        }

        /// <summary>
        /// ISTD.
        /// </summary>
        public bool IsISTD
        {
            get
            {
                return isISTD;
            }
        }

        // Private data
        private string compoundName;
        private bool isISTD;
    }
}
