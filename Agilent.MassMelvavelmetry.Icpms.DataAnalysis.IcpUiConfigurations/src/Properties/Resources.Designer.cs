namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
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
        ///   Looks up a localized string similar to Method Configuration.
        /// </summary>
        internal static string AppTitle_QCConfig {
            get {
                return ResourceManager.GetString("AppTitle_QCConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ARGIDE.
        /// </summary>
        internal static string Caption_OutlierCategory_ARGIDE {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_ARGIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BKG.
        /// </summary>
        internal static string Caption_OutlierCategory_BKG {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_BKG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blank Conc Check.
        /// </summary>
        internal static string Caption_OutlierCategory_BlankConcCheck {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_BlankConcCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calib Conc.
        /// </summary>
        internal static string Caption_OutlierCategory_CalibConc {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_CalibConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cal Stability Check.
        /// </summary>
        internal static string Caption_OutlierCategory_CalStabilityCheck {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_CalStabilityCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count RSD.
        /// </summary>
        internal static string Caption_OutlierCategory_CountRSD {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_CountRSD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Curve Fit Corr Coeff.
        /// </summary>
        internal static string Caption_OutlierCategory_CurveFitR {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_CurveFitR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HEC.
        /// </summary>
        internal static string Caption_OutlierCategory_DCHARGE {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_DCHARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dimer Interference.
        /// </summary>
        internal static string Caption_OutlierCategory_DIMER {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_DIMER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hydride Interference.
        /// </summary>
        internal static string Caption_OutlierCategory_HYDRIDE {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_HYDRIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Isotope Ratio.
        /// </summary>
        internal static string Caption_OutlierCategory_ISOTOPE {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_ISOTOPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal Std Recovery %.
        /// </summary>
        internal static string Caption_OutlierCategory_IstdRecoveryPercent {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_IstdRecoveryPercent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oxide Interference.
        /// </summary>
        internal static string Caption_OutlierCategory_OXIDE {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_OXIDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QC Level 1.
        /// </summary>
        internal static string Caption_OutlierCategory_QCLevel1 {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_QCLevel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QC Level 2.
        /// </summary>
        internal static string Caption_OutlierCategory_QCLevel2 {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_QCLevel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QC Level 3.
        /// </summary>
        internal static string Caption_OutlierCategory_QCLevel3 {
            get {
                return ResourceManager.GetString("Caption_OutlierCategory_QCLevel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NONE.
        /// </summary>
        internal static string CellText_NoIstd {
            get {
                return ResourceManager.GetString("CellText_NoIstd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NONE.
        /// </summary>
        internal static string CellText_NoQulifier {
            get {
                return ResourceManager.GetString("CellText_NoQulifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Concentration Units.
        /// </summary>
        internal static string ConcentrationUnits {
            get {
                return ResourceManager.GetString("ConcentrationUnits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Integration Parameters.
        /// </summary>
        internal static string Display_IntegrationParam {
            get {
                return ResourceManager.GetString("Display_IntegrationParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There were some errors in the first QC entries.
        /// </summary>
        internal static string FirstQCErrorCaption {
            get {
                return ResourceManager.GetString("FirstQCErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] FQAddedColumns {
            get {
                object obj = ResourceManager.GetObject("FQAddedColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] FQAnalysisMatchedColumns {
            get {
                object obj = ResourceManager.GetObject("FQAnalysisMatchedColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CapMask.
        /// </summary>
        internal static string GroupByCalibrationCapMask {
            get {
                return ResourceManager.GetString("GroupByCalibrationCapMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        internal static string HeaderCaption_Count {
            get {
                return ResourceManager.GetString("HeaderCaption_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CPS.
        /// </summary>
        internal static string HeaderCaption_CPS {
            get {
                return ResourceManager.GetString("HeaderCaption_CPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Meas. Value.
        /// </summary>
        internal static string HeaderCaption_QCMeasValue {
            get {
                return ResourceManager.GetString("HeaderCaption_QCMeasValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] HiddenColumns {
            get {
                object obj = ResourceManager.GetObject("HiddenColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] IRAddedColumns {
            get {
                object obj = ResourceManager.GetObject("IRAddedColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] IRAnalysisMatchedColumns {
            get {
                object obj = ResourceManager.GetObject("IRAnalysisMatchedColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to n/a.
        /// </summary>
        internal static string NotAvailable {
            get {
                return ResourceManager.GetString("NotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &gt;OVER&lt;.
        /// </summary>
        internal static string OverRange {
            get {
                return ResourceManager.GetString("OverRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The data contain standard &apos;{0}&apos;, but loaded standard data do NOT contain that standard...
        ///Add standard and then add data?.
        /// </summary>
        internal static string Prompt_OpenStandardDataOneMore {
            get {
                return ResourceManager.GetString("Prompt_OpenStandardDataOneMore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There were some errors in the second QC entries.
        /// </summary>
        internal static string SecondQCErrorCaption {
            get {
                return ResourceManager.GetString("SecondQCErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] SQAddedColumns {
            get {
                object obj = ResourceManager.GetObject("SQAddedColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] SQAnalysisMatchedColumns {
            get {
                object obj = ResourceManager.GetObject("SQAnalysisMatchedColumns", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
