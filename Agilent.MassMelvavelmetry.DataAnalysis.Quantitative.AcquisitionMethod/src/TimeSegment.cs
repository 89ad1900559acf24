using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   /// <summary>
   /// This class is an in memory data structure of acquisition time segment, which contains all
   /// of the key acquisition parameters for the measured analytes that you will need to build
   /// an Agilent.MassMelvavelmetry.DataAnalysis.Quantitative method or perform sanity checks.
   /// </summary>
   public class TimeSegment : ITimeSegment
   {
      #region Constructor
      /// <summary>
      /// Open-ended until the reader sets the end from the next segment's start.
      /// </summary>
      internal TimeSegment(int index, double startTime)
         : this(index, startTime, Double.MaxValue)
      {
      }

      /// <summary>
      /// Class constructor
      /// </summary>
      public TimeSegment(int index, double startTime, double endTime)
      {
         this.index = index;
         this.startTime = startTime;
         this.endTime = endTime;

         scans = new Dictionary<MSScanType, List<IScanElement>>();
         // Sorted by key, so GetCompounds returns compounds in key order rather than acquisition
         // order.
         compounds = new SortedList<string, Compound>();
      }
      #endregion

      #region ITimeSegment implementation
      public int Index
      {
         get
         {
            return index;
         }
      }

      public double StartTime
      {
         get
         {
            return startTime;
         }
      }

      public double EndTime
      {
         get
         {
            return endTime;
         }
      }

      /// <summary>
      /// Modify time segment's endTime. 
      /// </summary>
      /// <param name="endTime">new end time</param>
      internal void SetEndTime(double endTime)
      {
         // An end time not greater than the start is ignored, so a segment never becomes empty or
         // reversed.
         if (endTime > startTime)
         {
            this.endTime = endTime;
         }
      }
      #endregion

      #region Private methods
      internal void AddScanElement(IScanElement scan)
      {
         // Update scan elements
         if (!scans.ContainsKey(scan.ScanType))
         {
            scans.Add(scan.ScanType, new List<IScanElement>());
         }
         // Scans keep their insertion order within each type.
         scans[scan.ScanType].Add(scan);

         // Update compounds
         if (scan.ScanType == MSScanType.MRM)
         {
            // Only MRM and SIM scans define compounds. The casts rely on those types being set
            // only by MRMScanElement and SIMScanElement.
            AddCompound(new Compound((MRMScanElement)scan));
         }
         else if (scan.ScanType == MSScanType.SIM)
         {
            AddCompound(new Compound((SIMScanElement)scan));
         }
      }

      internal void AddCompound(Compound compoundCandidate)
      {
         bool merged = false;
         string compoundKey = GetKey(compoundCandidate);

         if (compounds.ContainsKey(compoundKey))
         {
            Compound existingCompound = compounds[compoundKey];
            // Equal keys with unequal masses are not merged. The Add below then throws, because
            // SortedList rejects a duplicate key.
            if (existingCompound.PrecursorIonMZ == compoundCandidate.PrecursorIonMZ)
            {
               existingCompound.MergeScanElements(compoundCandidate);
               merged = true;
            }
         }

         if (!merged)
         {
            compounds.Add(compoundKey, compoundCandidate);
         }
      }
      #endregion

      #region Public methods

      internal static string GetKey(Compound compound)
      {
         return GetKey(compound.Name, compound.PrecursorIonMZ);
      }

      internal static string GetKey(string name, double precursorIon)
      {
         // The name followed by the mass's default string form in the current culture; for
         // example, "Caffeine" and 195.1 give "Caffeine195.1".
         return name + precursorIon;
      }

      /// <summary>
      /// If rt is between start and end time
      /// </summary>
      /// <param name="rt"></param>
      /// <returns></returns>
      public bool Contains(double rt)
      {
         // Both ends are inclusive, so a time equal to a boundary belongs to both adjacent
         // segments.
         return (startTime <= rt && rt <= endTime);
      }

      /// <summary>
      /// Returns all target compounds in this time segment
      /// </summary>
      /// <returns>List of compound info</returns>
      public IAcquisitionCompound[] GetCompounds()
      {
         List<IAcquisitionCompound> targetList = new List<IAcquisitionCompound>();
         foreach (Compound compound in compounds.Values)
         {
            targetList.Add(compound);
         }

         return targetList.ToArray();
      }

      /// <summary>
      /// Return all detailed parameters for all scans in current time segment
      /// </summary>
      /// <returns>List of scans</returns>
      public IScanElement[] GetScanElements()
      {
         List<IScanElement> scansList = new List<IScanElement>();
         // Grouped by scan type in enum declaration order, not in acquisition order.
         foreach (MSScanType scanType in Enum.GetValues(typeof(MSScanType)))
         {
            scansList.AddRange(GetScanElements(scanType));
         }

         return scansList.ToArray();
      }

      /// <summary>
      /// Return all detailed parameters for a specific type of scans in current time segment.
      /// </summary>
      /// <param name = "scanType"></param>
      /// <returns> List of scans</returns>
      public IScanElement[] GetScanElements(MSScanType scanType)
      {
         // Always returns a new array, and a type with no scans gives an empty one.
         List<IScanElement> scansList = scans.ContainsKey(scanType) ? scans[scanType] : new List<IScanElement>();
         return scansList.ToArray();
      }

      /// <summary>
      /// Return all of the precursor masses per time segment.
      /// </summary>
      /// <returns>List of all of Q1 values (ascending order)</returns>
      public double[] GetPrecursorIons()
      {
         List<double> precursorIons = new List<double>();
         foreach (Compound compound in compounds.Values)
         {
            precursorIons.Add(compound.PrecursorIonMZ);
         }

         // One entry per compound, so the same mass under two names appears twice.
         precursorIons.Sort();
         return precursorIons.ToArray();
      }

      /// <summary>
      /// Return the information on a target compound in current time segment
      /// </summary>
      /// <param name="compoundName">Target compound name</param>
      /// <param name="precursorIon">mass of compound's precursor ion</param>
      /// <returns>List containing precursor mass and its product ions</returns>
      public IAcquisitionCompound GetCompound(string compoundName, double precursorIon)
      {
         // Both arguments must match the stored values exactly, because the key embeds the mass as
         // text.
         string key = GetKey(compoundName, precursorIon);
         if (!compounds.ContainsKey(key))
            return null;

         return this.compounds[key];
      }
      #endregion

      #region Private data
      private int index;
      private double startTime;
      private double endTime;

      private Dictionary<MSScanType, List<IScanElement>> scans;
      private SortedList<string, Compound> compounds;
      #endregion
   }
}
