/*
 * Lets the user open a report template in a visible Excel instance for editing. The public entry
 * first checks that Excel is present. A short-lived instance then asks whether to start from the
 * blank report file or to pick an existing template with an open dialog, and Cancel at either step
 * ends with false. StartProcess opens the chosen workbook, reloads the add-in whose full name
 * matches UiFileUtilities.MHExcelAddinFullName, and leaves Excel running for the user. Errors from
 * Excel are recorded in m_exception and rethrown as a UIException only after StartProcess returns.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// GUIオブジェクト操作支援クラス
	/// </summary>
	public sealed class EditReportTemplateHelper : IDisposable
	{
		/// <summary>
		/// デバック用カテゴリ：ベース
		/// </summary>
		private const string CatBase = "EditReportTemplateHelper";

		/// <summary>
		/// デバック用カテゴリ名：操作メソッド　エラー
		/// </summary>
		private const string CatError = "[ERROR] " + CatBase;

		/// <summary>
		/// デバック用カテゴリ名：操作メソッド　開始
		/// </summary>
		private const string CatEnter = "[ENTER] " + CatBase;

		/// <summary>
		/// デバック用カテゴリ名：操作メソッド　解放
		/// </summary>
		private const string CatFinish = "[FINISH] " + CatBase;

		/// <summary>
		/// Supplies the message boxes and the main window that owns the open dialog.
		/// </summary>
		private IUiState m_uiState = null;

		/// <summary>
		/// Set by StartProcess on failure; Do rethrows it wrapped in a UIException.
		/// </summary>
		private Exception m_exception = null;

		private bool m_askUserToCreate = false;

		/// <summary>
		/// When m_askUserToCreate is set, Do replaces this with the user's Yes/No answer, so the
		/// value given at construction only counts when no question is asked.
		/// </summary>
		private bool m_createTemplate = false;

		/// <summary>
		/// Filled either from the open dialog or with the blank report path; StartProcess opens
		/// this file.
		/// </summary>
		private string m_templatePath = string.Empty;

		/// <summary>
		///　テンプレート可否問い合わせ
		/// </summary>
		public static bool AskCreate(IUiState uiState)
		{
			// Asks first, so the false passed for creation is overwritten by the user's answer.
			return Do(uiState, true, false);
		}

		private static bool Do(IUiState uiState, bool askUserToCreate, bool crateTemplate)
		{
			try
			{
				// Any failure of the presence check is replaced by one command exception with the
				// not-found message, before any dialog appears.
				ExcelExistChecker.Do();
			}
			catch
			{
				throw new ApplicationCommandException(Resources.Msg_ExcelNotFound);
			}

			using (EditReportTemplateHelper __Helper =
				new EditReportTemplateHelper(uiState, askUserToCreate, crateTemplate))
			{
				return __Helper.Do();
			}
		}

		private EditReportTemplateHelper(IUiState uiState, bool askUserToCreate, bool createTemplate)
		{
			ObjectTrack.Created(this);
			m_uiState = uiState;
			m_askUserToCreate = askUserToCreate;
			m_createTemplate = createTemplate;
		}

		~EditReportTemplateHelper()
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
		/// Returns false when the user cancels the question or the file dialog, or when the blank
		/// report file is missing; returns true once StartProcess has run without storing an
		/// exception, which includes the warning case for a TargetInvocationException.
		/// </summary>
		private bool Do()
		{
			if (m_askUserToCreate)
			{
				DialogResult createResult =
					m_uiState.ShowMessage(Resources.CreateTemplate_Prompt, null,
									MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (DialogResult.Cancel == createResult)
				{
					return false;
				}
				m_createTemplate = (DialogResult.Yes == createResult);
			}

			if (false == m_createTemplate)
			{
				if (!ShowOpenDialog())
				{
					return false;
				}
			}
			else
			{
				m_templatePath = CommonUtilities.IcpReportBlankFilePath;
				if (!File.Exists(m_templatePath))
				{
					StringBuilder __Message = new StringBuilder(Resources.NotFoundBlankReport_Prompt);
					__Message.AppendFormat("\n" + m_templatePath);
					m_uiState.ShowMessage(__Message.ToString(), null,
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			// Called directly on this thread; the sender and event arguments are unused.
			StartProcess(null, EventArgs.Empty);

			if (null != m_exception)
			{
				throw new UIException(m_exception.Message, m_exception);
			}

			return true;
		}

		private bool ShowOpenDialog()
		{
			// Win32APIを使用するには、アンマネージドコードのアクセス権限が必要
			SecurityPermission __UnmanagedCodePermission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			__UnmanagedCodePermission.Demand();

			string __InitialDirectory = CommonUtilities.ReportTemplateFolderPath;

			using (OpenFileDialog __ReportTemplateDialog = new OpenFileDialog())
			{
				using (new ControlHelpMap(__ReportTemplateDialog, HelpIds.HIDD_COMMON_FILE_SELECT))
				{
					// A missing template folder leaves the initial directory unset instead of
					// failing.
					__ReportTemplateDialog.InitialDirectory = Directory.Exists(__InitialDirectory)
						? __InitialDirectory : null;
					__ReportTemplateDialog.Filter = UiFileUtilities.ReportTemplateFileFilter;
					__ReportTemplateDialog.ShowHelp = true;

					if (__ReportTemplateDialog.ShowDialog(m_uiState.MainFrame) != DialogResult.OK)
					{
						return false;
					}

					m_templatePath = __ReportTemplateDialog.FileName;
				}
			}

			return true;
		}

		/// <summary>
		///テンプレート編集プロセスの開始
		/// </summary>
		private void StartProcess(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatEnter);
			Excel.Application __Excel = null;
			bool __Shown = false;
			try
			{
				__Excel = new Excel.ApplicationClass();
				Excel.Workbooks __Workbooks = __Excel.Workbooks;
				try
				{
					// The tenth argument is Editable; true opens a template file itself for
					// editing rather than a new workbook based on it.
					Excel._Workbook __Workbook =
						__Workbooks.Open(Path.GetFullPath(m_templatePath), Missing.Value, Missing.Value,
										 Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
										 Missing.Value, true, Missing.Value, Missing.Value, Missing.Value,
										 Missing.Value, Missing.Value);
					try
					{
						Excel.AddIn __MHAddIn = null;
						try
						{
							// Matches add-ins by full name ignoring letter case; if none matches,
							// the ApplicationCommandException thrown below is stored in
							// m_exception by the general catch.
							foreach (Excel.AddIn __AddIn in __Excel.AddIns)
							{
								if (__AddIn.FullName.ToUpper() == UiFileUtilities.MHExcelAddinFullName.ToUpper())
								{
									__MHAddIn = __AddIn;
									break;
								}
							}

							if (null == __MHAddIn)
							{
								throw new ApplicationCommandException(Resources.ErrMsg_AddIn);
							}

							// Switching Installed off and then on reloads the add-in in this new
							// Excel instance.
							__MHAddIn.Installed = false;
							__MHAddIn.Installed = true;
							__Excel.Visible = true;
							// Once shown, the outer finally only releases the COM reference and
							// leaves Excel open; before this point a failure makes it quit Excel.
							__Shown = true;
						}
						finally
						{
							if (null != __MHAddIn)
							{
								// Every COM object taken from Excel is released in its own
								// finally, innermost first.
								Marshal.ReleaseComObject(__MHAddIn);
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
				// Reported to the user as a warning and not stored, so Do still returns true.
				Trace.WriteLineIf(ts.TraceError, ex, CatError);
				m_uiState.ShowMessage(Resources.Prompt_ExcelProcessing, null, MessageBoxButtons.OK,
										MessageBoxIcon.Warning);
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
					if (!__Shown)
					{
						UiFileUtilities.QuitExcel(__Excel, CatError);
					}
					Marshal.ReleaseComObject(__Excel);
					__Excel = null;
				}
				Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatFinish);
			}
		}
	}
}
