namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// ICPMS Data Constants Class
    /// </summary>
    public class IcpmsCSDataConstants
    {
        // Size of ICP-MS Data Records 
        public const int size_CSHeaderRec = 512;  // Size of File Header Record 
        /// <summary>
        /// Padding that fills the header record out to size_CSHeaderRec (512 bytes); change it
        /// together with any field size so the record length stays fixed.
        /// </summary>
        public const int size_CSUnusedArea = 242;  // Unused area in Header Record 
        public const int size_CSIonRec = 24;   // Size of Ion Information Record 
        public const int size_CSSpecRec = 34;   // Size of Spectrum Head Record 
        public const int size_CSSpecPeak = 10;   // Size of Spectrum Peak Record 
        public const int size_CSDirRec = 20;   // Size of Directory Record 

        // Elements for ICP-MS Data Records 
        public const int size_file_num_str = 3;   // File number (base) 
        /// <summary>
        /// Wide enough for any of the three header strings below, which are 16, 14 and 16
        /// characters long.
        /// </summary>
        public const int size_file_str = 19;  // File string 
        public const int size_data_name = 61;  // Data name 
        public const int size_misc_info = 61;  // Miscellaneous 
        public const int size_operator_name = 29;  // Operator's name 
        public const int size_date_time = 29;  // Date and Time 
        public const int size_inst_model = 9;   // Instrument model 
        public const int size_inlet = 9;   // Inlet 
        public const int size_method_file = 19;  // Method file 
        public const int size_model_name = 33;  // Model name 
        public const int size_ionname = 9;   // Ion name 
        public const string CONST_FILE_STR = "ICP-MS DATA 3201";
        /// <summary>
        /// Older header string; it is a prefix of CONST_FILE_STR, so a prefix test against it also
        /// matches current files. Test CONST_FILE_STR first.
        /// </summary>
        public const string CONST_FILE_STR_OLD1 = "ICP-MS DATA 32";
        public const string CONST_FILE_STR_OLD2 = "ICP-MS DATA FILE";
    }

    /// <summary>
    /// Defines ICPMS-specific worklist string values.
    /// </summary>
    public sealed class IcpmsWorklistStrings
    {
        /// <summary>
        /// "Auto Dilution Factor" string.
        /// </summary>
        public const string AutoDilFactor = "Auto Dilution Factor";
    }
}
