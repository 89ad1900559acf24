/*
 * Holds one candidate quantitation hit: target response by area and height, amounts and ratios,
 * integration bounds and baselines, sort keys, and parallel per-qualifier-ion arrays for response,
 * times, baselines, noise and status.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Contains all state concerning the quantitation result - the hit - such as effective 
   /// integration begin and end times, response, determined concentration and the time
   /// </summary>
    public class QUANT_SINGLE_HIT
    {
        public ushort identified;
        public bool qdel;
        public uint group_rt;
        public uint tgt_rt;
        public double response;
        public double responseArea;
        public double responseHeight;

        public double determined_amt;
        /// <summary>
        /// Every qualifier array in this class is sized QDBMS.QUANT_NUM_QUALIFIER_IONS, so one
        /// index addresses the same qualifier ion across all of them.
        /// </summary>
        public double[] qualifier_resp = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public uint[] qualifier_rt = new uint[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public double amtRatio;
        public double respRatio;

        //begin and end integration time and baselines
        public int starting_time;
        public int ending_time;
        public double starting_baseline;
        public double ending_baseline;

        /// <summary>
        /// HitSorter reads qValueKey first, descending, and rtDiffKey second, ascending, so a
        /// higher qValueKey outranks any difference in rtDiffKey.
        /// </summary>
        public ushort qValueKey;
        public uint rtDiffKey;
        /// <summary>
        /// Not consulted by HitSorter; only rtDiffKey orders hits by time distance.
        /// </summary>
        public uint m_uiTrueRetentionTimeDifference;
        public double areaCorrResp;
        /// <summary>
        /// HitSorter's final tiebreaker, higher groupIndex first, applied after response.
        /// </summary>
        public ushort groupIndex;
        public ushort qValueComputed;

        public double[] qualifier_st_bl = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS]; // qualifier start and end baseline
        public double[] qualifier_end_bl = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];

        //sting and end times of qualifier peaks
        public uint[] qualifier_st_time = new uint[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        /// <summary>
        /// Unlike the target's int starting_time and ending_time, the qualifier bounds are uint, so
        /// copying between them needs a cast.
        /// </summary>
        public uint[] qualifier_end_time = new uint[QDBMS.QUANT_NUM_QUALIFIER_IONS];

        //hit responses
        public double[] qualifierResponseArea = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public double[] qualifierResponseHeight = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public double dBaselineStandardDeviation;
        public PeakStatus peakStatus;
        public Agilent.MassMelvavelmetry.DataAnalysis.PeakErrorFlags peakErrorFlags;
        public double[] qualifierBaselineStandardDeviation = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public PeakErrorFlags[] qualifierPeakErrorFlags = new PeakErrorFlags[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public PeakStatus[] qualifierPeakStatus = new PeakStatus[QDBMS.QUANT_NUM_QUALIFIER_IONS];

        public double dTargetSignalToNoise;
        public double[] qualifierSignalToNoise = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        public string strBaselineDraw;
        private bool m_bUserForcedPrimaryHit;
        /// <summary>
        /// Plain wrapper over m_bUserForcedPrimaryHit; setting it changes no other field.
        /// </summary>
        public bool ForcedPrimaryHit
        {
            get { return m_bUserForcedPrimaryHit; }
            set { m_bUserForcedPrimaryHit = value; }
        }

    }
}
