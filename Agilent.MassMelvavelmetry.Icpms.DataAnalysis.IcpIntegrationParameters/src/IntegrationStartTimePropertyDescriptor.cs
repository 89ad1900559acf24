/*
 * Supplies a grid column that reads the integration start time of each target compound row from
 * the XML string stored in that row's IntegrationParameters column. The constructor builds the
 * column name from the row path. The band name comes from the row path, and the group caption is
 * looked up by a fixed group key. GetValue parses the XML again on every read and converts the
 * matching item to a double. ComponentType, CanResetValue, ShouldSerializeValue, SetValue and
 * ResetValue throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid column showing the integration start time read from the compound's integration
    /// parameter XML.
    /// </summary>
    internal class IntegrationStartTimePropertyDescriptor : IntegrationTablePropertyDescriptor
    {
        /// <summary>
        /// Holds the enum member's name as text. It serves both as the column name and as the key
        /// looked up in the parsed XML in GetValue, so renaming the enum member changes both.
        /// </summary>
        internal static readonly string ColName = TimechartIntegParamXmlItems.IntegrationStartTime.ToString();

        private RowPath m_rowPath = null;
        private string m_name = null;

        internal IntegrationStartTimePropertyDescriptor(RowPath rowPath)
            : base(ColName, null)
        {
            m_rowPath = rowPath;
            // For example, a row path name of Compound gives Compound_IntegrationStartTime, and an
            // empty path name gives just IntegrationStartTime.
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
            get { return "IntegrationGroup"; }
        }

        internal override string GroupCaption
        {
            // The caption is resolved from the fixed group key, so every start time column shares
            // the caption of IntegrationGroup.
            get { return MethodTableConfiguration.GetMethodGroupcaption(GroupName); }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            // The as cast yields null rather than throwing when the path resolves to something
            // that is not a DataRow.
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
            get { return false; }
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
        /// Get the integration start time value from the method xml item.
        /// </summary> 
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowv = component as DataRowView;
                // A component that is not a DataRowView gives an empty cell instead of an
                // exception.
                if (rowv == null)
                    return DBNull.Value;
                DataRow row = rowv.Row;
                QuantitationDataSet.TargetCompoundRow tgtRow = row as QuantitationDataSet.TargetCompoundRow;
                if (tgtRow == null)
                    return DBNull.Value;

                // Convert.ToString turns a DBNull column into an empty string, so a null column
                // and an empty XML string take the same DBNull path below.
                string xmlMethod = Convert.ToString(tgtRow[TargetCompound.IntegrationParameters]);
                if (string.IsNullOrEmpty(xmlMethod))
                {
                    return DBNull.Value;
                }

                Dictionary<string, string> integInfo = XmlUtil.ParseXMLMethodItem(xmlMethod);

                string existItem = ColName;
                // A missing item and an empty item are treated alike, and both end in DBNull.
                string valueStr = integInfo.ContainsKey(existItem) ? integInfo[existItem] : string.Empty;

                if (!string.IsNullOrEmpty(valueStr))
                {
                    // Parsed with the invariant culture it is written in; a badly formatted value
                    // throws FormatException, which this catch does not handle.
                    return Convert.ToDouble(valueStr, System.Globalization.CultureInfo.InvariantCulture);
                }

                return DBNull.Value;
            }
            catch (DataException)
            {
                // A DataException raised while reading the row shows as an empty cell instead of
                // reaching the grid.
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
