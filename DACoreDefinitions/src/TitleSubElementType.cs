using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Type of the Title sub element.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum TitleSubElementType
    {
        /// <summary>
        /// Sub elements split some title elements into parts; for example Ionization maps to
        /// Polarity and IonizationTechnique. This shifts every later value relative to
        /// TitleElementType.
        /// </summary>
        [DisplayTextResourceAttribute("TitleSubElementType_CompoundInfo")] CompoundInfo, //display Compound Info
        [DisplayTextResourceAttribute("TitleSubElementType_GroupID")] GroupID, //display GroupID
        [DisplayTextResourceAttribute("TitleSubElementType_DeviceName")] DeviceName, //display DeviceName
        [DisplayTextResourceAttribute("TitleSubElementType_Polarity")] Polarity, //display Polarity
        [DisplayTextResourceAttribute("TitleSubElementType_IonizationTechnique")] IonizationTechnique, //display Ionization
        [DisplayTextResourceAttribute("TitleSubElementType_ComputationType")] ComputationType, //display Computation
        [DisplayTextResourceAttribute("TitleSubElementType_Range")] Range, //display Range
        [DisplayTextResourceAttribute("TitleSubElementType_ScanTypes")] ScanTypes, //display Scan Types
        [DisplayTextResourceAttribute("TitleSubElementType_FragmentationTechnique")] FragmentationTechnique, //display Fragmentation Technique
        [DisplayTextResourceAttribute("TitleSubElementType_Energy")] Energy, //display Energy
        [DisplayTextResourceAttribute("TitleSubElementType_Overall")] Overall, //display Overall
        [DisplayTextResourceAttribute("TitleSubElementType_ChargeState")] ChargeState, //display Charge State
        [DisplayTextResourceAttribute("TitleSubElementType_DataFile")] DataFile, //display Data File
        [DisplayTextResourceAttribute("TitleSubElementType_ProcessingHistory")] ProcessingHistory, //display Processing History
        [DisplayTextResourceAttribute("TitleSubElementType_UserText")] UserText, //display User Text
        [DisplayTextResourceAttribute("TitleSubElementType_BackGroundIndicator")] BackGroundIndicator, //display Background Indicator
        /// <summary>
        /// RTRange and ScanCount have no TitleElementType counterpart of their own; they sit under
        /// IncludedScans.
        /// </summary>
        [DisplayTextResourceAttribute("TitleSubElementType_RTRange")] RTRange, //display RT Range
        [DisplayTextResourceAttribute("TitleSubElementType_ScanCount")] ScanCount, //display Scan Count
        [DisplayTextResourceAttribute("TitleSubElementType_BasePeakAbundance")] BasePeakAbundance,   //display Base Peak Abundance     
        [DisplayTextResourceAttribute("TitleSubElementType_SignalName")] SignalName,//display Signal Name
        [DisplayTextResourceAttribute("TitleSubElementType_SignalDescription")] SignalDescription, //display Signal Description
    }
}
