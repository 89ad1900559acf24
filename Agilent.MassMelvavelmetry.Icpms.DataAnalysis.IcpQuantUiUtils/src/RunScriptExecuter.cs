using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Runs a script file through the UI state (the Tools menu scripts and the acquisition-end
    /// custom action). The script is read before this returns and runs asynchronously.
    /// </summary>
    public static class RunScriptExecuter
    {
        public static void ExecuteRunScript(IUiState uiState, string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                uiState.RunScript(stream);
            }
        }
    }
}
