/*
 * Opens an already exported spreadsheet file in Excel behind a modal progress animation, rewrites
 * each cell of the active sheet's used range with its own value, saves the workbook and leaves
 * Excel visible for the user. The static Do checks that Excel is present and creates a helper for
 * a single run. That run shows the dialog, whose Load handler starts ExcelOpenProcess on a
 * thread-pool thread. AsyncCallback then ends that call and closes the dialog. The worker never
 * throws to its caller: it stores any error in m_exception, which the UI thread rethrows once the
 * modal dialog has returned.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	///エクスポートしたExcelファイルを開くクラス
	/// </summary>
	public class SelectedExportExcelFileOpenHelper : IDisposable
	{
		/// <summary>
		/// デバック用カテゴリ：ベース
		/// </summary>
		private const string CatBase = "SelectedExportExcelFileOpenHelper";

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

		/// <summary>
		/// Used only to supply the owner window of the progress dialog.
		/// </summary>
		private IUiState m_uiState = null;

		/// <summary>
		/// Written on the worker thread and read on the UI thread only after the callback has
		/// closed the dialog and ShowDialog has returned.
		/// </summary>
		private Exception m_exception = null;

		public static bool Do(IUiState uiState, string file)
		{
			try
			{
				ExcelExistChecker.Do();
			}
			catch
			{
				// The original exception from the check is discarded; the user only sees the
				// not-found message.
				throw new ApplicationCommandException(Resources.Msg_ExcelNotFound);
			}

			using (SelectedExportExcelFileOpenHelper __Helper = new SelectedExportExcelFileOpenHelper(uiState, file))
			{
				// DoProcess always returns true; failures arrive only as exceptions.
				return __Helper.DoProcess();
			}
		}

		/// <summary>
		/// Kept exactly as passed to Do; it is made absolute only inside the worker, against the
		/// current directory at that moment.
		/// </summary>
		private string m_exportedFilePath = string.Empty;

		private SelectedExportExcelFileOpenHelper(IUiState uiState, string file)
		{
			ObjectTrack.Created(this);
			m_uiState = uiState;
			m_exportedFilePath = file;
		}

		/// <summary>
		/// Reports to ObjectTrack only when Dispose was never called, since Dispose suppresses
		/// finalization.
		/// </summary>
		~SelectedExportExcelFileOpenHelper()
		{
			ObjectTrack.Finalized(this);
		}

		/// <summary>
		///リソースを開放します。
		/// </summary>
		public void Dispose()
		{
			ObjectTrack.Disposed(this);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// コマンド処理の実行
		/// </summary>
		private bool DoProcess()
		{
			// The result of the progress-bar run is ignored because that method either returns
			// true or throws.
			ExcelOpenProcessWithProgBar();
			return true;
		}

		/// <summary>
		/// 進捗ダイアログ付きでExcelファイルを開く
		/// </summary>
		private bool ExcelOpenProcessWithProgBar()
		{
			using (CSAnimationProgressDialog __ProgressDialog = new CSAnimationProgressDialog())
			{
				__ProgressDialog.AnimationType = AnimationType.FindData;
				__ProgressDialog.TitleText = Resources.OpenExcelFile_Title;
				__ProgressDialog.LabelText = Resources.OpenExcelFile_Msg;
				// The open runs from the Load event on a worker thread; the callback closes the
				// dialog so ShowDialog returns only when the work is done.
				__ProgressDialog.Load += new EventHandler(OnLoad);
				// The main frame is the owner, so the dialog blocks the main window while the
				// worker runs.
				__ProgressDialog.ShowDialog(m_uiState.MainFrame);
			}

			if (null != m_exception)
			{
				// The worker stores its error instead of throwing, so it is rethrown here on the
				// UI thread.
				throw new UIException(m_exception.Message, m_exception);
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
				EventHandler __Method = new EventHandler(ExcelOpenProcess);
				__Dialog.Tag = __Method;
				// The delegate is kept in Tag so the callback can reach it to call EndInvoke.
				__Method.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), __Dialog);
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
			}
		}

		/// <summary>
		/// Runs on the worker thread once ExcelOpenProcess returns. Close sits in finally so the
		/// dialog still closes, and ShowDialog still returns, if EndInvoke throws.
		/// </summary>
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
		/// Excel起動処理
		/// </summary>
		private void ExcelOpenProcess(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatEnter);
			Excel.Application __Excel = null;
			bool __Shown = false;
			try
			{
				//ファイルパスの作成
				string __AbsolutePath = Path.GetFullPath(m_exportedFilePath);
				// From here on __Excel is non-null, so the outer finally is responsible for
				// quitting or releasing this instance.
				__Excel = new Excel.ApplicationClass();
				Excel.Workbooks __Workbooks = __Excel.Workbooks;
				try
				{
					// Passing true as the tenth argument adds the opened file to the recent-file
					// list.
					Excel._Workbook __Workbook =
						__Workbooks.Open(__AbsolutePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
						 Missing.Value, Missing.Value, Missing.Value, Missing.Value, true, Missing.Value, Missing.Value,
						 Missing.Value, Missing.Value, Missing.Value);
					try
					{
                        //アクティブシートの使用範囲を処理する
                        Excel.Worksheet __Sheet = __Excel.ActiveSheet as Excel.Worksheet;
                        // If the active sheet is not a worksheet, the cast yields null. The cell
                        // rewrite is then skipped, but the workbook is still saved and shown.
                        if (null != __Sheet)
                        {
                            try
                            {
                                Excel.Range __UsedRange = __Sheet.UsedRange;//使用されている範囲
                                try
                                { 
                                    //セル数分Value2に代入する
                                    foreach(Excel.Range range in __UsedRange.Cells)
                                    {
                                        // Writing each cell's value back to itself makes the
                                        // program store it again as plain data; a large range
                                        // means one COM call per cell.
                                        range.Value2 = range.Value2;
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
                                if (null != __Sheet)
                                {
                                    Marshal.ReleaseComObject(__Sheet);
                                }
                            }
                        }

						//ファイル保存
						__Workbook.Save();

						//シートの表示
						__Excel.Visible = true;
						// Once this is set, the outer finally keeps Excel running for the user
						// instead of quitting it.
						__Shown = true;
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
				// A TargetInvocationException is replaced by the busy-program message.
				// ExcelOpenProcessWithProgBar then wraps this UIException once more.
				m_exception = new UIException(Resources.Prompt_ExcelProcessing, ex);
			}
			catch (Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				// Every other failure is stored unchanged, for example a bad path from GetFullPath
				// or a failed Save.
				m_exception = ex;
			}
			finally
			{
				if (null != __Excel)
				{
					// Any failure before the workbook was shown quits Excel, so no hidden instance
					// is left running.
					if (!__Shown)
					{
						UiFileUtilities.QuitExcel(__Excel, CatError);
					}
					// The reference held by this side is released in both cases; a shown instance
					// stays open under the user's control.
					Marshal.ReleaseComObject(__Excel);
					__Excel = null;
				}
				Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatFinish);
			}
		}
	}
}
