/*
 * Defines two read-only, computed string columns for the QC sample band: one describes the main
 * check criterion and the other the filter check criterion. Each GetValue takes the grid row's
 * DataRowView, gets its QCSampleRow and formats a text. The text reads: lower reference times a
 * localized concentration term, a comparison, the measured value, then an upper comparison against
 * a reference times another localized term. The column keys are the ColName constants, and both
 * columns report QCSampleTableName as their band and group name. Writing or resetting either value
 * throws, and the filter text is empty whenever the sample's filter check is off.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;

using Icpms = Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// QC CheckのMainCriteria列
    /// </summary>
    internal class MainCriteriaPropertyDescriptor : PropertyDescriptor
    {
        #region Constants...
        /// <summary>
        /// 列名
        /// </summary>
        internal const string ColName = "MainCriteria";
        #endregion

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
        internal MainCriteriaPropertyDescriptor(QCParametersTableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }
        #endregion


        #region Methods...
        /// <summary>バンド名を返します。</summary>
        internal string BandName
        {
            // Band and group name both return QCSampleTableName, which places the column in the
            // sample table's band and column group.
            get { return QCSchemaConsts.QCSampleTableName; }
        }

        /// <summary>列名を返します。</summary>
        internal string ColumnName
        {
            get { return ColName; }
        }

        /// <summary>グループ名を返します。</summary>
        internal string GroupName
        {
            get { return QCSchemaConsts.QCSampleTableName; }
        }

        /// <summary>グループのキャプションを返します。</summary>
        internal string GroupCaption
        {
            get
            {
                // The caption is looked up on each read, keyed by the sample table name.
                return GridConfiguration.GetColumnGroupCaption(
                            QCSchemaConsts.QCSampleTableName);
            }
        }
        #endregion


        #region PropertyDescriptor メンバ..
        /// <summary>
        /// 値をデフォルトに戻すか
        /// </summary>
        public override bool CanResetValue(object component)
        {
            // The value is computed from the row, so there is no default to reset to and nothing
            // to persist.
            return false;
        }
        /// <summary>
        /// コンポーネントの型
        /// </summary>
        public override Type ComponentType
        {
            // The grid supplies DataRowView components, and GetValue reads the row behind them.
            get { return typeof(DataRowView); }
        }

        /// <summary>
        /// 値の取得
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QCConfigDataSet.QCSampleRow sampleRow = rowView.Row as QCConfigDataSet.QCSampleRow;

                // Any DataException raised while the text is being formatted replaces the whole
                // text with DBNull instead of a partial string.
                return BuildMainCriteria(sampleRow);
            }
            catch (DataException)
            {
                return System.DBNull.Value;
            }
        }

        /// <summary>
        /// 読み取り専用か
        /// </summary>
        public override bool IsReadOnly
        {
            // IsReadOnly and CanResetValue report the value as neither writable nor resettable, in
            // line with SetValue and ResetValue throwing.
            get { return true; }
        }

        /// <summary>
        /// プロパティの型
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// 未実装
        /// </summary>
        public override void ResetValue(object component)
        {
            // Throws a plain Exception; no reset is possible for a computed text.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 未実装
        /// </summary>
        public override void SetValue(object component, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 値を永続化する必要があるか
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        #endregion

        #region その他...
        /// <summary>
        /// メインシートの情報から、クリティカルなものを文字列化する
        /// </summary>
        private string BuildMainCriteria(QCConfigDataSet.QCSampleRow sampleRow)
        {
            StringBuilder buf = new StringBuilder();

            // A bound counts only when its reference value is non-null and non-empty, so an empty
            // string is treated as no bound.
            bool hasLower = !(sampleRow.IsMainLowerReferenceValueNull())
                                && sampleRow.MainLowerReferenceValue.Length > 0;

            bool hasUpper = !(sampleRow.IsMainUpperReferenceValueNull())
                                && sampleRow.MainUpperReferenceValue.Length > 0;

            if (hasLower)
            {
                // The lower comparison is normalized: any stored sign containing "=" prints as
                // "<=", and anything else prints as "<". The upper sign below is printed exactly
                // as stored.
                string sign = sampleRow.MainLowerReferenceSign.IndexOf("=") >= 0 ? "<=" : "<";
                // Example: lower value "0.9" with a sign containing "=" appends "[0.9] * L <= ",
                // where L is the localized LocalConc text.
                buf.AppendFormat("[{0}] * {1} {2} ",
                    sampleRow.MainLowerReferenceValue,
                    Icpms.EnumUtils.LocalizeEnumString(QCCriteriaComponents.LocalConc),
                    sign);
            }

            if (hasLower || hasUpper)
            {
                // The measured value appears only when at least one bound exists, so a row with
                // neither bound yields an empty string.
                buf.AppendFormat("[{0}]", sampleRow.MainMeasuredValue);
            }

            if (hasUpper)
            {
                // Example: upper sign "<" and value "1.1" append " < [1.1] * B", where B is the
                // localized BlankConc text. With both bounds and measured value M, the whole text
                // reads "[0.9] * L <= [M] < [1.1] * B".
                buf.AppendFormat(" {0} [{1}] * {2}",
                    sampleRow.MainUpperReferenceSign,
                    sampleRow.MainUpperReferenceValue,
                    Icpms.EnumUtils.LocalizeEnumString(QCCriteriaComponents.BlankConc));
            }


            return buf.ToString();
        }
        #endregion
    }

    /// <summary>
    /// QC CheckのFilterCriteria列
    /// </summary>
    internal class FilterCriteriaPropertyDescriptor : PropertyDescriptor
    {
        #region Constants...
        /// <summary>
        /// 列名
        /// </summary>
        internal const string ColName = "FilterCriteria";
        #endregion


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
        internal FilterCriteriaPropertyDescriptor(QCParametersTableGridControl grid)
            : base(ColName, null)
        {
            // The same band and group placement is used as for the main criterion column.
            m_grid = grid;
        }
        #endregion


        #region Methods...
        /// <summary>バンド名を返します。</summary>
        internal string BandName
        {
            get { return QCSchemaConsts.QCSampleTableName; }
        }

        /// <summary>列名を返します。</summary>
        internal string ColumnName
        {
            get { return ColName; }
        }

        /// <summary>グループ名を返します。</summary>
        internal string GroupName
        {
            get { return QCSchemaConsts.QCSampleTableName; }
        }

        /// <summary>グループのキャプションを返します。</summary>
        internal string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(
                            QCSchemaConsts.QCSampleTableName);
            }
        }
        #endregion


        #region PropertyDescriptor メンバ..
        /// <summary>
        /// 値をデフォルトに戻すか
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }
        /// <summary>
        /// コンポーネントの型
        /// </summary>
        public override Type ComponentType
        {
            get { return typeof(DataRowView); }
        }

        /// <summary>
        /// 値の取得
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QCConfigDataSet.QCSampleRow sampleRow = rowView.Row as QCConfigDataSet.QCSampleRow;

                // As with the main criterion, a DataException during formatting makes the whole
                // cell DBNull.
                return BuildFilterCriteria(sampleRow);
            }
            catch (DataException)
            {
                return System.DBNull.Value;
            }
        }

        /// <summary>
        /// 読み取り専用か
        /// </summary>
        public override bool IsReadOnly
        {
            // The column is read-only, and SetValue and ResetValue below throw.
            get { return true; }
        }

        /// <summary>
        /// プロパティの型
        /// </summary>
        public override Type PropertyType
        {
            get { return typeof(string); }
        }

        /// <summary>
        /// 未実装
        /// </summary>
        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 未実装
        /// </summary>
        public override void SetValue(object component, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 値を永続化する必要があるか
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
        #endregion

        #region その他...
        /// <summary>
        /// フィルタの情報から、クリティカルなものを文字列化する
        /// </summary>
        private string BuildFilterCriteria(QCConfigDataSet.QCSampleRow sampleRow)
        {
            // When FilterCheckOn is false, the text is empty whatever bounds are stored; the flag
            // is read before any other field.
            if (!sampleRow.FilterCheckOn)
                return string.Empty;

            StringBuilder buf = new StringBuilder();

            // The same presence rule applies: a null or empty reference value means that bound is
            // left out.
            bool hasLower = !(sampleRow.IsFilterLowerReferenceValueNull())
                                && sampleRow.FilterLowerReferenceValue.Length > 0;

            bool hasUpper = !(sampleRow.IsFilterUpperReferenceValueNull())
                                && sampleRow.FilterUpperReferenceValue.Length > 0;

            if (hasLower)
            {
                // The same normalization as the main criterion applies: only the lower sign is
                // rewritten to "<=" or "<".
                string sign = sampleRow.FilterLowerReferenceSign.IndexOf("=") >= 0 ? "<=" : "<";
                buf.AppendFormat("[{0}] * {1} {2} ",
                    sampleRow.FilterLowerReferenceValue,
                    Icpms.EnumUtils.LocalizeEnumString(QCCriteriaComponents.LocalConc),
                    sign);
            }

            if (hasLower || hasUpper)
            {
                // The measured value is written only when a lower or upper bound exists.
                buf.AppendFormat("[{0}]", sampleRow.FilterMeasuredValue);
            }

            if (hasUpper)
            {
                // The upper sign is copied as stored, followed by the reference value and the
                // localized BlankConc text.
                buf.AppendFormat(" {0} [{1}] * {2}",
                    sampleRow.FilterUpperReferenceSign,
                    sampleRow.FilterUpperReferenceValue,
                    Icpms.EnumUtils.LocalizeEnumString(QCCriteriaComponents.BlankConc));
            }

            // The result has the same layout as the main criterion text, but it is built from the
            // Filter fields of the row.
            return buf.ToString();
        }

        #endregion

    }
}
