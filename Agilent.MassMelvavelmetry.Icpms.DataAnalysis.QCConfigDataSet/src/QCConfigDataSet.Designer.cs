namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QCConfigDataSet : global::System.Data.DataSet {
        
        public partial class QCGroupDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new QCGroupRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(QCGroupRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.QCGroupRowChanged != null)) {
                    this.QCGroupRowChanged(this, new QCGroupRowChangeEvent(((QCGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.QCGroupRowChanging != null)) {
                    this.QCGroupRowChanging(this, new QCGroupRowChangeEvent(((QCGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.QCGroupRowDeleted != null)) {
                    this.QCGroupRowDeleted(this, new QCGroupRowChangeEvent(((QCGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.QCGroupRowDeleting != null)) {
                    this.QCGroupRowDeleting(this, new QCGroupRowChangeEvent(((QCGroupRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveQCGroupRow(QCGroupRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QCConfigDataSet ds = new QCConfigDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
                any.Namespace = "http://www.w3.org/2001/XMLSchema";
                any.MinOccurs = new decimal(0);
                any.MaxOccurs = decimal.MaxValue;
                any.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any);
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any1.MinOccurs = new decimal(1);
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "QCGroupDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class QCSampleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable = new global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler>();
            
            private bool m_columnEventsDisabled = false;
            
            public bool ColumnEventsDisabled {
                get {
                    return this.m_columnEventsDisabled;
                }
                set {
                    this.m_columnEventsDisabled = value;
                }
            }
            
            private global::System.Data.DataColumnChangeEventHandler _ShortNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ShortNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _FullNameChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FullNameChanged;
            private global::System.Data.DataColumnChangeEventHandler _SuffixChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _SuffixChanged;
            private global::System.Data.DataColumnChangeEventHandler _CategoryChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CategoryChanged;
            private global::System.Data.DataColumnChangeEventHandler _CountAsSampleChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _CountAsSampleChanged;
            private global::System.Data.DataColumnChangeEventHandler _ISTDFlagChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDFlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _QCSampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _QCSampleIDChanged;
            private global::System.Data.DataColumnChangeEventHandler _GroupIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _GroupIDChanged;
            private global::System.Data.DataColumnChangeEventHandler _ISTDTypeIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ISTDTypeIDChanged;
            private global::System.Data.DataColumnChangeEventHandler _ReferenceSampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ReferenceSampleIDChanged;
            private global::System.Data.DataColumnChangeEventHandler _PrepBlankSampleIDChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _PrepBlankSampleIDChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterCheckOnChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterCheckOnChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterMeasuredValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterMeasuredValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterLowerReferenceValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterLowerReferenceValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterLowerReferenceSignChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterLowerReferenceSignChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterUpperReferenceValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterUpperReferenceValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterUpperReferenceSignChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterUpperReferenceSignChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainMeasuredValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainMeasuredValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainLowerReferenceValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainLowerReferenceValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainLowerReferenceSignChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainLowerReferenceSignChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainUpperReferenceValueChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainUpperReferenceValueChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainUpperReferenceSignChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainUpperReferenceSignChanged;
            private global::System.Data.DataColumnChangeEventHandler _FilterErrorFlagChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _FilterErrorFlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainError1FlagChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainError1FlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _MainError2FlagChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _MainError2FlagChanged;
            private global::System.Data.DataColumnChangeEventHandler _ReportTemplateChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ReportTemplateChanged;
            private global::System.Data.DataColumnChangeEventHandler _UseError2Changing;
            
            private global::System.Data.DataColumnChangeEventHandler _UseError2Changed;
            private global::System.Data.DataColumnChangeEventHandler _Enable2ndAOFChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _Enable2ndAOFChanged;
            private global::System.Data.DataColumnChangeEventHandler _Enable3rdAOFChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _Enable3rdAOFChanged;
            private global::System.Data.DataColumn columnShortName;
            
            private global::System.Data.DataColumn columnFullName;
            private global::System.Data.DataColumn columnSuffix;
            
            private global::System.Data.DataColumn columnCategory;
            private global::System.Data.DataColumn columnCountAsSample;
            
            private global::System.Data.DataColumn columnISTDFlag;
            private global::System.Data.DataColumn columnQCSampleID;
            
            private global::System.Data.DataColumn columnGroupID;
            private global::System.Data.DataColumn columnISTDTypeID;
            
            private global::System.Data.DataColumn columnReferenceSampleID;
            private global::System.Data.DataColumn columnPrepBlankSampleID;
            
            private global::System.Data.DataColumn columnFilterCheckOn;
            private global::System.Data.DataColumn columnFilterMeasuredValue;
            
            private global::System.Data.DataColumn columnFilterLowerReferenceValue;
            private global::System.Data.DataColumn columnFilterLowerReferenceSign;
            
            private global::System.Data.DataColumn columnFilterUpperReferenceValue;
            private global::System.Data.DataColumn columnFilterUpperReferenceSign;
            
            private global::System.Data.DataColumn columnMainMeasuredValue;
            private global::System.Data.DataColumn columnMainLowerReferenceValue;
            
            private global::System.Data.DataColumn columnMainLowerReferenceSign;
            private global::System.Data.DataColumn columnMainUpperReferenceValue;
            
            private global::System.Data.DataColumn columnMainUpperReferenceSign;
            private global::System.Data.DataColumn columnFilterErrorFlag;
            
            private global::System.Data.DataColumn columnMainError1Flag;
            private global::System.Data.DataColumn columnMainError2Flag;
            
            private global::System.Data.DataColumn columnReportTemplate;
            private global::System.Data.DataColumn columnUseError2;
            
            private global::System.Data.DataColumn columnEnable2ndAOF;
            private global::System.Data.DataColumn columnEnable3rdAOF;
            
            private QCSampleRowChangeEventHandler QCSampleRowChanging;
            
            private QCSampleRowChangeEventHandler QCSampleRowChanged;
            
            private QCSampleRowChangeEventHandler QCSampleRowDeleting;
            
            private QCSampleRowChangeEventHandler QCSampleRowDeleted;
            
            public event global::System.Data.DataColumnChangeEventHandler ShortNameChanging {
                add {
                    this._ShortNameChanging += value;
                    this._changingDelegateTable["ShortName"] = this._ShortNameChanging;
                }
                remove {
                    this._ShortNameChanging -= value;
                    this._changingDelegateTable["ShortName"] = this._ShortNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ShortNameChanged {
                add {
                    this._ShortNameChanged += value;
                    this._changedDelegateTable["ShortName"] = this._ShortNameChanged;
                }
                remove {
                    this._ShortNameChanged -= value;
                    this._changedDelegateTable["ShortName"] = this._ShortNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FullNameChanging {
                add {
                    this._FullNameChanging += value;
                    this._changingDelegateTable["FullName"] = this._FullNameChanging;
                }
                remove {
                    this._FullNameChanging -= value;
                    this._changingDelegateTable["FullName"] = this._FullNameChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FullNameChanged {
                add {
                    this._FullNameChanged += value;
                    this._changedDelegateTable["FullName"] = this._FullNameChanged;
                }
                remove {
                    this._FullNameChanged -= value;
                    this._changedDelegateTable["FullName"] = this._FullNameChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SuffixChanging {
                add {
                    this._SuffixChanging += value;
                    this._changingDelegateTable["Suffix"] = this._SuffixChanging;
                }
                remove {
                    this._SuffixChanging -= value;
                    this._changingDelegateTable["Suffix"] = this._SuffixChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SuffixChanged {
                add {
                    this._SuffixChanged += value;
                    this._changedDelegateTable["Suffix"] = this._SuffixChanged;
                }
                remove {
                    this._SuffixChanged -= value;
                    this._changedDelegateTable["Suffix"] = this._SuffixChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CategoryChanging {
                add {
                    this._CategoryChanging += value;
                    this._changingDelegateTable["Category"] = this._CategoryChanging;
                }
                remove {
                    this._CategoryChanging -= value;
                    this._changingDelegateTable["Category"] = this._CategoryChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CategoryChanged {
                add {
                    this._CategoryChanged += value;
                    this._changedDelegateTable["Category"] = this._CategoryChanged;
                }
                remove {
                    this._CategoryChanged -= value;
                    this._changedDelegateTable["Category"] = this._CategoryChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CountAsSampleChanging {
                add {
                    this._CountAsSampleChanging += value;
                    this._changingDelegateTable["CountAsSample"] = this._CountAsSampleChanging;
                }
                remove {
                    this._CountAsSampleChanging -= value;
                    this._changingDelegateTable["CountAsSample"] = this._CountAsSampleChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CountAsSampleChanged {
                add {
                    this._CountAsSampleChanged += value;
                    this._changedDelegateTable["CountAsSample"] = this._CountAsSampleChanged;
                }
                remove {
                    this._CountAsSampleChanged -= value;
                    this._changedDelegateTable["CountAsSample"] = this._CountAsSampleChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDFlagChanging {
                add {
                    this._ISTDFlagChanging += value;
                    this._changingDelegateTable["ISTDFlag"] = this._ISTDFlagChanging;
                }
                remove {
                    this._ISTDFlagChanging -= value;
                    this._changingDelegateTable["ISTDFlag"] = this._ISTDFlagChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDFlagChanged {
                add {
                    this._ISTDFlagChanged += value;
                    this._changedDelegateTable["ISTDFlag"] = this._ISTDFlagChanged;
                }
                remove {
                    this._ISTDFlagChanged -= value;
                    this._changedDelegateTable["ISTDFlag"] = this._ISTDFlagChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCSampleIDChanging {
                add {
                    this._QCSampleIDChanging += value;
                    this._changingDelegateTable["QCSampleID"] = this._QCSampleIDChanging;
                }
                remove {
                    this._QCSampleIDChanging -= value;
                    this._changingDelegateTable["QCSampleID"] = this._QCSampleIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QCSampleIDChanged {
                add {
                    this._QCSampleIDChanged += value;
                    this._changedDelegateTable["QCSampleID"] = this._QCSampleIDChanged;
                }
                remove {
                    this._QCSampleIDChanged -= value;
                    this._changedDelegateTable["QCSampleID"] = this._QCSampleIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GroupIDChanging {
                add {
                    this._GroupIDChanging += value;
                    this._changingDelegateTable["GroupID"] = this._GroupIDChanging;
                }
                remove {
                    this._GroupIDChanging -= value;
                    this._changingDelegateTable["GroupID"] = this._GroupIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GroupIDChanged {
                add {
                    this._GroupIDChanged += value;
                    this._changedDelegateTable["GroupID"] = this._GroupIDChanged;
                }
                remove {
                    this._GroupIDChanged -= value;
                    this._changedDelegateTable["GroupID"] = this._GroupIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDTypeIDChanging {
                add {
                    this._ISTDTypeIDChanging += value;
                    this._changingDelegateTable["ISTDTypeID"] = this._ISTDTypeIDChanging;
                }
                remove {
                    this._ISTDTypeIDChanging -= value;
                    this._changingDelegateTable["ISTDTypeID"] = this._ISTDTypeIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ISTDTypeIDChanged {
                add {
                    this._ISTDTypeIDChanged += value;
                    this._changedDelegateTable["ISTDTypeID"] = this._ISTDTypeIDChanged;
                }
                remove {
                    this._ISTDTypeIDChanged -= value;
                    this._changedDelegateTable["ISTDTypeID"] = this._ISTDTypeIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceSampleIDChanging {
                add {
                    this._ReferenceSampleIDChanging += value;
                    this._changingDelegateTable["ReferenceSampleID"] = this._ReferenceSampleIDChanging;
                }
                remove {
                    this._ReferenceSampleIDChanging -= value;
                    this._changingDelegateTable["ReferenceSampleID"] = this._ReferenceSampleIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ReferenceSampleIDChanged {
                add {
                    this._ReferenceSampleIDChanged += value;
                    this._changedDelegateTable["ReferenceSampleID"] = this._ReferenceSampleIDChanged;
                }
                remove {
                    this._ReferenceSampleIDChanged -= value;
                    this._changedDelegateTable["ReferenceSampleID"] = this._ReferenceSampleIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PrepBlankSampleIDChanging {
                add {
                    this._PrepBlankSampleIDChanging += value;
                    this._changingDelegateTable["PrepBlankSampleID"] = this._PrepBlankSampleIDChanging;
                }
                remove {
                    this._PrepBlankSampleIDChanging -= value;
                    this._changingDelegateTable["PrepBlankSampleID"] = this._PrepBlankSampleIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PrepBlankSampleIDChanged {
                add {
                    this._PrepBlankSampleIDChanged += value;
                    this._changedDelegateTable["PrepBlankSampleID"] = this._PrepBlankSampleIDChanged;
                }
                remove {
                    this._PrepBlankSampleIDChanged -= value;
                    this._changedDelegateTable["PrepBlankSampleID"] = this._PrepBlankSampleIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterCheckOnChanging {
                add {
                    this._FilterCheckOnChanging += value;
                    this._changingDelegateTable["FilterCheckOn"] = this._FilterCheckOnChanging;
                }
                remove {
                    this._FilterCheckOnChanging -= value;
                    this._changingDelegateTable["FilterCheckOn"] = this._FilterCheckOnChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterCheckOnChanged {
                add {
                    this._FilterCheckOnChanged += value;
                    this._changedDelegateTable["FilterCheckOn"] = this._FilterCheckOnChanged;
                }
                remove {
                    this._FilterCheckOnChanged -= value;
                    this._changedDelegateTable["FilterCheckOn"] = this._FilterCheckOnChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterMeasuredValueChanging {
                add {
                    this._FilterMeasuredValueChanging += value;
                    this._changingDelegateTable["FilterMeasuredValue"] = this._FilterMeasuredValueChanging;
                }
                remove {
                    this._FilterMeasuredValueChanging -= value;
                    this._changingDelegateTable["FilterMeasuredValue"] = this._FilterMeasuredValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterMeasuredValueChanged {
                add {
                    this._FilterMeasuredValueChanged += value;
                    this._changedDelegateTable["FilterMeasuredValue"] = this._FilterMeasuredValueChanged;
                }
                remove {
                    this._FilterMeasuredValueChanged -= value;
                    this._changedDelegateTable["FilterMeasuredValue"] = this._FilterMeasuredValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterLowerReferenceValueChanging {
                add {
                    this._FilterLowerReferenceValueChanging += value;
                    this._changingDelegateTable["FilterLowerReferenceValue"] = this._FilterLowerReferenceValueChanging;
                }
                remove {
                    this._FilterLowerReferenceValueChanging -= value;
                    this._changingDelegateTable["FilterLowerReferenceValue"] = this._FilterLowerReferenceValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterLowerReferenceValueChanged {
                add {
                    this._FilterLowerReferenceValueChanged += value;
                    this._changedDelegateTable["FilterLowerReferenceValue"] = this._FilterLowerReferenceValueChanged;
                }
                remove {
                    this._FilterLowerReferenceValueChanged -= value;
                    this._changedDelegateTable["FilterLowerReferenceValue"] = this._FilterLowerReferenceValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterLowerReferenceSignChanging {
                add {
                    this._FilterLowerReferenceSignChanging += value;
                    this._changingDelegateTable["FilterLowerReferenceSign"] = this._FilterLowerReferenceSignChanging;
                }
                remove {
                    this._FilterLowerReferenceSignChanging -= value;
                    this._changingDelegateTable["FilterLowerReferenceSign"] = this._FilterLowerReferenceSignChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterLowerReferenceSignChanged {
                add {
                    this._FilterLowerReferenceSignChanged += value;
                    this._changedDelegateTable["FilterLowerReferenceSign"] = this._FilterLowerReferenceSignChanged;
                }
                remove {
                    this._FilterLowerReferenceSignChanged -= value;
                    this._changedDelegateTable["FilterLowerReferenceSign"] = this._FilterLowerReferenceSignChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterUpperReferenceValueChanging {
                add {
                    this._FilterUpperReferenceValueChanging += value;
                    this._changingDelegateTable["FilterUpperReferenceValue"] = this._FilterUpperReferenceValueChanging;
                }
                remove {
                    this._FilterUpperReferenceValueChanging -= value;
                    this._changingDelegateTable["FilterUpperReferenceValue"] = this._FilterUpperReferenceValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterUpperReferenceValueChanged {
                add {
                    this._FilterUpperReferenceValueChanged += value;
                    this._changedDelegateTable["FilterUpperReferenceValue"] = this._FilterUpperReferenceValueChanged;
                }
                remove {
                    this._FilterUpperReferenceValueChanged -= value;
                    this._changedDelegateTable["FilterUpperReferenceValue"] = this._FilterUpperReferenceValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterUpperReferenceSignChanging {
                add {
                    this._FilterUpperReferenceSignChanging += value;
                    this._changingDelegateTable["FilterUpperReferenceSign"] = this._FilterUpperReferenceSignChanging;
                }
                remove {
                    this._FilterUpperReferenceSignChanging -= value;
                    this._changingDelegateTable["FilterUpperReferenceSign"] = this._FilterUpperReferenceSignChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterUpperReferenceSignChanged {
                add {
                    this._FilterUpperReferenceSignChanged += value;
                    this._changedDelegateTable["FilterUpperReferenceSign"] = this._FilterUpperReferenceSignChanged;
                }
                remove {
                    this._FilterUpperReferenceSignChanged -= value;
                    this._changedDelegateTable["FilterUpperReferenceSign"] = this._FilterUpperReferenceSignChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainMeasuredValueChanging {
                add {
                    this._MainMeasuredValueChanging += value;
                    this._changingDelegateTable["MainMeasuredValue"] = this._MainMeasuredValueChanging;
                }
                remove {
                    this._MainMeasuredValueChanging -= value;
                    this._changingDelegateTable["MainMeasuredValue"] = this._MainMeasuredValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainMeasuredValueChanged {
                add {
                    this._MainMeasuredValueChanged += value;
                    this._changedDelegateTable["MainMeasuredValue"] = this._MainMeasuredValueChanged;
                }
                remove {
                    this._MainMeasuredValueChanged -= value;
                    this._changedDelegateTable["MainMeasuredValue"] = this._MainMeasuredValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainLowerReferenceValueChanging {
                add {
                    this._MainLowerReferenceValueChanging += value;
                    this._changingDelegateTable["MainLowerReferenceValue"] = this._MainLowerReferenceValueChanging;
                }
                remove {
                    this._MainLowerReferenceValueChanging -= value;
                    this._changingDelegateTable["MainLowerReferenceValue"] = this._MainLowerReferenceValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainLowerReferenceValueChanged {
                add {
                    this._MainLowerReferenceValueChanged += value;
                    this._changedDelegateTable["MainLowerReferenceValue"] = this._MainLowerReferenceValueChanged;
                }
                remove {
                    this._MainLowerReferenceValueChanged -= value;
                    this._changedDelegateTable["MainLowerReferenceValue"] = this._MainLowerReferenceValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainLowerReferenceSignChanging {
                add {
                    this._MainLowerReferenceSignChanging += value;
                    this._changingDelegateTable["MainLowerReferenceSign"] = this._MainLowerReferenceSignChanging;
                }
                remove {
                    this._MainLowerReferenceSignChanging -= value;
                    this._changingDelegateTable["MainLowerReferenceSign"] = this._MainLowerReferenceSignChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainLowerReferenceSignChanged {
                add {
                    this._MainLowerReferenceSignChanged += value;
                    this._changedDelegateTable["MainLowerReferenceSign"] = this._MainLowerReferenceSignChanged;
                }
                remove {
                    this._MainLowerReferenceSignChanged -= value;
                    this._changedDelegateTable["MainLowerReferenceSign"] = this._MainLowerReferenceSignChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainUpperReferenceValueChanging {
                add {
                    this._MainUpperReferenceValueChanging += value;
                    this._changingDelegateTable["MainUpperReferenceValue"] = this._MainUpperReferenceValueChanging;
                }
                remove {
                    this._MainUpperReferenceValueChanging -= value;
                    this._changingDelegateTable["MainUpperReferenceValue"] = this._MainUpperReferenceValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainUpperReferenceValueChanged {
                add {
                    this._MainUpperReferenceValueChanged += value;
                    this._changedDelegateTable["MainUpperReferenceValue"] = this._MainUpperReferenceValueChanged;
                }
                remove {
                    this._MainUpperReferenceValueChanged -= value;
                    this._changedDelegateTable["MainUpperReferenceValue"] = this._MainUpperReferenceValueChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainUpperReferenceSignChanging {
                add {
                    this._MainUpperReferenceSignChanging += value;
                    this._changingDelegateTable["MainUpperReferenceSign"] = this._MainUpperReferenceSignChanging;
                }
                remove {
                    this._MainUpperReferenceSignChanging -= value;
                    this._changingDelegateTable["MainUpperReferenceSign"] = this._MainUpperReferenceSignChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainUpperReferenceSignChanged {
                add {
                    this._MainUpperReferenceSignChanged += value;
                    this._changedDelegateTable["MainUpperReferenceSign"] = this._MainUpperReferenceSignChanged;
                }
                remove {
                    this._MainUpperReferenceSignChanged -= value;
                    this._changedDelegateTable["MainUpperReferenceSign"] = this._MainUpperReferenceSignChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterErrorFlagChanging {
                add {
                    this._FilterErrorFlagChanging += value;
                    this._changingDelegateTable["FilterErrorFlag"] = this._FilterErrorFlagChanging;
                }
                remove {
                    this._FilterErrorFlagChanging -= value;
                    this._changingDelegateTable["FilterErrorFlag"] = this._FilterErrorFlagChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FilterErrorFlagChanged {
                add {
                    this._FilterErrorFlagChanged += value;
                    this._changedDelegateTable["FilterErrorFlag"] = this._FilterErrorFlagChanged;
                }
                remove {
                    this._FilterErrorFlagChanged -= value;
                    this._changedDelegateTable["FilterErrorFlag"] = this._FilterErrorFlagChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainError1FlagChanging {
                add {
                    this._MainError1FlagChanging += value;
                    this._changingDelegateTable["MainError1Flag"] = this._MainError1FlagChanging;
                }
                remove {
                    this._MainError1FlagChanging -= value;
                    this._changingDelegateTable["MainError1Flag"] = this._MainError1FlagChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MainError1FlagChanged {
                add {
                    this._MainError1FlagChanged += value;
                    this._changedDelegateTable["MainError1Flag"] = this._MainError1FlagChanged;
                }
                remove {
                    this._MainError1FlagChanged -= value;
                    this._changedDelegateTable["MainError1Flag"] = this._MainError1FlagChanged;
                }
            }
        }
    }
}
