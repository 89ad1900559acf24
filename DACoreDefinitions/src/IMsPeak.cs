 #region Usings

 using System;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Interface (extends the interface <c>IPeak</c>) for a mass spectral peak (applicable for TOF and MassScan).
   /// </summary>
   public interface IMsPeak : IPeak
   {
     /// <summary>
     /// Get the absolute difference between Mz and CalculatedMz.
     /// </summary>
     Double AbsoluteMzDifference
     {
         // Read-only. It follows Mz and CalculatedMz.
         get;
     }

     /// <summary>
     /// Get or set the calculated mz.
     /// </summary>
     Double CalculatedMz
     {
         get;
         // Changing this changes AbsoluteMzDifference and RelativeMzDifference.
         set;
     }

     /// <summary>
     /// Get or set whether the calculated mz is the anchor
     /// </summary>
     Boolean CalculatedMzIsAnchor
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the charge state.
     /// </summary>
     Int32 ChargeState
     {
         get;
         // SummaryMolecularFormula is derived from this value.
         set;
     }

     /// <summary>
     /// Get or set the compound name.
     /// </summary>
     String CompoundName
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the generated formula.
     /// </summary>
     String GeneratedFormulaIonSpecies
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the generated Molecular Formula.
     /// </summary>
     String GeneratedMolecularFormula
     {
         get;
         set;
     }

     /// <summary>
     /// Get the height percentage [%] which is the height relative to the maximum height.
     /// </summary>
     Double HeightPercent
     {
         // A percentage of the maximum height. For example, height 250 with a maximum of 1000
         // gives 25.
         get;
     }

     /// <summary>
     /// Get the measured formula ion species.
     /// </summary>
     String IonSpecies
     {
         get;
     }

     /// <summary>
     /// Get or set the isotope cluster
     /// </summary>
     Int32 IsotopeCluster
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the reference ion species
     /// </summary>
     String ReferenceIonSpecies
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the reference molecular formula
     /// </summary>
     String ReferenceMolecularFormula
     {
         get;
         set;
     }

     /// <summary>
     /// Get the mass difference between Mz and CalculatedMz [ppm].
     /// </summary>
     Double RelativeMzDifference
     {
         // The difference in ppm of the mass. For example, 0.001 at m/z 250 gives 4 ppm.
         get;
     }

     /// <summary>
     /// Get the calculated formula ion species from ChargeState.
     /// </summary>
     String SummaryMolecularFormula
     {
         // Read-only and derived from ChargeState.
         get;
     }

     /// <summary>
     /// Get or set the SaturationWarning.
     /// </summary>
     bool SaturationWarning
     {
         get;
         set;
     }
     /// <summary>
     /// Get or set the target compound ion species.
     /// </summary>
     String TargetCpdIonSpecies
     {
         get;
         set;
     }

     /// <summary>
     /// Get or set the target molecular formula.
     /// </summary>
     String TargetMolecularFormula
     {
         get;
         set;
     }
   }
 }
