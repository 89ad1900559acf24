/*
 * Shows a chart of internal-standard stability: for each batch sample with a data file name, it
 * plots each filtered ISTD compound's average target response divided by that compound's value in
 * the first charted sample. MakeOrderdIstdTable builds the chart's data from the DataNavigator.
 * The table is rebuilt when the form is created, when analysis ends and when the row order
 * changes. The batch rows and ISTD keys cached by the last build let a double-click on a point be
 * mapped back to a compound and sample for navigation. When the ISTD recovery outlier category is
 * switched on, the chart's colours follow the current compound row's outlier flag; when it is
 * switched off, the original colours come back. Ctrl+Alt+G opens the same table in a modal grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTabControl;
using Color = System.Drawing.Color;

#endregion

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Form that charts the normalized ISTD response of each sample.
    /// </summary>
    internal class IstdStabilityGraph : Form
    {
        #region Constant(s)

        // The categorie for trace
        private const string CatBase = "IstdStabilityGraph";
        /// <summary>
        /// These prefixed categories are passed to Trace.WriteLineIf. CatBase on its own is also
        /// used as the form's Name.
        /// </summary>
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

	      /// <summary>
	      /// A file name longer than this is cut to its first 7 and last 6 characters with "..."
	      /// between them. For example, a 20-character name becomes 16 characters.
	      /// </summary>
	      private const int maxLen = 13;

        #endregion

        #region Private member(s)

        /// <summary>
        /// To synchronize the navigation between the graph and the data.
        /// </summary>
        private DataNavigator m_dataNavigator = null;

        /// <summary>
        /// To display the graph.
        /// </summary>
        private UltraChart m_ultraChart;

        /// <summary>
        /// To access the pop-up menu.
        /// </summary>
        private ToolbarsManagerBase m_toolbarsManager = null;

        /// <summary>
        /// Snapshots taken by the last MakeOrderdIstdTable call. OnChartDataDoubleClicked indexes
        /// into them, so they must describe the table the chart is bound to.
        /// </summary>
        private List<QuantitationDataSet.BatchRow> m_batchRows = null;
        private List<CompoundKey> m_istdKeys = null;

        /// <summary>
        /// Captured in the constructor after the designer setup. They are restored when the ISTD
        /// recovery outlier category is disabled.
        /// </summary>
        private Color m_defaultBackColor;
        private Color m_defaultForeColor;

        private System.ComponentModel.IContainer components;
      
        #endregion

        #region Constructor(s)

        /// <summary>
        /// The navigator must be assigned before InitializeComponent, because InitializeComponent
        /// builds and binds the table from it. The legend is then hidden if there are no batch rows
        /// or no ISTD keys.
        /// </summary>
        internal IstdStabilityGraph (DataNavigator datanavigator)
        {
            m_dataNavigator = datanavigator;
            InitializeComponent();
            
            m_ultraChart.Legend.Visible = HasLegend;

            // register events
            m_dataNavigator.PresentationState.AnalysisEnd += this.OnAnalysisEnd;
            m_dataNavigator.NavigateRowOrder +=this.OnNavigateRowOrder;
            m_dataNavigator.CompoundKeyChange += this.OnCompoundKeyChange;
            m_dataNavigator.OutlierEnabledChange += this.OnOutlierEnabledChange;

            m_defaultBackColor = m_ultraChart.BackColor;
            m_defaultForeColor = m_ultraChart.ForeColor;
        }

        #endregion

        #region Clean up

        /// <summary>
        /// Detaches the four navigator handlers so the navigator's events no longer reference this
        /// form. The toolbars manager is only dropped, not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_dataNavigator != null)
                {
                    m_dataNavigator.PresentationState.AnalysisEnd -= this.OnAnalysisEnd;
                    m_dataNavigator.NavigateRowOrder -= this.OnNavigateRowOrder;
                    m_dataNavigator.CompoundKeyChange -= this.OnCompoundKeyChange;
                    m_dataNavigator.OutlierEnabledChange -= this.OnOutlierEnabledChange;
                    m_dataNavigator = null;
                }

                if (m_toolbarsManager != null)
                {
                    m_toolbarsManager = null;
                }
            }
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
 
        #region Designer

        /// <summary>
        /// Unlike plain designer code, this also binds the first data table. It sets
        /// SwapRowsAndColumns, so table columns and rows are swapped when charted. EmptyChartText
        /// gives the message shown when there is nothing to plot.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(IstdStabilityGraph));
            Infragistics.UltraChart.Resources.Appearance.LineChartAppearance lineChartAppearance1 = 
                new Infragistics.UltraChart.Resources.Appearance.LineChartAppearance();
            this.m_ultraChart = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.m_ultraChart)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraChart1
            // 
            this.m_ultraChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
            this.m_ultraChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.m_ultraChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.m_ultraChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_ultraChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_ultraChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.m_ultraChart.Axis.X.MajorGridLines.Thickness = 1;
            this.m_ultraChart.Axis.X.MajorGridLines.Visible = true;
            this.m_ultraChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_ultraChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_ultraChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.m_ultraChart.Axis.X.MinorGridLines.Thickness = 1;
            this.m_ultraChart.Axis.X.MinorGridLines.Visible = true;
            this.m_ultraChart.Axis.X.Visible = true;
            this.m_ultraChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.m_ultraChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:G>";
            this.m_ultraChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.m_ultraChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.m_ultraChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.m_ultraChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.m_ultraChart.Axis.Y.MajorGridLines.Thickness = 1;
            this.m_ultraChart.Axis.Y.MajorGridLines.Visible = true;
            this.m_ultraChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.m_ultraChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.m_ultraChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.m_ultraChart.Axis.Y.MinorGridLines.Thickness = 1;
            this.m_ultraChart.Axis.Y.MinorGridLines.Visible = false;
            this.m_ultraChart.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
            this.m_ultraChart.Axis.Y.Visible = true;
            this.m_ultraChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.m_ultraChart.ColorModel.AlphaLevel = ((byte)(150));
            this.m_ultraChart.ColorModel.ColorBegin = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.m_ultraChart.ColorModel.ColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.m_ultraChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
            this.m_ultraChart.ColorModel.Scaling = Infragistics.UltraChart.Shared.Styles.ColorScaling.Increasing;
            this.m_ultraChart.Data.SwapRowsAndColumns = true;
            this.m_ultraChart.Data.ZeroAligned = true;
            this.m_ultraChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ultraChart.Legend.BackgroundColor = System.Drawing.Color.Transparent;
            this.m_ultraChart.Legend.BorderColor = System.Drawing.Color.Transparent;
            this.m_ultraChart.Legend.SpanPercentage = 15;
            this.m_ultraChart.Legend.Visible = true;
            this.m_ultraChart.EmptyChartText = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_NoIstd;
            this.m_ultraChart.Location = new System.Drawing.Point(0, 0);
            this.m_ultraChart.Name = "ultraChart1";
            this.m_ultraChart.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.m_ultraChart.Tooltips.TooltipControl = null;
            this.m_ultraChart.Tooltips.UseControl = false;
            this.m_ultraChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnPlotDisplayContextMenu);
            this.m_ultraChart.ChartDataDoubleClicked += new Infragistics.UltraChart.Shared.Events.ChartDataClickedEventHandler(this.OnChartDataDoubleClicked);
            // Populate data
            this.m_ultraChart.DataSource = this.MakeOrderdIstdTable();
            this.m_ultraChart.Data.DataBind();
            this.KeyDown += new KeyEventHandler(ShowConcealGrid);
            // 
            // IstdStabilityGraph
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ultraChart);
            this.Name = IstdStabilityGraph.CatBase;
            this.ShowIcon = false;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_ultraChart)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Designer

        #region Public method(s)

        /// <summary>
        /// Optional. Until this is called, a right-click on the chart shows no menu.
        /// </summary>
        internal void SetToolbarsManager(ToolbarsManagerBase toolbarsManager)
        {
            m_toolbarsManager = toolbarsManager;
        }

        #endregion 

        #region Event Handler
        /// <summary>
        /// Rebuilds and rebinds the table so the chart reflects the newly analysed responses.
        /// </summary>
        internal void OnAnalysisEnd(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnAnalysisEnd", CatEnter);
            m_ultraChart.DataSource = this.MakeOrderdIstdTable();
            m_ultraChart.Data.DataBind();
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnAnalysisEnd", CatFinish);
        }

        /// <summary>
        /// Event handler method to handle the changing of the row order in the data navigator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNavigateRowOrder(object sender, NavigateRowOrderEventArgs e)
        {
            // A new row order can put a different sample first, which changes the normalization
            // baseline, so the whole table is rebuilt. The legend is re-evaluated as well.
            m_ultraChart.DataSource = this.MakeOrderdIstdTable();
            m_ultraChart.Data.DataBind();
            m_ultraChart.Legend.Visible = HasLegend;
        }

        private void OnOutlierEnabledChange(object sender, OutlierEnabledChangeEventArgs e)
        {
            // Only the ISTD recovery outlier category matters here. When it is disabled, control
            // falls through to restore the default colours.
            if (e.GetCategoryEnabled(OutlierColumns.IstdRecoveryPercent.ToString()))
            {
                QuantitationDataSet.TargetCompoundRow row = m_dataNavigator.CurrentCompoundRow;
                Color backColor = Color.Empty;
                Color foreColor = Color.Empty;
                IcpOutlierDetector detector = IcpOutlierDetector.GetInstance((QuantitationDataSet)m_dataNavigator.PresentationState.Context.QuantitationDataSet);
                Dictionary<OutlierColumns, IOutlier> dictionary = detector.GetDefinedOutliers();
                string column = dictionary[OutlierColumns.IstdRecoveryPercent].OutlierColumn;
                // The outlier definition holds a dotted name, and the part after the first dot is
                // used as the column name on the target compound row.
                string[] columns = column.Split('.');

                object outlier = null;

                try
                {
                    // If the row is deleted, or reading it throws DeletedRowInaccessibleException,
                    // outlier stays null. Null matches neither "High" nor "Low", so the colours
                    // are left as they are.
                    if (DataRowState.Deleted == row.RowState)
                        return;
                    outlier = row[columns[1]];
                }
                catch (DeletedRowInaccessibleException)
                { }

                // A DBNull flag means the row has no outlier state, and the current colours stay
                // unchanged.
                if (outlier is DBNull)
                    return;

                if ("High".Equals(outlier))
                {
                    backColor = Color.FromArgb(233, 180, 197);
                    foreColor = Color.White;
                }
                else if ("Low".Equals(outlier))
                {
                    backColor = Color.Blue;
                    foreColor = Color.Black;
                }

                // Both colours are set together in each branch, so this check just means "High" or
                // "Low" matched. Any other value keeps the current colours.
                if (backColor != Color.Empty && foreColor != Color.Empty)
                {
                    this.m_ultraChart.BackColor = backColor;
                    this.m_ultraChart.ForeColor = foreColor;
                }
                return;
            }

            this.m_ultraChart.BackColor = m_defaultBackColor;
            this.m_ultraChart.ForeColor = m_defaultForeColor;
        }

        /// <summary>
        /// The event handler for context menu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPlotDisplayContextMenu(object sender, MouseEventArgs e)
        {
            // Forwards the chart's mouse-up to the form's own MouseUp handling before checking for
            // a right-click.
            base.OnMouseUp(e);

            if (MouseButtons.Right != e.Button)
                return;

            if (m_toolbarsManager != null)
            {
                // If no tool with this key exists, or the tool is not a popup menu, nothing is
                // shown.
                IPopupMenuToolState popupMenu = m_toolbarsManager.GetTool("ContextMenu.ChromSpecPlot") as IPopupMenuToolState;
                
                if (popupMenu != null)
                {
                    popupMenu.ShowPopupMenu();
                }
            }
        }
        #endregion

        #region Private method(s)
        /// <summary>
        /// Make table based on batchtable
        /// </summary>
        /// <returns></returns>
        private DataTable MakeOrderdIstdTable()
        {
            // Refreshes the shared snapshots that the double-click handler depends on.
            m_batchRows = m_dataNavigator.GetBatchRows();
            DataTable returnValue = new DataTable();
            m_istdKeys  = GetIstdKeys();
            
            // With no samples or no ISTD keys, the method returns a placeholder: one untitled
            // nullable double column and one empty row. HasLegend hides the legend under the same
            // condition.
            if (m_batchRows.Count == 0 || m_istdKeys.Count == 0)
            {
                DataColumn col1 = new DataColumn();
                col1.DataType = typeof(double);
                col1.AllowDBNull = true;
                returnValue.Columns.Add(col1);
                DataRow r1 = returnValue.NewRow();
                returnValue.Rows.Add(r1);
                return returnValue;
            }
            String[] istdColumn = new String[m_istdKeys.Count];
            for (int i = 0; i < m_istdKeys.Count; i++)
                istdColumn[i] = m_istdKeys[i].ToString();

            // Column 0 holds the file-name label, and each later column holds one ISTD key in
            // m_istdKeys order. That is why the double-click handler subtracts 1 from the data
            // column.
            DataColumn firstColumn = new DataColumn(Schema.Batch.DataFileName, typeof(string));
            returnValue.Columns.Add(firstColumn);
            for (int i = 0; i < istdColumn.Length; i++)
            {
                DataColumn dataC= new DataColumn(istdColumn[i], typeof(double));
                returnValue.Columns.Add(dataC);
            }

            foreach (QuantitationDataSet.BatchRow row in m_batchRows)
            {
                // Rows without a file name are skipped, so table row indices can differ from
                // m_batchRows indices.
                if (row.IsDataFileNameNull())
                    continue;
                DataRow dataRow = returnValue.NewRow();
                StringBuilder filename = new StringBuilder(row.DataFileName);
                int filenameLen = filename.Length;
                // With maxLen 13, a 14-character name loses index 7 and gains "...", giving 16
                // characters.
                if (filenameLen > maxLen)
                {
                    filename.Remove(7, filenameLen - maxLen);
                    filename.Insert(7, "...");
                }
                dataRow[Schema.Batch.DataFileName] = filename.ToString();

                for (int i = 0; i < istdColumn.Length; i++)
                {
                    // The first target compound row that matches the key supplies the value.
                    QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = row.GetTargetCompoundRows();
                    QuantitationDataSet.TargetCompoundRow targetCompoundRow = null;
                    foreach(QuantitationDataSet.TargetCompoundRow tmpCompoundRow in targetCompoundRows)
                    {
                        if(m_istdKeys[i].Matches(tmpCompoundRow))
                        {
                            targetCompoundRow = tmpCompoundRow;
                            break;
                        }
                    }

                    // A missing compound or a null average response is stored as DBNull here and
                    // becomes 0 during normalization.
                    if (targetCompoundRow == null)
                    {
                        dataRow[istdColumn[i]] = DBNull.Value;
                        continue;
                    }
                    if (targetCompoundRow.IsAverageTargetResponseNull())
                    {
                        dataRow[istdColumn[i]] = DBNull.Value;
                        continue;
                    }
                    dataRow[istdColumn[i]] = targetCompoundRow.AverageTargetResponse;
                }
                returnValue.Rows.Add(dataRow);
            }
            {
                try
                {
                    for (int i = 0; i < istdColumn.Length; i++)
                    {
                        // The baseline is the first table row's value. If that value is null,
                        // DBNull or 0, the baseline is 1 and the column keeps its raw responses.
                        // For example, with a baseline of 2000, a later value of 1800 becomes 0.9.
                        double firstValue = returnValue.Rows[0][istdColumn[i]] == DBNull.Value || returnValue.Rows[0][istdColumn[i]] == null || Convert.ToDouble(returnValue.Rows[0][istdColumn[i]]) == 0d ? 1d : Convert.ToDouble(returnValue.Rows[0][istdColumn[i]]);
                        // firstValue is read before this loop overwrites row 0. As a result, row 0
                        // becomes 1 (when its value is non-zero) and later rows are divided by the
                        // original value.
                        for (int j = 0; j < returnValue.Rows.Count; j++)
                        {
                            if (returnValue.Rows[j][istdColumn[i]] is DBNull || returnValue.Rows[j][istdColumn[i]] == null)
                            {
                                returnValue.Rows[j][istdColumn[i]] = 0d;
                            }
                            else
                            {
                                returnValue.Rows[j][istdColumn[i]] = Convert.ToDouble(returnValue.Rows[j][istdColumn[i]]) / firstValue;
                            }
                        }
                    }
                }
                catch (UIException exc)
                {
                    // A UIException carrying the Msg_NotNormalization text is swallowed silently.
                    // Any other exception is shown to the user.
                    if (exc.Message != Properties.Resources.Msg_NotNormalization)
                    {
                        UiUtilities.ShowExceptionMessage(this, exc);
                    }
                }
                catch (Exception exc)
                {
                    UiUtilities.ShowExceptionMessage(this, exc);
                }

                // The table is returned even after an exception, so some columns may be left
                // unnormalized.
                return returnValue;
            }
        }

        private bool HasLegend
        {
            // Queries the navigator afresh instead of using the cached fields, so it matches the
            // placeholder condition of the next table build.
            get{  return (m_dataNavigator.GetBatchRows().Count != 0 && GetIstdKeys().Count != 0); }
        }

        /// <summary>
        /// Keeps only the ISTD keys from the filtered compounds, in the navigator's order. That
        /// order fixes both the chart's column order and the m_istdKeys indices.
        /// </summary>
        private List<CompoundKey> GetIstdKeys()
        {
            CompoundKey[] keys = m_dataNavigator.GetFilteredCompounds();
            List<CompoundKey> istdKeys = new List<CompoundKey>();
            foreach (CompoundKey key in keys)
            {
                if (key.IsISTDCompoundKey)
                {
                    istdKeys.Add(key);
                }
            }
            return istdKeys;
        }
        private void ShowConcealGrid(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+G shows the normalized table in a modal grid. Building it also replaces
            // m_batchRows and m_istdKeys without rebinding the chart.
            if (e.Alt && e.Control && e.KeyCode == Keys.G)
            {
                using (Form frm = new Form())
                {
                    using (UltraGrid grid = new UltraGrid())
                    {
                        grid.Size = new System.Drawing.Size(400, 200);
                        grid.DataSource = MakeOrderdIstdTable();
                        grid.Dock = DockStyle.Fill;
                        frm.ShowIcon = false;
                        frm.Text = "Normalized ISTD CPS";
                        frm.Size = new System.Drawing.Size(400, 200);
                        frm.Controls.Add(grid);
                        frm.ShowDialog(this);
                    }
                }
            }
        }

        private void OnChartDataDoubleClicked(object sender, ChartDataEventArgs e)
        {
            // Data column 0 is the file-name label, so the ISTD index is one less than the chart
            // column.
            CompoundKey compoundKey = m_istdKeys[e.DataColumn - 1];
            // Rows without a data file name were not charted, so they are skipped when counting.
            QuantitationDataSet.BatchRow batchRow = null;
            int chartRow = 0;
            foreach (QuantitationDataSet.BatchRow row in m_batchRows)
            {
                if (row.IsDataFileNameNull())
                    continue;
                // Post-increment compares the current count before advancing. The first named row
                // therefore matches DataRow 0.
                if (chartRow++ == e.DataRow)
                {
                    batchRow = row;
                    break;
                }
            }
            if (batchRow == null)
                return;
            // The compound key is set first and the sample is navigated second.
            m_dataNavigator.CompoundKey = compoundKey;
            m_dataNavigator.NavigateSample(batchRow.SampleID);
        }

        private void OnCompoundKeyChange(object sender, System.EventArgs e) { }
        #endregion
    }
}
