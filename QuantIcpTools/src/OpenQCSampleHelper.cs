using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Opens another QC sample file (*.qc.xml) in the QC configuration editor: asks to save the
    /// open one when it has changed, then lets the user pick the file.
    /// </summary>
    public sealed class OpenQCSampleHelper
    {
        private const string TitleOpenQCSample = "Open QC Sample";

        private OpenQCSampleHelper()
        {
        }

        /// <summary>
        /// False when the user cancels.
        /// </summary>
        public static bool Do(IQCConfigUIState uiState)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }

            string fileName;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = TitleOpenQCSample;
                dialog.Filter = UiFileUtilities.QCSampleFilter;
                dialog.CheckFileExists = true;
                string current = uiState.QCSampleFileName;
                string folder = string.IsNullOrEmpty(current) ? UIConfiguration.LastFileFolder : Path.GetDirectoryName(Path.GetDirectoryName(current));
                if (folder != null && Directory.Exists(folder))
                {
                    dialog.InitialDirectory = folder;
                }
                if (DialogResult.OK != uiState.ShowDialog(dialog))
                {
                    return false;
                }
                fileName = dialog.FileName;
            }

            if (!SaveCloseQCSampleHelper.AskSaveClose(uiState))
            {
                return false;
            }
            UIConfiguration.LastFileFolder = Path.GetDirectoryName(fileName);
            uiState.OpenQCSample(fileName);
            return true;
        }
    }
}
