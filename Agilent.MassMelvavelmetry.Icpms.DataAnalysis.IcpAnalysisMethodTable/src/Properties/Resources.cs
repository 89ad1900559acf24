namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
        
        internal static string CellText_Browse {
            get { return ResourceManager.GetString("CellText_Browse", resourceCulture); }
        }
        
        internal static string CellText_NoFile {
            get { return ResourceManager.GetString("CellText_NoFile", resourceCulture); }
        }
        
        internal static string CellText_QuickBqtchReport {
            get { return ResourceManager.GetString("CellText_QuickBqtchReport", resourceCulture); }
        }
    }
}
