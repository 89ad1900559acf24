/*
 * Exports the spectrum shown in the spectrum pane to a CSV or TSV file through the
 * CmdTabulateSpectrum command, then opens the resulting files in a visible Excel window. The
 * public static Do checks for Excel and builds a short-lived helper. At construction the helper
 * captures the options, the output path and the first subtracted data file. The instance Do
 * rejects an empty output path, then runs StartProcess and LateBindProcess, which drive Excel by
 * late-bound reflection calls. Failures inside LateBindProcess are stored in m_exception and
 * rethrown by Do as a UIException, except Excel invocation failures, which only show a warning.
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
    /// Tabulate spectrum tool supporter.
    /// </summary>
    public sealed class TabulateSpectrumToolHelper : IDisposable
    {
        #region Constants
        private const string CatBase = "TabulateSpectrumToolHelper";
        private const string CatError = "[ERROR] TabulateSpectrumToolHelper";
        private const string CatEnter = "[ENTER] TabulateSpectrumToolHelper";
        private const string CatFinish = "[FINISH] TabulateSpectrumToolHelper";
        #endregion

        private IUiState m_uiState;
        private bool m_isMass;
        private bool m_isAvg;
        private bool m_isCsv;
        private string m_outputPath;
        /// <summary>
        /// Set by LateBindProcess when the export or Excel step fails with anything other than a
        /// TargetInvocationException; Do rethrows it after LateBindProcess returns.
        /// </summary>
        private Exception m_exception;
        /// <summary>
        /// First entry of the spectrum pane's subtracted data files, or empty when there are none;
        /// passed as the last argument of CmdTabulateSpectrum in both call forms.
        /// </summary>
        private string m_subtratedDataFile;
        /// <summary>
        /// When true, the spectrum retention time is also passed to the command.
        /// </summary>
        private bool m_extracted;

        /// <summary>
        /// Do tabulate spectrum.
        /// </summary>
        /// <param name="uiState">uiState</param>
        /// <param name="isAvg">true: average (only useful when exporting Cps), false: sum (only useful when exporting Cps)</param>
        /// <param name="isMass">true: mass, false: error</param>
        /// <param name="isCsv">true: CSV, false: TSV</param>
        /// <returns>
        /// true: have done, false: have cancelled.</returns>
        public static bool Do(IUiState uiState, bool isMass, bool isAvg, bool isCsv, bool extracted)
        {
            try
            {
                // Any failure of the Excel check, whatever its type, is traced by message and
                // turned into an ApplicationCommandException with the Excel-not-found text, so no
                // helper is created.
                ExcelExistChecker.Do();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                throw new ApplicationCommandException(Properties.Resources.Msg_ExcelNotFound);
            }
            using (TabulateSpectrumToolHelper helper = new TabulateSpectrumToolHelper(uiState, isMass, isAvg, isCsv, extracted))
            {
                return helper.Do();
            }
        }

        private TabulateSpectrumToolHelper(IUiState uiState, bool isMass, bool isAvg, bool isCsv, bool extracted)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
            m_isMass = isMass;
            m_isAvg = isAvg;
            m_isCsv = isCsv;
            m_extracted = extracted;
            // Both properties read values set above, so m_isCsv must be assigned before this line;
            // the data path and the pane's subtracted files are sampled once here, not at export
            // time.
            m_outputPath = DefaultOutputPath;
            m_subtratedDataFile = SubtractredDataFile;
        }

        /// <summary>
        /// Builds a file path inside the current data folder, named after that folder without its
        /// extension plus the CSV or TSV extension constant; for example folder C:\Data\Run1.d with
        /// CSV gives C:\Data\Run1.d\Run1 followed by FieldSeparatorExt.CSV. Returns empty when the
        /// data path is unset or no directory exists there.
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

        private string SubtractredDataFile
        {
            get
            {
                // A null array and an empty array both give an empty string; otherwise only the
                // first file is used and any others are ignored.
                string[] dataFiles = m_uiState.ChromSpecPane.SubtractedDataFiles;
                if (dataFiles == null || dataFiles.Length == 0)
                {
                    return string.Empty;
                }
                return dataFiles[0];
            }
        }

        ~TabulateSpectrumToolHelper()
        {
            ObjectTrack.Finalized(this);
        }

        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns false only for a missing output path; once the export has run it returns true,
        /// including after an Excel failure that was reported by a warning.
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
            // LateBindProcess catches its own exceptions, so a failure reaches the caller only
            // through this stored exception, wrapped with the caught one as inner exception.
            if (m_exception != null)
            {
                throw new UIException(m_exception.Message, m_exception);
            }

            return true;
        }

        /// <summary>
        /// Has an event handler signature but is called directly with a null sender; it only traces
        /// entry and delegates.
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
                object[] arg;
                object objRet;
                double retentionTime = m_uiState.ChromSpecPane.SpectrumRetentionTime;
                // With m_extracted the retention time is passed twice between the output path and
                // the subtracted data file; without it the subtracted data file follows the output
                // path directly, so the command's argument positions differ between the two forms.
                if (m_extracted)
                {
                    objRet = m_uiState.ExecuteCommand(typeof(CmdTabulateSpectrum),
                    m_uiState.CurrentDataPath, //0
                    m_isMass, //1
                    m_isAvg, //2
                    m_isCsv, //3
                    m_outputPath,//4
                    retentionTime,
                    retentionTime,
                    m_subtratedDataFile);
                }
                else
                {
                    objRet = m_uiState.ExecuteCommand(typeof(CmdTabulateSpectrum),
                    m_uiState.CurrentDataPath, //0
                    m_isMass, //1
                    m_isAvg, //2
                    m_isCsv, //3
                    m_outputPath,//4
                    m_subtratedDataFile);
                }
                // The command result is read as a semicolon-separated list of file paths; a null
                // result means nothing is opened in Excel.
                if (null != objRet)
                {
                    // Split returns at least one element, so this holds for any non-null result
                    // and Excel is started even when no listed file exists.
                    if ((objRet.ToString()).Split(';').Length > 0)
                    {
                        //'Start Excel
                        Type objClassType;
                        // Excel is created by ProgID and driven through InvokeMember, so no Excel
                        // interop types are bound here except the two enum values passed to
                        // OpenText.
                        objClassType = Type.GetTypeFromProgID("Excel.Application");
                        xlApp = Activator.CreateInstance(objClassType);
                        arg = new object[] { true };

                        // Only the Visible call is made between MessageFilter.Register and Revoke;
                        // the Workbooks and OpenText calls run outside it.
                        MessageFilter.Register();
                        xlApp.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, xlApp, arg);
                        MessageFilter.Revoke();

                        //'Work with Excel
                        object xlBooks = xlApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, xlApp, null);
                        try
                        {
                            // Each path is opened as its own workbook; empty entries and paths
                            // with no file on disk are skipped without notice.
                            foreach (string pathList in objRet.ToString().Split(';'))
                            {
                                if (File.Exists(pathList))
                                {
                                    // OpenText arguments are positional: delimited parsing, single
                                    // quote as text qualifier, and tab or comma as the only
                                    // delimiter according to m_isCsv; Missing.Value leaves the
                                    // other positions at Excel's defaults.
                                    arg = new object[] {
                                    pathList,//1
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
                            // Only the managed references are released here and below; Quit is
                            // never called, so the Excel window stays open with the opened
                            // workbooks.
                            if (xlBooks != null) Marshal.ReleaseComObject(xlBooks);
                        }
                    }
                }
            }
            catch (TargetInvocationException ite)
            {
                // InvokeMember wraps errors raised inside Excel in a TargetInvocationException;
                // these are traced and shown as a warning only, so Do still returns true.
                Trace.WriteLineIf(ts.TraceError, ite, CatError);
                m_uiState.ShowMessage(Properties.Resources.Prompt_ExcelProcessing, null,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Any other failure, including one from CmdTabulateSpectrum itself, is kept for Do
                // to rethrow.
                m_exception = ex;
            }
            finally
            {
                // Runs whether or not the export succeeded, releasing the Excel reference even if
                // Workbooks or OpenText failed.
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
