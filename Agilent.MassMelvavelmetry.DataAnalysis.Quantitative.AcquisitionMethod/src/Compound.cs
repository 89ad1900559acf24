/*
 * Groups one compound's scan elements within a time segment. A Compound is built from a single MRM
 * or SIM scan element, and TimeSegment.AddCompound merges later elements with the same name and
 * precursor m/z into it through MergeScanElements. Each scan element is looked up by an m/z key:
 * the product ion for MRM, and the scanned m/z for SIM.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    class Compound: IAcquisitionCompound
    {
        #region Constructor
        internal Compound( MRMScanElement mrmScan )
        {
            // The MRM precursor is Ms1mz; the product list and the element key both start from
            // Ms2mz.
            name = mrmScan.CompoundName;
            isISTD = mrmScan.IsISTD;
            precursorIon = mrmScan.Ms1mz;
            productIons = new List<double>();
            productIons.Add( mrmScan.Ms2mz );
            scanElements = new Dictionary<double, IScanElement>();
            scanElements.Add( mrmScan.Ms2mz, mrmScan );
        }

        internal Compound( SIMScanElement simScan )
        {
            name = simScan.CompoundName;
            isISTD = simScan.IsISTD;
            precursorIon = simScan.MZ;
            // A SIM compound begins with an empty product list, and its element is keyed by its
            // own m/z, so GetScanElement(PrecursorIonMZ) returns it.
            productIons = new List<double>();
            scanElements = new Dictionary<double, IScanElement>();
            scanElements.Add( precursorIon, simScan );
        }
        #endregion

        #region IAcquisitionCompound implementation
        public string Name
        {
            get
            {
                return name;
            }
        }

        public bool IsISTD
        {
            get
            {
                return isISTD;
            }
        }

        public double PrecursorIonMZ
        {
            get
            {
                return precursorIon;
            }
        }

        public List<double> ProductIonMZs
        {
            get
            {
                return productIons;
            }
        }

        public IScanElement GetScanElement( double mz )
        {
            // This matches only on exact double equality; 150.1 finds nothing under a key of
            // 150.10001.
            if ( ! scanElements.ContainsKey( mz ) )
            {
                return null;
            }

            return scanElements[mz];
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Add the product ions and scan elements of another compound to this compound.
        /// </summary>
        /// <param name="otherCompound">The compound that was just acquired</param>
        internal void MergeScanElements( Compound otherCompound )
        {
            double productIon;

            foreach ( KeyValuePair<double, IScanElement> scanPair in otherCompound.scanElements )
            {
                productIon = scanPair.Key;

                // Every key of the other compound is appended, even one already present. The list
                // can then repeat an m/z, while the dictionary keeps the element that was added
                // first.
                productIons.Add( productIon );

                if ( !scanElements.ContainsKey( productIon ) )
                {
                    scanElements.Add( productIon, scanPair.Value );
                }
            }
        }
        #endregion

        #region Private data
        private string name;
        private bool isISTD;
        private double precursorIon;
        private List<double> productIons;
        private Dictionary<double, IScanElement> scanElements;
        #endregion
    }
}
