/*
 * Lists the sample kinds as an enum numbered implicitly from 0 in declaration order, so Sample is
 * 0 and StdAddition is 11. Each member carries a DisplayTextResource key string, and the attribute
 * on the type gives the same resource name used by all five enums shown here.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources")]
   public enum SampleType { 
      [DisplayTextResource("SampleType_Sample")]
      Sample,
      [DisplayTextResource("SampleType_Blank")]
      Blank,
      [DisplayTextResource("SampleType_Calibration")]
      Calibration,
      [DisplayTextResource("SampleType_QC")]
      QC,
      [DisplayTextResource("SampleType_CC")]
      CC,
      [DisplayTextResource("SampleType_Double_Blank")]
      DoubleBlank,
      [DisplayTextResource("SampleType_Matrix")]
      Matrix,
      [DisplayTextResource("SampleType_Matrix_Dup")]
      MatrixDup,
      [DisplayTextResource("SampleType_Matrix_Blank")]
      MatrixBlank,
      [DisplayTextResource("SampleType_Tune_Check")]
      TuneCheck,
      [DisplayTextResource ("SampleType_Response_Check")]
      ResponseCheck,
      /// <summary>
      /// New members belong after StdAddition, because inserting one earlier shifts every later
      /// value; for example, Matrix would move from 6 to 7.
      /// </summary>
      [DisplayTextResource("SampleType_Std_Addition")]
      StdAddition,
   } 
}
