using System.Collections.Generic;
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The individual peak list now derives from a typed list
    /// to get rid of some awkward coding. There is additional state indicating 
    /// the user selected peak (out of the gamne) 
    /// </summary>
    public class IndividualPeakList : List<QUANT_INDIV_PEAK>
    {
        /// <summary>
        /// Held apart from the list items. It is not checked for membership and is null until it is
        /// set.
        /// </summary>
        private QUANT_INDIV_PEAK m_UserSelectedPeak;
        /// <summary>
        /// The starting capacity of 100 only avoids early regrowth. The list still grows past it.
        /// </summary>
        public IndividualPeakList()
            : base(100)
        {
        }
        /// <summary>
        /// Stores only the reference. It does not set IsUserSelectedPeak on the peak or on the
        /// others.
        /// </summary>
        public void SetUserSelectPeak(QUANT_INDIV_PEAK peak)
        {
            m_UserSelectedPeak = peak;
        }
        public QUANT_INDIV_PEAK GetUserSelectPeak()
        {
            return m_UserSelectedPeak;
        }


    }
}
