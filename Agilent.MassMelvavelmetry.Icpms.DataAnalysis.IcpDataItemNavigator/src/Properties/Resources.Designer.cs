namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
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

        internal static string DataAccessFailed {
            get {
                return ResourceManager.GetString("DataAccessFailed", resourceCulture);
            }
        }

        internal static string MassNotFound {
            get {
                return ResourceManager.GetString("MassNotFound", resourceCulture);
            }
        }

        internal static string NoSamplePathInBatch {
            get {
                return ResourceManager.GetString("NoSamplePathInBatch", resourceCulture);
            }
        }

        internal static string NotASpectrum {
            get {
                return ResourceManager.GetString("NotASpectrum", resourceCulture);
            }
        }

        internal static string OpenDataAccessFailed {
            get {
                return ResourceManager.GetString("OpenDataAccessFailed", resourceCulture);
            }
        }

        internal static string SampleNotFound {
            get {
                return ResourceManager.GetString("SampleNotFound", resourceCulture);
            }
        }

        internal static string TargetCompoundNotFound {
            get {
                return ResourceManager.GetString("TargetCompoundNotFound", resourceCulture);
            }
        }

        internal static string TargetQualifierNotFound {
            get {
                return ResourceManager.GetString("TargetQualifierNotFound", resourceCulture);
            }
        }
    }
}
