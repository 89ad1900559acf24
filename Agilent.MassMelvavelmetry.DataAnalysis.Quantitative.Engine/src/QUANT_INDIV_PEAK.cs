/*
 * Records one integrated peak: retention time, m/z signal, area, height, integration bounds and
 * baselines, noise, status flags, and whether the user picked it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Individual peak object contains parent 
   /// We need a way to sort on any of the two values
   /// </summary>
   public class QUANT_INDIV_PEAK
   {
       public uint individual_rt;
       public MassSpectralSignal signal;
       public double raw_area;
       public double height;
       public int starting_time;
       public int ending_time;
       public double starting_baseline;
       public double ending_baseline;
       public double dBaselineStandardDeviation;
       public PeakStatus peakStatus;
       public Agilent.MassMelvavelmetry.DataAnalysis.PeakErrorFlags peakErrorFlags;
       public double m_signalToNoise;
       public string strBaselineDraw;
       /// <summary>
       /// Set independently of IndividualPeakList.SetUserSelectPeak; neither one updates the other.
       /// </summary>
       private bool m_bIsUserSelectedPeak;
       public bool IsUserSelectedPeak
       {
           get{return m_bIsUserSelectedPeak;}
           set{m_bIsUserSelectedPeak=value;}
       }
       public QUANT_INDIV_PEAK(double dPrecursorMZ, double dProductMZ)
       {
           // The constructor always creates signal, which both peak comparers dereference when
           // ordering peaks.
           signal = new MassSpectralSignal(dPrecursorMZ, dProductMZ);
       }

   }
}
