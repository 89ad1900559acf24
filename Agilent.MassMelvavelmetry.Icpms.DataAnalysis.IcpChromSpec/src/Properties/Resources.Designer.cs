#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    using System;

    /// <summary>
    ///   The resources of the chromatogram/spectrum pane outside ResICPChromSpec: the box-zoom
    ///   cursor that IcpChromSpecBoxZoomEventManipulator shows.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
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

        /// <summary>
        ///   Looks up a localized resource of type System.Byte[]: the box-zoom cursor.
        /// </summary>
        internal static byte[] ZOOM {
            get {
                object obj = ResourceManager.GetObject("ZOOM", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
