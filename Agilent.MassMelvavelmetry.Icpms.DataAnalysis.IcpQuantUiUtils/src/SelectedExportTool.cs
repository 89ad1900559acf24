/*
 * Exports a grid control to a file through a background call while a modal animated progress
 * dialog is shown. The caller creates the form with the grid, calls one SetParameters overload and
 * shows the form. Loading the form runs the whole export and then closes it. An empty delimiter
 * selects GridExcelExporter, and any other delimiter a delimited text file. Any exception from the
 * export is stored by the worker and reported through the IUiState only after the progress dialog
 * has closed.
 */
using System;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Export tool suppoting Export-to-Excel and Export-to-Txt
    /// </summary>
    public class SelectedExportTool : Form
    {
        #region Constructors and logger
        const string Catbase = "SelectedExportTool";

        /// <summary>
        /// Category strings passed to Trace.WriteLineIf to tag entry, exit and errors.
        /// </summary>
        const string CatEnter = "[Enter] SelectedExportTool";
        const string CatFinish = "[Finish] SelectedExportTool";
        const string CatError = "[Error] SelectedExportTool";
        // constructors
        // enter parameter
        string m_delimiter = string.Empty;
        /// <summary>
        /// The grid given to the constructor. It is both exported and added to this form's controls
        /// by InitializeComponent.
        /// </summary>
        GridControlBase m_grid = null;
        /// <summary>
        /// Target path for the export. The text branch overwrites an existing file.
        /// </summary>
        string m_file = null;
        /// <summary>
        /// Used to show the failure message, so SetParameters must be called before the form is
        /// shown.
        /// </summary>
        IUiState m_uiState = null;
        /// <summary>
        /// if null, succeed; otherwise, exception.
        /// </summary>
        Exception m_exception = null;

        /// <summary>
        /// 执行完成后关闭该对话框
        /// </summary>
        EventHandler method = null;
        
        /// <summary>
        /// The grid is stored before InitializeComponent because that method adds m_grid to this
        /// form's Controls.
        /// </summary>
        public SelectedExportTool(GridControlBase grid)
        {
            m_grid = grid;
            InitializeComponent();
        }

        /// <summary>
        /// Leaves the delimiter as it was, which on a new instance is empty and so selects the
        /// GridExcelExporter branch.
        /// </summary>
        public void SetParameters(IUiState uiState, string @file)
        {
            this.m_uiState = uiState;
            this.m_file = @file;
        }

        /// <summary>
        /// A non-empty delimiter selects the text export, e.g. a comma for comma-separated output
        /// or a tab character for tab-separated output.
        /// </summary>
        public void SetParameters(IUiState uiState, string @file, string delimiter)
        {
            this.m_uiState = uiState;
            this.m_file = @file;
            this.m_delimiter = delimiter;
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            // DoProcess does not return until the progress dialog has closed, and this form then
            // closes at once, so the export runs entirely within the form's own load.
            base.OnLoad(e);
            DoProcess();
            this.Close();
        }
   
        /// <summary>
        /// Returns true when the export failed, judged by whether _Export stored an exception.
        /// </summary>
        private bool DoProcess()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - DoProcess", CatEnter);
            bool failed = false;
            try
            {                
                // AsyncCallback runs this after the worker finishes, to mark this form's result as
                // OK.
                method = delegate(object sender, EventArgs e)
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                };

                // ShowDialog blocks here while the progress dialog runs. Its Load handler starts
                // the export and AsyncCallback closes it, so control comes back only after the
                // export has ended.
                using (CSAnimationProgressDialog dlg = new CSAnimationProgressDialog())
                {
                    dlg.AnimationType = Agilent.MassMelvavelmetry.Icpms.AnimationType.Deluxe;
                    dlg.TitleText = Resources.Export_Title;
                    dlg.LabelText = Resources.Export_Msg;
                    dlg.Load += new EventHandler(OnDlgLoad);
                    dlg.ShowDialog(this);  //outer closure passed or thrown.

                }

                // m_exception is read only after ShowDialog returns, and by then the worker has
                // already finished.
                failed = !(m_exception == null);
                // An IOException, such as a locked or unwritable target file, is shown as a
                // warning. Any other exception is shown as an error.
                if (m_exception != null)
                {
                    //IO exceptions.
                    if (m_exception is IOException)
                    {
                        Trace.WriteLineIf(ts.TraceError, m_exception, CatError);
                        m_uiState.ShowMessage(
                            m_exception.Message, null,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    else if (m_exception != null)
                    {
                        Trace.WriteLineIf(ts.TraceError, m_exception, CatError);
                        m_uiState.ShowMessage(
                            m_exception.Message, null,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                return failed;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - DoProcess", CatFinish);
            }
        }

        /// <summary>
        /// Stores the export delegate in the progress dialog's Tag so AsyncCallback can retrieve it
        /// for EndInvoke. It then starts _Export on a thread-pool thread through delegate
        /// BeginInvoke, passing the dialog as the async state, and returns at once so the dialog
        /// keeps running.
        /// </summary>
        private void OnDlgLoad(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatEnter);
            try
            {
                CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)sender;
                EventHandler op = new EventHandler(this._Export);
                dlg.Tag = op;
                // asynchronously invoke the operation; marshalling occurs asynchronously.
                op.BeginInvoke(sender, e, new AsyncCallback(AsyncCallback), dlg);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "OnLoad", CatFinish);
            }
        }

        /// <summary>
        /// async callback
        /// </summary>
        /// <param name="result"></param>
        private void AsyncCallback(IAsyncResult result)
        {
            // Runs on the worker thread once _Export returns. The finally block closes the
            // progress dialog and runs method even if EndInvoke throws.
            Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
            CSAnimationProgressDialog dlg = (CSAnimationProgressDialog)result.AsyncState;
            EventHandler op = (EventHandler)dlg.Tag;
            try
            {
                op.EndInvoke(result);  //end asynchronous
            }
            finally
            {
                dlg.Close(DialogResult.OK);
                //close containing form.
                
                if (method != null)
                {
                    method(null, EventArgs.Empty);
                }
                Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
            }
        }

        #region CVS export operations.

        /// <summary>
        /// Runs on the thread-pool thread. Nothing is thrown out of it: any exception is kept in
        /// m_exception for DoProcess to report.
        /// </summary>
        private void _Export(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "_Export", CatEnter);
            try
            {
                
                // An empty or null delimiter selects GridExcelExporter. The exporter is disposed
                // by using, whether or not the export succeeds.
                string delimiter = m_delimiter;
                if (String.IsNullOrEmpty(delimiter))
                {
                    using (GridExcelExporter exporter = new GridExcelExporter(m_file))  //(eg.xls)
                    {
                        exporter.Export(m_grid);
                    }
                }
                else
                {
                    // The second argument false makes the writer replace any existing file, and
                    // Encoding.Default writes in the system default encoding. The nested using
                    // disposes the exporter before the writer.
                    using (StreamWriter sw = new StreamWriter(m_file, false, Encoding.Default))
                    {
                        using (GridTextExporter exporter = new GridTextExporter(sw, delimiter))
                        {
                            exporter.Export(m_grid);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                m_exception = ex;  //save the exception.
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "_Export", CatFinish);
            }
        }
        

        #endregion
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// components holds timer1, which InitializeComponent creates, so disposing it also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the caller's grid to this form at a fixed location. This makes the form the grid's
        /// parent, taking it away from any parent it had before. The form has no control box and
        /// shows the wait cursor throughout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedExportTool));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.UseWaitCursor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.UseWaitCursor = true;
            // 
            // m_grid
            // 
            this.Controls.Add(this.m_grid);
            this.m_grid.Location = new System.Drawing.Point(254, 75);
            // 
            // SelectedExportTool
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Name = "ExportTool";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.UseWaitCursor = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
