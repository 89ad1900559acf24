using System;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Loads an SQ basic parameter file into the open SQ basic parameters dialog: a file the user
    /// picks in the tune folder, or a mode's default file (He gas, no gas).
    /// </summary>
    public sealed class LoadSQFileHelper
    {
        private LoadSQFileHelper()
        {
        }

        /// <summary>
        /// Asks for the file to load. False when the user cancels.
        /// </summary>
        public static bool Do(IUiState uiState)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }

            string file;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = UiFileUtilities.SQFileFilter;
                string folder = SQConfiguration.TunePath;
                dlg.InitialDirectory = Directory.Exists(folder) ? folder : null;
                if (DialogResult.OK != dlg.ShowDialog(uiState.SQBasicParameter))
                {
                    return false;
                }
                file = dlg.FileName;
            }
            return Do(uiState, file);
        }

        /// <summary>
        /// Closes the open SQ file, asking to save it when it has changes, and opens the given one
        /// in its place. False when the user cancels the save question.
        /// </summary>
        public static bool Do(IUiState uiState, string file)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }
            if (!SaveCloseSQFileHelper.AskSaveClose(uiState))
            {
                return false;
            }
            uiState.ExecuteCommand(typeof(CmdOpenSQGlobFile), file);
            return true;
        }
    }
}
