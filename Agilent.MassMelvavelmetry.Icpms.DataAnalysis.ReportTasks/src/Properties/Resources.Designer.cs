namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   The report tasks' strings (Properties/Resources.resx).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string DescFormat_ExcelReport {
            get {
                return ResourceManager.GetString("DescFormat_ExcelReport", resourceCulture);
            }
        }
        
        internal static string DescFormat_ReportGraphics {
            get {
                return ResourceManager.GetString("DescFormat_ReportGraphics", resourceCulture);
            }
        }
        
        internal static string ErrMsg_EnterReportFileName {
            get {
                return ResourceManager.GetString("ErrMsg_EnterReportFileName", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ExcelError {
            get {
                return ResourceManager.GetString("ErrMsg_ExcelError", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ExcelNotRespond {
            get {
                return ResourceManager.GetString("ErrMsg_ExcelNotRespond", resourceCulture);
            }
        }
        
        internal static string ErrMsg_FileNotFound {
            get {
                return ResourceManager.GetString("ErrMsg_FileNotFound", resourceCulture);
            }
        }
        
        internal static string ErrMsg_GraphicsGeneratingError {
            get {
                return ResourceManager.GetString("ErrMsg_GraphicsGeneratingError", resourceCulture);
            }
        }
        
        internal static string ErrMsg_InalidExcelExtension {
            get {
                return ResourceManager.GetString("ErrMsg_InalidExcelExtension", resourceCulture);
            }
        }
        
        internal static string ErrMsg_MethodTemplateNotSet {
            get {
                return ResourceManager.GetString("ErrMsg_MethodTemplateNotSet", resourceCulture);
            }
        }
        
        internal static string ErrMsg_NoPrinter {
            get {
                return ResourceManager.GetString("ErrMsg_NoPrinter", resourceCulture);
            }
        }
        
        internal static string ErrMsg_NoTemplateSelected {
            get {
                return ResourceManager.GetString("ErrMsg_NoTemplateSelected", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ReportFileAlreadyExists {
            get {
                return ResourceManager.GetString("ErrMsg_ReportFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ReportFolderNotEmpty {
            get {
                return ResourceManager.GetString("ErrMsg_ReportFolderNotEmpty", resourceCulture);
            }
        }
        
        internal static string ErrMsg_SelectPrinter {
            get {
                return ResourceManager.GetString("ErrMsg_SelectPrinter", resourceCulture);
            }
        }
        
        internal static string ErrMsg_SelectTemplate {
            get {
                return ResourceManager.GetString("ErrMsg_SelectTemplate", resourceCulture);
            }
        }
        
        internal static string ErrMsg_TemplateFileNotExist {
            get {
                return ResourceManager.GetString("ErrMsg_TemplateFileNotExist", resourceCulture);
            }
        }
        
        internal static string ErrMsg_TemplateNotSelected {
            get {
                return ResourceManager.GetString("ErrMsg_TemplateNotSelected", resourceCulture);
            }
        }
        
        internal static string Filter_OpenTemplate {
            get {
                return ResourceManager.GetString("Filter_OpenTemplate", resourceCulture);
            }
        }
        
        internal static string ReportPrefix_AllSample {
            get {
                return ResourceManager.GetString("ReportPrefix_AllSample", resourceCulture);
            }
        }
    }
}
