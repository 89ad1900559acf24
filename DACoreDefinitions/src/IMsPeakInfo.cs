 #region Using

 using System;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface for mass peak info, may be ToF or Q.
   /// </summary>
   public interface IMsPeakInfo : ICloneable
   {
     /// <summary>
     /// Get or set the height.
     /// </summary>
     Double Abundance
     {
         get;
         // Abundance is described as the height, while MaxY is described as the peak height. Both
         // are stored separately.
         set;
     }

     /// <summary>
     /// Get or set the calculated mz.
     /// </summary>
     Double CalculatedMz
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the charge state
     /// </summary>
     Int16 ChargeState
     {
         get;
         // An Int16, unlike the Int32 charge state on IMsPeak.
         set;
     }

     /// <summary>
     /// Get or set the end scan bin.
     /// </summary>
     Int32 EndIdx
     {
         get;
         // The end bin index, paired with StartIdx.
         set;
     }

     /// <summary>
     /// Get or set the ion specie string.
     /// </summary>
     String IonSpecies
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the peak 'height'.
     /// </summary>
     Double MaxY
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the apex.
     /// </summary>
     Double Mz
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the resolution.
     /// </summary>
     Double Resolution
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the saturation flag.
     /// </summary>
     Boolean Saturated
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the intensity scan bin.
     /// </summary>
     Int32 StartIdx
     {
         get;
         // The start bin index. It should not exceed EndIdx.
         set;
     }

     /// <summary>
     /// Get or set the 'width'.
     /// </summary>
     Double Width
     {
         get;
         set;
     }

     /// <summary>
     /// Create a deep copy of this peak info.
     /// </summary>
     new
     IMsPeakInfo Clone();
   }
 }
