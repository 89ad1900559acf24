/*
 * Mutable holder for the limit of a range collection parameter: one bounding range plus a flag for
 * checking order. Both properties read and write their fields directly.
 */
using System;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class RangeCollectionParameterLimit
    {
        #region Private
        private IRange _range;
        private bool _checkOrder;
        #endregion

        #region Public Properties
        public IRange Range
        {
            get
            {
                return _range;
            }
            set
            {
                _range = value;
            }
        }

        public bool CheckOrder
        {
            get
            {
                return _checkOrder;
            }
            set
            {
                _checkOrder = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves Range null and CheckOrder false until they are set.
        /// </summary>
        public RangeCollectionParameterLimit()
        {
        }
        #endregion
    }
}
