/*
 * Gives the target compound table typed access to its rows. Column accessors hand back DataColumn
 * objects, and the table adds a typed indexer and row count, row-change events, two ways to add a
 * row, lookup by a three-part key, enumeration and cloning. A row is either added as an already
 * built TargetCompoundRow or created from one argument per column. Those arguments are packed by
 * position into a new detached row, which is appended to Rows only after all values are in place.
 * FindByBatchIDSampleIDCompoundID needs the table's primary key to match the three short values in
 * the same order. Clone and CreateInstance work together so that copies made by the DataTable base
 * stay of this derived type.
 */
#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column accessor in this group returns the DataColumn object itself, not a cell
            /// value. Use it to index a row, to build a DataView sort or filter, or to read schema
            /// such as DataType and AllowDBNull. The getter only reads the stored field, so it
            /// reflects whatever that field was last set to.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierBackgroundColumn {
                get {
                    return this.columnSQOutlierBackground;
                }
            }
            
            /// <summary>
            /// Indexing a row with this DataColumn object skips the by-name lookup that a string
            /// such as "SQOutlierDimer" would need, and a misspelled name can't slip through.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierDimerColumn {
                get {
                    return this.columnSQOutlierDimer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierDoublyChargedIonColumn {
                get {
                    return this.columnSQOutlierDoublyChargedIon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierHydrideColumn {
                get {
                    return this.columnSQOutlierHydride;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierIsotopeColumn {
                get {
                    return this.columnSQOutlierIsotope;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQOutlierOxideColumn {
                get {
                    return this.columnSQOutlierOxide;
                }
            }
            
            /// <summary>
            /// This accessor, like the others, does no work of its own. Reading a cell through it
            /// still goes through the row, which throws if the row is deleted or detached from its
            /// record.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQRawCountOrCPSColumn {
                get {
                    return this.columnSQRawCountOrCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQResultColumn {
                get {
                    return this.columnSQResult;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQResultUnitColumn {
                get {
                    return this.columnSQResultUnit;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQStdCPSColumn {
                get {
                    return this.columnSQStdCPS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SQUsedFlagColumn {
                get {
                    return this.columnSQUsedFlag;
                }
            }
            
            /// <summary>
            /// The column object is shared by every row of this table, so changing its properties,
            /// such as DefaultValue, affects all rows and not just one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SpikeConcColumn {
                get {
                    return this.columnSpikeConc;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SumPeaksIntegWindowColumn {
                get {
                    return this.columnSumPeaksIntegWindow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TargetResponseSDColumn {
                get {
                    return this.columnTargetResponseSD;
                }
            }
            
            /// <summary>
            /// Holding on to the returned column is only meaningful for this table instance. A
            /// table produced by Clone has its own column objects, so a column taken from the
            /// source table won't index rows of the copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TuneStepColumn {
                get {
                    return this.columnTuneStep;
                }
            }
            
            /// <summary>
            /// This is the last accessor here, and VISFlag is also the final entry of the value
            /// array that AddTargetCompoundRow assigns to ItemArray.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn VISFlagColumn {
                get {
                    return this.columnVISFlag;
                }
            }
            
            /// <summary>
            /// Count is taken straight from Rows, so it includes rows marked Deleted until changes
            /// are accepted. For example, with three accepted rows, calling Delete on one leaves
            /// Count at 3 with that row in the Deleted state, and after AcceptChanges it drops to
            /// 2. A row still in the Added state is removed at once by Delete. Browsable(false)
            /// keeps the property out of designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The indexer casts the untyped DataRow at that position to TargetCompoundRow, so
            /// callers get typed fields without casting themselves. An index below zero or at or
            /// beyond Rows.Count throws. A row that is marked Deleted is still returned here, but
            /// reading its current values throws DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow this[int index] {
                get {
                    return ((TargetCompoundRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Each of the four events below wraps a private delegate field. The add and remove
            /// accessors only combine or remove handlers on that field; raising the events happens
            /// elsewhere in the class.
            /// </summary>
            public event TargetCompoundRowChangeEventHandler TargetCompoundRowChanging {
                // MethodImplOptions.Synchronized makes this accessor lock on the table instance.
                // As a result, concurrent subscribe and unsubscribe calls on the same table can't
                // lose a handler when the delegate is combined.
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._TargetCompoundRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._TargetCompoundRowChanging -= value;
                }
            }
            
            /// <summary>
            /// The Changed event follows the same pattern as Changing, with its own delegate field
            /// and the same lock on the table instance.
            /// </summary>
            public event TargetCompoundRowChangeEventHandler TargetCompoundRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._TargetCompoundRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._TargetCompoundRowChanged -= value;
                }
            }
            
            /// <summary>
            /// Subscribing here is independent of the Changed and Changing events. A handler added
            /// to one of the four delegates is not added to any other.
            /// </summary>
            public event TargetCompoundRowChangeEventHandler TargetCompoundRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._TargetCompoundRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._TargetCompoundRowDeleting -= value;
                }
            }
            
            /// <summary>
            /// Removing a handler that was never added leaves the delegate field unchanged, because
            /// delegate subtraction with no match returns the original delegate.
            /// </summary>
            public event TargetCompoundRowChangeEventHandler TargetCompoundRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this._TargetCompoundRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this._TargetCompoundRowDeleted -= value;
                }
            }

            /// <summary>
            /// Appends a row the caller has already built, normally one from NewRow on this same
            /// table with its fields set. Adding a row that already belongs to a table throws,
            /// including this one. Adding a row created by another table also throws. If the table
            /// has a primary key or unique constraint, a duplicate key throws ConstraintException
            /// and the row is not added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTargetCompoundRow(TargetCompoundRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and appends a row from one argument per column, in column order. The key
            /// values come first, then the method, result and SQ fields, ending with VISFlag.
            /// Because the value-type parameters aren't nullable, this overload can't leave a
            /// double, int, short or bool column as DBNull. To do that, use NewRow and the
            /// single-row overload instead. The new row is returned so the caller can keep using it
            /// without a lookup.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow AddTargetCompoundRow(short BatchID, short SampleID, short CompoundID, double AccuracyLimitMultiplierLOQ, double AccuracyMaximumPercentDeviation, double AreaCorrectionFactor, double AreaCorrectionMZ, double AverageRelativeRetentionTime, double AverageResponseFactor, double BlankResponseOffset, string CASNumber, double CollisionEnergy, string CompoundName, string CompoundType, string ConcentrationUnits, string CurveFit, string CurveFitFormula, double CurveFitLimitHigh, double CurveFitLimitLow, double CurveFitMinimumR2, string CurveFitOrigin, double CurveFitR2, string CurveFitStatus, string CurveFitWeight, double DilutionHighestConcentration, string DilutionPattern, double ExpectedConcentration, double FragmentorVoltage, string GraphicPeakChromatogram, string GraphicPeakQualifiers, string GraphicPeakSpectrum, string GraphicTargetCompoundCalibration, string IntegrationParameters, string Integrator, string IonPolarity, string IonSource, short ISTDCompoundID, double ISTDConcentration, bool ISTDFlag, double ISTDResponseLimitHigh, double ISTDResponseLimitLow, double LeftRetentionTimeDelta, double LimitOfDetection, double LimitOfQuantitation, double MatrixAConcentrationLimitHigh, double MatrixAConcentrationLimitLow, double MatrixBConcentrationLimitHigh, double MatrixBConcentrationLimitLow, double MatrixSpikeConcentration, double MatrixSpikePercentRecoveryMaximum, double MatrixSpikePercentRecoveryMinimum, double MatrixSpikeMaximumPercentDeviation, double MaximumBlankConcentration, int MaximumNumberOfHits, double MaximumPercentResidual, double MinimumAverageResponseFactor, double MinimumSignalToNoiseRatio, double Multiplier, double MZ, double MZExtractionWindowFilterLeft, double MZExtractionWindowFilterRight, string MZExtractionWindowUnits, double MZScanRangeLow, double MZScanRangeHigh, double NeutralLossGain, string NoiseAlgorithmType, double NoiseStandardDeviationMultiplier, string OutlierAverageResponseFactor, string OutlierMinimumCurveFitR2, string OutlierRelativeResponseFactor, string OutlierResponseCheckBelowLimit, string OutlierResponseFactor, string PeakFilterThreshold, double PeakFilterThresholdValue, string PeakSelectionCriterion, short PrimaryHitPeakID, double QCMaximumDeviation, double QCMaximumPercentRSD, bool QualifierFlag, int QualifierRatioMethod, bool QuantitateByHeight, string QuantitationMessage, string ReferenceMSPathName, double RelativeResponseFactorMaximumPercentDeviation, double RelativeRetentionTimeMaximumPercentDeviation, double ResponseCheckMinimum, double ResponseFactorMaximumPercentDeviation, double RetentionTime, string RetentionTimeDeltaUnits, double RetentionTimeWindow, string RetentionTimeWindowUnits, double RightRetentionTimeDelta, double RxUnlabeledIsotopicDilution, double RyLabeledIsotopicDilution, double SampleAmountLimitHigh, double SampleAmountLimitLow, string ScanType, double SelectedMZ, string SignalType, string Smoothing, int SmoothingFunctionWidth, double SmoothingGaussianWidth, double SurrogateConcentration, double SurrogateConcentrationLimitHigh, double SurrogateConcentrationLimitLow, double SurrogatePercentRecoveryMaximum, double SurrogatePercentRecoveryMinimum, string TargetCompoundIDStatus, int ThresholdNumberOfPeaks, bool TimeReferenceFlag, int TimeSegment, string Transition, string UncertaintyRelativeOrAbsolute, string UserCustomCalculation, string UserDefined, double AverageConcentration, double AverageRawCountOrCPS, double AverageTargetResponse, double BkgCPS, string BlankConcCheckLevel, double CalculatedConcentrationSD, string CalStabilityCheckLevel, int CountRSDThresholdValue, double CPSSD, double CurveFitA, double CurveFitB, double CurveFitC, double CurveFitBEC, double CurveFitR, string DetectorMode, string FinalAverageConcentration, double FQBlankConcentration, bool FQUsedFlag, string IDAnalyteName, int IDAtomicNumber, double IDIsotopeAbundanceInSample, double IDIsotopeAbundanceInSpike, double IDMassBiasCorrectionFactor, int IDPartnerMass, string IDSampleUnit, double IDSampleWeightOrVolume, string IDSpikeUnit, double IDSpikeWeightOrVolume, string IDUnit, double IntegrationTime, double IRAbundance, bool IRUsedFlag, string IRElementName, double IsoStdCPS, string ISTDMZ, double ISTDRecoveryPercent, double ISTDRefCPS, string MasterCurveFitFactor, string MasterISTD, double MaximumBlankConcCheck, double MaximumCalStabilityCheck, double MaximumCountRSD, double MaximumISTDRecoveryPercent, double MaximumQCLevel1, double MaximumQCLevel2, double MaximumQCLevel3, double MethodRetentionTime, double MinimumCalStabilityCheck, string MinimumConcentrationToReport, double MinimumCurveFitR, double MinimumISTDRecoveryPercent, double MinimumQCLevel1, double MinimumQCLevel2, double MinimumQCLevel3, string OriginalCalibConcs, string OutlierBlankConcCheck, string OutlierCalStabilityCheck, string OutlierISTDRecoveryPercent, string OutlierMaximumCountRSD, string OutlierMinimumCurveFitR, string OutlierQCLevel1, string OutlierQCLevel2, string OutlierQCLevel3, double QC1StabilityPercent, double QC2StabilityPercent, double QC3StabilityPercent, bool QCCheckedFlag, bool QCFailedFlag, string QCFilterCriteriaErrorFlag, double QCFilterCriteriaLowerExpectedValue, double QCFilterCriteriaUpperExpectedValue, double QCFilterCriteriaLowerLimit, double QCFilterCriteriaMeasuredValue, double QCFilterCriteriaUpperLimit, string QCMainCriteriaErrorFlag, double QCMainCriteriaLowerExpectedValue, double QCMainCriteriaUpperExpectedValue, double QCMainCriteriaLowerError1Limit, double QCMainCriteriaLowerError2Limit, double QCMainCriteriaMeasuredValue, double QCMainCriteriaUpperError1Limit, double QCMainCriteriaUpperError2Limit, bool QCReportFlag, string QCTotalErrorFlag, double RAmount, double ReferenceQCLevel1, double ReferenceQCLevel2, double ReferenceQCLevel3, double ReferenceBlank, double ROrRPDRefValue, int SQAtomicNumber, string SQBkgCPS, double SQBlankConc, double SQCPS, bool SQDuplicatedRow, string SQElementName, double SQFactor, string SQFinalResult, double SQIntegrationTime, bool SQISTDFlag, string SQOutlierArgide, string SQOutlierBackground, string SQOutlierDimer, string SQOutlierDoublyChargedIon, string SQOutlierHydride, string SQOutlierIsotope, string SQOutlierOxide, double SQRawCountOrCPS, double SQResult, string SQResultUnit, double SQStdCPS, bool SQUsedFlag, double SpikeConc, bool SumPeaksIntegWindow, double TargetResponseSD, int TuneStep, bool VISFlag) {
                // NewRow creates a detached row with this table's schema and default values. The
                // cast relies on the table creating TargetCompoundRow instances; any other row
                // type would make it throw InvalidCastException.
                TargetCompoundRow rowTargetCompoundRow = ((TargetCompoundRow)(this.NewRow()));
                // Array positions map to column ordinals, so the order here must match the order
                // in which the table's columns were defined. Reordering one entry would silently
                // put a value into the wrong column, or fail conversion where the types differ.
                // Value-type arguments are boxed here and converted to each column's DataType on
                // assignment.
                object[] columnValuesArray = new object[] {
                        BatchID,
                        SampleID,
                        CompoundID,
                        AccuracyLimitMultiplierLOQ,
                        AccuracyMaximumPercentDeviation,
                        AreaCorrectionFactor,
                        AreaCorrectionMZ,
                        AverageRelativeRetentionTime,
                        AverageResponseFactor,
                        BlankResponseOffset,
                        CASNumber,
                        CollisionEnergy,
                        CompoundName,
                        CompoundType,
                        ConcentrationUnits,
                        CurveFit,
                        CurveFitFormula,
                        CurveFitLimitHigh,
                        CurveFitLimitLow,
                        CurveFitMinimumR2,
                        CurveFitOrigin,
                        CurveFitR2,
                        CurveFitStatus,
                        CurveFitWeight,
                        DilutionHighestConcentration,
                        DilutionPattern,
                        ExpectedConcentration,
                        FragmentorVoltage,
                        GraphicPeakChromatogram,
                        GraphicPeakQualifiers,
                        GraphicPeakSpectrum,
                        GraphicTargetCompoundCalibration,
                        IntegrationParameters,
                        Integrator,
                        IonPolarity,
                        IonSource,
                        ISTDCompoundID,
                        ISTDConcentration,
                        ISTDFlag,
                        ISTDResponseLimitHigh,
                        ISTDResponseLimitLow,
                        LeftRetentionTimeDelta,
                        LimitOfDetection,
                        LimitOfQuantitation,
                        MatrixAConcentrationLimitHigh,
                        MatrixAConcentrationLimitLow,
                        MatrixBConcentrationLimitHigh,
                        MatrixBConcentrationLimitLow,
                        MatrixSpikeConcentration,
                        MatrixSpikePercentRecoveryMaximum,
                        MatrixSpikePercentRecoveryMinimum,
                        MatrixSpikeMaximumPercentDeviation,
                        MaximumBlankConcentration,
                        MaximumNumberOfHits,
                        MaximumPercentResidual,
                        MinimumAverageResponseFactor,
                        MinimumSignalToNoiseRatio,
                        Multiplier,
                        MZ,
                        MZExtractionWindowFilterLeft,
                        MZExtractionWindowFilterRight,
                        MZExtractionWindowUnits,
                        MZScanRangeLow,
                        MZScanRangeHigh,
                        NeutralLossGain,
                        NoiseAlgorithmType,
                        NoiseStandardDeviationMultiplier,
                        OutlierAverageResponseFactor,
                        OutlierMinimumCurveFitR2,
                        OutlierRelativeResponseFactor,
                        OutlierResponseCheckBelowLimit,
                        OutlierResponseFactor,
                        PeakFilterThreshold,
                        PeakFilterThresholdValue,
                        PeakSelectionCriterion,
                        PrimaryHitPeakID,
                        QCMaximumDeviation,
                        QCMaximumPercentRSD,
                        QualifierFlag,
                        QualifierRatioMethod,
                        QuantitateByHeight,
                        QuantitationMessage,
                        ReferenceMSPathName,
                        RelativeResponseFactorMaximumPercentDeviation,
                        RelativeRetentionTimeMaximumPercentDeviation,
                        ResponseCheckMinimum,
                        ResponseFactorMaximumPercentDeviation,
                        RetentionTime,
                        RetentionTimeDeltaUnits,
                        RetentionTimeWindow,
                        RetentionTimeWindowUnits,
                        RightRetentionTimeDelta,
                        RxUnlabeledIsotopicDilution,
                        RyLabeledIsotopicDilution,
                        SampleAmountLimitHigh,
                        SampleAmountLimitLow,
                        ScanType,
                        SelectedMZ,
                        SignalType,
                        Smoothing,
                        SmoothingFunctionWidth,
                        SmoothingGaussianWidth,
                        SurrogateConcentration,
                        SurrogateConcentrationLimitHigh,
                        SurrogateConcentrationLimitLow,
                        SurrogatePercentRecoveryMaximum,
                        SurrogatePercentRecoveryMinimum,
                        TargetCompoundIDStatus,
                        ThresholdNumberOfPeaks,
                        TimeReferenceFlag,
                        TimeSegment,
                        Transition,
                        UncertaintyRelativeOrAbsolute,
                        UserCustomCalculation,
                        UserDefined,
                        AverageConcentration,
                        AverageRawCountOrCPS,
                        AverageTargetResponse,
                        BkgCPS,
                        BlankConcCheckLevel,
                        CalculatedConcentrationSD,
                        CalStabilityCheckLevel,
                        CountRSDThresholdValue,
                        CPSSD,
                        CurveFitA,
                        CurveFitB,
                        CurveFitC,
                        CurveFitBEC,
                        CurveFitR,
                        DetectorMode,
                        FinalAverageConcentration,
                        FQBlankConcentration,
                        FQUsedFlag,
                        IDAnalyteName,
                        IDAtomicNumber,
                        IDIsotopeAbundanceInSample,
                        IDIsotopeAbundanceInSpike,
                        IDMassBiasCorrectionFactor,
                        IDPartnerMass,
                        IDSampleUnit,
                        IDSampleWeightOrVolume,
                        IDSpikeUnit,
                        IDSpikeWeightOrVolume,
                        IDUnit,
                        IntegrationTime,
                        IRAbundance,
                        IRUsedFlag,
                        IRElementName,
                        IsoStdCPS,
                        ISTDMZ,
                        ISTDRecoveryPercent,
                        ISTDRefCPS,
                        MasterCurveFitFactor,
                        MasterISTD,
                        MaximumBlankConcCheck,
                        MaximumCalStabilityCheck,
                        MaximumCountRSD,
                        MaximumISTDRecoveryPercent,
                        MaximumQCLevel1,
                        MaximumQCLevel2,
                        MaximumQCLevel3,
                        MethodRetentionTime,
                        MinimumCalStabilityCheck,
                        MinimumConcentrationToReport,
                        MinimumCurveFitR,
                        MinimumISTDRecoveryPercent,
                        MinimumQCLevel1,
                        MinimumQCLevel2,
                        MinimumQCLevel3,
                        OriginalCalibConcs,
                        OutlierBlankConcCheck,
                        OutlierCalStabilityCheck,
                        OutlierISTDRecoveryPercent,
                        OutlierMaximumCountRSD,
                        OutlierMinimumCurveFitR,
                        OutlierQCLevel1,
                        OutlierQCLevel2,
                        OutlierQCLevel3,
                        QC1StabilityPercent,
                        QC2StabilityPercent,
                        QC3StabilityPercent,
                        QCCheckedFlag,
                        QCFailedFlag,
                        QCFilterCriteriaErrorFlag,
                        QCFilterCriteriaLowerExpectedValue,
                        QCFilterCriteriaUpperExpectedValue,
                        QCFilterCriteriaLowerLimit,
                        QCFilterCriteriaMeasuredValue,
                        QCFilterCriteriaUpperLimit,
                        QCMainCriteriaErrorFlag,
                        QCMainCriteriaLowerExpectedValue,
                        QCMainCriteriaUpperExpectedValue,
                        QCMainCriteriaLowerError1Limit,
                        QCMainCriteriaLowerError2Limit,
                        QCMainCriteriaMeasuredValue,
                        QCMainCriteriaUpperError1Limit,
                        QCMainCriteriaUpperError2Limit,
                        QCReportFlag,
                        QCTotalErrorFlag,
                        RAmount,
                        ReferenceQCLevel1,
                        ReferenceQCLevel2,
                        ReferenceQCLevel3,
                        ReferenceBlank,
                        ROrRPDRefValue,
                        SQAtomicNumber,
                        SQBkgCPS,
                        SQBlankConc,
                        SQCPS,
                        SQDuplicatedRow,
                        SQElementName,
                        SQFactor,
                        SQFinalResult,
                        SQIntegrationTime,
                        SQISTDFlag,
                        SQOutlierArgide,
                        SQOutlierBackground,
                        SQOutlierDimer,
                        SQOutlierDoublyChargedIon,
                        SQOutlierHydride,
                        SQOutlierIsotope,
                        SQOutlierOxide,
                        SQRawCountOrCPS,
                        SQResult,
                        SQResultUnit,
                        SQStdCPS,
                        SQUsedFlag,
                        SpikeConc,
                        SumPeaksIntegWindow,
                        TargetResponseSD,
                        TuneStep,
                        VISFlag};
                // Assigning ItemArray sets the columns by position. An array longer than the
                // column collection throws ArgumentException, and a value that can't be converted
                // to its column's type also throws. A null string entry is skipped, so that column
                // keeps the default the new row already had. The row is still detached at this
                // point, so a failure here leaves the table unchanged.
                rowTargetCompoundRow.ItemArray = columnValuesArray;
                // Adding the row attaches it, sets its RowState to Added and fires the
                // row-changing and row-changed notifications. Constraint checks such as key
                // uniqueness and AllowDBNull happen here. On failure the row stays detached and
                // the exception reaches the caller.
                this.Rows.Add(rowTargetCompoundRow);
                // The returned row is the same object now stored in Rows, so later edits through
                // it change the table directly.
                return rowTargetCompoundRow;
            }
            
            /// <summary>
            /// Looks up one row by its three-part key and returns it typed, or null when no row
            /// matches. For example, FindByBatchIDSampleIDCompoundID(1, 4, 12) searches for the key
            /// (1, 4, 12). The call throws MissingPrimaryKeyException if the table has no primary
            /// key. It also throws if the number of values differs from the number of key columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow FindByBatchIDSampleIDCompoundID(short BatchID, short SampleID, short CompoundID) {
                // The values are boxed as short and compared against the primary key columns in
                // the order given, so BatchID, SampleID and CompoundID must match the key's column
                // order. Rows marked Deleted are not found by this lookup.
                return ((TargetCompoundRow)(this.Rows.Find(new object[] {
                            BatchID,
                            SampleID,
                            CompoundID})));
            }
            
            /// <summary>
            /// Implementing IEnumerable lets foreach run directly over the table, yielding the same
            /// objects as Rows, including Deleted ones. Items come back as object, so a foreach
            /// loop typed as TargetCompoundRow casts each one. Adding or removing rows during the
            /// loop invalidates the enumerator.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Copies the table's schema, including columns and constraints, but not its rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // base.Clone builds the new instance through CreateInstance, which is why the cast
                // to TargetCompoundDataTable holds. If CreateInstance returned a plain DataTable,
                // this cast would throw.
                TargetCompoundDataTable cln = ((TargetCompoundDataTable)(base.Clone()));
                // InitVars is run on the clone after the base has copied the schema, so the
                // clone's own state is set up from its own columns and not left from construction
                // or shared with the source table.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The DataTable base calls this whenever it needs a fresh table of the same kind, such
            /// as during Clone. Returning the derived type keeps copies typed. Any subclass of this
            /// table needs its own override for its copies to stay of that subclass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TargetCompoundDataTable();
            }
        }
    }
}

#pragma warning restore 1591
