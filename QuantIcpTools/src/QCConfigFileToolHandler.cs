/*
 * Handles the file-menu commands of a QC configuration view. SetState turns each command id on or
 * off from the current UI state, and Execute sends the same ids to the open, save and close
 * helpers, to the table export dialogs, to printing, or to closing the main form. Both methods get
 * the state as an object and cast it to IQCConfigUIState, and the print and copy commands also
 * need it to be an IPane. Export dialogs share the last folder used through
 * UIConfiguration.LastFileFolder.
 */
using System;
using System.Data;
using System.Security;
using System.Text;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class QCConfigFileToolHandler : IToolHandler
	{
        private const string CatBase = "QCConfigFileToolHandler";
		/// <summary>
		/// Trace category strings: the prefix gives the severity in front of the class name.
		/// </summary>
		private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatError   = "[ERROR] "   + CatBase;
		#region IToolHandler

		/// <summary>
		/// Ids that no case matches leave Enabled as it was. Save, SaveAs and Close read
		/// HasQCSample, so they need the object to be an IQCConfigUIState. Print and selected
		/// export are disabled when the state is not an IPane.
		/// </summary>
		void IToolHandler.SetState( IToolState toolState, object objUiStatus)
		{
			IQCConfigUIState uiState = objUiStatus as IQCConfigUIState;

			switch ( toolState.Id)
			{
				// .- ALL.
				case "QCFile":
					toolState.Enabled = true;
					break;


				// .- File Open
				case "QCFile.Open":
					toolState.Enabled = true;
					break;

				// .- Save File
				case "QCFile.Save":
				case "QCFile.SaveAs":
					toolState.Enabled = uiState.HasQCSample;
					break;

				// .- Close File
				case "QCFile.Close":
					toolState.Enabled = uiState.HasQCSample;
					break;

				case "QCFile.Export":
					toolState.Enabled = true;
					break;

				case "QCFile.SelectedExportTable":
					// Export of the selected area follows the pane's copy ability, not a separate
					// flag.
					toolState.Enabled = uiState is IPane ? (uiState as IPane).CanCopy : false;
					break;

				case "QCFile.ExportTable":
					toolState.Enabled = true;
					break;

				case "QCFile.PageSetup":
				case "QCFile.PrintPreview":
				case "QCFile.Print":
					toolState.Enabled = uiState is IPane ? (uiState as IPane).CanPrint : false;
					break;
				// .- Exit
				case "QCFile.Exit":
					toolState.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// An unmatched id does nothing. Open, Save, SaveAs and Close are wrapped so that only
		/// exceptions CheckExceptionInQCConfig does not recognise leave this method.
		/// </summary>
		void IToolHandler.Execute( IToolState toolState, object objUiStatus)
		{
			IQCConfigUIState uiState = objUiStatus as IQCConfigUIState;

			switch ( toolState.Id)
			{
				case "QCFile.Open":
					try
					{
						OpenQCSampleHelper.Do( uiState);
					}
					catch (Exception e)
					{
						// A false result means the exception is not a known type, and the bare
						// throw rethrows it with its stack trace intact.
						if (!CheckExceptionInQCConfig(uiState, e)) throw;
					}
					break;

					// .- Save...
				case "QCFile.Save":
					try
					{
						SaveCloseQCSampleHelper.Save(uiState);
					}
					catch (Exception e)
					{
						if (!CheckExceptionInQCConfig(uiState, e)) throw;
					}
					break;

				case "QCFile.SaveAs":
					try
					{
						SaveQCSampleAsHelper.Do(uiState);
					}
					catch (Exception e)
					{
						if (!CheckExceptionInQCConfig(uiState, e)) throw;
					}
					break;

				case "QCFile.Close":
					try
					{
						SaveCloseQCSampleHelper.AskSaveClose(uiState);
					}
					catch (Exception e)
					{
						if (!CheckExceptionInQCConfig(uiState, e)) throw;
					}
					break;

				case "QCFile.ExportTable":
					ExportTable(uiState);
					break;

				case "QCFile.SelectedExportTable":
					SelectedExportTable(uiState);

					break;
				case "QCFile.PageSetup":
					// CanPrint is checked again here, so a print command that reaches Execute
					// while printing is unavailable has no effect.
					if (uiState is IPane && (uiState as IPane).CanPrint)
						(uiState as IPane).PageSetup();
					break;

				case "QCFile.PrintPreview":
					if (uiState is IPane && (uiState as IPane).CanPrint)
						(uiState as IPane).PrintPreview();
					break;

				case "QCFile.Print":
					if (uiState is IPane && (uiState as IPane).CanPrint)
						(uiState as IPane).Print(true);
					break;

				case "QCFile.Exit":
					uiState.CloseMainForm();
					break;

			}

		}

		#endregion


		/// <summary>
		/// Shows a save dialog with four file types and exports the whole table in the chosen
		/// format. Only exceptions from the export call itself are traced and shown to the user.
		/// </summary>
		private static void ExportTable( IQCConfigUIState uiState )
		{
			if ( uiState != null )
			{
				using ( var dialog = new SaveFileDialog() )
				{
					// The order of these filters sets FilterIndex, which starts at 1, and the
					// switch below depends on it. For example, the second entry yields 2 and a
					// comma-separated text export. Any reordering must change the switch too.
					var filter = new StringBuilder();
					filter.Append( Properties.Resources.Filter_ExcelFile      );
					filter.Append( '|' + Properties.Resources.Filter_CsvFile  );
					filter.Append( '|' + Properties.Resources.Filter_TabDelimitedFile );
                    filter.Append( '|' + Properties.Resources.Filter_XmlFile );

                    dialog.Title  = Properties.Resources.Title_ExportTable;
					dialog.Filter = filter.ToString();
					// A remembered folder is used only if it still exists, so the dialog never
					// starts in a missing directory.
					var folder    = UIConfiguration.LastFileFolder;
					if ( folder != null && Directory.Exists( folder ) )
						dialog.InitialDirectory = folder;

					// Cancelling returns before anything is stored, so the remembered folder
					// changes only on a confirmed choice.
					if ( DialogResult.OK != uiState.ShowDialog( dialog ) ) return;
					UIConfiguration.LastFileFolder = Path.GetDirectoryName( dialog.FileName );

					try
					{
						switch ( dialog.FilterIndex )
						{
							case 1:
								uiState.ExportToExcel( dialog.FileName );
								break;
							case 2:
								uiState.ExportToText( dialog.FileName, ",");
								break;
							case 3:
								uiState.ExportToText( dialog.FileName, "\t");
								break;
                            case 4:
                                    uiState.ExportToXml( dialog.FileName);
					                break;
                            // An index outside 1 to 4 exports nothing.
                            default:
								return;
						}
					}
					catch ( IOException e )
					{
						Trace.WriteLineIf( TraceSettings.TraceError, e, CatError );
						uiState.ShowMessage( e.Message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
					}
					catch ( Exception e )
					{
						Trace.WriteLineIf( TraceSettings.TraceError, e, CatError );
						uiState.ShowMessage( e.Message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
					}
				}
			}
		}

		/// <summary>
		/// Works like ExportTable but covers only the selected area and offers three formats with
		/// no XML. It first checks CanSelectedExport and shows a warning instead of opening the
		/// dialog.
		/// </summary>
		private static void SelectedExportTable( IQCConfigUIState uiState )
		{
			if ( uiState != null )
			{
				if (!uiState.CanSelectedExport)
				{
					uiState.ShowMessage( Resources.Msg_ExportAreaError, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
					return;
				}

				using ( var dialog = new SaveFileDialog() )
				{
					var filter = new StringBuilder();
					filter.Append( Properties.Resources.Filter_ExcelFile      );
					filter.Append( '|' + Properties.Resources.Filter_CsvFile  );
					filter.Append( '|' + Properties.Resources.Filter_TabDelimitedFile );

					dialog.Title  = Properties.Resources.Title_ExportTable;
					dialog.Filter = filter.ToString();
					var folder    = UIConfiguration.LastFileFolder;
					if ( folder != null && Directory.Exists( folder ) )
						dialog.InitialDirectory = folder;

					if ( DialogResult.OK != uiState.ShowDialog( dialog ) ) return;
					UIConfiguration.LastFileFolder = Path.GetDirectoryName( dialog.FileName );

					try
					{
						switch ( dialog.FilterIndex )
						{
							case 1:
								uiState.SelectedExportToExcel( dialog.FileName );
								break;
							case 2:
								uiState.SelectedExportToText( dialog.FileName, ",");
								break;
							case 3:
								uiState.SelectedExportToText( dialog.FileName, "\t");
								break;
							default:
								return;
						}
					}
					catch ( IOException e )
					{
						Trace.WriteLineIf( TraceSettings.TraceError, e, CatError );
						uiState.ShowMessage( e.Message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
					}
					catch ( DuplicateNameException e )
					{
						Trace.WriteIf( TraceSettings.TraceError, e, CatError );
						uiState.ShowMessage( Resources.Msg_RetrySelect, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
					}
					catch ( Exception e )
					{
						Trace.WriteLineIf( TraceSettings.TraceError, e, CatError );
						uiState.ShowMessage( e.Message, null, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the exception is treated as handled. A null exception counts as
		/// handled. Otherwise the exception is handled only if FindKnownExceptions reports a match
		/// against the three types, and then it is shown to the user.
		/// </summary>
		private static bool CheckExceptionInQCConfig(IQCConfigUIState uiState, Exception e)
		{
			if (e == null)
				return true;

			Type[] exTypes =
				{
					typeof(SecurityException),
					typeof(ApplicationCommandException),
					typeof(ExecuterException)
				};

			var result = UiUtilities.FindKnownExceptions(e, exTypes);
			if (result != null && 0 < result.Length)
			{
				uiState.ShowMessage(e);
				return true;
			}
			return false;
		}

	}
}
