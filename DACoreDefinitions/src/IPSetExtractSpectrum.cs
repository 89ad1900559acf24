#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for extract spectrum parameters.
  /// </summary>
  public interface IPSetExtractSpectrum :
    IParameterSet
  {

    /// <summary>
    /// Get or set the flag to execute average spectrum.
    /// </summary>
    Boolean AverageSpectrum
    {
        get;
        // Averages the spectra into one.
        set;
    }

    /// <summary>
    /// Get or set Scanids.
    /// </summary>
    List<Int32> ScanIds
    {
        get;
        // A settable list reference, shared with the caller.
        set;
    }

    /// <summary>
    /// Get or set the flag to execute the 'by cycle'.
    /// </summary>
    Boolean ExtractByCycle
    {
        get;
        // Extracts the spectra by cycle.
        set;
    }

    /// <summary>
    /// Get or set the spectrum type. 
    /// </summary>
    SpecType SpectrumType
    {
        get;
        // The spectrum type to extract.
        set;
    }

    /// <summary>
    /// Get or set the region (time) of interest.
    /// </summary>
    RangeCollection ScanRange
    {
        get;
        // Time regions, given as a collection rather than a single range.
        set;
    }

    /// <summary>
    /// Get or set mass range to filter the spectrum.
    /// </summary>
    IRange MassRange
    {
        get;
        // The mass range filter.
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
    /// Get or set Range of m/z of interest.
    /// </summary>
    RangeCollection MzOfInterestFilter
    {
        get;
        // The m/z ranges of interest used as a filter.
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
    /// Get or set the storage mode type (Storage Mode Limit).
    /// </summary>
    DesiredMSStorageType DesiredMSStorage
    {
        get;
        // The storage mode limit.
        set;
    }

    /// <summary>
    /// Get or set the flag to use mass units or convert to mz.
    /// </summary>
    Boolean MassUnits
    {
        get;
        // When false, the values are converted to m/z.
        set;
    }

     /// <summary>
     /// Get or set the scan Method Number.
     /// </summary>
     Int64 ScanMethodNumber
     {
         get;
         // The scan method number.
         set;
     }
     /// <summary>
     /// Get or set the UV device name.
     /// </summary>
     String UVDeviceName
     {
        get;
        // Names the UV device, used together with OrdinalNumber.
        set;
     }
     /// <summary>
    /// Get or set the ordinal number of keyBinaryKeyToObject
    /// </summary>
    Int64 OrdinalNumber
    {
        get;
        // Chooses among devices of the same kind.
        set;
    }


    /// <summary>
    /// Derived clone method (covariance).
    /// </summary>
    new
    IPSetExtractSpectrum Clone();

    /// <summary>
    /// Value-based compare (XMLDocument based).
    /// </summary>
    Boolean Equals(IPSetExtractSpectrum other);
  }
}
