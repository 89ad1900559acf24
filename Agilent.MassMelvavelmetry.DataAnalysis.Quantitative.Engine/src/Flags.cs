namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Numeric codes the quant engine stores in its compound entry and recalibration parameters.
    /// </summary>
    public static class Flags
    {
        /// <summary>
        /// How the qualifier-to-target response ratio is formed (QualifierRatioMethod column).
        /// </summary>
        public enum QuantitationRatioMethod : ushort
        {
            NoSubtract = 0,
            LowFirstLast = 1,
            AverageFirstLast = 2,
            ExtendArea = 3
        }

        /// <summary>
        /// How a recalibration updates the stored retention time; the values are those of
        /// QUANT_RECALIB_PARMS.QUANT_NO_UPDATE, QUANT_RECAL_AVERAGE and QUANT_RECAL_REPLACE.
        /// </summary>
        public enum RecalRTAverage : short
        {
            NoUpdate = 0,
            Average = 1,
            Replace = 2
        }
    }
}
