/*
 * Returns localized display strings for calibration, quantitation, sample-type and standard modes
 * from the assembly's embedded resources. Each property looks up one dotted key through a
 * ResourceManager that is created on first use, optionally using the static Culture override.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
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
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock is taken here, so two threads racing on first access may each build a
                // manager, and the last assignment is kept; any of them gives the same lookups.
                if ((resourceMan == null)) {
                    // The base name must match the embedded resource name exactly, or lookups
                    // throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources", typeof(Resources).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // Because the field is static, setting it changes the culture for every later
                // lookup in the process, not only on the calling thread.
                resourceCulture = value;
            }
        }
        
        public static string CalibrationMode_Average {
            get {
                // Keys use a dot where the property names use an underscore, for example
                // "CalibrationMode.Average". GetString returns null when a key is missing from
                // every fallback culture.
                return ResourceManager.GetString("CalibrationMode.Average", resourceCulture);
            }
        }
        
        public static string CalibrationMode_NoUpdate {
            get {
                return ResourceManager.GetString("CalibrationMode.NoUpdate", resourceCulture);
            }
        }
        
        public static string CalibrationMode_Replace {
            get {
                return ResourceManager.GetString("CalibrationMode.Replace", resourceCulture);
            }
        }
        
        /// <summary>
        /// Area and Height are sibling keys under the same "QuantitationMode." prefix as this one.
        /// </summary>
        public static string QuantitationMode_Area {
            get {
                return ResourceManager.GetString("QuantitationMode.Area", resourceCulture);
            }
        }
        
        public static string QuantitationMode_Height {
            get {
                return ResourceManager.GetString("QuantitationMode.Height", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four sample-type keys share the "SampleType." prefix: Blank, Calibration, QC and
        /// Sample.
        /// </summary>
        public static string SampleType_Blank {
            get {
                return ResourceManager.GetString("SampleType.Blank", resourceCulture);
            }
        }
        
        public static string SampleType_Calibration {
            get {
                return ResourceManager.GetString("SampleType.Calibration", resourceCulture);
            }
        }
        
        public static string SampleType_QC {
            get {
                return ResourceManager.GetString("SampleType.QC", resourceCulture);
            }
        }
        
        public static string SampleType_Sample {
            get {
                return ResourceManager.GetString("SampleType.Sample", resourceCulture);
            }
        }
        
        /// <summary>
        /// EStd and IStd are the only two standard-mode keys looked up here.
        /// </summary>
        public static string StandardMode_EStd {
            get {
                return ResourceManager.GetString("StandardMode.EStd", resourceCulture);
            }
        }
        
        public static string StandardMode_IStd {
            get {
                return ResourceManager.GetString("StandardMode.IStd", resourceCulture);
            }
        }
    }
}
