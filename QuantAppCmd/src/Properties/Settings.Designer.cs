namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties {
    
    
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
        
        private static object syncObject = new object();
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static Settings Value {
            get {
                if ((defaultInstance == null)) {
                    lock (syncObject) {
                        if ((defaultInstance == null)) {
                            defaultInstance = new Settings();
                        }
                    }
                }
                return defaultInstance;
            }
        }
        
        public Settings() {
        }
    }
}
