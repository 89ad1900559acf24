 #region Using directives

 using System;
 using System.Collections.Generic;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Store results from FormulaCalculator (G2887BA 
   /// Molecular Formula Calculator) analysis.
   /// </summary>
   public interface IFormulaCalculatorResults :
     ICoreList<IFormulaList>, ICalculatorResults
   {
     /// <summary>
     /// Remove the highlighting from all formulas.
     /// </summary>
     void ClearHighlights();

     /// <summary>
     /// Mark the given formula as highlighted.
     /// </summary>
     Boolean SetAsHighlighted(String formula);

     /// <summary>
     /// Mark the given formula as selected.
     /// </summary>
     Boolean SetAsSelected(String formula);

     /// <summary>
     /// Return the best formula list to follow best "Score" choice.
     /// First of all "Score" choice lists.
     /// </summary>
     IFormulaList FirstListWithBest
     {
         // Derived from the lists' "Score" choices and read-only here. Callers cannot set it; they
         // change which list comes first through the result lists themselves.
         get;
     }

     /// <summary>
     /// A clone keeps the same Id as its source, so GetById cannot tell a clone from its original.
     /// </summary>
     IFormulaCalculatorResults Clone();

     /// <summary>
     /// Search the ResultSet for a FormulaResult SubList (Target) with the given ID.
     /// </summary>
     /// <param name="id">ID of the List to search for.</param>
     /// <returns>Reference to the searched list or a <c>null</c> reference
     /// if the specified ID is absent in this ResultSet.</returns>
     /// <remarks>The 'Id' is uniquely assigned to each created derived <c>IResult</c>.
     /// A cloned result has the same Id.</remarks>
     IFormulaList GetById(Int32 id);
   }
 }
