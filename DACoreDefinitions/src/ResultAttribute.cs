using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Attributes that identify results in the results library.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum ResultAttribute
    {
        /// <summary>
        /// Members have no explicit values, so each one's number is its position; inserting or
        /// reordering shifts every later value and changes anything that stores or compares these
        /// as integers. Append new attributes at the end.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_None")] None, //display None
        [DisplayTextResourceAttribute("ResultAttribute_Abundance")] Abundance, //display Abundance
        [DisplayTextResourceAttribute("ResultAttribute_AlgorithmName")] AlgorithmName, //display Algorithm
        [DisplayTextResourceAttribute("ResultAttribute_AnalysisPass")] AnalysisPass, //display Analysis Pass
        [DisplayTextResourceAttribute("ResultAttribute_Area")] Area, //display Area
        [DisplayTextResourceAttribute("ResultAttribute_AreaPercent")] AreaPercent, //display Area Percent
        [DisplayTextResourceAttribute("ResultAttribute_AreaSum")] AreaSum, //display Area Sum
        [DisplayTextResourceAttribute("ResultAttribute_AreaSumPercent")] AreaSumPercent, //display Area Sum Percent
        /// <summary>
        /// The Base1/Base2 start and end pairs are listed end before start, so their numeric order
        /// does not follow the display order.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_Base1End")] Base1End, //display Base 1 End
        [DisplayTextResourceAttribute("ResultAttribute_Base1Start")] Base1Start, //display Base 1 Start
        [DisplayTextResourceAttribute("ResultAttribute_Base2End")] Base2End, //display Base 2 End
        [DisplayTextResourceAttribute("ResultAttribute_Base2Start")] Base2Start, //display Base 2 Start
        [DisplayTextResourceAttribute("ResultAttribute_BaselineOffset")] BaselineOffset, //display Baseline Offset
        [DisplayTextResourceAttribute("ResultAttribute_BaselinePoints")] BaselinePoints, //display Baseline Points
        [DisplayTextResourceAttribute("ResultAttribute_BaselineStandardDeviation")] BaselineStdDev, //display Baseline Std. Dev.
        [DisplayTextResourceAttribute("ResultAttribute_BaselineType")] BaselineType, //display Baseline Type
        [DisplayTextResourceAttribute("ResultAttribute_BasePeakMz")] BasePeakMz, //display Base Peak m/z
        [DisplayTextResourceAttribute("ResultAttribute_CenterX")] CenterX, //display Center X
        [DisplayTextResourceAttribute("ResultAttribute_Center2D")] Center2D, //display Center 2D
        [DisplayTextResourceAttribute("ResultAttribute_ChargeState")] ChargeState, //display Charge State
        [DisplayTextResourceAttribute("ResultAttribute_CompoundName")] CompoundName, //display Compound
        [DisplayTextResourceAttribute("ResultAttribute_CompoundNumber")] CompoundNumber, //display Compound Number
        [DisplayTextResourceAttribute("ResultAttribute_CpdsInGroup")] CpdsInGroup, //display Compounds In Group
        [DisplayTextResourceAttribute("ResultAttribute_DataFileName")] DataFileName, //display Data File
        /// <summary>
        /// GeneratedMolecularFormula sits between DataFileName and EndBaselineY, so the list is not
        /// strictly alphabetical by member name; keep it in place rather than sorting, because
        /// moving it renumbers the rest.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_GeneratedMolecularFormula")] GeneratedMolecularFormula, //display Formula
        [DisplayTextResourceAttribute("ResultAttribute_EndBaselineY")] EndBaselineY, //display End Baseline Y
        [DisplayTextResourceAttribute("ResultAttribute_EndTime")] EndTime, //display End Time
        [DisplayTextResourceAttribute("ResultAttribute_EndX")] EndX, //display End X
        [DisplayTextResourceAttribute("ResultAttribute_EndY")] EndY, //display End Y
        [DisplayTextResourceAttribute("ResultAttribute_FilterWidth")] FilterWidth, //display Filter Width
        [DisplayTextResourceAttribute("ResultAttribute_GroupNumber")] GroupNumber, //display Group Number
        [DisplayTextResourceAttribute("ResultAttribute_Height")] Height, //display Height
        [DisplayTextResourceAttribute("ResultAttribute_HeightPercent")] HeightPercent, //display Height Percent
        [DisplayTextResourceAttribute("ResultAttribute_IonCount")] IonCount, //display Ion Count
        [DisplayTextResourceAttribute("ResultAttribute_IsotopeCluster")] IsotopeCluster, //display Iso (Yes/No)
        [DisplayTextResourceAttribute("ResultAttribute_Mass")] Mass, //display Mass
        [DisplayTextResourceAttribute("ResultAttribute_MassStdDev")] MassStdDev, //display Mass Std. Dev.
        [DisplayTextResourceAttribute("ResultAttribute_MaxArea")] MaxArea, //display Max Area
        [DisplayTextResourceAttribute("ResultAttribute_MaxHeight")] MaxHeight, //display Max Height
        [DisplayTextResourceAttribute("ResultAttribute_MaxMergeHeight")] MaxMergeHeight, //display Max Merge Height
        [DisplayTextResourceAttribute("ResultAttribute_MaxY")] MaxY, //display Max Y
        [DisplayTextResourceAttribute("ResultAttribute_MaxZ")] MaxZ, //display Max Z
        [DisplayTextResourceAttribute("ResultAttribute_MergedPeakCount")] MergedPeakCount, //display Merged Peak Count
        [DisplayTextResourceAttribute("ResultAttribute_MfApexIndex")] MfApexIndex, //display Mf Apex Index
        [DisplayTextResourceAttribute("ResultAttribute_MinZ")] MinZ, //display Min Z
        [DisplayTextResourceAttribute("ResultAttribute_Mz")] Mz, //display m/z
        [DisplayTextResourceAttribute("ResultAttribute_NormalizedHeightPct")] NormalizedHeightPct, //display Normalized Height Percent
        [DisplayTextResourceAttribute("ResultAttribute_PeakError")] PeakError, //display Peak Error
        [DisplayTextResourceAttribute("ResultAttribute_PeakNumber")] PeakNumber, //display Peak
        [DisplayTextResourceAttribute("ResultAttribute_PeakStatus")] PeakStatus, //display Peak Status
        [DisplayTextResourceAttribute("ResultAttribute_PeakType")] PeakType, //display Peak Type
        /// <summary>
        /// SignificantIonMz uses the PrecursorMz resource key, so the member name and the text
        /// users see differ; look up resources by the key, not by the member name.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_PrecursorMz")] SignificantIonMz, //internal use only - see Precursor Ion Mz, custom labels rename to 'Precursor Ion m/z'
        [DisplayTextResourceAttribute("ResultAttribute_Resolution")] Resolution, //display Resolution
        [DisplayTextResourceAttribute("ResultAttribute_RetentionTime")] RetentionTime, //display Retention Time
        [DisplayTextResourceAttribute("ResultAttribute_SaturationWarning")] SaturationWarning, //display Saturation Warning
        [DisplayTextResourceAttribute("ResultAttribute_SignalToNoise")] SignalToNoise, //display Signal To Noise
        [DisplayTextResourceAttribute("ResultAttribute_IonSpecies")] IonSpecies, //display Species
        [DisplayTextResourceAttribute("ResultAttribute_SpikeCount")] SpikeCount, //display Spike Count 
        [DisplayTextResourceAttribute("ResultAttribute_StartBaselineY")] StartBaselineY, //display Start Baseline Y
        [DisplayTextResourceAttribute("ResultAttribute_StartTime")] StartTime, //display Start Time
        [DisplayTextResourceAttribute("ResultAttribute_StartX")] StartX, //display Start X
        [DisplayTextResourceAttribute("ResultAttribute_StartY")] StartY, //display Start Y
        [DisplayTextResourceAttribute("ResultAttribute_Symmetry")] Symmetry, //display Symmetry
        [DisplayTextResourceAttribute("ResultAttribute_Volume")] Volume, //display Volume
        [DisplayTextResourceAttribute("ResultAttribute_Width")] Width, //display Width
        [DisplayTextResourceAttribute("ResultAttribute_Width2D")] Width2D, //display Width 2D
        [DisplayTextResourceAttribute("ResultAttribute_ZCount")] ZCount, //display Z Count 
        /// <summary>
        /// From AbsoluteValue onward a second alphabetical run begins, so alphabetical lookups
        /// across the whole enum will not match the numeric order.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_AbsoluteValue")] AbsoluteValue, //display Absolute Value 
        [DisplayTextResourceAttribute("ResultAttribute_AccumulationTime")] AccumulationTime, //display Accumulation Time
        [DisplayTextResourceAttribute("ResultAttribute_Best")] Best, //display Best
        [DisplayTextResourceAttribute("ResultAttribute_CalculatedHeight")] CalculatedHeight, //display Calculated Height
        [DisplayTextResourceAttribute("ResultAttribute_CalculatedHeightPercent")] CalculatedHeightPercent, //display Calculated Height Percent
        [DisplayTextResourceAttribute("ResultAttribute_CalculatedMass")] CalculatedMass, //display Calculated Mass
        [DisplayTextResourceAttribute("ResultAttribute_CalculatedMz")] CalculatedMz, //display Calculated m/z
        [DisplayTextResourceAttribute("ResultAttribute_Coverage")] Coverage, //display Coverage
        /// <summary>
        /// CrossScore has no display text attribute, so any code that turns members into text
        /// through the resource attribute has no key for it. It still takes a number, so it cannot
        /// be removed without renumbering the members after it.
        /// </summary>
        CrossScore,//unused
        [DisplayTextResourceAttribute("ResultAttribute_DeconvolutedMass")] DeconvolutedMass, //display Deconvoluted Mass
        [DisplayTextResourceAttribute("ResultAttribute_Difference")] Difference, //display Difference
        [DisplayTextResourceAttribute("ResultAttribute_DoubleBondEquivalent")] DoubleBondEquivalent, //display Double Bond Equivalent
        [DisplayTextResourceAttribute("ResultAttribute_FormulaDifference")] FormulaDifference, //display Formula Difference
        [DisplayTextResourceAttribute("ResultAttribute_FragmentMatchScore")] FragmentMatchScore, //display Fragment Match Score
        [DisplayTextResourceAttribute("ResultAttribute_ID")] ID, //display ID
        [DisplayTextResourceAttribute("ResultAttribute_IonDetectorMode")] IonDetectorMode, //display Ion Detector Mode
        [DisplayTextResourceAttribute("ResultAttribute_MassDefect")] MassDefect, //display Mass Defect
        [DisplayTextResourceAttribute("ResultAttribute_MatchScore")] MatchScore, //display Match Score
        [DisplayTextResourceAttribute("ResultAttribute_LowestIsotopeMz")] LowestIsotopeMz, //display Lowest Isotope m/z
        [DisplayTextResourceAttribute("ResultAttribute_NeutralLossMass")] NeutralLossMass, //display Neutral Loss Mass
        [DisplayTextResourceAttribute("ResultAttribute_OverallMatchScore")] OverallMatchScore, //display Overall Match Score
        [DisplayTextResourceAttribute("ResultAttribute_RelativeDifference")] RelativeDifference, //display Relative Difference
        [DisplayTextResourceAttribute("ResultAttribute_RelativeDifferenceUnits")] RelativeDifferenceUnits, //display RD Units
        [DisplayTextResourceAttribute("ResultAttribute_RejectionFlag")] RejectionFlag, //display Rejection Flag
        [DisplayTextResourceAttribute("ResultAttribute_SpikeList")] SpikeList, //display Spike List
        [DisplayTextResourceAttribute("ResultAttribute_CasId")] CasId, //display CAS #
        [DisplayTextResourceAttribute("ResultAttribute_CommonHitCount")] CommonHitCount, //display Common Hit Count
        [DisplayTextResourceAttribute("ResultAttribute_CompoundId")] CompoundId, //display Compound ID
        [DisplayTextResourceAttribute("ResultAttribute_DatabaseName")] DatabaseName, //display Database Name
        [DisplayTextResourceAttribute("ResultAttribute_DatabaseVersion")] DatabaseVersion, //display Database Version
        /// <summary>
        /// GeneratedFormulaIonSpecies is commented as a library hit species rather than a display
        /// name.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_GeneratedFormulaIonSpecies")] GeneratedFormulaIonSpecies, // library hit species
        [DisplayTextResourceAttribute("ResultAttribute_GeneratedFormulaMass")] GeneratedFormulaMass, //display Formula Mass
        [DisplayTextResourceAttribute("ResultAttribute_GeneratedMassDifference")] GeneratedMassDifference, //display Generated Mass Difference
        [DisplayTextResourceAttribute("ResultAttribute_HitCount")] HitCount, //display Hit Count
        [DisplayTextResourceAttribute("ResultAttribute_HmpId")] HmpId, //display Hmp ID
        [DisplayTextResourceAttribute("ResultAttribute_IonFormula")] IonFormula, //display Ion Formula
        [DisplayTextResourceAttribute("ResultAttribute_IonPolarity")] IonPolarity, //display Ion Polarity
        /// <summary>
        /// IsotopeAbundanceScore keeps its position, so numeric values stored under the earlier
        /// name still map to it.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_IsotopeAbundanceScore")] IsotopeAbundanceScore, // was IsotopeScore 
        [DisplayTextResourceAttribute("ResultAttribute_IsotopeSpacingScore")] IsotopeSpacingScore, //display Isotope Spacing Score
        [DisplayTextResourceAttribute("ResultAttribute_KeggId")] KeggId, //display Kegg ID
        [DisplayTextResourceAttribute("ResultAttribute_LowestIsotopicMass")] LowestIsotopicMass, //display Lowest Isotopic Mass 
        [DisplayTextResourceAttribute("ResultAttribute_MassDifference")] MassDifference, //display Mass Difference
        [DisplayTextResourceAttribute("ResultAttribute_MassScore")] MassScore, //display Mass Score
        [DisplayTextResourceAttribute("ResultAttribute_ModifiedByUser")] ModifiedByUser, //display Modified By User
        /// <summary>
        /// MonoisotopicMass and MonoisotopicMz show the same text as CalculatedMass and
        /// CalculatedMz. Users cannot tell these pairs apart from the label, so code must compare
        /// enum values, not display text.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_MonoisotopicMass")] MonoisotopicMass, //display Calculated Mass
        [DisplayTextResourceAttribute("ResultAttribute_MonoisotopicMz")] MonoisotopicMz, //display Calculated m/z
        [DisplayTextResourceAttribute("ResultAttribute_Notes")] Notes, //display Notes
        /// <summary>
        /// The Reference attributes share display text with Mass, GeneratedMolecularFormula, Mz and
        /// IonSpecies, so several members render with the same label.
        /// </summary>
        [DisplayTextResourceAttribute("ResultAttribute_ReferenceMass")] ReferenceMass, //display Mass
        [DisplayTextResourceAttribute("ResultAttribute_ReferenceMolecularFormula")] ReferenceMolecularFormula, //display Formula
        [DisplayTextResourceAttribute("ResultAttribute_ReferenceMz")] ReferenceMz, //display m/z
        [DisplayTextResourceAttribute("ResultAttribute_ReferenceIonSpecies")] ReferenceIonSpecies, //display Species
        [DisplayTextResourceAttribute("ResultAttribute_ReferenceRetentionTime")] ReferenceRetentionTime, //display Reference Retention Time
        [DisplayTextResourceAttribute("ResultAttribute_ReferenceMassDifference")] ReferenceMassDifference, //display Reference Mass Difference
        [DisplayTextResourceAttribute("ResultAttribute_RelativeGeneratedMassDifference")] RelativeGeneratedMassDifference, //display Relative Generated Mass Difference
        [DisplayTextResourceAttribute("ResultAttribute_RelativeReferenceMassDifference")] RelativeReferenceMassDifference, //display Relative Reference Mass Difference
        [DisplayTextResourceAttribute("ResultAttribute_RetentionTimeDifference")] RetentionTimeDifference, //display Retention Time Difference
        [DisplayTextResourceAttribute("ResultAttribute_Structure")] Structure, //display Structure
        [DisplayTextResourceAttribute("ResultAttribute_SummaryMolecularFormula")] SummaryMolecularFormula, //display Summary Formula
        [DisplayTextResourceAttribute("ResultAttribute_TargetCpdIonSpecies")] TargetCpdIonSpecies, //display Target Compound Ion Species
        [DisplayTextResourceAttribute("ResultAttribute_TargetFormulaMass")] TargetFormulaMass, //display Target Formula Mass
        [DisplayTextResourceAttribute("ResultAttribute_TargetMolecularFormula")] TargetMolecularFormula, //display Target Formula
        [DisplayTextResourceAttribute("ResultAttribute_UniqueHitCount")] UniqueHitCount, //display Unique Hit Count
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("ResultAttribute_StartBaselineX")] StartBaselineX = 129,
        [DisplayTextResourceAttribute("ResultAttribute_EndBaselineX")] EndBaselineX = 130,
        [DisplayTextResourceAttribute("ResultAttribute_ChemicalFormulaMatchResult")] ChemicalFormulaMatchResult = 131,
        [DisplayTextResourceAttribute("ResultAttribute_CompoundCategory")] CompoundCategory = 132,
        [DisplayTextResourceAttribute("ResultAttribute_DbeMatchResult")] DbeMatchResult = 133,
        [DisplayTextResourceAttribute("ResultAttribute_MzMatchResult")] MzMatchResult = 134,
        [DisplayTextResourceAttribute("ResultAttribute_NearbyThreats")] NearbyThreats = 135,
    }
}
