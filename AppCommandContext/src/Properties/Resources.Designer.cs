namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties {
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

        internal static string AttrID_ExpectedBarcode {
            get {
                return ResourceManager.GetString("AttrID_ExpectedBarcode", resourceCulture);
            }
        }

        internal static string AttrID_ISTDDilution {
            get {
                return ResourceManager.GetString("AttrID_ISTDDilution", resourceCulture);
            }
        }

        internal static string AttrID_SampleAmount {
            get {
                return ResourceManager.GetString("AttrID_SampleAmount", resourceCulture);
            }
        }

        internal static string AttrID_SamplingDateTime {
            get {
                return ResourceManager.GetString("AttrID_SamplingDateTime", resourceCulture);
            }
        }

        internal static string AttrID_TotalSampleAmount {
            get {
                return ResourceManager.GetString("AttrID_TotalSampleAmount", resourceCulture);
            }
        }

        internal static string AttrID_UserDefined {
            get {
                return ResourceManager.GetString("AttrID_UserDefined", resourceCulture);
            }
        }

        internal static string ErrMsg_BatchWasOpenedAsReadOnly {
            get {
                return ResourceManager.GetString("ErrMsg_BatchWasOpenedAsReadOnly", resourceCulture);
            }
        }
    }
}
