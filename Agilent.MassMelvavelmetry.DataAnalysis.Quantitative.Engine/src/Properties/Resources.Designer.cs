namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties {
    
    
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
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string ERR_MANUALLY_INTEGRATED_QUALIFIER {
            get {
                return ResourceManager.GetString("ERR_MANUALLY_INTEGRATED_QUALIFIER", resourceCulture);
            }
        }
        
        internal static string ErrMsg_CantComputeConfidenceInterval {
            get {
                return ResourceManager.GetString("ErrMsg_CantComputeConfidenceInterval", resourceCulture);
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
        
        internal static string ErrMsg_ParamNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_ParamNotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ParamNotDefinedForFit {
            get {
                return ResourceManager.GetString("ErrMsg_ParamNotDefinedForFit", resourceCulture);
            }
        }
        
        internal static string ErrMsg_R2NotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_R2NotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ResidualsNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_ResidualsNotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_ResponseNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_ResponseNotDefined", resourceCulture);
            }
        }
        
        internal static string ErrMsg_StdErrNotDefined {
            get {
                return ResourceManager.GetString("ErrMsg_StdErrNotDefined", resourceCulture);
            }
        }
        
        internal static string IDS_ALL_GROUPS_ABOVE_HI_RT {
            get {
                return ResourceManager.GetString("IDS_ALL_GROUPS_ABOVE_HI_RT", resourceCulture);
            }
        }
        
        internal static string IDS_BAD_USER_SELECTED_PEAK {
            get {
                return ResourceManager.GetString("IDS_BAD_USER_SELECTED_PEAK", resourceCulture);
            }
        }
        
        internal static string IDS_NO_GROUPS_ABOVE_LOW_RT {
            get {
                return ResourceManager.GetString("IDS_NO_GROUPS_ABOVE_LOW_RT", resourceCulture);
            }
        }
        
        internal static string IDS_NO_GROUPS_AVAILABLE_FOR_ID {
            get {
                return ResourceManager.GetString("IDS_NO_GROUPS_AVAILABLE_FOR_ID", resourceCulture);
            }
        }
        
        internal static string IDS_ZERO_ISTD_RESPONSE {
            get {
                return ResourceManager.GetString("IDS_ZERO_ISTD_RESPONSE", resourceCulture);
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
        
        internal static string Msg_CantHaveZeroConcPointWithLogWeighting {
            get {
                return ResourceManager.GetString("Msg_CantHaveZeroConcPointWithLogWeighting", resourceCulture);
            }
        }
        
        internal static string Msg_CantHaveZeroConcPointWithOneOverX2Weighting {
            get {
                return ResourceManager.GetString("Msg_CantHaveZeroConcPointWithOneOverX2Weighting", resourceCulture);
            }
        }
        
        internal static string Msg_CantHaveZeroConcPointWithOneOverXWeighting {
            get {
                return ResourceManager.GetString("Msg_CantHaveZeroConcPointWithOneOverXWeighting", resourceCulture);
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
        
        internal static string Msg_NeedReplicatesForSD2Weighting {
            get {
                return ResourceManager.GetString("Msg_NeedReplicatesForSD2Weighting", resourceCulture);
            }
        }
        
        internal static string Msg_NoInverseEquation {
            get {
                return ResourceManager.GetString("Msg_NoInverseEquation", resourceCulture);
            }
        }
    }
}
