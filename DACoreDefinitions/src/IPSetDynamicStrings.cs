 #region Using directives
 using System;
 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface for an extendable param set containing ordered string pairs
   /// (FieldName, FieldValue).
   /// </summary>
   /// <remarks>
   /// It is designed to store text info in DAReport, CompoundReports, ... .
   /// For example: It is used by <c>PrintReportSummaryControl.cs</c> .
   /// </remarks>

   public interface IPSetDynamicStrings :
     IParameterSet
   {
     /// <summary>
     /// Derived clone method (covariance).
     /// </summary>
     new
     IPSetDynamicStrings Clone();

     /// <summary>
     /// Value-based compare (XMLDocument based).
     /// </summary>
     Boolean Equals(IPSetDynamicStrings other);
   }
 }
