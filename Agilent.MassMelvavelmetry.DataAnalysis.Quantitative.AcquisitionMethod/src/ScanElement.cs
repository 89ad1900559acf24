using System;
using System.Xml;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Base class of all scan elements in acquisition method.
    /// </summary>
    public abstract class ScanElement: IScanElement
    {
        /// <summary>
        /// Class cosntructor
        /// </summary>
        /// <param name="scanType">This distinguishes from derived classes</param>
        /// <param name="scanElementNode">XML Node containing info about current scan element.</param>
        protected ScanElement( MSScanType scanType, XmlNode scanElementNode )
        {
            this.scanType = scanType;
            // The index must fit in a 16-bit signed value. A missing element passes null to
            // Int16.Parse, which throws.
            index = Int16.Parse( GetElementText(scanElementNode, "index"), CultureInfo.InvariantCulture );

            // With the reader's path scanSegments/scanSegment/scanElements/scanElement, two levels
            // up is the enclosing scanSegment. Polarity and ion mode are therefore read per scan
            // segment.
            XmlNode timeSegNode = scanElementNode.ParentNode.ParentNode;
            string ionPolString = GetElementText(timeSegNode, "ionPolarity");
            // A missing element defaults to Positive. Any text present must parse as an
            // IonPolarity member, or Enum.Parse throws.
            ionPolarity = ionPolString == null ? IonPolarity.Positive : (IonPolarity)Enum.Parse(typeof(IonPolarity), ionPolString);
            // Null when ionMode is absent.
            ionSource = GetElementText(timeSegNode, "ionMode");
            fragmentorVoltage = ParseElementAsDouble( scanElementNode, "fragmentor");

            // Collision energy is optional. When absent, HasCollisionEnergy is false and the value
            // is 0.0, so check the flag before trusting a zero.
            string ceStr = GetElementText(scanElementNode, "collisionEnergy");
            hasCollisionEnergy = null == ceStr? false : true;
            collisionEnergy = hasCollisionEnergy ? Double.Parse(ceStr, CultureInfo.InvariantCulture) : 0.0;
        }

        #region Public properties

        /// <summary>
        /// Scan type of this element.
        /// </summary>
        public MSScanType ScanType
        {
            get
            {
                return scanType;
            }
        }

        /// <summary>
        /// Scan element index
        /// </summary>
        public short Index
        {
            get
            {
                return index;
            }
        }

        /// <summary>
        /// Fragmentor voltage
        /// </summary>
        public double FragmentorVoltage
        {
            get
            {
                return fragmentorVoltage;
            }
        }

        /// <summary>
        /// Collision energy
        /// </summary>
        public double CollisionEnergy
        {
            get
            {
                return collisionEnergy;
            }
        }

        /// <summary>
        /// If collision energy is set.
        /// </summary>
        public bool HasCollisionEnergy
        {
            get
            {
                return hasCollisionEnergy;
            }
        }

        /// <summary>
        /// Get the current ion polarity setting
        /// </summary>
        public IonPolarity IonPolarity
        {
            get
            {
                return ionPolarity;
            }
        }

        /// <summary>
        /// Ion source mode
        /// </summary>
        public string IonSource
        {
            get
            {
                return ionSource;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Convert XML node that contains a number to a double.
        /// </summary>
        /// <param name="parentNode">parent element that includes the element to be read</param>
        /// <param name="elementName">element to extract value of</param>
        /// <returns></returns>
        internal static double ParseElementAsDouble( XmlNode parentNode, string elementName )
        {
            // The invariant culture makes a decimal point parse the same on every machine. A
            // missing element passes null and throws ArgumentNullException.
            return Double.Parse( GetElementText(parentNode, elementName), CultureInfo.InvariantCulture );
        }

        /// <summary>
        /// A simple method that returns text of an XML node
        /// </summary>
        /// <param name="parentNode">elementName's parent node</param>
        /// <param name="elementName">element to read</param>
        /// <returns>text value of the element</returns>
        protected static string GetElementText(XmlNode parentNode, string elementName)
        {
            XmlNode elementNode = parentNode.SelectSingleNode(elementName);

            if (elementNode == null)
            {
                // Missing elements yield null, and each caller decides whether that is an error.
                return null;
            }

            return elementNode.InnerText;
        }
        #endregion

        #region Private data
        private MSScanType scanType;
        private short index;
        private double fragmentorVoltage;
        private double collisionEnergy;
        private bool hasCollisionEnergy;
        private IonPolarity ionPolarity;
        private string ionSource;
        #endregion
    }
}
