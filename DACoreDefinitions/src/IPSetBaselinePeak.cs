 #region Using directives

 using System;


 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface for all parameters used for chromatographic baseline peak extraction you can set.
   /// </summary>
   /// <remarks> This interface is based on IParameter. It allows an easy copy, equal-compare
   /// and retrieval of all parameters belonging to this set.</remarks>
   public interface IPSetBaselinePeak:
     IParameterSet
   {
     /// <summary>
     /// Boolean: If specified peaks will be colored in a chromatogram based on the integration method.
     /// </summary>
     Boolean FillPeaks
     {
         get;
         // When set, peaks are colored by integration method.
         set;
     }

     /// <summary>
     /// Boolean: A peak's baseline will be identified by a line across its range.
     /// </summary>
     Boolean DrawBaseline
     {
         get;
         // Draws a line across the range of each peak.
         set;
     }

     /// <summary>
     /// Boolean: A peak's start and end segments will be identified by marks below the start and end x-values.
     /// </summary>
     Boolean IdentifyPeakStartEnd
     {
         get;
         // Adds marks under the start and end x-values of each peak.
         set;
     }

     /// <summary>
     /// Boolean: A peak's Baseline calculation points will be marked underneath the actual points.
     /// </summary>
     Boolean IdentifyBaselineCalcPoints
     {
         get;
         // Marks the baseline calculation points under the data points.
         set;
     }


     /// <summary>
     /// Derived clone method (covariance).
     /// </summary>
     new
     IPSetBaselinePeak Clone();

     /// <summary>
     /// Value-based (XMLDocument based) comparison.
     /// </summary>
     Boolean Equals(IPSetBaselinePeak other);
   }
 }
