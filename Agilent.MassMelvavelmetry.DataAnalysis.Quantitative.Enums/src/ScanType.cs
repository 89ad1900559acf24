/*
 * Lists the scan types as an enum numbered implicitly from 0, so MRM is 0 and DAD_MRM is 10. Each
 * member is tagged with a DisplayTextResource key.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   [DisplayTextResourceAssembly ("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources")]
   public enum ScanType {
      [DisplayTextResource ("ScanType_MRM")]
      MRM,
      [DisplayTextResource ("ScanType_NeutralLoss")]
      NeutralLoss,
      [DisplayTextResource("ScanType_NeutralGain")]
      NeutralGain,
      [DisplayTextResource ("ScanType_ProductIon")]
      ProductIon,
      [DisplayTextResource("ScanType_PrecursorIon")]
      PrecursorIon,
      [DisplayTextResource ("ScanType_Ms1Scan")]
      Ms1Scan,
      [DisplayTextResource ("ScanType_Ms2Scan")]
      Ms2Scan,
      [DisplayTextResource("ScanType_Ms1SIM")]
      Ms1SIM,
      [DisplayTextResource("ScanType_Ms2SIM")]
      Ms2SIM,
      /// <summary>
      /// The two DAD members come last and take the values 9 and 10. Any value stored as a number
      /// keeps its meaning only while this order holds.
      /// </summary>
      [DisplayTextResource("ScanType_DAD_SIM")]
      DAD_SIM,
      [DisplayTextResource("ScanType_DAD_MRM")]
      DAD_MRM,
   }
}
