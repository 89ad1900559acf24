namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties {
    // The strings src/ (the program's start) reads; the resources live in src/Properties/Resources.resx (one assembly with AnalysisForm/ and IcpUiInterfacesImpl/).
    internal partial class Resources {
        internal static string CmdSwitchDesc_Batch {
            get { return ResourceManager.GetString("CmdSwitchDesc_Batch", resourceCulture); }
        }
        internal static string DlgTitle_CmdLineHelp {
            get { return ResourceManager.GetString("DlgTitle_CmdLineHelp", resourceCulture); }
        }
        internal static string ErrMsg_BatchFileNotFound {
            get { return ResourceManager.GetString("ErrMsg_BatchFileNotFound", resourceCulture); }
        }
        internal static string ErrMsg_BatchFolderContainsMultipleBatchFiles {
            get { return ResourceManager.GetString("ErrMsg_BatchFolderContainsMultipleBatchFiles", resourceCulture); }
        }
        internal static string ErrMsg_BatchFolderNotContainsBatchFile {
            get { return ResourceManager.GetString("ErrMsg_BatchFolderNotContainsBatchFile", resourceCulture); }
        }
        internal static string ErrMsg_Error {
            get { return ResourceManager.GetString("ErrMsg_Error", resourceCulture); }
        }
        internal static string ErrMsg_LogonRequired {
            get { return ResourceManager.GetString("ErrMsg_LogonRequired", resourceCulture); }
        }
        internal static string ErrMsg_ScriptFileNotFound {
            get { return ResourceManager.GetString("ErrMsg_ScriptFileNotFound", resourceCulture); }
        }
        internal static string ErrMsg_SpecifyUserName {
            get { return ResourceManager.GetString("ErrMsg_SpecifyUserName", resourceCulture); }
        }
        internal static global::System.Drawing.Icon IcpDeskTop {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("IcpDeskTop", resourceCulture); }
        }
    }
}
