/*
 * Supplies the column layout for a grid that shows rows of the QC configuration's Analyte table.
 * The view builds a PropertyDescriptorCollection and hands it to the grid through ITypedList:
 * three grouping keys first, then the RTPropertyDescriptor, then every Analyte column that the
 * Analyte band configuration marks visible. Initialize needs the grid and its QCConfigDataSet to
 * be available. It rebuilds the descriptors, raises a PropertyDescriptorAdded notification inside
 * BeginUpdate/EndUpdate so the grid regenerates its columns once, and then reapplies the default
 * configuration. Command-end events trigger that full rebuild, while display-column changes only
 * re-raise the notification.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using QCSchema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    ///  TableViewのAnalyte設定版
    /// </summary> 
    internal class QCAnalyteTableView : QCParametersTableViewBase, ITypedList, ICollection, IEnumerable
    {
        #region Constants...
        // ログのカテゴリ文字列
        private const string CatBase = "QCAnalyteTableView";
        /// <summary>
        /// CatEnter and CatFinish are the trace categories for the entry and exit lines written
        /// when the trace switch's info level is on.
        /// </summary>
        private const string CatEnter = "[ENTER] QCAnalyteTableView";
        private const string CatFinish = "[FINISH] QCAnalyteTableView";
        private const string CatVerbose = "[VERBOSE] QCAnalyteTableView";
        #endregion

        #region Fields...
        /// <summary>プロパティ一覧</summary>
        private PropertyDescriptorCollection m_properties;
        #endregion

        #region Constructor...
        /// <summary>コンストラクタ</summary>
        internal QCAnalyteTableView(QCParametersTableGridControl grid) :
                        base(grid, grid.QCConfigDataSet.Analyte)
        {
            // The collection starts empty, so the grid sees no columns until Initialize has filled
            // it.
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
            // A non-null list means the caller is asking for the properties of a nested list.
            // Returning an empty collection gives such lists no columns, so only the top-level
            // descriptors become grid columns.
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            // The same collection instance is returned on every call, so descriptors added later
            // by InitProperties appear without handing out a new object.
            return m_properties;
        }
        #endregion

        #region ICollection メンバ..
        /// <summary>要素の数を取得する</summary>
        int ICollection.Count
        {
            get
            {
                // Reporting 0 while the grid is gone or its bindings are suspended makes the bound
                // grid treat the list as empty during that window instead of reading rows.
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
            // After this step only descriptors whose Name equals the Analyte table name remain.
            // InitProperties then re-adds the others in its fixed order instead of skipping them
            // as already present.
            ClearProperties(m_properties);
            InitProperties();

            // 変更通知を送る
            m_grid.BeginUpdate();
            // PropertyDescriptorAdded at index 0 tells the grid that the set of columns changed.
            // Wrapping it in BeginUpdate/EndUpdate lets the grid rebuild its columns in one pass.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            // コンフィグレーションの適用
            m_grid.Config.SetDefault(false);
            // Defaults are reset and applied only after the new columns exist, so the column
            // settings reach the regenerated columns.
            m_grid.Config.ApplyTo(m_grid);
        }

        // プロパティ一覧からAnalyteテーブル名のもの以外をはずす
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            // The descriptors to keep are gathered first, so the collection is not changed while
            // the foreach walks it.
            List<PropertyDescriptor> deleteList = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor prop in properties)
            {
                QCParametersPropertyDescriptor columnProp = prop as QCParametersPropertyDescriptor;

                // A descriptor survives only if its Name equals QCSchemaConsts.AnalyteTableName;
                // every other entry is dropped by the Clear below.
                if (QCSchemaConsts.AnalyteTableName == columnProp.Name)
                {
                    deleteList.Add(columnProp);
                }
            }

            properties.Clear();

            foreach (PropertyDescriptor prop in deleteList)
            {
                properties.Add(prop);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }


        /// <summary>プロパティ群の内容を初期化する</summary>
        private bool InitProperties()
        {
            List<PropertyDescriptor> propertyList = new List<PropertyDescriptor>();

            // QC設定データセットを取得する
            QCConfigDataSet qcconfig = m_grid.QCConfigDataSet;

            // グリッド全体に関わる情報
            BandConfig bandConfig = m_grid.Config[QCSchemaConsts.AnalyteTableName];

            // The count is taken once, and the loop below visits the Analyte columns by position
            // from 0 to columnCount-1, in table order.
            int columnCount = qcconfig.Analyte.Columns.Count;

            // Analyteの行パスを作る
            QCRowPath qcaRowPath = new QCAnalyteRowPath(this);

            // グルーピングに使う項目を追加
            propertyList.Add(new QCAnalytePropertyDescriptor(
                        qcaRowPath, qcconfig.Analyte.Columns[QCSchema.Analyte.GroupID]));
            // GroupID, QCSampleID and AnalyteID are added before any visible column, whatever the
            // band configuration hides, and they come ahead of the RTPropertyDescriptor. All
            // Analyte descriptors share the single row path created above.
            propertyList.Add(new QCAnalytePropertyDescriptor(
                        qcaRowPath, qcconfig.Analyte.Columns[QCSchema.Analyte.QCSampleID]));
            propertyList.Add(new QCAnalytePropertyDescriptor(
                        qcaRowPath, qcconfig.Analyte.Columns[QCSchema.Analyte.AnalyteID]));

            // 保持時間コントロール
            propertyList.Add(new RTPropertyDescriptor(m_grid));

            // Analyteテーブルから
            DataColumn column;
            // Each Analyte column is checked against the band configuration. A hidden column gets
            // no descriptor and therefore never becomes a grid column.
            for (int i = 0; i < columnCount; i++)
            {
                column = qcconfig.Analyte.Columns[i];

                // 表示する列のみ追加
                if (bandConfig.IsColumnVisible(column.ColumnName))
                {
                    propertyList.Add(
                        new QCAnalytePropertyDescriptor(qcaRowPath, column));
                }
            }

            // プロパティに追加
            bool hasChanged = false;
            // A descriptor is added only when no entry with the same Name exists yet. Duplicates
            // from the list or from earlier calls are skipped, and entries already present keep
            // their position.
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
            // Every finished command rebuilds the descriptors and reapplies the configuration, so
            // column visibility changed by the command takes effect.
            Initialize();
        }

        /// <summary>コンフィグレーションの適用</summary>
        internal override void OnConfigApplied()
        {
            // Column widths are refitted each time a configuration has been applied to the grid.
            this.AutoFitColumns(false);
        }

        /// <summary>表示列の変更の適用</summary>
        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDisplayColumnChanged", CatEnter);

            m_grid.BeginUpdate();
            // Only the change notification is raised here. m_properties is not rebuilt, so the
            // grid re-reads the existing descriptors.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDisplayColumnChanged", CatFinish);
        }
        #endregion
    }
}
