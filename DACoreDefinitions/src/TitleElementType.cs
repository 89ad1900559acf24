using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Type of the Title element.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum TitleElementType
    {
        /// <summary>
        /// Members are numbered by position. TitleSubElementType has similar names but different
        /// numbers, so the two enums cannot be cast to each other.
        /// </summary>
        [DisplayTextResourceAttribute("TitleElementType_CompoundInfo")] CompoundInfo, //display Compound Info
        [DisplayTextResourceAttribute("TitleElementType_GroupID")] GroupID, //display GroupID
        [DisplayTextResourceAttribute("TitleElementType_DeviceName")] DeviceName, //display Device Name
        [DisplayTextResourceAttribute("TitleElementType_Ionization")] Ionization, //display Ionization
        [DisplayTextResourceAttribute("TitleElementType_ChromExtraction")] ChromExtraction, //display Chrom Extraction
        [DisplayTextResourceAttribute("TitleElementType_ScanTypes")] ScanTypes, //display Scan Types
        [DisplayTextResourceAttribute("TitleElementType_Fragmentation")] Fragmentation, //display Fragmentation
        [DisplayTextResourceAttribute("TitleElementType_Transition")] Transition, //display Transition
        [DisplayTextResourceAttribute("TitleElementType_DataFile")] DataFile, //display Data File
        [DisplayTextResourceAttribute("TitleElementType_ProcessingHistory")] ProcessingHistory, //display Processing History
        [DisplayTextResourceAttribute("TitleElementType_UserText")] UserText, //display User Text
        /// <summary>
        /// From here the element names match no sub element at the same position, so mapping
        /// between the two enums has to go by name, not by number.
        /// </summary>
        [DisplayTextResourceAttribute("TitleElementType_BackGroundIndicator")] BackGroundIndicator, //display BackGround Indicator
        [DisplayTextResourceAttribute("TitleElementType_IncludedScans")] IncludedScans, //display Include Scans
        [DisplayTextResourceAttribute("TitleElementType_BasePeakAbundance")] BasePeakAbundance, //display Base Peak Abundance     
        [DisplayTextResourceAttribute("TitleElementType_SignalName")] SignalName,//display Signal Name
        [DisplayTextResourceAttribute("TitleElementType_SignalDescription")] SignalDescription, //display Signal Description
    }
}
