namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   The strings of the worklist actions table (captions of its two rows, file dialog titles
    ///   and filter), read from Properties/Resources.resx.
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

        internal static string Caption_CustomAction {
            get { return ResourceManager.GetString("Caption_CustomAction", resourceCulture); }
        }

        internal static string Caption_GenerateReport {
            get { return ResourceManager.GetString("Caption_GenerateReport", resourceCulture); }
        }

        internal static string DlgTitle_CustomAction {
            get { return ResourceManager.GetString("DlgTitle_CustomAction", resourceCulture); }
        }

        internal static string DlgTitle_GenerateReport {
            get { return ResourceManager.GetString("DlgTitle_GenerateReport", resourceCulture); }
        }

        internal static string Filter_CustomAction {
            get { return ResourceManager.GetString("Filter_CustomAction", resourceCulture); }
        }
    }
}
