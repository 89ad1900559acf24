using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Saves the QC sample file of the QC configuration editor in another QC configuration folder
    /// (*.QCC) beside the open one, as that folder's default.qc.xml.
    /// </summary>
    public sealed class SaveQCSampleAsHelper
    {
        private SaveQCSampleAsHelper()
        {
        }

        /// <summary>
        /// False when the user cancels or the data cannot be saved.
        /// </summary>
        public static bool Do(IQCConfigUIState uiState)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }

            StringBuilder errorMessage = new StringBuilder();
            uiState.ValidateSavedData(errorMessage);
            if (0 < errorMessage.Length)
            {
                uiState.ShowMessage(errorMessage.ToString(), QCTableConfiguration.AppTitleQCConfig,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            string current = uiState.QCSampleFileName;
            string fileName;
            bool rewrite;
            using (SaveAsQCSampleDialog dialog = new SaveAsQCSampleDialog())
            {
                // The dialog lists the folders beside the open QC configuration folder.
                dialog.CurrentOpendBatchFile = Path.GetDirectoryName(current);
                if (DialogResult.OK != uiState.ShowDialog(dialog))
                {
                    return false;
                }
                fileName = Path.Combine(Path.Combine(dialog.BatchDirectory, dialog.BatchFile), UiFileUtilities.QCConfigFileName);
                rewrite = dialog.IsRewrite;
            }

            if (rewrite && 0 == string.Compare(Path.GetFullPath(fileName), Path.GetFullPath(current), StringComparison.OrdinalIgnoreCase))
            {
                uiState.SaveQCSample();
            }
            else
            {
                uiState.SaveQCSampleAs(fileName);
            }
            return true;
        }
    }
}
