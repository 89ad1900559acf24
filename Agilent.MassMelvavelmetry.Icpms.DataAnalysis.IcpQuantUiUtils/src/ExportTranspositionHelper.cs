/*
 * Exports the visible worktable to an Excel file with its rows and columns swapped. Do checks that
 * Excel is installed, asks for a save path, and refuses when the transposed data would exceed
 * Excel's column limit. The export runs on a delegate begun from the progress dialog's Load event.
 * The completion callback ends that call and closes the dialog, which lets the modal ShowDialog in
 * _Do return. Failures are kept in m_exception by the worker and rethrown on the calling thread
 * after the dialog closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// エクセルエクスポート補助クラス
	/// </summary>
	public class ExportTranspositionHelper : IDisposable
	{
		/// <summary>
		/// デバック用カテゴリ：ベース
		/// </summary>
		private const string CatBase = "ExportTranspositionHelper";

		/// <summary>
		/// デバック用カテゴリ名：操作メソッド　開始
		/// </summary>
		private const string CatEnter = "[Enter]" + CatBase;

		/// <summary>
		/// デバック用カテゴリ名：操作メソッド　解放
		/// </summary>
		private const string CatFinish = "[Finish]" + CatBase;

		/// <summary>
		/// デバック用カテゴリ名：操作メソッド　エラー
		/// </summary>
		private const string CatError = "[Error]" + CatBase;

		private IUiState m_uiState = null;

		/// <summary>
		/// Written by _TransposeExport on the worker thread and read by _Do only after the progress
		/// dialog has closed.
		/// </summary>
		private Exception m_exception = null;

		/// <summary>
		/// Target path chosen in ShowSaveDialog, with the .xls extension ensured.
		/// </summary>
		private string m_fileName = null;

		public static bool Do(IUiState uiState)
		{
			try
			{
				ExcelExistChecker.Do();
			}
			catch
			{
				throw new ApplicationCommandException(Resources.Msg_ExcelNotFound);
			}

			using (ExportTranspositionHelper __Helper = new ExportTranspositionHelper(uiState))
			{
				return __Helper._Do();
			}
		}

		private ExportTranspositionHelper(IUiState uiState)
		{
			ObjectTrack.Created(this);
			m_uiState = uiState;
		}

		~ExportTranspositionHelper()
		{
			ObjectTrack.Finalized(this);
		}

		public void Dispose()
		{
			ObjectTrack.Disposed(this);

			GC.SuppressFinalize(this);
			m_uiState = null;
			m_exception = null;
		}

		private bool _Do()
		{
			if (!ShowSaveDialog())
			{
				return false;
			}

			// Rows become columns after transposition, so the visible row count plus two is
			// checked against the column limit.
			int __RowCount = m_uiState.WorktablePane.GetVisibleRowCount() + 2;
			if (m_uiState.WorktablePane.GroupByStyle)
			{
				// Grouped display adds five per calibration group minus three; for example, 10
				// visible rows and 3 groups give 12 + 15 - 3 = 24, within 256.
				__RowCount += (5 * m_uiState.WorktablePane.GetCalibrationGropCount())
									- 3;
			}
			if (256/*MS-EXCEL 1シートの最大列数*/ < __RowCount)
			{
				m_uiState.ShowMessage(Resources.Msg_ExceedsMaxTranspositionNumber, null,
									  MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			
			using (CSAnimationProgressDialog __ProgressDialog = new CSAnimationProgressDialog())
			{
				__ProgressDialog.AnimationType = AnimationType.FindData;
				__ProgressDialog.TitleText = Resources.Export_Title;
				__ProgressDialog.LabelText = Resources.Export_Msg;
				// The work starts only once the dialog has loaded, so the callback's Close cannot
				// run before the dialog exists.
				__ProgressDialog.Load += new EventHandler(OnLoad);
				__ProgressDialog.ShowDialog(m_uiState.MainFrame);
			}

			if (null != m_exception)
			{
				// Wraps the worker's failure in a plain Exception and keeps the original as the
				// inner exception.
				throw new Exception(m_exception.Message, m_exception);
			}

			return true;
		}

		/// <summary>
		///ダイアログの表示
		/// </summary>
		private bool ShowSaveDialog()
		{
			// Win32APIを使用するには、アンマネージドコードのアクセス権限が必要
			SecurityPermission __UnmanagedCodePermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			__UnmanagedCodePermission.Demand();

			using (SaveFileDialog __Dialog = new SaveFileDialog())
			{
				using (new ControlHelpMap(__Dialog, HelpIds.HIDD_COMMON_FILE_SELECT))
				{
					__Dialog.ShowHelp = true;
					__Dialog.Title = Resources.DlgTitle_ExportTransposition;
					__Dialog.Filter = Resources.Filter_ExcelFile;

					string __LastFileFolder = UIConfiguration.LastFileFolder;
					// A remembered folder that no longer exists is ignored.
					if (__LastFileFolder != null && Directory.Exists(__LastFileFolder))
					{
						__Dialog.InitialDirectory = __LastFileFolder;
					}

					if (DialogResult.OK != m_uiState.ShowDialog(__Dialog))
					{
						return false;
					}

					m_fileName = __Dialog.FileName;
					// The folder is stored before the extension check and before the export, so
					// the next dialog starts there even if the export fails.
					UIConfiguration.LastFileFolder = Path.GetDirectoryName(m_fileName);
					string __ExcelExtension = ".xls";
					// Anything other than exactly ".xls" gets the extension appended, so
					// report.txt becomes report.txt.xls.
					if (Path.GetExtension(m_fileName) != __ExcelExtension)
					{ //paras65343:拡張子付きファイル名を指定した場合の対応
						m_fileName += __ExcelExtension;
					}
				}
			}
			return true;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
			try
			{
				//処理完了即時クローズ防止対応。
				CSAnimationProgressDialog __Dialog = (CSAnimationProgressDialog)sender;
				EventHandler __Method = new EventHandler(_TransposeExport);
				// The delegate is kept in the dialog's Tag because EndInvoke must be called on the
				// same delegate instance that began the call.
				__Dialog.Tag = __Method;
				// Runs _TransposeExport on a thread-pool thread, with the dialog passed as async
				// state for the callback.
				__Method.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), __Dialog);
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
			}
		}

		private void AsyncCallback(IAsyncResult result)
		{
			Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
			//処理完了即時クローズ防止対応。
			CSAnimationProgressDialog __Dialog = (CSAnimationProgressDialog)result.AsyncState;
			EventHandler __Method = (EventHandler)__Dialog.Tag;
			try
			{
				//プロセス終了
				__Method.EndInvoke(result);
			}
			finally
			{
				//アニメーションダイアログを閉じる
				__Dialog.Close(DialogResult.OK);
				Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
			}
		}

		/// <summary>
		/// 転記Excel出力
		/// </summary>
		private void _TransposeExport(object sender, EventArgs e)
		{
			Excel.Application __Excel = null;
			bool __Shown = false;

			try
			{
				// The worktable writes the file first; Excel then reopens that file to transpose
				// its content.
				m_uiState.WorktablePane.ExportToExcel(m_fileName, false);

				__Excel = new Excel.ApplicationClass();
				// Suppresses Excel's prompts, such as the confirmation for deleting a sheet.
				__Excel.DisplayAlerts = false;
				Excel.Workbooks __Workbooks = __Excel.Workbooks;
				try
				{
					Excel._Workbook __Workbook =
						__Workbooks.Open(m_fileName, Missing.Value, Missing.Value,
										 Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
										 Missing.Value, true, Missing.Value, Missing.Value, Missing.Value,
										 Missing.Value, Missing.Value);
					try
					{
						Excel.Worksheet __RowWorksheet = (Excel.Worksheet)__Workbook.Worksheets[1];
						// Adds one blank sheet after the first one, which makes it index 2.
						__Workbook.Worksheets.Add(Missing.Value, __RowWorksheet, 1, Excel.XlSheetType.xlWorksheet);
						try
						{
							Excel.Range __UsedRange = __RowWorksheet.UsedRange;
							try
							{
								__UsedRange.Copy(Missing.Value);

								Excel.Worksheet __WorkSheet = (Excel.Worksheet)__Workbook.Worksheets[2];
								try
								{
									__UsedRange = __WorkSheet.UsedRange;
									// Pastes values only, and the last argument, Transpose, is
									// set, so the copied range's rows and columns are swapped on
									// the new sheet.
									__UsedRange.PasteSpecial(Excel.XlPasteType.xlPasteValues,
															 Excel.XlPasteSpecialOperation.xlPasteSpecialOperationNone,
															 Type.Missing, true);

									//シート名称の変更
									string __SheetName = __RowWorksheet.Name;
									// The original sheet is deleted and its name is given to the
									// transposed sheet, so the file keeps a single sheet under the
									// old name.
									__RowWorksheet.Delete();
									__WorkSheet.Name = __SheetName;

									//[Excel上でウィンドウ枠の固定…]	
									Excel.Window __Window = __Excel.ActiveWindow;
									try
									{
										// Freezes two columns and as many rows as the batch table
										// has visible columns, since those columns now run down
										// the sheet.
										__Window.SplitColumn = 2;
										__Window.SplitRow = m_uiState.WorktablePane.GetVisibleColumnCount(Batch.BatchTableName);
										__Window.FreezePanes = true;
									}
									finally
									{
										if (null != __Window)
										{
											Marshal.ReleaseComObject(__Window);
										}
									}
									// Saved to m_fileName before Excel is shown, and the workbook
									// is left open for the user.
									__Workbook.Save();
									__Excel.Visible = true;
									__Shown = true;
								}
								finally
								{
									if (null != __WorkSheet)
									{
										Marshal.ReleaseComObject(__WorkSheet);
									}
								}
							}
							finally
							{
								if (null != __UsedRange)
								{
									Marshal.ReleaseComObject(__UsedRange);
								}
							}
						}
						finally
						{
							if (null != __RowWorksheet)
							{
								Marshal.ReleaseComObject(__RowWorksheet);
							}
						}
					}
					finally
					{
						if (null != __Workbook)
						{
							Marshal.ReleaseComObject(__Workbook);
						}
					}
				}
				finally
				{
					if (null != __Workbooks)
					{
						Marshal.ReleaseComObject(__Workbooks);
					}
				}
			}
			catch (TargetInvocationException ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				// Stored as a UIException carrying the Excel-processing prompt, and rethrown by
				// _Do like any other failure.
				m_exception = new UIException(Resources.Prompt_ExcelProcessing, ex);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				m_exception = ex;
			}
			finally
			{
				if (null != __Excel)
				{
					// Alerts are restored before release because the application stays open and
					// visible for the user; an application never shown is quit.
					__Excel.DisplayAlerts = true;
					if (!__Shown)
					{
						UiFileUtilities.QuitExcel(__Excel, CatError);
					}
					Marshal.ReleaseComObject(__Excel);
					__Excel = null;
				}
			}
		}
	}
}
