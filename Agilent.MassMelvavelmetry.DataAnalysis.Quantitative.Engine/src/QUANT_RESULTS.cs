/*
 * Collects a compound's quantitation outcome: manual-integration state for the target and its
 * qualifiers, the retention range, qualifier ratio limits, calibration fit values, internal
 * standard data, hit counts and the chosen primary hit.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   public class QUANT_RESULTS
   {
       public const short QUANT_MI_NONE = 0;
       public const short QUANT_MI_DIRECT = 1;
       public const short QUANT_MI_ISTD = 2;
       /// <summary>
       /// Numerically 3 equals QUANT_MI_DIRECT | QUANT_MI_ISTD.
       /// </summary>
       public const short QUANT_MI_DIRECT_AND_ISTD = 3;

       public const ushort QUANT_NOIDENT = 0;
       public const ushort QUANT_IDENTNOQUAL = 1;
       public const ushort QUANT_IDENTQUAL = 2;

       public ManualIntegrationState modified;
       public uint cpnd_rt_range_lo;
       public uint cpnd_rt_range_hi;

       public ManualIntegrationState[] qualifierModified = new ManualIntegrationState[QDBMS.QUANT_NUM_QUALIFIER_IONS];
       public double[] qual_ratio_lo = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS]; // qualifiers RF's lo and hi
       public double[] qual_ratio_hi = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
       public double rho;
       public CurveFitStatus m_curveFitStatus;
       /// <summary>
       /// One response factor per calibration level.
       /// </summary>
       public double[] rf = new double[QDBMS.QUANT_NUM_CALIB_LEVELS];
       public double istdResponse;
       public short istdCpndLocation;
       public uint adjustedExpRt;
       public ushort nTotalHits;
       public ushort primaryHitNumber;
       /// <summary>
       /// Allocated at construction, so primaryHit is non-null until reassigned.
       /// </summary>
       public QUANT_SINGLE_HIT primaryHit = new QUANT_SINGLE_HIT();
   }
}
