/*
 * Names the smoothing choices. None is 0, so it is the default value of an unset SmoothingType
 * field.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources")]
  public  enum SmoothingType
    {
       [DisplayTextResource("SmoothingType_None")]
        None,
       [DisplayTextResource("SmoothingType_Gaussian")]
        Gaussian,
       /// <summary>
       /// The two SavitzkyGolay members take the values 2 and 3.
       /// </summary>
       [DisplayTextResource("SmoothingType_SG23")]
       SavitzkyGolay23,
       [DisplayTextResource("SmoothingType_SG45")]
       SavitzkyGolay45
    }
}
