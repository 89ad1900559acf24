namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [XmlSchemaProvider("GetTypedDataSetSchema"), ToolboxItem(true), System.ComponentModel.DesignerCategory("code"), XmlRoot("CalCurveSampleInfo"), Serializable, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), HelpKeyword("vs.data.DataSet")]
    internal class CalCurveSampleInfo : DataSet
    {
        private SampleInfoDataTable tableSampleInfo;
        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        [DebuggerNonUserCode]
        public CalCurveSampleInfo()
        {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler handler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += handler;
            base.Relations.CollectionChanged += handler;
            this.EndInit();
        }

        [DebuggerNonUserCode]
        protected CalCurveSampleInfo(SerializationInfo info, StreamingContext context) : base(info, context, false)
        {
            if (this.IsBinarySerialized(info, context))
            {
                this.InitVars(false);
                CollectionChangeEventHandler handler1 = new CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += handler1;
                this.Relations.CollectionChanged += handler1;
            }
            else
            {
                string s = (string) info.GetValue("XmlSchema", typeof(string));
                if (this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)
                {
                    DataSet dataSet = new DataSet();
                    dataSet.ReadXmlSchema(new XmlTextReader(new StringReader(s)));
                    if (dataSet.Tables["SampleInfo"] != null)
                    {
                        base.Tables.Add(new SampleInfoDataTable(dataSet.Tables["SampleInfo"]));
                    }
                    this.DataSetName = dataSet.DataSetName;
                    this.Prefix = dataSet.Prefix;
                    this.Namespace = dataSet.Namespace;
                    this.Locale = dataSet.Locale;
                    this.CaseSensitive = dataSet.CaseSensitive;
                    this.EnforceConstraints = dataSet.EnforceConstraints;
                    this.Merge(dataSet, false, MissingSchemaAction.Add);
                    this.InitVars();
                }
                else
                {
                    this.ReadXmlSchema(new XmlTextReader(new StringReader(s)));
                }
                this.GetSerializationData(info, context);
                CollectionChangeEventHandler handler2 = new CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += handler2;
                this.Relations.CollectionChanged += handler2;
            }
        }

        [Browsable(false), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SampleInfoDataTable SampleInfo
        {
            get
            {
                return this.tableSampleInfo;
            }
        }

        [Browsable(true), DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode
        {
            get
            {
                return this._schemaSerializationMode;
            }
            set
            {
                this._schemaSerializationMode = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DebuggerNonUserCode]
        public new DataTableCollection Tables
        {
            get
            {
                return base.Tables;
            }
        }

        [DebuggerNonUserCode, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations
        {
            get
            {
                return base.Relations;
            }
        }

        [DebuggerNonUserCode]
        protected override void InitializeDerivedDataSet()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        public override DataSet Clone()
        {
            CalCurveSampleInfo info = (CalCurveSampleInfo) base.Clone();
            info.InitVars();
            info.SchemaSerializationMode = this.SchemaSerializationMode;
            return info;
        }

        [DebuggerNonUserCode]
        protected override bool ShouldSerializeTables()
        {
            return false;
        }

        [DebuggerNonUserCode]
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }

        [DebuggerNonUserCode]
        protected override void ReadXmlSerializable(XmlReader reader)
        {
            if (this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)
            {
                this.Reset();
                DataSet dataSet = new DataSet();
                dataSet.ReadXml(reader);
                if (dataSet.Tables["SampleInfo"] != null)
                {
                    base.Tables.Add(new SampleInfoDataTable(dataSet.Tables["SampleInfo"]));
                }
                this.DataSetName = dataSet.DataSetName;
                this.Prefix = dataSet.Prefix;
                this.Namespace = dataSet.Namespace;
                this.Locale = dataSet.Locale;
                this.CaseSensitive = dataSet.CaseSensitive;
                this.EnforceConstraints = dataSet.EnforceConstraints;
                this.Merge(dataSet, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else
            {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [DebuggerNonUserCode]
        protected override XmlSchema GetSchemaSerializable()
        {
            MemoryStream w = new MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(w, null));
            w.Position = 0L;
            return XmlSchema.Read(new XmlTextReader(w), null);
        }

        [DebuggerNonUserCode]
        internal void InitVars()
        {
            this.InitVars(true);
        }

        [DebuggerNonUserCode]
        internal void InitVars(bool initTable)
        {
            this.tableSampleInfo = (SampleInfoDataTable) base.Tables["SampleInfo"];
            if (initTable && (this.tableSampleInfo != null))
            {
                this.tableSampleInfo.InitVars();
            }
        }

        [DebuggerNonUserCode]
        private void InitClass()
        {
            this.DataSetName = "CalCurveSampleInfo";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/CalCurveSampleInfo.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableSampleInfo = new SampleInfoDataTable();
            base.Tables.Add(this.tableSampleInfo);
        }

        [DebuggerNonUserCode]
        private bool ShouldSerializeSampleInfo()
        {
            return false;
        }

        [DebuggerNonUserCode]
        private void SchemaChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                this.InitVars();
            }
        }

        [DebuggerNonUserCode]
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs)
        {
            CalCurveSampleInfo info = new CalCurveSampleInfo();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            xs.Add(info.GetSchemaSerializable());
            XmlSchemaAny item = new XmlSchemaAny();
            item.Namespace = info.Namespace;
            sequence.Items.Add(item);
            type.Particle = sequence;
            return type;
        }

        public delegate void SampleInfoRowChangeEventHandler(object sender, SampleInfoRowChangeEvent e);

        [Serializable, GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0"), XmlSchemaProvider("GetTypedTableSchema")]
        public class SampleInfoDataTable : DataTable, IEnumerable
        {
            private DataColumn columnSampleInfoID;
            private DataColumn columnBatchID;
            private DataColumn columnSampleID;
            private DataColumn columnCompoundID;
            private DataColumn columnLevelID;
            private DataColumn columnCalibrationID;
            private DataColumn columnCalculatedConcentration;
            private DataColumn columnAverageRawCountOrCPS;
            private DataColumn columnRatio;
            private DataColumn columnDetectorMode;
            private DataColumn columnConcentrationRSD;
            private DataColumn columnCurrentSample;
            private SampleInfoRowChangeEventHandler sampleInfoRowChanging;
            private SampleInfoRowChangeEventHandler sampleInfoRowChanged;
            private SampleInfoRowChangeEventHandler sampleInfoRowDeleting;
            private SampleInfoRowChangeEventHandler sampleInfoRowDeleted;

            [DebuggerNonUserCode]
            public SampleInfoDataTable()
            {
                this.TableName = "SampleInfo";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [DebuggerNonUserCode]
            internal SampleInfoDataTable(DataTable table)
            {
                this.TableName = table.TableName;
                if (table.CaseSensitive != table.DataSet.CaseSensitive)
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if (table.Locale.ToString() != table.DataSet.Locale.ToString())
                {
                    this.Locale = table.Locale;
                }
                if (table.Namespace != table.DataSet.Namespace)
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [DebuggerNonUserCode]
            protected SampleInfoDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                this.InitVars();
            }

            [DebuggerNonUserCode]
            public DataColumn SampleInfoIDColumn
            {
                get
                {
                    return this.columnSampleInfoID;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn BatchIDColumn
            {
                get
                {
                    return this.columnBatchID;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn SampleIDColumn
            {
                get
                {
                    return this.columnSampleID;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn CompoundIDColumn
            {
                get
                {
                    return this.columnCompoundID;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn LevelIDColumn
            {
                get
                {
                    return this.columnLevelID;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn CalibrationIDColumn
            {
                get
                {
                    return this.columnCalibrationID;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn CalculatedConcentrationColumn
            {
                get
                {
                    return this.columnCalculatedConcentration;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn AverageRawCountOrCPSColumn
            {
                get
                {
                    return this.columnAverageRawCountOrCPS;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn RatioColumn
            {
                get
                {
                    return this.columnRatio;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn DetectorModeColumn
            {
                get
                {
                    return this.columnDetectorMode;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn ConcentrationRSDColumn
            {
                get
                {
                    return this.columnConcentrationRSD;
                }
            }

            [DebuggerNonUserCode]
            public DataColumn CurrentSampleColumn
            {
                get
                {
                    return this.columnCurrentSample;
                }
            }

            [DebuggerNonUserCode, Browsable(false)]
            public int Count
            {
                get
                {
                    return base.Rows.Count;
                }
            }

            [DebuggerNonUserCode]
            public SampleInfoRow this[int index]
            {
                get
                {
                    return (SampleInfoRow) base.Rows[index];
                }
            }

            public event SampleInfoRowChangeEventHandler SampleInfoRowChanging
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.sampleInfoRowChanging += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.sampleInfoRowChanging -= value;
                }
            }

            public event SampleInfoRowChangeEventHandler SampleInfoRowChanged
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.sampleInfoRowChanged += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.sampleInfoRowChanged -= value;
                }
            }

            public event SampleInfoRowChangeEventHandler SampleInfoRowDeleting
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.sampleInfoRowDeleting += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.sampleInfoRowDeleting -= value;
                }
            }

            public event SampleInfoRowChangeEventHandler SampleInfoRowDeleted
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    this.sampleInfoRowDeleted += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    this.sampleInfoRowDeleted -= value;
                }
            }

            [DebuggerNonUserCode]
            public void AddSampleInfoRow(SampleInfoRow row)
            {
                base.Rows.Add(row);
            }

            [DebuggerNonUserCode]
            public SampleInfoRow AddSampleInfoRow(short SampleInfoID, short BatchID, short SampleID, short CompoundID, short LevelID, short CalibrationID, double CalculatedConcentration, double AverageRawCountOrCPS, string Ratio, string DetectorMode, double ConcentrationRSD, string CurrentSample)
            {
                SampleInfoRow row = (SampleInfoRow) this.NewRow();
                object[] objArray1 = new object[] { 
                    SampleInfoID, BatchID, SampleID, CompoundID, LevelID, CalibrationID, CalculatedConcentration, AverageRawCountOrCPS, Ratio, DetectorMode, 
                    ConcentrationRSD, CurrentSample
                 };
                row.ItemArray = objArray1;
                base.Rows.Add(row);
                return row;
            }

            [DebuggerNonUserCode]
            public SampleInfoRow FindBySampleInfoID(short SampleInfoID)
            {
                return (SampleInfoRow) base.Rows.Find(new object[] { SampleInfoID });
            }

            [DebuggerNonUserCode]
            public virtual IEnumerator GetEnumerator()
            {
                return base.Rows.GetEnumerator();
            }

            [DebuggerNonUserCode]
            public override DataTable Clone()
            {
                SampleInfoDataTable table = (SampleInfoDataTable) base.Clone();
                table.InitVars();
                return table;
            }

            [DebuggerNonUserCode]
            protected override DataTable CreateInstance()
            {
                return new SampleInfoDataTable();
            }

            [DebuggerNonUserCode]
            internal void InitVars()
            {
                this.columnSampleInfoID = base.Columns["SampleInfoID"];
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnLevelID = base.Columns["LevelID"];
                this.columnCalibrationID = base.Columns["CalibrationID"];
                this.columnCalculatedConcentration = base.Columns["CalculatedConcentration"];
                this.columnAverageRawCountOrCPS = base.Columns["AverageRawCountOrCPS"];
                this.columnRatio = base.Columns["Ratio"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnConcentrationRSD = base.Columns["ConcentrationRSD"];
                this.columnCurrentSample = base.Columns["CurrentSample"];
            }

            [DebuggerNonUserCode]
            private void InitClass()
            {
                this.columnSampleInfoID = new DataColumn("SampleInfoID", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnSampleInfoID);
                this.columnBatchID = new DataColumn("BatchID", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new DataColumn("SampleID", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new DataColumn("CompoundID", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnLevelID = new DataColumn("LevelID", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnLevelID);
                this.columnCalibrationID = new DataColumn("CalibrationID", typeof(short), null, MappingType.Element);
                base.Columns.Add(this.columnCalibrationID);
                this.columnCalculatedConcentration = new DataColumn("CalculatedConcentration", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnCalculatedConcentration);
                this.columnAverageRawCountOrCPS = new DataColumn("AverageRawCountOrCPS", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnAverageRawCountOrCPS);
                this.columnRatio = new DataColumn("Ratio", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRatio);
                this.columnDetectorMode = new DataColumn("DetectorMode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDetectorMode);
                this.columnConcentrationRSD = new DataColumn("ConcentrationRSD", typeof(double), null, MappingType.Element);
                base.Columns.Add(this.columnConcentrationRSD);
                this.columnCurrentSample = new DataColumn("CurrentSample", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnCurrentSample);
                this.Constraints.Add(new UniqueConstraint("SampleInfoKey1", new DataColumn[] { this.columnSampleInfoID }, true));
                this.columnSampleInfoID.AllowDBNull = false;
                this.columnSampleInfoID.Unique = true;
            }

            [DebuggerNonUserCode]
            public SampleInfoRow NewSampleInfoRow()
            {
                return (SampleInfoRow) this.NewRow();
            }

            [DebuggerNonUserCode]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SampleInfoRow(builder);
            }

            [DebuggerNonUserCode]
            protected override Type GetRowType()
            {
                return typeof(SampleInfoRow);
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (this.sampleInfoRowChanged != null)
                {
                    this.sampleInfoRowChanged(this, new SampleInfoRowChangeEvent((SampleInfoRow) e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (this.sampleInfoRowChanging != null)
                {
                    this.sampleInfoRowChanging(this, new SampleInfoRowChangeEvent((SampleInfoRow) e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (this.sampleInfoRowDeleted != null)
                {
                    this.sampleInfoRowDeleted(this, new SampleInfoRowChangeEvent((SampleInfoRow) e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (this.sampleInfoRowDeleting != null)
                {
                    this.sampleInfoRowDeleting(this, new SampleInfoRowChangeEvent((SampleInfoRow) e.Row, e.Action));
                }
            }

            [DebuggerNonUserCode]
            public void RemoveSampleInfoRow(SampleInfoRow row)
            {
                base.Rows.Remove(row);
            }

            [DebuggerNonUserCode]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                CalCurveSampleInfo info = new CalCurveSampleInfo();
                xs.Add(info.GetSchemaSerializable());
                XmlSchemaAny item = new XmlSchemaAny();
                item.Namespace = "http://www.w3.org/2001/XMLSchema";
                item.MinOccurs = new decimal(0);
                item.MaxOccurs = decimal.MaxValue;
                item.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(item);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute = new XmlSchemaAttribute();
                attribute.Name = "namespace";
                attribute.FixedValue = info.Namespace;
                type.Attributes.Add(attribute);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "SampleInfoDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SampleInfoRow : DataRow
        {
            private SampleInfoDataTable tableSampleInfo;

            [DebuggerNonUserCode]
            internal SampleInfoRow(DataRowBuilder rb) : base(rb)
            {
                this.tableSampleInfo = (SampleInfoDataTable) this.Table;
            }

            [DebuggerNonUserCode]
            public short SampleInfoID
            {
                get
                {
                    return (short) base[this.tableSampleInfo.SampleInfoIDColumn];
                }
                set
                {
                    base[this.tableSampleInfo.SampleInfoIDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public short BatchID
            {
                get
                {
                    try
                    {
                        return (short) base[this.tableSampleInfo.BatchIDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'BatchID' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.BatchIDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public short SampleID
            {
                get
                {
                    try
                    {
                        return (short) base[this.tableSampleInfo.SampleIDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'SampleID' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.SampleIDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public short CompoundID
            {
                get
                {
                    try
                    {
                        return (short) base[this.tableSampleInfo.CompoundIDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'CompoundID' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.CompoundIDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public short LevelID
            {
                get
                {
                    try
                    {
                        return (short) base[this.tableSampleInfo.LevelIDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'LevelID' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.LevelIDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public short CalibrationID
            {
                get
                {
                    try
                    {
                        return (short) base[this.tableSampleInfo.CalibrationIDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'CalibrationID' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.CalibrationIDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public double CalculatedConcentration
            {
                get
                {
                    try
                    {
                        return (double) base[this.tableSampleInfo.CalculatedConcentrationColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'CalculatedConcentration' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.CalculatedConcentrationColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public double AverageRawCountOrCPS
            {
                get
                {
                    try
                    {
                        return (double) base[this.tableSampleInfo.AverageRawCountOrCPSColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'AverageRawCountOrCPS' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.AverageRawCountOrCPSColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public string Ratio
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableSampleInfo.RatioColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'Ratio' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.RatioColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public string DetectorMode
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableSampleInfo.DetectorModeColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'DetectorMode' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.DetectorModeColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public double ConcentrationRSD
            {
                get
                {
                    try
                    {
                        return (double) base[this.tableSampleInfo.ConcentrationRSDColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'ConcentrationRSD' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.ConcentrationRSDColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public string CurrentSample
            {
                get
                {
                    try
                    {
                        return (string) base[this.tableSampleInfo.CurrentSampleColumn];
                    }
                    catch (InvalidCastException exception)
                    {
                        throw new StrongTypingException("The value for column 'CurrentSample' in table 'SampleInfo' is DBNull.", exception);
                    }
                }
                set
                {
                    base[this.tableSampleInfo.CurrentSampleColumn] = value;
                }
            }

            [DebuggerNonUserCode]
            public bool IsBatchIDNull()
            {
                return this.IsNull(this.tableSampleInfo.BatchIDColumn);
            }

            [DebuggerNonUserCode]
            public void SetBatchIDNull()
            {
                base[this.tableSampleInfo.BatchIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsSampleIDNull()
            {
                return this.IsNull(this.tableSampleInfo.SampleIDColumn);
            }

            [DebuggerNonUserCode]
            public void SetSampleIDNull()
            {
                base[this.tableSampleInfo.SampleIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsCompoundIDNull()
            {
                return this.IsNull(this.tableSampleInfo.CompoundIDColumn);
            }

            [DebuggerNonUserCode]
            public void SetCompoundIDNull()
            {
                base[this.tableSampleInfo.CompoundIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsLevelIDNull()
            {
                return this.IsNull(this.tableSampleInfo.LevelIDColumn);
            }

            [DebuggerNonUserCode]
            public void SetLevelIDNull()
            {
                base[this.tableSampleInfo.LevelIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsCalibrationIDNull()
            {
                return this.IsNull(this.tableSampleInfo.CalibrationIDColumn);
            }

            [DebuggerNonUserCode]
            public void SetCalibrationIDNull()
            {
                base[this.tableSampleInfo.CalibrationIDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsCalculatedConcentrationNull()
            {
                return this.IsNull(this.tableSampleInfo.CalculatedConcentrationColumn);
            }

            [DebuggerNonUserCode]
            public void SetCalculatedConcentrationNull()
            {
                base[this.tableSampleInfo.CalculatedConcentrationColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsAverageRawCountOrCPSNull()
            {
                return this.IsNull(this.tableSampleInfo.AverageRawCountOrCPSColumn);
            }

            [DebuggerNonUserCode]
            public void SetAverageRawCountOrCPSNull()
            {
                base[this.tableSampleInfo.AverageRawCountOrCPSColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsRatioNull()
            {
                return this.IsNull(this.tableSampleInfo.RatioColumn);
            }

            [DebuggerNonUserCode]
            public void SetRatioNull()
            {
                base[this.tableSampleInfo.RatioColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsDetectorModeNull()
            {
                return this.IsNull(this.tableSampleInfo.DetectorModeColumn);
            }

            [DebuggerNonUserCode]
            public void SetDetectorModeNull()
            {
                base[this.tableSampleInfo.DetectorModeColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsConcentrationRSDNull()
            {
                return this.IsNull(this.tableSampleInfo.ConcentrationRSDColumn);
            }

            [DebuggerNonUserCode]
            public void SetConcentrationRSDNull()
            {
                base[this.tableSampleInfo.ConcentrationRSDColumn] = Convert.DBNull;
            }

            [DebuggerNonUserCode]
            public bool IsCurrentSampleNull()
            {
                return this.IsNull(this.tableSampleInfo.CurrentSampleColumn);
            }

            [DebuggerNonUserCode]
            public void SetCurrentSampleNull()
            {
                base[this.tableSampleInfo.CurrentSampleColumn] = Convert.DBNull;
            }
        }

        [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SampleInfoRowChangeEvent : EventArgs
        {
            private SampleInfoRow eventRow;
            private DataRowAction eventAction;

            [DebuggerNonUserCode]
            public SampleInfoRowChangeEvent(SampleInfoRow row, DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }

            [DebuggerNonUserCode]
            public SampleInfoRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }

            [DebuggerNonUserCode]
            public DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
    } 
}
