namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BlankConcCheck_Msg
        {
            get { return ResourceManager.GetString("BlankConcCheck_Msg", resourceCulture); }
        }

        internal static string BlankConcCheck_OutlierName
        {
            get { return ResourceManager.GetString("BlankConcCheck_OutlierName", resourceCulture); }
        }

        internal static string CalibConc_Msg
        {
            get { return ResourceManager.GetString("CalibConc_Msg", resourceCulture); }
        }

        internal static string CalibConc_OutlierName
        {
            get { return ResourceManager.GetString("CalibConc_OutlierName", resourceCulture); }
        }

        internal static string CalStabilityCheck_Msg
        {
            get { return ResourceManager.GetString("CalStabilityCheck_Msg", resourceCulture); }
        }

        internal static string CalStabilityCheck_OutlierName
        {
            get { return ResourceManager.GetString("CalStabilityCheck_OutlierName", resourceCulture); }
        }

        internal static string CountRSD_Msg
        {
            get { return ResourceManager.GetString("CountRSD_Msg", resourceCulture); }
        }

        internal static string CountRSD_OutlierName
        {
            get { return ResourceManager.GetString("CountRSD_OutlierName", resourceCulture); }
        }

        internal static string CurveFitR_Msg
        {
            get { return ResourceManager.GetString("CurveFitR_Msg", resourceCulture); }
        }

        internal static string CurveFitR_OutlierName
        {
            get { return ResourceManager.GetString("CurveFitR_OutlierName", resourceCulture); }
        }

        internal static string InvalidElementArray
        {
            get { return ResourceManager.GetString("InvalidElementArray", resourceCulture); }
        }

        internal static string IstdRecoveryPercent_Msg
        {
            get { return ResourceManager.GetString("IstdRecoveryPercent_Msg", resourceCulture); }
        }

        internal static string IstdRecoveryPercent_OutlierName
        {
            get { return ResourceManager.GetString("IstdRecoveryPercent_OutlierName", resourceCulture); }
        }

        internal static string QCLevel1_Msg
        {
            get { return ResourceManager.GetString("QCLevel1_Msg", resourceCulture); }
        }

        internal static string QCLevel1_OutlierName
        {
            get { return ResourceManager.GetString("QCLevel1_OutlierName", resourceCulture); }
        }

        internal static string QCLevel2_Msg
        {
            get { return ResourceManager.GetString("QCLevel2_Msg", resourceCulture); }
        }

        internal static string QCLevel2_OutlierName
        {
            get { return ResourceManager.GetString("QCLevel2_OutlierName", resourceCulture); }
        }

        internal static string QCLevel3_Msg
        {
            get { return ResourceManager.GetString("QCLevel3_Msg", resourceCulture); }
        }

        internal static string QCLevel3_OutlierName
        {
            get { return ResourceManager.GetString("QCLevel3_OutlierName", resourceCulture); }
        }

        internal static string SQArgide_Msg
        {
            get { return ResourceManager.GetString("SQArgide_Msg", resourceCulture); }
        }

        internal static string SQArgide_OutlierName
        {
            get { return ResourceManager.GetString("SQArgide_OutlierName", resourceCulture); }
        }

        internal static string SQBkg_Msg
        {
            get { return ResourceManager.GetString("SQBkg_Msg", resourceCulture); }
        }

        internal static string SQBkg_OutlierName
        {
            get { return ResourceManager.GetString("SQBkg_OutlierName", resourceCulture); }
        }

        internal static string SQDCharge_Msg
        {
            get { return ResourceManager.GetString("SQDCharge_Msg", resourceCulture); }
        }

        internal static string SQDCharge_OutlierName
        {
            get { return ResourceManager.GetString("SQDCharge_OutlierName", resourceCulture); }
        }

        internal static string SQDimer_Msg
        {
            get { return ResourceManager.GetString("SQDimer_Msg", resourceCulture); }
        }

        internal static string SQDimer_OutlierName
        {
            get { return ResourceManager.GetString("SQDimer_OutlierName", resourceCulture); }
        }

        internal static string SQHydride_Msg
        {
            get { return ResourceManager.GetString("SQHydride_Msg", resourceCulture); }
        }

        internal static string SQHydride_OutlierName
        {
            get { return ResourceManager.GetString("SQHydride_OutlierName", resourceCulture); }
        }

        internal static string SQIsotope_Msg
        {
            get { return ResourceManager.GetString("SQIsotope_Msg", resourceCulture); }
        }

        internal static string SQIsotope_OutlierName
        {
            get { return ResourceManager.GetString("SQIsotope_OutlierName", resourceCulture); }
        }

        internal static string SQOxide_Msg
        {
            get { return ResourceManager.GetString("SQOxide_Msg", resourceCulture); }
        }

        internal static string SQOxide_OutlierName
        {
            get { return ResourceManager.GetString("SQOxide_OutlierName", resourceCulture); }
        }
    }
}
