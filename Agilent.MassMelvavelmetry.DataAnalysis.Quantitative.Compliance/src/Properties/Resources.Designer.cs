namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string Exp_ConfigurationFile {
            get {
                return ResourceManager.GetString("Exp_ConfigurationFile", resourceCulture);
            }
        }

        internal static string Exp_Permission {
            get {
                return ResourceManager.GetString("Exp_Permission", resourceCulture);
            }
        }
    }
}
