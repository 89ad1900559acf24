 #region Using directives
 using System;
 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface for general report settings (set of parameters).
   /// </summary>
   public interface IPSetAnalysisReportSettings :
     IParameterSet
   {
     /// <summary>
     /// Show user defined overlay chromatograms in case a chromatogram was extracted
     /// and the report generator has enough information to show it.
     /// </summary>
     Boolean ShowUserChromatograms
     {
         get;
         // Applies only when a chromatogram was extracted and the report has enough information.
         set;
     }

     /// <summary>
     /// Show analysis results in form of tables in  case the report generator has 
     /// enough information to show it.
     /// </summary>
     Boolean ShowChromPeakTables
     {
         get;
         // Tables appear only when the report has enough information to show them.
         set;
     }

     /// <summary>
     /// USER SPECTRA: Show the analyzed spectrum in case it was extracted
     /// and the report generator has enough information to show it.
     /// </summary>
     Boolean ShowUserSpectra
     {
         get;
         // Applies only when a spectrum was extracted.
         set;
     }

     /// <summary>
     /// USER SPECTRA: Show mass spectrum peak analysis results in form of tables in 
     /// case the report generator has enough information to show it. 
     /// </summary>
     Boolean ShowSpecPeakTables
     {
         get;
         set;
     }


     // ==========================================================
     // CompoundReport settings
     // ==========================================================
     /// <summary>
     /// CPD REPORT: Show Cpd chromatograms.
     /// </summary>
     Boolean ShowCpdChromatograms
     {
         get;
         // This and the following Cpd flags apply to the compound report only.
         set;
     }

     /// <summary>
     /// CPD REPORT: Show Cpd spectra.
     /// </summary>
     Boolean ShowCpdSpectra
     {
         get;
         set;
     }

     /// <summary>
     /// CPD REPORT: Show Cpd chromatogram peak analysis results in form of tables in 
     /// case the report generator has enough information to show them.
     /// </summary>
     Boolean ShowCpdChromPeakTables
     {
         get;
         set;
     }

     /// <summary>
     /// CPD REPORT: Show Cpd spectra peak analysis results in form of tables in 
     /// case the report generator has enough information to show them.
     /// </summary>
     Boolean ShowCpdSpectraPeakTables
     {
         get;
         set;
     }

     /// <summary>
     /// CPD REPORT: Show Cpd signal to noise result tables.
     /// </summary>
     Boolean ShowSignalToNoiseResultTables
     {
         get;
         // Controls whether signal-to-noise result tables are shown in the compound report.
         set;
     }

     /// <summary>
     /// Preset a simple but useful selection.
     /// </summary>
     void PresetSimpleSelections();

     /// <summary>
     /// Preset a standard (more advanced but useful) selection.
     /// </summary>
     void PresetStandardSelections();

     /// <summary>
     /// Activate all parameters to get a detailed report.
     /// </summary>
     void PresetDetailedSelections();

     /// <summary>
     /// Definition of a deep clone for IParameter objects.
     /// </summary>
     new
     IPSetAnalysisReportSettings Clone();

     /// <summary>
     /// Value-based compare (XMLDocument based).
     /// </summary>
     Boolean Equals(IPSetAnalysisReportSettings other);
   }
 }
