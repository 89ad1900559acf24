namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            public event global::System.Data.DataColumnChangeEventHandler IDSampleWeightOrVolumeChanged {
                add {
                    this._IDSampleWeightOrVolumeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDSampleWeightOrVolumeChanged, value)));
                    this._changedDelegateTable["IDSampleWeightOrVolume"] = this._IDSampleWeightOrVolumeChanged;
                }
                remove {
                    this._IDSampleWeightOrVolumeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDSampleWeightOrVolumeChanged, value)));
                    this._changedDelegateTable["IDSampleWeightOrVolume"] = this._IDSampleWeightOrVolumeChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IDSpikeUnitChanging {
                add {
                    this._IDSpikeUnitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDSpikeUnitChanging, value)));
                    this._changingDelegateTable["IDSpikeUnit"] = this._IDSpikeUnitChanging;
                }
                remove {
                    this._IDSpikeUnitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDSpikeUnitChanging, value)));
                    this._changingDelegateTable["IDSpikeUnit"] = this._IDSpikeUnitChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IDSpikeUnitChanged {
                add {
                    this._IDSpikeUnitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDSpikeUnitChanged, value)));
                    this._changedDelegateTable["IDSpikeUnit"] = this._IDSpikeUnitChanged;
                }
                remove {
                    this._IDSpikeUnitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDSpikeUnitChanged, value)));
                    this._changedDelegateTable["IDSpikeUnit"] = this._IDSpikeUnitChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IDSpikeWeightOrVolumeChanging {
                add {
                    this._IDSpikeWeightOrVolumeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDSpikeWeightOrVolumeChanging, value)));
                    this._changingDelegateTable["IDSpikeWeightOrVolume"] = this._IDSpikeWeightOrVolumeChanging;
                }
                remove {
                    this._IDSpikeWeightOrVolumeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDSpikeWeightOrVolumeChanging, value)));
                    this._changingDelegateTable["IDSpikeWeightOrVolume"] = this._IDSpikeWeightOrVolumeChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IDSpikeWeightOrVolumeChanged {
                add {
                    this._IDSpikeWeightOrVolumeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDSpikeWeightOrVolumeChanged, value)));
                    this._changedDelegateTable["IDSpikeWeightOrVolume"] = this._IDSpikeWeightOrVolumeChanged;
                }
                remove {
                    this._IDSpikeWeightOrVolumeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDSpikeWeightOrVolumeChanged, value)));
                    this._changedDelegateTable["IDSpikeWeightOrVolume"] = this._IDSpikeWeightOrVolumeChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IDUnitChanging {
                add {
                    this._IDUnitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDUnitChanging, value)));
                    this._changingDelegateTable["IDUnit"] = this._IDUnitChanging;
                }
                remove {
                    this._IDUnitChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDUnitChanging, value)));
                    this._changingDelegateTable["IDUnit"] = this._IDUnitChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IDUnitChanged {
                add {
                    this._IDUnitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IDUnitChanged, value)));
                    this._changedDelegateTable["IDUnit"] = this._IDUnitChanged;
                }
                remove {
                    this._IDUnitChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IDUnitChanged, value)));
                    this._changedDelegateTable["IDUnit"] = this._IDUnitChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IntegrationTimeChanging {
                add {
                    this._IntegrationTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IntegrationTimeChanging, value)));
                    this._changingDelegateTable["IntegrationTime"] = this._IntegrationTimeChanging;
                }
                remove {
                    this._IntegrationTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IntegrationTimeChanging, value)));
                    this._changingDelegateTable["IntegrationTime"] = this._IntegrationTimeChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IntegrationTimeChanged {
                add {
                    this._IntegrationTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IntegrationTimeChanged, value)));
                    this._changedDelegateTable["IntegrationTime"] = this._IntegrationTimeChanged;
                }
                remove {
                    this._IntegrationTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IntegrationTimeChanged, value)));
                    this._changedDelegateTable["IntegrationTime"] = this._IntegrationTimeChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IRAbundanceChanging {
                add {
                    this._IRAbundanceChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IRAbundanceChanging, value)));
                    this._changingDelegateTable["IRAbundance"] = this._IRAbundanceChanging;
                }
                remove {
                    this._IRAbundanceChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IRAbundanceChanging, value)));
                    this._changingDelegateTable["IRAbundance"] = this._IRAbundanceChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IRAbundanceChanged {
                add {
                    this._IRAbundanceChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IRAbundanceChanged, value)));
                    this._changedDelegateTable["IRAbundance"] = this._IRAbundanceChanged;
                }
                remove {
                    this._IRAbundanceChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IRAbundanceChanged, value)));
                    this._changedDelegateTable["IRAbundance"] = this._IRAbundanceChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IRUsedFlagChanging {
                add {
                    this._IRUsedFlagChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IRUsedFlagChanging, value)));
                    this._changingDelegateTable["IRUsedFlag"] = this._IRUsedFlagChanging;
                }
                remove {
                    this._IRUsedFlagChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IRUsedFlagChanging, value)));
                    this._changingDelegateTable["IRUsedFlag"] = this._IRUsedFlagChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IRUsedFlagChanged {
                add {
                    this._IRUsedFlagChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IRUsedFlagChanged, value)));
                    this._changedDelegateTable["IRUsedFlag"] = this._IRUsedFlagChanged;
                }
                remove {
                    this._IRUsedFlagChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IRUsedFlagChanged, value)));
                    this._changedDelegateTable["IRUsedFlag"] = this._IRUsedFlagChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IRElementNameChanging {
                add {
                    this._IRElementNameChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IRElementNameChanging, value)));
                    this._changingDelegateTable["IRElementName"] = this._IRElementNameChanging;
                }
                remove {
                    this._IRElementNameChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IRElementNameChanging, value)));
                    this._changingDelegateTable["IRElementName"] = this._IRElementNameChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IRElementNameChanged {
                add {
                    this._IRElementNameChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IRElementNameChanged, value)));
                    this._changedDelegateTable["IRElementName"] = this._IRElementNameChanged;
                }
                remove {
                    this._IRElementNameChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IRElementNameChanged, value)));
                    this._changedDelegateTable["IRElementName"] = this._IRElementNameChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IsoStdCPSChanging {
                add {
                    this._IsoStdCPSChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IsoStdCPSChanging, value)));
                    this._changingDelegateTable["IsoStdCPS"] = this._IsoStdCPSChanging;
                }
                remove {
                    this._IsoStdCPSChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IsoStdCPSChanging, value)));
                    this._changingDelegateTable["IsoStdCPS"] = this._IsoStdCPSChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler IsoStdCPSChanged {
                add {
                    this._IsoStdCPSChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._IsoStdCPSChanged, value)));
                    this._changedDelegateTable["IsoStdCPS"] = this._IsoStdCPSChanged;
                }
                remove {
                    this._IsoStdCPSChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._IsoStdCPSChanged, value)));
                    this._changedDelegateTable["IsoStdCPS"] = this._IsoStdCPSChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler ISTDMZChanging {
                add {
                    this._ISTDMZChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ISTDMZChanging, value)));
                    this._changingDelegateTable["ISTDMZ"] = this._ISTDMZChanging;
                }
                remove {
                    this._ISTDMZChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ISTDMZChanging, value)));
                    this._changingDelegateTable["ISTDMZ"] = this._ISTDMZChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler ISTDMZChanged {
                add {
                    this._ISTDMZChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ISTDMZChanged, value)));
                    this._changedDelegateTable["ISTDMZ"] = this._ISTDMZChanged;
                }
                remove {
                    this._ISTDMZChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ISTDMZChanged, value)));
                    this._changedDelegateTable["ISTDMZ"] = this._ISTDMZChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler ISTDRecoveryPercentChanging {
                add {
                    this._ISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["ISTDRecoveryPercent"] = this._ISTDRecoveryPercentChanging;
                }
                remove {
                    this._ISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["ISTDRecoveryPercent"] = this._ISTDRecoveryPercentChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler ISTDRecoveryPercentChanged {
                add {
                    this._ISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["ISTDRecoveryPercent"] = this._ISTDRecoveryPercentChanged;
                }
                remove {
                    this._ISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["ISTDRecoveryPercent"] = this._ISTDRecoveryPercentChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler ISTDRefCPSChanging {
                add {
                    this._ISTDRefCPSChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ISTDRefCPSChanging, value)));
                    this._changingDelegateTable["ISTDRefCPS"] = this._ISTDRefCPSChanging;
                }
                remove {
                    this._ISTDRefCPSChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ISTDRefCPSChanging, value)));
                    this._changingDelegateTable["ISTDRefCPS"] = this._ISTDRefCPSChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler ISTDRefCPSChanged {
                add {
                    this._ISTDRefCPSChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._ISTDRefCPSChanged, value)));
                    this._changedDelegateTable["ISTDRefCPS"] = this._ISTDRefCPSChanged;
                }
                remove {
                    this._ISTDRefCPSChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._ISTDRefCPSChanged, value)));
                    this._changedDelegateTable["ISTDRefCPS"] = this._ISTDRefCPSChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MasterCurveFitFactorChanging {
                add {
                    this._MasterCurveFitFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MasterCurveFitFactorChanging, value)));
                    this._changingDelegateTable["MasterCurveFitFactor"] = this._MasterCurveFitFactorChanging;
                }
                remove {
                    this._MasterCurveFitFactorChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MasterCurveFitFactorChanging, value)));
                    this._changingDelegateTable["MasterCurveFitFactor"] = this._MasterCurveFitFactorChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MasterCurveFitFactorChanged {
                add {
                    this._MasterCurveFitFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MasterCurveFitFactorChanged, value)));
                    this._changedDelegateTable["MasterCurveFitFactor"] = this._MasterCurveFitFactorChanged;
                }
                remove {
                    this._MasterCurveFitFactorChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MasterCurveFitFactorChanged, value)));
                    this._changedDelegateTable["MasterCurveFitFactor"] = this._MasterCurveFitFactorChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MasterISTDChanging {
                add {
                    this._MasterISTDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MasterISTDChanging, value)));
                    this._changingDelegateTable["MasterISTD"] = this._MasterISTDChanging;
                }
                remove {
                    this._MasterISTDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MasterISTDChanging, value)));
                    this._changingDelegateTable["MasterISTD"] = this._MasterISTDChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MasterISTDChanged {
                add {
                    this._MasterISTDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MasterISTDChanged, value)));
                    this._changedDelegateTable["MasterISTD"] = this._MasterISTDChanged;
                }
                remove {
                    this._MasterISTDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MasterISTDChanged, value)));
                    this._changedDelegateTable["MasterISTD"] = this._MasterISTDChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankConcCheckChanging {
                add {
                    this._MaximumBlankConcCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumBlankConcCheckChanging, value)));
                    this._changingDelegateTable["MaximumBlankConcCheck"] = this._MaximumBlankConcCheckChanging;
                }
                remove {
                    this._MaximumBlankConcCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumBlankConcCheckChanging, value)));
                    this._changingDelegateTable["MaximumBlankConcCheck"] = this._MaximumBlankConcCheckChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumBlankConcCheckChanged {
                add {
                    this._MaximumBlankConcCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumBlankConcCheckChanged, value)));
                    this._changedDelegateTable["MaximumBlankConcCheck"] = this._MaximumBlankConcCheckChanged;
                }
                remove {
                    this._MaximumBlankConcCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumBlankConcCheckChanged, value)));
                    this._changedDelegateTable["MaximumBlankConcCheck"] = this._MaximumBlankConcCheckChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumCalStabilityCheckChanging {
                add {
                    this._MaximumCalStabilityCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumCalStabilityCheckChanging, value)));
                    this._changingDelegateTable["MaximumCalStabilityCheck"] = this._MaximumCalStabilityCheckChanging;
                }
                remove {
                    this._MaximumCalStabilityCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumCalStabilityCheckChanging, value)));
                    this._changingDelegateTable["MaximumCalStabilityCheck"] = this._MaximumCalStabilityCheckChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumCalStabilityCheckChanged {
                add {
                    this._MaximumCalStabilityCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumCalStabilityCheckChanged, value)));
                    this._changedDelegateTable["MaximumCalStabilityCheck"] = this._MaximumCalStabilityCheckChanged;
                }
                remove {
                    this._MaximumCalStabilityCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumCalStabilityCheckChanged, value)));
                    this._changedDelegateTable["MaximumCalStabilityCheck"] = this._MaximumCalStabilityCheckChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumCountRSDChanging {
                add {
                    this._MaximumCountRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumCountRSDChanging, value)));
                    this._changingDelegateTable["MaximumCountRSD"] = this._MaximumCountRSDChanging;
                }
                remove {
                    this._MaximumCountRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumCountRSDChanging, value)));
                    this._changingDelegateTable["MaximumCountRSD"] = this._MaximumCountRSDChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumCountRSDChanged {
                add {
                    this._MaximumCountRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumCountRSDChanged, value)));
                    this._changedDelegateTable["MaximumCountRSD"] = this._MaximumCountRSDChanged;
                }
                remove {
                    this._MaximumCountRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumCountRSDChanged, value)));
                    this._changedDelegateTable["MaximumCountRSD"] = this._MaximumCountRSDChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumISTDRecoveryPercentChanging {
                add {
                    this._MaximumISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["MaximumISTDRecoveryPercent"] = this._MaximumISTDRecoveryPercentChanging;
                }
                remove {
                    this._MaximumISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["MaximumISTDRecoveryPercent"] = this._MaximumISTDRecoveryPercentChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumISTDRecoveryPercentChanged {
                add {
                    this._MaximumISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["MaximumISTDRecoveryPercent"] = this._MaximumISTDRecoveryPercentChanged;
                }
                remove {
                    this._MaximumISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["MaximumISTDRecoveryPercent"] = this._MaximumISTDRecoveryPercentChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumQCLevel1Changing {
                add {
                    this._MaximumQCLevel1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumQCLevel1Changing, value)));
                    this._changingDelegateTable["MaximumQCLevel1"] = this._MaximumQCLevel1Changing;
                }
                remove {
                    this._MaximumQCLevel1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumQCLevel1Changing, value)));
                    this._changingDelegateTable["MaximumQCLevel1"] = this._MaximumQCLevel1Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumQCLevel1Changed {
                add {
                    this._MaximumQCLevel1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumQCLevel1Changed, value)));
                    this._changedDelegateTable["MaximumQCLevel1"] = this._MaximumQCLevel1Changed;
                }
                remove {
                    this._MaximumQCLevel1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumQCLevel1Changed, value)));
                    this._changedDelegateTable["MaximumQCLevel1"] = this._MaximumQCLevel1Changed;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumQCLevel2Changing {
                add {
                    this._MaximumQCLevel2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumQCLevel2Changing, value)));
                    this._changingDelegateTable["MaximumQCLevel2"] = this._MaximumQCLevel2Changing;
                }
                remove {
                    this._MaximumQCLevel2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumQCLevel2Changing, value)));
                    this._changingDelegateTable["MaximumQCLevel2"] = this._MaximumQCLevel2Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumQCLevel2Changed {
                add {
                    this._MaximumQCLevel2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumQCLevel2Changed, value)));
                    this._changedDelegateTable["MaximumQCLevel2"] = this._MaximumQCLevel2Changed;
                }
                remove {
                    this._MaximumQCLevel2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumQCLevel2Changed, value)));
                    this._changedDelegateTable["MaximumQCLevel2"] = this._MaximumQCLevel2Changed;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumQCLevel3Changing {
                add {
                    this._MaximumQCLevel3Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumQCLevel3Changing, value)));
                    this._changingDelegateTable["MaximumQCLevel3"] = this._MaximumQCLevel3Changing;
                }
                remove {
                    this._MaximumQCLevel3Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumQCLevel3Changing, value)));
                    this._changingDelegateTable["MaximumQCLevel3"] = this._MaximumQCLevel3Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MaximumQCLevel3Changed {
                add {
                    this._MaximumQCLevel3Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MaximumQCLevel3Changed, value)));
                    this._changedDelegateTable["MaximumQCLevel3"] = this._MaximumQCLevel3Changed;
                }
                remove {
                    this._MaximumQCLevel3Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MaximumQCLevel3Changed, value)));
                    this._changedDelegateTable["MaximumQCLevel3"] = this._MaximumQCLevel3Changed;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MethodRetentionTimeChanging {
                add {
                    this._MethodRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MethodRetentionTimeChanging, value)));
                    this._changingDelegateTable["MethodRetentionTime"] = this._MethodRetentionTimeChanging;
                }
                remove {
                    this._MethodRetentionTimeChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MethodRetentionTimeChanging, value)));
                    this._changingDelegateTable["MethodRetentionTime"] = this._MethodRetentionTimeChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MethodRetentionTimeChanged {
                add {
                    this._MethodRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MethodRetentionTimeChanged, value)));
                    this._changedDelegateTable["MethodRetentionTime"] = this._MethodRetentionTimeChanged;
                }
                remove {
                    this._MethodRetentionTimeChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MethodRetentionTimeChanged, value)));
                    this._changedDelegateTable["MethodRetentionTime"] = this._MethodRetentionTimeChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumCalStabilityCheckChanging {
                add {
                    this._MinimumCalStabilityCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumCalStabilityCheckChanging, value)));
                    this._changingDelegateTable["MinimumCalStabilityCheck"] = this._MinimumCalStabilityCheckChanging;
                }
                remove {
                    this._MinimumCalStabilityCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumCalStabilityCheckChanging, value)));
                    this._changingDelegateTable["MinimumCalStabilityCheck"] = this._MinimumCalStabilityCheckChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumCalStabilityCheckChanged {
                add {
                    this._MinimumCalStabilityCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumCalStabilityCheckChanged, value)));
                    this._changedDelegateTable["MinimumCalStabilityCheck"] = this._MinimumCalStabilityCheckChanged;
                }
                remove {
                    this._MinimumCalStabilityCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumCalStabilityCheckChanged, value)));
                    this._changedDelegateTable["MinimumCalStabilityCheck"] = this._MinimumCalStabilityCheckChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumConcentrationToReportChanging {
                add {
                    this._MinimumConcentrationToReportChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumConcentrationToReportChanging, value)));
                    this._changingDelegateTable["MinimumConcentrationToReport"] = this._MinimumConcentrationToReportChanging;
                }
                remove {
                    this._MinimumConcentrationToReportChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumConcentrationToReportChanging, value)));
                    this._changingDelegateTable["MinimumConcentrationToReport"] = this._MinimumConcentrationToReportChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumConcentrationToReportChanged {
                add {
                    this._MinimumConcentrationToReportChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumConcentrationToReportChanged, value)));
                    this._changedDelegateTable["MinimumConcentrationToReport"] = this._MinimumConcentrationToReportChanged;
                }
                remove {
                    this._MinimumConcentrationToReportChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumConcentrationToReportChanged, value)));
                    this._changedDelegateTable["MinimumConcentrationToReport"] = this._MinimumConcentrationToReportChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumCurveFitRChanging {
                add {
                    this._MinimumCurveFitRChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumCurveFitRChanging, value)));
                    this._changingDelegateTable["MinimumCurveFitR"] = this._MinimumCurveFitRChanging;
                }
                remove {
                    this._MinimumCurveFitRChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumCurveFitRChanging, value)));
                    this._changingDelegateTable["MinimumCurveFitR"] = this._MinimumCurveFitRChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumCurveFitRChanged {
                add {
                    this._MinimumCurveFitRChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumCurveFitRChanged, value)));
                    this._changedDelegateTable["MinimumCurveFitR"] = this._MinimumCurveFitRChanged;
                }
                remove {
                    this._MinimumCurveFitRChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumCurveFitRChanged, value)));
                    this._changedDelegateTable["MinimumCurveFitR"] = this._MinimumCurveFitRChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumISTDRecoveryPercentChanging {
                add {
                    this._MinimumISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["MinimumISTDRecoveryPercent"] = this._MinimumISTDRecoveryPercentChanging;
                }
                remove {
                    this._MinimumISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["MinimumISTDRecoveryPercent"] = this._MinimumISTDRecoveryPercentChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumISTDRecoveryPercentChanged {
                add {
                    this._MinimumISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["MinimumISTDRecoveryPercent"] = this._MinimumISTDRecoveryPercentChanged;
                }
                remove {
                    this._MinimumISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["MinimumISTDRecoveryPercent"] = this._MinimumISTDRecoveryPercentChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumQCLevel1Changing {
                add {
                    this._MinimumQCLevel1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumQCLevel1Changing, value)));
                    this._changingDelegateTable["MinimumQCLevel1"] = this._MinimumQCLevel1Changing;
                }
                remove {
                    this._MinimumQCLevel1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumQCLevel1Changing, value)));
                    this._changingDelegateTable["MinimumQCLevel1"] = this._MinimumQCLevel1Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumQCLevel1Changed {
                add {
                    this._MinimumQCLevel1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumQCLevel1Changed, value)));
                    this._changedDelegateTable["MinimumQCLevel1"] = this._MinimumQCLevel1Changed;
                }
                remove {
                    this._MinimumQCLevel1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumQCLevel1Changed, value)));
                    this._changedDelegateTable["MinimumQCLevel1"] = this._MinimumQCLevel1Changed;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumQCLevel2Changing {
                add {
                    this._MinimumQCLevel2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumQCLevel2Changing, value)));
                    this._changingDelegateTable["MinimumQCLevel2"] = this._MinimumQCLevel2Changing;
                }
                remove {
                    this._MinimumQCLevel2Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumQCLevel2Changing, value)));
                    this._changingDelegateTable["MinimumQCLevel2"] = this._MinimumQCLevel2Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumQCLevel2Changed {
                add {
                    this._MinimumQCLevel2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumQCLevel2Changed, value)));
                    this._changedDelegateTable["MinimumQCLevel2"] = this._MinimumQCLevel2Changed;
                }
                remove {
                    this._MinimumQCLevel2Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumQCLevel2Changed, value)));
                    this._changedDelegateTable["MinimumQCLevel2"] = this._MinimumQCLevel2Changed;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumQCLevel3Changing {
                add {
                    this._MinimumQCLevel3Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumQCLevel3Changing, value)));
                    this._changingDelegateTable["MinimumQCLevel3"] = this._MinimumQCLevel3Changing;
                }
                remove {
                    this._MinimumQCLevel3Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumQCLevel3Changing, value)));
                    this._changingDelegateTable["MinimumQCLevel3"] = this._MinimumQCLevel3Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler MinimumQCLevel3Changed {
                add {
                    this._MinimumQCLevel3Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._MinimumQCLevel3Changed, value)));
                    this._changedDelegateTable["MinimumQCLevel3"] = this._MinimumQCLevel3Changed;
                }
                remove {
                    this._MinimumQCLevel3Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._MinimumQCLevel3Changed, value)));
                    this._changedDelegateTable["MinimumQCLevel3"] = this._MinimumQCLevel3Changed;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OriginalCalibConcsChanging {
                add {
                    this._OriginalCalibConcsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OriginalCalibConcsChanging, value)));
                    this._changingDelegateTable["OriginalCalibConcs"] = this._OriginalCalibConcsChanging;
                }
                remove {
                    this._OriginalCalibConcsChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OriginalCalibConcsChanging, value)));
                    this._changingDelegateTable["OriginalCalibConcs"] = this._OriginalCalibConcsChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OriginalCalibConcsChanged {
                add {
                    this._OriginalCalibConcsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OriginalCalibConcsChanged, value)));
                    this._changedDelegateTable["OriginalCalibConcs"] = this._OriginalCalibConcsChanged;
                }
                remove {
                    this._OriginalCalibConcsChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OriginalCalibConcsChanged, value)));
                    this._changedDelegateTable["OriginalCalibConcs"] = this._OriginalCalibConcsChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierBlankConcCheckChanging {
                add {
                    this._OutlierBlankConcCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierBlankConcCheckChanging, value)));
                    this._changingDelegateTable["OutlierBlankConcCheck"] = this._OutlierBlankConcCheckChanging;
                }
                remove {
                    this._OutlierBlankConcCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierBlankConcCheckChanging, value)));
                    this._changingDelegateTable["OutlierBlankConcCheck"] = this._OutlierBlankConcCheckChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierBlankConcCheckChanged {
                add {
                    this._OutlierBlankConcCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierBlankConcCheckChanged, value)));
                    this._changedDelegateTable["OutlierBlankConcCheck"] = this._OutlierBlankConcCheckChanged;
                }
                remove {
                    this._OutlierBlankConcCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierBlankConcCheckChanged, value)));
                    this._changedDelegateTable["OutlierBlankConcCheck"] = this._OutlierBlankConcCheckChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierCalStabilityCheckChanging {
                add {
                    this._OutlierCalStabilityCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCalStabilityCheckChanging, value)));
                    this._changingDelegateTable["OutlierCalStabilityCheck"] = this._OutlierCalStabilityCheckChanging;
                }
                remove {
                    this._OutlierCalStabilityCheckChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCalStabilityCheckChanging, value)));
                    this._changingDelegateTable["OutlierCalStabilityCheck"] = this._OutlierCalStabilityCheckChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierCalStabilityCheckChanged {
                add {
                    this._OutlierCalStabilityCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierCalStabilityCheckChanged, value)));
                    this._changedDelegateTable["OutlierCalStabilityCheck"] = this._OutlierCalStabilityCheckChanged;
                }
                remove {
                    this._OutlierCalStabilityCheckChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierCalStabilityCheckChanged, value)));
                    this._changedDelegateTable["OutlierCalStabilityCheck"] = this._OutlierCalStabilityCheckChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDRecoveryPercentChanging {
                add {
                    this._OutlierISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["OutlierISTDRecoveryPercent"] = this._OutlierISTDRecoveryPercentChanging;
                }
                remove {
                    this._OutlierISTDRecoveryPercentChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierISTDRecoveryPercentChanging, value)));
                    this._changingDelegateTable["OutlierISTDRecoveryPercent"] = this._OutlierISTDRecoveryPercentChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierISTDRecoveryPercentChanged {
                add {
                    this._OutlierISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["OutlierISTDRecoveryPercent"] = this._OutlierISTDRecoveryPercentChanged;
                }
                remove {
                    this._OutlierISTDRecoveryPercentChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierISTDRecoveryPercentChanged, value)));
                    this._changedDelegateTable["OutlierISTDRecoveryPercent"] = this._OutlierISTDRecoveryPercentChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierMaximumCountRSDChanging {
                add {
                    this._OutlierMaximumCountRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMaximumCountRSDChanging, value)));
                    this._changingDelegateTable["OutlierMaximumCountRSD"] = this._OutlierMaximumCountRSDChanging;
                }
                remove {
                    this._OutlierMaximumCountRSDChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMaximumCountRSDChanging, value)));
                    this._changingDelegateTable["OutlierMaximumCountRSD"] = this._OutlierMaximumCountRSDChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierMaximumCountRSDChanged {
                add {
                    this._OutlierMaximumCountRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMaximumCountRSDChanged, value)));
                    this._changedDelegateTable["OutlierMaximumCountRSD"] = this._OutlierMaximumCountRSDChanged;
                }
                remove {
                    this._OutlierMaximumCountRSDChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMaximumCountRSDChanged, value)));
                    this._changedDelegateTable["OutlierMaximumCountRSD"] = this._OutlierMaximumCountRSDChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierMinimumCurveFitRChanging {
                add {
                    this._OutlierMinimumCurveFitRChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMinimumCurveFitRChanging, value)));
                    this._changingDelegateTable["OutlierMinimumCurveFitR"] = this._OutlierMinimumCurveFitRChanging;
                }
                remove {
                    this._OutlierMinimumCurveFitRChanging = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMinimumCurveFitRChanging, value)));
                    this._changingDelegateTable["OutlierMinimumCurveFitR"] = this._OutlierMinimumCurveFitRChanging;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierMinimumCurveFitRChanged {
                add {
                    this._OutlierMinimumCurveFitRChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierMinimumCurveFitRChanged, value)));
                    this._changedDelegateTable["OutlierMinimumCurveFitR"] = this._OutlierMinimumCurveFitRChanged;
                }
                remove {
                    this._OutlierMinimumCurveFitRChanged = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierMinimumCurveFitRChanged, value)));
                    this._changedDelegateTable["OutlierMinimumCurveFitR"] = this._OutlierMinimumCurveFitRChanged;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLevel1Changing {
                add {
                    this._OutlierQCLevel1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierQCLevel1Changing, value)));
                    this._changingDelegateTable["OutlierQCLevel1"] = this._OutlierQCLevel1Changing;
                }
                remove {
                    this._OutlierQCLevel1Changing = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierQCLevel1Changing, value)));
                    this._changingDelegateTable["OutlierQCLevel1"] = this._OutlierQCLevel1Changing;
                }
            }
        
            public event global::System.Data.DataColumnChangeEventHandler OutlierQCLevel1Changed {
                add {
                    this._OutlierQCLevel1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Combine(this._OutlierQCLevel1Changed, value)));
                    this._changedDelegateTable["OutlierQCLevel1"] = this._OutlierQCLevel1Changed;
                }
                remove {
                    this._OutlierQCLevel1Changed = ((global::System.Data.DataColumnChangeEventHandler)(global::System.Delegate.Remove(this._OutlierQCLevel1Changed, value)));
                    this._changedDelegateTable["OutlierQCLevel1"] = this._OutlierQCLevel1Changed;
                }
            }
        }
    }
}
