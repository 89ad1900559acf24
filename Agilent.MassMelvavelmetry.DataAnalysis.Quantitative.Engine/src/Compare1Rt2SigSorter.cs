/*
 * Orders QUANT_INDIV_PEAK objects by individual_rt ascending, and falls back to
 * MassSpectralSignal.CompareTo (precursor m/z, then product m/z) only when the two times are
 * equal.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class Compare1Rt2SigSorter : IComparer<QUANT_INDIV_PEAK>
    {
        /// <summary>
        /// Zero indicates equality; 1 indicates xeliment > y;
        /// -1 indicates x less y
        /// </summary>
        #region IComparer<QUANT_INDIV_PEAK> Members

        public int Compare(QUANT_INDIV_PEAK x, QUANT_INDIV_PEAK y)
        {
            QUANT_INDIV_PEAK xeliment = x, yElmnt = y;
            if (xeliment.individual_rt < yElmnt.individual_rt)
            {
                return -1;
            }
            else
            {
                if (xeliment.individual_rt > yElmnt.individual_rt)
                {
                    return 1;
                }
            }

            // Reached only when both times are equal; e.g. two peaks at 500 with precursors 100
            // and 120 return -1 from the signal comparison.
            return xeliment.signal.CompareTo(yElmnt.signal);
        }
        #endregion
    }
}
