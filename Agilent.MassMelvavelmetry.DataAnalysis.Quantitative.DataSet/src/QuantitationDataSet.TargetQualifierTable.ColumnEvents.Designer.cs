namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow NewTargetCompoundRow() {
                return ((TargetCompoundRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TargetCompoundRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TargetCompoundRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this._TargetCompoundRowChanged != null)) {
                    this._TargetCompoundRowChanged(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this._TargetCompoundRowChanging != null)) {
                    this._TargetCompoundRowChanging(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this._TargetCompoundRowDeleted != null)) {
                    this._TargetCompoundRowDeleted(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this._TargetCompoundRowDeleting != null)) {
                    this._TargetCompoundRowDeleting(this, new TargetCompoundRowChangeEvent(((TargetCompoundRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveTargetCompoundRow(TargetCompoundRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuantitationDataSet ds = new QuantitationDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "TargetCompoundDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.Serializable()]
        public partial class TargetQualifierDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            
            private global::System.Collections.Generic.Dictionary<string, global::System.Data.DataColumnChangeEventHandler> _changedDelegateTable;

            private bool m_columnEventsDisabled;

            public bool ColumnEventsDisabled
            {
                get { return m_columnEventsDisabled; }
                set { m_columnEventsDisabled = value; }
            }

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _SampleIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierIDChanged;

            private global::System.Data.DataColumnChangeEventHandler _AreaSumChanging;

            private global::System.Data.DataColumnChangeEventHandler _AreaSumChanged;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanging;

            private global::System.Data.DataColumnChangeEventHandler _CollisionEnergyChanged;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanging;

            private global::System.Data.DataColumnChangeEventHandler _FragmentorVoltageChanged;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifierChromatogramChanging;

            private global::System.Data.DataColumnChangeEventHandler _GraphicPeakQualifierChromatogramChanged;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanging;

            private global::System.Data.DataColumnChangeEventHandler _IntegrationParametersChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterLeftChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowFilterRightChanged;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanging;

            private global::System.Data.DataColumnChangeEventHandler _MZExtractionWindowUnitsChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdChanged;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanging;

            private global::System.Data.DataColumnChangeEventHandler _PeakFilterThresholdValueChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMaximumChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMaximumChanged;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMinimumChanging;

            private global::System.Data.DataColumnChangeEventHandler _QualifierRangeMinimumChanged;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanging;

            private global::System.Data.DataColumnChangeEventHandler _QuantitationMessageChanged;

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _RelativeResponseChanged;

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanging;

            private global::System.Data.DataColumnChangeEventHandler _SelectedMZChanged;
            
            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanging;
            
            private global::System.Data.DataColumnChangeEventHandler _ThresholdNumberOfPeaksChanged;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanging;

            private global::System.Data.DataColumnChangeEventHandler _TransitionChanged;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyChanging;

            private global::System.Data.DataColumnChangeEventHandler _UncertaintyChanged;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanging;

            private global::System.Data.DataColumnChangeEventHandler _UserDefinedChanged;

            private global::System.Data.DataColumnChangeEventHandler _MethodRelativeResponseChanging;

            private global::System.Data.DataColumnChangeEventHandler _MethodRelativeResponseChanged;

            private global::System.Data.DataColumn columnBatchID;

            private global::System.Data.DataColumn columnSampleID;

            private global::System.Data.DataColumn columnCompoundID;

            private global::System.Data.DataColumn columnQualifierID;

            private global::System.Data.DataColumn columnAreaSum;

            private global::System.Data.DataColumn columnCollisionEnergy;

            private global::System.Data.DataColumn columnFragmentorVoltage;

            private global::System.Data.DataColumn columnGraphicPeakQualifierChromatogram;

            private global::System.Data.DataColumn columnIntegrationParameters;

            private global::System.Data.DataColumn columnMZ;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterLeft;

            private global::System.Data.DataColumn columnMZExtractionWindowFilterRight;

            private global::System.Data.DataColumn columnMZExtractionWindowUnits;

            private global::System.Data.DataColumn columnPeakFilterThreshold;

            private global::System.Data.DataColumn columnPeakFilterThresholdValue;
            private global::System.Data.DataColumn columnQualifierRangeMaximum;

            private global::System.Data.DataColumn columnQualifierRangeMinimum;

            private global::System.Data.DataColumn columnQuantitationMessage;

            private global::System.Data.DataColumn columnRelativeResponse;

            private global::System.Data.DataColumn columnSelectedMZ;
            
            private global::System.Data.DataColumn columnThresholdNumberOfPeaks;

            private global::System.Data.DataColumn columnTransition;

            private global::System.Data.DataColumn columnUncertainty;

            private global::System.Data.DataColumn columnUserDefined;

            private global::System.Data.DataColumn columnMethodRelativeResponse;

            private TargetQualifierRowChangeEventHandler _TargetQualifierRowChanging;
            
            private TargetQualifierRowChangeEventHandler _TargetQualifierRowChanged;
            
            private TargetQualifierRowChangeEventHandler _TargetQualifierRowDeleting;
            
            private TargetQualifierRowChangeEventHandler _TargetQualifierRowDeleted;
            
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanging {
                add {
                    this._BatchIDChanging += value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove {
                    this._BatchIDChanging -= value;
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler BatchIDChanged {
                add {
                    this._BatchIDChanged += value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove {
                    this._BatchIDChanged -= value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanging {
                add {
                    this._SampleIDChanging += value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove {
                    this._SampleIDChanging -= value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SampleIDChanged {
                add {
                    this._SampleIDChanged += value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove {
                    this._SampleIDChanged -= value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanging {
                add {
                    this._CompoundIDChanging += value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove {
                    this._CompoundIDChanging -= value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CompoundIDChanged {
                add {
                    this._CompoundIDChanged += value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove {
                    this._CompoundIDChanged -= value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanging {
                add {
                    this._QualifierIDChanging += value;
                    this._changingDelegateTable["QualifierID"] = this._QualifierIDChanging;
                }
                remove {
                    this._QualifierIDChanging -= value;
                    this._changingDelegateTable["QualifierID"] = this._QualifierIDChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierIDChanged {
                add {
                    this._QualifierIDChanged += value;
                    this._changedDelegateTable["QualifierID"] = this._QualifierIDChanged;
                }
                remove {
                    this._QualifierIDChanged -= value;
                    this._changedDelegateTable["QualifierID"] = this._QualifierIDChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler AreaSumChanging {
                add {
                    this._AreaSumChanging += value;
                    this._changingDelegateTable["AreaSum"] = this._AreaSumChanging;
                }
                remove {
                    this._AreaSumChanging -= value;
                    this._changingDelegateTable["AreaSum"] = this._AreaSumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler AreaSumChanged {
                add {
                    this._AreaSumChanged += value;
                    this._changedDelegateTable["AreaSum"] = this._AreaSumChanged;
                }
                remove {
                    this._AreaSumChanged -= value;
                    this._changedDelegateTable["AreaSum"] = this._AreaSumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanging {
                add {
                    this._CollisionEnergyChanging += value;
                    this._changingDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanging;
                }
                remove {
                    this._CollisionEnergyChanging -= value;
                    this._changingDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler CollisionEnergyChanged {
                add {
                    this._CollisionEnergyChanged += value;
                    this._changedDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanged;
                }
                remove {
                    this._CollisionEnergyChanged -= value;
                    this._changedDelegateTable["CollisionEnergy"] = this._CollisionEnergyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanging {
                add {
                    this._FragmentorVoltageChanging += value;
                    this._changingDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanging;
                }
                remove {
                    this._FragmentorVoltageChanging -= value;
                    this._changingDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler FragmentorVoltageChanged {
                add {
                    this._FragmentorVoltageChanged += value;
                    this._changedDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanged;
                }
                remove {
                    this._FragmentorVoltageChanged -= value;
                    this._changedDelegateTable["FragmentorVoltage"] = this._FragmentorVoltageChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifierChromatogramChanging {
                add {
                    this._GraphicPeakQualifierChromatogramChanging += value;
                    this._changingDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanging;
                }
                remove {
                    this._GraphicPeakQualifierChromatogramChanging -= value;
                    this._changingDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifierChromatogramChanged {
                add {
                    this._GraphicPeakQualifierChromatogramChanged += value;
                    this._changedDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanged;
                }
                remove {
                    this._GraphicPeakQualifierChromatogramChanged -= value;
                    this._changedDelegateTable["GraphicPeakQualifierChromatogram"] = this._GraphicPeakQualifierChromatogramChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanging {
                add {
                    this._IntegrationParametersChanging += value;
                    this._changingDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanging;
                }
                remove {
                    this._IntegrationParametersChanging -= value;
                    this._changingDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler IntegrationParametersChanged {
                add {
                    this._IntegrationParametersChanged += value;
                    this._changedDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanged;
                }
                remove {
                    this._IntegrationParametersChanged -= value;
                    this._changedDelegateTable["IntegrationParameters"] = this._IntegrationParametersChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZChanging {
                add {
                    this._MZChanging += value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
                remove {
                    this._MZChanging -= value;
                    this._changingDelegateTable["MZ"] = this._MZChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZChanged {
                add {
                    this._MZChanged += value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
                remove {
                    this._MZChanged -= value;
                    this._changedDelegateTable["MZ"] = this._MZChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanging {
                add {
                    this._MZExtractionWindowFilterLeftChanging += value;
                    this._changingDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanging;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanging -= value;
                    this._changingDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterLeftChanged {
                add {
                    this._MZExtractionWindowFilterLeftChanged += value;
                    this._changedDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanged;
                }
                remove {
                    this._MZExtractionWindowFilterLeftChanged -= value;
                    this._changedDelegateTable["MZExtractionWindowFilterLeft"] = this._MZExtractionWindowFilterLeftChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanging {
                add {
                    this._MZExtractionWindowFilterRightChanging += value;
                    this._changingDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanging;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanging -= value;
                    this._changingDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowFilterRightChanged {
                add {
                    this._MZExtractionWindowFilterRightChanged += value;
                    this._changedDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanged;
                }
                remove {
                    this._MZExtractionWindowFilterRightChanged -= value;
                    this._changedDelegateTable["MZExtractionWindowFilterRight"] = this._MZExtractionWindowFilterRightChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanging {
                add {
                    this._MZExtractionWindowUnitsChanging += value;
                    this._changingDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanging;
                }
                remove {
                    this._MZExtractionWindowUnitsChanging -= value;
                    this._changingDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MZExtractionWindowUnitsChanged {
                add {
                    this._MZExtractionWindowUnitsChanged += value;
                    this._changedDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanged;
                }
                remove {
                    this._MZExtractionWindowUnitsChanged -= value;
                    this._changedDelegateTable["MZExtractionWindowUnits"] = this._MZExtractionWindowUnitsChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanging {
                add {
                    this._PeakFilterThresholdChanging += value;
                    this._changingDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanging;
                }
                remove {
                    this._PeakFilterThresholdChanging -= value;
                    this._changingDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdChanged {
                add {
                    this._PeakFilterThresholdChanged += value;
                    this._changedDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanged;
                }
                remove {
                    this._PeakFilterThresholdChanged -= value;
                    this._changedDelegateTable["PeakFilterThreshold"] = this._PeakFilterThresholdChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanging {
                add {
                    this._PeakFilterThresholdValueChanging += value;
                    this._changingDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanging;
                }
                remove {
                    this._PeakFilterThresholdValueChanging -= value;
                    this._changingDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler PeakFilterThresholdValueChanged {
                add {
                    this._PeakFilterThresholdValueChanged += value;
                    this._changedDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanged;
                }
                remove {
                    this._PeakFilterThresholdValueChanged -= value;
                    this._changedDelegateTable["PeakFilterThresholdValue"] = this._PeakFilterThresholdValueChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMaximumChanging {
                add {
                    this._QualifierRangeMaximumChanging += value;
                    this._changingDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanging;
                }
                remove {
                    this._QualifierRangeMaximumChanging -= value;
                    this._changingDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMaximumChanged {
                add {
                    this._QualifierRangeMaximumChanged += value;
                    this._changedDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanged;
                }
                remove {
                    this._QualifierRangeMaximumChanged -= value;
                    this._changedDelegateTable["QualifierRangeMaximum"] = this._QualifierRangeMaximumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMinimumChanging {
                add {
                    this._QualifierRangeMinimumChanging += value;
                    this._changingDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanging;
                }
                remove {
                    this._QualifierRangeMinimumChanging -= value;
                    this._changingDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QualifierRangeMinimumChanged {
                add {
                    this._QualifierRangeMinimumChanged += value;
                    this._changedDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanged;
                }
                remove {
                    this._QualifierRangeMinimumChanged -= value;
                    this._changedDelegateTable["QualifierRangeMinimum"] = this._QualifierRangeMinimumChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanging {
                add {
                    this._QuantitationMessageChanging += value;
                    this._changingDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanging;
                }
                remove {
                    this._QuantitationMessageChanging -= value;
                    this._changingDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler QuantitationMessageChanged {
                add {
                    this._QuantitationMessageChanged += value;
                    this._changedDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanged;
                }
                remove {
                    this._QuantitationMessageChanged -= value;
                    this._changedDelegateTable["QuantitationMessage"] = this._QuantitationMessageChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseChanging {
                add {
                    this._RelativeResponseChanging += value;
                    this._changingDelegateTable["RelativeResponse"] = this._RelativeResponseChanging;
                }
                remove {
                    this._RelativeResponseChanging -= value;
                    this._changingDelegateTable["RelativeResponse"] = this._RelativeResponseChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler RelativeResponseChanged {
                add {
                    this._RelativeResponseChanged += value;
                    this._changedDelegateTable["RelativeResponse"] = this._RelativeResponseChanged;
                }
                remove {
                    this._RelativeResponseChanged -= value;
                    this._changedDelegateTable["RelativeResponse"] = this._RelativeResponseChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanging {
                add {
                    this._SelectedMZChanging += value;
                    this._changingDelegateTable["SelectedMZ"] = this._SelectedMZChanging;
                }
                remove {
                    this._SelectedMZChanging -= value;
                    this._changingDelegateTable["SelectedMZ"] = this._SelectedMZChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler SelectedMZChanged {
                add {
                    this._SelectedMZChanged += value;
                    this._changedDelegateTable["SelectedMZ"] = this._SelectedMZChanged;
                }
                remove {
                    this._SelectedMZChanged -= value;
                    this._changedDelegateTable["SelectedMZ"] = this._SelectedMZChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanging {
                add {
                    this._ThresholdNumberOfPeaksChanging += value;
                    this._changingDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanging;
                }
                remove {
                    this._ThresholdNumberOfPeaksChanging -= value;
                    this._changingDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler ThresholdNumberOfPeaksChanged {
                add {
                    this._ThresholdNumberOfPeaksChanged += value;
                    this._changedDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanged;
                }
                remove {
                    this._ThresholdNumberOfPeaksChanged -= value;
                    this._changedDelegateTable["ThresholdNumberOfPeaks"] = this._ThresholdNumberOfPeaksChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler TransitionChanging {
                add {
                    this._TransitionChanging += value;
                    this._changingDelegateTable["Transition"] = this._TransitionChanging;
                }
                remove {
                    this._TransitionChanging -= value;
                    this._changingDelegateTable["Transition"] = this._TransitionChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler TransitionChanged {
                add {
                    this._TransitionChanged += value;
                    this._changedDelegateTable["Transition"] = this._TransitionChanged;
                }
                remove {
                    this._TransitionChanged -= value;
                    this._changedDelegateTable["Transition"] = this._TransitionChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UncertaintyChanging {
                add {
                    this._UncertaintyChanging += value;
                    this._changingDelegateTable["Uncertainty"] = this._UncertaintyChanging;
                }
                remove {
                    this._UncertaintyChanging -= value;
                    this._changingDelegateTable["Uncertainty"] = this._UncertaintyChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UncertaintyChanged {
                add {
                    this._UncertaintyChanged += value;
                    this._changedDelegateTable["Uncertainty"] = this._UncertaintyChanged;
                }
                remove {
                    this._UncertaintyChanged -= value;
                    this._changedDelegateTable["Uncertainty"] = this._UncertaintyChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanging {
                add {
                    this._UserDefinedChanging += value;
                    this._changingDelegateTable["UserDefined"] = this._UserDefinedChanging;
                }
                remove {
                    this._UserDefinedChanging -= value;
                    this._changingDelegateTable["UserDefined"] = this._UserDefinedChanging;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler UserDefinedChanged {
                add {
                    this._UserDefinedChanged += value;
                    this._changedDelegateTable["UserDefined"] = this._UserDefinedChanged;
                }
                remove {
                    this._UserDefinedChanged -= value;
                    this._changedDelegateTable["UserDefined"] = this._UserDefinedChanged;
                }
            }
            
            public event global::System.Data.DataColumnChangeEventHandler MethodRelativeResponseChanging {
                add {
                    this._MethodRelativeResponseChanging += value;
                    this._changingDelegateTable["MethodRelativeResponse"] = this._MethodRelativeResponseChanging;
                }
                remove {
                    this._MethodRelativeResponseChanging -= value;
                    this._changingDelegateTable["MethodRelativeResponse"] = this._MethodRelativeResponseChanging;
                }
            }
        }
    }
}

#pragma warning restore 1591
