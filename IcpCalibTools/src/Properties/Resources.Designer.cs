namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   Strongly-typed and parameterized string resources.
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
        ///   Looks up a localized string similar to The data type of Y Value doesn&apos;t match with istd configuration..
        /// </summary>
        internal static string Msg_DataTypeDoesntMatch {
            get {
                return ResourceManager.GetString("Msg_DataTypeDoesntMatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bad calibration method configuration..
        /// </summary>
        internal static string Msg_InvalidCalMethod {
            get {
                return ResourceManager.GetString("Msg_InvalidCalMethod", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Calibration doesn&apos;t done likely due to bad istd corention configuration..
        /// </summary>
        internal static string Msg_IstdCalcFailure {
            get {
                return ResourceManager.GetString("Msg_IstdCalcFailure", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sample type of istd configuration and calibration value doesn&apos;t match..
        /// </summary>
        internal static string Msg_SampleTypeDoesntMatch {
            get {
                return ResourceManager.GetString("Msg_SampleTypeDoesntMatch", resourceCulture);
            }
        }
    }
}
