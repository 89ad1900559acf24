using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base of the grid configurations: the bands (visible columns, their order and captions) and
    /// the value lists that a configuration applies to its grid, reads back from it, and saves to
    /// and loads from a column-settings file.
    /// </summary>
    public abstract class GridConfigBase : IDisposable
    {
        private const string SettingsElement = "ColumnSettings";
        private const string BandElement = "Band";
        private const string ColumnElement = "Column";
        private const string NameAttribute = "Name";

        private static DataSet s_schema;

        private Dictionary<string, BandConfig> m_bandConfigs = new Dictionary<string, BandConfig>();
        private ValueListSet m_valueLists;

        ~GridConfigBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Clear();
                if (m_valueLists != null)
                {
                    m_valueLists.Dispose();
                    m_valueLists = null;
                }
            }
        }

        #region Bands

        /// <summary>The band configurations by band (table or relation) name.</summary>
        protected Dictionary<string, BandConfig> BandConfigs
        {
            get { return m_bandConfigs; }
        }

        public IEnumerable<string> BandNames
        {
            get { return new List<string>(m_bandConfigs.Keys); }
        }

        public BandConfig this[string bandName]
        {
            get { return m_bandConfigs[bandName]; }
        }

        public bool Contains(string bandName)
        {
            return m_bandConfigs.ContainsKey(bandName);
        }

        /// <summary>
        /// Removes every band.
        /// </summary>
        public void Clear()
        {
            foreach (BandConfig band in m_bandConfigs.Values)
            {
                band.Dispose();
            }
            m_bandConfigs.Clear();
        }

        /// <summary>
        /// Makes this configuration a copy of the other: each band is copied, not shared.
        /// </summary>
        public void CopyFrom(GridConfigBase config)
        {
            if (ReferenceEquals(this, config))
            {
                return;
            }
            Clear();
            foreach (BandConfig source in config.m_bandConfigs.Values)
            {
                BandConfig band = new BandConfig(source.Name);
                band.CopyFrom(source);
                m_bandConfigs.Add(band.Name, band);
            }
        }

        public void ClaerVisibleColumns()
        {
            foreach (BandConfig band in m_bandConfigs.Values)
            {
                band.SetVisibleColumnNames(null);
            }
        }

        public abstract GridConfigBase Clone();

        /// <summary>
        /// Builds the default bands, reading the user's visible columns when readConfig is true.
        /// </summary>
        public abstract void SetDefault(bool readConfig);

        #endregion

        #region Grid

        /// <summary>
        /// Applies the bands (visible columns, order, captions) and the value lists to the grid.
        /// </summary>
        public virtual void ApplyTo(UltraGrid grid)
        {
            grid.BeginUpdate();
            try
            {
                UpdateColumns(grid);
            }
            finally
            {
                grid.EndUpdate();
            }
        }

        /// <summary>
        /// Each band that this configuration holds is laid out from its BandConfig; columns of
        /// other bands only get their attributes.
        /// </summary>
        protected virtual void UpdateColumns(UltraGrid grid)
        {
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                BandConfig bandConfig;
                if (m_bandConfigs.TryGetValue(band.Key, out bandConfig))
                {
                    bandConfig.UpdateColumns(this, band);
                }
                else
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        UpdateColumnAttributes(column);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the column its value list and editing style, when one is set up for its table and
        /// property, and its number format: the user's concentration, CPS/count or ISTD ratio
        /// format for those columns, else the one NumberFormats holds for the property.
        /// </summary>
        public virtual void UpdateColumnAttributes(UltraGridColumn column)
        {
            ValueListSet valueLists = ValueLists;
            string table = GetTableName(Schema, GetBandKeyForValueListSearch(column));
            string property = GetPropertyName(column.PropertyDescriptor) ?? column.Key;
            if (valueLists.Contains(table, property))
            {
                column.ValueList = valueLists.GetValueList(table, property);
                column.Style = valueLists.GetColumnStyle(table, property);
            }
            if (NumberFormats.Contains(property))
            {
                column.Format = NumberFormats.IsConcFormatColumn(property) ? UIConfiguration.SignificantNumber
                    : NumberFormats.IsCpsOrCountFormatColumn(property) ? UIConfiguration.CpsOrCountFormat
                    : NumberFormats.IsISTDRatioFormatColumn(property) ? UIConfiguration.ISTDRatioFormat
                    : NumberFormats.GetColumnNumberFormat(property);
            }
        }

        /// <summary>
        /// Reads the visible columns and their order back from the grid's bands.
        /// </summary>
        public virtual void ReadFromGrid(UltraGrid grid)
        {
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                BandConfig bandConfig;
                if (m_bandConfigs.TryGetValue(band.Key, out bandConfig))
                {
                    bandConfig.ReadFromBand(band);
                }
            }
        }

        /// <summary>
        /// The table behind a band: a relation name gives its child table.
        /// </summary>
        public virtual string GetTableName(DataSet dataset, string name)
        {
            if (dataset != null && !dataset.Tables.Contains(name) && dataset.Relations.Contains(name))
            {
                return dataset.Relations[name].ChildTable.TableName;
            }
            return name;
        }

        protected virtual string GetPropertyName(PropertyDescriptor property)
        {
            return (property == null) ? null : property.Name;
        }

        protected virtual string GetBandKeyForValueListSearch(UltraGridColumn column)
        {
            return column.Band.Key;
        }

        /// <summary>
        /// Whether the column's values sort as they are: numbers, flags and times do. A text or
        /// untyped column, or one of a table the quant schema does not hold, may mix numbers with
        /// captions and is sorted through ColumnSortComparer.
        /// </summary>
        protected bool AllowColumnSort(string bandName, string columnName)
        {
            string tableName = GetTableName(Schema, bandName);
            if (!Schema.Tables.Contains(tableName) || !Schema.Tables[tableName].Columns.Contains(columnName))
            {
                return false;
            }
            Type type = Schema.Tables[tableName].Columns[columnName].DataType;
            return type != typeof(string) && type != typeof(object);
        }

        private static DataSet Schema
        {
            get
            {
                if (s_schema == null)
                {
                    s_schema = new QuantitationDataSet();
                }
                return s_schema;
            }
        }

        #endregion

        #region Value lists

        protected ValueListSet ValueLists
        {
            get
            {
                if (m_valueLists == null)
                {
                    m_valueLists = new ValueListSet();
                    InitValueLists(m_valueLists);
                }
                return m_valueLists;
            }
        }

        /// <summary>
        /// Sets up the value lists every grid shares: the sample types of the batch table.
        /// </summary>
        protected virtual void InitValueLists(ValueListSet valueLists)
        {
            if (!valueLists.Contains(SchemaConsts.BatchTableName, SchemaConsts.BatchSampleType))
            {
                ValueList sampleTypes = new ValueList();
                FillSampleTypes(sampleTypes, GridConfiguration.SampleTypes, null);
                valueLists.Add(SchemaConsts.BatchTableName, SchemaConsts.BatchSampleType, sampleTypes, ColumnStyle.DropDownList);
            }
        }

        /// <summary>
        /// Refills the sample-type list with the registered general and QC sample types.
        /// </summary>
        public void SetupSampleValueList(string[] generalSampleTypes, string[] qcSampleTypes)
        {
            ValueListSet valueLists = ValueLists;
            if (valueLists.Contains(SchemaConsts.BatchTableName, SchemaConsts.BatchSampleType))
            {
                FillSampleTypes(valueLists.GetValueList(SchemaConsts.BatchTableName, SchemaConsts.BatchSampleType), generalSampleTypes, qcSampleTypes);
            }
        }

        private static void FillSampleTypes(ValueList list, string[] generalSampleTypes, string[] qcSampleTypes)
        {
            list.ValueListItems.Clear();
            if (generalSampleTypes != null)
            {
                foreach (string sampleType in generalSampleTypes)
                {
                    if (!GridConfiguration.IsSampleTypeHidden(sampleType))
                    {
                        list.ValueListItems.Add(sampleType, GridConfiguration.GetSampleTypeCaption(sampleType));
                    }
                }
            }
            if (qcSampleTypes != null)
            {
                foreach (string sampleType in qcSampleTypes)
                {
                    list.ValueListItems.Add(sampleType, sampleType);
                }
            }
        }

        /// <summary>
        /// Adds a list of the enum's members, shown with their display text, for the column of the
        /// table; a list already set up for the column stays.
        /// </summary>
        public static void SetupEnumValueList(ValueListSet valueLists, string tableName, string relationName, string propertyName, Type enumType, ColumnStyle style)
        {
            if (valueLists.Contains(tableName, propertyName))
            {
                return;
            }
            ValueList list = new ValueList();
            foreach (Enum value in Enum.GetValues(enumType))
            {
                string text;
                try
                {
                    text = EnumUtils.LocalizeEnumString(value);
                }
                catch (Exception)
                {
                    text = value.ToString();
                }
                list.ValueListItems.Add(value.ToString(), text);
            }
            valueLists.Add(tableName, propertyName, list, style);
        }

        #endregion

        #region Column settings file

        /// <summary>
        /// Writes each band's visible columns, in their displayed order.
        /// </summary>
        public void WriteColumnSettings(XmlWriter writer)
        {
            writer.WriteStartElement(SettingsElement);
            foreach (BandConfig band in m_bandConfigs.Values)
            {
                writer.WriteStartElement(BandElement);
                writer.WriteAttributeString(NameAttribute, band.Name);
                foreach (string column in band.GetVisibleColumnNames())
                {
                    writer.WriteStartElement(ColumnElement);
                    writer.WriteAttributeString(NameAttribute, column);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads the visible columns written by WriteColumnSettings; bands this configuration does
        /// not hold, and columns their band does not have, are skipped.
        /// </summary>
        public void ReadColumnSettings(XmlReader reader)
        {
            XmlDocument document = new XmlDocument();
            document.Load(reader);
            XmlElement root = document.DocumentElement;
            if (root == null || root.Name != SettingsElement)
            {
                throw new XmlException("Not a column settings file.");
            }
            foreach (XmlElement bandElement in root.SelectNodes(BandElement))
            {
                BandConfig band;
                if (!m_bandConfigs.TryGetValue(bandElement.GetAttribute(NameAttribute), out band))
                {
                    continue;
                }
                List<string> columns = new List<string>();
                foreach (XmlElement columnElement in bandElement.SelectNodes(ColumnElement))
                {
                    string column = columnElement.GetAttribute(NameAttribute);
                    if (band.Contains(column))
                    {
                        columns.Add(column);
                    }
                }
                band.SetVisibleColumnNames(columns);
            }
        }

        #endregion

        /// <summary>
        /// Tells whether a column of this data type holds numbers.
        /// </summary>
        public static bool IsNumericType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }
    }
}
