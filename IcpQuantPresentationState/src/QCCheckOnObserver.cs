/*
 * Tracks, for each PresentationState, whether the batch's QC check option is on, and caches the
 * active batch's QC sample configuration keyed by sample short name. StartCheck creates the one
 * observer for a state and subscribes it to that state's events; GetInstance later finds it, and
 * EndCheck unsubscribes it and removes it. Opening a batch sets the flag from
 * EnabledAnalysisMethods and rebuilds the tables through RegistQCSamples, and closing the batch
 * clears them. During method editing a separate pending flag collects changes and is copied into
 * the live flag when apply-to-all-samples starts. Importing QC parameters or changing report
 * templates marks the tables for a rebuild once the method is applied.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Diagnostics;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// 判断当前QC CheckON是否为开,保存QC样本信息是否已经生成等情况
    /// </summary>
    public class QCCheckOnObserver
    {
        private const string CatBase = "QCCheckOnObserver";
        /// <summary>
        /// These category strings go in the category argument of Trace.WriteLineIf, so the enter,
        /// finish and warning lines carry this class name.
        /// </summary>
        private const string CatEnter = "[ENTER] " + QCCheckOnObserver.CatBase;
        private const string CatFinish = "[FINISH] " + QCCheckOnObserver.CatBase;
        private const string CatWarning = "[WARNING] " + QCCheckOnObserver.CatBase;
        /// <summary>
        /// The presentation state this observer subscribes to; it is also this observer's key in
        /// qcChecker.
        /// </summary>
        private PresentationState state;
        /// <summary>
        /// The live flag that gates most getters. It is set when a batch opens, cleared when it
        /// closes, and overwritten from qcCheckOnMethodEditing when apply-to-all-samples starts.
        /// </summary>
        private bool qcCheckOn;
        /// <summary>
        /// Pending flag: copied from qcCheckOn when method editing starts, then updated by
        /// EnabledAnalysisMethods edits and by new-method or import-method commands.
        /// </summary>
        private bool qcCheckOnMethodEditing; //运用方法前的情况
        /// <summary>
        /// Set by commands during editing and cleared on MethodEditingEnded; together with
        /// m_onceChangeReportTemplate it decides whether OnApplyMethodAccomplished rebuilds the
        /// tables.
        /// </summary>
        private bool m_onceImportQC;             //是否曾经导入过QC参数
        private bool m_onceChangeReportTemplate;//是否曾经修改过Report Templates

        /// <summary>
        /// Short names of the QC sample rows whose ISTDFlag is null or false, in table order. Null
        /// until the first RegistQCSamples and again after EndCheck.
        /// </summary>
        private List<string> m_samples;
        /// <summary>
        /// Short names of the rows whose ISTDFlag is true.
        /// </summary>
        private List<string> m_istdmethods;
        /// <summary>
        /// All value tables are keyed by short name and hold an entry for every named row, whether
        /// ISTD or not. A null column is stored as an empty string.
        /// </summary>
        private Dictionary<string, string> m_typeMainMeas;
        private Dictionary<string, string> m_typeFilterMeas;
        /// <summary>
        /// Maps a non-ISTD sample's short name to the short name of the row that its ISTDTypeID
        /// points to within the same GroupID.
        /// </summary>
        private Dictionary<string, string> m_sampleIstd;
        private Dictionary<string, string> m_typeTemplate;

        /// <summary>
        /// Registry with one observer per state. StartCheck uses key presence to reject a second
        /// start, and GetInstance uses it to reject an unknown state.
        /// </summary>
        private static Dictionary<PresentationState, QCCheckOnObserver> qcChecker = new Dictionary<PresentationState, QCCheckOnObserver>();

        /// <summary>
        /// Private, so instances come only from StartCheck, and each one registers itself on
        /// construction.
        /// </summary>
        private QCCheckOnObserver(PresentationState state)
        {
            this.state = state;
            QCCheckOnObserver.qcChecker[state] = this;
        }

        /// <summary>
        /// Throws UIException when StartCheck was never called for this state, or when EndCheck has
        /// already removed it.
        /// </summary>
        public static QCCheckOnObserver GetInstance(PresentationState state)
        {
            if (!QCCheckOnObserver.qcChecker.ContainsKey(state))
            {
                throw new UIException(Resources.ErrorMsg_ObserveInstance);
            }

            return QCCheckOnObserver.qcChecker[state];
        }

        /// <summary>
        /// 返回当前是否开启QC方式
        /// </summary>
        public bool QCCheckOn
        {
            get
            {
                return qcCheckOn;
            }
        }

        /// <summary>
        /// 返回QC样本
        /// </summary>
        public List<string> GetQCSamples
        {
            get
            {
                return this.m_samples;
            }
        }

        /// <summary>
        /// 返回QC重新定性方法的样本
        /// </summary>
        public List<string> GetISTDMethods
        {
            get
            {
                // When the check is off, a fresh empty list is returned, so callers never receive
                // the cached one.
                if (!qcCheckOn)
                {
                    return new List<string>();
                }

                return this.m_istdmethods;
            }
        }

        /// <summary>
        /// 某种样本类型对应的MainMeasuredValue的值
        /// </summary>
        /// <param name="batchSampleType"></param>
        /// <returns></returns>
        public string GetMainMeasValue(string batchSampleType)
        {
            // An empty result can mean three things: QC is off, the type is unknown, or the stored
            // column was null.
            if (!this.QCCheckOn)
            {
                return string.Empty;
            }

            if (!m_typeMainMeas.ContainsKey(batchSampleType))
            {
                return string.Empty;
            }

            return m_typeMainMeas[batchSampleType];
        }

        /// <summary>
        /// 某种样本类型对应的FilterMeasureValue值
        /// </summary>
        /// <param name="batchSampleType"></param>
        /// <returns></returns>
        public string GetFilterMeasValue(string batchSampleType)
        {
            if (!this.qcCheckOn)
            {
                return string.Empty;
            }
            if (!m_typeFilterMeas.ContainsKey(batchSampleType))
            {
                return string.Empty;
            }
            return m_typeFilterMeas[batchSampleType];
        }

        /// <summary>
        /// 获取某种样本类型ISTD的main measured value值，由此来决定是否需要更新ISTD
        /// </summary>
        /// <param name="batchSampleType"></param>
        /// <returns></returns>
        public string GetISTDMainMeasValue(string batchSampleType)
        {
            // Two-step lookup: the sample type maps to its ISTD short name through m_sampleIstd,
            // and that name then goes to GetMainMeasValue, which applies the QC-on gate. For
            // example, if "S1" maps to "I1", the result is I1's MainMeasuredValue. This works
            // because ISTD rows also get entries in m_typeMainMeas. The null check is needed here
            // because m_sampleIstd is read before the gate.
            if (m_sampleIstd == null || !m_sampleIstd.ContainsKey(batchSampleType))
            {
                return string.Empty;
            }

            return GetMainMeasValue(m_sampleIstd[batchSampleType]);
        }

        /// <summary>
        /// 查找某种样本类型的ISTD的Filter Measured Value,从而决定是否需要更新ISTD
        /// </summary>
        /// <param name="batchSampleType"></param>
        /// <returns></returns>
        public string GetISTDFilterMeasValue(string batchSampleType)
        {
            // Same two-step lookup as GetISTDMainMeasValue, resolved against the filter-measured
            // values.
            if (m_sampleIstd == null || !m_sampleIstd.ContainsKey(batchSampleType))
            {
                return string.Empty;
            }

            return GetFilterMeasValue(m_sampleIstd[batchSampleType]);
        }

        /// <summary>
        /// 返回ISTD样本对应的LAB样本
        /// </summary>
        public Dictionary<string, string> SampleISTD
        {
            get
            {
                // The keys are non-ISTD sample names and the values are their ISTD names. When the
                // check is off, a fresh empty dictionary is returned.
                if (!this.QCCheckOn)
                {
                    return new Dictionary<string, string>();
                }

                return this.m_sampleIstd;
            }
        }

        /// <summary>
        /// 获取某种样本的Report Template
        /// </summary>
        /// <param name="batchSampleType"></param>
        /// <returns></returns>
        public string GetReportTemplate(string batchSampleType)
        {
            // The value is the ReportTemplate column as captured at the last registration, so
            // template edits show here only after a rebuild.
            if (!this.QCCheckOn)
            {
                return string.Empty;
            }
            if (!m_typeTemplate.ContainsKey(batchSampleType))
            {
                return string.Empty;
            }
            return this.m_typeTemplate[batchSampleType];
        }

        /// <summary>
        /// 开始观察QC Check的状态
        /// </summary>
        public static void StartCheck(PresentationState state)
        {
            // Throws UIException if this state is already observed, so the same handlers are never
            // subscribed twice.
            if (QCCheckOnObserver.qcChecker.ContainsKey(state))
            {
                throw new UIException(Resources.ErrorMsg_ObserveStart);
            }

            QCCheckOnObserver observer = new QCCheckOnObserver(state);
            QCCheckOnObserver.qcChecker[state] = observer;

            // Subscribing after registration means GetInstance inside handlers always finds this
            // observer.
            QCCheckOnObserver.GetInstance(state).ConnectEventHandlers(true);
        }

        /// <summary>
        /// 结束观察QC Check的状态
        /// </summary>
        public void EndCheck()
        {
            // Handlers are disconnected first, so no batch event can refill the tables after they
            // are dropped. The registry entry is removed last, which lets StartCheck be called
            // again for the same state.
            this.ConnectEventHandlers(false);
            if (m_samples != null)
            {
                m_samples = null;
            }
            if (m_istdmethods != null)
            {
                m_istdmethods = null;
            }
            if (m_typeFilterMeas != null)
            {
                m_typeFilterMeas = null;
            }
            if (m_typeMainMeas != null)
            {
                m_typeMainMeas = null;
            }
            if (m_typeTemplate != null)
            {
                m_typeTemplate = null;
            }

            QCCheckOnObserver.qcChecker.Remove(state);
        }

        /// <summary>
        /// Removal works with new delegate instances because delegate equality compares the target
        /// and the method. state.Context must be the same object at disconnect as at connect.
        /// </summary>
        private void ConnectEventHandlers(bool connect)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - ConnectEventHandlers", QCCheckOnObserver.CatEnter);

            if (connect)
            {
                state.BatchOpenAccomplished +=
                    new EventHandler(this.OnBatchOpenAccomplished);
                state.BatchFileClosed +=
                    new EventHandler(this.OnBatchFileClosed);
                state.Context.CommandEnd +=
                    new CommandEventHandler(this.OnContextCommandEnd);
                state.Context.CommandStart +=
                    new CommandEventHandler(this.OnContextCommandStart);
                state.ApplyMethodAccomplished += new EventHandler(OnApplyMethodAccomplished);
                state.MethodEditingEnded += new EventHandler(OnMethodEditingEnded);
            }
            else 
            {
                state.BatchOpenAccomplished -=
                    new EventHandler(this.OnBatchOpenAccomplished);
                state.BatchFileClosed -=
                    new EventHandler(this.OnBatchFileClosed);
                state.Context.CommandEnd -=
                    new CommandEventHandler(this.OnContextCommandEnd);
                state.Context.CommandStart -=
                    new CommandEventHandler(this.OnContextCommandStart);
                state.ApplyMethodAccomplished -= new EventHandler(OnApplyMethodAccomplished);
                state.MethodEditingEnded -= new EventHandler(OnMethodEditingEnded);
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - ConnectEventHandlers", QCCheckOnObserver.CatFinish);
        }

        /// <summary>
        /// Rebuilds the lookup tables from the active batch's QC data set. All six collections are
        /// replaced first, so a missing batch, wrapper or data set leaves them empty rather than
        /// stale. The early return still runs the finally block and sends an empty array. Any
        /// exception, such as a duplicate short name in Dictionary.Add, sets error, which
        /// suppresses the notification and keeps whatever was added before it.
        /// </summary>
        private void RegistQCSamples()
        {
            bool error = false; 
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - RegistQCSamples", QCCheckOnObserver.CatEnter);
                m_samples = new List<string>();
                m_istdmethods = new List<string>();
                m_typeFilterMeas = new Dictionary<string, string>();
                m_typeMainMeas = new Dictionary<string, string>();
                m_sampleIstd = new Dictionary<string, string>();
                m_typeTemplate = new Dictionary<string, string>();
                Analysis.Batch bac = Analysis.BatchAnalysisContext.GetActiveBatch();
                // Each link may be null; a null anywhere yields a null qcDataSet and the early
                // return below.
                QCDataSetWrapper qcwrapper = bac == null ? null : bac.BatchQCDataSetWrapper;
                QCConfigDataSet qcDataSet = qcwrapper == null ? null : qcwrapper.QCDataSet;

                if (qcDataSet == null)
                {
                    return;
                }
                DataRow[] datarows = qcDataSet.QCSample.Select();
                QCConfigDataSet.QCSampleRow row;
                QCConfigDataSet.QCSampleRow istdrow;
                foreach (DataRow datarow in datarows)
                {
                    row = (QCConfigDataSet.QCSampleRow)datarow;
                    // Rows without a ShortName have no key, so they are skipped entirely.
                    if (!row.IsShortNameNull())
                    {
                        // A null ISTDFlag counts as a normal sample.
                        if (row.IsISTDFlagNull() || !row.ISTDFlag)
                        {
                            m_samples.Add(row.ShortName);
                            if (!row.IsISTDTypeIDNull())
                            {
                                // The ISTD row is found by the ISTDTypeID inside the row's own
                                // GroupID. If no row is found, no mapping is added.
                                istdrow = qcDataSet.QCSample.FindByQCSampleIDGroupID(row.ISTDTypeID, row.GroupID);
                                if (istdrow != null)
                                {
                                    m_sampleIstd.Add(row.ShortName, istdrow.ShortName);
                                }
                            }
                        }
                        else
                        {
                            m_istdmethods.Add(row.ShortName);
                        }

                        // These entries are added for ISTD rows too, which is what lets
                        // GetISTDMainMeasValue and GetISTDFilterMeasValue resolve an ISTD name.
                        m_typeFilterMeas.Add(row.ShortName, row.IsFilterMeasuredValueNull() ? string.Empty : row.FilterMeasuredValue);
                        m_typeMainMeas.Add(row.ShortName, row.IsMainMeasuredValueNull() ? string.Empty : row.MainMeasuredValue);
                        m_typeTemplate.Add(row.ShortName, row.IsReportTemplateNull() ? string.Empty : row.ReportTemplate);
                    }
                }

               
            }
            catch
            {
                error = true;
            }
            finally
            {
                if (!error)
                {
                    // Only the non-ISTD sample names are reported to the state.
                    this.state.InformRegistSampleTypeChanged(GetQCSamples.ToArray());
                }
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - RegistQCSample", QCCheckOnObserver.CatFinish);
            }
        }

        private void OnBatchOpenAccomplished(object sender, EventArgs e)
        {
            // BatchId is formatted into a DataTable filter expression. Only the first matching
            // row's EnabledAnalysisMethods decides the flag.
            string query = string.Format("BatchID = {0}", this.state.BatchId);
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[]) 
                this.state.Context.BatchDataSet.Batch.Select(query);
            if(rows.Length == 0)
            {
                // With no batch row, the method returns before RegistQCSamples, so the tables keep
                // their previous contents.
                this.qcCheckOn = false;
                return;
            }
            QuantitationDataSet.BatchRow row = rows[0];

            this.qcCheckOn = QCCheckOnObserver.IsCheckOn(row.EnabledAnalysisMethods);
            // The rebuild runs whether the flag is on or off, because the getters apply the gate
            // themselves.
            RegistQCSamples();
        }

        private void OnBatchFileClosed(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBatchFileClosed", QCCheckOnObserver.CatEnter);
            // Collections are cleared in place rather than replaced, so lists already handed out
            // by GetQCSamples empty as well. The null checks cover a close before any
            // registration.
            this.qcCheckOn = false;
            if (m_samples != null)
            {
                m_samples.Clear();
            }
            if (m_istdmethods != null)
            {
                m_istdmethods.Clear();
            }
            if (m_typeFilterMeas != null)
            {
                m_typeFilterMeas.Clear();
            }
            if (m_typeMainMeas != null)
            {
                m_typeMainMeas.Clear();
            }
            if (m_sampleIstd != null)
            {
                m_sampleIstd.Clear();
            }
            if (m_typeTemplate != null)
            {
                m_typeTemplate.Clear();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBatchClosed", QCCheckOnObserver.CatFinish);
        }

        private void OnContextCommandStart(object sender, CommandEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnContextCommandStart", QCCheckOnObserver.CatEnter);
            // The snapshot at the start of editing means edits only touch the pending flag; if
            // editing ends without apply, qcCheckOn is unchanged.
            if (e.Command is CmdIcpStartMethodEditing)
            {
                qcCheckOnMethodEditing = qcCheckOn;
            }

            // The pending value is copied when the apply command starts, before
            // ApplyMethodAccomplished can trigger a rebuild.
            if (e.Command is CmdIcpApplyMethodToAllSamples)
            {
                qcCheckOn = qcCheckOnMethodEditing;
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnContextCommandEnd", QCCheckOnObserver.CatFinish);
        }

        private void OnContextCommandEnd(object sender, CommandEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnComtextCommandEnd", QCCheckOnObserver.CatEnter);
            //当QC的Check设置修改
            if (e.Command is CmdSetMethodSampleAttributes)
            {
                // For this command, paras[0] is the edited field name and paras[1] its new value.
                object[] paras = e.Command.GetParameters();
                string fieldName = paras[0].ToString();
                if (fieldName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.ReportTemplateFiles
                    || fieldName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.BatchReportTemplateFiles)
                {
                    // Report template fields only mark a rebuild; they do not touch either flag.
                    m_onceChangeReportTemplate = true;
                }
                // This return ends the handler for any other field.
                if (fieldName != Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.EnabledAnalysisMethods)
                {
                    return;
                }
                // The new EnabledAnalysisMethods text is parsed into the pending flag, not the
                // live one.
                qcCheckOnMethodEditing = QCCheckOnObserver.IsCheckOn(paras[1].ToString());
            }

            //当QC参数导入时
            if (e.Command is CmdImportQCParameters)
            {
                m_onceImportQC = true;
            }

            //当New Method或者Import时,不管方法之前存没存就重新加载QC信息
            if (e.Command is CmdNewMethod || e.Command is CmdIcpImportMethodFromBatch)
            {
                // This only has an effect during method editing. It takes the flag from the
                // editing method and forces a rebuild on apply.
                if (this.state.EditingMethod)
                {
                    qcCheckOnMethodEditing = QCCheckOnObserver.IsCheckOn(this.state.EditMethodState.EnabledAnalysisMethods);
                    m_onceImportQC = true;
                }
            }

            //当样本类型的Report Template发生变化时
            if (e.Command is CmdSetQCSampleAttribute)
            {
                object[] paras = e.Command.GetParameters();
                // For this command the field name is the third parameter; fields other than
                // ReportTemplate end the handler.
                string fieldname = paras[2].ToString();
                if (fieldname != QCSchema.QCSample.ReportTemplate)
                {
                    return;
                }
                m_onceChangeReportTemplate = true;
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandContextEnd", QCCheckOnObserver.CatFinish);
        }

        private void OnApplyMethodAccomplished(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodAccomplished", QCCheckOnObserver.CatEnter);
            // If editing touched neither QC parameters nor templates, the tables built at batch
            // open stay as they are.
            if (m_onceImportQC || m_onceChangeReportTemplate)
            {
                RegistQCSamples();
            }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodAccomplished", QCCheckOnObserver.CatFinish);
        }

        private void OnMethodEditingEnded(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodEditingEnded", QCCheckOnObserver.CatEnter);
            // Both markers are reset once per editing session, so a later apply without edits does
            // not rebuild.
            m_onceImportQC = false;
            m_onceChangeReportTemplate = false;
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodEditingEnded", QCCheckOnObserver.CatFinish);
        }

        /// <summary>
        /// Returns false for null or empty input, for a missing or empty QcCheckOnFullQuant item, for a
        /// value that is not "True" or "False", and on any parse error. It never throws.
        /// </summary>
        public static bool IsCheckOn(string xmlRawData)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - ISCheckOn", QCCheckOnObserver.CatEnter);
                if (string.IsNullOrEmpty(xmlRawData))
                {
                    return false;
                }
                Dictionary<string, string> methodsXmlDictionary; //从包含参数的xml文档中解析出实际的xml文档
                // The item text is parsed into an item-name to value dictionary, and the
                // QcCheckOnFullQuant entry is looked up by its enum member name.
                methodsXmlDictionary = XmlUtil.ParseXMLMethodItem(xmlRawData);
                string key = EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString();
                string value = methodsXmlDictionary.ContainsKey(key) ? methodsXmlDictionary[key] : string.Empty;
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        // Convert.ToBoolean ignores case and surrounding whitespace, so "true" and
                        // " FALSE " both parse.
                        return Convert.ToBoolean(value);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                // A parse failure is written only when the switch is at Error level or above.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex.Message);
                return false;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finsh - IsCheckOn", QCCheckOnObserver.CatFinish);
            }
        }
    }
}
