/*
 * Chooses between two standard modes. IStd is 0, the default of an unset field, and EStd is 1.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   [DisplayTextResourceAssembly ("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources")]
   public enum StandardMode {
      [DisplayTextResource ("StandardMode_IStd")]
      IStd,
      [DisplayTextResource ("StandardMode_EStd")]
      EStd,
   }
}
