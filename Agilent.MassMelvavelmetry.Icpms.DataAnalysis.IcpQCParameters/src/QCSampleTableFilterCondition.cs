/*
 * Two custom grid row filters over QC sample rows. The first keeps every sample row except those
 * whose ISTDFlag is true. The second keeps only the row whose GroupID and QCSampleID match the
 * grid's current QCSampleKey. Both build the base condition with an empty placeholder column and
 * the Custom operator, so MeetsCriteria alone decides, and both reject rows that are not backed by
 * a QCSampleRow.
 */
using System.Data;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// QC.MainではISTD行を表示しない
    /// </summary>
    internal class QCSampleTableFilterCondition : FilterCondition
    {
        #region Fields...
        /// <summary>
        /// グリッド
        /// </summary>
        private QCParametersTableGridControl m_grid;
        #endregion

        #region Constructor...
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal QCSampleTableFilterCondition(QCParametersTableGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }
        #endregion


        #region Methods...
        /// <summary>
        /// データがフィルタ条件を満たすかどうかを示す値を返します。
        /// </summary>
        /// <param name="row">フィルタ条件を満たすかどうか調べる必要があるデータ。</param>
        /// <returns>true:条件を満たします。false:条件を満たしません</returns>
        public override bool MeetsCriteria(UltraGridRow row)
        {
            // A null row, a list object that is not a DataRowView, or a view over another row type
            // all leave sampleRow null, and such rows are filtered out.
            DataRowView rowView = (row == null) ? null : row.ListObject as DataRowView;
            QCConfigDataSet.QCSampleRow sampleRow = (rowView == null)
                                                    ? null
                                                    : rowView.Row as QCConfigDataSet.QCSampleRow;
            if (sampleRow == null)
            {
                return false;
            }

            // Istdは表示しない
            if (!sampleRow.IsISTDFlagNull() && sampleRow.ISTDFlag == true)
            {
                return false;
            }

            // Rows that reach this point, including those with a null ISTDFlag, are shown.
            return true;
        }
        #endregion
    }

    /// <summary>
    /// QC.MainのError列のフィルタ
    /// </summary>
    internal class QCSampleFlagTableFilterCondition : FilterCondition
    {
        #region Fields...
        /// <summary>
        /// グリッド
        /// </summary>
        private QCParametersTableGridControl m_grid;
        #endregion

        #region Constructor...
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal QCSampleFlagTableFilterCondition(QCParametersTableGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }
        #endregion


        #region Methods...
        /// <summary>
        /// データがフィルタ条件を満たすかどうかを示す値を返します。
        /// </summary>
        /// <param name="row">フィルタ条件を満たすかどうか調べる必要があるデータ。</param>
        /// <returns>true:条件を満たします。false:条件を満たしません</returns>
        public override bool MeetsCriteria(UltraGridRow row)
        {
            // A row that is not backed by a QCSampleRow is rejected the same way as in the ISTD
            // filter.
            DataRowView rowView = (row == null) ? null : row.ListObject as DataRowView;
            QCConfigDataSet.QCSampleRow sampleRow = (rowView == null)
                                                    ? null
                                                    : rowView.Row as QCConfigDataSet.QCSampleRow;
            if (sampleRow == null)
            {
                return false;
            }

            // With no QCSampleKey set, every row fails. Example: a key with GroupID 2 and
            // QCSampleID 5 keeps only the sample row holding both of those values.
            if (m_grid.QCSampleKey != null
                && m_grid.QCSampleKey.GroupID == sampleRow.GroupID
                && m_grid.QCSampleKey.QCSampleID == sampleRow.QCSampleID)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
