/*
 * Describes one found compound by its mass, timing, intensity, identity, formula and charge data,
 * with read-only differences against reference, target and generated values. It also holds the
 * mining algorithm, its spectral types, a result list and per-algorithm details. Those details are
 * stored and fetched by algorithm Type through SetCpdDetails and GetCpdDetails. Attribute
 * definitions, unit conversion and delay adjustment come from the inherited interfaces.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{ 
    public interface ICompound : IResultAttributeDefinitions, 
        IResultAttributes, 
        IConvertibleValueContainer, 
        IUnitsConverter, IDelayTimeContainer, ICloneable
    {
        double Abundance { get; set; }
        string AlgorithmName { get; set; }
        double Area { get; set; }
        double BasePeakMz { get; set; }
        string CasId { get; set; }
        int CommonHitCount { get; set;}
        string CompoundName { get; set; }
        int CompoundNumber { get; set; }
        int CpdsInGroup { get; set; }
        string DataFileName { get; set; }
        /// <summary>
        /// Read-only here, like the other difference members; this interface gives no setter for
        /// any of them.
        /// </summary>
        double Difference { get; }
        int HitCount { get; set; }
        bool ModifiedByUser { get; set; }
        double GeneratedFormulaMass { get; set; }
        double GeneratedMassDifference { get; }
        string GeneratedMolecularFormula { get; set; }
        double EndTime { get; set; }
        int GroupNumber { get; set; }
        double Height { get; set; }
        string HmpId { get; set; }
        int IonCount { get; set; }
        IonPolarity IonPolarity { get; set; }
        string KeggId { get; set; }
        double Mass { get; set; }
        double MassStdDev { get; set; }
        int MatchScore { get; set; }
        int MaxZ { get; set; }
        int MinZ { get; set; }
        string Notes { get; set; }
        double SignificantIonMz { get; set; }
        string ReferenceMolecularFormula { get; set; }
        double ReferenceMass { get; set; }
        double ReferenceMassDifference { get; }
        double ReferenceRetentionTime { get; set; }
        double RelativeDifference { get; }
        double RelativeGeneratedMassDifference { get; }
        double RelativeReferenceMassDifference { get; }
        double RetentionTimeDifference { get; }
        double RetentionTime { get; set; }
        bool SaturationWarning { get; set; }
        double StartTime { get; set; }
        double TargetFormulaMass { get; set; }
        string TargetMolecularFormula { get; set; }
        int UniqueHitCount { get; set; }
        double Volume { get; set; }
        double Width { get; set; }
        int ZCount { get; set; }
        ICompound Clone();
        CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }
        IResultList ResultList { get; set; }
        bool HasKnownMass { get; }
        bool HasSearchableFormula { get;}
        /// <summary>
        /// Works with GetCpdDetails, and both are keyed by an algorithm Type rather than by an
        /// instance.
        /// </summary>
        void SetCpdDetails(Type algorithmType, ICpdDetails cpdDetails);
        ICpdDetails GetCpdDetails(Type algorithmType);
        List<Type> GetFindCompoundAlgorithmTypes();
        CpdSpectralTypes CpdSpectralTypes { get; set; }
        /// <summary>
        /// Takes no arguments, so any update draws only on state the compound already holds.
        /// </summary>
        void UpdateFromResults();
    }
}
