namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region 

	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using System.IO;
	using System.Reflection;

    using Infragistics.Win.UltraWinGrid;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    #endregion

    /// <summary>
    /// Represents main form of standard XML config tool
    /// </summary>
	public class QCConfigEditor : Form
	{
        #region Trace categories

        private const string CatBase = "QCConfigEditor";
        private const string CatError = "[ERROR] QCConfigEditor";
        private const string CatWarning = "[WARNING] QCConfigEditor";
        private const string CatVerbose = "[VERBOSE] QCConfigEditor";
        private const string CatEnter = "[ENTER] QCConfigEditor";
        private const string CatFinish = "[FINISH] QCConfigEditor";


        #endregion

        #region Constant

        private const string ToolbarFileNameFormat = "toolbars.{0}";
        
        #endregion

        #region Field

        // private:
        private QCConfigGridControl                     m_grid;
        private QCConfigDataSet                         m_dataset;
        private string                                  m_filename;

        private QCConfigToolbarsManager                 m_toolbarsMgr;
        private Assembly                                m_toolAssembly;

        private QCConfigUIState                         m_uiState = null;
        private bool                                    m_forceClose;

        private SplitContainer                          m_spliter;
        ControlHelpMap m_helpMap;

        #region Windows components

        private System.ComponentModel.IContainer components;

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fullPath"></param>
        public QCConfigEditor(string fullPath)
		{
            m_filename = fullPath;
            InitializeComponent();
            m_helpMap = new ControlHelpMap(this, 25300);

            m_uiState = new QCConfigUIState(this);
            m_toolbarsMgr = new QCConfigToolbarsManager(this);
            m_toolbarsMgr.Customizable = UIConfiguration.ToolbarCustomize;

            // init QCConfig data set
            m_dataset = new QCConfigDataSet();

            m_grid.SetDataSet(m_dataset, this.m_filename);
            m_grid.SetDefaultBehavior();
            m_grid.QCSampleOpen(this.m_filename);

            this._UpdateTitle(null, EventArgs.Empty);

            this.InitTools(this.ToolDefinition);

            // Init position and the size of the window
            Rectangle rect = UIConfiguration.WindowPosition;
            if (Rectangle.Empty == rect)
            {
                this.StartPosition = FormStartPosition.WindowsDefaultBounds;
            }
            else
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = rect.Location;
                this.Size = rect.Size;
            }

            // Init the status of the window
            FormWindowState state = UIConfiguration.WindowState;
            this.WindowState = (FormWindowState.Minimized == state) ? FormWindowState.Normal : state;
		}

        #endregion

        #region Private method

        private void InitTools(string assembly)
        {
            this.m_toolbarsMgr.AddPane("QCConfig", this);
            this.m_toolbarsMgr.BeginInit();

            this.m_grid.ToolbarsManager = this.m_toolbarsMgr;

            try
            {
                this.m_toolAssembly = Assembly.Load(assembly);
                ToolDefinitionAssemblyAttribute tda = ToolDefinitionAssemblyAttribute.GetAttribute(this.m_toolAssembly);
                ToolDefinitions toolDefinitions = tda.LoadDefinitions(this.m_toolAssembly);
                this.m_toolbarsMgr.SetupToolbars(toolDefinitions, this.m_toolAssembly, tda.GetToolResource(this.m_toolAssembly));
            }
            catch (Exception ex)
            {
                UiUtilities.ShowMessage(null, "System Error: Failed to build tools/toolbars\r\n" + ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Trace.WriteLineIf(ts.TraceError, "Failed to build tools/toolbars\r\n" + ex, CatError);
                throw;
            }

            Application.Idle += new EventHandler(this.OnApplicationIdle);
            this.m_toolbarsMgr.EndInit();
        }

        #endregion

        #region Event handler

        
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            this.m_toolbarsMgr.UpdateToolbarsStates();
        }

        /// <summary>
        /// Raises the Load event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.SetupControl(true);
            this.m_toolbarsMgr.UpdateToolbarsStates();
            this.Activate();
        }

        private void SetupControl(bool initilize)
        {
            if (initilize == true)
            {
                this.LoadToolBarsStatus();
            }
        }

        private void LoadToolBarsStatus()
        {
            try
            {
                CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
                StringBuilder path = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
                path.Append(Path.DirectorySeparatorChar);
                path.AppendFormat(ToolbarFileNameFormat, currentCulture.Name);
                this.m_toolbarsMgr.LoadState(path.ToString());
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Exception occurs while loading toolbar status:\r\n" + ex, CatError);
            }
        }

        /// <summary>
        /// Raises the Closing event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "OnClosing", QCConfigEditor.CatVerbose);

            base.OnClosing(e);
            if (e.Cancel)
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Canceled from outside...", QCConfigEditor.CatVerbose);
                return;
            }
            
            if (this.m_forceClose)
            {
                if (this.m_uiState.HasQCSampleForClose)
                {
                    SaveCloseQCSampleHelper.Close(this.m_uiState);
                }
                return;
            }
            else
            {
                if (!SaveCloseQCSampleHelper.AskSaveClose(this.m_uiState))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Raises the Close event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(System.EventArgs e)
        {
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                StringBuilder path = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
                path.Append(Path.DirectorySeparatorChar);
                path.AppendFormat(ToolbarFileNameFormat, currentCulture.Name);
                this.m_toolbarsMgr.SaveState(path.ToString());

            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, "Exception occurs while saving toolbar status:\r\n" + ex, CatError);
            }
            base.OnClosed(e);
        }
               
        #endregion

        #region Method

        internal void ForceClose()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "ForceClose", CatVerbose);

            this.m_forceClose = true;
            this.Close();
        }

        internal void UpdateTitle()
        {
            this.BeginInvoke(new EventHandler(this._UpdateTitle), new object[] { null, null });
        }

        private void _UpdateTitle(object sender, EventArgs e)
        {
            StringBuilder title = new StringBuilder(QCTableConfiguration.AppTitleQCConfig);

            if (this.m_uiState.HasQCSampleForClose)
            {
                string current = this.m_grid.CurrentFilePath;
                string directory = Path.GetDirectoryName(current.TrimEnd('/').TrimEnd('\\'));
                string[] pathList = directory.Split(Path.DirectorySeparatorChar); 
                title.Append(" - " + pathList[pathList.Length - 1]);
            }

            this.Text = title.ToString();
        }

        private void ShowISTDTable()
        {
            if (null == this.m_spliter)
            {
                this.m_spliter = new SplitContainer();
            }

            try
            {
                this.SuspendLayout();
                this.m_spliter.Name = "m_spliter";
                this.m_spliter.Dock = DockStyle.Fill;
                this.m_spliter.Orientation = Orientation.Horizontal;
                this.m_spliter.BorderStyle = BorderStyle.FixedSingle;

                this.m_spliter.Panel1.Controls.Add(this.m_grid);
                this.m_grid.Dock = DockStyle.Fill;

                this.Controls.Add(this.m_spliter);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        #endregion

        #region Property

        internal QCConfigUIState UiState
        {
            get { return this.m_uiState; }
        }

        internal QCConfigGridControl QCConfigGridControl
        {
            get
            {
                return this.m_grid;
            }
        }

        internal QCConfigToolbarsManager ToolbarsManager
        {
            get { return this.m_toolbarsMgr; }
        }

        #endregion

        #region Workaround

        internal void QCProcessTabKey(bool forward)
        {
            this.ProcessTabKey(forward);
        }

        #endregion

        #region Event handler

        private void OnMenuFileOpenClick(object sender, EventArgs e)
        {
            UltraGridColumn colFilter = this.m_grid.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName].Columns[QCSchema.QCSample.FilterMeasuredValue];
            UltraGridColumn colMain = this.m_grid.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName].Columns[QCSchema.QCSample.MainMeasuredValue];

            MessageBox.Show("Filter: "+colFilter.Width.ToString()+" Main: "+colMain.Width.ToString());
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            if (disposing && m_helpMap != null)
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Windows components

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QCConfigEditor));
            this.m_grid = new QCConfigGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.Exporting = false;
            this.m_grid.Name = "m_grid";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grid);
            this.HelpButton = true;
            this.Name = "QCConfigEditor";
            this.ShowIcon = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        #region Internal item

        public string ToolDefinition = "QuantIcpTools";

        #endregion

    }

}
