/*
 * Binds the TargetCompound table of the method data set to the analyte list grid as a flat list
 * whose columns are the descriptors built here. Initialize must run before the grid is used. It
 * trims the descriptor collection, rebuilds it with InitProperties, and tells the grid through a
 * PropertyDescriptorAdded notification inside BeginUpdate/EndUpdate, then applies the grid config.
 * The grid reads the columns through GetItemProperties and the row count through
 * ICollection.Count. Every descriptor shares one AnalyteTargetCompoundRowPath, so they all resolve
 * grid rows the same way. OnCommandEnd rebuilds everything, and LargeDataSetChangeEnd only makes
 * the grid re-read its rows.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;
using ResultCol = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Analyte List Table上でAnalyteとそれ以下のTableのプロパティを取得・編集するためのクラス
    /// </summary>
	internal class AnalyteTargetCompoundView : AnalyteListTableViewBase, IList
    {
        #region - Trace -

        private const string CatBase = "AnalyteTargetCompoundView";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #endregion

        /// <summary>
        /// The top-level column set handed to the grid; it is filled by InitProperties and trimmed
        /// by ClearProperties.
        /// </summary>
        private PropertyDescriptorCollection m_properties;
        internal AnalyteTargetCompoundView(AnalyteListTableGridControl grid)
            : base(grid, ((QuantitationDataSet)(grid.PresentationState.Context.MethodDataSet)).TargetCompound)
        {
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }

        #region - Dispose Pattern -

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the grid reference makes ICollection.Count report 0 afterwards, so a
                // grid still bound after disposal sees no rows.
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region - Properties -
        int ICollection.Count
        {
            get
            {

                // The bound grid sees an empty list after disposal or while the grid is suspended,
                // and the real row count otherwise.
                if (m_grid == null)
                    return 0;

                if (m_grid.IsSuspending)
                    return 0;

                return this.Count;
            }
        }

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list asks for the properties of a child band, and this view exposes none,
            // so only the top-level request gets m_properties.
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            }
            return m_properties;
        }
        #endregion

        // UltraGridにプロパティ構成を設定する(Gridを使う際に初期化を行う)
        /// <summary>
        /// UltraGridにプロパティ構成を設定する(Gridを使う際に初期化を行う)
        /// </summary>
        internal override void Initialize()

        {
            ClearProperties(m_properties); // Propertiesをクリア

            // The collection must be rebuilt before the notification below, because the grid
            // re-reads GetItemProperties when it is told descriptors were added.
            InitProperties();
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0)); // UltraGridにイベントを通知
            m_grid.EndUpdate();

            #region 20.a  for large data set
            // The config is reset with false and then applied, so the grid layout matches the
            // freshly rebuilt column set.
            m_grid.Config.SetDefault(false);
            #endregion
            m_grid.Config.ApplyTo(m_grid);

        }
        /// <summary>
        /// Propertiesをクリアする
        /// </summary>
        /// <param name="properties">プロパティリスト</param>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);
            List<PropertyDescriptor> lstPD = new List<PropertyDescriptor>();
            AnalyteListTablePropertyDescriptor o;
            // Only descriptors whose Name equals the compound-name constant survive, and the same
            // instances are put back in the cleared collection. Because InitProperties skips names
            // already present, a kept descriptor is not replaced on re-initialization.
            foreach (PropertyDescriptor p in properties)
            {
                o = p as AnalyteListTablePropertyDescriptor;
                if (SchemaConsts.TargetCompoundCompoundName == o.Name)
                {
                    lstPD.Add(o);
                }
            }
            properties.Clear();
            foreach (PropertyDescriptor p in lstPD)
            {
                properties.Add(p);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        /// <summary>
        /// プロパティを設定する
        /// </summary>
        /// <returns>プロパティ設定結果</returns>
        private bool InitProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();

            // The casts assume the presentation context's MethodDataSet is a QuantitationDataSet;
            // any other type throws InvalidCastException.
            QuantitationDataSet rq = (QuantitationDataSet)m_grid.PresentationState.Context.MethodDataSet;

            BandConfig tableConfig = m_grid.Config[SchemaConsts.TargetCompoundTableName];

            int colsCount = rq.TargetCompound.Columns.Count;

            // One row path instance is shared by every descriptor, so they all resolve a grid row
            // to the same source row.
            AnalyteRowPath rowPath = new AnalyteTargetCompoundRowPath(this);

            // Targetのプロパティ: TargetCompound.Columns
            properties.Add(new AnalyteTargetCompoundPropertyDescriptor(rowPath, rq.TargetCompound.Columns[TargetCompound.BatchID]));
            properties.Add(new AnalyteTargetCompoundPropertyDescriptor(rowPath, rq.TargetCompound.Columns[TargetCompound.SampleID]));
            properties.Add(new AnalyteTargetCompoundPropertyDescriptor(rowPath, rq.TargetCompound.Columns[TargetCompound.CompoundID]));

            List<string> lstColumns = new List<string>(MethodTableConfiguration.AnalyteListTableColumns);
            DataColumn column;

            // Configured columns are added in the table's column order, not in the order of
            // AnalyteListTableColumns. A listed name that the table lacks is simply never matched.
            for (int idx = 0; idx < colsCount; idx++)
            {
                column = rq.TargetCompound.Columns[idx];
                if (lstColumns.Contains(column.ColumnName))
                {
                    // TargetCompound.Columnsの名前と或る列名と同じならPropertyを追加する
                    properties.Add(new AnalyteTargetCompoundPropertyDescriptor(rowPath, column));
                }
            }

            // 手動で作った列名を挿入する
            properties.Add(new RelativeResponsePropertyDescriptor(rowPath));
            properties.Add(new QualifierMZPropertyDescriptor(rowPath));
            properties.Add(new TargetQualifierPropertyDescriptor(rowPath));
            properties.Add(new TimeChartIntegParamPropertyDescriptor(rowPath, TimechartIntegParamXmlItems.CHMeanX1));
            properties.Add(new TimeChartIntegParamPropertyDescriptor(rowPath, TimechartIntegParamXmlItems.CHMeanX2));
            properties.Add(new TimeChartIntegParamPropertyDescriptor(rowPath, TimechartIntegParamXmlItems.CHWindowOverlap));
            //TargetResponse
            properties.Add(new AnalyteListPeakPropertyDescriptor(rowPath, VirtualPeakColumn.VTargetResponse.ToString()));

            bool modified = false; // プロパティ設定結果

            //Property拡張のために追加
            foreach (var prop in properties)
            {
                // Descriptors are matched by Name, and a name already in the collection is
                // skipped. If the configured list also contains BatchID, only the first BatchID
                // descriptor is kept. The result is true when at least one descriptor was added.
                if (this.m_properties[prop.Name] == null)
                {
                    this.m_properties.Add(prop);
                    modified = true;
                }
            }

            return modified;
        }
        #region - Virtual Methods -

        internal override void OnNavigationChange()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        internal override void OnHighlightMethodInfo()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        internal override void OnCommandEnd()
        {
            // A finished command can change the table's columns or rows, so the whole column set
            // and grid config are rebuilt.
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }

        /// <summary>
        /// Reset tells the grid to reload all rows. It is wrapped in BeginUpdate/EndUpdate so the
        /// grid redraws once, while the column set stays as it is.
        /// </summary>
        internal override void LargeDataSetChangeEnd()
        {
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));

            m_grid.EndUpdate();
        }

        #endregion

    }

}
