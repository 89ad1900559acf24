/*
 * Opens a standard data file into the current edit-method state, optionally asking the user first,
 * then integrates it on a worker thread while a modal progress dialog is shown. Each static Do
 * overload builds a short-lived helper, sets the path (and, for the single-path overload, the
 * force flag) and runs _Do. _Do may ask whether to continue, shows a directory picker when no path
 * is set, and then calls _OpenStandardData. The progress dialog's Load handler starts the
 * open-and-integrate work asynchronously, and the completion callback closes the dialog. An
 * exception from the worker is stored in m_exception and rethrown as a UIException on the calling
 * thread once the dialog returns.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Security.Permissions;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Form = System.Windows.Forms.Form;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This class is used to check the edited quant method/result and let
    /// user decide whether they want to save the result and then open the 
    /// other standard, sample data files. Or else the log may not save all
    /// the changes history.
    /// </summary>
    /// <remarks>
    /// New Standard Data files are always opened with the integration parameters also being loaded. 
    /// </remarks>
    public sealed class OpenStandardDataFileHelper : IDisposable
    {
        /// <summary>
        /// Trace categories that tag entry, exit and error messages from this helper.
        /// </summary>
        private const string CatEnter = "[ENTER] OpenStandardDataFileHelper";
        private const string CatFinish = "[FINISH] OpenStandardDataFileHelper";
        private const string CatError = "[ERROR] OpenStandardDataFileHelper";

        #region members
        /// <summary>
        /// Set by the constructor and used for every command, prompt and dialog owner; Dispose
        /// clears it, so an instance serves one run only.
        /// </summary>
        private IUiState m_uiState;
        /// <summary>
        /// Path handed to the open command; set by a Do overload or, when empty, by the directory
        /// picker.
        /// </summary>
        private string m_standardDataFile;
        /// <summary>
        /// Written on the worker thread when opening fails and read on the UI thread after the
        /// progress dialog closes, carrying the error across threads.
        /// </summary>
        private Exception m_exception;
        /// <summary>
        /// True only for Do(uiState, standardDataFile), where it skips the confirmation prompt.
        /// </summary>
        private bool m_forceOpen;
        #endregion

        #region constructor

        /// <summary>
        /// Private, so instances come only from the static Do overloads, which dispose them after a
        /// single run.
        /// </summary>
        private OpenStandardDataFileHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);
            m_uiState = uiState;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Called by the using blocks in Do right after _Do returns or throws; it drops the
        /// references the helper holds.
        /// </summary>
        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
            m_uiState = null;
            m_standardDataFile = null;
            m_exception = null;
        }

        #endregion

        #region helper
        /// <summary>
        /// Ask user if they want to save editing data and then create an instance of the class
        /// and run it with a try-catch-finally block
        /// </summary>
        /// <param name="uiState">project ui state</param>
        /// <returns>
        ///     true   - succeed in opening standard data file
        ///     false  - fail to open standard data file
        /// </returns>
        public static bool Do(IUiState uiState)
        {
            // Passes no batch file, so _Do falls through to the directory picker.
            return Do(uiState, null, null);
        }
        /// <summary>
        /// batchFile becomes the path to open while m_forceOpen stays false, so the user is still
        /// asked when standard data is already open; a null or empty batchFile leads to the picker.
        /// </summary>
        public static bool Do(IUiState uiState, string batchFolder, string batchFile)
        {
            if (null == uiState)
            {
                throw new ArgumentNullException("uiState");
            }
            // The using block disposes the helper even when _Do throws a UIException.
            using (OpenStandardDataFileHelper helper = new OpenStandardDataFileHelper(uiState))
            {
                helper.m_standardDataFile = batchFile;
                return helper._Do();
            }
        }

        /// <summary>
        /// Opens the given path without the open-another prompt because m_forceOpen is set; an
        /// empty path still falls back to the picker.
        /// </summary>
        public static bool Do(IUiState uiState, string standardDataFile)
        {
            if (null == uiState)
            {
                throw new ArgumentNullException("uiState");
            }
            using (OpenStandardDataFileHelper helper = new OpenStandardDataFileHelper(uiState))
            {
                helper.m_standardDataFile = standardDataFile;
                helper.m_forceOpen = true;
                return helper._Do();
            }
        }

        /// <summary>
        /// check the method / result dirty flag and ask user
        /// if they want to save and open another standard data file
        /// </summary>
        /// <returns>
        ///     true   - ok to open standard data file
        ///     false  - not ok to open standard data file
        /// </returns>
        private bool _Do()
        {
            // The prompt appears only when not forced and standard data is already open; a first
            // open goes straight on.
            if (!m_forceOpen && m_uiState.EditMethodState.IsOpenStandardData)
            {
                if (m_uiState.EditMethodState.IsOpenStandardData || m_uiState.EditMethodState.IsDirty)
                {
                    //Another standard data file is opened now, reopen standard data file?
                    string message = MethodTableConfiguration.PromptOpenStandardDataOneMore;
                    // Only Yes continues; Cancel and No both abort with false.
                    DialogResult dialogResult = m_uiState.ShowMessage(message, null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (DialogResult.Cancel == dialogResult || DialogResult.No == dialogResult)
                    {
                        return false;
                    }
                }
            }
            // The picker is shown only when no path is set; cancelling it returns false without
            // opening anything.
            if (string.IsNullOrEmpty(m_standardDataFile) && !ShowOpenDialog())
            {
                return false;
            }
            // A failed open surfaces as a UIException from _OpenStandardData rather than as false.
            return _OpenStandardData();
        }

        private bool ShowOpenDialog()
        {
            // Demands unmanaged-code permission before the picker is shown; a caller without it
            // gets a SecurityException here.
            SecurityPermission security = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            security.Demand();

            // GetFullPath resolves a relative batch directory; when that directory does not exist,
            // InitialDir is left null so the dialog uses its own default.
            string initialDir = System.IO.Path.GetFullPath(m_uiState.BatchDirectory);
            string standardDataFilesString = null;
            using (StandardDataDirectoriesDialog standardDataDialog = new StandardDataDirectoriesDialog())
            {
                standardDataDialog.AllowMultiSelect = false;
                standardDataDialog.DirectoryMustExist = true;
                standardDataDialog.Title = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DlgTitle_StandardData;
                standardDataDialog.InitialDir = (System.IO.Directory.Exists(initialDir) ? initialDir : null);
                standardDataDialog.HelpFile = UiUtilities.HelpFile;
                // Filter in null-separated form: display text, then the *.d pattern, ended by a
                // double null.
                standardDataDialog.FileTypeDisplay = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DlgFilter_StdData + " (*.d)\0*.d\0\0";
                standardDataDialog.HelpTopicId = HelpIds.HIDD_COMMON_FILE_SELECT;

                // Returns false on cancel, leaving m_standardDataFile unchanged.
                if (!standardDataDialog.ShowDialog(this.m_uiState.MainFrame))
                {
                    return false;
                }
                // The selected directory string replaces the path; if it comes back null, the
                // method reports false below.
                standardDataFilesString = standardDataDialog.Directories;
                m_standardDataFile = standardDataFilesString;
            }
            if (null == m_standardDataFile)
            {
                return false;
            }
            return true;
        }

        private bool _OpenStandardData()
        {
            // ShowDialog blocks until AsyncCallback closes the dialog, so the background work has
            // finished before m_exception is checked.
            using (CSAnimationProgressDialog progress = new CSAnimationProgressDialog())
            {
                progress.AnimationType = AnimationType.Page;
                progress.TitleText = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.OpenStandard_Title;
                progress.LabelText = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.OpenStandardData_Msg;
                // The Load subscription must be in place before ShowDialog, because Load is what
                // starts the work.
                progress.Load += new EventHandler(OnLoad);
                progress.ShowDialog(this.m_uiState.MainFrame);
            }

            if (m_exception != null)
            {
                // Wraps the worker's exception, keeping its message and the original as the inner
                // exception.
                throw new UIException(m_exception.Message, m_exception);
            }
            return true;
        }

        /// <summary>
        /// start _OpenStandardData in another thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);

            try
            {
                CSAnimationProgressDialog progress = (CSAnimationProgressDialog)sender;
                // The delegate is kept in Tag so AsyncCallback can call EndInvoke on the same
                // delegate that began the call; BeginInvoke runs _OpenStandardData on a
                // thread-pool thread and passes the dialog as async state.
                EventHandler handler = new EventHandler(_OpenStandardData);
                progress.Tag = handler;
                handler.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), progress);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }

        /// <summary>
        /// when _OpenStandardData is finished, we need to close the progress dialog
        /// </summary>
        /// <param name="result"></param>
        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);

            // AsyncState is the progress dialog passed to BeginInvoke in OnLoad.
            CSAnimationProgressDialog progress = (CSAnimationProgressDialog)result.AsyncState;
            EventHandler handler = (EventHandler)progress.Tag;
            try
            {
                // Completes the asynchronous call; errors from the work itself have already been
                // caught into m_exception.
                handler.EndInvoke(result);
            }
            finally
            {
                // Closing in finally matters: without it the modal ShowDialog in _OpenStandardData
                // would never return.
                progress.Close(DialogResult.OK);
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The open command must run first, because the integration
        /// steps work on the data set it loads.
        /// </summary>
        private void _OpenStandardData(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_OpenStandardData", CatEnter);
            try
            {
                //CmdOpenIntegStandardData
                m_uiState.ExecuteCommand(typeof(CmdOpenIntegStandardData), m_standardDataFile);

                // In Chromatogram mode, default attributes must be written before integration. The
                // method-data-set pass then runs after the full integration.
                if (AnalysisMode.Chromatogram.ToString() == m_uiState.EditMethodState.CurrentAnalysisMode)
                {
                    //SI Quantitation mode, we need to integrate with default parameters when open new batch data
                    IntegrateWithDefaultParam();
                    IntegrateForMethodDataSet(); 
                }
                else if (AnalysisMode.Timechart.ToString() == m_uiState.EditMethodState.CurrentAnalysisMode)
                {
                    //Timechart Quantitation mode, we need to integrate for the method data set when open new batch data
                    IntegrateForMethodDataSet();
                }
                else
                {
                    // Any other analysis mode opens the data without integrating it and asserts in
                    // debug builds.
                    Debug.Assert(false);
                }
            }
            catch (Exception ex)
            {
                // Swallowed here and stored so _OpenStandardData() can rethrow it on the UI
                // thread.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                m_exception = ex;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_OpenStandardData", CatFinish);
            }
        }
        #endregion

        #region helper - integration
        /// <summary>
        /// Integrate with default parameters just like in integrate teq method dataset
        /// </summary>
        private void IntegrateWithDefaultParam()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - IntegrateWithDefaultParam", CatEnter);

            try
            {
                // Collects the ID of every target compound in the integration standard data set,
                // so all compounds get the defaults, not only those used by the method.
                List<Int16> ids = new List<short>();
                foreach (QuantitationDataSet.TargetCompoundRow row in m_uiState.EditMethodState.IntegStdDataSet.TargetCompound.Rows)
                {
                    ids.Add(row.CompoundID);
                }
                // The attributes are set before integrating, so the integrate command uses the
                // default integrator, parameters and filters.
                m_uiState.ExecuteCommand(typeof(CmdSetIntegStdTargetCompoundAttribute), ids.ToArray(), GetDefaultAttributes());
                m_uiState.ExecuteCommand(typeof(CmdIntegrateIntegStandardData), ids.ToArray());
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                // Rethrows with the stack intact; the worker's catch in _OpenStandardData then
                // records it.
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - IntegrateWithDefaultParam", CatFinish);
            }
        }

        /// <summary>
        /// Creates the default attributes name/Values collection
        /// </summary>
        /// <returns></returns>
        private NameValue[] GetDefaultAttributes()
        {
            // Always yields five pairs in this order: integrator name, parameter XML, filter type,
            // threshold value and maximum peak count.
            List<NameValue> attributes = new List<NameValue>();

            // Filter defaults come from the factory's general integrator, while peak-find
            // parameters come from a separate new GeneralIntegrator.
            IIntegrator integrator = IntegratorFactory.GetIntegrator(IntegratorType.General);
            IPSetPeakFilter peakFilterParam =  integrator.PeakFilters;

            GeneralIntegrator generalIntegrator = new GeneralIntegrator();
            IPSetPeakFind peakFind = generalIntegrator.Parameters;

            string integratorName = IntegratorType.General.ToString();
            attributes.Add(new NameValue(TargetCompound.Integrator, integratorName));

            // Without peak-find parameters the IntegrationParameters attribute is stored as null
            // instead of XML.
            if (null == peakFind)
            {
                attributes.Add(new NameValue(TargetCompound.IntegrationParameters, null));
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                // The parameters are serialized into the builder as XML text; the writers are
                // disposed before builder.ToString() so all output is flushed.
                using (StringWriter stringWriter = new StringWriter(builder))
                {
                    using (XmlTextWriter writer = new XmlTextWriter(stringWriter))
                    {
                        peakFind.WriteXml(writer);
                    }
                }
                attributes.Add(new NameValue(TargetCompound.IntegrationParameters, builder.ToString()));
            }

            PeakFilterType peakFilter = peakFilterParam.PeakFilter;
            // The filter type is stored as the enum's ToString() text.
            attributes.Add(new NameValue(TargetCompound.PeakFilterThreshold, peakFilter.ToString()));

            double peakFilterThresholdValue = 0;
            // Flags are tested in a fixed order and the first one set wins; for example, with both
            // PeakAreaPctThreshold and PeakHeightAbsThreshold set, the area-percent value is used.
            // With none set, the value stays 0.
            if (PeakFilterType.PeakAreaAbsThreshold == (peakFilter & PeakFilterType.PeakAreaAbsThreshold))
            {
                peakFilterThresholdValue = peakFilterParam.PeakAreaAbsThreshold;
            }
            else if (PeakFilterType.PeakAreaPctThreshold == (peakFilter & PeakFilterType.PeakAreaPctThreshold))
            {
                peakFilterThresholdValue = peakFilterParam.PeakAreaPctThreshold;
            }
            else if (PeakFilterType.PeakHeightAbsThreshold == (peakFilter & PeakFilterType.PeakHeightAbsThreshold))
            {
                peakFilterThresholdValue = peakFilterParam.PeakHeightAbsThreshold;
            }
            else if (PeakFilterType.PeakHeightPctThreshold == (peakFilter & PeakFilterType.PeakHeightPctThreshold))
            {
                peakFilterThresholdValue = peakFilterParam.PeakHeightPctThreshold;
            }
            attributes.Add(new NameValue(TargetCompound.PeakFilterThresholdValue, peakFilterThresholdValue));

            int maximumPeakCount = (int)peakFilterParam.MaximumPeakCount;
            attributes.Add(new NameValue(TargetCompound.ThresholdNumberOfPeaks, maximumPeakCount));

            return attributes.ToArray();
        }

        /// <summary>
        /// Timechart counterpart of IntegrateWithDefaultParam: same compound IDs and command order,
        /// but the attributes come from GetTimechartDefaultAttributes.
        /// </summary>
        private void TimechartIntegrateWithDefaultParam()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - TimechartIntegrateWithDefaultParam", CatEnter);

            try
            {
                List<Int16> ids = new List<short>();
                foreach (QuantitationDataSet.TargetCompoundRow row in m_uiState.EditMethodState.IntegStdDataSet.TargetCompound.Rows)
                {
                    ids.Add(row.CompoundID);
                }
                m_uiState.ExecuteCommand(typeof(CmdSetIntegStdTargetCompoundAttribute), ids.ToArray(), GetTimechartDefaultAttributes());
                m_uiState.ExecuteCommand(typeof(CmdIntegrateIntegStandardData), ids.ToArray());
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - TimechartIntegrateWithDefaultParam", CatFinish);
            }
        }

        private NameValue[] GetTimechartDefaultAttributes()
        {
            // Width, offset and polymer background percent all default to zero, each written as
            // the string "0".
            Dictionary<string, string> D_paramXMLItems = new Dictionary<string,string>();
            D_paramXMLItems.Add(TimechartIntegParamXmlItems.TimechartIntegWidth.ToString(), 0.0.ToString());
            D_paramXMLItems.Add(TimechartIntegParamXmlItems.TimechartIntegOffset.ToString(), 0.0.ToString());
            D_paramXMLItems.Add(TimechartIntegParamXmlItems.PolymerBackgroundPercent.ToString(), 0.ToString());
            // The dictionary becomes a single IntegrationParameters XML attribute.
            string integrateParamXML = XmlUtil.BuildXMLMethodItem(D_paramXMLItems);
            List<NameValue> attributes = new List<NameValue>();
            attributes.Add(new NameValue(TargetCompound.IntegrationParameters, integrateParamXML));
            // The same dictionary instance is also stored on the edit method state.
            this.m_uiState.EditMethodState.TimechartIntegParamXML = D_paramXMLItems;
            return attributes.ToArray();
        }

        /// <summary>
        /// integrate the standard data for the compounds used in the method data set
        /// </summary>
        private void IntegrateForMethodDataSet()
        {
            // When there are no method data set rows, nothing is integrated and no command runs.
            QuantitationDataSet.TargetCompoundRow[] rows = m_uiState.EditMethodState.GetMethodDataSetTargetCompoundRows();
            if (null == rows)
            {
                return;
            }
            List<Int16> referenceCount = new List<short>();
            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                // Only compounds with a non-null, true FQUsedFlag count; the null check comes
                // first because reading a null column through the typed accessor throws.
                if (!row.IsFQUsedFlagNull() && row.FQUsedFlag)
                {
                    // Removes duplicates and keeps first-seen order; for example, flagged rows
                    // with IDs 3, 5, 3 give [3, 5].
                    if (!referenceCount.Contains(row.CompoundID))
                    {
                        referenceCount.Add(row.CompoundID);
                    }
                }
            }

            // Runs even when the list is empty.
            m_uiState.ExecuteCommand(typeof(CmdIntegrateIntegStandardDataForMethodDataSet), referenceCount.ToArray());
        }
        #endregion
    }
}
