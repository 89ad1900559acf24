/*
 * Property descriptors that expose integration settings as extra bound columns of the integration
 * table grid. The abstract base adds band, column and group names for placing each column. Each
 * subclass builds its Name as the row path name, then "_", then its column name, or just the
 * column name when the path name is empty. AppliedIntegralPropertyDescriptor is a Boolean column
 * whose values are not stored in the data row: it keeps a flag and a message per CompoundID,
 * seeded from the grid's rows at construction. The correction-points and end-time descriptors read
 * their values from the XML in the TargetCompound row's IntegrationParameters field, returning
 * DBNull when the row, the XML or the item is missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.ComponentModel.Design.Serialization;    // InstanceDescriptor
using System.Resources;
using System.Runtime.CompilerServices;
using System.Data.SqlTypes;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Property decriptor for integration table.
    /// </summary>
    internal abstract class IntegrationTablePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Property decriptor for integration table.
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="attrs">attrs</param>
        internal IntegrationTablePropertyDescriptor(string name, Attribute[] attrs) : base(name, attrs) { }

        /// <summary>
        /// Place the column in the grid: its band, its own key, and the group it is shown under
        /// with that group's display caption.
        /// </summary>
        internal abstract string BandName { get; }
        internal abstract string ColumnName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
    }
    /// <summary>
    /// Support renditions.
    /// </summary>
    internal class AppliedIntegralPropertyDescriptor : IntegrationTablePropertyDescriptor
    {
        /// <summary>
        /// Turns a grid row view into its data row, and also supplies the name prefix and band.
        /// </summary>
        private RowPath m_rowPath;
        private string m_name;
        private IntegrationTableGridControl m_grid;

        /// <summary>
        /// Applied flag per CompoundID. Keys come only from the grid rows present at construction,
        /// so reading a compound added later throws KeyNotFoundException.
        /// </summary>
        private Dictionary<short, bool> integFlagDic;
        /// <summary>
        /// Integration message per CompoundID, with the same keys as integFlagDic, each starting
        /// empty.
        /// </summary>
        private Dictionary<short, string> integInfo;

        /// <summary>
        /// Passed to PropertyDescriptor as the base name and used as the suffix of Name.
        /// </summary>
        internal static readonly string ColName = "AppliedIntegral";

        /// <summary>
        /// Support renditions.
        /// </summary>
        /// <param name="rowPath">RowPatn entity</param>
        /// <param name="grid">Grid entity</param>
        internal AppliedIntegralPropertyDescriptor(RowPath rowPath, IntegrationTableGridControl grid)
            : base(AppliedIntegralPropertyDescriptor.ColName, null)
        {
            this.m_rowPath = rowPath;
            this.m_grid = grid;

            // Example: a row path name "Target" gives "Target_AppliedIntegral", and an empty one
            // gives "AppliedIntegral".
            StringBuilder nameBuilder = new StringBuilder(this.m_rowPath.RowPathName);
            if (0 < nameBuilder.Length)
                nameBuilder.Append('_');
            nameBuilder.Append(AppliedIntegralPropertyDescriptor.ColName);
            this.m_name = nameBuilder.ToString();

            //compute initial whether all the peaks are integrated or not. Old methods may all be integrated.
            //use binding compoundID to compute. CompoundID is permanent in a data file. 
            this.integFlagDic = new Dictionary<short, bool>();
            this.integInfo = new Dictionary<short, string>();
            // Each grid row must be backed by a TargetCompoundRow, and CompoundIDs must be unique,
            // because Dictionary.Add throws ArgumentException on a repeated key. Every flag starts
            // false.
            foreach (UltraGridRow row in grid.DisplayLayout.Rows)
            {
                try
                {
                    DataRowView rowView = row.ListObject as DataRowView;
                    QuantitationDataSet.TargetCompoundRow dataRow = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                    this.integFlagDic.Add(dataRow.CompoundID, false);
                    this.integInfo.Add(dataRow.CompoundID, string.Empty);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        internal RowPath RowPath
        {
            get { return this.m_rowPath; }
        }
        internal override string ColumnName
        {
            get { return AppliedIntegralPropertyDescriptor.ColName; } 
        }

        internal override string BandName
        {
            get { return this.m_rowPath.BandName; }
        }

        internal override string GroupName
        {
            // All three descriptors return the same group, so their columns share one caption.
            get { return "IntegrationGroup"; }
        }

        internal override string GroupCaption
        {
            get { return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodTableConfiguration.GetMethodGroupcaption(this.GroupName); }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            // Null when the row path yields something other than a DataRow.
            return this.m_rowPath.GetRow(rowView) as DataRow;
        }

        public override string Name
        {
            get { return this.m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            // Values are bool, and the draw filter shows its marker only for true.
            get { return typeof(Boolean); }
        }

        public override bool IsReadOnly
        {
            // Read-only to the grid binding; the flags still change through SetValue.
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
        /// Looks up the flag by the row's CompoundID rather than reading a column. Returns DBNull
        /// when the row path gives no DataRow or a DataException occurs. An unseeded CompoundID
        /// raises KeyNotFoundException, which is not caught here.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                object parent = this.m_rowPath.GetRow(component as DataRowView);
                if (parent is DataRow)
                {
                    DataRow dr = (DataRow)parent;
                    QuantitationDataSet.TargetCompoundRow drCompound = dr as QuantitationDataSet.TargetCompoundRow;                    
                    return this.integFlagDic[drCompound.CompoundID];
                }
                else
                    return DBNull.Value;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Stores the value converted to bool under the row's CompoundID; the string "True" gives
        /// true. Indexer assignment also adds an ID not seen at construction.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            try
            {
                object parent = this.m_rowPath.GetRow(component as DataRowView);
                if (parent is DataRow)
                {
                    DataRow dr = (DataRow)parent;
                    QuantitationDataSet.TargetCompoundRow drCompound = dr as QuantitationDataSet.TargetCompoundRow;
                    this.integFlagDic[drCompound.CompoundID] = Convert.ToBoolean(value);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Formats start, end and point with the current culture into the IntegMessage_Parameters
        /// resource. When toAll is set it appends a newline and the IntegMessage_Apply resource.
        /// Any earlier message for the ID is replaced.
        /// </summary>
        public void SetIntegrationMessage(short compoundID, double start, double end, int point, bool toAll)
        {
            StringBuilder message = new StringBuilder();
            message.AppendFormat(DataAnalysis.Properties.Resources.IntegMessage_Parameters, start.ToString(), end.ToString(), point.ToString());

            if (toAll)
            {
                // With no format items, AppendFormat appends the newline unchanged.
                message.AppendFormat("\n", new object[] { });
                message.AppendFormat(DataAnalysis.Properties.Resources.IntegMessage_Apply, new object[] { });
            }

            this.integInfo[compoundID] = message.ToString();
        }
        /// <summary>
        /// Empty until SetIntegrationMessage runs for the ID; an ID never added throws
        /// KeyNotFoundException.
        /// </summary>
        public string GetIntegrationMessage(short compoundID)
        {
            return this.integInfo[compoundID];
        }
    }

    /// <summary>
    /// Property decriptor for integration table.
    /// </summary>
    internal class CorrectionPointsNumPropertyDescriptor : IntegrationTablePropertyDescriptor
    {
        private RowPath m_rowPath;
        private string m_name;
        /// <summary>
        /// The enum member's name is both the column key and the key looked up in the parsed XML.
        /// </summary>
        internal static readonly string ColName = TimechartIntegParamXmlItems.CorrectionPointsNum.ToString();

        /// <summary>
        /// Property decriptor for integration table.
        /// </summary>
        /// <param name="rowPath">RowPath_</param>
        internal CorrectionPointsNumPropertyDescriptor(RowPath rowPath)
            : base(CorrectionPointsNumPropertyDescriptor.ColName, null)
        {
            this.m_rowPath = rowPath;

            StringBuilder nameBuilder = new StringBuilder(this.m_rowPath.RowPathName);
            if (0 < nameBuilder.Length)
                nameBuilder.Append('_');
            nameBuilder.Append(CorrectionPointsNumPropertyDescriptor.ColName);
            this.m_name = nameBuilder.ToString();
        }

        internal RowPath RowPath
        {
            get { return this.m_rowPath; }
        }

        internal override string ColumnName
        {
            get { return CorrectionPointsNumPropertyDescriptor.ColName; }
        }

        internal override string BandName
        {
            get { return this.m_rowPath.BandName; }
        }

        internal override string GroupName
        {
            get { return "IntegrationGroup"; }
        }

        internal override string GroupCaption
        {
            get { return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodTableConfiguration.GetMethodGroupcaption(this.GroupName); }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return this.m_rowPath.GetRow(rowView) as DataRow;
        }

        public override string Name
        {
            get { return this.m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            // Values are int, or DBNull when absent.
            get { return typeof(Int32); }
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
        /// Reads the row straight from the DataRowView, not through the row path. It parses the
        /// IntegrationParameters XML into name/value pairs with XmlUtil.ParseXMLMethodItem and
        /// returns this column's entry.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView drv = component as DataRowView;
                if (drv == null)
                    return DBNull.Value;

                DataRow row = drv.Row;
                QuantitationDataSet.TargetCompoundRow parent = row as QuantitationDataSet.TargetCompoundRow;

                if (parent == null)
                    return DBNull.Value;

                // Convert.ToString turns DBNull into an empty string, so a null field returns
                // DBNull at the next check.
                string param = Convert.ToString(parent[Schema.TargetCompound.IntegrationParameters]);
                if (string.IsNullOrEmpty(param))
                    return DBNull.Value;

                Dictionary<string, string> dParam = XmlUtil.ParseXMLMethodItem(param);

                string propertyName = CorrectionPointsNumPropertyDescriptor.ColName;
                string s = dParam.ContainsKey(propertyName) ? dParam[propertyName] : string.Empty;
                if (!string.IsNullOrEmpty(s))
                    return Convert.ToInt32(s);
                else
                    return DBNull.Value;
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

    /// <summary>
    /// Property decriptor for integration table.
    /// </summary>
    internal class IntegrationEndTimePropertyDescriptor : IntegrationTablePropertyDescriptor
    {
        private RowPath m_rowPath;
        private string m_name;
        /// <summary>
        /// Enum name used as both the column key and the XML item key.
        /// </summary>
        internal static readonly string ColName = TimechartIntegParamXmlItems.IntegrationEndTime.ToString();

        /// <summary>
        /// Property decriptor for integration table.
        /// </summary>
        /// <param name="rowPath">RowPath_</param>
        internal IntegrationEndTimePropertyDescriptor(RowPath rowPath)
            : base(IntegrationEndTimePropertyDescriptor.ColName, null)
        {
            this.m_rowPath = rowPath;
            StringBuilder nameBuilder = new StringBuilder(this.m_rowPath.RowPathName);
            if (0 < nameBuilder.Length)
                nameBuilder.Append('_');
            nameBuilder.Append(IntegrationEndTimePropertyDescriptor.ColName);
            this.m_name = nameBuilder.ToString();
        }

        internal RowPath RowPath
        {
            get { return this.m_rowPath; }
        }

        internal override string ColumnName
        {
            get { return IntegrationEndTimePropertyDescriptor.ColName; }
        }
        internal override string BandName
        {
            get { return this.m_rowPath.BandName; }
        }

        internal override string GroupName
        {
            get { return "IntegrationGroup"; }
        }

        internal override string GroupCaption
        {
            get { return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodTableConfiguration.GetMethodGroupcaption(this.GroupName); }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return this.m_rowPath.GetRow(rowView) as DataRow;
        }

        public override string Name
        {
            get { return this.m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            // Values are double, or DBNull when absent.
            get { return typeof(Double); }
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
        /// Follows the same path as the correction-points descriptor, but parses a double.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView drv = component as DataRowView;
                if (drv == null)
                    return DBNull.Value;

                DataRow row = drv.Row;
                QuantitationDataSet.TargetCompoundRow parent = row as QuantitationDataSet.TargetCompoundRow;

                if (parent == null)
                    return DBNull.Value;
                string param = Convert.ToString(parent[Schema.TargetCompound.IntegrationParameters]);
                if (string.IsNullOrEmpty(param))
                    return DBNull.Value;

                Dictionary<string, string> dParam = XmlUtil.ParseXMLMethodItem(param);

                string propertyName = IntegrationEndTimePropertyDescriptor.ColName;
                string s = dParam.ContainsKey(propertyName) ? dParam[propertyName] : string.Empty;
                if (!string.IsNullOrEmpty(s))
                    return Convert.ToDouble(s, System.Globalization.CultureInfo.InvariantCulture);
                else
                    return DBNull.Value;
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
