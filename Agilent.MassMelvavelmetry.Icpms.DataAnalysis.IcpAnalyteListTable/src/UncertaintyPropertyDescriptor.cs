/*
 * Shows, on each target compound row, the Uncertainty value of its first child TargetQualifier
 * row. It takes the typed TargetCompoundRow straight from the DataRowView, and the row path only
 * supplies band and group names. The value comes from the untyped column indexer. A non-row
 * component, a row of another table, a compound without qualifier rows, or a null uncertainty all
 * show DBNull. The declared type is double.
 */
using System;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ChildUncertaintyのプロパティ
    /// </summary>
	internal class UncertaintyPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
        internal const string ColName = "ChildUncertainty";
        private AnalyteRowPath m_rowPath;
        internal UncertaintyPropertyDescriptor(AnalyteRowPath rowPath)
            : base(ColName, null)
        {
            m_rowPath = rowPath;
        }

        #region - Properties -

        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        internal override string GroupName
        {
            get
            {
                return m_rowPath.GroupName;
            }
        }
        internal override string GroupCaption
        {
            get
            {
                return m_rowPath.GroupCaption;
            }
        }
        #endregion

        #region - Methods -

        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }
        #endregion

        #region AnalyteListTablePropertyDescriptor Members

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override object GetValue(object component)
        {
            try
            {
                // Components that are not DataRowView instances show DBNull rather than throwing.
                DataRowView rowView = component as DataRowView;
                if (rowView == null)
                {
                    return DBNull.Value;
                }
                // StrongType化
                DataRow row = rowView.Row;
                // Only typed TargetCompoundRow instances have qualifier children to read; rows of
                // other tables show DBNull.
                QuantitationDataSet.TargetCompoundRow compoundView = row as QuantitationDataSet.TargetCompoundRow;
                if (compoundView == null)
                {
                    return DBNull.Value;
                }
                // TargetQualifierRowsにアクセス
                QuantitationDataSet.TargetQualifierRow[] qualifierViews = compoundView.GetTargetQualifierRows();
                // With several qualifier rows, only the first one GetTargetQualifierRows returns
                // is used.
                if (qualifierViews.Length == 0)
                {
                    return DBNull.Value;
                }
                // IsNull takes the column name, so this relies on TargetQualifier.Uncertainty
                // naming a column of the TargetQualifier table; an unknown name throws
                // ArgumentException, which isn't caught here.
                if (qualifierViews[0].IsNull(TargetQualifier.Uncertainty))
                {
                    return DBNull.Value;
                }
                // The indexer returns the stored object unconverted, so the cell gets whatever
                // type the column holds.
                return qualifierViews[0][TargetQualifier.Uncertainty];
            }
            catch (DataException)
            {
                // A DataException, such as reading a deleted qualifier row, shows as DBNull.
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            // The grid formats and sorts this column as double.
            get { return typeof(double); }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
