/*
 * Supplies the column layout for the ISTD-related grid view over the Analyte table of the QC
 * configuration. It builds a PropertyDescriptorCollection with three grouping keys and the
 * RTPropertyDescriptor. It then adds one QCISTDPropertyDescriptor for each Analyte column that the
 * band configuration keyed by the ISTD relation marks visible, and exposes the collection through
 * ITypedList. Initialize adds any missing descriptors, raises a PropertyDescriptorAdded
 * notification inside BeginUpdate/EndUpdate, and reapplies the default configuration. It never
 * removes descriptors, so entries from earlier calls stay in place.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    ///  TableViewのIstd設定版
    /// </summary> 
    internal class QCISTDTableView : QCParametersTableViewBase, ITypedList, ICollection, IEnumerable
    {
        #region Constants...
        // ログのカテゴリ文字列
        private const string CatBase = "QCISTDTableView";
        /// <summary>
        /// CatEnter and CatFinish are the trace categories for the entry and exit lines written
        /// when the trace switch's info level is on.
        /// </summary>
        private const string CatEnter = "[ENTER] QCISTDTableView";
        private const string CatFinish = "[FINISH] QCISTDTableView";
        private const string CatVerbose = "[VERBOSE] QCISTDTableView";
        #endregion

        #region Fields...
        /// <summary>プロパティ一覧</summary>
        private PropertyDescriptorCollection m_properties;
        #endregion

        #region Constructor...
        /// <summary>コンストラクタ</summary>
        internal QCISTDTableView(QCParametersTableGridControl grid) :
                        base(grid, grid.QCConfigDataSet.Analyte)
        {
            // The view is built over the Analyte table, the same table its visible columns come
            // from. The collection stays empty until Initialize runs.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        /// <summary>リソースを破棄する</summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing the descriptors and dropping the grid reference makes ICollection.Count
            // report 0 from then on.
            if (disposing)
            {
                m_properties.Clear();
                m_grid = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region ITypedList メンバ..
        /// <summary>データソースに使用可能なプロパティを返します。</summary>
        /// <param name="list">バインドされたデータソースの PropertyDescriptor 配列。</param>
        /// <returns>必要なパラメータを含んでいる PropertyDescriptorCollection 、または、空の PropertyDescriptorCollection。</returns>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list asks for the properties of a nested list. Returning an empty
            // collection gives such lists no columns.
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            return m_properties;
        }
        #endregion

        #region ICollection メンバ..
        /// <summary>要素の数を取得する</summary>
        int ICollection.Count
        {
            get
            {
                // Reporting 0 while the grid is gone or its bindings are suspended makes the grid
                // treat the list as empty during that window.
                if (m_grid == null)
                {
                    return 0;
                }
                if (m_grid.IsSuspendBindings)
                {
                    return 0;
                }
                return this.Count;
            }
        }
        #endregion


        #region Methods...

        /// <summary>初期化</summary>
        internal override void Initialize()
        {
            // No clearing step comes first, so each call only appends descriptors whose names are
            // new. A column hidden after it was added keeps its descriptor.
            InitProperties();

            // 変更通知を送る
            m_grid.BeginUpdate();
            // The notification inside BeginUpdate/EndUpdate makes the grid regenerate its columns
            // from m_properties in one pass.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            // コンフィグレーションの適用
            m_grid.Config.SetDefault(false);
            // Defaults are reset and applied after the notification, so the settings land on the
            // regenerated columns.
            m_grid.Config.ApplyTo(m_grid);
        }

        /// <summary>プロパティ群の内容を初期化する</summary>
        private bool InitProperties()
        {
            List<PropertyDescriptor> propertyList = new List<PropertyDescriptor>();

            // QC設定データセットを取得する
            QCConfigDataSet qcconfig = m_grid.QCConfigDataSet;

            // グリッド全体に関わる情報
            BandConfig bandConfig = m_grid.Config[QCSchemaConsts.RelationISTDTypeQCTypeFKQCSampleAnalyte];

            // Visibility is read from the band configuration keyed by
            // RelationISTDTypeQCTypeFKQCSampleAnalyte, but the columns iterated are still those of
            // the Analyte table.
            int columnCount = qcconfig.Analyte.Columns.Count;

            // Istd固有のプロパティを作る
            QCRowPath qcaRowPath = new QCAnalyteRowPath(this);

            // グルーピングに使う項目を追加
            propertyList.Add(new QCAnalytePropertyDescriptor(
                        qcaRowPath, qcconfig.Analyte.Columns[QCSchema.Analyte.GroupID]));
            // The grouping keys use QCAnalytePropertyDescriptor. The visible columns below use
            // QCISTDPropertyDescriptor instead, whose Name gets the row path name as a prefix when
            // that name is non-empty.
            propertyList.Add(new QCAnalytePropertyDescriptor(
                        qcaRowPath, qcconfig.Analyte.Columns[QCSchema.Analyte.QCSampleID]));
            propertyList.Add(new QCAnalytePropertyDescriptor(
                        qcaRowPath, qcconfig.Analyte.Columns[QCSchema.Analyte.AnalyteID]));

            // 保持時間コントロール
            propertyList.Add(new RTPropertyDescriptor(m_grid));

            // Analyteテーブルから
            DataColumn column;
            // Columns are visited in table order, and any column the band configuration hides gets
            // no descriptor.
            for (int i = 0; i < columnCount; i++)
            {
                column = qcconfig.Analyte.Columns[i];

                // 表示する列のみ追加
                if (bandConfig.IsColumnVisible(column.ColumnName))
                {
                    // Each visible column is wrapped in a QCISTDPropertyDescriptor, so its reads
                    // go through the row path and a missing row shows false in bool columns.
                    propertyList.Add(
                        new QCISTDPropertyDescriptor(qcaRowPath, column));
                }
            }

            // プロパティに追加
            bool hasChanged = false;
            // Only names not yet in m_properties are added. Existing entries, including those from
            // earlier Initialize calls, keep their position.
            foreach (PropertyDescriptor prop in propertyList)
            {
                // プロパティを追加
                if (m_properties[prop.Name] == null)
                {
                    m_properties.Add(prop);
                    hasChanged = true;
                }
            }

            // True when at least one new descriptor was added.
            return hasChanged;
        }
        #endregion

        #region イベントハンドラ...
        /// <summary>コマンドの開始</summary>
        internal override void OnCommandStart()
        {
        }

        /// <summary>コマンドの終了</summary>
        internal override void OnCommandEnd()
        {
            // Every finished command re-runs Initialize, which adds descriptors for newly visible
            // columns and reapplies the configuration.
            Initialize();
        }

        /// <summary>コンフィグレーションの適用</summary>
        internal override void OnConfigApplied()
        {
            // Column widths are refitted each time a configuration has been applied.
            this.AutoFitColumns(false);
        }

        /// <summary>表示列の変更の適用</summary>
        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDisplayColumnChanged", CatEnter);

            m_grid.BeginUpdate();
            // Only the notification is raised; the descriptor set is left as it is.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDisplayColumnChanged", CatFinish);
        }
        #endregion
    }
}
