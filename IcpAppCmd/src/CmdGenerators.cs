/*
 * Defines commands that are registered by name through CommandClass and built through CommandEntry
 * constructors. Each one copies its constructor arguments into fields, hands them back in the same
 * order from GetParameters, and reports CommandType.Quantization. Most Do bodies pass a name/value
 * pair or an id to a session or wrapper fetched by Context, so that session must already exist for
 * the command's context. The tabulation commands wrap a disposable table builder and return the
 * path it produces. The validation and batch-creation commands make a private AppCommandContext,
 * open a batch, start both method-setup sessions, run other commands in a fixed order, then end
 * the sessions and close the batch.
 */
using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.Collections.Generic;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region CmdSetQCActionAttribute

    /// <summary>
    /// Sets one named attribute to one value on the QC action rows picked out by a group id, a QC
    /// sample id and a list of action ids.
    /// </summary>
    [CommandClass("SetQCActionAttribute")]
    public sealed class CmdSetQCActionAttribute : IcpAppCommandBase
    {
        #region properties
        /// <summary>
        /// Holds the constructor arguments unchanged until Do runs; nothing here checks them.
        /// </summary>
        private short m_groupId;
        private short m_qcSampleId;
        private short[] m_actionId;
        private string m_name;
        private object m_value;
        #endregion


        /// <summary>
        /// The actionId array is kept by reference, so a caller that changes it after construction
        /// changes what Do sends.
        /// </summary>
        [CommandEntry]
        public CmdSetQCActionAttribute(AppCommandContext context, short groupId, short qcSampleId, short[] actionId, string name, object value)
            : base(context)
        {
            m_groupId = groupId;
            m_qcSampleId = qcSampleId;
            m_actionId = actionId;
            m_name = name;
            m_value = value;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        /// <summary>
        /// No undo step exists here, so the command reports itself as not reversible.
        /// </summary>
        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// Unlike CmdAddQCAnalyte, this uses the session and its MethodQCDataSetWrapper without a
        /// null test, so a method setup must already be started for Context or the call throws.
        /// </summary>
        public override object Do()
        {

            MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper.SetActionAttribute(
                m_groupId,
                m_qcSampleId,
                m_actionId,
                m_name,
                m_value
                );

            return null;
        }

        public override object[] GetParameters()
        {
            // The order matches the constructor after the context: group, QC sample, action ids,
            // name, value.
            return new object[] {m_groupId, m_qcSampleId, m_actionId,m_name,m_value};
        }
    }
    #endregion

    #region CmdAddQCAnalyte
    /// <summary>
    /// Adds one compound to the QC analyte set of the current method setup.
    /// </summary>
    [CommandClass("AddQCAnalyte")]
    public sealed class CmdAddQCAnalyte : IcpAppCommandBase
    {
        #region properties
        private short m_compoundId;
        #endregion


        [CommandEntry]
        public CmdAddQCAnalyte(AppCommandContext context, short compoundId)
            : base(context)
        {
            m_compoundId = compoundId;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {

            // If either the wrapper or its QCDataSet is null, the add is skipped with no error and
            // Do still returns null.
            if (MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper != null &&
                MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper.QCDataSet != null)
            {
                // Only the compound id comes from the caller; the other arguments are the same
                // literals on every call.
                MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper.AddQCAnalyte(
                    m_compoundId,
                    2,
                    1,
                    "",
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.AddingMode.NotNullInAnalyte
                    );
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] {m_compoundId};
        }
    }
    #endregion

    #region CmdRemoveQCAnalyte

    /// <summary>
    /// Removes one compound from the QC analyte set; unlike the add, it has no null guard on the
    /// wrapper.
    /// </summary>
    [CommandClass("RemoveQCAnalyte")]
    public sealed class CmdRemoveQCAnalyte : IcpAppCommandBase
    {
        #region properties
        private short m_compoundId;
        #endregion


        [CommandEntry]
        public CmdRemoveQCAnalyte(AppCommandContext context, short compoundId)
            : base(context)
        {
            m_compoundId = compoundId;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {

            MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper.RemoveQCAnalyte(m_compoundId);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_compoundId };
        }
    }
    #endregion

    #region CmdSetSQElementParameters
    /// <summary>
    /// Sets one named attribute on the semi-quant rows for a list of atomic numbers, sending it to
    /// either the ISTD rows or the element rows.
    /// </summary>
    [CommandClass("SetSQElementAttributes")]
    public sealed class CmdSetSQElementAttributes : IcpAppCommandBase
    {
        #region properties
        private int[] m_atomicNumber;
        private bool m_istd;
        private string m_name;
        private object m_value;
        #endregion

        /// <summary>
        /// Reversible is not overridden here, so it keeps whatever the base class reports.
        /// </summary>
        [CommandEntry]
        public CmdSetSQElementAttributes(AppCommandContext context, int[] atomicNumber, bool isIstd, string name,
            object value)
            : base(context)
        {
            m_atomicNumber = atomicNumber;
            m_istd = isIstd;
            m_name = name;
            m_value = value;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override object Do()
        {
            // The flag picks the target table. For example, isIstd = true with atomic numbers {39,
            // 115} goes to SetMethodSQISTDAttributes, and false sends the same numbers to
            // SetMethodSQElementAttributes.
            if (m_istd)
            {
                SemiQMethodSetupSession.GetInstance(Context).SetMethodSQISTDAttributes(m_atomicNumber, m_name, m_value);
            }
            else
            {
                SemiQMethodSetupSession.GetInstance(Context).SetMethodSQElementAttributes(m_atomicNumber, m_name, m_value);
            }

            return null;
        }

        public override object[] GetParameters()
        {
            // The flag is returned in the constructor's position, so the ISTD/element choice
            // survives with the other values.
            return new object[] {m_atomicNumber, m_istd, m_name, m_value};
        }
    }

    #endregion

    #region CmdSetSQGlobElementParameters
    /// <summary>
    /// Sets one named attribute on the element-parameter rows listed by id, all under a single glob
    /// info id.
    /// </summary>
    [CommandClass("SetSQGlobElementAttributes")]
    public sealed class CmdSetSQGlobElementAttributes : IcpAppCommandBase
    {
        #region properties
        private short m_globInfoId;
        private short[] m_elemParamId;
        private string m_name;
        private object m_value;
        #endregion

        [CommandEntry]
        public CmdSetSQGlobElementAttributes(AppCommandContext context, short globInfoId, short[] elemParamId, string name, object value)
            : base(context)
        {
            m_globInfoId = globInfoId;
            m_elemParamId = elemParamId;
            m_name = name;
            m_value = value;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override object Do()
        {
            // This uses the SQGlobDataSetWrapper instance for Context, not MethodSetupSession, so
            // it does not depend on a started method setup.
            SQGlobDataSetWrapper.GetInstance(Context).SetElemParamRowAttributes(m_globInfoId, m_elemParamId, m_name, m_value);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_globInfoId, m_elemParamId, m_name, m_value };
        }
    }
    #endregion

    #region CmdSetSQGlobInfotAttributes
    /// <summary>
    /// Sets one named attribute on several glob info rows at once; here the ids are an array, not a
    /// single parent id.
    /// </summary>
    [CommandClass("SetSQGlobInfoAttributes")]
    public sealed class CmdSetSQGlobInfotAttributes : IcpAppCommandBase
    {
        #region properties
        private short[] m_globInfoId;
        private string m_name;
        private object m_value;
        #endregion

        [CommandEntry]
        public CmdSetSQGlobInfotAttributes(AppCommandContext context, short[] globInfoId, string name, object value)
            : base(context)
        {
            m_globInfoId = globInfoId;
            m_name = name;
            m_value = value;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override object Do()
        {
            
            SQGlobDataSetWrapper.GetInstance(Context).SetGlobalInfoRowAttributes(m_globInfoId, m_name, m_value);

            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_globInfoId, m_name, m_value };
        }
    }
    #endregion

    #region CmdSetSQGlobOutlierParameters
    /// <summary>
    /// Sets one named attribute on the outlier-parameter rows listed by id, all under one glob info
    /// id.
    /// </summary>
    [CommandClass("SetSQGlobOutlierAttributes")]
    public sealed class CmdSetSQGlobOutlierAttributes : IcpAppCommandBase
    {
        #region properties
        private short m_globInfoId;
        private short[] m_outlierParamId;
        private string m_name;
        private object m_value;
        #endregion

        [CommandEntry]
        public CmdSetSQGlobOutlierAttributes(AppCommandContext context, short globInfoId, short[] outlierParamId, string name, object value)
            : base(context)
        {
            m_globInfoId = globInfoId;
            m_outlierParamId = outlierParamId;
            m_name = name;
            m_value = value;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override object Do()
        {
            SQGlobDataSetWrapper.GetInstance(Context).SetOutlierParamRowAttributes(m_globInfoId, m_outlierParamId, m_name, m_value);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_globInfoId, m_outlierParamId, m_name, m_value };
        }
    }
    #endregion

    #region CmdTabulateSpectrum
    /// <summary>
    /// Writes a data file's spectrum to a table file and returns the path of the file it wrote.
    /// </summary>
    [CommandClass("TabulateSpectrum")]
    public sealed class CmdTabulateSpectrum : IcpAppCommandBase
    {
        #region properties
        /// <summary>
        /// The start and end fields stay 0 unless the third constructor is used; how the builder
        /// reads 0 is decided in SpecTableBuilder.
        /// </summary>
        private string m_dataFilaPath;
        private bool m_isMass;
        private bool m_isAvg;
        private bool m_isCsv;
        private string m_outputPath;
        private double m_start;
        private double m_end;
        private string m_bkgFilePath;
        #endregion

        #region constructor
        /// <summary>
        /// Short form with defaults: isMass and isAvg are true, CSV is off, the output path equals
        /// the data path, start and end are 0, and no background file is set.
        /// </summary>
        [CommandEntry]
        public CmdTabulateSpectrum(AppCommandContext context, string dataFilaPath)
            : base(context)
        {
            m_dataFilaPath = dataFilaPath;
            m_isMass = true;
            m_isAvg = true;
            m_isCsv = false;
            m_outputPath = dataFilaPath;
            m_start = 0;
            m_end = 0;
            m_bkgFilePath = null;
        }

        /// <summary>
        /// Same as the full form except that start and end are fixed at 0.
        /// </summary>
        [CommandEntry]
        public CmdTabulateSpectrum(AppCommandContext context, string dataFilaPath, bool isMass, bool isAvg,
            bool isCsv, string outputPath, string bkgFilePath)
            : base(context)
        {
            m_dataFilaPath = dataFilaPath;
            m_isMass = isMass;
            m_isAvg = isAvg;
            m_isCsv = isCsv;
            m_outputPath = outputPath;
            m_start = 0;
            m_end = 0;
            m_bkgFilePath = bkgFilePath;
        }

        [CommandEntry]
        public CmdTabulateSpectrum(AppCommandContext context, string dataFilaPath, bool isMass, bool isAvg,
            bool isCsv, string outputPath, double start, double end, string bkgFilePath)
            : base(context)
        {
            m_dataFilaPath = dataFilaPath;
            m_isMass = isMass;
            m_isAvg = isAvg;
            m_isCsv = isCsv;
            m_outputPath = outputPath;
            m_start = start;
            m_end = end;
            m_bkgFilePath = bkgFilePath;
        }
        #endregion

        #region interface to MethodSetupSession
        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// The using block disposes the builder even if GenerateTable throws; in that case the
        /// exception leaves Do and no path is returned.
        /// </summary>
        public override object Do()
        {
            string outputFile = null;

            using (SpecTableBuilder builder = new SpecTableBuilder(m_dataFilaPath, m_isMass, m_isAvg, m_isCsv, 
                m_outputPath, m_start, m_end, m_bkgFilePath))
            {
                outputFile = builder.GenerateTable();
            }

            return outputFile;
                
        }

        public override object[] GetParameters()
        {
            // All eight fields are returned, including start and end, even when the constructor
            // used did not take them.
            return new object[] { m_dataFilaPath, m_isMass, m_isAvg, m_isCsv, m_outputPath, m_start, m_end, m_bkgFilePath };
        }
        #endregion

    }
    #endregion

    #region CmdTabulateTRA
    /// <summary>
    /// Writes a data file's time-resolved data to a table file and returns the output path from the
    /// builder.
    /// </summary>
    [CommandClass("TabulateTRA")]
    public sealed class CmdTabulateTRA : IcpAppCommandBase
    {
        #region properties
        private string m_detaFilePath;
        private bool m_isCount;
        private bool m_isCsv;
        private bool m_isHeader;
        private string m_outputPath;
        #endregion

        #region constructor
        [CommandEntry]
        public CmdTabulateTRA(AppCommandContext context, 
            string dataFilePath, bool isCount, bool isCsv, 
            bool isHeader, string outputPath)
            : base(context)
        {
            m_detaFilePath = dataFilePath;
            m_isCount = isCount;
            m_isCsv = isCsv;
            m_isHeader = isHeader;
            m_outputPath = outputPath;
        }
        #endregion

        #region interface with MethodSetupSevbandle
        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// Same pattern as the spectrum command: build, generate, dispose, then return
        /// GenerateTable's result.
        /// </summary>
        public override object Do()
        {
            string outputFile = null;

            using (TRATableBuilder builder = new TRATableBuilder(m_detaFilePath, m_isCount, m_isCsv, 
                m_isHeader, m_outputPath))
            {
                outputFile = builder.GenerateTable();
            }

            return outputFile;

        }

        public override object[] GetParameters()
        {
            return new object[] { m_detaFilePath, m_isCount, m_isCsv, m_isHeader, m_outputPath };
        }
        #endregion

    }
    #endregion

    #region ValidateMethodCmd

    /// <summary>
    /// Validates the method of a saved batch on a temporary copy of the batch and QC files. The
    /// outcome goes to a result file; Do itself always returns null.
    /// </summary>
    [CommandClass("ValidateMethod")]
    public sealed class CmdValidateMethod: IcpAppCommandBase
    {
        #region fields
        /// <summary>
        /// Static and read once when the type is initialised, so every instance and both path
        /// helpers share the same results subfolder name.
        /// </summary>
        private static string s_ResultsFolder = BatchDataSet.QuantResultsDir;

        private string m_batchDataPath;
        private string m_batchFileName;
        private string m_resultFullPath;

        /// <summary>
        /// Derived in the constructor from the arguments and not passed back through GetParameters.
        /// </summary>
        private string m_batchFileFullPath;
        private string m_qcFileFullPath;
        #endregion


        #region constructors
        [CommandEntry]
        public CmdValidateMethod(AppCommandContext context, 
            string batchDataPath, 
            string batchFileName,
            string resultFullPath
            )
            : base(context)
        {
            m_batchDataPath = batchDataPath;
            m_batchFileName = batchFileName;
            m_resultFullPath = resultFullPath;

            // The batch file is looked for under the batch folder's results subfolder, e.g. folder
            // "D:\Run1" and name "b.xml" give "D:\Run1\<results folder>\b.xml", and the QC XML
            // path is then derived from that full path.
            m_batchFileFullPath = GetFileFullPath(m_batchDataPath, m_batchFileName);
            m_qcFileFullPath = QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(m_batchFileFullPath);

        }
        #endregion

        #region overrided methods

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the real file path of a batch 
        /// instead of user tried to export batch elsewhere      
        /// </summary>
        /// <param name="batchFolder">Path of the root of the batch</param>
        /// <param name="fileName">File name </param>
        /// <returns>The full path of the batch(xml) file</returns>
		private static string GetFileFullPath(string batchFolder, string fileName)
        {
            return Path.Combine(_GetResultsFolder(batchFolder), fileName);
        }

        /// <summary>
        /// Shared by the constructor and CreateTemp, so the original and the temporary copy use the
        /// same layout.
        /// </summary>
        private static string _GetResultsFolder(string batchFolder)
        {
            return Path.Combine(batchFolder, s_ResultsFolder);
        }

        /// <summary>
        /// Do the command
        /// </summary>
        /// <returns></returns>
        public override object Do()
        {
            //Work with a copy of the batch directory
            if (File.Exists(m_resultFullPath))
            {
                // Any old result is removed first so that a run that writes nothing itself does
                // not leave a stale result behind.
                File.Delete(m_resultFullPath);
            }

            string tmpBatchPath = null;
            string tmpBatchXmlFullPath = null;
            string tmpQcXmlFullPath = null;
            // Empty means "keep going". Any check below that fails puts text here, which skips
            // validation and is written to the result file at the end.
            string outputMsg = string.Empty;

            //verify if qc file exists
            if (!File.Exists(m_qcFileFullPath))
            {
                // When the QC file is missing, no temporary copy is made, so there is nothing to
                // delete later.
                outputMsg = string.Format(Resources.Msg_ConfigFileNotFound, m_qcFileFullPath);
            }
            else
            {
                // CreateTemp must succeed before the analysis-mode check, because that check reads
                // the copied batch XML.
                if (!CreateTemp(ref tmpBatchPath, ref tmpBatchXmlFullPath, ref tmpQcXmlFullPath))
                {
                    outputMsg = Resources.Msg_TempFailFail;
                }
                else if (( !OptionUtils.IsChromatoInstalled() ) &&
                            (AnalysisMode.Chromatogram.ToString()==MethodSetupSession.GetAnalysisModeofBatch(tmpBatchXmlFullPath)))
                {
                    // Reached only when the chromatogram option is not installed and the copied
                    // batch reports Chromatogram as its analysis mode.
                    outputMsg = string.Format(Resources.Msg_CannotImportBatchChrom, m_batchFileFullPath);
                }
            }

            if (string.IsNullOrEmpty(outputMsg))
            {
                // The try block is entered only when every pre-check passed, which also means the
                // temporary directory exists.
                try
                {
                    // Sessions below are looked up by tmpContext rather than the command's own
                    // Context, and only the number format is copied over; the context is disposed
                    // when the block ends.
                    using (AppCommandContext tmpContext = new AppCommandContext())
                    {
                        tmpContext.NumberFormat = Context.NumberFormat;

                        //open batch
                        short tmpBatchId;
                        QCDataSetWrapper tmpQcDataSet = null;
                        // A failure while opening is logged and rethrown with the
                        // Msg_CannotValidate text; the outer catch turns that message into
                        // outputMsg.
                        try
                        {
                            // Opens the copied batch in the temporary root, using the original
                            // batch file name.
                            tmpBatchId = tmpContext.BatchDataSet.OpenBatchTable(tmpBatchPath, m_batchFileName, false);
                            // The QC dataset is built only when the copied QC file exists;
                            // otherwise tmpQcDataSet stays null.
                            if (tmpQcXmlFullPath != null && File.Exists(tmpQcXmlFullPath))
                            {
                                tmpQcDataSet = new QCDataSetWrapper(tmpQcXmlFullPath);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex);
                            throw new Exception(string.Format(Resources.Msg_CannotValidate, ex.Message),ex);
                        }

                        // Filters the batch table by the id returned from the open and takes the
                        // first match; its SampleID picks the sample whose method is loaded.
                        QuantitationDataSet.BatchRow[] tmpBatchRowSel = (QuantitationDataSet.BatchRow[])
                            tmpContext.BatchDataSet.Batch.Select("BatchID=" + tmpBatchId);
                        QuantitationDataSet.BatchRow tmpBatchRow = tmpBatchRowSel[0];

                        short tmpSampleId = tmpBatchRow.SampleID;

                        // Both sessions must be started on tmpContext before the import and
                        // validation, which reach them through GetInstance.
                        MethodSetupSession.StartMethodSetup(tmpContext, tmpQcDataSet.QCDataSet);
                        SemiQMethodSetupSession.StartMethodSetup(tmpContext);

                        //Coz CmdIcpImportMethod cann't compatible with MSD-Iris,so replace it with CmdIcpImportMethodFromSample,just like load method from the correct sample
                        CmdIcpImportMethodFromSample tmpLoadMethod = new CmdIcpImportMethodFromSample(tmpContext, tmpBatchId, tmpSampleId);


                        // Loads the method from the batch's sample into the started sessions;
                        // validation then runs on that loaded method and writes to
                        // m_resultFullPath.
                        tmpLoadMethod.Do();


                        //validate
                        MethodSetupSession.GetInstance(tmpContext).ValidateMethodSetup(m_resultFullPath);

                        // Both sessions are ended after validation and before the batch is closed.
                        MethodSetupSession.GetInstance(tmpContext).EndMethodSetup();
                        SemiQMethodSetupSession.GetInstance(tmpContext).EndMethodSetup();

                        //close batch
                        tmpContext.BatchDataSet.CloseBatchTable(tmpBatchId);
                        // Drops the local reference; no Save is called, so the temporary QC copy
                        // is not written back.
                        tmpQcDataSet = null;
                    }
                }
                catch (Exception e)
                {
                    // Any exception from the block, including the rethrown open failure, becomes
                    // the text written to the result file.
                    System.Diagnostics.Trace.WriteLineIf(ts.TraceError, e);
                    outputMsg = e.Message;

                }
                finally
                {

                    // Runs whether validation succeeded or threw, and removes the whole temporary
                    // tree, including both copies.
                    if (Directory.Exists(tmpBatchPath))
                    {
                        Directory.Delete(tmpBatchPath, true);
                    }

                }
            }

            if (!string.IsNullOrEmpty(outputMsg))
            {
                // Overwrites the result file (append is false) using UTF-16 encoding.
                using (StreamWriter sw = new StreamWriter(m_resultFullPath, false, System.Text.Encoding.Unicode))
                {
                    sw.WriteLine(outputMsg);
                }
            }
            return null;
        }

        /// <summary>
        /// Makes a unique temporary directory laid out like a batch folder and copies the batch and
        /// QC files into it. Returns false on any exception, in which case the ref values may
        /// already be partly set.
        /// </summary>
        private bool CreateTemp(ref string tmpBatchPath, ref string tmpBatchXmlFullPath, ref string tmpQcXmlFullPath)
        {
            //If exceptions are thrown, retrun false
            try
            {
                // GetTempFileName creates an empty file with a unique name; deleting it and making
                // a directory with the same name reuses that unique name as the temporary batch
                // root.
                tmpBatchXmlFullPath = Path.GetTempFileName();
                if (File.Exists(tmpBatchXmlFullPath))
                {
                    File.Delete(tmpBatchXmlFullPath);
                    Directory.CreateDirectory(tmpBatchXmlFullPath);
                    Directory.CreateDirectory(Path.Combine(tmpBatchXmlFullPath, s_ResultsFolder));
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // Until now tmpBatchXmlFullPath held the root directory, so the root is copied out
            // before the variable is reused for the batch XML path.
            tmpBatchPath = tmpBatchXmlFullPath;
            tmpQcXmlFullPath = tmpBatchXmlFullPath;

            // Both copies go under the same results subfolder as the originals: the batch keeps
            // m_batchFileName and the QC file keeps its original file name.
            tmpBatchXmlFullPath = GetFileFullPath(tmpBatchPath, m_batchFileName);
            tmpQcXmlFullPath = GetFileFullPath(tmpQcXmlFullPath, Path.GetFileName(m_qcFileFullPath));

            try
            {
                // If either copy fails, the method returns false; the directory already created is
                // left as it is.
                File.Copy(m_batchFileFullPath, tmpBatchXmlFullPath);
                File.Copy(m_qcFileFullPath, tmpQcXmlFullPath);
            }
            catch (Exception)
            {

                return false;
            }
            return true;
        }




        /// <summary>
        /// Only the three constructor arguments are returned; the derived paths are rebuilt by the
        /// constructor.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] { m_batchDataPath, m_batchFileName, m_resultFullPath };
        }
        #endregion
    }

    #endregion


    #region CmdVerifyQCMethod
    /// <summary>
    /// Runs a QC check on an XML file for the given sample types and leaves the output in a result
    /// file, not in the return value.
    /// </summary>
    [CommandClass("VerifyQCMethod")]
    public sealed class CmdVerifyQCMethod : IcpAppCommandBase
    {
        #region fields
        private string m_xmlFile   = null;
        private string[] m_sampleTypes = null;
        private string m_resultFile = null;
        #endregion

        #region constructors
        [CommandEntry]
        public CmdVerifyQCMethod(AppCommandContext context, string xmlFile, string[] sampleTypes,string resultFile)
            : base(context)
        {
            m_xmlFile  = xmlFile;
            m_sampleTypes = sampleTypes;
            m_resultFile = resultFile;
        }
        #endregion

        #region overrided methods

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }


        /// <summary>
        /// Do the command
        /// </summary>
        /// <returns></returns>
        public override object Do()
        {
            // A new checker is made for each Do, so nothing carries over between runs.
            IcpCheckQCDataSet qcChecker = new IcpCheckQCDataSet();
            qcChecker.DoCheck(m_xmlFile, m_sampleTypes, m_resultFile);
            return null;
        }


        public override object[] GetParameters()
        {
            return new object[] { m_xmlFile, m_sampleTypes, m_resultFile };
        }
        #endregion
    }

    #endregion


    #region CmdImportAnalyteFromCalibration
    /// <summary>
    /// Imports analytes from a calibration file into the current method for one batch, using a
    /// chosen set of tune steps, and exposes the compound ids that were added.
    /// </summary>
    [CommandClass("ImportAnalyteFromCalib")]
    public sealed class CmdImportAnalyteFromCalib : IcpAppCommandBase
    {
        /// <summary>
        /// The ids stay null until Do has run.
        /// </summary>
        private string pathName;
        private short m_batchId;
        private short[] m_CompoundIdList;
        private int[] m_tuneSteps;

        /// <summary>
        /// Use default values: ColMax, MotorMax, ResMax, ForceMax, HighE, MidE
        /// </summary>
        [CommandEntry]
        public CmdImportAnalyteFromCalib(AppCommandContext context, string path, short batchId)
            : base(context)
        {
            // Fills tuneSteps with every integer from (int)ColMax to (int)MidE inclusive. The
            // result depends on those two enum values, includes any value between them whether or
            // not it is named, and is empty if MidE is below ColMax.
            int i;
            List<int> tuneSteps = new List<int>();
            pathName = path;
            m_batchId = batchId;
            m_CompoundIdList = null;
            for (i = (int)(TuneStep.ColMax); i <= (int)(TuneStep.MidE); ++i)
            {
                tuneSteps.Add(i);
            }
            m_tuneSteps = tuneSteps.ToArray();
        }


        /// <summary>
        /// Takes the tune steps as given; the array is kept by reference.
        /// </summary>
        [CommandEntry]
        public CmdImportAnalyteFromCalib(AppCommandContext context, string path, short batchId, int[] tuneSteps)
            : base(context)
        {
            pathName = path;
            m_batchId = batchId;
            m_CompoundIdList = null;
            m_tuneSteps = tuneSteps;
        }

        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        /// <summary>
        /// Returns the same array reference produced by the last Do, or null before any Do.
        /// </summary>
        public short[] AddedCompoundIds
        {
            get
            {
                return m_CompoundIdList;
            }
        }

        /// <summary>
        /// The cache has to be taken before the import. There is no try/finally, so if the import
        /// throws, the restore step does not run.
        /// </summary>
        public override object Do()
        {
            //The resulting procedure of MSD Iris make the IRDenominator table clear up,we need to cache its ,and restore it at Do end;And the CmdSetSampleElementEnable also need a related operation:
            QuantitationDataSet.IRDenominatorDataTable tblIrDenominatorTable = IcpAppCmdTools.CacheIRDenominator(MethodSetupSession.GetInstance(Context).MethodDataSet);

            // The ids returned by the session are kept for AddedCompoundIds.
            m_CompoundIdList = MethodSetupSession.GetInstance(Context).ImportAnalyteFromCalib(pathName, m_batchId,m_tuneSteps);

            //Will Add Dummy information:
            MethodSetupSession.GetInstance(Context).AddDummyQualifier();

            //After IRDenominator have set by CmdSetSampleElement,we Copy all of its data back from tblIrDenominatorTable:
            IcpAppCmdTools.ResotoreIRDenominator(MethodSetupSession.GetInstance(Context).MethodDataSet, tblIrDenominatorTable);
            return null;
        }

        public override object[] GetParameters()
        {
            // Returns the tune steps actually used, whether they were built by default or passed
            // in.
            return new object[] { pathName, m_batchId, m_tuneSteps};
        }
    }
    #endregion

    #region CmdCreateBatchFromCSCalib
    /// <summary>
    /// Builds a new batch folder from scratch and fills its method from a calibration file, then
    /// saves the batch and its QC file.
    /// </summary>
    [CommandClass("CreateBatchFromCSCalib")]
    public sealed class CmdCreateBatchFromCSCalib : IcpAppCommandBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        [CommandEntry]
        public CmdCreateBatchFromCSCalib( AppCommandContext context, string batchDataPath, string batchFileName, string calibFullPath)
            : base(context)
        {
            m_batchDataPath  = batchDataPath;
            m_batchFileName  = batchFileName;
            m_calibFullPath = calibFullPath;
        }


        public override CommandType Type
        {
            get { return CommandType.Quantization; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        /// <summary>
        /// The steps run in order: delete the old folder, create a new one, open it, start the
        /// sessions, import the sample method, import the calibration analytes, apply to all
        /// samples, copy the QC data, end editing, save, close.
        /// </summary>
        public override object Do()
        {          

            //For CreateBatchFromCSCalib  operation:
            QCDataSetWrapper tmpQcDataSet = null;


            //delete it first
            if (Directory.Exists(m_batchDataPath))
            {
                // An existing folder at the target path is removed recursively with everything in
                // it, before anything else is checked.
                Directory.Delete(m_batchDataPath, true);
            }

            //Get qc file path:
            string tmpQcXmlBatchFullPath = QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(Path.Combine(Path.Combine(m_batchDataPath, "QuantResults"), m_batchFileName));

            // The QC path was computed before the folder was recreated, so the existence check
            // below sees only what CmdNewBatchFolder creates.
            using (AppCommandContext tmpAppCommandContext = new AppCommandContext())
            {
                tmpAppCommandContext.NumberFormat = Context.NumberFormat;

                CmdNewBatchFolder tmpCmdNewBatchFolder = new CmdNewBatchFolder(tmpAppCommandContext, m_batchDataPath, m_batchFileName);

                // Creates the folder and batch file that the next OpenBatchTable call opens.
                tmpCmdNewBatchFolder.Do();

                // The returned id is not kept; the batch rows are read back with an unfiltered
                // Select below.
                tmpAppCommandContext.BatchDataSet.OpenBatchTable(m_batchDataPath, m_batchFileName, false);

                //Set qc file, and read  it.:
                if (tmpQcXmlBatchFullPath != null && File.Exists(tmpQcXmlBatchFullPath))
                {
                    tmpQcDataSet = new QCDataSetWrapper(tmpQcXmlBatchFullPath);
                }

                // Both sessions must be started on the temporary context before the import
                // commands below, which use them.
                MethodSetupSession.StartMethodSetup(tmpAppCommandContext, tmpQcDataSet.QCDataSet);
                SemiQMethodSetupSession.StartMethodSetup(tmpAppCommandContext);


                //Create a method stored in attachment from a batch.

                QuantitationDataSet.BatchRow[] rows =
                    (QuantitationDataSet.BatchRow[])tmpAppCommandContext.BatchDataSet.Batch.Select();

                // Uses the first row of the batch table as the batch and sample to import from.
                CmdIcpImportMethodFromSample tmpCmdImportMethodFromSample = new CmdIcpImportMethodFromSample(tmpAppCommandContext, rows[0].BatchID, rows[0].SampleID);

                tmpCmdImportMethodFromSample.Do();


                // Uses the short constructor, so the tune steps are the default range from ColMax
                // to MidE.
                CmdImportAnalyteFromCalib tmpCmdImportAnalyteFormCalibration = new CmdImportAnalyteFromCalib(tmpAppCommandContext, m_calibFullPath, rows[0].BatchID);
                tmpCmdImportAnalyteFormCalibration.Do();


                //Apply to all sample
                CmdIcpApplyMethodToAllSamples tmpCmdIcpApplyMethodToAllSamples = new CmdIcpApplyMethodToAllSamples(tmpAppCommandContext, rows[0].BatchID, false);

                // Spreads the current method to every sample of the batch; the meaning of false is
                // decided by CmdIcpApplyMethodToAllSamples.
                tmpCmdIcpApplyMethodToAllSamples.Do();


                //set qc file
                if (tmpQcDataSet != null &&
                    MethodSetupSession.GetInstance(tmpAppCommandContext).MethodQCDataSetWrapper.QCDataSet != null)
                {
                    // Copies the method session's QC data into the file-backed dataset so that the
                    // Save below writes the edited QC settings.
                    tmpQcDataSet.CopyDataSetFrom(MethodSetupSession.GetInstance(tmpAppCommandContext).MethodQCDataSetWrapper.QCDataSet);
                }

                //Update method

                CmdIcpEndMethodEditing tmpCmdIcpEndMethodEditing = new CmdIcpEndMethodEditing(tmpAppCommandContext);

                // Editing is ended before the batch is saved so that the save includes the updated
                // method.
                tmpCmdIcpEndMethodEditing.Do();


                //Save a batch and Close it.
                tmpAppCommandContext.BatchDataSet.SaveBatchTable(rows[0].BatchID);


                //Save qc file
                tmpQcDataSet.Save();

                //Close batch
                tmpAppCommandContext.BatchDataSet.CloseBatchTable(rows[0].BatchID);

                // Only clears the local reference; the file was already saved above.
                tmpQcDataSet = null;


            }

            return null;

        }


        public override object[] GetParameters()
        {
            // Returns the three constructor arguments in constructor order.
            return new object[] { m_batchDataPath, m_batchFileName, m_calibFullPath };
        }

        /// <summary>
        /// Set only in the constructor and read by Do and GetParameters.
        /// </summary>
        private string m_batchDataPath;
        private string m_batchFileName;
        private string m_calibFullPath;
    }
    #endregion




}
