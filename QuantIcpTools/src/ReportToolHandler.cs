/*
 * Maps report tool IDs to whether each tool is enabled and to the action it runs. SetState always
 * enables the root, graphics-export and queue-viewer tools, and enables report generation only
 * from batch and editing state held in the UI state object. Execute switches on the same IDs to
 * open a viewer, show a generate-report dialog, save graphics settings to a chosen file, or start
 * a quick batch report. IDs matched by no case leave the tool state unchanged and run nothing.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Handles the Report tools
	/// </summary>
	public sealed class ReportToolHandler : IToolHandler
	{
		/// <summary>
		/// Category label passed to Trace when opening the queue viewer fails.
		/// </summary>
		private const string CatError = "[ERROR] ReportToolHandler";

		#region IToolHandler Members

		void IToolHandler.SetState(IToolState toolState, Object uiStateObj)
		{
			IUiState uiState = (IUiState)uiStateObj;
			switch (toolState.Id)
			{
				case "Report":
				case "Report.ExportGraphicsSettings":
				case "Report.QueueViewer":
					{
						toolState.Enabled = true;
						break;
					}
				case "Report.Generate":
					{
						// Generation needs a batch, no method being edited, no unsaved analysis
						// changes, more than the placeholder row, and no acquisition in progress.
						toolState.Enabled = (uiState.HasBatch && !uiState.EditingMethod
							&& !uiState.IsAnalyzeDirty && !uiState.HasOnlyDummyRow
							&& !uiState.IsAcquisition);
						break;
					}
                case "Report.QuickFQBatchReport":
                    {
                        // The same conditions as Report.Generate, plus full quant analysis being
                        // checked.
                        toolState.Enabled = (uiState.HasBatch && !uiState.EditingMethod
                            && !uiState.IsAnalyzeDirty && !uiState.HasOnlyDummyRow
                            && !uiState.IsAcquisition 
                            && uiState.GetCheckedAnalysisMode(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis));
                        break;
                    }
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			IUiState uiState = (IUiState)uiStateObj;
			switch (toolState.Id)
			{
				case "Report.QueueViewer":
					{
						try
						{
							IcpFileMessagingPrc.MainForm.OpenViewer();
						}
						catch (Exception exc)
						{
							Trace.WriteLineIf(TraceSettings.TraceError, exc, CatError);
							// Rethrowing after logging keeps the original stack trace, so the
							// caller still sees the failure.
							throw;
						}
						break;
					}
				case "Report.Generate":
					{
						ExecuteReportGenerate(uiState);
						break;
					}
				case "Report.ExportGraphicsSettings":
					{
						using (SaveFileDialog dlg = new SaveFileDialog())
						{
							dlg.Filter = UiFileUtilities.GraphicsSettingsFileFilter;
							dlg.DefaultExt = UiFileUtilities.GraphicsSettingsFileExtension;
						
							String initialDir = UIConfiguration.LastReportGraphicsSettingsFolder;
							// The remembered folder is used only while it still exists; otherwise
							// the dialog keeps its own default.
							if (!String.IsNullOrEmpty(initialDir) && Directory.Exists(initialDir))
							{
								dlg.InitialDirectory = initialDir;
							}

							// On cancel, neither the remembered folder nor any settings file is
							// written.
							if (DialogResult.OK != dlg.ShowDialog(uiState.MainFrame))
							{
								break;
							}

							// The folder is stored before saving, so it is remembered even if
							// saving then throws.
							UIConfiguration.LastReportGraphicsSettingsFolder = Path.GetDirectoryName(dlg.FileName);
							uiState.SaveGraphicsSettingsTo(dlg.FileName);
						}
						break;
					}
                case "Report.QuickFQBatchReport":
                    {
                        ExecuteQuickFQBatchReport(uiState);
                        break;
                    }
			}
		}

		#endregion

		private static void ExecuteReportGenerate(IUiState uiState)
		{
			using (GenerateReportDialog dlg = new GenerateReportDialog())
			{
				using (new ControlHelpMap(dlg, 25122))
				{
					// Report info is built from all sample IDs and the current selection and
					// handed to the dialog before it is shown.
					IReportInfo reportInfo = uiState.GetReportInfo(uiState.AllSampleIDs, uiState.SelectedSampleIDs);
					dlg.SetReportInfo(reportInfo);

					dlg.StartPosition = FormStartPosition.CenterParent;
					dlg.MinimizeBox = false;
					dlg.MaximizeBox = false;
					dlg.ShowInTaskbar = false;
					dlg.ShowIcon = false;
					dlg.SetUserConfiguration();
					dlg.ShowDialog(uiState.MainFrame);
				}
			}
		}

        /// <summary>
        /// Method to generate the quick FQ batch report. 
        /// </summary>
        /// <param name="uiState">Uistate object</param>
        private static void ExecuteQuickFQBatchReport(IUiState uiState)
        {
            string printerName = string.Empty;

            using (GenerateReportDialog dlg = new GenerateReportDialog())
            {
                // The dialog is created only to read its selected printer and is disposed without
                // being shown.
                printerName = dlg.SelectedPrinter;
                
            }
            
            uiState.GenerateReport.QuickFQBatchReport(printerName);
        }

	}
}
