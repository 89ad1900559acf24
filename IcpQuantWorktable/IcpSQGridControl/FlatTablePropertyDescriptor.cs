/*
 * Shows one grid column as a property that reaches from a bound DataRowView, through a row path,
 * to a related DataRow, so fields of related rows can appear as columns. Each descriptor is built
 * either on a real DataColumn or on one of two computed columns, "SQFinalResultWrapper" and
 * "SQBkgCPSWrapper". Its type, read-only state, value and writes all branch on which of the two it
 * is. Both reads and writes find their target row through the row path's GetRow. Computed values
 * come from static helpers of the dedicated SQ descriptors and cannot be written, while band and
 * group names come straight from the row path.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    /// <summary>
    /// The class FlatTablePropertyDescriptor is derived from WorktablePropertyDescriptor.
    /// </summary>
    internal class FlatTablePropertyDescriptor : WorktablePropertyDescriptor
    {
        /// <summary>
        /// Empty for descriptors built on a real column; the members that switch on it (ColumnName,
        /// PropertyType, IsReadOnly, SetValue) and GetValue's IsNullOrEmpty test treat an empty
        /// value as "use m_column".
        /// </summary>
        private string m_virtualColumn = string.Empty;
        private FlatTableRowPath m_rowPath;
        /// <summary>
        /// Left null by the computed-column constructor, so code that reaches m_column must first
        /// have ruled out the two wrapper names.
        /// </summary>
        private DataColumn m_column;
        /// <summary>
        /// Row-path-qualified name returned by the Name override, built once in the constructors.
        /// </summary>
        private string m_name;

        /// <summary>
        /// The base receives the bare column name, while Name is overridden to return the qualified
        /// form built below.
        /// </summary>
        internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;

            // Example: a row path named "Parent" and a column "Conc" give "Parent/Conc"; an empty
            // row path name gives plain "Conc", because the separator is only added after a
            // non-empty prefix.
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
            {
                sb.Append("/");
            }
            sb.Append(m_column.ColumnName);

            m_name = sb.ToString();
        }

        /// <summary>
        /// Builds a descriptor for a computed column that has no DataColumn; the qualified Name is
        /// formed exactly as for a real column.
        /// </summary>
        internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, string virtualColumn)
            : base(virtualColumn, null)
        {
            m_rowPath = rowPath;
            m_column = null;
            m_virtualColumn = virtualColumn;

            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
            {
                sb.Append("/");
            }
            sb.Append(m_virtualColumn);

            m_name = sb.ToString();
        }

        internal FlatTableRowPath RowPath
        {
            get
            {
                return m_rowPath;
            }
        }

        /// <summary>
        /// BandName
        /// </summary>
        public override string BandName
        {
            get
            {
                return m_rowPath.BandName;
            }
        }

        /// <summary>
        /// ColumnName
        /// </summary>
        public override string ColumnName
        {
            get
            {
                // Computed columns report their own wrapper name, and real ones report the
                // DataColumn's name.
                switch (m_virtualColumn)
                {
                    case "SQFinalResultWrapper":
                    case "SQBkgCPSWrapper":
                        return m_virtualColumn;
                    default:
                        break;
                }

                return m_column.ColumnName;
            }
        }

        /// <summary>
        /// GroupName
        /// </summary>
        public override string GroupName
        {
            get
            {
                return m_rowPath.GroupName;
            }
        }

        /// <summary>
        /// GroupCaption
        /// </summary>
        public override string GroupCaption
        {
            get
            {
                return m_rowPath.GroupCaption;
            }
        }

        internal bool IsCompoundRelated(CompoundKey key)
        {
            return m_rowPath.IsCompoundRelated(key);
        }

        internal bool MatchesTuneStep(TuneStepFilterInfo tsfi)
        {
            return m_rowPath.MatchesTuneStep(tsfi);
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }

        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// ComponentType
        /// </summary>
        public override Type ComponentType
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// PropertyType
        /// </summary>
        public override Type PropertyType
        {
            get
            {
                // Both computed columns are reported as double, whatever value
                // GetVirtualColumnValue returns for a given row.
                switch (m_virtualColumn)
                {
                    case "SQFinalResultWrapper":
                    case "SQBkgCPSWrapper":
                        return typeof(double);
                    default:
                        break;
                }

                return m_column.DataType;
            }
        }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // Computed values cannot be written back, which matches the NotSupportedException
                // that SetValue throws for them.
                switch (m_virtualColumn)
                {
                    case "SQFinalResultWrapper":
                    case "SQBkgCPSWrapper":
                        return true;
                    default:
                        break;
                }

                return m_column.ReadOnly;
            }
        }

        /// <summary>
        /// CanResetValue
        /// </summary>
        /// <param name="component">Reset Value's Object</param>
        /// <returns>ResetValue is accepted or not</returns>
        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ShouldSerializeValue
        /// </summary>
        /// <param name="component">ShouldSerialize Object</param>
        /// <returns>Should serialize a value or not</returns>
        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// GetValue
        /// </summary>
        /// <param name="component">Get Value's Object</param>
        /// <returns>The Object's value</returns>
        public override object GetValue(object component)
        {
            try
            {
                // The row path maps the bound row view to the related row that supplies this
                // column; anything other than a DataRow is handled after this branch.
                object objRow = m_rowPath.GetRow(component as DataRowView);
                if (objRow is DataRow)
                {
                    // Computed columns return here, so the rest of this branch deals only with
                    // real columns.
                    if (!string.IsNullOrEmpty(m_virtualColumn))
                    {
                        return GetVirtualColumnValue(objRow);
                    }

                    DataRow row = (DataRow)objRow;

                    #region Over Range
                    // For the SQCPS column, a row that DataNavigator.IsORValue marks as over range
                    // shows the configured over-range caption in place of its stored value.
                    if (ColumnName == TargetCompound.SQCPS || ColumnName == "SQFinalResultWrapper")
                    {
                        if (DataNavigator.IsORValue(row))
                        {
                            return GridConfiguration.OverRangeCaption;
                        }
                    }

                    #endregion

                    return row[m_column.ColumnName];
                }
                else if (null == objRow ||
                    objRow is NotFoundValue)
                {
                    // A missing related row reads as false for boolean columns; for any other
                    // type, the null or NotFoundValue itself is returned below.
                    if (typeof(bool) == this.PropertyType)
                    {
                        return false;
                    }
                }

                return objRow;

            }
            catch (DataException)
            {
            }

            // A DataException while resolving or reading the row, such as
            // DeletedRowInaccessibleException, yields DBNull rather than propagating.
            return System.DBNull.Value;
        }

        /// <summary>
        /// SetValue
        /// </summary>
        /// <param name="component">Get Value object</param>
        /// <param name="value">The setting object</param>
        public override void SetValue(object component, object value)
        {
            // Computed columns reject writes before any row is resolved.
            switch (m_virtualColumn)
            {
                case "SQFinalResultWrapper":
                case "SQBkgCPSWrapper":
                    throw new NotSupportedException();
                default:
                    break;
            }

            // The value goes to the related row found through the row path; when that is not a
            // DataRow, the write is dropped without notice.
            object objRow = m_rowPath.GetRow(component as DataRowView);
            if (objRow is DataRow)
            {
                DataRow row = (DataRow)objRow;
                row[m_column.ColumnName] = value;
            }
        }

        /// <summary>
        /// ResetValue
        /// </summary>
        /// <param name="component">Reset Value object</param>
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Computes a wrapper column from a target compound row with the static helpers of the
        /// dedicated SQ descriptors; a row of any other type, an unknown wrapper name or a
        /// DataException all give DBNull.
        /// </summary>
        private object GetVirtualColumnValue(object objRow)
        {
            QuantitationDataSet.TargetCompoundRow row = objRow as QuantitationDataSet.TargetCompoundRow;
            if (null == row)
            {
                return System.DBNull.Value;
            }

            try
            {
                switch (m_virtualColumn)
                {
                    case "SQFinalResultWrapper":
                        return SQFinalResultPropertyDescriptor.GetConc(row);
                    case "SQBkgCPSWrapper":
                        return SQBkgCPSPropertyDescriptor.GetBkgCPS(row);
                    default:
                        break;
                }
            }
            catch (DataException)
            { }

            return System.DBNull.Value;
        }
    }
}
