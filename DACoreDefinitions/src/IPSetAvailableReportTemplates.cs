 #region Using directives
 using System;
 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface to store a parameter set of existing report templates in a specified directory.
   /// </summary>
   /// <remarks>This is like a directory listing of available report templates.</remarks>
   public interface IPSetAvailableReportTemplates : 
          IParameterSet
   {
     /// <summary>
     /// Get a specific report template parameter set definition.
     /// </summary>
     IPSetReportTemplateDefinition GetReportTemplate(Int32 index);

     /// <summary>
     /// Check if a template fitting the kind of the passed name exists.
     /// </summary>
     Boolean CheckReportTemplate(String templateName);

     /// <summary>
     /// Get or set the path, from which this set of available report templates
     /// was ascertained.
     /// </summary>
     String Path
     {
         get;
         // The directory the template list was built from. Changing it does not refresh the list
         // by this contract.
         set;
     }

     /// <summary>
     /// Get the number of contained report templates.
     /// </summary>
     Int32 CountTemplates
     {
         // The upper bound for GetReportTemplate indices.
         get;
     }

     /// <summary>
     /// Derived clone method (covariance).
     /// </summary>
     new
     IPSetAvailableReportTemplates Clone();

     /// <summary>
     /// Value-base comparison.
     /// </summary>
     Boolean Equals(IPSetAvailableReportTemplates other);
   }
 }
