namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    using System;
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class TargetQualifierDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            public event global::System.Data.DataColumnChangeEventHandler MethodRelativeResponseChanged {
                add {
                    _MethodRelativeResponseChanged += value;
                    _changedDelegateTable["MethodRelativeResponse"] = _MethodRelativeResponseChanged;
                }
                remove {
                    _MethodRelativeResponseChanged -= value;
                    _changedDelegateTable["MethodRelativeResponse"] = _MethodRelativeResponseChanged;
                }
            }

            private void BeginInit() {
                base.BeginInit();
                _changingDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
                _changedDelegateTable = new System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler>();
            }

            protected override void OnColumnChanging(System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanging(e);
                if (ColumnEventsDisabled) return;
                if (_changingDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    System.Data.DataColumnChangeEventHandler del1 = _changingDelegateTable[e.Column.ColumnName];
                    if (del1 != null) del1(this, e);
                }
            }


            protected override void OnColumnChanged(System.Data.DataColumnChangeEventArgs e) {
                base.OnColumnChanged(e);
                if (ColumnEventsDisabled) return;
                if (_changedDelegateTable.ContainsKey(e.Column.ColumnName)) {
                    System.Data.DataColumnChangeEventHandler del1 = _changedDelegateTable[e.Column.ColumnName];
                    if (del1 != null) del1(this, e);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierDataTable() {
                this.TableName = "TargetQualifier";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TargetQualifierDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected TargetQualifierDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BatchIDColumn {
                get {
                    return this.columnBatchID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleIDColumn {
                get {
                    return this.columnSampleID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CompoundIDColumn {
                get {
                    return this.columnCompoundID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierIDColumn {
                get {
                    return this.columnQualifierID;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AreaSumColumn {
                get {
                    return this.columnAreaSum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CollisionEnergyColumn {
                get {
                    return this.columnCollisionEnergy;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FragmentorVoltageColumn {
                get {
                    return this.columnFragmentorVoltage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GraphicPeakQualifierChromatogramColumn {
                get {
                    return this.columnGraphicPeakQualifierChromatogram;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IntegrationParametersColumn {
                get {
                    return this.columnIntegrationParameters;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZColumn {
                get {
                    return this.columnMZ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowFilterLeftColumn {
                get {
                    return this.columnMZExtractionWindowFilterLeft;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowFilterRightColumn {
                get {
                    return this.columnMZExtractionWindowFilterRight;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MZExtractionWindowUnitsColumn {
                get {
                    return this.columnMZExtractionWindowUnits;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakFilterThresholdColumn {
                get {
                    return this.columnPeakFilterThreshold;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PeakFilterThresholdValueColumn {
                get {
                    return this.columnPeakFilterThresholdValue;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierRangeMaximumColumn {
                get {
                    return this.columnQualifierRangeMaximum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifierRangeMinimumColumn {
                get {
                    return this.columnQualifierRangeMinimum;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QuantitationMessageColumn {
                get {
                    return this.columnQuantitationMessage;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RelativeResponseColumn {
                get {
                    return this.columnRelativeResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SelectedMZColumn {
                get {
                    return this.columnSelectedMZ;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ThresholdNumberOfPeaksColumn {
                get {
                    return this.columnThresholdNumberOfPeaks;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TransitionColumn {
                get {
                    return this.columnTransition;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UncertaintyColumn {
                get {
                    return this.columnUncertainty;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UserDefinedColumn {
                get {
                    return this.columnUserDefined;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn MethodRelativeResponseColumn {
                get {
                    return this.columnMethodRelativeResponse;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow this[int index] {
                get {
                    return ((TargetQualifierRow)(this.Rows[index]));
                }
            }

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    _TargetQualifierRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    _TargetQualifierRowChanging -= value;
                }
            }

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    _TargetQualifierRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    _TargetQualifierRowChanged -= value;
                }
            }

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    _TargetQualifierRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    _TargetQualifierRowDeleting -= value;
                }
            }

            public event TargetQualifierRowChangeEventHandler TargetQualifierRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    _TargetQualifierRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    _TargetQualifierRowDeleted -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTargetQualifierRow(TargetQualifierRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow AddTargetQualifierRow(short BatchID, short SampleID, short CompoundID, short QualifierID, bool AreaSum, double CollisionEnergy, double FragmentorVoltage, string GraphicPeakQualifierChromatogram, string IntegrationParameters, double MZ, double MZExtractionWindowFilterLeft, double MZExtractionWindowFilterRight, string MZExtractionWindowUnits, string PeakFilterThreshold, double PeakFilterThresholdValue, double QualifierRangeMaximum, double QualifierRangeMinimum, string QuantitationMessage, double RelativeResponse, double SelectedMZ, int ThresholdNumberOfPeaks, string Transition, double Uncertainty, string UserDefined, double MethodRelativeResponse) {
                TargetQualifierRow rowTargetQualifierRow = ((TargetQualifierRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        QualifierID,
                        AreaSum,
                        CollisionEnergy,
                        FragmentorVoltage,
                        GraphicPeakQualifierChromatogram,
                        IntegrationParameters,
                        MZ,
                        MZExtractionWindowFilterLeft,
                        MZExtractionWindowFilterRight,
                        MZExtractionWindowUnits,
                        PeakFilterThreshold,
                        PeakFilterThresholdValue,
                        QualifierRangeMaximum,
                        QualifierRangeMinimum,
                        QuantitationMessage,
                        RelativeResponse,
                        SelectedMZ,
                        ThresholdNumberOfPeaks,
                        Transition,
                        Uncertainty,
                        UserDefined,
                        MethodRelativeResponse};
                rowTargetQualifierRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTargetQualifierRow);
                return rowTargetQualifierRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow FindByBatchIDSampleIDCompoundIDQualifierID(short BatchID, short SampleID, short CompoundID, short QualifierID) {
                return ((TargetQualifierRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID,
                            QualifierID})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TargetQualifierDataTable cln = ((TargetQualifierDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TargetQualifierDataTable();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnQualifierID = base.Columns["QualifierID"];
                this.columnAreaSum = base.Columns["AreaSum"];
                this.columnCollisionEnergy = base.Columns["CollisionEnergy"];
                this.columnFragmentorVoltage = base.Columns["FragmentorVoltage"];
                this.columnGraphicPeakQualifierChromatogram = base.Columns["GraphicPeakQualifierChromatogram"];
                this.columnIntegrationParameters = base.Columns["IntegrationParameters"];
                this.columnMZ = base.Columns["MZ"];
                this.columnMZExtractionWindowFilterLeft = base.Columns["MZExtractionWindowFilterLeft"];
                this.columnMZExtractionWindowFilterRight = base.Columns["MZExtractionWindowFilterRight"];
                this.columnMZExtractionWindowUnits = base.Columns["MZExtractionWindowUnits"];
                this.columnPeakFilterThreshold = base.Columns["PeakFilterThreshold"];
                this.columnPeakFilterThresholdValue = base.Columns["PeakFilterThresholdValue"];
                this.columnQualifierRangeMaximum = base.Columns["QualifierRangeMaximum"];
                this.columnQualifierRangeMinimum = base.Columns["QualifierRangeMinimum"];
                this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
                this.columnRelativeResponse = base.Columns["RelativeResponse"];
                this.columnSelectedMZ = base.Columns["SelectedMZ"];
                this.columnThresholdNumberOfPeaks = base.Columns["ThresholdNumberOfPeaks"];
                this.columnTransition = base.Columns["Transition"];
                this.columnUncertainty = base.Columns["Uncertainty"];
                this.columnUserDefined = base.Columns["UserDefined"];
                this.columnMethodRelativeResponse = base.Columns["MethodRelativeResponse"];
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBatchID = new global::System.Data.DataColumn("BatchID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchID);
                this.columnSampleID = new global::System.Data.DataColumn("SampleID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleID);
                this.columnCompoundID = new global::System.Data.DataColumn("CompoundID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCompoundID);
                this.columnQualifierID = new global::System.Data.DataColumn("QualifierID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierID);
                this.columnAreaSum = new global::System.Data.DataColumn("AreaSum", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAreaSum);
                this.columnCollisionEnergy = new global::System.Data.DataColumn("CollisionEnergy", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCollisionEnergy);
                this.columnFragmentorVoltage = new global::System.Data.DataColumn("FragmentorVoltage", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFragmentorVoltage);
                this.columnGraphicPeakQualifierChromatogram = new global::System.Data.DataColumn("GraphicPeakQualifierChromatogram", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGraphicPeakQualifierChromatogram);
                this.columnIntegrationParameters = new global::System.Data.DataColumn("IntegrationParameters", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIntegrationParameters);
                this.columnMZ = new global::System.Data.DataColumn("MZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZ);
                this.columnMZExtractionWindowFilterLeft = new global::System.Data.DataColumn("MZExtractionWindowFilterLeft", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterLeft);
                this.columnMZExtractionWindowFilterRight = new global::System.Data.DataColumn("MZExtractionWindowFilterRight", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowFilterRight);
                this.columnMZExtractionWindowUnits = new global::System.Data.DataColumn("MZExtractionWindowUnits", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMZExtractionWindowUnits);
                this.columnPeakFilterThreshold = new global::System.Data.DataColumn("PeakFilterThreshold", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThreshold);
                this.columnPeakFilterThresholdValue = new global::System.Data.DataColumn("PeakFilterThresholdValue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPeakFilterThresholdValue);
                this.columnQualifierRangeMaximum = new global::System.Data.DataColumn("QualifierRangeMaximum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRangeMaximum);
                this.columnQualifierRangeMinimum = new global::System.Data.DataColumn("QualifierRangeMinimum", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifierRangeMinimum);
                this.columnQuantitationMessage = new global::System.Data.DataColumn("QuantitationMessage", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQuantitationMessage);
                this.columnRelativeResponse = new global::System.Data.DataColumn("RelativeResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRelativeResponse);
                this.columnSelectedMZ = new global::System.Data.DataColumn("SelectedMZ", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSelectedMZ);
                this.columnThresholdNumberOfPeaks = new global::System.Data.DataColumn("ThresholdNumberOfPeaks", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnThresholdNumberOfPeaks);
                this.columnTransition = new global::System.Data.DataColumn("Transition", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTransition);
                this.columnUncertainty = new global::System.Data.DataColumn("Uncertainty", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUncertainty);
                this.columnUserDefined = new global::System.Data.DataColumn("UserDefined", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUserDefined);
                this.columnMethodRelativeResponse = new global::System.Data.DataColumn("MethodRelativeResponse", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMethodRelativeResponse);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("TargetQualifierKey", new global::System.Data.DataColumn[] {
                                this.columnBatchID,
                                this.columnSampleID,
                                this.columnCompoundID,
                                this.columnQualifierID}, true));
                this.columnBatchID.AllowDBNull = false;
                this.columnSampleID.AllowDBNull = false;
                this.columnCompoundID.AllowDBNull = false;
                this.columnQualifierID.AllowDBNull = false;
                this.columnAreaSum.DefaultValue = false;
                this.columnMZ.Caption = "m/z";
                this.columnMZExtractionWindowFilterLeft.DefaultValue = 0.3;
                this.columnMZExtractionWindowFilterRight.DefaultValue = 0.7;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow NewTargetQualifierRow() {
                return ((TargetQualifierRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TargetQualifierRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TargetQualifierRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this._TargetQualifierRowChanged != null)) {
                    this._TargetQualifierRowChanged(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this._TargetQualifierRowChanging != null)) {
                    this._TargetQualifierRowChanging(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this._TargetQualifierRowDeleted != null)) {
                    this._TargetQualifierRowDeleted(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this._TargetQualifierRowDeleting != null)) {
                    this._TargetQualifierRowDeleting(this, new TargetQualifierRowChangeEvent(((TargetQualifierRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTargetQualifierRow(TargetQualifierRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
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
                global::System.Xml.Schema.XmlSchemaAttribute attribute3 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute3.Name = "namespace";
                attribute3.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute3);
                global::System.Xml.Schema.XmlSchemaAttribute attribute4 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute4.Name = "tableTypeName";
                attribute4.FixedValue = "TargetQualifierDataTable";
                type.Attributes.Add(attribute4);
                type.Particle = sequence;
                return type;
            }
        }
    }
}
