namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to The file messaging service is already running..
        /// </summary>
        internal static string ExpMsg_ServiceAlreadyRunning {
            get {
                return ResourceManager.GetString("ExpMsg_ServiceAlreadyRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file messaging service is not locked..
        /// </summary>
        internal static string ExpMsg_ServiceIsNotLocked {
            get {
                return ResourceManager.GetString("ExpMsg_ServiceIsNotLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file messaging service is not running..
        /// </summary>
        internal static string ExpMsg_ServiceNotRunning {
            get {
                return ResourceManager.GetString("ExpMsg_ServiceNotRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The task '{0}' is being processed..
        /// </summary>
        internal static string ExpMsg_TaskIsBeingProcessed {
            get {
                return ResourceManager.GetString("ExpMsg_TaskIsBeingProcessed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File detected and queued: {0}.
        /// </summary>
        internal static string LogMsg_FileDetectedAndQueued {
            get {
                return ResourceManager.GetString("LogMsg_FileDetectedAndQueued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing done: {0}.
        /// </summary>
        internal static string LogMsg_ProcessingDone {
            get {
                return ResourceManager.GetString("LogMsg_ProcessingDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing failed: {0} {1}.
        /// </summary>
        internal static string LogMsg_ProcessingFailed {
            get {
                return ResourceManager.GetString("LogMsg_ProcessingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing started: {0}.
        /// </summary>
        internal static string LogMsg_ProcessingStarted {
            get {
                return ResourceManager.GetString("LogMsg_ProcessingStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing could not be started: {0} {1}.
        /// </summary>
        internal static string LogMsg_ProcessingStartFailed {
            get {
                return ResourceManager.GetString("LogMsg_ProcessingStartFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The watch path configuration file was deleted..
        /// </summary>
        internal static string LogMsg_WatchPathConfigDeleted {
            get {
                return ResourceManager.GetString("LogMsg_WatchPathConfigDeleted", resourceCulture);
            }
        }
    }
}
