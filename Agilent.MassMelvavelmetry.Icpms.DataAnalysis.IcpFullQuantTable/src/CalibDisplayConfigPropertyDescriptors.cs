using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Agilent.MassMelvavelmetry.Utilities;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A check box of the full quant batch grid that stands for an item of the batch-wide
    /// CalibDisplayConfig XML; the column is named for the item, so the grid can turn an edit into
    /// a CalibDisplayConfig command. The value is read from the method's batch row; an item that
    /// is missing or empty reads as false.
    /// </summary>
    internal abstract class CalibDisplayConfigPropertyDescriptor : FullQuantTablePropertyDescriptor
    {
        private FQRowPath m_rowPath;
        private string m_itemName;

        protected CalibDisplayConfigPropertyDescriptor(FQRowPath rowPath, CalibDisplayConfigXmlItems item)
            : base(item.ToString(), null)
        {
            m_rowPath = rowPath;
            m_itemName = item.ToString();
        }

        internal FQRowPath RowPath { get { return m_rowPath; } }
        internal override string BandName { get { return m_rowPath.BandName; } }
        internal override string ColumnName { get { return m_itemName; } }
        internal override string GroupName { get { return m_rowPath.GroupName; } }
        internal override string GroupCaption { get { return m_rowPath.GroupCaption; } }

        public override Type ComponentType { get { return typeof(DataRowView); } }
        public override Type PropertyType { get { return typeof(bool); } }
        public override bool IsReadOnly { get { return false; } }
        public override bool CanResetValue(object component) { return false; }
        public override bool ShouldSerializeValue(object component) { return false; }
        public override void ResetValue(object component) { }

        /// <summary>Edits go through the grid's CalibDisplayConfig command.</summary>
        public override void SetValue(object component, object value) { }

        public override object GetValue(object component)
        {
            DataRow row = m_rowPath.GetRow(component as DataRowView) as DataRow;
            if (row == null || !row.Table.Columns.Contains(Schema.Batch.CalibDisplayConfig) || row.IsNull(Schema.Batch.CalibDisplayConfig))
            {
                return false;
            }
            string xml = Convert.ToString(row[Schema.Batch.CalibDisplayConfig]);
            if (string.IsNullOrEmpty(xml))
            {
                return false;
            }
            Dictionary<string, string> items = XmlUtil.ParseXMLMethodItem(xml);
            string value;
            bool result;
            return items.TryGetValue(m_itemName, out value) && bool.TryParse(value, out result) && result;
        }
    }

    /// <summary>One ISTD concentration for all analytes (CalibDisplayConfig SeparateISCalibrationForEachAnalyte).</summary>
    internal class FixIstdConcPropertyDescriptor : CalibDisplayConfigPropertyDescriptor
    {
        internal static readonly string ColName = CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte.ToString();

        internal FixIstdConcPropertyDescriptor(FQRowPath rowPath)
            : base(rowPath, CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte)
        {
        }
    }

    /// <summary>Weighting shown and used (CalibDisplayConfig WeightingType).</summary>
    internal class WeightingPropertyDescriptor : CalibDisplayConfigPropertyDescriptor
    {
        internal static readonly string ColName = CalibDisplayConfigXmlItems.WeightingType.ToString();

        internal WeightingPropertyDescriptor(FQRowPath rowPath)
            : base(rowPath, CalibDisplayConfigXmlItems.WeightingType)
        {
        }
    }

    /// <summary>Virtual ISTD correction offered (CalibDisplayConfig IncludeVisibleAxis).</summary>
    internal class VirtualISTDCorrectionPropertyDescriptor : CalibDisplayConfigPropertyDescriptor
    {
        internal static readonly string ColName = CalibDisplayConfigXmlItems.IncludeVisibleAxis.ToString();

        internal VirtualISTDCorrectionPropertyDescriptor(FQRowPath rowPath)
            : base(rowPath, CalibDisplayConfigXmlItems.IncludeVisibleAxis)
        {
        }
    }
}
