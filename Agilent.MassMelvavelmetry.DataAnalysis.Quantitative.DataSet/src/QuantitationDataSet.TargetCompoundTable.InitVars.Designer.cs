namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("QuantitationDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TargetCompoundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBatchID = base.Columns["BatchID"];
                this.columnSampleID = base.Columns["SampleID"];
                this.columnCompoundID = base.Columns["CompoundID"];
                this.columnAccuracyLimitMultiplierLOQ = base.Columns["AccuracyLimitMultiplierLOQ"];
                this.columnAccuracyMaximumPercentDeviation = base.Columns["AccuracyMaximumPercentDeviation"];
                this.columnAreaCorrectionFactor = base.Columns["AreaCorrectionFactor"];
                this.columnAreaCorrectionMZ = base.Columns["AreaCorrectionMZ"];
                this.columnAverageRelativeRetentionTime = base.Columns["AverageRelativeRetentionTime"];
                this.columnAverageResponseFactor = base.Columns["AverageResponseFactor"];
                this.columnBlankResponseOffset = base.Columns["BlankResponseOffset"];
                this.columnCASNumber = base.Columns["CASNumber"];
                this.columnCollisionEnergy = base.Columns["CollisionEnergy"];
                this.columnCompoundName = base.Columns["CompoundName"];
                this.columnCompoundType = base.Columns["CompoundType"];
                this.columnConcentrationUnits = base.Columns["ConcentrationUnits"];
                this.columnCurveFit = base.Columns["CurveFit"];
                this.columnCurveFitFormula = base.Columns["CurveFitFormula"];
                this.columnCurveFitLimitHigh = base.Columns["CurveFitLimitHigh"];
                this.columnCurveFitLimitLow = base.Columns["CurveFitLimitLow"];
                this.columnCurveFitMinimumR2 = base.Columns["CurveFitMinimumR2"];
                this.columnCurveFitOrigin = base.Columns["CurveFitOrigin"];
                this.columnCurveFitR2 = base.Columns["CurveFitR2"];
                this.columnCurveFitStatus = base.Columns["CurveFitStatus"];
                this.columnCurveFitWeight = base.Columns["CurveFitWeight"];
                this.columnDilutionHighestConcentration = base.Columns["DilutionHighestConcentration"];
                this.columnDilutionPattern = base.Columns["DilutionPattern"];
                this.columnExpectedConcentration = base.Columns["ExpectedConcentration"];
                this.columnFragmentorVoltage = base.Columns["FragmentorVoltage"];
                this.columnGraphicPeakChromatogram = base.Columns["GraphicPeakChromatogram"];
                this.columnGraphicPeakQualifiers = base.Columns["GraphicPeakQualifiers"];
                this.columnGraphicPeakSpectrum = base.Columns["GraphicPeakSpectrum"];
                this.columnGraphicTargetCompoundCalibration = base.Columns["GraphicTargetCompoundCalibration"];
                this.columnIntegrationParameters = base.Columns["IntegrationParameters"];
                this.columnIntegrator = base.Columns["Integrator"];
                this.columnIonPolarity = base.Columns["IonPolarity"];
                this.columnIonSource = base.Columns["IonSource"];
                this.columnISTDCompoundID = base.Columns["ISTDCompoundID"];
                this.columnISTDConcentration = base.Columns["ISTDConcentration"];
                this.columnISTDFlag = base.Columns["ISTDFlag"];
                this.columnISTDResponseLimitHigh = base.Columns["ISTDResponseLimitHigh"];
                this.columnISTDResponseLimitLow = base.Columns["ISTDResponseLimitLow"];
                this.columnLeftRetentionTimeDelta = base.Columns["LeftRetentionTimeDelta"];
                this.columnLimitOfDetection = base.Columns["LimitOfDetection"];
                this.columnLimitOfQuantitation = base.Columns["LimitOfQuantitation"];
                this.columnMatrixAConcentrationLimitHigh = base.Columns["MatrixAConcentrationLimitHigh"];
                this.columnMatrixAConcentrationLimitLow = base.Columns["MatrixAConcentrationLimitLow"];
                this.columnMatrixBConcentrationLimitHigh = base.Columns["MatrixBConcentrationLimitHigh"];
                this.columnMatrixBConcentrationLimitLow = base.Columns["MatrixBConcentrationLimitLow"];
                this.columnMatrixSpikeConcentration = base.Columns["MatrixSpikeConcentration"];
                this.columnMatrixSpikePercentRecoveryMaximum = base.Columns["MatrixSpikePercentRecoveryMaximum"];
                this.columnMatrixSpikePercentRecoveryMinimum = base.Columns["MatrixSpikePercentRecoveryMinimum"];
                this.columnMatrixSpikeMaximumPercentDeviation = base.Columns["MatrixSpikeMaximumPercentDeviation"];
                this.columnMaximumBlankConcentration = base.Columns["MaximumBlankConcentration"];
                this.columnMaximumNumberOfHits = base.Columns["MaximumNumberOfHits"];
                this.columnMaximumPercentResidual = base.Columns["MaximumPercentResidual"];
                this.columnMinimumAverageResponseFactor = base.Columns["MinimumAverageResponseFactor"];
                this.columnMinimumSignalToNoiseRatio = base.Columns["MinimumSignalToNoiseRatio"];
                this.columnMultiplier = base.Columns["Multiplier"];
                this.columnMZ = base.Columns["MZ"];
                this.columnMZExtractionWindowFilterLeft = base.Columns["MZExtractionWindowFilterLeft"];
                this.columnMZExtractionWindowFilterRight = base.Columns["MZExtractionWindowFilterRight"];
                this.columnMZExtractionWindowUnits = base.Columns["MZExtractionWindowUnits"];
                this.columnMZScanRangeLow = base.Columns["MZScanRangeLow"];
                this.columnMZScanRangeHigh = base.Columns["MZScanRangeHigh"];
                this.columnNeutralLossGain = base.Columns["NeutralLossGain"];
                this.columnNoiseAlgorithmType = base.Columns["NoiseAlgorithmType"];
                this.columnNoiseStandardDeviationMultiplier = base.Columns["NoiseStandardDeviationMultiplier"];
                this.columnOutlierAverageResponseFactor = base.Columns["OutlierAverageResponseFactor"];
                this.columnOutlierMinimumCurveFitR2 = base.Columns["OutlierMinimumCurveFitR2"];
                this.columnOutlierRelativeResponseFactor = base.Columns["OutlierRelativeResponseFactor"];
                this.columnOutlierResponseCheckBelowLimit = base.Columns["OutlierResponseCheckBelowLimit"];
                this.columnOutlierResponseFactor = base.Columns["OutlierResponseFactor"];
                this.columnPeakFilterThreshold = base.Columns["PeakFilterThreshold"];
                this.columnPeakFilterThresholdValue = base.Columns["PeakFilterThresholdValue"];
                this.columnPeakSelectionCriterion = base.Columns["PeakSelectionCriterion"];
                this.columnPrimaryHitPeakID = base.Columns["PrimaryHitPeakID"];
                this.columnQCMaximumDeviation = base.Columns["QCMaximumDeviation"];
                this.columnQCMaximumPercentRSD = base.Columns["QCMaximumPercentRSD"];
                this.columnQualifierFlag = base.Columns["QualifierFlag"];
                this.columnQualifierRatioMethod = base.Columns["QualifierRatioMethod"];
                this.columnQuantitateByHeight = base.Columns["QuantitateByHeight"];
                this.columnQuantitationMessage = base.Columns["QuantitationMessage"];
                this.columnReferenceMSPathName = base.Columns["ReferenceMSPathName"];
                this.columnRelativeResponseFactorMaximumPercentDeviation = base.Columns["RelativeResponseFactorMaximumPercentDeviation"];
                this.columnRelativeRetentionTimeMaximumPercentDeviation = base.Columns["RelativeRetentionTimeMaximumPercentDeviation"];
                this.columnResponseCheckMinimum = base.Columns["ResponseCheckMinimum"];
                this.columnResponseFactorMaximumPercentDeviation = base.Columns["ResponseFactorMaximumPercentDeviation"];
                this.columnRetentionTime = base.Columns["RetentionTime"];
                this.columnRetentionTimeDeltaUnits = base.Columns["RetentionTimeDeltaUnits"];
                this.columnRetentionTimeWindow = base.Columns["RetentionTimeWindow"];
                this.columnRetentionTimeWindowUnits = base.Columns["RetentionTimeWindowUnits"];
                this.columnRightRetentionTimeDelta = base.Columns["RightRetentionTimeDelta"];
                this.columnRxUnlabeledIsotopicDilution = base.Columns["RxUnlabeledIsotopicDilution"];
                this.columnRyLabeledIsotopicDilution = base.Columns["RyLabeledIsotopicDilution"];
                this.columnSampleAmountLimitHigh = base.Columns["SampleAmountLimitHigh"];
                this.columnSampleAmountLimitLow = base.Columns["SampleAmountLimitLow"];
                this.columnScanType = base.Columns["ScanType"];
                this.columnSelectedMZ = base.Columns["SelectedMZ"];
                this.columnSignalType = base.Columns["SignalType"];
                this.columnSmoothing = base.Columns["Smoothing"];
                this.columnSmoothingFunctionWidth = base.Columns["SmoothingFunctionWidth"];
                this.columnSmoothingGaussianWidth = base.Columns["SmoothingGaussianWidth"];
                this.columnSurrogateConcentration = base.Columns["SurrogateConcentration"];
                this.columnSurrogateConcentrationLimitHigh = base.Columns["SurrogateConcentrationLimitHigh"];
                this.columnSurrogateConcentrationLimitLow = base.Columns["SurrogateConcentrationLimitLow"];
                this.columnSurrogatePercentRecoveryMaximum = base.Columns["SurrogatePercentRecoveryMaximum"];
                this.columnSurrogatePercentRecoveryMinimum = base.Columns["SurrogatePercentRecoveryMinimum"];
                this.columnTargetCompoundIDStatus = base.Columns["TargetCompoundIDStatus"];
                this.columnThresholdNumberOfPeaks = base.Columns["ThresholdNumberOfPeaks"];
                this.columnTimeReferenceFlag = base.Columns["TimeReferenceFlag"];
                this.columnTimeSegment = base.Columns["TimeSegment"];
                this.columnTransition = base.Columns["Transition"];
                this.columnUncertaintyRelativeOrAbsolute = base.Columns["UncertaintyRelativeOrAbsolute"];
                this.columnUserCustomCalculation = base.Columns["UserCustomCalculation"];
                this.columnUserDefined = base.Columns["UserDefined"];
                this.columnAverageConcentration = base.Columns["AverageConcentration"];
                this.columnAverageRawCountOrCPS = base.Columns["AverageRawCountOrCPS"];
                this.columnAverageTargetResponse = base.Columns["AverageTargetResponse"];
                this.columnBkgCPS = base.Columns["BkgCPS"];
                this.columnBlankConcCheckLevel = base.Columns["BlankConcCheckLevel"];
                this.columnCalculatedConcentrationSD = base.Columns["CalculatedConcentrationSD"];
                this.columnCalStabilityCheckLevel = base.Columns["CalStabilityCheckLevel"];
                this.columnCountRSDThresholdValue = base.Columns["CountRSDThresholdValue"];
                this.columnCPSSD = base.Columns["CPSSD"];
                this.columnCurveFitA = base.Columns["CurveFitA"];
                this.columnCurveFitB = base.Columns["CurveFitB"];
                this.columnCurveFitC = base.Columns["CurveFitC"];
                this.columnCurveFitBEC = base.Columns["CurveFitBEC"];
                this.columnCurveFitR = base.Columns["CurveFitR"];
                this.columnDetectorMode = base.Columns["DetectorMode"];
                this.columnFinalAverageConcentration = base.Columns["FinalAverageConcentration"];
                this.columnFQBlankConcentration = base.Columns["FQBlankConcentration"];
                this.columnFQUsedFlag = base.Columns["FQUsedFlag"];
                this.columnIDAnalyteName = base.Columns["IDAnalyteName"];
                this.columnIDAtomicNumber = base.Columns["IDAtomicNumber"];
                this.columnIDIsotopeAbundanceInSample = base.Columns["IDIsotopeAbundanceInSample"];
                this.columnIDIsotopeAbundanceInSpike = base.Columns["IDIsotopeAbundanceInSpike"];
                this.columnIDMassBiasCorrectionFactor = base.Columns["IDMassBiasCorrectionFactor"];
                this.columnIDPartnerMass = base.Columns["IDPartnerMass"];
                this.columnIDSampleUnit = base.Columns["IDSampleUnit"];
                this.columnIDSampleWeightOrVolume = base.Columns["IDSampleWeightOrVolume"];
                this.columnIDSpikeUnit = base.Columns["IDSpikeUnit"];
                this.columnIDSpikeWeightOrVolume = base.Columns["IDSpikeWeightOrVolume"];
                this.columnIDUnit = base.Columns["IDUnit"];
                this.columnIntegrationTime = base.Columns["IntegrationTime"];
                this.columnIRAbundance = base.Columns["IRAbundance"];
                this.columnIRUsedFlag = base.Columns["IRUsedFlag"];
                this.columnIRElementName = base.Columns["IRElementName"];
                this.columnIsoStdCPS = base.Columns["IsoStdCPS"];
                this.columnISTDMZ = base.Columns["ISTDMZ"];
                this.columnISTDRecoveryPercent = base.Columns["ISTDRecoveryPercent"];
                this.columnISTDRefCPS = base.Columns["ISTDRefCPS"];
                this.columnMasterCurveFitFactor = base.Columns["MasterCurveFitFactor"];
                this.columnMasterISTD = base.Columns["MasterISTD"];
                this.columnMaximumBlankConcCheck = base.Columns["MaximumBlankConcCheck"];
                this.columnMaximumCalStabilityCheck = base.Columns["MaximumCalStabilityCheck"];
                this.columnMaximumCountRSD = base.Columns["MaximumCountRSD"];
                this.columnMaximumISTDRecoveryPercent = base.Columns["MaximumISTDRecoveryPercent"];
                this.columnMaximumQCLevel1 = base.Columns["MaximumQCLevel1"];
                this.columnMaximumQCLevel2 = base.Columns["MaximumQCLevel2"];
                this.columnMaximumQCLevel3 = base.Columns["MaximumQCLevel3"];
                this.columnMethodRetentionTime = base.Columns["MethodRetentionTime"];
                this.columnMinimumCalStabilityCheck = base.Columns["MinimumCalStabilityCheck"];
                this.columnMinimumConcentrationToReport = base.Columns["MinimumConcentrationToReport"];
                this.columnMinimumCurveFitR = base.Columns["MinimumCurveFitR"];
                this.columnMinimumISTDRecoveryPercent = base.Columns["MinimumISTDRecoveryPercent"];
                this.columnMinimumQCLevel1 = base.Columns["MinimumQCLevel1"];
                this.columnMinimumQCLevel2 = base.Columns["MinimumQCLevel2"];
                this.columnMinimumQCLevel3 = base.Columns["MinimumQCLevel3"];
                this.columnOriginalCalibConcs = base.Columns["OriginalCalibConcs"];
                this.columnOutlierBlankConcCheck = base.Columns["OutlierBlankConcCheck"];
                this.columnOutlierCalStabilityCheck = base.Columns["OutlierCalStabilityCheck"];
                this.columnOutlierISTDRecoveryPercent = base.Columns["OutlierISTDRecoveryPercent"];
                this.columnOutlierMaximumCountRSD = base.Columns["OutlierMaximumCountRSD"];
                this.columnOutlierMinimumCurveFitR = base.Columns["OutlierMinimumCurveFitR"];
                this.columnOutlierQCLevel1 = base.Columns["OutlierQCLevel1"];
                this.columnOutlierQCLevel2 = base.Columns["OutlierQCLevel2"];
                this.columnOutlierQCLevel3 = base.Columns["OutlierQCLevel3"];
                this.columnQC1StabilityPercent = base.Columns["QC1StabilityPercent"];
                this.columnQC2StabilityPercent = base.Columns["QC2StabilityPercent"];
                this.columnQC3StabilityPercent = base.Columns["QC3StabilityPercent"];
                this.columnQCCheckedFlag = base.Columns["QCCheckedFlag"];
                this.columnQCFailedFlag = base.Columns["QCFailedFlag"];
                this.columnQCFilterCriteriaErrorFlag = base.Columns["QCFilterCriteriaErrorFlag"];
                this.columnQCFilterCriteriaLowerExpectedValue = base.Columns["QCFilterCriteriaLowerExpectedValue"];
                this.columnQCFilterCriteriaUpperExpectedValue = base.Columns["QCFilterCriteriaUpperExpectedValue"];
                this.columnQCFilterCriteriaLowerLimit = base.Columns["QCFilterCriteriaLowerLimit"];
                this.columnQCFilterCriteriaMeasuredValue = base.Columns["QCFilterCriteriaMeasuredValue"];
                this.columnQCFilterCriteriaUpperLimit = base.Columns["QCFilterCriteriaUpperLimit"];
                this.columnQCMainCriteriaErrorFlag = base.Columns["QCMainCriteriaErrorFlag"];
                this.columnQCMainCriteriaLowerExpectedValue = base.Columns["QCMainCriteriaLowerExpectedValue"];
                this.columnQCMainCriteriaUpperExpectedValue = base.Columns["QCMainCriteriaUpperExpectedValue"];
                this.columnQCMainCriteriaLowerError1Limit = base.Columns["QCMainCriteriaLowerError1Limit"];
                this.columnQCMainCriteriaLowerError2Limit = base.Columns["QCMainCriteriaLowerError2Limit"];
                this.columnQCMainCriteriaMeasuredValue = base.Columns["QCMainCriteriaMeasuredValue"];
                this.columnQCMainCriteriaUpperError1Limit = base.Columns["QCMainCriteriaUpperError1Limit"];
                this.columnQCMainCriteriaUpperError2Limit = base.Columns["QCMainCriteriaUpperError2Limit"];
                this.columnQCReportFlag = base.Columns["QCReportFlag"];
                this.columnQCTotalErrorFlag = base.Columns["QCTotalErrorFlag"];
                this.columnRAmount = base.Columns["RAmount"];
                this.columnReferenceQCLevel1 = base.Columns["ReferenceQCLevel1"];
                this.columnReferenceQCLevel2 = base.Columns["ReferenceQCLevel2"];
                this.columnReferenceQCLevel3 = base.Columns["ReferenceQCLevel3"];
                this.columnReferenceBlank = base.Columns["ReferenceBlank"];
                this.columnROrRPDRefValue = base.Columns["ROrRPDRefValue"];
                this.columnSQAtomicNumber = base.Columns["SQAtomicNumber"];
                this.columnSQBkgCPS = base.Columns["SQBkgCPS"];
                this.columnSQBlankConc = base.Columns["SQBlankConc"];
                this.columnSQCPS = base.Columns["SQCPS"];
                this.columnSQDuplicatedRow = base.Columns["SQDuplicatedRow"];
                this.columnSQElementName = base.Columns["SQElementName"];
                this.columnSQFactor = base.Columns["SQFactor"];
                this.columnSQFinalResult = base.Columns["SQFinalResult"];
                this.columnSQIntegrationTime = base.Columns["SQIntegrationTime"];
                this.columnSQISTDFlag = base.Columns["SQISTDFlag"];
                this.columnSQOutlierArgide = base.Columns["SQOutlierArgide"];
                this.columnSQOutlierBackground = base.Columns["SQOutlierBackground"];
                this.columnSQOutlierDimer = base.Columns["SQOutlierDimer"];
                this.columnSQOutlierDoublyChargedIon = base.Columns["SQOutlierDoublyChargedIon"];
                this.columnSQOutlierHydride = base.Columns["SQOutlierHydride"];
                this.columnSQOutlierIsotope = base.Columns["SQOutlierIsotope"];
                this.columnSQOutlierOxide = base.Columns["SQOutlierOxide"];
                this.columnSQRawCountOrCPS = base.Columns["SQRawCountOrCPS"];
                this.columnSQResult = base.Columns["SQResult"];
                this.columnSQResultUnit = base.Columns["SQResultUnit"];
                this.columnSQStdCPS = base.Columns["SQStdCPS"];
                this.columnSQUsedFlag = base.Columns["SQUsedFlag"];
                this.columnSpikeConc = base.Columns["SpikeConc"];
                this.columnSumPeaksIntegWindow = base.Columns["SumPeaksIntegWindow"];
                this.columnTargetResponseSD = base.Columns["TargetResponseSD"];
                this.columnTuneStep = base.Columns["TuneStep"];
                this.columnVISFlag = base.Columns["VISFlag"];
            }
        }
    }
}
