namespace Agilent.MassMelvavelmetry.DataAnalysis {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Array_Must_Be_Single_Dimensional {
            get {
                return ResourceManager.GetString("Array_Must_Be_Single_Dimensional", resourceCulture);
            }
        }

        internal static string Cant_Find_Version_For_Deserialization {
            get {
                return ResourceManager.GetString("Cant_Find_Version_For_Deserialization", resourceCulture);
            }
        }

        internal static string Could_Not_Instantiate {
            get {
                return ResourceManager.GetString("Could_Not_Instantiate", resourceCulture);
            }
        }

        internal static string DataUnit_Is_Unspecified {
            get {
                return ResourceManager.GetString("DataUnit_Is_Unspecified", resourceCulture);
            }
        }

        internal static string DataValueType_Is_Unspecified {
            get {
                return ResourceManager.GetString("DataValueType_Is_Unspecified", resourceCulture);
            }
        }

        internal static string Error_Deserializing_Dictionary {
            get {
                return ResourceManager.GetString("Error_Deserializing_Dictionary", resourceCulture);
            }
        }

        internal static string Index_Must_Be_Greater_Than_EqualTo_Zero {
            get {
                return ResourceManager.GetString("Index_Must_Be_Greater_Than_EqualTo_Zero", resourceCulture);
            }
        }

        internal static string Insufficient_Space_In_Destination_Array {
            get {
                return ResourceManager.GetString("Insufficient_Space_In_Destination_Array", resourceCulture);
            }
        }

        internal static string Invalid_Method_Path_For_DAMethod_Dir {
            get {
                return ResourceManager.GetString("Invalid_Method_Path_For_DAMethod_Dir", resourceCulture);
            }
        }

        internal static string Invalid_Method_Path_Format {
            get {
                return ResourceManager.GetString("Invalid_Method_Path_Format", resourceCulture);
            }
        }

        internal static string Invalid_XY_Data {
            get {
                return ResourceManager.GetString("Invalid_XY_Data", resourceCulture);
            }
        }

        internal static string Method_Path_Is_Empty {
            get {
                return ResourceManager.GetString("Method_Path_Is_Empty", resourceCulture);
            }
        }

        internal static string Method_Path_Not_Found {
            get {
                return ResourceManager.GetString("Method_Path_Not_Found", resourceCulture);
            }
        }

        internal static string Name_Parameter_Cannot_Be_Null_Or_Empty {
            get {
                return ResourceManager.GetString("Name_Parameter_Cannot_Be_Null_Or_Empty", resourceCulture);
            }
        }

        internal static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        internal static string Value_Must_Be_Of_Type_IRange {
            get {
                return ResourceManager.GetString("Value_Must_Be_Of_Type_IRange", resourceCulture);
            }
        }

        internal static string Value_Must_Be_Of_Type_RangeCollection {
            get {
                return ResourceManager.GetString("Value_Must_Be_Of_Type_RangeCollection", resourceCulture);
            }
        }
    }
}
