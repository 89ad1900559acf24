 using System;



 using System.Xml;


 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Represents the detailed info available for mass spectral data.
   /// </summary>
   /// <remarks>Applies to MassSpectrum, MS chromatogram (i.e. TIC) and BPC.</remarks>
   public interface IMSDetails : IConsistency, ICloneable
   {
     /// <summary>
     /// Get or set a boolean to inform that the mass spectrum or mass 
     /// chromatogram was filtered by ion polarity.
     /// </summary>
     Boolean FilteredOnIonPolarity
     {
         get;
         // True means the data was restricted to the polarity given in IonPolarity.
         set;
     }

     /// <summary>
     /// Get or set a boolean to inform that the mass spectrum or mass chromatogram 
     /// was filtered by ionization mode.
     /// </summary>
     Boolean FilteredOnIonizationMode
     {
         get;
         // True means the data was restricted to the mode given in IonizationMode.
         set;
     }

     /// <summary>
     /// Get or set a boolean to inform that the mass spectrum or mass chromatogram 
     /// was filtered on fragmentor
     /// </summary>
     Boolean FilteredOnFragmentor
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set a boolean to inform that the mass spectrum or mass chromatogram 
     /// was filtered on collision enrgy
     /// </summary>
     Boolean FilteredOnCollisionEnergy
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set a boolean to inform that the collision energy was stored in dynamic mode
     /// </summary>
     Boolean CollisionEnergyIsDynamic
     {
         get;
         // When true, the CollisionEnergy value is not meaningful.
         set;
     }

     /// <summary>
     /// Get or set the collision energy value if the value is not stored in dynamic mode.
     /// </summary>
     Double CollisionEnergy
     {
         get;
         // Valid only when CollisionEnergyIsDynamic is false.
         set;
     }

     /// <summary>
     /// Get or set a boolean to inform that the fragmentor was stored in dynamic mode
     /// </summary>
     Boolean FragmentorIsDynamic
     {
         get;
         // When true, the FragmentorVoltage value is not meaningful.
         set;
     }

     /// <summary>
     /// Get or set the fragmentor voltage value if the value is not stored in dynamic mode.
     /// </summary>
     Double FragmentorVoltage
     {
         get;
         // Valid only when FragmentorIsDynamic is false.
         set;
     }

       /// <summary>
       /// Get or set the Fragmentation Mode.
       /// </summary>
       FragmentationMode FragmentationMode
       {
           get;
           set;
       }

     /// <summary>
     /// Get or set the polarity of the ions.
     /// </summary>
     IonPolarity IonPolarity
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the ionization mode.
     /// </summary>
     IonizationMode IonizationMode
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the scan type and polarity type.
     /// </summary>
     MSScanType MSScanType
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the MSStage.
     /// </summary>
     Int32 MSStage
     {
         get;
         // The MS stage number, kept alongside MSScanType.
         set;
     }

     /// <summary>
     /// Get or set the storage mode.
     /// </summary>
     MSStorageMode MSStorageMode
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set Range of m/z of interest.
     /// </summary>
     RangeCollection MZOfInterest
     {
         get;
         // The m/z ranges of interest that were used.
         set;
     }

     /// <summary>
     /// Clone the information about mass spectral (chromatogram) details.
     /// </summary>
     IMSDetails Clone();

     /// <summary>
     /// Gets or sets an abundance limit used for chromatogram calculation.
     /// </summary>
     Double AbundanceLimit
     {
       get;
       // An abundance limit that applied during chromatogram calculation.
       set;
     }


     /// <summary>
     /// Gets/Sets the number of scans to be average in one point.
     /// </summary>
     Int32 NumScanForExtractSpectrum
     {
         get;
         // The number of scans averaged into one point.
         set;
     }

     /// <summary>
     /// Charge state.
     /// </summary>
     Int32 ChargeState
     {
         get;
         set;
     }     
     
     /// <summary>
     /// Scan ID of a spectrum
     /// </summary>
     Int32 ScanID
     {
         get;
         // Pairs with ParentScanID, which gives the precursor scan of this spectrum.
         set;
     }

     /// <summary>
     /// Scan ID of a spectrum's precursor
     /// </summary>
     Int32 ParentScanID
     {
         get;
         set;
     }
     /// <summary>
     /// Write the data as xml.
     /// </summary>
     /// <param name="writer"></param>
     void WriteXml(XmlWriter writer);
   }
 }
