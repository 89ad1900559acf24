namespace Agilent.MassMelvavelmetry.GUI.Plot.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.GUI.Plot.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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
        
        internal static string Exp_AnchorCols {
            get {
                return ResourceManager.GetString("Exp_AnchorCols", resourceCulture);
            }
        }
        
        internal static string Exp_AnchorRows {
            get {
                return ResourceManager.GetString("Exp_AnchorRows", resourceCulture);
            }
        }
        
        internal static string Exp_ArgumentMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("Exp_ArgumentMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        internal static string Exp_InvalidColumnIndex {
            get {
                return ResourceManager.GetString("Exp_InvalidColumnIndex", resourceCulture);
            }
        }
        
        internal static string Exp_InvalidRowIndex {
            get {
                return ResourceManager.GetString("Exp_InvalidRowIndex", resourceCulture);
            }
        }
        
        internal static string Exp_PaneAlreadyExists {
            get {
                return ResourceManager.GetString("Exp_PaneAlreadyExists", resourceCulture);
            }
        }
        
        internal static byte[] MANUALINTEGRATION {
            get {
                object obj = ResourceManager.GetObject("MANUALINTEGRATION", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MOVEPEAKBASELINEPOINT {
            get {
                object obj = ResourceManager.GetObject("MOVEPEAKBASELINEPOINT", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] ZOOM {
            get {
                object obj = ResourceManager.GetObject("ZOOM", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
