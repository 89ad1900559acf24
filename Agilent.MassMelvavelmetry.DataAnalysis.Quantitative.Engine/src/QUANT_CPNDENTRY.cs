/*
 * Gathers the settings for one quantified compound: target signal, qualifier ions, curve fitting,
 * calibration levels and reporting extras. The constructor creates an object in every array slot,
 * so code indexing qualifiers or calibration levels within the QDBMS counts never meets a null
 * element.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_CPNDENTRY
    {
        /// <summary>
        /// Stored in ISTDCmpdRef when no internal standard is referenced; ISTDCmpdRef starts with
        /// this value.
        /// </summary>
        public const short NoInternalStandardReference = -1;
        internal string compound_name = "";
        internal QUANT_QUALIFIER_ION[] qualifier_ion;
        internal ushort rt_win_modifier;
        internal QUANT_TARGET_ADDITIONAL_INFO tgt_addl_info;
        internal QUANT_QUALIFIER_ADDITIONAL_INFO[] qual_addl_info;
        internal CurveFitType curvefit_type;
        internal CurveFitWeighting curveFitWeight;
        internal CurveFitOrigin curveFitOrigin;
        internal double dCurveFitOffset;
        internal QUANT_CALIB_LEVEL_INFO[] calib_level_info;
        internal string units_descriptor = "";
        internal double sampIstdConc;
        internal ushort peakSelectCriterion;
        internal ushort uncert_modifier;
        internal QUANT_AUX_REPORTING_INFO aux;
        internal QUANT_TARGET_SIGNAL target_signal;
        internal bool quantByHeight;
        internal double rt_d_left;
        internal double rt_d_right;
        internal ushort maxHits;
        internal double areaCorrMz;
        internal double areaCorrFactor;
        internal ushort ratioMethod;
        internal string refSpecName = "";
        internal bool bTimeRefPeak_;
        internal short ISTDCmpdRef = QUANT_CPNDENTRY.NoInternalStandardReference;
        internal bool bISTDPeak;

        public QUANT_CPNDENTRY()
        {
            target_signal = new QUANT_TARGET_SIGNAL();
            tgt_addl_info = new QUANT_TARGET_ADDITIONAL_INFO();
            // Both qualifier arrays take the same QDBMS length, so one index i addresses an ion
            // and its additional info together.
            qualifier_ion = new QUANT_QUALIFIER_ION[QDBMS.QUANT_NUM_QUALIFIER_IONS];
            qual_addl_info = new QUANT_QUALIFIER_ADDITIONAL_INFO[QDBMS.QUANT_NUM_QUALIFIER_IONS];
            int i;
            for (i = 0; i < QDBMS.QUANT_NUM_QUALIFIER_IONS; i++)
            {
                qualifier_ion[i] = new QUANT_QUALIFIER_ION();
                qual_addl_info[i] = new QUANT_QUALIFIER_ADDITIONAL_INFO();
            }
            // Each level starts with conc and response at -1 and avg_counter at 0.
            calib_level_info = new QUANT_CALIB_LEVEL_INFO[QDBMS.QUANT_NUM_CALIB_LEVELS];
            for (i = 0; i < QDBMS.QUANT_NUM_CALIB_LEVELS; i++)
            {
                calib_level_info[i] = new QUANT_CALIB_LEVEL_INFO();
            }
            // aux sizes its own arrays in its constructor.
            aux = new QUANT_AUX_REPORTING_INFO();
        }
    }
}
