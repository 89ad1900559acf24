/*
 * Runs a queued report job in four steps: it writes an Options.xml command file next to the
 * destination report, starts a spreadsheet process with configured arguments, waits for that
 * process to exit, and reads the ReportStatus.xml file the process leaves in the same folder.
 * Process hands this work to _Process on a delegate thread and blocks until either that work
 * finishes or a named cancel event is set. _Process records any failure in m_exception, and
 * Process then rethrows it wrapped. After a successful check, _Process removes the status file
 * and, depending on flags, the options file, the result folder and the batch report files. The
 * public read/write properties are saved and restored as XML attributes by reflection, so together
 * they form the persisted job state.
 */
using System;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Xml.XPath;
using System.Reflection;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ReportTasks.Options;
using Microsoft.Win32;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Job settings reach the spreadsheet process only through the Options.xml file that
    /// WriteOptionFile builds from these fields, and through the argument placeholders that
    /// StartExcel replaces.
    /// </summary>
    [Serializable()]
    public class ExcelReportTask : IIcpExcelReportTask, IQueuedTask, IXmlSerializable, IDisposable
    {
        #region LoggingInfo
        /// <summary>
        /// Category labels passed as the second argument of the trace calls below, so each trace
        /// line is tagged with its level and this class.
        /// </summary>
        private const String CatBase = "ExcelReportTask";
        private const String CatError = "[ERROR] ExcelReportTask";
        private const String CatInfo = "[INFO] ExcelReportTask";
        private const String CatEnter = "[ENTER] ExcelReportTask";
        private const String CatFinish = "[FINISH] ExcelReportTask";
        private const String CatVerbose = "[VERBOSE] ExcelReportTask";
        #endregion

        #region fields
        /// <summary>
        /// Written to Options.xml as ResultsFullName. When m_deleteTempFiles is set, the whole
        /// parent folder of this path is deleted recursively after a successful run.
        /// </summary>
        private String m_resultFilePath;
        private String m_templateFilePath;
        /// <summary>
        /// Its folder holds Options.xml and ReportStatus.xml and replaces $(ReportPath) in the
        /// arguments. Its name without extension names the kept status file, e.g. C:\R\Batch1.xlsx
        /// gives C:\R\Batch1.ReportStatus.xml.
        /// </summary>
        private String m_destinationFilePath;
        /// <summary>
        /// Written to Options.xml as GraphicsPathName and passed as the first format argument of
        /// TaskDescription.
        /// </summary>
        private String m_reportDestination;
        /// <summary>
        /// A non-empty value also makes WriteOptionFile set ReportPrinterDestination to "Printer".
        /// </summary>
        private String m_printerName;
        private String m_userName;

        /// <summary>
        /// Name of an already existing named wait handle. Null or empty means the run cannot be
        /// cancelled, and a name with no matching event makes OpenExisting throw before any work
        /// starts.
        /// </summary>
        private String m_cancelEventName;

        /// <summary>
        /// Used only when m_IsInSequence is true: after success,
        /// BatchFolder\QuantResults\BatchFileName is deleted together with its .qc.xml sibling.
        /// </summary>
        private String m_batchFolder;
        private String m_BatchFileName;

        private bool m_deleteTempFiles;
        private bool m_deleteOptionXml;

        private bool m_IsInSequence;
        #endregion

        #region (Private) Finalizer

        /// <summary>
        /// This destructor will run only if the Dispose method 
        /// does not get called.
        /// It gives your base class the opportunity to finalize.
        /// Do not provide destructors in types derived from this class.
        /// </summary>
        ~ExcelReportTask() { }

        #region Dispose
        /// <summary>
        /// ExcelReportTask Dispose;
        /// implements IDisposable.Dispose.
        /// </summary>
        /// <remarks>
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </remarks>
        public void Dispose()
        {
            // Use SupressFinalize in case a subclass
            // of this type implements a finalizer.
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion

        #region Fields
        
        /// <summary>
        /// Set by _Process on the delegate's thread and read by Process after the wait handle
        /// signals, which is how a failure in the background work reaches the caller.
        /// </summary>
        Exception m_exception;

        /// <summary>
        /// Low is the default, which SetProcessPriority maps to BelowNormal for the started
        /// process.
        /// </summary>
        TaskPriority m_priority = TaskPriority.Low;

        #endregion

        #region Public Properties
        public TaskPriority ProcessingPriority
        {
            get { return m_priority; }
            set { m_priority = value; }
        }

        public String ResultFilePath
        {
            get { return m_resultFilePath; }
            set { m_resultFilePath = value; }
        }

        public String TemplateFilePath
        {
            get { return m_templateFilePath; }
            set { m_templateFilePath = value; }
        }

        public String DestinationFilePath
        {
            get { return m_destinationFilePath; }
            set { m_destinationFilePath = value; }
        }

        public String ReportDestination
        {
            get { return m_reportDestination; }
            set { m_reportDestination = value; }
        }

        public String PrinterName
        {
            get { return m_printerName; }
            set { m_printerName = value; }
        }

        public string UserName
        {
            get
            {
                return m_userName;
            }
            set
            {
                m_userName = value;
            }
        }        
        public String TaskName
        {
            get { return "ICPMS Excel Report"; }
        }
        /// <summary>
        /// A fixed string, so every instance of this task reports the same lock name.
        /// </summary>
        public String TaskLockName
        {
            get { return "__ICPMSReport"; }
        }
        /// <summary>
        /// Passes the report destination, template path and destination path, in that order, as the
        /// format arguments of the resource string.
        /// </summary>
        public String TaskDescription
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat(
                    Resources.DescFormat_ExcelReport,
                    m_reportDestination,
                    m_templateFilePath,
                    m_destinationFilePath);
                return builder.ToString();
            }
        }

        /// <summary>
        /// Excluded from _ReadXml and _WriteXml, so the cancel event name is never persisted and
        /// must be set again on a restored task.
        /// </summary>
        [XmlIgnore]
        public String CancelEventName
        {
            get { return m_cancelEventName; }
            set { m_cancelEventName = value; }
        }

        public String BatchFolder
        {
            get { return m_batchFolder; }
            set { m_batchFolder = value; }
        }

        public String BatchFileName
        {
            get { return m_BatchFileName; }
            set { m_BatchFileName = value; }
        }

        public bool DeleteTempFiles
        {
            get { return m_deleteTempFiles; }
            set { m_deleteTempFiles = value; }
        }

        public bool IsInSequence
        {
            get { return m_IsInSequence; }
            set { m_IsInSequence = value; }
        }

        public bool DeleteOptionXml
        {
            get { return m_deleteOptionXml; }
            set { m_deleteOptionXml = value; }
        }
        #endregion

        #region Implements IQueuedTask
        #region IQueuedTask.Process
        /// <summary>
        /// Blocks the caller until the background work ends or the cancel event is set. It throws
        /// CancelSignalDetectedException on cancel, or a TargetInvocationException wrapping the
        /// failure that _Process recorded.
        /// </summary>
        public void Process()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "Enter - Process", CatEnter);
                Trace.WriteLineIf(ts.TraceInfo, "========================================================================");
                Trace.WriteLineIf(ts.TraceInfo, "Excel report processing started", CatInfo);
                Trace.WriteLineIf(ts.TraceInfo, "========================================================================");

                EventWaitHandle cancelEvent = null;
                if (!String.IsNullOrEmpty(m_cancelEventName))
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Opening cancel event: " + m_cancelEventName, CatVerbose);
                    cancelEvent = EventWaitHandle.OpenExisting(m_cancelEventName);
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Invoking excel process", CatVerbose);
                // BeginInvoke runs _Process on a thread-pool thread. The async result is never
                // ended here, so a failure reaches the caller only through m_exception.
                EventHandler StatusEventHandler = _Process;
                IAsyncResult excelResult = StatusEventHandler.BeginInvoke(this, EventArgs.Empty, null, null);

                Trace.WriteLineIf(ts.TraceVerbose, "Waiting for excel response or cancel signal", CatVerbose);
                // Starts at 1 so that the no-cancel path counts as completion. WaitAny returns the
                // index of the handle that fired: 0 means the cancel event, 1 means the work
                // finished.
                int signal = 1;
                if (cancelEvent != null)
                {
                    signal = WaitHandle.WaitAny(new WaitHandle[] { cancelEvent, excelResult.AsyncWaitHandle });

                }
                else
                {
                    excelResult.AsyncWaitHandle.WaitOne();
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Signal: " + signal, CatVerbose);


                // When cancel wins, _Process may still be running on its own thread; nothing here
                // stops it or the spreadsheet process.
                if (signal == 0)
                {
                    throw new CancelSignalDetectedException();
                }
                else if (m_exception != null)
                {
                    throw new TargetInvocationException(m_exception);
                }

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Process", CatFinish);
            }
        }

        #endregion

        #region _Process
        /// <summary>
        /// Does the actual report work. Between steps it polls the cancel event with a zero
        /// timeout, so a cancel takes effect only between steps, never inside one.
        /// </summary>
        private void _Process(Object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, "Enter - _Process", CatEnter);
                    EventWaitHandle cancelEvent = null;
                    if (!String.IsNullOrEmpty(m_cancelEventName))
                    {
                        cancelEvent = EventWaitHandle.OpenExisting(m_cancelEventName);
                    }

                    // WaitOne(0, false) returns at once, true only if the event is already set.
                    if (cancelEvent != null && cancelEvent.WaitOne(0, false)) { throw new CancelSignalDetectedException(); }

                    WriteOptionFile();

                    if (cancelEvent != null && cancelEvent.WaitOne(0, false)) { throw new CancelSignalDetectedException(); }


                    Process excelProc = StartExcel();

                    if (cancelEvent != null && cancelEvent.WaitOne(0, false)) { throw new CancelSignalDetectedException(); }

                    Trace.WriteLineIf(ts.TraceVerbose, "Waiting excel process...", CatVerbose);
                    // Waits with no timeout, so a spreadsheet process that never exits keeps this
                    // thread and Process blocked unless cancel is signalled.
                    excelProc.WaitForExit();                                      
                    Trace.WriteLineIf(ts.TraceVerbose, "Excel process done.", CatVerbose);

                    if (cancelEvent != null && cancelEvent.WaitOne(0, false)) { throw new CancelSignalDetectedException(); }

                    // CheckResponse throws unless the status file reports success, so none of the
                    // deletions below run after a failed report.
                    CheckResponse();
                    #region Delete Option file
                    string destinationFolder = Path.GetDirectoryName(m_destinationFilePath);
                    string configFile = Path.Combine(destinationFolder, "Options.xml");
                    string reportStatusXmlFile = Path.GetDirectoryName(m_destinationFilePath);
                    // The same path that CheckResponse has just moved ReportStatus.xml to, so the
                    // kept status file is removed here as well.
                    string resultStatusFile = Path.Combine(reportStatusXmlFile, Path.GetFileNameWithoutExtension(m_destinationFilePath) + ".ReportStatus.xml");

                    string resultFileFolder = Path.GetDirectoryName(m_resultFilePath);
                    File.Delete(resultStatusFile);
                    if (m_deleteOptionXml)
                    File.Delete(configFile);
                    if (m_deleteTempFiles)
                        Directory.Delete(resultFileFolder, true);


                    #region Delete REPORT and QC file if the report is generated in Project
                    if (m_IsInSequence)
                    {
                        string resultsFolder = Path.Combine(BatchFolder, "QuantResults");
                        string batchFilePath = Path.Combine(resultsFolder, BatchFileName);
                        File.Delete(batchFilePath);

                        string fileName = Path.GetFileName(batchFilePath);
                        string parentFolder = Path.GetDirectoryName(batchFilePath);
                        // Derives the QC file name from the report name, e.g. Run1.report.xml
                        // becomes Run1.qc.xml in the same QuantResults folder.
                        string qcPath = Path.Combine(parentFolder, fileName.Replace(".report.xml", ".qc.xml"));
                        File.Delete(qcPath);
                    }
                    #endregion
                    #endregion
                }
                catch (Exception ex)
                {
                    // Records the failure before rethrowing, because Process sees only the wait
                    // handle signal and has no other way to learn what went wrong.
                    m_exception = ex;
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - _Process", CatFinish);
            }

        }
        #endregion

        #region WriteOptionFile
        /// <summary>
        /// Serializes an ExcelReportControl command built from the fields into
        /// destinationFolder\Options.xml, which the spreadsheet process reads as its instructions.
        /// </summary>
        private void WriteOptionFile()
        {
            string destinationFolder = Path.GetDirectoryName(m_destinationFilePath);
            string configFile = Path.Combine(destinationFolder, "Options.xml");
            Trace.WriteLineIf(ts.TraceVerbose, "Option File: " + configFile, CatVerbose);

            ExcelReportControl command = new ExcelReportControl();
            command.Command = new ExcelReportControlCommand();
            command.Command.DestinationFullName = m_destinationFilePath;
            command.Command.ExcelTemplatePathName = m_templateFilePath;
            command.Command.GraphicsPathName = m_reportDestination;
            command.Command.PrinterName = m_printerName;
            // The file destination is always XLSX; a printer destination is added only when a
            // printer name is set.
            command.Command.ReportFileDestination = "XLSX";
            if (!String.IsNullOrEmpty(m_printerName))
            {
                command.Command.ReportPrinterDestination = "Printer";
            }
            command.Command.ResultsFullName = m_resultFilePath;
            command.Command.UserName = m_userName;

            XmlSerializer serializer = new XmlSerializer(command.GetType());
            // Writes UTF-16 text and replaces any Options.xml already in that folder.
            using (XmlTextWriter textWriter = new XmlTextWriter(configFile, Encoding.Unicode))
            {
                textWriter.Formatting = Formatting.Indented;
                serializer.Serialize(textWriter, command);
            }
        }
        #endregion

        #region GetExcelPath
        /// <summary>
        /// Resolves the executable in three steps: the configured ExcelCommand, then the local
        /// server registered for the Excel.Sheet class, then the bare name Excel.exe.
        /// </summary>
        private string GetExcelPath()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - GetExcelPath", CatEnter);

            String excelCommand = null;
            try
            {
                excelCommand = ReportTasksConfiguration.ExcelCommand;
                #region Gets Microsoft Excel path from Registry if not provided in the config file
                if (String.IsNullOrEmpty(excelCommand))
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Excel command is not specified in config. Checking registry", CatVerbose);
                    try
                    {
                        // Passing null as the value name reads the key's default value. GetValue
                        // returns null when the key is missing, which leads to the fallback below.
                        String excelClsid = Registry.GetValue(Registry.ClassesRoot.Name + @"\Excel.Sheet\CLSID", null, null) as String;
                        if (!String.IsNullOrEmpty(excelClsid))
                        {
                            excelCommand = Registry.GetValue(Registry.ClassesRoot.Name + @"\CLSID\" + excelClsid + @"\LocalServer32", null, null) as String;
                            if (!String.IsNullOrEmpty(excelCommand))
                            {
                                // The registry value may carry switches after the executable path.
                                int switchIndex = excelCommand.IndexOf(" /");
                                // Cuts any switches off the path, e.g. "C:\App\app.exe"
                                // /automation becomes "C:\App\app.exe", and the trims then strip
                                // spaces and quotes, giving C:\App\app.exe.
                                if (switchIndex > 0)
                                {
                                    excelCommand = excelCommand.Substring(0, switchIndex);
                                }
                                excelCommand = excelCommand.Trim().Trim('"');
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Registry failures are only traced, so resolution falls through to the
                        // bare executable name.
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        // do nothing
                    }

                    if (String.IsNullOrEmpty(excelCommand))
                    {
                        Trace.WriteLineIf(ts.TraceVerbose, "Can't excel path in config or registry... trying Exel.exe", CatVerbose);
                        excelCommand = @"Excel.exe";
                    }
                }
                #endregion
            }
            finally
            {

                // Runs even if reading the configuration throws, so the trace always shows how far
                // resolution got.
                Trace.WriteLineIf(ts.TraceInfo, "Finish - GetExcelPath: " + excelCommand, CatFinish);
            }
            return excelCommand;
        }
        #endregion

        #region Start Excel.exe

        #region StartExcelInstallAddin
        /// <summary>
        /// Starts the resolved executable on InstallQuantAddin.xls from this assembly's folder,
        /// passing the path in quotes. It throws FileNotFoundException before launching if that
        /// workbook is missing.
        /// </summary>
        private Process StartExcelInstallAddin()
        {
            String execPath = GetExcelPath();
            String reportTaskSetupPath = Path.GetDirectoryName(GetType().Assembly.Location);
            String installQuantAddinXlsPath = Path.Combine(reportTaskSetupPath, "InstallQuantAddin.xls");

            if (!File.Exists(installQuantAddinXlsPath))
            {
                throw new FileNotFoundException(String.Format(Properties.Resources.ErrMsg_FileNotFound, installQuantAddinXlsPath));
            }

            Process excelProc = new Process();
            ProcessStartInfo excelInfo = excelProc.StartInfo;
            excelInfo.FileName = execPath;
            excelInfo.Arguments = "\"" + installQuantAddinXlsPath + "\"";
            excelInfo.WindowStyle = ProcessWindowStyle.Minimized;
            Trace.WriteLineIf(ts.TraceVerbose, "Launching excel process for installing addin...", CatVerbose);
            excelProc.Start();

            return excelProc;
        }
        #endregion

        #region StartExcel
        /// <summary>
        /// Launches the resolved executable minimized, with arguments taken from configuration, and
        /// returns the started process without waiting for it.
        /// </summary>
        private Process StartExcel()
        {
            String execPath = GetExcelPath();

            Process excelProc = new Process();
            ProcessStartInfo excelInfo = excelProc.StartInfo;
            excelInfo.FileName = execPath;
            // StringBuilder.Replace substitutes every occurrence of each placeholder literally. No
            // quotes are added, so any quoting around paths must already be in the configured
            // argument string.
            StringBuilder excelArgument = new StringBuilder(ReportTasksConfiguration.ExcelArguments);
            excelArgument.Replace(@"$(ReportPath)", Path.GetDirectoryName(m_destinationFilePath));
            excelArgument.Replace(@"$(TemplatePath)", m_templateFilePath);
            Trace.WriteLineIf(ts.TraceVerbose, "Excel Command - " + excelInfo.FileName, CatVerbose);
            Trace.WriteLineIf(ts.TraceVerbose, "Excel Arguments - " + excelArgument.ToString());
            excelInfo.Arguments = excelArgument.ToString();
            excelInfo.WindowStyle = ProcessWindowStyle.Minimized;
            Trace.WriteLineIf(ts.TraceVerbose, "Launching excel process...", CatVerbose);
            excelProc.Start();

            // set priority
            SetProcessPriority(excelProc, this.ProcessingPriority);

            return excelProc;
        }
        #endregion

        #endregion

        #region Checking for the Excel Results
        /// <summary>
        /// Checks ReportStatus.xml, then always renames it to &lt;destination
        /// name&gt;.ReportStatus.xml so the next run starts without a stale generic status file.
        /// </summary>
        private void CheckResponse()
        {
            string destinationFolder = Path.GetDirectoryName(m_destinationFilePath);
            string reportStatusXmlFile = Path.Combine(destinationFolder, "ReportStatus.xml");
            string resultStatusFile = Path.Combine(destinationFolder, Path.GetFileNameWithoutExtension(m_destinationFilePath)+".ReportStatus.xml");
            try
            {
                _CheckResponse(reportStatusXmlFile);
            }
            finally
            {
                // The old renamed file is removed first because File.Move fails if the target
                // exists. Errors are swallowed so they never hide the exception from
                // _CheckResponse.
                if (File.Exists(resultStatusFile))
                {
                    try
                    {
                        File.Delete(resultStatusFile);
                    }
                    catch { }
                }
                if (File.Exists(reportStatusXmlFile))
                {
                    try
                    {
                        File.Move(reportStatusXmlFile, resultStatusFile);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Succeeds only if the first /ReportStatus/Status node equals "Success" exactly, which is
        /// a case-sensitive match. A missing file, a missing Status node or any other value throws
        /// ApplicationException.
        /// </summary>
        private void _CheckResponse(string resultFile)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Checking report result status - " + resultFile, CatVerbose);

            if (!File.Exists(resultFile))
            {
                throw new ApplicationException(Properties.Resources.ErrMsg_ExcelNotRespond);
            }
            XPathDocument resultDocument = new XPathDocument(resultFile);
            XPathNavigator resultNavigator = resultDocument.CreateNavigator();


            XPathNodeIterator statusNodeIt = resultNavigator.Select("/ReportStatus/Status");
            if (0 < statusNodeIt.Count)
            {
                // Only the first Status node is compared; a value such as "success" in lower case
                // counts as failure.
                if (statusNodeIt.MoveNext() && "Success" == statusNodeIt.Current.Value)
                {
                    Trace.WriteLineIf(ts.TraceInfo, "Excel report was successfully generated.", CatInfo);
                    return;
                }
                StringBuilder excelErrorMessage = new StringBuilder(Properties.Resources.ErrMsg_ExcelError);
                // Appends every ErrorMessage node, each on its own line, after the resource error
                // text.
                statusNodeIt = resultNavigator.Select("/ReportStatus/ErrorMessage");
                if (0 < statusNodeIt.Count)
                {
                    foreach (XPathNavigator node in statusNodeIt)
                    {
                        excelErrorMessage.AppendLine();
                        excelErrorMessage.Append(node.Value);
                    }
                }
                Trace.WriteLineIf(ts.TraceError, excelErrorMessage.ToString(), CatError);
                throw new ApplicationException(excelErrorMessage.ToString());
            }
            // Reached when the file parses but has no Status node under ReportStatus.
            Trace.WriteLineIf(ts.TraceError, "Report Status schema error....", CatError);
            throw new ApplicationException(Properties.Resources.ErrMsg_ExcelError);

        }
        #endregion        

        #region IXmlSerialiazable

        /// <summary>
        /// Returning null is what IXmlSerializable expects when no schema is provided.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema() { return null; }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            _ReadXml(this, reader);
        }
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            _WriteXml(this, writer);
        }
        /// <summary>
        /// For each public instance property that can be read and written and is not marked
        /// XmlIgnore, reads the attribute of the same name and converts it with the property type's
        /// TypeConverter, e.g. "True" becomes a bool and "High" a TaskPriority. A property whose
        /// attribute is missing keeps its current value.
        /// </summary>
        internal static void _ReadXml(object obj, XmlReader reader)
        {
            PropertyInfo[] properties = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in properties)
            {
                if (prop.CanRead && prop.CanWrite && !prop.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    if (!reader.MoveToAttribute(prop.Name)) continue;
                    TypeConverter typeConverter = TypeDescriptor.GetConverter(prop.PropertyType);
                    prop.SetValue(obj, typeConverter.ConvertFrom(reader.Value), null);
                }
            }
        }
        /// <summary>
        /// Writes one attribute per readable, writable, non-ignored public property, using the
        /// property name as the attribute name. A null value is written as an empty string.
        /// Read-only members such as TaskName and TaskDescription are skipped.
        /// </summary>
        internal static void _WriteXml(object obj, XmlWriter writer)
        {
            PropertyInfo[] properties = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo prop in properties)
            {
                if (prop.IsDefined(typeof(XmlIgnoreAttribute), true)) continue;
                if (!prop.CanRead || !prop.CanWrite) continue;
                object val = prop.GetValue(obj, null);
                writer.WriteAttributeString(prop.Name,
                   val != null ? val.ToString() : String.Empty);
            }
        }
        #endregion

        #region SetProcessPriority
        /// <summary>
        /// Maps High to AboveNormal and Low to BelowNormal, and leaves any other priority
        /// unchanged. Any failure, such as the process having already exited, is only traced, so
        /// the report still runs at its default priority.
        /// </summary>
        internal static void SetProcessPriority(Process process, TaskPriority priority)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "SetProcessPriority", CatEnter);

                switch (priority)
                {
                    case TaskPriority.High:
                        process.PriorityClass = ProcessPriorityClass.AboveNormal;
                        break;

                    case TaskPriority.Low:
                        // set priority only if it is a background process
                        process.PriorityClass = ProcessPriorityClass.BelowNormal;
                        break;
                    default:
                        break;
                }

            }
            catch (Win32Exception w32EX)
            {
                Trace.WriteLineIf(ts.TraceError, w32EX, CatError);
                // ignore

            }
            catch(SystemException sysEx)
            {
                Trace.WriteLineIf(ts.TraceError, sysEx, CatError);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "SetProcessPriority", CatFinish);
            }
        }
        #endregion
        #endregion
    }
}
