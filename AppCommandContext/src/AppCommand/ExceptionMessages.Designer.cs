namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class ExceptionMessages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ExceptionMessages() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.ExceptionMessages", typeof(ExceptionMessages).Assembly);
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

        public static string BatchFileAlreadyExists {
            get {
                return ResourceManager.GetString("BatchFileAlreadyExists", resourceCulture);
            }
        }

        public static string BatchNotFound {
            get {
                return ResourceManager.GetString("BatchNotFound", resourceCulture);
            }
        }

        public static string CalibrationNotFound {
            get {
                return ResourceManager.GetString("CalibrationNotFound", resourceCulture);
            }
        }

        public static string FailedToAddSamplesFromWorklist {
            get {
                return ResourceManager.GetString("FailedToAddSamplesFromWorklist", resourceCulture);
            }
        }

        public static string FailedToCreateQuantResultsDir {
            get {
                return ResourceManager.GetString("FailedToCreateQuantResultsDir", resourceCulture);
            }
        }

        public static string FailedToImportMethodFromBatch {
            get {
                return ResourceManager.GetString("FailedToImportMethodFromBatch", resourceCulture);
            }
        }

        public static string FailedToImportSampleFromWorklist {
            get {
                return ResourceManager.GetString("FailedToImportSampleFromWorklist", resourceCulture);
            }
        }

        public static string FailedToOpenBatchFile {
            get {
                return ResourceManager.GetString("FailedToOpenBatchFile", resourceCulture);
            }
        }

        public static string FailedToOpenMethodFile {
            get {
                return ResourceManager.GetString("FailedToOpenMethodFile", resourceCulture);
            }
        }

        public static string IncompatibleSchemaVersions {
            get {
                return ResourceManager.GetString("IncompatibleSchemaVersions", resourceCulture);
            }
        }

        public static string InvalidWorklist_ElementNotFound {
            get {
                return ResourceManager.GetString("InvalidWorklist_ElementNotFound", resourceCulture);
            }
        }

        public static string LOQResponseTooLow {
            get {
                return ResourceManager.GetString("LOQResponseTooLow", resourceCulture);
            }
        }

        public static string ManualIntegrationFailed {
            get {
                return ResourceManager.GetString("ManualIntegrationFailed", resourceCulture);
            }
        }

        public static string ManualPeakSelectionFailed {
            get {
                return ResourceManager.GetString("ManualPeakSelectionFailed", resourceCulture);
            }
        }

        public static string MethodDataNotFound {
            get {
                return ResourceManager.GetString("MethodDataNotFound", resourceCulture);
            }
        }

        public static string NoLOQLimitSet {
            get {
                return ResourceManager.GetString("NoLOQLimitSet", resourceCulture);
            }
        }

        public static string SampleDirectoryNotFound {
            get {
                return ResourceManager.GetString("SampleDirectoryNotFound", resourceCulture);
            }
        }

        public static string SampleNotFound {
            get {
                return ResourceManager.GetString("SampleNotFound", resourceCulture);
            }
        }

        public static string SaveSingleSampleNotSupported {
            get {
                return ResourceManager.GetString("SaveSingleSampleNotSupported", resourceCulture);
            }
        }

        public static string TargetCompoundNotFound {
            get {
                return ResourceManager.GetString("TargetCompoundNotFound", resourceCulture);
            }
        }

        public static string TargetQualifierNotFound {
            get {
                return ResourceManager.GetString("TargetQualifierNotFound", resourceCulture);
            }
        }

        public static string UnknownBatchAttribute {
            get {
                return ResourceManager.GetString("UnknownBatchAttribute", resourceCulture);
            }
        }

        public static string TooManySamples {
            get {
                return ResourceManager.GetString("TooManySamples", resourceCulture);
            }
        }

        public static string WorklistFileNotFound {
            get {
                return ResourceManager.GetString("WorklistFileNotFound", resourceCulture);
            }
        }
    }
}
