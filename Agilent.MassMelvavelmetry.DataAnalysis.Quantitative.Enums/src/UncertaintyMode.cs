/*
 * Selects whether uncertainty is relative or absolute. Relative is 0, so an unset UncertaintyMode
 * field reads as Relative.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   [DisplayTextResourceAssembly ("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources")]
   public enum UncertaintyMode 
   {
      [DisplayTextResource ("UncertaintyMode_Relative")]
      Relative, 
      [DisplayTextResource ("UncertaintyMode_Absolute")]
      Absolute,
   }
}
