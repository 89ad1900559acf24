 #region Using directives
 using System;
 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface for all available (i.e. user specified) compound databases.
   /// </summary>
   public interface IPSetCpdDatabase :
     IParameterSet
   {
     /// <summary>
     /// Get or set the database path.
     /// </summary>
     String DatabasePath
     {
         get;
         // Clone updates the keys in the compare sets, so a clone is not a plain copy.
         set;
     }

     /// <summary>
     /// Clone the parameter set with updating the keys in the compares PSets.
     /// </summary>
     new
     IPSetCpdDatabase Clone();

     /// <summary>
     /// Value-based compare (XMLDocument based).
     /// </summary>
     Boolean Equals(IPSetCpdDatabase other);
   }
 }
