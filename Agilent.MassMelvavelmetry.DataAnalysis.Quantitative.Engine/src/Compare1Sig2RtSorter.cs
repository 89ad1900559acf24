/*
 * Orders QUANT_INDIV_PEAK objects by signal first (precursor m/z, then product m/z, through
 * MassSpectralSignal.CompareTo) and by individual_rt ascending only among peaks with the same
 * signal, the reverse priority of Compare1Rt2SigSorter.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class Compare1Sig2RtSorter : IComparer<QUANT_INDIV_PEAK>
    {
        /// <summary>
        /// Zero indicates equality; 1 indicates xeliment > y;
        /// -1 indicates x less y
        /// </summary>
        #region IComparer<QUANT_INDIV_PEAK> Members

        public int Compare(QUANT_INDIV_PEAK x,QUANT_INDIV_PEAK y)
        {
            QUANT_INDIV_PEAK xeliment = x, yElmnt = y;

            int sigCompare = xeliment.signal.CompareTo(yElmnt.signal);
            if (sigCompare != 0)
            {
                return sigCompare;
            }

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
            // Zero only when both m/z values and the retention time all match; e.g. the same
            // signal with times 400 and 400.
            return 0;
        }
        #endregion
    }
}
