using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Single quad scan element in acquisition method.
   /// </summary>
   public class SingleQuadScanElement : ScanBaseElement
   {
      /// <summary>
      /// Single quad scan element constructor
      /// </summary>
      /// <param name="scanElementNode">Node parser</param>
      public SingleQuadScanElement(XmlNode scanElementNode, bool ms1Scan)
         :
         base(MSScanType.SingleQuad, scanElementNode)
      {
         // The flag picks which quadrupole's range is read; the other quadrupole's elements are
         // ignored.
         if (ms1Scan)
         {
            lowMz = ParseElementAsDouble(scanElementNode, "ms1LowMz");
            highMz = ParseElementAsDouble(scanElementNode, "ms1HighMz");
         }
         else
         {
            lowMz = ParseElementAsDouble(scanElementNode, "ms2LowMz");
            highMz = ParseElementAsDouble(scanElementNode, "ms2HighMz");
         }
      }

      /// <summary>
      /// Lowest m/z value of the range
      /// </summary>
      public override double LowMz
      {
         get
         {
            return lowMz;
         }
      }

      /// <summary>
      /// Highest m/z value of the range
      /// </summary>
      public override double HighMz
      {
         get
         {
            return highMz;
         }
      }

      // Private data
      private double lowMz;
      private double highMz;
   }
}
