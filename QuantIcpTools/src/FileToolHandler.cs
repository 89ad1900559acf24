/*
 * Drives the File menu of the data analysis UI: SetState decides, per tool Id, whether each
 * command is enabled from IUiState flags such as a loaded batch, method editing, acquisition,
 * unsaved analysis and the active pane, and Execute routes the same Ids to batch, print, export
 * and sample-import actions. Most batch actions go through helper classes, with exceptions passed
 * to ToolUtils.CheckException and rethrown only when it returns false. The first SetState call for
 * the "File" popup registers this handler for dropdown notifications, and Dropdown then rebuilds
 * the recent-batch items each time the menu opens. Each recent item's tool Id embeds the batch
 * path, which OpenRecentBatch strips back out to open that batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Implements the tool-handler interface for state and execution, and the before-dropdown
	/// interface so it can rewrite the File popup's items just before they are shown.
	/// </summary>
	public class FileToolHandler : IToolHandler, IToolBeforeDropdownHandler
	{
		/// <summary>
		/// Trace categories; the verbose and error messages below are tagged with the matching one.
		/// </summary>
		private const string CatBase = "FileToolHandler";
		private const string CatVerbose = "[VERBOSE] FileToolHandler";
		private const string CatError = "[ERROR] FileToolHandler";

		/// <summary>
		/// Refreshes Enabled, and for the save commands the tooltip, for one tool Id from the
		/// current UI state; Ids not matched here keep whatever state they had.
		/// </summary>
		public void SetState(IToolState toolState, object objUiStatus)
		{
			IUiState uiStatus = objUiStatus as IUiState;

			switch (toolState.Id)
			{
				case "File":
					toolState.Enabled = true;

					// 将“Open Recent”附加到菜单里
					if (!m_registerFilePopup &&
						toolState is IPopupMenuToolState)
					{
						(toolState as IPopupMenuToolState).BeforeToolDropdown(this, true);
						// Setting the flag stops later SetState calls for "File" from registering
						// the dropdown handler a second time.
						m_registerFilePopup = true;
					}
					break;

				case "File.NewBatch":
				case "File.OpenBatch":
					// Creating or opening a batch is blocked while a method is being edited or
					// data is being acquired.
					toolState.Enabled = (false == uiStatus.EditingMethod) && (false == uiStatus.IsAcquisition);
					break;

				case "File.Exit":
					toolState.Enabled = (false == uiStatus.IsAcquisition);
					break;

				case "File.SaveBatch":
				case "File.SaveBatchAs":
					// Saving also needs a loaded batch and is refused while IsAnalyzeDirty is set;
					// the tooltip below tells the user which case applies.
					toolState.Enabled =
						uiStatus.HasBatch && false == uiStatus.EditingMethod && false == uiStatus.IsAcquisition && false == uiStatus.IsAnalyzeDirty;

					if (uiStatus.IsAnalyzeDirty)
					{
						toolState.TooltipText = Resources.TooltipCaption_ColudNotSave;
					}
					else
					{
						toolState.TooltipText = Resources.TooltipCaption_Save;
					}

					break;

				case "File.Close":
					toolState.Enabled = uiStatus.HasBatch && false == uiStatus.EditingMethod && false == uiStatus.IsAcquisition;
					break;

				case "File.Export":
				case "File.ExportInWorktable":
					toolState.Enabled = true;
					break;

				case "File.SelectedExportTable":
					toolState.Enabled = null != ToolDefs.GetActiveGrid(uiStatus);
					break;

				case "File.Export.Table":
					toolState.Enabled = null != ToolDefs.GetActiveGrid(uiStatus);
					break;

				case "File.ExportTransposition":
					// Transposed export applies only to the worktable pane, and not while it is in
					// detail mode.
					if (uiStatus.ActivePane is IWorktablePane)
					{
						toolState.Enabled =
							uiStatus.HasBatch && false == uiStatus.EditingMethod && false == uiStatus.WorktablePane.DetailMode;
					}
					else
					{
						toolState.Enabled = false;
					}
					break;

				case "File.Export.Graphics":
					if (uiStatus.ActivePane is IPlotControlPane)
					{
						toolState.Enabled = (uiStatus.ActivePane as IPlotControlPane).CanExport;
					}
					else
					{
						toolState.Enabled = false;
					}
					break;

				case "File.PageSetup":
				case "File.PrintPreview":
				case "File.Print":
					{
						IPane activePane = uiStatus.ActivePane;
						// Page setup, preview and print all follow the active pane's CanPrint;
						// with no active pane they are disabled.
						toolState.Enabled = (null != activePane) ? activePane.CanPrint : false;
						break;
					}

				case "File.AddSamples":
				case "File.AddSamplesFromBatch":
					toolState.Enabled = uiStatus.HasBatch && false == uiStatus.EditingMethod && false == uiStatus.IsAcquisition;
					break;

				default:
					// Recent-batch items have Ids of the form "File.RecentBatches.<path>", so they
					// are matched by prefix rather than by case labels.
					if (toolState.Id.IndexOf("File.RecentBatches") == 0)
					{
						toolState.Enabled = false == uiStatus.EditingMethod && false == uiStatus.IsAcquisition;
					}
					break;
			}
		}

		/// <summary>
		/// Runs the command for a tool Id; most batch operations are wrapped so
		/// ToolUtils.CheckException can report the error, and the bare throw rethrows with the
		/// original stack only when it declines to handle it.
		/// </summary>
		public void Execute(IToolState tool, object objUiStatus)
		{
			IUiState uiState = objUiStatus as IUiState;
			switch (tool.Id)
			{
				case "File.NewBatch":
					{
						try
						{
							NewBatchHelper.Do(uiState);
						}
						catch (Exception ex)
						{
							if (!ToolUtils.CheckException(uiState, ex))
								throw;
						}
						break;
					}

				case "File.OpenBatch":
					{
						try
						{
							OpenBatchHelper.Do(uiState);
						}
						catch (Exception ex)
						{
							if (!ToolUtils.CheckException(uiState, ex))
								throw;
						}
						break;
					}

				case "File.PageSetup":	// Show the “Page Setup” dialog of current active pane.
					{
						IPane activePane = uiState.ActivePane;
						if (null != activePane && activePane.CanPrint)
							activePane.PageSetup();
						break;
					}

				case "File.Print":		// Print current active pane to default printer.
					{
						IPane activePane = uiState.ActivePane;
						if (null != activePane && activePane.CanPrint)
							activePane.Print(true);
						break;
					}

				case "File.PrintPreview":		// Print Preview current active pane.
					{
						IPane activePane = uiState.ActivePane;
						if (null != activePane && activePane.CanPrint)
							activePane.PrintPreview();
						break;
					}

				case "File.SaveBatch":	// Save the current batch
					try
					{
						SaveCloseBatchHelper.Save(uiState, false);
					}
					catch (Exception ex)
					{
						if (!ToolUtils.CheckException(uiState, ex))
							throw;
					}
					break;

				case "File.SaveBatchAs":	// Save the current batch to new location/name
					try
					{
						SaveBatchAsHelper.Do(uiState);
					}
					catch (Exception ex)
					{
						if (!ToolUtils.CheckException(uiState, ex))
							throw;
					}
					break;

				case "File.Close":		// Close the current batch.
					try
					{
						SaveCloseBatchHelper.AskSaveClose(uiState);
					}
					catch (Exception ex)
					{
						if (!ToolUtils.CheckException(uiState, ex))
							throw;
					}
					break;

				case "File.Exit":		// Close this application.
					uiState.CloseMainForm();
					break;

				case "File.SelectedExportTable":
					SelectedExportTable(uiState);
					break;

				case "File.Export.Table":
					ExportTable(uiState);	//导出表格到excel文件
					break;

				case "File.ExportTransposition":
					try
					{
						ExportTranspositionHelper.Do(uiState);
					}
					catch (Exception ex)
					{
						// Transposed export uses the export-specific exception check instead of
						// the general one.
						if (!ToolUtils.CheckExportException(uiState, ex))
							throw;
					}
					break;

				case "File.Export.Graphics":
					IPlotControlPane panePlotControl = uiState.ActivePane as IPlotControlPane;
					if (null == panePlotControl)
						return;

					// Parameters are loaded from the stored configuration so the dialog opens with
					// the last settings, and are saved back only after OK and before exporting, so
					// they persist even if the export then fails.
					IExportPlotParameters paramaters = panePlotControl.CreateExportParameters();
					paramaters.ReadFromConfiguration();

					DialogResult dialogResultExport = panePlotControl.ShowExportDialog(paramaters);
					if (DialogResult.OK != dialogResultExport)
						break;

					paramaters.SaveToConfiguration();
					try
					{
						panePlotControl.Export(paramaters);
					}
					catch (Exception ex)
					{
						// Export failures are shown to the user and not rethrown.
						uiState.ShowMessage(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;

				case "File.AddSamples":
					ImportSamples(uiState, false);
					break;

				case "File.AddSamplesFromBatch":
					ImportSamples(uiState, true);
					break;

				default:
					//处理最近编辑过的批次历史记录
					if (tool.Id.IndexOf("File.RecentBatches") == 0)
					{
						OpenRecentBatch(uiState, tool.Id);
					}
					break;
			}
		}

		/// <summary>
		/// 打开历史记录里的批次
		/// </summary>
		/// <param name="uiState">阉割版的MainForm</param>
		/// <param name="id">工具ID</param>
		private void OpenRecentBatch(IUiState uiState, string id)
		{
			// Recovers the path from the Id built in Dropdown; e.g.
			// "File.RecentBatches.C:\Data\Run1" gives "C:\Data\Run1", which splits below into
			// folder "C:\Data" and name "Run1".
			string batchPath = id.Replace("File.RecentBatches.", string.Empty);
			if (null == batchPath || 0 == batchPath.Length)
			{
				Trace.WriteLineIf(TraceSettings.TraceVerbose, "OpenRecentBatch - invalid id: " + id, CatVerbose);
				return;
			}

			try
			{
				string folder = Path.GetDirectoryName(batchPath);
				string batchName = Path.GetFileName(batchPath);
				// A path without a directory part or a final name cannot be located, so it is only
				// traced.
				if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(batchName))
				{
					Trace.WriteLineIf(TraceSettings.TraceVerbose, "OpenRecentBatch - invalid id: " + id, CatVerbose);
					return;
				}

				string recentBatchFilePath = UiFileUtilities.GetBatchFilePath(folder, batchName);

				// A batch whose file no longer exists is reported with its expected file path
				// instead of being opened.
				if (false == File.Exists(recentBatchFilePath))
				{
					uiState.ShowMessage(string.Format(null, Resources.ErrMsg_BatchFileDoesNotExist, recentBatchFilePath),
						null, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				try
				{
					OpenBatchHelper.Do(uiState, folder, batchName);
				}
				catch (Exception ex)
				{
					if (!ToolUtils.CheckException(uiState, ex))
						throw;
				}

				// Remembers the folder as the last batch location once the open call returns or
				// its exception has been handled.
				UIConfiguration.LastBatchFolder = folder;
			}
			catch (IOException ex)
			{
				Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
			}
		}

		#region Tools for Export Table to excel
		/// <summary>
		/// 导出表格-Export.toolFile.Export.Table 
		/// </summary>
		/// <param name="uiState">UiState</param>
		private static void ExportTable(IUiState uiState)
		{
			// Exports the whole active grid; nothing happens when no grid is active.
			IGrid grid = ToolDefs.GetActiveGrid(uiState);
			if (null != grid)
			{
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					using (new ControlHelpMap(saveFileDialog, 25153))
					{
						// 设置HelpRequested事件,显示HelpTopic对应的帮助
						saveFileDialog.ShowHelp = true;

						// The append order fixes FilterIndex 1 to 4 as Excel, CSV, tab-delimited
						// and XML, which both GetExportFilePath and the switch below rely on.
						StringBuilder sb = new StringBuilder(100);
						sb.Append(Resources.Filter_ExcelFile);
						sb.Append('|');
						sb.Append(Resources.Filter_CsvFile);
						sb.Append('|');
						sb.Append(Resources.Filter_TabDelimitedFile);
						sb.Append('|');
						sb.Append(Resources.Filter_XmlFile);

						saveFileDialog.Title = Resources.Title_ExportTable;
						saveFileDialog.Filter = sb.ToString();
						// Starts the dialog in the last export folder when that folder still
						// exists.
						string initialDir = UIConfiguration.LastFileFolder;
						if (null != initialDir && Directory.Exists(initialDir))
						{
							saveFileDialog.InitialDirectory = initialDir;
						}

						if (DialogResult.OK != uiState.ShowDialog(saveFileDialog))
						{
							return;
						}

						// The folder is stored before exporting, so it is kept even if the export
						// fails.
						UIConfiguration.LastFileFolder = Path.GetDirectoryName(saveFileDialog.FileName);
						// Adds the chosen format's extension when the typed name lacks it.
						string exportFilePath = GetExportFilePath(saveFileDialog.FileName, saveFileDialog.FilterIndex);
						try
						{
							switch (saveFileDialog.FilterIndex)
							{
								case 1:
									grid.ExportToExcel(exportFilePath);
									break;
								case 2:
									grid.ExportToText(exportFilePath, ",");
									break;
								case 3:
									grid.ExportToText(exportFilePath, "\t");
									break;
								case 4:
									grid.ExportToXml(exportFilePath);
									break;
								default:
									break;
							}

						}
						catch (IOException ex)
						{
							Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
							uiState.ShowMessage(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						catch (Exception ex)
						{
							Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
							uiState.ShowMessage(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}
		#endregion

		#region Tools for Selected Export Table
		/// <summary>
		/// 选择性的导出表格-SelectedExportTable
		/// </summary>
		/// <param name="uiState">UiState</param>
		private static void SelectedExportTable(IUiState uiState)
		{
			// Exports only the selected area of the active grid; CanSelectedExport is checked
			// first so an unusable selection gets a warning before any dialog opens.
			IGrid grid = ToolDefs.GetActiveGrid(uiState);
			if (null != grid)
			{
				if (!grid.CanSelectedExport)
				{
					uiState.ShowMessage(
						Resources.Msg_ExportAreaError,
						null,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					return;
				}

				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					using (new ControlHelpMap(saveFileDialog, 25153))
					{
						// 设置HelpRequested事件,显示HelpTopic对应的帮助
						saveFileDialog.ShowHelp = true;

						// Only three filters here, so FilterIndex runs 1 to 3 with no XML option,
						// and the chosen file name is used as typed without adding an extension.
						StringBuilder sb = new StringBuilder();
						sb.Append(Resources.Filter_ExcelFile);
						sb.Append('|');
						sb.Append(Resources.Filter_CsvFile);
						sb.Append('|');
						sb.Append(Resources.Filter_TabDelimitedFile);

						saveFileDialog.Title = Resources.Title_ExportTable;
						saveFileDialog.Filter = sb.ToString();
						string initialDir = UIConfiguration.LastFileFolder;
						if (null != initialDir && Directory.Exists(initialDir))
						{
							saveFileDialog.InitialDirectory = initialDir;
						}

						if (DialogResult.OK != uiState.ShowDialog(saveFileDialog))
						{
							return;
						}

						UIConfiguration.LastFileFolder = Path.GetDirectoryName(saveFileDialog.FileName);

						try
						{
							switch (saveFileDialog.FilterIndex)
							{
								case 1:
									grid.SelectedExportToExcel(saveFileDialog.FileName);
									break;
								case 2:
									grid.SelectedExportToText(saveFileDialog.FileName, ",");
									break;
								case 3:
									grid.SelectedExportToText(saveFileDialog.FileName, "\t");
									break;
								default:
									break;
							}

						}
						catch (IOException ex)
						{
							Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
							uiState.ShowMessage(ex.Message,
								null, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						catch (DuplicateNameException ex)
						{
							Trace.WriteIf(TraceSettings.TraceError, ex, CatError);
							//如果对后缀名相同的两列单独导出不会成功.
							uiState.ShowMessage(
							Resources.Msg_RetrySelect,
									null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
						catch (Exception ex)
						{
							Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
							uiState.ShowMessage(ex.Message,
								null, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Rebuilds the recent-batch entries each time the File popup is about to open: old entries
		/// are removed, then up to MRU_ITEMS_COUNT names from uiState.RecentBatches are registered
		/// and inserted just before the popup's last item.
		/// </summary>
		void IToolBeforeDropdownHandler.Dropdown(IToolState tool, object uiStateObj)
		{
			IPopupMenuToolState menu = tool as IPopupMenuToolState;

			IUiState uiState = uiStateObj as IUiState;

			int count = menu.Count;

			// 1 - 先查找菜单项，将Recent batch菜单去掉
			for (int i = count - 1; i >= 0; i--)
			{
				// Walking backwards keeps RemoveAt from shifting the indexes still to be visited.
				tool = menu[i];
				if (tool.Id.IndexOf("File.RecentBatches") == 0)
				{
					menu.RemoveAt(i);
				}
			}

			IToolbarsManager toolbarsMgr = uiState.ToolbarsManager;

			count = menu.Count; // size may have changed.

			/*
			 * 2 - 将Recent batch菜单加入.
			 * */
			string[] names = uiState.RecentBatches;
			int nameCount = names != null ? names.Length : 0;
			// Caps the list; e.g. eight recent batches show only the first five.
			if (MRU_ITEMS_COUNT < nameCount)
				nameCount = MRU_ITEMS_COUNT;
			// Goes from the last name to the first and inserts each at the same index count - 1,
			// so each insert pushes the later-numbered ones down; for three names the popup ends
			// with separator, &1, &2, &3, then the original last item.
			for (int i = nameCount - 1; i >= 0; i--)
			{
				StringBuilder toolId = new StringBuilder();
				// The tool Id carries the full path, which OpenRecentBatch later strips off.
				toolId.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}", "File.RecentBatches", names[i]);
				string strRecentBatchToolId = toolId.ToString();  //以路径为Tool Id
				toolId = new StringBuilder();
				// Captions are numbered from 1, and the & marks the digit as the menu access key.
				toolId.AppendFormat(CultureInfo.InvariantCulture, "&{0}: {1}", i + 1, names[i]);
				int length = toolId.Length;
				int caption_length_limit = 60;
				// Long captions keep their first seven characters, the "&1: " prefix plus three
				// path characters, then "..." and the tail; e.g. a 74-character caption loses 14
				// characters and ends 63 long.
				if (length > caption_length_limit)
				{
					toolId.Remove(7, length - caption_length_limit);
					toolId.Insert(7, "...");
				}
				string strControlCaption = toolId.ToString();

				// 如果已经注册过，就要先释放掉
				if (toolbarsMgr.ContainsTool(strRecentBatchToolId))
					toolbarsMgr.RemoveTool(strRecentBatchToolId);

				toolbarsMgr.RegisterButton(strRecentBatchToolId, "File", strControlCaption, null);
				menu.Insert(strRecentBatchToolId, count - 1);

				// The separator is inserted once, right after the first entry, so it sits above
				// all recent entries; with no recent batches no separator is added.
				if (i == 0)
				{
					menu.InsertSeparator(count - 1);
				}
			}
		}

		#region private methods
		/// <summary>
		/// 根据ExportFile的格式类型,来创建文件名
		/// </summary>
		/// <param name="fileName">文件的名称</param>
		/// <param name="filterIndex">文件的扩展格式类型</param>
		/// <returns>带扩展格式后缀的文件名字符串</returns>
		private static string GetExportFilePath(string fileName, int filterIndex)
		{
			// Maps FilterIndex to an extension; e.g. "C:\out\data" with index 2 becomes
			// "C:\out\data.csv", while "data.csv" is returned unchanged. The comparison is
			// case-sensitive, so "data.CSV" gets ".csv" appended, and an index outside 1 to 4
			// leaves the name unchanged.
			string extendName = string.Empty;
			switch (filterIndex)
			{
				case 1:
					extendName = ".xls";
					break;
				case 2:
					extendName = ".csv";
					break;
				case 3:
					extendName = ".txt";
					break;
				case 4:
					extendName = ".xml";
					break;
			}
			if (Path.GetExtension(fileName) != extendName)
			{
				fileName += extendName;
			}
			return fileName;
		}

		/// <summary>
		/// Brackets the add-samples helper with BeginAddSamples and EndAddSamples on the worktable
		/// pane; the outer finally calls EndAddSamples even when the exception is rethrown or
		/// BeginAddSamples itself throws.
		/// </summary>
		private static void ImportSamples(IUiState uiState, bool fromBatch)
		{
			try
			{
				try
				{
					uiState.WorktablePane.BeginAddSamples();

					if (fromBatch)
					{
						AddSamplesHelper.Do(uiState, true);
					}
					else
					{
						AddSamplesHelper.Do(uiState);
					}
				}
				catch (Exception ex)
				{
					if (!ToolUtils.CheckException(uiState, ex))
						throw;
				}
			}
			finally
			{
				uiState.WorktablePane.EndAddSamples();
			}
		}
		#endregion

		#region private fields
		/// <summary>
		/// Largest number of recent batches listed in the File popup.
		/// </summary>
		private const int MRU_ITEMS_COUNT = 5;
		private bool m_registerFilePopup; // 标志是否已经注册了“Open recent”的三级菜单项
		#endregion
	}
}
