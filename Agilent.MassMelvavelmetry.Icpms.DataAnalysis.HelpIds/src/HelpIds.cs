using System;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// English is 0, so a default or uninitialised value of this enum means English.
    /// </summary>
    enum UILanguage
    {
        English = 0,
        Japanese,
    }

    /// <summary>
    /// Holds a text label for a constant. For the first entry of each block, the text itself
    /// contains CRLF and "// " so it spans several lines, banner included.
    /// </summary>
    public class CommentAttribute : Attribute
    {
        /// <summary>
        /// The setter allows the text to be replaced after construction.
        /// </summary>
        string m_comment;
        public CommentAttribute(string comment)
        {
            m_comment = comment;
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }
    }

    /// <summary>
    /// A marker with no data. Only its presence on a member matters.
    /// </summary>
    public class IgnoreAttribute : Attribute
    {
        public IgnoreAttribute()
        {}
    }

    /// <summary>
    /// Topic numbers for help lookups, grouped into numeric blocks. They are const, so their values
    /// are copied into every assembly that uses them; after changing a number, rebuild those
    /// callers too. Each number must stay unique, because GetTopicFile uses them as switch case
    /// labels.
    /// </summary>
    public class HelpIds
    {
        /// <summary>
        /// Zero means no help topic. It is marked with Ignore instead of Comment so it stays apart
        /// from the real topics.
        /// </summary>
        [Ignore]
        public const int NO_HELP = 0;

        /// <summary>
        /// Block bases are 20000, 21000 and 22000. Keep new numbers out of these blocks so they
        /// cannot clash.
        /// </summary>
        const int METIS_START = 20000;
        const int DA_START = 21000;
        const int APP_START = 22000;

        /// <summary>
        /// Base for the interface topics. Panes count up from 25000 (25000 to 25020). Dialogs start
        /// at 25100 (up to 25155). Companion tools start at UI_START + 200 (25200, 25201, 25250,
        /// 25300 to 25304).
        /// </summary>
        const int UI_START = 25000;
         
        // -------------------------------------------
        // Window Panes
        // -------------------------------------------
        const int UI_PANE_START = 25000;

        // Worktable Pane
        [Comment("-------------------------------------------\r\n// Window Panes\r\n// -------------------------------------------\r\n// Worktable Pane")]
        public const int HID_PANE_WORKTABLE = UI_PANE_START + 0;

        // Compound Information Pane
        [Comment("Compound Information Pane")]
        public const int HID_PANE_COMPOUNDINFORMATION = UI_PANE_START + 1;

        // Calibration Curve Pane
        [Comment("Calibration Curve Pane")]
        public const int HID_PANE_CALIBRATION = UI_PANE_START + 2;

        // Method Table Pane
        [Comment("Method Table Pane")]
        public const int HID_PANE_METHOD_TABLE = UI_PANE_START + 3;

        // Method Development Tasks Pane
        [Comment("Method Development Tasks Pane")]
        public const int HID_PANE_METHOD_DEVELOPMENT_TASKS = UI_PANE_START + 4;

        // Method Error List Pane
        [Comment("Method Error List Pane")]
        public const int HID_PANE_METHOD_ERROR_LIST = UI_PANE_START + 5;

        // ISTD Stability Display
        [Comment("Compound Information Pane - ISTD Stability Display")]
        public const int HID_PANE_ISTD_STABILITY_DISPLAY = UI_PANE_START + 6;

        // QC Sample Stability Display
        [Comment("Compound Information Pane - QC Stability Display")]
        public const int HID_PANE_QC_STABILITY_DISPLAY = UI_PANE_START + 7;

        // TRA Display
        [Comment("Compound Information Pane - TRA Display")]
        public const int HID_PANE_TRA_DISPLAY = UI_PANE_START + 8;

        // Spectrum Display
        [Comment("Compound Information Pane - Spectrum Display")]
        public const int HID_PANE_SPECTRUM_DISPLAY = UI_PANE_START + 9;

        // Calibration Curve
        [Comment("Calibration Curve Pane - Calibration Curve")]
        public const int HID_PANE_CALIBRATION_CURVE = UI_PANE_START + 10;

        // SemiQuant Factor
        [Comment("Calibration Curve Pane - SemiQuant Factor")]
        public const int HID_PANE_SEMIQUANT_FACTOR = UI_PANE_START + 11;

        // Analysis Method
        [Comment("Method Table Pane - Analysis Method")]
        public const int HID_PANE_ANALYSIS_METHOD = UI_PANE_START + 12;

        // EIC Integration Setup
        [Comment("Method Table Pane - EIC Integration Setup")]
        public const int HID_PANE_EIC_INTEGRATION_SETUP = UI_PANE_START + 13;

        // Analyte List
        [Comment("Method Table Pane - Analyte List")]
        public const int HID_PANE_ANALYTE_LIST = UI_PANE_START + 14;

        // FullQuant
        [Comment("Method Table Pane - FullQuant")]
        public const int HID_PANE_FULLQUANT = UI_PANE_START + 15;
 
        // SemiQuant
        [Comment("Method Table Pane - SemiQuant")]
        public const int HID_PANE_SEMIQUANT = UI_PANE_START + 16;

        // FullQuant Outlier
        [Comment("Method Table Pane - FullQuant Outlier")]
        public const int HID_PANE_FULLQUANT_OUTLIER = UI_PANE_START + 17;

        // QC Parameters
        [Comment("Method Table Pane - QC Parameters")]
        public const int HID_PANE_QC_PARAMETERS = 25018;

        // Worklist Actions
        [Comment("Method Table Pane - Worklist Actions")]
        public const int HID_PANE_WORKLIST_ACTIONS = UI_PANE_START + 19;

        // Isotope Ratio
        [Comment("Method Table Pane - Isotope Ratio")]
        public const int HID_PANE_ISOTOPE_RATIO = UI_PANE_START + 20;

        /// <summary>
        /// New pane numbers must stay below this value, or they would collide with dialog numbers.
        /// For example, HIDD_EXPORT_SUMMARY is 25100 + 54 = 25154.
        /// </summary>
        const int UI_DIALOG_START = 25100;
        // -------------------------------------------
        // Dialogs
        // -------------------------------------------
        // Open Analysis File Dialog
        [Comment("-------------------------------------------\r\n// Dialogs\r\n// -------------------------------------------\r\n// Open Analysis File Dialog")]
        public const int HIDD_OPEN_BATCH = 25100;

        // New Batch Folder Dialog
        [Comment("New Batch Folder Dialog")]
        public const int HIDD_NEW_BATCH_FOLDER = UI_DIALOG_START + 1;

        // Save Analysis File As Dialog
        [Comment("Save Analysis File As Dialog")]
        public const int HIDD_SAVE_Analysis_File_AS = UI_DIALOG_START + 2;

        // Import Samples From Batch Dialog
        [Comment("Import Samples From Batch Dialog")]
        public const int HIDD_IMPORT_SAMPLES_FROM_BATCH = UI_DIALOG_START + 3;

        // Import Samples Dialog
        [Comment("Import Samples Dialog")]
        public const int HIDD_IMPORT_SAMPLES = UI_DIALOG_START + 4;

        // Import Samples (Select .D Folder) Dialog
        [Comment("Import Samples (Select .D Folder) Dialog")]
        public const int HIDD_IMPORT_SAMPLES_SELECT_D_FOLDER = UI_DIALOG_START + 5;

        // Export Table Dialog
        [Comment("Export Table Dialog")]
        public const int HIDD_EXPORT_TABLE = UI_DIALOG_START + 6;

        // Export Selected Area Dialog
        [Comment("Export Selected Area Dialog")]
        public const int HIDD_EXPORT_SELECTED_AREA = UI_DIALOG_START + 7;

        // Export Graphics Dialog
        [Comment("Export Graphics Dialog")]
        public const int HIDD_EXPORT_GRAPHICS = UI_DIALOG_START + 8;

        // Page Setup Dialog
        [Comment("Page Setup Dialog")]
        public const int HIDD_PAGE_SETUP = UI_DIALOG_START + 9;

        // PrintDialog
        [Comment("Print Dialog")]
        public const int HIDD_PRINT = UI_DIALOG_START + 10;

        // Print Preview Dialog
        [Comment("Print Preview Dialog")]
        public const int HIDD_PRINT_PREVIEW = UI_DIALOG_START + 11;

        // Load Layout Dialog
        [Comment("Load Layout Dialog")]
        public const int HIDD_LOADLAYOUT = UI_DIALOG_START + 12;

        // Save Layout Dialog
        [Comment("Save Layout Dialog")]
        public const int HIDD_SAVELAYOUT = UI_DIALOG_START + 13;

        // Edit User Column Settings Dialog
        [Comment("Edit User Column Settings Dialog")]
        public const int HIDD_EDIT_USER_COLUMN_SETTINGS = UI_DIALOG_START + 14;

        // Load Column Settings Dialog
        [Comment("Load Column Settings Dialog")]
        public const int HIDD_LOAD_COLUMN_SETTINGS = UI_DIALOG_START + 15;

        // Save Column Settings Dialog
        [Comment("Save Column Settings Dialog")]
        public const int HIDD_SAVE_COLUMN_SETTINGS = UI_DIALOG_START + 16;

        // Add/Remove Columns Dialog
        [Comment("Add/Remove Columns Dialog")]
        public const int HIDD_ADDREMOVE_COLUMNS = UI_DIALOG_START + 17;

        // Number Configuration Dialog
        [Comment("Number Configuration Dialog")]
        public const int HIDD_NUMBER_CONFIGURATION = UI_DIALOG_START + 18;

        // Auto Review Dialog (Samples)
        [Comment("Auto Review Dialog (Samples)")]
        public const int HIDD_AUTO_REVIEW_SAMPLES = UI_DIALOG_START + 19;

        // Auto Review Dialog (Elements)
        [Comment("Auto Review Dialog (Elements)")]
        public const int HIDD_AUTO_REVIEW_ELEMENTS = UI_DIALOG_START + 20;

        // Specify Process Order Dialog
        [Comment("Specify Process Order Dialog")]
        public const int HIDD_SPECIFY_PROCESS_OREDER = UI_DIALOG_START + 21;

        // Generate Report Dialog
        [Comment("Generate Report Dialog")]
        public const int HIDD_GENERATE_REPORT = UI_DIALOG_START + 22;

        // Task Queue Viewer window
        [Comment("Task Queue Viewer window")]
        public const int HIDD_TASK_QUEUE_VIEWER = UI_DIALOG_START + 23;

        // Custom - Select Script Dialog
        [Comment("Custom - Select Script Dialog")]
        public const int HIDD_SELECT_SCRIPT = UI_DIALOG_START + 24;

        // SemiQuant Basic Parameters Dialog
        [Comment("SemiQuant Basic Parameters Dialog")]
        public const int HIDD_SQ_BASIC_PARAMETERS = UI_DIALOG_START + 25;

        // SQ Basic Parameters - Load SQ Parameters File Dialog
        [Comment("SQ Basic Parameters - Load SQ Parameters File Dialog")]
        public const int HIDD_LOAD_SQ_PARAMETERS_FILE = UI_DIALOG_START + 26;

        // SQ Basic Parameters - Save SQ Paramers File As Dialog
        [Comment("SQ Basic Parameters - Save SQ Paramers File As Dialog")]
        public const int HIDD_SAVE_SQ_PARAMETERS_FILE_AS = UI_DIALOG_START + 27;

        // Sample Type Dialog
        [Comment("Sample Type Dialog")]
        public const int HIDD_SAMPLE_TYPE = UI_DIALOG_START + 28;

        // Select FullQuant Outliers Dialog
        [Comment("Select FullQuant Outliers Dialog")]
        public const int HIDD_SELECT_FQ_OUTLIERS = UI_DIALOG_START + 29;

        // Select SemiQuant Outliers Dialog
        [Comment("Select SemiQuant Outliers Dialog")]
        public const int HIDD_SELECT_SQ_OUTLIERS = UI_DIALOG_START + 30;

        // Add Comment Dialog
        [Comment("Add Comment Dialog")]
        public const int HIDD_ADD_COMMENT = UI_DIALOG_START + 31;

        // Subtract Data Dialog
        [Comment("Subtract Data Dialog")]
        public const int HIDD_SUBTRACT_DATA = UI_DIALOG_START + 32;

        // Chage Spectrum Dialog
        [Comment("Chage Spectrum Dialog")]
        public const int HIDD_CHANGE_SPECTRUM = UI_DIALOG_START + 33;

        // ISTD Stability Graph Settings Dialog
        [Comment("ISTD Stability Graph Settings Dialog")]
        public const int HIDD_ISTDSTABILITY_GRAPH_SETTINGS = UI_DIALOG_START + 34;

        // QC Sample Stability Graph Settings Dialog
        [Comment("QC Sample Stability Graph Settings Dialog")]
        public const int HIDD_QC_SAMPLE_STABILITY_GRAPH_SETTINGS = UI_DIALOG_START + 35;

        // Label Settings Dialog)
        [Comment("Label Settings Dialog")]
        public const int HIDD_LABEL_SETTINGS = UI_DIALOG_START + 36;

        // Change Chart Dialog)
        [Comment("Change Chart Dialog")]
        public const int HIDD_CHANGE_CHART = UI_DIALOG_START + 37;

        // Worktable - Calculate Dilution Factor Dialog
        [Comment("Worktable - Calculate Dilution Factor Dialog")]
        public const int HIDD_CALCULATE_DILUTION_FACTOR = UI_DIALOG_START + 38;

        // Worktable - Set ISTD Conc Dialog
        [Comment("Worktable - Set ISTD Conc Dialog")]
        public const int HIDD_SET_ISTD_CONC = UI_DIALOG_START + 39;

        // Open Method Dialog
        [Comment("Open Method Dialog")]
        public const int HIDD_OPEN_METHOD = UI_DIALOG_START + 40;

        // Open Method and Standard Data Dialog
        [Comment("Open Method and Standard Data Dialog")]
        public const int HIDD_OPEN_METHOD_AND_STANDARD_DATA = UI_DIALOG_START + 41;

        // Import FQ Parameters from CS Method Dialog
        [Comment("Import FQ Parameters from CS Method Dialog")]
        public const int HIDD_IMPORT_FQ_PARAM_FROM_CS_METHOD = UI_DIALOG_START + 42;

        // Select Standard Data Dailog
        [Comment("Select Standard Data Dailog")]
        public const int HIDD_SELECT_STANDARD_DATA = UI_DIALOG_START + 43;

        // Edit Report Templates - Open File Dilaog
        [Comment("Edit Report Templates - Open File Dilaog")]
        public const int HIDD_OPEN_FILE_EDIT_REPORT_TEMPLATES = UI_DIALOG_START + 44;

        // Open QC Sample Dialog
        [Comment("Open QC Sample Dialog")]
        public const int HIDD_OPEN_QC_SAMPLE = UI_DIALOG_START + 45;

        // Worklist Actions - Select Generate Report Folder Dialog
        [Comment("Worklist Actions - Select Generate Report Folder Dialog")]
        public const int HIDD_SELECT_GENERATE_REPORT_FOLDER = UI_DIALOG_START + 46;

        // Worklist Actions - Select Script File (Custom Action) Dialog
        [Comment("Worklist Actions - Select Script File (Custom Action) Dialog")]
        public const int HIDD_SELECT_SCRIPT_CUSTOM_ACTION = UI_DIALOG_START + 47;

        // Select Method Data File for Analyte List Dialog
        [Comment("Select Method Data File for Analyte List Dialog")]
        public const int HIDD_SELECT_METHOD_DATA_FILE_FOR_ANALYTE_LIST = UI_DIALOG_START + 48;

        // Select Data File for Analyte List Dialog
        [Comment("Select Data File for Analyte List Dialog")]
        public const int HIDD_SELECT_DATA_FILE_FOR_ANALYTE_LIST = UI_DIALOG_START + 49;

        // Setup Analysis Parameters FullQuant - Multiply Conc Dialog
        [Comment("Setup Analysis Parameters FullQuant - Multiply Conc Dialog")]
        public const int HIDD_MULTIPLY_CONC = UI_DIALOG_START + 50;

        // Method Editor - Integration Parameters Dialog
        [Comment("Method Editor - Integration Parameters Dialog")]
        public const int HIDD_INTEGRATION_PARAMETERS = UI_DIALOG_START + 51;

        // Setup Analysis Parameters SemiQuant/IsotopeRatio - Elements Dialog
        [Comment("Setup Analysis Parameters SemiQuant/IsotopeRatio - Elements Dialog")]
        public const int HIDD_ELEMENTS = UI_DIALOG_START + 52;

        // Common Help to File Select Dialogs
        [Comment("Common Help to File Select Dialogs")]
        public const int HIDD_COMMON_FILE_SELECT = UI_DIALOG_START + 53;

        // Export Summary Dialog
        [Comment("Export Summary Dialog")]
        public const int HIDD_EXPORT_SUMMARY = UI_DIALOG_START + 54;

        // Shift Retention Times Dialog
        [Comment("Shift Retention Times Dialog")]
        public const int HIDD_SHIFT_RETENTION_TIMES = UI_DIALOG_START + 55;

        // Report Dialog from Independent app (IcpReport.exe)
        [Comment("Report Dialog from Independent app (IcpReport.exe)")]
        public const int HID_REPORT_WINDOW = UI_START + 200;

        // Batch Check Tool
        [Comment("Batch Check Tool")]
        public const int HID_BATCH_CHECK_TOOL = UI_START + 201;

        // Excel Repor Toolbar
        [Comment("Excel Report Toolbar")]
        public const int HID_EXCEL_REPORT_TOOLBAR = UI_START + 250;

        // QC Configuration app(IcpQCConfig.exe)
        [Comment("QC Configuration app(IcpQCConfig.exe)")]
        public const int HID_QC_CONFIGURATION_WINDOW = UI_START + 300;

        // QC - Open QCSample Dialog
        [Comment("QC - Open QCSample Dialog")]
        public const int HIDD_OPEN_QCSAMPLE = UI_START + 301;

        // QC - Save QCSsample As Dialog
        [Comment("QC - Save QCSsample As Dialog")]
        public const int HIDD_SAVE_QCSAMPLE_AS = UI_START + 302;

        // QC - Edit Header Dialog
        [Comment("QC - Edit Header Dialog")]
        public const int HIDD_EDIT_HEADER = UI_START + 303;

        // QC - Edit Criteria Dialog
        [Comment("QC - Edit Criteria Dialog")]
        public const int HIDD_EDIT_CRITEIRA = UI_START + 304;

        /// <summary>
        /// Maps a help number to a page path. Only two numbers have a page. Every other number,
        /// NO_HELP included, gives an empty string, so callers must treat an empty result as "no
        /// page".
        /// </summary>
        public static string GetTopicFile(int helpID)
        {
            // The language is read once from the calling thread's UI culture. The same number can
            // give a different page on threads set to different cultures.
            UILanguage uiLang = UILanguage;

            string result = string.Empty;
            // Case labels must be compile-time constants, which these numbers are. Two topics with
            // the same value would fail to compile here.
            switch (helpID)
            {
                case HIDD_NEW_BATCH_FOLDER:
                    // The "::/" prefix is HTML Help syntax for a page inside a compiled help file.
                    // This page does not depend on the language.
                    result = "::/ZenveDex2-3-02.htm";
                    break;

                case HIDD_EXPORT_SUMMARY:
                    // Japanese gets the -60 page. Every other language, including any culture not
                    // recognised as Japanese, gets -61.
                    result = (uiLang == DataAnalysis.UILanguage.Japanese) ? 
                        "::/ZenveDex2-3-60.htm" : "::/ZenveDex2-3-61.htm";
                    break;

                // Numbers without an entry fall through and keep the empty result.
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// The property has the same name as the enum type, so the body writes
        /// DataAnalysis.UILanguage to name the type without ambiguity.
        /// </summary>
        static UILanguage UILanguage
        {
            get
            {
                System.Globalization.CultureInfo ci = 
                    System.Globalization.CultureInfo.CurrentUICulture;
                // This is an exact, case-sensitive string comparison on the culture name. It
                // matches only "ja-JP" and the neutral "ja"; every other name goes to the default
                // branch.
                switch (ci.Name)
                {
                    case "ja-JP":
                    case "ja":
                        return DataAnalysis.UILanguage.Japanese;

                    // Every unmatched culture is treated as English. Support for a new language
                    // needs a new enum member, a new case here, and its own page choice in
                    // GetTopicFile.
                    default:
                        return DataAnalysis.UILanguage.English;
                }
            }
        }
    }
}
