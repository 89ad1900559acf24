namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   The strings of the SQ basic parameters dialog (the minimum peak error, the report mass
    ///   list), read from Properties/Resources.resx.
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
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Error_InvalidMinPeakValue {
            get { return ResourceManager.GetString("Error_InvalidMinPeakValue", resourceCulture); }
        }

        internal static string IsotopeType_All {
            get { return ResourceManager.GetString("IsotopeType_All", resourceCulture); }
        }
    }
}
