/*
 * Exports TRA data of the current data path to a CSV or TSV file through the CmdTabulateTRA
 * command, then opens the resulting files in a visible Excel window. The static Do checks for
 * Excel and builds a short-lived helper. The helper holds the count or cps, separator and header
 * options and an output path computed at construction. The instance Do rejects an empty output
 * path and runs StartProcess and LateBindProcess, which call the command and drive Excel by
 * late-bound reflection. Excel invocation failures become a warning, while any other failure is
 * stored in m_exception and rethrown by Do as a UIException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Microsoft.Office.Interop.Excel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Tabulate TRA tool supporter.
    /// </summary>
    public sealed class TabulateTRAToolHelper : IDisposable
    {
        #region Constants
        private const string CatBase = "TabulateTRAToolHelper";
        private const string CatError = "[ERROR] TabulateTRAToolHelper";
        private const string CatEnter = "[ENTER] TabulateTRAToolHelper";
        private const string CatFinish = "[FINISH] TabulateTRAToolHelper";
        #endregion

        private IUiState m_uiState;
        private bool m_isCount;
        private bool m_isCsv;
        /// <summary>
        /// Passed to CmdTabulateTRA as its fourth argument, ahead of the output path.
        /// </summary>
        private bool m_isHeader;
        private string m_outputPath;
        /// <summary>
        /// Holds a failure caught in LateBindProcess so Do can rethrow it after the Excel
        /// references are released.
        /// </summary>
        private Exception m_exception;

        /// <summary>
        /// Do tabulate TRA.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <param name="isCount">true: count, false: cps</param>
        /// <param name="isCsv">true: CSV, false: TSV</param>
        /// <param name="isHeader">true: including the Event #, Mass, Name headers</param>
        /// <returns>
        /// true: have done, false: have cancelled.</returns>
        public static bool Do(IUiState uiState, bool isCount, bool isCsv, bool isHeader)
        {
            try
            {
                ExcelExistChecker.Do();
            }
            catch
            {
                // The caught exception is discarded without tracing; every failure of the check
                // becomes an ApplicationCommandException with the Excel-not-found text.
                throw new ApplicationCommandException(Properties.Resources.Msg_ExcelNotFound);
            }
            using (TabulateTRAToolHelper helper = new TabulateTRAToolHelper(uiState, isCount, isCsv, isHeader))
            {
                return helper.Do();
            }
        }

        private TabulateTRAToolHelper(IUiState uiState, bool isCount, bool isCsv, bool isHeader)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
            m_isCount = isCount;
            m_isCsv = isCsv;
            m_isHeader = isHeader;
            // Must follow the m_isCsv assignment, since DefaultOutputPath reads it to pick the
            // extension.
            m_outputPath = DefaultOutputPath;
        }

        /// <summary>
        /// The data folder must exist; for example C:\Data\Run1.d with TSV gives
        /// C:\Data\Run1.d\Run1 followed by FieldSeparatorExt.TSV. Otherwise the path is empty,
        /// which makes Do warn and return false.
        /// </summary>
        private string DefaultOutputPath
        {
            get
            {
                string dataPath = m_uiState.CurrentDataPath;
                if (string.IsNullOrEmpty(dataPath) || !Directory.Exists(dataPath))
                {
                    return string.Empty;
                }
                string f = Path.GetFileNameWithoutExtension(dataPath);
                if (m_isCsv) f = string.Format(f + FieldSeparatorExt.CSV);
                else f = string.Format(f + FieldSeparatorExt.TSV);
                return Path.Combine(dataPath, f);
            }
        }

        ~TabulateTRAToolHelper()
        {
            ObjectTrack.Finalized(this);
        }

        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns false only when no output path could be built; after the export has run it
        /// returns true, even if an Excel failure was only shown as a warning.
        /// </summary>
        private bool Do()
        {
            if (string.IsNullOrEmpty(m_outputPath))
            {
                m_uiState.ShowMessage(Properties.Resources.Msg_TabulatePathInvalid, null,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // do tabulate
            StartProcess(null, EventArgs.Empty);
            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        /// <summary>
        /// Called directly with a null sender despite the handler signature; it traces entry and
        /// delegates.
        /// </summary>
        private void StartProcess(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatEnter);

            LateBindProcess();
        }

        private void LateBindProcess()
        {
            object xlApp = null;
            try
            {
                // Arguments are positional as marked; the command result is read as a
                // semicolon-separated list of files to open.
                object objRet = m_uiState.ExecuteCommand(typeof(CmdTabulateTRA),
                  m_uiState.CurrentDataPath, //0
                  m_isCount, //1
                  m_isCsv, //2
                  m_isHeader, //3
                  m_outputPath);//4
                if (null != objRet)
                {
                    // Split returns at least one element, so Excel starts for any non-null result,
                    // even if none of the listed files exists.
                    if ((objRet.ToString()).Split(';').Length > 0)
                    {
                        //'Start Excel
                        Type objClassType;
                        objClassType = Type.GetTypeFromProgID("Excel.Application");
                        xlApp = Activator.CreateInstance(objClassType);
                        object[] arg = new object[] { true };

                        // Only the Visible call is wrapped between Register and Revoke; the
                        // Workbooks and OpenText calls run outside it.
                        MessageFilter.Register();
                        xlApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, xlApp, arg);
                        MessageFilter.Revoke();

                        //'Work with Excel
                        object xlBooks = xlApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, xlApp, null);
                        try
                        {
                            foreach (string tmpPath in objRet.ToString().Split(';'))
                            {
                                // Missing files and empty entries are skipped silently; each
                                // existing file opens as its own workbook.
                                if (File.Exists(tmpPath))
                                {
                                    // Tab or comma is the only delimiter according to m_isCsv,
                                    // with single quote as text qualifier; Missing.Value keeps
                                    // Excel defaults for the other positions.
                                    arg = new object[] {
                                    tmpPath,//1
                                    Missing.Value,//ORIGIN
                                    Missing.Value,//STARTROW
                                    XlTextParsingType.xlDelimited,//DATATYPE
                                    XlTextQualifier.xlTextQualifierSingleQuote,//TEXTQUALIFIER
                                    Missing.Value,//CONSECUTIVEDELIMITER,
                                    !m_isCsv, //TAB
                                    false, //SEMICOLON
                                    m_isCsv, //COMMA
                                    false, //SPACE
                                    false, //OTHER
                                    Missing.Value,//OTHERCHAR
                                    Missing.Value,//FIELDINFO
                                    Missing.Value,//TEXTVISUALLAYOUT
                                    Missing.Value,//DECIMALSEPARATOR
                                    Missing.Value,//THOUSANDSSEPARATOR
                                    Missing.Value,//TRAILINGMINUSNUMBERS
                                    Missing.Value //USEDEFAULTVALIUE
                                        };
                                    xlBooks.GetType().InvokeMember("OpenText", BindingFlags.InvokeMethod, null, xlBooks, arg);
                                }
                            }

                        }
                        finally
                        {
                            // Only the references are released; Quit is never called, so Excel
                            // stays open and visible with the workbooks.
                            if (xlBooks != null) Marshal.ReleaseComObject(xlBooks);
                        }
                    }
                }
            }
            catch (TargetInvocationException ite)
            {
                // Errors thrown inside Excel reach here wrapped by InvokeMember; they are traced
                // and shown as a warning, not rethrown.
                Trace.WriteLineIf(ts.TraceError, ite, CatError);
                m_uiState.ShowMessage(Properties.Resources.Prompt_ExcelProcessing, null,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Any other failure, including one from CmdTabulateTRA, is stored for Do to
                // rethrow.
                m_exception = ex;
            }
            finally
            {
                // Releases Excel on every path out of the method, whether or not a workbook was
                // opened.
                if (xlApp != null)
                {
                    Marshal.ReleaseComObject(xlApp);
                    xlApp = null;
                }
                Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatFinish);
            }
        }
    }
}
