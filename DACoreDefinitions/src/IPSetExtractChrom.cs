 #region Using directives
 using System;
 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface for chromatogram filter and range definition.
   /// </summary>
   public interface IPSetExtractChrom : IParameterSet
   {
     /// <summary>
     /// Indicates the units of the chromatogram.
     /// </summary>
     Boolean YValueInCounts
     {
         get;
         // True means the y-values are in counts.
         set;
     }

     /// <summary>
     /// Extract one chromatogram per scan segment.
     /// </summary>
     Boolean ExtractOneChromatogramPerScanSegment
     {
         get;
         // Produces one chromatogram per scan segment.
         set;
     }


     /// <summary>
     /// Extract chromatogram from given scan segment number.
     /// </summary>
     IRange ScanSegmentNumber
     {
         get;
         // The scan segment number or numbers to extract from.
         set;
     }

     /// <summary>
     /// Perform 'Cycle Sum' Operation on all time segments in ExtractChromatogram.
     /// </summary>
     Boolean DoCycleSum
     {
         get;
         // Applies the cycle sum over all time segments.
         set;
     }

     /// <summary>
     /// Get the description string.
     /// </summary>
     String Description
     {
         // Read-only and built from the settings.
         get;
     }

     /// <summary>
     /// Get or set the chromatogram type.
     /// </summary>
     ChromType ChromatogramType
     {
         get;
         // The chromatogram type to extract.
         set;
     }

     /// <summary>
     /// Get or set the MSLevel filter.
     /// </summary>
     MSLevel MSLevelFilter
     {
         get;
         // The MS level filter.
         set;
     }

     /// <summary>
     /// Get or set the MSScanType filter.
     /// </summary>
     MSScanType MSScanTypeFilter
     {
         get;
         // The scan type filter.
         set;
     }


     /// <summary>
     /// Get or set the ion polarity filter (TOF and Q1/3 only).
     /// </summary>
     IonPolarity IonPolarityFilter
     {
         get;
         // Applies to TOF and Q1/3 only.
         set;
     }

     /// <summary>
     /// Get or set Range of m/z of interest.
     /// </summary>
     RangeCollection MzOfInterestFilter
     {
         get;
         // The m/z ranges of interest used as a filter.
         set;
     }

     /// <summary>
     /// Get or set Single mass width [Da].
     /// </summary>
     Double SingleMzWidth
     {
         get;
         // In Da, while SinglePpmWidth is in ppm.
         set;
     }

     /// <summary>
     /// Get or set the single mass width [ppm].
     /// </summary>
     Double SinglePpmWidth
     {
         get;
         // In ppm. For example, 20 ppm at m/z 250 is 0.005 Da.
         set;
     }

     /// <summary>
     /// Get or set Asymmetric mz width low percentage [0..1].
     /// </summary>
     Double AsymmetricMzWidthLow
     {
         get;
         // A fraction in [0..1] of the width placed below the mass.
         set;
     }

     /// <summary>
     /// Get or set Asymmetric mz width high percentage [0..1].
     /// </summary>
     Double AsymmetricMzWidthHigh
     {
         get;
         // A fraction in [0..1] of the width placed above the mass.
         set;
     }

     /// <summary>
     /// Get or set Expansion mode.
     /// </summary>
     SingleMzExpansionMode SingleMzExpansionMode
     {
         get;
         // Chooses which width setting widens a single m/z.
         set;
     }

     /// <summary>
     /// Get or set included mass ranges (masses of interest).
     /// </summary>
     RangeCollection IncludeMassRanges
     {
         get;
         // The mass ranges of interest to include.
         set;
     }

     /// <summary>
     /// Retention times of interest [s].
     /// </summary>
     IRange ScanRange
     {
         get;
         // Retention times in seconds, despite the name.
         set;
     }

     /// <summary>
     /// Get or set integrate flag (TWC).
     /// </summary>
     Boolean Integrate
     {
         get;
         // Used with TWC.
         set;
     }

     /// <summary>
     /// Get or set the fragmentor voltage range filter.
     /// </summary>
     IRange FragmentorVoltage
     {
         get;
         // A range filter, not a single voltage.
         set;
     }

     /// <summary>
     /// Get or set the collision energy range filter.
     /// </summary>
     IRange CollisionEnergy
     {
         get;
         // A range filter, not a single energy.
         set;
     }

     /// <summary>
     /// Get or set the ionization mode filter.
     /// </summary>
     IonizationMode IonizationMode
     {
         get;
         // The ionization mode filter.
         set;
     }

     /// <summary>
     /// Independent of spectral properties, generate one chromatogram.
     /// </summary>
     Boolean SingleChromatogram
     {
         get;
         // Produces one chromatogram regardless of spectral properties.
         set;
     }

     /// <summary>
     /// Get or set the charge state filter (TOF).
     /// </summary>
     IRange ChargeStateLimits
     {
         get;
         // Used with TOF data.
         set;
     }

     /// <summary>
     /// Get or set the storage mode type (Storage Mode Limit).
     /// </summary>
     DesiredMSStorageType DesiredMSStorage
     {
         get;
         // The storage mode limit.
         set;
     }

    /// <summary>
    /// return TRUE if there are multiple devices of specified type in the data file
    /// </summary>
    bool MultipleDevicesPresent
    {
        // True when the file holds more than one device of the given type.
        get;
    }

    /// <summary>
    /// Get the device type (DAD signal = 65536)
    /// </summary>
    Int32 DeviceType
    {
        // The DAD signal has the value 65536.
        get;
    }

    /// <summary>
    /// Get or set the device name (e.g. SignalName)
    /// </summary>
    String DeviceName
    {
        get;
        // For example, the signal name.
        set;
    }

    /// <summary>
    /// Get or set the ordinal number of keyBinaryKeyToObject
    /// </summary>
    Int64 OrdinalNumber
    {
        get;
        // The ordinal number of the device.
        set;
    }




       /// <summary>
       /// Get or set the signal name.
       /// </summary>
    string SignalName
       {
           get;
           // The name of the signal.
           set;
       }


    /// <summary>
    /// Get or set the specific signal wavelength filter.
    /// </summary>
    IRange SignalWavelength
    {
        get;
        // The signal wavelength range filter.
        set;
    }

    /// <summary>
    /// Decides whether ReferenceWavelength is used.
    /// </summary>
    Boolean UseReference
    {
        get;
        set;
    }

    /// <summary>
    /// Get or set the reference wavelength filter.
    /// </summary>
    IRange ReferenceWavelength
    {
        get;
        // Applies only when UseReference is true.
        set;
    }

    /// <summary>
    /// Store original source of the signal (FileSource, BinaryKeyToObject, SignalWavelengthFromToolDictionary).
    /// </summary>
    string SignalDescription
    {
        get;
        // Records where the signal came from.
        set;
    }

    /// <summary>
    /// Get or set the Complete file (and device) information.
    /// </summary>
    IBDAFileInformation FileInformation
    {
        get;
        // The complete file and device information.
        set;
    }

     /// <summary>
     /// Derived clone method (covariance).
     /// </summary>
     new
     IPSetExtractChrom Clone();

     /// <summary>
     /// Value-based compare (XMLDocument based).
     /// </summary>
     Boolean Equals(IPSetExtractChrom other);
   }
 }
