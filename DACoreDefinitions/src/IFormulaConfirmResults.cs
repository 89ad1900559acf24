 #region Using directives

 using System;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Store results from FormulaConfirm
   /// </summary>
   public interface IFormulaConfirmResults :
     ISpecialMsPeakResults,
     ICloneable
   {
     /// <summary>
     /// Get or set the input target formula.
     /// </summary>
     string TargetFormula
     {
         // This is the input formula the confirmation was run against. It is stored with the
         // results so that they can be read back with their target.
         get;
         set;
     }

     /// <summary>
     /// Derived clone method (covariance).
     /// </summary>
     new
     IFormulaConfirmResults Clone();
   }
 }
