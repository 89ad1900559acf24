namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        /// TargetCompoundDataTable class.
        /// </summary>
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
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
            
            /// <summary>
            /// Event triggered after BatchID has been changed.
            /// </summary>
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

            public event global::System.Data.DataColumnChangeEventHandler AccuracyLimitMultiplierLOQChanging {
                add {
                    this._AccuracyLimitMultiplierLOQChanging += value;
                    this._changingDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanging;
                }
                remove {
                    this._AccuracyLimitMultiplierLOQChanging -= value;
                    this._changingDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyLimitMultiplierLOQChanged {
                add {
                    this._AccuracyLimitMultiplierLOQChanged += value;
                    this._changedDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanged;
                }
                remove {
                    this._AccuracyLimitMultiplierLOQChanged -= value;
                    this._changedDelegateTable["AccuracyLimitMultiplierLOQ"] = this._AccuracyLimitMultiplierLOQChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyMaximumPercentDeviationChanging {
                add {
                    this._AccuracyMaximumPercentDeviationChanging += value;
                    this._changingDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanging;
                }
                remove {
                    this._AccuracyMaximumPercentDeviationChanging -= value;
                    this._changingDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AccuracyMaximumPercentDeviationChanged {
                add {
                    this._AccuracyMaximumPercentDeviationChanged += value;
                    this._changedDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanged;
                }
                remove {
                    this._AccuracyMaximumPercentDeviationChanged -= value;
                    this._changedDelegateTable["AccuracyMaximumPercentDeviation"] = this._AccuracyMaximumPercentDeviationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionFactorChanging {
                add {
                    this._AreaCorrectionFactorChanging += value;
                    this._changingDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanging;
                }
                remove {
                    this._AreaCorrectionFactorChanging -= value;
                    this._changingDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionFactorChanged {
                add {
                    this._AreaCorrectionFactorChanged += value;
                    this._changedDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanged;
                }
                remove {
                    this._AreaCorrectionFactorChanged -= value;
                    this._changedDelegateTable["AreaCorrectionFactor"] = this._AreaCorrectionFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionMZChanging {
                add {
                    this._AreaCorrectionMZChanging += value;
                    this._changingDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanging;
                }
                remove {
                    this._AreaCorrectionMZChanging -= value;
                    this._changingDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AreaCorrectionMZChanged {
                add {
                    this._AreaCorrectionMZChanged += value;
                    this._changedDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanged;
                }
                remove {
                    this._AreaCorrectionMZChanged -= value;
                    this._changedDelegateTable["AreaCorrectionMZ"] = this._AreaCorrectionMZChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageRelativeRetentionTimeChanging {
                add {
                    this._AverageRelativeRetentionTimeChanging += value;
                    this._changingDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanging;
                }
                remove {
                    this._AverageRelativeRetentionTimeChanging -= value;
                    this._changingDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageRelativeRetentionTimeChanged {
                add {
                    this._AverageRelativeRetentionTimeChanged += value;
                    this._changedDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanged;
                }
                remove {
                    this._AverageRelativeRetentionTimeChanged -= value;
                    this._changedDelegateTable["AverageRelativeRetentionTime"] = this._AverageRelativeRetentionTimeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageResponseFactorChanging {
                add {
                    this._AverageResponseFactorChanging += value;
                    this._changingDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanging;
                }
                remove {
                    this._AverageResponseFactorChanging -= value;
                    this._changingDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler AverageResponseFactorChanged {
                add {
                    this._AverageResponseFactorChanged += value;
                    this._changedDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanged;
                }
                remove {
                    this._AverageResponseFactorChanged -= value;
                    this._changedDelegateTable["AverageResponseFactor"] = this._AverageResponseFactorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BlankResponseOffsetChanging {
                add {
                    this._BlankResponseOffsetChanging += value;
                    this._changingDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanging;
                }
                remove {
                    this._BlankResponseOffsetChanging -= value;
                    this._changingDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler BlankResponseOffsetChanged {
                add {
                    this._BlankResponseOffsetChanged += value;
                    this._changedDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanged;
                }
                remove {
                    this._BlankResponseOffsetChanged -= value;
                    this._changedDelegateTable["BlankResponseOffset"] = this._BlankResponseOffsetChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CASNumberChanging {
                add {
                    this._CASNumberChanging += value;
                    this._changingDelegateTable["CASNumber"] = this._CASNumberChanging;
                }
                remove {
                    this._CASNumberChanging -= value;
                    this._changingDelegateTable["CASNumber"] = this._CASNumberChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CASNumberChanged {
                add {
                    this._CASNumberChanged += value;
                    this._changedDelegateTable["CASNumber"] = this._CASNumberChanged;
                }
                remove {
                    this._CASNumberChanged -= value;
                    this._changedDelegateTable["CASNumber"] = this._CASNumberChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler CompoundNameChanging {
                add {
                    this._CompoundNameChanging += value;
                    this._changingDelegateTable["CompoundName"] = this._CompoundNameChanging;
                }
                remove {
                    this._CompoundNameChanging -= value;
                    this._changingDelegateTable["CompoundName"] = this._CompoundNameChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundNameChanged {
                add {
                    this._CompoundNameChanged += value;
                    this._changedDelegateTable["CompoundName"] = this._CompoundNameChanged;
                }
                remove {
                    this._CompoundNameChanged -= value;
                    this._changedDelegateTable["CompoundName"] = this._CompoundNameChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundTypeChanging {
                add {
                    this._CompoundTypeChanging += value;
                    this._changingDelegateTable["CompoundType"] = this._CompoundTypeChanging;
                }
                remove {
                    this._CompoundTypeChanging -= value;
                    this._changingDelegateTable["CompoundType"] = this._CompoundTypeChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CompoundTypeChanged {
                add {
                    this._CompoundTypeChanged += value;
                    this._changedDelegateTable["CompoundType"] = this._CompoundTypeChanged;
                }
                remove {
                    this._CompoundTypeChanged -= value;
                    this._changedDelegateTable["CompoundType"] = this._CompoundTypeChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ConcentrationUnitsChanging {
                add {
                    this._ConcentrationUnitsChanging += value;
                    this._changingDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanging;
                }
                remove {
                    this._ConcentrationUnitsChanging -= value;
                    this._changingDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ConcentrationUnitsChanged {
                add {
                    this._ConcentrationUnitsChanged += value;
                    this._changedDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanged;
                }
                remove {
                    this._ConcentrationUnitsChanged -= value;
                    this._changedDelegateTable["ConcentrationUnits"] = this._ConcentrationUnitsChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitChanging {
                add {
                    this._CurveFitChanging += value;
                    this._changingDelegateTable["CurveFit"] = this._CurveFitChanging;
                }
                remove {
                    this._CurveFitChanging -= value;
                    this._changingDelegateTable["CurveFit"] = this._CurveFitChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitChanged {
                add {
                    this._CurveFitChanged += value;
                    this._changedDelegateTable["CurveFit"] = this._CurveFitChanged;
                }
                remove {
                    this._CurveFitChanged -= value;
                    this._changedDelegateTable["CurveFit"] = this._CurveFitChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitFormulaChanging {
                add {
                    this._CurveFitFormulaChanging += value;
                    this._changingDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanging;
                }
                remove {
                    this._CurveFitFormulaChanging -= value;
                    this._changingDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitFormulaChanged {
                add {
                    this._CurveFitFormulaChanged += value;
                    this._changedDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanged;
                }
                remove {
                    this._CurveFitFormulaChanged -= value;
                    this._changedDelegateTable["CurveFitFormula"] = this._CurveFitFormulaChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitHighChanging {
                add {
                    this._CurveFitLimitHighChanging += value;
                    this._changingDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanging;
                }
                remove {
                    this._CurveFitLimitHighChanging -= value;
                    this._changingDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitHighChanged {
                add {
                    this._CurveFitLimitHighChanged += value;
                    this._changedDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanged;
                }
                remove {
                    this._CurveFitLimitHighChanged -= value;
                    this._changedDelegateTable["CurveFitLimitHigh"] = this._CurveFitLimitHighChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitLowChanging {
                add {
                    this._CurveFitLimitLowChanging += value;
                    this._changingDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanging;
                }
                remove {
                    this._CurveFitLimitLowChanging -= value;
                    this._changingDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitLimitLowChanged {
                add {
                    this._CurveFitLimitLowChanged += value;
                    this._changedDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanged;
                }
                remove {
                    this._CurveFitLimitLowChanged -= value;
                    this._changedDelegateTable["CurveFitLimitLow"] = this._CurveFitLimitLowChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitMinimumR2Changing {
                add {
                    this._CurveFitMinimumR2Changing += value;
                    this._changingDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changing;
                }
                remove {
                    this._CurveFitMinimumR2Changing -= value;
                    this._changingDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitMinimumR2Changed {
                add {
                    this._CurveFitMinimumR2Changed += value;
                    this._changedDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changed;
                }
                remove {
                    this._CurveFitMinimumR2Changed -= value;
                    this._changedDelegateTable["CurveFitMinimumR2"] = this._CurveFitMinimumR2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitOriginChanging {
                add {
                    this._CurveFitOriginChanging += value;
                    this._changingDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanging;
                }
                remove {
                    this._CurveFitOriginChanging -= value;
                    this._changingDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitOriginChanged {
                add {
                    this._CurveFitOriginChanged += value;
                    this._changedDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanged;
                }
                remove {
                    this._CurveFitOriginChanged -= value;
                    this._changedDelegateTable["CurveFitOrigin"] = this._CurveFitOriginChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitR2Changing {
                add {
                    this._CurveFitR2Changing += value;
                    this._changingDelegateTable["CurveFitR2"] = this._CurveFitR2Changing;
                }
                remove {
                    this._CurveFitR2Changing -= value;
                    this._changingDelegateTable["CurveFitR2"] = this._CurveFitR2Changing;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitR2Changed {
                add {
                    this._CurveFitR2Changed += value;
                    this._changedDelegateTable["CurveFitR2"] = this._CurveFitR2Changed;
                }
                remove {
                    this._CurveFitR2Changed -= value;
                    this._changedDelegateTable["CurveFitR2"] = this._CurveFitR2Changed;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitStatusChanging {
                add {
                    this._CurveFitStatusChanging += value;
                    this._changingDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanging;
                }
                remove {
                    this._CurveFitStatusChanging -= value;
                    this._changingDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitStatusChanged {
                add {
                    this._CurveFitStatusChanged += value;
                    this._changedDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanged;
                }
                remove {
                    this._CurveFitStatusChanged -= value;
                    this._changedDelegateTable["CurveFitStatus"] = this._CurveFitStatusChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitWeightChanging {
                add {
                    this._CurveFitWeightChanging += value;
                    this._changingDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanging;
                }
                remove {
                    this._CurveFitWeightChanging -= value;
                    this._changingDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler CurveFitWeightChanged {
                add {
                    this._CurveFitWeightChanged += value;
                    this._changedDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanged;
                }
                remove {
                    this._CurveFitWeightChanged -= value;
                    this._changedDelegateTable["CurveFitWeight"] = this._CurveFitWeightChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionHighestConcentrationChanging {
                add {
                    this._DilutionHighestConcentrationChanging += value;
                    this._changingDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanging;
                }
                remove {
                    this._DilutionHighestConcentrationChanging -= value;
                    this._changingDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionHighestConcentrationChanged {
                add {
                    this._DilutionHighestConcentrationChanged += value;
                    this._changedDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanged;
                }
                remove {
                    this._DilutionHighestConcentrationChanged -= value;
                    this._changedDelegateTable["DilutionHighestConcentration"] = this._DilutionHighestConcentrationChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionPatternChanging {
                add {
                    this._DilutionPatternChanging += value;
                    this._changingDelegateTable["DilutionPattern"] = this._DilutionPatternChanging;
                }
                remove {
                    this._DilutionPatternChanging -= value;
                    this._changingDelegateTable["DilutionPattern"] = this._DilutionPatternChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler DilutionPatternChanged {
                add {
                    this._DilutionPatternChanged += value;
                    this._changedDelegateTable["DilutionPattern"] = this._DilutionPatternChanged;
                }
                remove {
                    this._DilutionPatternChanged -= value;
                    this._changedDelegateTable["DilutionPattern"] = this._DilutionPatternChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ExpectedConcentrationChanging {
                add {
                    this._ExpectedConcentrationChanging += value;
                    this._changingDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanging;
                }
                remove {
                    this._ExpectedConcentrationChanging -= value;
                    this._changingDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ExpectedConcentrationChanged {
                add {
                    this._ExpectedConcentrationChanged += value;
                    this._changedDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanged;
                }
                remove {
                    this._ExpectedConcentrationChanged -= value;
                    this._changedDelegateTable["ExpectedConcentration"] = this._ExpectedConcentrationChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakChromatogramChanging {
                add {
                    this._GraphicPeakChromatogramChanging += value;
                    this._changingDelegateTable["GraphicPeakChromatogram"] = this._GraphicPeakChromatogramChanging;
                }
                remove {
                    this._GraphicPeakChromatogramChanging -= value;
                    this._changingDelegateTable["GraphicPeakChromatogram"] = this._GraphicPeakChromatogramChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakChromatogramChanged {
                add {
                    this._GraphicPeakChromatogramChanged += value;
                    this._changedDelegateTable["GraphicPeakChromatogram"] = this._GraphicPeakChromatogramChanged;
                }
                remove {
                    this._GraphicPeakChromatogramChanged -= value;
                    this._changedDelegateTable["GraphicPeakChromatogram"] = this._GraphicPeakChromatogramChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifiersChanging {
                add {
                    this._GraphicPeakQualifiersChanging += value;
                    this._changingDelegateTable["GraphicPeakQualifiers"] = this._GraphicPeakQualifiersChanging;
                }
                remove {
                    this._GraphicPeakQualifiersChanging -= value;
                    this._changingDelegateTable["GraphicPeakQualifiers"] = this._GraphicPeakQualifiersChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakQualifiersChanged {
                add {
                    this._GraphicPeakQualifiersChanged += value;
                    this._changedDelegateTable["GraphicPeakQualifiers"] = this._GraphicPeakQualifiersChanged;
                }
                remove {
                    this._GraphicPeakQualifiersChanged -= value;
                    this._changedDelegateTable["GraphicPeakQualifiers"] = this._GraphicPeakQualifiersChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakSpectrumChanging {
                add {
                    this._GraphicPeakSpectrumChanging += value;
                    this._changingDelegateTable["GraphicPeakSpectrum"] = this._GraphicPeakSpectrumChanging;
                }
                remove {
                    this._GraphicPeakSpectrumChanging -= value;
                    this._changingDelegateTable["GraphicPeakSpectrum"] = this._GraphicPeakSpectrumChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicPeakSpectrumChanged {
                add {
                    this._GraphicPeakSpectrumChanged += value;
                    this._changedDelegateTable["GraphicPeakSpectrum"] = this._GraphicPeakSpectrumChanged;
                }
                remove {
                    this._GraphicPeakSpectrumChanged -= value;
                    this._changedDelegateTable["GraphicPeakSpectrum"] = this._GraphicPeakSpectrumChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicTargetCompoundCalibrationChanging {
                add {
                    this._GraphicTargetCompoundCalibrationChanging += value;
                    this._changingDelegateTable["GraphicTargetCompoundCalibration"] = this._GraphicTargetCompoundCalibrationChanging;
                }
                remove {
                    this._GraphicTargetCompoundCalibrationChanging -= value;
                    this._changingDelegateTable["GraphicTargetCompoundCalibration"] = this._GraphicTargetCompoundCalibrationChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler GraphicTargetCompoundCalibrationChanged {
                add {
                    this._GraphicTargetCompoundCalibrationChanged += value;
                    this._changedDelegateTable["GraphicTargetCompoundCalibration"] = this._GraphicTargetCompoundCalibrationChanged;
                }
                remove {
                    this._GraphicTargetCompoundCalibrationChanged -= value;
                    this._changedDelegateTable["GraphicTargetCompoundCalibration"] = this._GraphicTargetCompoundCalibrationChanged;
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

            public event global::System.Data.DataColumnChangeEventHandler IntegratorChanging {
                add {
                    this._IntegratorChanging += value;
                    this._changingDelegateTable["Integrator"] = this._IntegratorChanging;
                }
                remove {
                    this._IntegratorChanging -= value;
                    this._changingDelegateTable["Integrator"] = this._IntegratorChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IntegratorChanged {
                add {
                    this._IntegratorChanged += value;
                    this._changedDelegateTable["Integrator"] = this._IntegratorChanged;
                }
                remove {
                    this._IntegratorChanged -= value;
                    this._changedDelegateTable["Integrator"] = this._IntegratorChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonPolarityChanging {
                add {
                    this._IonPolarityChanging += value;
                    this._changingDelegateTable["IonPolarity"] = this._IonPolarityChanging;
                }
                remove {
                    this._IonPolarityChanging -= value;
                    this._changingDelegateTable["IonPolarity"] = this._IonPolarityChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonPolarityChanged {
                add {
                    this._IonPolarityChanged += value;
                    this._changedDelegateTable["IonPolarity"] = this._IonPolarityChanged;
                }
                remove {
                    this._IonPolarityChanged -= value;
                    this._changedDelegateTable["IonPolarity"] = this._IonPolarityChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonSourceChanging {
                add {
                    this._IonSourceChanging += value;
                    this._changingDelegateTable["IonSource"] = this._IonSourceChanging;
                }
                remove {
                    this._IonSourceChanging -= value;
                    this._changingDelegateTable["IonSource"] = this._IonSourceChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler IonSourceChanged {
                add {
                    this._IonSourceChanged += value;
                    this._changedDelegateTable["IonSource"] = this._IonSourceChanged;
                }
                remove {
                    this._IonSourceChanged -= value;
                    this._changedDelegateTable["IonSource"] = this._IonSourceChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ISTDCompoundIDChanging {
                add {
                    this._ISTDCompoundIDChanging += value;
                    this._changingDelegateTable["ISTDCompoundID"] = this._ISTDCompoundIDChanging;
                }
                remove {
                    this._ISTDCompoundIDChanging -= value;
                    this._changingDelegateTable["ISTDCompoundID"] = this._ISTDCompoundIDChanging;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ISTDCompoundIDChanged {
                add {
                    this._ISTDCompoundIDChanged += value;
                    this._changedDelegateTable["ISTDCompoundID"] = this._ISTDCompoundIDChanged;
                }
                remove {
                    this._ISTDCompoundIDChanged -= value;
                    this._changedDelegateTable["ISTDCompoundID"] = this._ISTDCompoundIDChanged;
                }
            }

            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationChanged {
                add { this._ISTDConcentrationChanged += value; this._changedDelegateTable["ISTDConcentration"] = this._ISTDConcentrationChanged; }
                remove { this._ISTDConcentrationChanged -= value; this._changedDelegateTable["ISTDConcentration"] = this._ISTDConcentrationChanged; }
            }

            public event global::System.Data.DataColumnChangeEventHandler NeutralLossGainChanged {
                add { this._NeutralLossGainChanged += value; this._changedDelegateTable["NeutralLossGain"] = this._NeutralLossGainChanged; }
                remove { this._NeutralLossGainChanged -= value; this._changedDelegateTable["NeutralLossGain"] = this._NeutralLossGainChanged; }
            }

            public event global::System.Data.DataColumnChangeEventHandler UncertaintyRelativeOrAbsoluteChanged {
                add { this._UncertaintyRelativeOrAbsoluteChanged += value; this._changedDelegateTable["UncertaintyRelativeOrAbsolute"] = this._UncertaintyRelativeOrAbsoluteChanged; }
                remove { this._UncertaintyRelativeOrAbsoluteChanged -= value; this._changedDelegateTable["UncertaintyRelativeOrAbsolute"] = this._UncertaintyRelativeOrAbsoluteChanged; }
            }

            public event global::System.Data.DataColumnChangeEventHandler ISTDConcentrationChanging {
                add {
                    this._ISTDConcentrationChanging += value;
                    this._changingDelegateTable["ISTDConcentration"] = this._ISTDConcentrationChanging;
                }
                remove {
                    this._ISTDConcentrationChanging -= value;
                    this._changingDelegateTable["ISTDConcentration"] = this._ISTDConcentrationChanging;
                }
            }

            public bool ColumnEventsDisabled
            {
                get
                {
                    return this.m_columnEventsDisabled;
                }
                set
                {
                    this.m_columnEventsDisabled = value;
                }
            }
        }
    }
}
