using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Saves and closes the QC sample file of the QC configuration editor. Saving first checks
    /// the data (reference and prep-blank samples); closing a changed file asks whether to save.
    /// </summary>
    public sealed class SaveCloseQCSampleHelper
    {
        private const string CatBase = "SaveCloseQCSampleHelper";
        private const string CatError = "[ERROR] SaveCloseQCSampleHelper";

        private const string PromptSaveQCSample = "The QC sample has been changed. Do you want to save the changes?";

        private SaveCloseQCSampleHelper()
        {
        }

        /// <summary>
        /// Asks to save when the file has changed, then closes it. False when the user cancels or
        /// the data cannot be saved.
        /// </summary>
        public static bool AskSaveClose(IQCConfigUIState uiState)
        {
            return Do(uiState, true, false, true);
        }

        /// <summary>
        /// Saves the file without asking.
        /// </summary>
        public static bool Save(IQCConfigUIState uiState)
        {
            return Do(uiState, false, true, false);
        }

        /// <summary>
        /// Closes the file without saving.
        /// </summary>
        public static bool Close(IQCConfigUIState uiState)
        {
            return Do(uiState, false, false, true);
        }

        private static bool Do(IQCConfigUIState uiState, bool askUserToSave, bool save, bool close)
        {
            if (uiState == null)
            {
                throw new ArgumentNullException("uiState");
            }
            // Nothing to save or close, which counts as success.
            if (!uiState.HasQCSample)
            {
                return true;
            }

            if (askUserToSave && uiState.IsQCSampleDirty)
            {
                DialogResult ret = uiState.ShowMessage(PromptSaveQCSample, QCTableConfiguration.AppTitleQCConfig,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.Cancel == ret)
                {
                    return false;
                }
                save = DialogResult.Yes == ret;
            }

            if (save)
            {
                StringBuilder errorMessage = new StringBuilder();
                uiState.ValidateSavedData(errorMessage);
                if (0 < errorMessage.Length)
                {
                    uiState.ShowMessage(errorMessage.ToString(), QCTableConfiguration.AppTitleQCConfig,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                uiState.SaveQCSample();
            }

            if (close)
            {
                uiState.CloseQCSample();
            }
            return true;
        }
    }
}
