/*
 * Describes a read-only, double-typed grid column that shows, for a target compound row, the
 * target response of its first related peak. The band, the row lookup and the name prefix come
 * from the row path given to the constructor. GetValue reads the value straight from the compound
 * row's child peak rows.
 */
using System;
using System.Text;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PeakCountPropertyDescriptor : IntegrationTablePropertyDescriptor
    {
        /// <summary>
        /// Serves both as the name passed to the base descriptor and as the peak column whose value
        /// GetValue returns.
        /// </summary>
        internal static readonly string ColName = Peak.TargetResponse;
        internal static readonly string GroupKey = "IntegrationResult";

        private RowPath m_rowPath = null;
        private string m_name = null;

        internal PeakCountPropertyDescriptor(RowPath rowPath)
            : base(ColName, null)
        {
            m_rowPath = rowPath;
            // A row path name of "A" yields "A_" followed by the column name. An empty row path
            // name yields the column name alone, with no leading underscore.
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
                sb.Append('_');
            sb.Append(ColName);
            m_name = sb.ToString();
        }

        internal RowPath RowPath
        {
            get { return m_rowPath; }
        }

        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get { return ColName; }
        }

        internal override string GroupName
        {
            get { return GroupKey; }
        }

        internal override string GroupCaption
        {
            get { return MethodTableConfiguration.GetMethodGroupcaption(GroupKey); }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }

        public override string Name
        {
            get { return m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get { return typeof(double); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns DBNull for anything but a view over a TargetCompoundRow, for a compound with no
        /// peaks, and for a null response. When there are several peaks, only the first one the
        /// relation returns is read. A DataException raised while reading rows also becomes DBNull,
        /// so the cell shows empty instead of the error reaching the grid.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowv = component as DataRowView;
                if (rowv == null)
                    return DBNull.Value;
                DataRow row = rowv.Row;
                QuantitationDataSet.TargetCompoundRow tgtRow = row as QuantitationDataSet.TargetCompoundRow;
                if (tgtRow == null)
                    return DBNull.Value;

                QuantitationDataSet.PeakRow[] peakRow = tgtRow.GetPeakRowsByFK_TargetCompound_Peak();
                if (peakRow.Length == 0)
                    return DBNull.Value;
                if (peakRow[0].IsNull(Peak.TargetResponse))
                    return DBNull.Value;
                return peakRow[0][Peak.TargetResponse];
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }
    }
}
