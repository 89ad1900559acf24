using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Configuration of the analysis method grids: the batch band with the analysis method
    /// columns, the analysis mode as a drop-down of the analysis modes, and a drop-down on each
    /// report template column that the grid fills when it opens.
    /// </summary>
    internal class AnalysisMethodTableConfig : GridConfigBase
    {
        private AnalysisMethodGridControl m_grid;

        internal AnalysisMethodTableConfig(AnalysisMethodGridControl grid)
        {
            m_grid = grid;
        }

        public override GridConfigBase Clone()
        {
            AnalysisMethodTableConfig configClone = new AnalysisMethodTableConfig(m_grid);
            configClone.CopyFrom(this);
            return configClone;
        }

        public override void SetDefault(bool readConfig)
        {
            this.Clear();
            using (QuantitationDataSet dataSet = new QuantitationDataSet())
            {
                BandConfig bandConfig = new BandConfig(SchemaConsts.BatchTableName);
                bandConfig.SetDefault("MethodTablePane", this, dataSet.Tables[SchemaConsts.BatchTableName], readConfig, null);
                this.BandConfigs.Add(bandConfig.Name, bandConfig);
            }
            ReadVisibleColumns(readConfig);
        }

        /// <summary>
        /// The analysis method grid shows the analysis method columns of the batch table; the
        /// report template grids show none of them, only their own template columns.
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
        {
            BandConfig bandConfig = BandConfigs[SchemaConsts.BatchTableName];
            string[] defaultColumns = (m_grid.GetTableViewMode == AnalysisMethodTableViewMode.AnalysisMethod)
                ? MethodTableConfiguration.AnalysisMethodColumn
                : new string[] { };
            string[] columns = readConfig
                ? MethodTableConfiguration.GetVisibleColumns(bandConfig.Name, MethodEditTaskMode.AnalysisMethodSetup)
                : null;
            bandConfig.SetVisibleColumnNames(columns ?? defaultColumns);
        }

        protected override void InitValueLists(ValueListSet valueLists)
        {
            base.InitValueLists(valueLists);
            SetupEnumValueList(valueLists, SchemaConsts.BatchTableName, null, Batch.AnalysisMode, typeof(AnalysisMode), ColumnStyle.DropDownList);
        }

        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            base.UpdateColumnAttributes(column);
            if (column.PropertyDescriptor is ReportTemplateFieldsPropertyDescriptor ||
                column.PropertyDescriptor is BatchReportTemplateFieldsPropertyDescriptor)
            {
                if (!(column.ValueList is ValueList))
                {
                    column.ValueList = new ValueList();
                }
                column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            }
        }

        public override void ApplyTo(UltraGrid grid)
        {
            base.ApplyTo(grid);
            AnalysisMethodTableViewBase view = m_grid.DataSource as AnalysisMethodTableViewBase;
            if (view != null)
            {
                view.OnConfigApplied();
            }
        }
    }
}
