/*
 * Provides a disposable abstract base for batch analyses that tracks a processing state, passes
 * accept and reject of changes to the data set a subclass supplies, and writes trace messages. The
 * constructor sets the state to Initialized, and IsDirty reports true until a subclass sets it to
 * Processed. Each trace message gets the cached trace string appended, and each write depends on a
 * level of ts.
 */
using System;
using System.Diagnostics;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    /// <summary>
    /// Base class for all types of analysis
    /// </summary>
    public abstract partial class BatchAnalysisBase : IDisposable
    {
        #region Public Methods

        public abstract BatchDataSet DataSet { get; }

        protected abstract string GetTraceString();

        protected readonly string Unknown = "Unknown";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor of the base class
        /// </summary>
        protected BatchAnalysisBase() 
        {
            state = ProcessingState.Initialized;
        }

        /// <summary>
        /// Destructor of the base class
        /// </summary>
        ~BatchAnalysisBase()
        {
            Dispose(false);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Traces first, then runs Dispose(true) and suppresses finalization, so the finalizer's
        /// Dispose(false) does not run as well.
        /// </summary>
        public void Dispose()
        {
            TraceInfoMessage("Disposing");
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing by default. Overrides get disposing false when called from the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }

        #endregion

        #region Protected Properties

        protected ProcessingState State
        {
            get { return this.state; }
            set { this.state = value; }
        }

        public virtual string TraceString
        {
            get
            {
                // Built once on first use and cached, so later changes in what GetTraceString
                // would return are not shown. A null result is recomputed on every read.
                if (this.traceString == null)
                {
                    this.traceString = this.GetTraceString();
                }
                return this.traceString;
            }
        }

        #endregion

        #region Public Methods

        public bool IsDirty()
        {
            // Any state other than Processed, including Initialized, counts as dirty.
            return state != ProcessingState.Processed;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Accept and reject act only on DataSet and leave State unchanged.
        /// </summary>
        protected virtual void AcceptChanges()
        {
            this.DataSet.AcceptChanges();
            this.TraceInfoMessage("DataSet changes accepted");
        }

        protected virtual void RejectChanges()
        {
            this.DataSet.RejectChanges();
            this.TraceInfoMessage("DataSet changes rejected");
        }

        protected void TraceInfoMessage(string msg)
        {
            if (ts.TraceInfo)
            {
                // Message and trace string are joined with no separator, so any spacing must come
                // from the trace string.
                Trace.WriteLine(msg + this.TraceString);
            }
        }

        protected abstract string ErrorCategory { get; }

        protected abstract string WarningCategory { get; }

        protected abstract string InfoCategory { get; }

        protected void TraceWarningMessage(string msg)
        {
            if (ts.TraceWarning)
            {
                Trace.WriteLine(msg + this.TraceString);
            }
        }

        protected void TraceErrorMessage(string msg)
        {
            if (ts.TraceError)
            {
                Trace.WriteLine(msg + this.TraceString);
            }
        }

        protected void TraceException(string msg, Exception e)
        {

            // Exceptions are traced only when the info level is on, though they are written under
            // ErrorCategory. Only e.Message is included, not the stack trace.
            if (ts.TraceInfo)
            {
                StringBuilder exceptionMsg = new StringBuilder(1024);

                exceptionMsg.Remove(0, exceptionMsg.Length);
                exceptionMsg.Append(msg);
                exceptionMsg.Append(this.TraceString);
                exceptionMsg.Append(", exception message: ");
                exceptionMsg.Append(e.Message);

                Trace.WriteLine(exceptionMsg.ToString(), this.ErrorCategory);
            }
        }

        #endregion

        #region Private Fields

        private string traceString;
        private ProcessingState state;

        #endregion
    }
}
