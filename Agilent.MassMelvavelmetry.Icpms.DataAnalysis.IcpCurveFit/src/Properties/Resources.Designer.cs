#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

        internal static string ErrMsg_CNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_CNotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_EqnNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_EqnNotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_InputLengthMismatch {
            get {
                return ResourceManager.GetString("ErrMsg_InputLengthMismatch", resourceCulture);
            }
        }
        
        internal static string ErrMsg_NoDataPoints {
            get {
                return ResourceManager.GetString("ErrMsg_NoDataPoints", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ParamNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_ParamNotDefined", resourceCulture);
            }
        }

        internal static string ErrMsg_R2NotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_R2NotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_RNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_RNotDefined", resourceCulture);
            }
        }

        internal static string ErrMsg_SDZero {
            get {
                return ResourceManager.GetString("ErrMsg_SDZero", resourceCulture);
            }
        }
        
        internal static string Msg_CantForceOriginWith2ndOrderLogFit {
            get {
                return ResourceManager.GetString("Msg_CantForceOriginWith2ndOrderLogFit", resourceCulture);
            }
        }
        
        internal static string Msg_CantForceOriginWithLogFit {
            get {
                return ResourceManager.GetString("Msg_CantForceOriginWithLogFit", resourceCulture);
            }
        }
        
        internal static string Msg_CantIncludeOriginWith2ndOrderLogFit {
            get {
                return ResourceManager.GetString("Msg_CantIncludeOriginWith2ndOrderLogFit", resourceCulture);
            }
        }
        
        internal static string Msg_CantIncludeOriginWithLogFit {
            get {
                return ResourceManager.GetString("Msg_CantIncludeOriginWithLogFit", resourceCulture);
            }
        }

        internal static string Msg_CantIncludeOriginWithLogWeight {
            get {
                return ResourceManager.GetString("Msg_CantIncludeOriginWithLogWeight", resourceCulture);
            }
        }
        
        internal static string Msg_CantIncludeOriginWithSD2Weight {
            get {
                return ResourceManager.GetString("Msg_CantIncludeOriginWithSD2Weight", resourceCulture);
            }
        }
        
        internal static string Msg_CantUseBlankOffsetWith2ndOrderLogFit {
            get {
                return ResourceManager.GetString("Msg_CantUseBlankOffsetWith2ndOrderLogFit", resourceCulture);
            }
        }

        internal static string Msg_CantUseBlankOffsetWithAvgRespFactors {
            get {
                return ResourceManager.GetString("Msg_CantUseBlankOffsetWithAvgRespFactors", resourceCulture);
            }
        }
        
        internal static string Msg_CantUseBlankOffsetWithLogFit {
            get {
                return ResourceManager.GetString("Msg_CantUseBlankOffsetWithLogFit", resourceCulture);
            }
        }

        internal static string Msg_NoBlankOffset {
            get {
                return ResourceManager.GetString("Msg_NoBlankOffset", resourceCulture);
            }
        }
        
        internal static string Msg_NoInverseEquation {
            get {
                return ResourceManager.GetString("Msg_NoInverseEquation", resourceCulture);
            }
        }
        
        internal static string Str_fitExclude {
            get {
                return ResourceManager.GetString("Str_fitExclude", resourceCulture);
            }
        }
    }
}
