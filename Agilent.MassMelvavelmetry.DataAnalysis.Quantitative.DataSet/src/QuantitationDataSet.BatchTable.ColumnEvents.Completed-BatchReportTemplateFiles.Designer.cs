namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class BatchDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler CompletedChanging {
                add {
                    this._CompletedChanging += value;
                    this._changingDelegateTable["Completed"] = this._CompletedChanging;
                }
                remove {
                    this._CompletedChanging -= value;
                    this._changingDelegateTable["Completed"] = this._CompletedChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler CompletedChanged {
                add {
                    this._CompletedChanged += value;
                    this._changedDelegateTable["Completed"] = this._CompletedChanged;
                }
                remove {
                    this._CompletedChanged -= value;
                    this._changedDelegateTable["Completed"] = this._CompletedChanged;
                }
            }
            
            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DADateTimeChanging {
                add {
                    this._DADateTimeChanging += value;
                    this._changingDelegateTable["DADateTime"] = this._DADateTimeChanging;
                }
                remove {
                    this._DADateTimeChanging -= value;
                    this._changingDelegateTable["DADateTime"] = this._DADateTimeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DADateTimeChanged {
                add {
                    this._DADateTimeChanged += value;
                    this._changedDelegateTable["DADateTime"] = this._DADateTimeChanged;
                }
                remove {
                    this._DADateTimeChanged -= value;
                    this._changedDelegateTable["DADateTime"] = this._DADateTimeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DAMethodFileNameChanging {
                add {
                    this._DAMethodFileNameChanging += value;
                    this._changingDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanging;
                }
                remove {
                    this._DAMethodFileNameChanging -= value;
                    this._changingDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DAMethodFileNameChanged {
                add {
                    this._DAMethodFileNameChanged += value;
                    this._changedDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanged;
                }
                remove {
                    this._DAMethodFileNameChanged -= value;
                    this._changedDelegateTable["DAMethodFileName"] = this._DAMethodFileNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DAMethodPathNameChanging {
                add {
                    this._DAMethodPathNameChanging += value;
                    this._changingDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanging;
                }
                remove {
                    this._DAMethodPathNameChanging -= value;
                    this._changingDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DAMethodPathNameChanged {
                add {
                    this._DAMethodPathNameChanged += value;
                    this._changedDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanged;
                }
                remove {
                    this._DAMethodPathNameChanged -= value;
                    this._changedDelegateTable["DAMethodPathName"] = this._DAMethodPathNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DataFileNameChanging {
                add {
                    this._DataFileNameChanging += value;
                    this._changingDelegateTable["DataFileName"] = this._DataFileNameChanging;
                }
                remove {
                    this._DataFileNameChanging -= value;
                    this._changingDelegateTable["DataFileName"] = this._DataFileNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DataFileNameChanged {
                add {
                    this._DataFileNameChanged += value;
                    this._changedDelegateTable["DataFileName"] = this._DataFileNameChanged;
                }
                remove {
                    this._DataFileNameChanged -= value;
                    this._changedDelegateTable["DataFileName"] = this._DataFileNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DataPathNameChanging {
                add {
                    this._DataPathNameChanging += value;
                    this._changingDelegateTable["DataPathName"] = this._DataPathNameChanging;
                }
                remove {
                    this._DataPathNameChanging -= value;
                    this._changingDelegateTable["DataPathName"] = this._DataPathNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DataPathNameChanged {
                add {
                    this._DataPathNameChanged += value;
                    this._changedDelegateTable["DataPathName"] = this._DataPathNameChanged;
                }
                remove {
                    this._DataPathNameChanged -= value;
                    this._changedDelegateTable["DataPathName"] = this._DataPathNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DilutionChanging {
                add {
                    this._DilutionChanging += value;
                    this._changingDelegateTable["Dilution"] = this._DilutionChanging;
                }
                remove {
                    this._DilutionChanging -= value;
                    this._changingDelegateTable["Dilution"] = this._DilutionChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler DilutionChanged {
                add {
                    this._DilutionChanged += value;
                    this._changedDelegateTable["Dilution"] = this._DilutionChanged;
                }
                remove {
                    this._DilutionChanged -= value;
                    this._changedDelegateTable["Dilution"] = this._DilutionChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler EquilibrationTimeChanging {
                add {
                    this._EquilibrationTimeChanging += value;
                    this._changingDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanging;
                }
                remove {
                    this._EquilibrationTimeChanging -= value;
                    this._changingDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler EquilibrationTimeChanged {
                add {
                    this._EquilibrationTimeChanged += value;
                    this._changedDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanged;
                }
                remove {
                    this._EquilibrationTimeChanged -= value;
                    this._changedDelegateTable["EquilibrationTime"] = this._EquilibrationTimeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler GraphicSampleChromatogramChanging {
                add {
                    this._GraphicSampleChromatogramChanging += value;
                    this._changingDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanging;
                }
                remove {
                    this._GraphicSampleChromatogramChanging -= value;
                    this._changingDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler GraphicSampleChromatogramChanged {
                add {
                    this._GraphicSampleChromatogramChanged += value;
                    this._changedDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanged;
                }
                remove {
                    this._GraphicSampleChromatogramChanged -= value;
                    this._changedDelegateTable["GraphicSampleChromatogram"] = this._GraphicSampleChromatogramChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InjectionsPerPositionChanging {
                add {
                    this._InjectionsPerPositionChanging += value;
                    this._changingDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanging;
                }
                remove {
                    this._InjectionsPerPositionChanging -= value;
                    this._changingDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InjectionsPerPositionChanged {
                add {
                    this._InjectionsPerPositionChanged += value;
                    this._changedDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanged;
                }
                remove {
                    this._InjectionsPerPositionChanged -= value;
                    this._changedDelegateTable["InjectionsPerPosition"] = this._InjectionsPerPositionChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InjectorVolumeChanging {
                add {
                    this._InjectorVolumeChanging += value;
                    this._changingDelegateTable["InjectorVolume"] = this._InjectorVolumeChanging;
                }
                remove {
                    this._InjectorVolumeChanging -= value;
                    this._changingDelegateTable["InjectorVolume"] = this._InjectorVolumeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InjectorVolumeChanged {
                add {
                    this._InjectorVolumeChanged += value;
                    this._changedDelegateTable["InjectorVolume"] = this._InjectorVolumeChanged;
                }
                remove {
                    this._InjectorVolumeChanged -= value;
                    this._changedDelegateTable["InjectorVolume"] = this._InjectorVolumeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InstrumentNameChanging {
                add {
                    this._InstrumentNameChanging += value;
                    this._changingDelegateTable["InstrumentName"] = this._InstrumentNameChanging;
                }
                remove {
                    this._InstrumentNameChanging -= value;
                    this._changingDelegateTable["InstrumentName"] = this._InstrumentNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InstrumentNameChanged {
                add {
                    this._InstrumentNameChanged += value;
                    this._changedDelegateTable["InstrumentName"] = this._InstrumentNameChanged;
                }
                remove {
                    this._InstrumentNameChanged -= value;
                    this._changedDelegateTable["InstrumentName"] = this._InstrumentNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InstrumentTypeChanging {
                add {
                    this._InstrumentTypeChanging += value;
                    this._changingDelegateTable["InstrumentType"] = this._InstrumentTypeChanging;
                }
                remove {
                    this._InstrumentTypeChanging -= value;
                    this._changingDelegateTable["InstrumentType"] = this._InstrumentTypeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler InstrumentTypeChanged {
                add {
                    this._InstrumentTypeChanged += value;
                    this._changedDelegateTable["InstrumentType"] = this._InstrumentTypeChanged;
                }
                remove {
                    this._InstrumentTypeChanged -= value;
                    this._changedDelegateTable["InstrumentType"] = this._InstrumentTypeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanging {
                add {
                    this._LevelNameChanging += value;
                    this._changingDelegateTable["LevelName"] = this._LevelNameChanging;
                }
                remove {
                    this._LevelNameChanging -= value;
                    this._changingDelegateTable["LevelName"] = this._LevelNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler LevelNameChanged {
                add {
                    this._LevelNameChanged += value;
                    this._changedDelegateTable["LevelName"] = this._LevelNameChanged;
                }
                remove {
                    this._LevelNameChanged -= value;
                    this._changedDelegateTable["LevelName"] = this._LevelNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler LockedChanging {
                add {
                    this._LockedChanging += value;
                    this._changingDelegateTable["Locked"] = this._LockedChanging;
                }
                remove {
                    this._LockedChanging -= value;
                    this._changingDelegateTable["Locked"] = this._LockedChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler LockedChanged {
                add {
                    this._LockedChanged += value;
                    this._changedDelegateTable["Locked"] = this._LockedChanged;
                }
                remove {
                    this._LockedChanged -= value;
                    this._changedDelegateTable["Locked"] = this._LockedChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler PlateCodeChanging {
                add {
                    this._PlateCodeChanging += value;
                    this._changingDelegateTable["PlateCode"] = this._PlateCodeChanging;
                }
                remove {
                    this._PlateCodeChanging -= value;
                    this._changingDelegateTable["PlateCode"] = this._PlateCodeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler PlateCodeChanged {
                add {
                    this._PlateCodeChanged += value;
                    this._changedDelegateTable["PlateCode"] = this._PlateCodeChanged;
                }
                remove {
                    this._PlateCodeChanged -= value;
                    this._changedDelegateTable["PlateCode"] = this._PlateCodeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler PlatePositionChanging {
                add {
                    this._PlatePositionChanging += value;
                    this._changingDelegateTable["PlatePosition"] = this._PlatePositionChanging;
                }
                remove {
                    this._PlatePositionChanging -= value;
                    this._changingDelegateTable["PlatePosition"] = this._PlatePositionChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler PlatePositionChanged {
                add {
                    this._PlatePositionChanged += value;
                    this._changedDelegateTable["PlatePosition"] = this._PlatePositionChanged;
                }
                remove {
                    this._PlatePositionChanged -= value;
                    this._changedDelegateTable["PlatePosition"] = this._PlatePositionChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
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

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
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

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RackCodeChanging {
                add {
                    this._RackCodeChanging += value;
                    this._changingDelegateTable["RackCode"] = this._RackCodeChanging;
                }
                remove {
                    this._RackCodeChanging -= value;
                    this._changingDelegateTable["RackCode"] = this._RackCodeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RackCodeChanged {
                add {
                    this._RackCodeChanged += value;
                    this._changedDelegateTable["RackCode"] = this._RackCodeChanged;
                }
                remove {
                    this._RackCodeChanged -= value;
                    this._changedDelegateTable["RackCode"] = this._RackCodeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RackPositionChanging {
                add {
                    this._RackPositionChanging += value;
                    this._changingDelegateTable["RackPosition"] = this._RackPositionChanging;
                }
                remove {
                    this._RackPositionChanging -= value;
                    this._changingDelegateTable["RackPosition"] = this._RackPositionChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler RackPositionChanged {
                add {
                    this._RackPositionChanged += value;
                    this._changedDelegateTable["RackPosition"] = this._RackPositionChanged;
                }
                remove {
                    this._RackPositionChanged -= value;
                    this._changedDelegateTable["RackPosition"] = this._RackPositionChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountChanging {
                add {
                    this._SampleAmountChanging += value;
                    this._changingDelegateTable["SampleAmount"] = this._SampleAmountChanging;
                }
                remove {
                    this._SampleAmountChanging -= value;
                    this._changingDelegateTable["SampleAmount"] = this._SampleAmountChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleAmountChanged {
                add {
                    this._SampleAmountChanged += value;
                    this._changedDelegateTable["SampleAmount"] = this._SampleAmountChanged;
                }
                remove {
                    this._SampleAmountChanged -= value;
                    this._changedDelegateTable["SampleAmount"] = this._SampleAmountChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleApprovedChanging {
                add {
                    this._SampleApprovedChanging += value;
                    this._changingDelegateTable["SampleApproved"] = this._SampleApprovedChanging;
                }
                remove {
                    this._SampleApprovedChanging -= value;
                    this._changingDelegateTable["SampleApproved"] = this._SampleApprovedChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleApprovedChanged {
                add {
                    this._SampleApprovedChanged += value;
                    this._changedDelegateTable["SampleApproved"] = this._SampleApprovedChanged;
                }
                remove {
                    this._SampleApprovedChanged -= value;
                    this._changedDelegateTable["SampleApproved"] = this._SampleApprovedChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleInformationChanging {
                add {
                    this._SampleInformationChanging += value;
                    this._changingDelegateTable["SampleInformation"] = this._SampleInformationChanging;
                }
                remove {
                    this._SampleInformationChanging -= value;
                    this._changingDelegateTable["SampleInformation"] = this._SampleInformationChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleInformationChanged {
                add {
                    this._SampleInformationChanged += value;
                    this._changedDelegateTable["SampleInformation"] = this._SampleInformationChanged;
                }
                remove {
                    this._SampleInformationChanged -= value;
                    this._changedDelegateTable["SampleInformation"] = this._SampleInformationChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleNameChanging {
                add {
                    this._SampleNameChanging += value;
                    this._changingDelegateTable["SampleName"] = this._SampleNameChanging;
                }
                remove {
                    this._SampleNameChanging -= value;
                    this._changingDelegateTable["SampleName"] = this._SampleNameChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleNameChanged {
                add {
                    this._SampleNameChanged += value;
                    this._changedDelegateTable["SampleName"] = this._SampleNameChanged;
                }
                remove {
                    this._SampleNameChanged -= value;
                    this._changedDelegateTable["SampleName"] = this._SampleNameChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SamplePositionChanging {
                add {
                    this._SamplePositionChanging += value;
                    this._changingDelegateTable["SamplePosition"] = this._SamplePositionChanging;
                }
                remove {
                    this._SamplePositionChanging -= value;
                    this._changingDelegateTable["SamplePosition"] = this._SamplePositionChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SamplePositionChanged {
                add {
                    this._SamplePositionChanged += value;
                    this._changedDelegateTable["SamplePosition"] = this._SamplePositionChanged;
                }
                remove {
                    this._SamplePositionChanged -= value;
                    this._changedDelegateTable["SamplePosition"] = this._SamplePositionChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleTypeChanging {
                add {
                    this._SampleTypeChanging += value;
                    this._changingDelegateTable["SampleType"] = this._SampleTypeChanging;
                }
                remove {
                    this._SampleTypeChanging -= value;
                    this._changingDelegateTable["SampleType"] = this._SampleTypeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler SampleTypeChanged {
                add {
                    this._SampleTypeChanged += value;
                    this._changedDelegateTable["SampleType"] = this._SampleTypeChanged;
                }
                remove {
                    this._SampleTypeChanged -= value;
                    this._changedDelegateTable["SampleType"] = this._SampleTypeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler TotalSampleAmountChanging {
                add {
                    this._TotalSampleAmountChanging += value;
                    this._changingDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanging;
                }
                remove {
                    this._TotalSampleAmountChanging -= value;
                    this._changingDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler TotalSampleAmountChanged {
                add {
                    this._TotalSampleAmountChanged += value;
                    this._changedDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanged;
                }
                remove {
                    this._TotalSampleAmountChanged -= value;
                    this._changedDelegateTable["TotalSampleAmount"] = this._TotalSampleAmountChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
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

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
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

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqKeywordChanging {
                add {
                    this._AcqKeywordChanging += value;
                    this._changingDelegateTable["AcqKeyword"] = this._AcqKeywordChanging;
                }
                remove {
                    this._AcqKeywordChanging -= value;
                    this._changingDelegateTable["AcqKeyword"] = this._AcqKeywordChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AcqKeywordChanged {
                add {
                    this._AcqKeywordChanged += value;
                    this._changedDelegateTable["AcqKeyword"] = this._AcqKeywordChanged;
                }
                remove {
                    this._AcqKeywordChanged -= value;
                    this._changedDelegateTable["AcqKeyword"] = this._AcqKeywordChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AnalysisModeChanging {
                add {
                    this._AnalysisModeChanging += value;
                    this._changingDelegateTable["AnalysisMode"] = this._AnalysisModeChanging;
                }
                remove {
                    this._AnalysisModeChanging -= value;
                    this._changingDelegateTable["AnalysisMode"] = this._AnalysisModeChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AnalysisModeChanged {
                add {
                    this._AnalysisModeChanged += value;
                    this._changedDelegateTable["AnalysisMode"] = this._AnalysisModeChanged;
                }
                remove {
                    this._AnalysisModeChanged -= value;
                    this._changedDelegateTable["AnalysisMode"] = this._AnalysisModeChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionChanging {
                add {
                    this._AutoDilutionChanging += value;
                    this._changingDelegateTable["AutoDilution"] = this._AutoDilutionChanging;
                }
                remove {
                    this._AutoDilutionChanging -= value;
                    this._changingDelegateTable["AutoDilution"] = this._AutoDilutionChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionChanged {
                add {
                    this._AutoDilutionChanged += value;
                    this._changedDelegateTable["AutoDilution"] = this._AutoDilutionChanged;
                }
                remove {
                    this._AutoDilutionChanged -= value;
                    this._changedDelegateTable["AutoDilution"] = this._AutoDilutionChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckAOFChanging {
                add {
                    this._AutoDilutionCheckAOFChanging += value;
                    this._changingDelegateTable["AutoDilutionCheckAOF"] = this._AutoDilutionCheckAOFChanging;
                }
                remove {
                    this._AutoDilutionCheckAOFChanging -= value;
                    this._changingDelegateTable["AutoDilutionCheckAOF"] = this._AutoDilutionCheckAOFChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckAOFChanged {
                add {
                    this._AutoDilutionCheckAOFChanged += value;
                    this._changedDelegateTable["AutoDilutionCheckAOF"] = this._AutoDilutionCheckAOFChanged;
                }
                remove {
                    this._AutoDilutionCheckAOFChanged -= value;
                    this._changedDelegateTable["AutoDilutionCheckAOF"] = this._AutoDilutionCheckAOFChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckControlLimitChanging {
                add {
                    this._AutoDilutionCheckControlLimitChanging += value;
                    this._changingDelegateTable["AutoDilutionCheckControlLimit"] = this._AutoDilutionCheckControlLimitChanging;
                }
                remove {
                    this._AutoDilutionCheckControlLimitChanging -= value;
                    this._changingDelegateTable["AutoDilutionCheckControlLimit"] = this._AutoDilutionCheckControlLimitChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckControlLimitChanged {
                add {
                    this._AutoDilutionCheckControlLimitChanged += value;
                    this._changedDelegateTable["AutoDilutionCheckControlLimit"] = this._AutoDilutionCheckControlLimitChanged;
                }
                remove {
                    this._AutoDilutionCheckControlLimitChanged -= value;
                    this._changedDelegateTable["AutoDilutionCheckControlLimit"] = this._AutoDilutionCheckControlLimitChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckFlagChanging {
                add {
                    this._AutoDilutionCheckFlagChanging += value;
                    this._changingDelegateTable["AutoDilutionCheckFlag"] = this._AutoDilutionCheckFlagChanging;
                }
                remove {
                    this._AutoDilutionCheckFlagChanging -= value;
                    this._changingDelegateTable["AutoDilutionCheckFlag"] = this._AutoDilutionCheckFlagChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckFlagChanged {
                add {
                    this._AutoDilutionCheckFlagChanged += value;
                    this._changedDelegateTable["AutoDilutionCheckFlag"] = this._AutoDilutionCheckFlagChanged;
                }
                remove {
                    this._AutoDilutionCheckFlagChanged -= value;
                    this._changedDelegateTable["AutoDilutionCheckFlag"] = this._AutoDilutionCheckFlagChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckReferenceValueChanging {
                add {
                    this._AutoDilutionCheckReferenceValueChanging += value;
                    this._changingDelegateTable["AutoDilutionCheckReferenceValue"] = this._AutoDilutionCheckReferenceValueChanging;
                }
                remove {
                    this._AutoDilutionCheckReferenceValueChanging -= value;
                    this._changingDelegateTable["AutoDilutionCheckReferenceValue"] = this._AutoDilutionCheckReferenceValueChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckReferenceValueChanged {
                add {
                    this._AutoDilutionCheckReferenceValueChanged += value;
                    this._changedDelegateTable["AutoDilutionCheckReferenceValue"] = this._AutoDilutionCheckReferenceValueChanged;
                }
                remove {
                    this._AutoDilutionCheckReferenceValueChanged -= value;
                    this._changedDelegateTable["AutoDilutionCheckReferenceValue"] = this._AutoDilutionCheckReferenceValueChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckResultChanging {
                add {
                    this._AutoDilutionCheckResultChanging += value;
                    this._changingDelegateTable["AutoDilutionCheckResult"] = this._AutoDilutionCheckResultChanging;
                }
                remove {
                    this._AutoDilutionCheckResultChanging -= value;
                    this._changingDelegateTable["AutoDilutionCheckResult"] = this._AutoDilutionCheckResultChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckResultChanged {
                add {
                    this._AutoDilutionCheckResultChanged += value;
                    this._changedDelegateTable["AutoDilutionCheckResult"] = this._AutoDilutionCheckResultChanged;
                }
                remove {
                    this._AutoDilutionCheckResultChanged -= value;
                    this._changedDelegateTable["AutoDilutionCheckResult"] = this._AutoDilutionCheckResultChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckTuneStepChanging {
                add {
                    this._AutoDilutionCheckTuneStepChanging += value;
                    this._changingDelegateTable["AutoDilutionCheckTuneStep"] = this._AutoDilutionCheckTuneStepChanging;
                }
                remove {
                    this._AutoDilutionCheckTuneStepChanging -= value;
                    this._changingDelegateTable["AutoDilutionCheckTuneStep"] = this._AutoDilutionCheckTuneStepChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionCheckTuneStepChanged {
                add {
                    this._AutoDilutionCheckTuneStepChanged += value;
                    this._changedDelegateTable["AutoDilutionCheckTuneStep"] = this._AutoDilutionCheckTuneStepChanged;
                }
                remove {
                    this._AutoDilutionCheckTuneStepChanged -= value;
                    this._changedDelegateTable["AutoDilutionCheckTuneStep"] = this._AutoDilutionCheckTuneStepChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionISTDMassChanging {
                add {
                    this._AutoDilutionISTDMassChanging += value;
                    this._changingDelegateTable["AutoDilutionISTDMass"] = this._AutoDilutionISTDMassChanging;
                }
                remove {
                    this._AutoDilutionISTDMassChanging -= value;
                    this._changingDelegateTable["AutoDilutionISTDMass"] = this._AutoDilutionISTDMassChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionISTDMassChanged {
                add {
                    this._AutoDilutionISTDMassChanged += value;
                    this._changedDelegateTable["AutoDilutionISTDMass"] = this._AutoDilutionISTDMassChanged;
                }
                remove {
                    this._AutoDilutionISTDMassChanged -= value;
                    this._changedDelegateTable["AutoDilutionISTDMass"] = this._AutoDilutionISTDMassChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionSTDMassChanging {
                add {
                    this._AutoDilutionSTDMassChanging += value;
                    this._changingDelegateTable["AutoDilutionSTDMass"] = this._AutoDilutionSTDMassChanging;
                }
                remove {
                    this._AutoDilutionSTDMassChanging -= value;
                    this._changingDelegateTable["AutoDilutionSTDMass"] = this._AutoDilutionSTDMassChanging;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanged event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler AutoDilutionSTDMassChanged {
                add {
                    this._AutoDilutionSTDMassChanged += value;
                    this._changedDelegateTable["AutoDilutionSTDMass"] = this._AutoDilutionSTDMassChanged;
                }
                remove {
                    this._AutoDilutionSTDMassChanged -= value;
                    this._changedDelegateTable["AutoDilutionSTDMass"] = this._AutoDilutionSTDMassChanged;
                }
            }

            /// <summary>
            ///Represents the method that will handle the System.Data.DataTable.ColumnChanging event.
            ///</summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchReportTemplateFilesChanging {
                add {
                    this._BatchReportTemplateFilesChanging += value;
                    this._changingDelegateTable["BatchReportTemplateFiles"] = this._BatchReportTemplateFilesChanging;
                }
                remove {
                    this._BatchReportTemplateFilesChanging -= value;
                    this._changingDelegateTable["BatchReportTemplateFiles"] = this._BatchReportTemplateFilesChanging;
                }
            }
        }
    }
}

#pragma warning restore 1591
