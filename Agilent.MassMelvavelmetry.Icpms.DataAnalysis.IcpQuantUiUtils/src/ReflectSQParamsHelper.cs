/*
 * Runs the CmdIcpReflectSQParams command for the current batch and sample under a wait cursor. The
 * constructor gathers the batch ID, the sample ID and the editing-method flag from the UI state.
 * When no sample is selected, it falls back to the first row of the batch, and it records a
 * failure if no sample ID is found. Do then either returns false for that failure or runs the
 * command synchronously. In both cases, a stored exception is raised as a UIException when the
 * call ends.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Diagnostics;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public sealed class ReflectSQParamsHelper : IDisposable
    {
        #region const
        private const string CatBase="ReflectSQParamsHelper";
        private const string CatEnter = "[ENTER]ReflectSQParamsHelper";
        private const string CatFinish = "[FINISH]ReflectSQParamsHelper";
        private const string CatError = "[ERROR]ReflectSQParamsHelper";
        private const string CatInfo="[INFO]ReflectSQParamsHelper";
        #endregion

        #region field
        private IUiState m_uiState;
        /// <summary>
        /// SetCmdParameters or _Reflect sets this field, and the finally block in _Do raises it.
        /// </summary>
        private Exception m_exception;

        private short m_batchID;
        private short m_sampleID;
        private bool m_editMethod;
        /// <summary>
        /// True when the parameters could not be gathered; _Do then skips the command.
        /// </summary>
        private bool m_failSetParams;
        #endregion

        #region construct DO methods
        /// <summary>
        /// A null uiState does not throw here. Reading it in SetCmdParameters fails inside that
        /// method's try block, and _Do then raises the failure as a UIException.
        /// </summary>
        public static bool Do(IUiState uiState)
        {
            using (ReflectSQParamsHelper x = new ReflectSQParamsHelper(uiState)) 
            {
                return x._Do();
            }
        }
        #endregion

        #region constructor

        private ReflectSQParamsHelper(IUiState uiState)
        {
            ObjectTrack.Created(this);
            this.m_uiState = uiState;
            // The parameters are read once, at construction, so the command uses the batch and
            // sample that were selected when Do was called.
            SetCmdParameters();
        }
        #endregion

        #region method
        #region IDisposable member

        public void Dispose()
        {
            ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
            this.m_uiState = null;
            this.m_exception = null;
        }
        #endregion

        #region process method

        private bool _Do()
        {
            // The finally block runs on both branches, so a stored exception turns the false
            // return into a thrown UIException. For example, an invalid sample ID reaches the
            // false branch and then throws.
            try
            {
                if (this.m_failSetParams)
                {
                    return false;
                }
                else
                {
                    using (new ShowWaitCursor())
                    {
                        // _Reflect is called directly on the calling thread, and the wait cursor
                        // stays up for the length of the command.
                        _Reflect(null, EventArgs.Empty);
                    }
                    return true;
                }
            }
            finally
            {
                if (null != m_exception)
                {
                    throw new UIException(m_exception.Message, m_exception);
                }
            }
        }

        private void SetCmdParameters()
        {
            try
            {
                this.m_batchID = this.m_uiState.CurrentBatchId;
                this.m_sampleID = this.m_uiState.CurrentSampleId;
                // -1 means no current sample, so the batch table is filtered by batch ID. Example:
                // batch 3 gives the filter "BatchID = 3" and the SampleID of the first matching
                // row is used; with no rows, the ID stays -1.
                if (-1 == this.m_sampleID)
                {
                    Trace.WriteLineIf(ts.TraceInfo, "SampleId == -1", CatInfo);
                    StringBuilder builder = new StringBuilder();
                    builder.AppendFormat("BatchID = {0}", this.m_batchID);
                    IDataRow[] rows = this.m_uiState.BatchDataSet.BatchTable.Select(builder.ToString());
                    if (0 != rows.Length)
                    {
                        this.m_sampleID = (short)rows[0][Schema.Batch.SampleID];
                    }
                }
                this.m_editMethod = this.m_uiState.EditingMethod;
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                this.m_failSetParams = true;
                this.m_exception = x;
            }
            finally
            {
                // This check sits in finally so it applies whether or not the lookup threw. A -1
                // here replaces any caught exception with the invalid sample ID message. If
                // reading the state throws before the sample ID is set, the ID is still 0 and the
                // caught exception is kept.
                if(-1==this.m_sampleID)
                {
                    m_failSetParams = true;
                    this.m_exception=new ApplicationException(Resources.Msg_InvalidSampleID);
                }
            }
        }

        private void _StartProcess()
        {
            using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
            {
                dlg.AnimationType = AnimationType.AVI;
                dlg.TitleText = "Test";
                dlg.LabelText = "Testing...";
                dlg.Load += new EventHandler(OnLoad);
                dlg.ShowDialog(this.m_uiState.MainFrame);
            }
        }
        #endregion

        #region helper
        private void OnLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                CSAnimationProgressDialog progressDlg = (CSAnimationProgressDialog)sender;
                EventHandler proc = new EventHandler(_Reflect);
                progressDlg.Tag = proc;
                proc.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), progressDlg);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }

        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
            CSAnimationProgressDialog progressDlg = (CSAnimationProgressDialog)result.AsyncState;
            EventHandler proc = (EventHandler)progressDlg.Tag;

            try
            {
                proc.EndInvoke(result);
            }
            finally
            {
                try
                {
                    progressDlg.Close(DialogResult.OK);
                }
                catch (Exception x)
                {
                    Trace.WriteLineIf(ts.TraceError, x, CatError);
                }
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }
                
        private void _Reflect(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_Reflect", CatEnter);
            try
            {
                // Any exception is kept rather than thrown, so the finally block in _Do can raise
                // it as a UIException.
                this.m_uiState.ExecuteCommand(typeof(CmdIcpReflectSQParams),this.m_batchID,this.m_sampleID,this.m_editMethod);
            }
            catch (Exception x)
            {
                Trace.WriteLineIf(ts.TraceError, x, CatError);
                this.m_exception = x;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_Reflect", CatFinish);
            }
        }
        #endregion

        #endregion
    }
}
