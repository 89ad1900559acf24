namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
	using System.Diagnostics;
	using System.Windows.Forms;

	using Agilent.MassMelvavelmetry.DataAnalysis;
	using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
	using Agilent.MassMelvavelmetry.Icpms;
	using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
    /// <summary>
    /// For handling the command invoking of new method.
    /// </summary>

    public sealed class NewMethodHelper : IDisposable
    {
        #region Fields (except properties)
        private IUiState m_uiState;
        #endregion

        #region Constants (others)
        private const string CatError = "[ERROR] NewMethodHelper";
        #endregion

        /// <summary>
        /// Start a new method based on the current sample and batch.
        /// </summary>
        /// <returns>
        /// True if the new method is created. Otherwise, false.
        /// </returns>
        internal static bool Do(IUiState uiState)
        {
            // The wait cursor covers the whole operation, including the reset prompt.
            using (new ShowWaitCursor())
            {
                using (NewMethodHelper helper = new NewMethodHelper(uiState))
                {
                    return helper._Do(uiState);
                }
            }
        }

        #region Constor and destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uiState">Ui state used.</param>
        private NewMethodHelper(IUiState uiState)
        {
            m_uiState = uiState;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~NewMethodHelper()
        {
        }
        #endregion

        /// <summary>
        /// Dispose function
        /// </summary>
        public void Dispose()
        {
            // The finalizer does nothing, so suppressing it only spares the object a finalization
            // pass.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This function is to process the new method function.
        /// </summary>
        /// <param name="uiState">The current active ui state.</param>
        private bool _Do(IUiState uiState)
        {
            // Is it in Edit mode?
            //          Prompt user to reset
            //      Otherwise set UI to Edit mode
            if (uiState.EditingMethod)
            {
                var result = m_uiState.ShowMessage(
                    Resources.Prompt_ResetToDefault,
                    null,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                // Only Yes goes on; Cancel, No and closing the prompt all return false and leave
                // the current method untouched. Any other result is treated like Yes.
                if (DialogResult.Cancel == result
                 || DialogResult.No == result)
                {
                    return false;
                }
            }
            else
            {
                // Enter method edit mode.
                if (!EnterEditMode()) return false;
                // Runs only after edit mode is entered. The import uses the current batch and
                // sample ids at this moment.
                if (!ImportMethodFromSample()) return false;
            }
            //
            // Change the Task mode to Method info.
            if (uiState.MethodTablePane.TaskMode != MethodEditTaskMode.AnalysisMethod)
            {
                // Assigned only when the mode differs, so an active method-info view is left as it
                // is.
                uiState.MethodTablePane.TaskMode = MethodEditTaskMode.AnalysisMethod;
            }
            // Runs on both paths, so answering Yes while already editing also creates the method
            // from the current batch. In that case the sample import is skipped.
            if (!ResotreMethod()) return false;
            return true;
        }

        private bool EnterEditMode()
        {
            try
            {
                m_uiState.ExecuteCommand(typeof(CmdIcpStartMethodEditing));
                return true;
            }
            catch (Exception ex)
            {
                // Logs and rethrows. A failed command therefore propagates out of Do as an
                // exception instead of making it return false.
                Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
                throw;
            }
        }
        private bool ImportMethodFromSample()
        {
            try
            {
                m_uiState.ExecuteCommand(typeof(CmdIcpImportMethodFromSample), 
                    m_uiState.CurrentBatchId, m_uiState.CurrentSampleId);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
                throw;
            }
        }
        private bool Close()
        {
            try
            {
                m_uiState.ExecuteCommand(typeof(CmdMethodClear));
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
                throw;
            }
        }
        private bool ResotreMethod()
        {
            try
            {
                // Passes only the batch id. The sample is not used when creating the method.
                m_uiState.ExecuteCommand(typeof(CmdNewMethod),m_uiState.CurrentBatchId);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
                throw;
            }
        }
    }
}
