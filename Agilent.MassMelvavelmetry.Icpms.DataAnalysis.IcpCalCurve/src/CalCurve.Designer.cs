namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class CalCurve
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.m_grid = new CalibrationGrid();
            this.m_plot = new CalCurvePlot(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_plot)).BeginInit();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(455, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 459);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // m_grid
            // 
            this.m_grid.ApplyRjctToAllSamples = false;
            this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grid.Location = new System.Drawing.Point(458, 0);
            this.m_grid.Name = "m_grid";
            this.m_grid.Size = new System.Drawing.Size(459, 459);
            this.m_grid.TabIndex = 2;
            // 
            // m_plot
            // 
            this.m_plot.AnchorColumns = ((short)(0));
            this.m_plot.AnchorRows = ((short)(0));
            this.m_plot.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_plot.Location = new System.Drawing.Point(0, 0);
            this.m_plot.MultiPaneMode = true;
            this.m_plot.Name = "m_plot";
            this.m_plot.NumColumnsPerPage = ((short)(1));
            this.m_plot.NumRowsPerPage = ((short)(1));
            this.m_plot.Size = new System.Drawing.Size(455, 459);
            this.m_plot.TabIndex = 0;
            this.m_plot.Text = "m_plot";
            this.m_plot.DisplayContextMenu += new System.EventHandler(this.OnPlotDisplayContextMenu);
            // 
            // CalCurve
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grid);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.m_plot);
            this.Name = "CalCurve";
            this.Size = new System.Drawing.Size(917, 459);
            this.SizeChanged += new System.EventHandler(this.CalCurve_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.m_plot)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CalCurvePlot m_plot;
        private System.Windows.Forms.Splitter splitter1;
        public CalibrationGrid m_grid;
    }
}
