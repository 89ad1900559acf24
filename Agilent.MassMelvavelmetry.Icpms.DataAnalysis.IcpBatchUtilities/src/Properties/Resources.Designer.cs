#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   Provides common icpms resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dilution Factor.
        /// </summary>
        internal static string AttrID_AtDilFactor {
            get {
                return ResourceManager.GetString("AttrID_AtDilFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Amount.
        /// </summary>
        internal static string AttrID_SampleAmount {
            get {
                return ResourceManager.GetString("AttrID_SampleAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Sample Amount.
        /// </summary>
        internal static string AttrID_TotalSampleAmount {
            get {
                return ResourceManager.GetString("AttrID_TotalSampleAmount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        internal static string ColTitle_Count {
            get {
                return ResourceManager.GetString("ColTitle_Count", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to CPS.
        /// </summary>
        internal static string ColTitle_CPS {
            get {
                return ResourceManager.GetString("ColTitle_CPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Detector.
        /// </summary>
        internal static string ColTitle_Detector {
            get {
                return ResourceManager.GetString("ColTitle_Detector", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Element.
        /// </summary>
        internal static string ColTitle_Element {
            get {
                return ResourceManager.GetString("ColTitle_Element", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Integ. Time.
        /// </summary>
        internal static string ColTitle_IntegTime {
            get {
                return ResourceManager.GetString("ColTitle_IntegTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass.
        /// </summary>
        internal static string ColTitle_Mass {
            get {
                return ResourceManager.GetString("ColTitle_Mass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to n.
        /// </summary>
        internal static string ColTitle_n {
            get {
                return ResourceManager.GetString("ColTitle_n", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to %RSD.
        /// </summary>
        internal static string ColTitle_RSD {
            get {
                return ResourceManager.GetString("ColTitle_RSD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD.
        /// </summary>
        internal static string ColTitle_SD {
            get {
                return ResourceManager.GetString("ColTitle_SD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis flag: {0} {1}.
        /// </summary>
        internal static string FilterFlagFormat {
            get {
                return ResourceManager.GetString("FilterFlagFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Print date: {0:#0000 12:30}.
        /// </summary>
        internal static string Footer_PrintDate {
            get {
                return ResourceManager.GetString("Footer_PrintDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acquisition date and time: {0:#0000 12:30}.
        /// </summary>
        internal static string Header_AcqDate {
            get {
                return ResourceManager.GetString("Header_AcqDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COUNT Mode.
        /// </summary>
        internal static string Header_Count_Title {
            get {
                return ResourceManager.GetString("Header_Count_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPS Mode.
        /// </summary>
        internal static string Header_CPS_Title {
            get {
                return ResourceManager.GetString("Header_CPS_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Method: {0}.
        /// </summary>
        internal static string Header_Method {
            get {
                return ResourceManager.GetString("Header_Method", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First scan time: {0:#0000 12:30}.
        /// </summary>
        internal static string Header_ScanTime1 {
            get {
                return ResourceManager.GetString("Header_ScanTime1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last scan time: {0:#0000 12:30}.
        /// </summary>
        internal static string Header_ScanTime2 {
            get {
                return ResourceManager.GetString("Header_ScanTime2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spec Number: {0}.
        /// </summary>
        internal static string Header_SpecNo {
            get {
                return ResourceManager.GetString("Header_SpecNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample Subtraction/Replicate subtraction: {0}.
        /// </summary>
        internal static string Header_Subtraction {
            get {
                return ResourceManager.GetString("Header_Subtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date and Time: {0:#0000 12:30}.
        /// </summary>
        internal static string Header_Time {
            get {
                return ResourceManager.GetString("Header_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tune File: {0}.
        /// </summary>
        internal static string Header_TuneFile {
            get {
                return ResourceManager.GetString("Header_TuneFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tune Folder: {0}.
        /// </summary>
        internal static string Header_TunePath {
            get {
                return ResourceManager.GetString("Header_TunePath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimized Step: {0}.
        /// </summary>
        internal static string Header_TuneStep {
            get {
                return ResourceManager.GetString("Header_TuneStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysis flag: {0} {1}.
        /// </summary>
        internal static string MainFlagFormat {
            get {
                return ResourceManager.GetString("MainFlagFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown(U)  QC(Q)  ICV(V)  CCV(C).
        /// </summary>
        internal static string Msg_DeleteTypes {
            get {
                return ResourceManager.GetString("Msg_DeleteTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add all samples from worklist..
        /// </summary>
        internal static string Msg_FailedToAddSamplesFromWorklist {
            get {
                return ResourceManager.GetString("Msg_FailedToAddSamplesFromWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to import samples of data file [{0}] from worklist..
        /// </summary>
        internal static string Msg_FailedToImportSampleFromWorklist {
            get {
                return ResourceManager.GetString("Msg_FailedToImportSampleFromWorklist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Element not found [{0}]..
        /// </summary>
        internal static string Msg_InvalidWorklist_ElementNotFound {
            get {
                return ResourceManager.GetString("Msg_InvalidWorklist_ElementNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample file cannot parse: [{0}]..
        /// </summary>
        internal static string Msg_SampleDirectoryNotFound {
            get {
                return ResourceManager.GetString("Msg_SampleDirectoryNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample type of row {0} cannot be obtained..
        /// </summary>
        internal static string Msg_SampleTypeCannotObtained {
            get {
                return ResourceManager.GetString("Msg_SampleTypeCannotObtained", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QC Config file must be specified..
        /// </summary>
        internal static string Msg_SpecifyQCConfig {
            get {
                return ResourceManager.GetString("Msg_SpecifyQCConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sample directory not found [{0}]..
        /// </summary>
        internal static string Msg_SQFileNotFound {
            get {
                return ResourceManager.GetString("Msg_SQFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Worklist file not found. [{0}].
        /// </summary>
        internal static string Msg_WorklistFileNotFound {
            get {
                return ResourceManager.GetString("Msg_WorklistFileNotFound", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
