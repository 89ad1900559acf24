 #region Using directives


 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Store results from MassCalculator analysis.
   /// </summary>
   public interface IMassCalculatorResults :
     ICoreList<ICalculatedMass>, ICalculatorResults
   {
     /// <summary>
     /// Covariance.
     /// </summary>
     new
     IMassCalculatorResults Clone();
   }
 }
