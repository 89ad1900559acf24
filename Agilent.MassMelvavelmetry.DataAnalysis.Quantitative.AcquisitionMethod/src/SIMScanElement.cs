using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   /// <summary>
   /// SIM scan element in acquisition method.
   /// </summary>
   public class SIMScanElement : SingleCompoundScanElement
   {
      /// <summary>
      /// Class constructor
      /// </summary>
      /// <param name="scanElementNode">Node parser</param>
      /// <param name="ms1Active">if this is a Q1 or Q3 scan. set to true for Q1, otherwise for Q3.</param>
      public SIMScanElement(XmlNode scanElementNode, bool ms1Active)
         :
         base(MSScanType.SIM, scanElementNode)
      {
         this.ms1Active = ms1Active;
         // MS1 SIM monitors the ms1LowMz value and MS2 SIM the ms2LowMz value. In both cases MZ
         // becomes the compound's precursor and its scan-element key.
         mz = ms1Active ? ParseElementAsDouble(scanElementNode, "ms1LowMz") : ParseElementAsDouble(scanElementNode, "ms2LowMz");
      }

      /// <summary>
      /// Q1 or Q3 precursor ion
      /// </summary>
      public double MZ
      {
         get
         {
            return mz;
         }
      }

      /// <summary>
      /// If this is for MS1 or MS2
      /// </summary>
      public bool IsMs1Scan
      {
         get
         {
            return ms1Active;
         }
      }

      // Private data
      private double mz;
      private bool ms1Active;

   }
}
