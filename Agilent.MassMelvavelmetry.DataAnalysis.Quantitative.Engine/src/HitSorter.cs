/*
 * Ranks QUANT_SINGLE_HIT candidates so the preferred hit sorts first: higher qValueKey, then
 * smaller rtDiffKey, then larger response, then larger groupIndex, with each key consulted only
 * when all earlier ones tie.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class HitSorter : IComparer<QUANT_SINGLE_HIT>
    {
        #region IComparer<QUANT_SINGLE_HIT> Members

        public int Compare(QUANT_SINGLE_HIT x, QUANT_SINGLE_HIT y)
        {
            QUANT_SINGLE_HIT xeliment = x, yElmnt = y;
            if (xeliment.qValueKey > yElmnt.qValueKey)
            {
                return -1;
            }
            if (xeliment.qValueKey < yElmnt.qValueKey)
            {
                return 1;
            }
            // An equal qValueKey falls through to retention-time distance; e.g. two hits with
            // qValueKey 90 and rtDiffKey 10 versus 50 put the hit with 10 first.
            if (xeliment.rtDiffKey < yElmnt.rtDiffKey)
            {
                return -1;
            }
            if (xeliment.rtDiffKey > yElmnt.rtDiffKey)
            {
                return 1;
            }
            if (xeliment.response > yElmnt.response)
            {
                return -1;
            }
            if (xeliment.response < yElmnt.response)
            {
                return 1;
            }
            // groupIndex is the last tiebreaker, so zero is returned only when all four keys
            // match.
            if (xeliment.groupIndex > yElmnt.groupIndex)
            {
                return -1;
            }
            if (xeliment.groupIndex < yElmnt.groupIndex)
            {
                return 1;
            }
            return 0;
        }

        #endregion
    }
}
