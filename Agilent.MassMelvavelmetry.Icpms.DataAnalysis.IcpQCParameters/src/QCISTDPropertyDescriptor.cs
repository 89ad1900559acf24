/*
 * Binds one data column to grid cells through a row path. For each grid row view, the QCRowPath
 * locates a related DataRow, and reads and writes go to that row's column. The descriptor's Name
 * combines the row path name and the column name, so the same column reached through different
 * paths gets distinct grid keys. When the path finds no row, reads return false for bool columns
 * and the path's own result for other types, and writes are dropped.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    ///  Istdの列プロパティ
    /// </summary>
    internal class QCISTDPropertyDescriptor : QCParametersPropertyDescriptor
    {
        #region Fields...
        /// <summary>行パス</summary>
        private QCRowPath m_rowPath;
        /// <summary>列</summary>
        private DataColumn m_column;
        /// <summary>名前</summary>
        private string m_name;
        #endregion

        #region Constructor...
        /// <summary>コンストラクタ</summary>
        internal QCISTDPropertyDescriptor(QCRowPath rowPath, DataColumn column) : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;

            // Example: row path name "P" and column "C" give the Name "P_C". An empty or null row
            // path name gives just "C", with no leading underscore.
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
            {
                sb.Append('_');
            }
            sb.Append(m_column.ColumnName);

            m_name = sb.ToString();
        }
        #endregion

        #region QCParametersPropertyDescriptor メンバ..
        /// <summary>行パスを返します。</summary>
        internal QCRowPath RowPath
        {
            get { return m_rowPath; }
        }
        /// <summary>バンド名を返します。</summary>
        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        /// <summary>列名を返します。</summary>
        internal override string ColumnName
        {
            get { return m_column.ColumnName; }
        }

        /// <summary>グループ名を返します。</summary>
        internal override string GroupName
        {
            get { return m_rowPath.GroupName; }
        }

        /// <summary>グループのキャプションを返します。</summary>
        internal override string GroupCaption
        {
            get { return m_rowPath.GroupCaption; }
        }

        /// <summary>指定したProperty Viewの行を返す</summary>
        internal DataRow GetRow(DataRowView rowView)
        {
            // The as-cast yields null when the path returns something other than a DataRow, such
            // as a NotFoundValue marker.
            return m_rowPath.GetRow(rowView) as DataRow;
        }
        #endregion


        #region PropertyDescriptor メンバ..
        /// <summary>名前</summary>
        public override string Name
        {
            get { return m_name; }
        }

        /// <summary>このプロパティ記述子の反映を容易にする一致条件を記述したオブジェクトを返します。</summary>
        public override Type ComponentType
        {
            // ComponentType, CanResetValue, ShouldSerializeValue and ResetValue all throw
            // NotSupportedException rather than returning a default.
            get { throw new NotSupportedException(); }
        }
        /// <summary>プロパティ値のデータ型を取得します。</summary>
        public override Type PropertyType
        {
            // The value type and the read-only state both come from the DataColumn, so each grid
            // column follows its table column.
            get { return m_column.DataType; }
        }
        /// <summary>プロパティが読み取り専用を取得します。</summary>
        public override bool IsReadOnly
        {
            get { return m_column.ReadOnly; }
        }
        /// <summary>コンポーネントをリセットして初期値に戻すことができるかどうかを示す値を返します。</summary>
        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }
        /// <summary>プロパティの値を永続化する必要があるかどうかを示す値を返します。</summary>
        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }
        /// <summary>指定されたコンポーネントの現在の値を取得します。</summary>
        public override object GetValue(object component)
        {
            try
            {
                // A component that is not a DataRowView becomes null here and is passed to the row
                // path as null.
                DataRowView view = component as DataRowView;
                object ob = m_rowPath.GetRow(view);

                // 当該行がある
                if (ob is DataRow)
                {
                    DataRow row = (DataRow)ob;
                    // Indexing by column name returns the stored value, including DBNull.
                    return row[m_column.ColumnName];
                }

                // このパスのIstdがない場合の「エラー値」
                else if (ob == null || ob is Grid.NotFoundValue)
                {
                    // Boolのみをfalseにして、それ以外はエラー値の返却へ
                    if (typeof(bool) == PropertyType)
                    {
                        // A bool column shows false instead of an error marker when the path has
                        // no row.
                        return false;
                    }
                }

                // エラー値を返す
                return ob;
            }
            catch (DataException)
            {
                // Any DataException raised while locating or reading the row is reported as
                // DBNull, so the cell shows no value.
                return System.DBNull.Value;
            }
        }

        /// <summary>
        ///  指定されたコンポーネントのプロパティ値を、指定した値に設定します。
        /// </summary>
        public override void SetValue(object component, object value)
        {
            DataRowView view = component as DataRowView;
            object ob = m_rowPath.GetRow(view);

            // 当該行がある
            if (ob is DataRow)
            {
                DataRow row = (DataRow)ob;
                // The value goes through the DataRow indexer, so type and constraint checks happen
                // there. When no DataRow is found, the value is discarded without error.
                row[m_column.ColumnName] = value;
            }
        }

        /// <summary>指定されたコンポーネントの現在の値を既定の値にリセットします。</summary>
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
