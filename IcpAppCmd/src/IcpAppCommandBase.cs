/*
 * Collects the string identifiers of the Icp application's commands as public constants on an
 * abstract base class derived from AppCommandBase. Its constructor only passes the
 * AppCommandContext to the base, and since the class is abstract only derived command classes can
 * run it. The first region holds the current names and the second holds names kept for backward
 * compatibility. No two values in either region are equal.
 */
using System.Xml.Serialization;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is an abstract class that serves as the base class for all command handlers
    /// within the Icpms application. This class provides convenience methods for commands
    /// to use.
    /// </summary>
    public abstract class IcpAppCommandBase : AppCommandBase
    {
        #region Constants - used to identify specific application commands
        /// <summary>
        /// Most values equal the constant name without its "CmdName" prefix. This one differs:
        /// CmdNameIcpAnalyze holds "QuantIcpAnalyze", so look up a value before searching for it.
        /// </summary>
        public const string CmdNameIcpAnalyze = "QuantIcpAnalyze";
        /// <summary>
        /// Because these are const, their values are compiled into every assembly that references
        /// them. Changing a value takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const string CmdNameIcpCalibrate = "IcpCalibrate";
        public const string CmdNameIcpOpenBatchTable = "IcpOpenBatchTable";
        public const string CmdNameIcpQuantitate = "IcpQuantitate";
        public const string CmdNameGetCalibDetectorMode = "GetCalibDetectorMode";
        public const string CmdNameIcpNumberFormat = "IcpNumberFormat";
        public const string CmdNameIcpImportSamplesFromWorklist = "IcpImportSamplesFromWorklist";
        public const string CmdNameIcpCloseBatchTable = "IcpCloseBatchTable";
        public const string CmdNameIcpNewBatchTable = "IcpNewBatchTable";
        public const string CmdNameIcpSaveBatchTable = "IcpSaveBatchTable";
        public const string CmdNameIcpSaveBatchTableAs = "IcpSaveBatchTableAs";
        public const string CmdNameIcpEndMethodEditing = "IcpEndMethodEditing";
        public const string CmdNameIcpStartMethodEditing = "IcpStartMethodEditing";
        public const string CmdNameIcpImportMethodFromFile = "IcpImportMethodFromFile";
        public const string CmdNameIcpSaveMethodAs = "IcpSaveMethodAs";
        public const string CmdNameIcpApplyMethodToAllSamples = "IcpApplyMethodToAllSamples";
        /// <summary>
        /// Some values, such as this one and "NewMethod", have no "Icp" prefix, so the prefix does
        /// not reliably mark which commands belong here.
        /// </summary>
        public const string CmdNameSetMethodSampleAttributes = "SetMethodSampleAttributes";
        public const string CmdNameNewMethod = "NewMethod";
        public const string CmdNameIcpImportMethodFromSample = "IcpImportMethodFromSample";
        public const string CmdNameImportStdFromBatch = "ImportStdFromBatch";
        public const string CmdNameImportAnalyteFromSample = "ImportAnalyteFromSample";
        public const string CmdNameImportAnalyteFromAcqMethod = "ImportAnalyteFromAcqMethod";
        public const string CmdNameOpenIntegStandardData = "OpenIntegStandardData";
        public const string CmdNameIntegrateIntegStandardData = "IntegrateIntegStandardData";
        public const string CmdNameSetIntegStdTargetCompoundAttribute = "SetIntegStdTargetCompoundAttribute";
        public const string CmdNameImportAnalyteFromIntegStd = "ImportAnalyteFromIntegStd";
        /// <summary>
        /// Differs only by its final "s" from CmdNameIcpSetCalibrationAttributes in the
        /// compatibility region; the two are separate strings.
        /// </summary>
        public const string CmdNameIcpSetCalibrationAttribute = "IcpSetCalibrationAttribute";
        public const string CmdNameIcpAddMethodTargetCompound = "IcpAddMethodTargetCompound";
        public const string CmdNameClearIntegStandardData = "ClearIntegStandardData";
        public const string CmdNameManuallyIntegrateTimechart = "ManuallyIntegrateTimechart";
        public const string CmdNameClearTimechartManualIntegration = "ClearTimechartManualIntegration";
        public const string CmdNameIcpManuallyIntegratePeak = "IcpManuallyIntegratePeak";
        public const string CmdNameIcpManuallyIntegrateQualifierPeak = "IcpManuallyIntegrateQualifierPeak";
        public const string CmdNameIcpClearManualIntegration = "IcpClearManualIntegration";
        public const string CmdNameSetSampleAttributeToAll = "SetSampleAttributeToAll";
        public const string CmdNameIcpImportMethodFromBatch = "IcpImportMethodFromBatch";
        public const string CmdNameNewBatchFolder = "NewBatchFolder";
        public const string CmdNameNotifyBatchOpened = "NotifyBatchOpened";
        public const string CmdNameIcpClearResults = "IcpClearResults";
        /// <summary>
        /// This value extends the one above, "IntegrateIntegStandardData", so any prefix match on
        /// these strings would catch both.
        /// </summary>
        public const string CmdNameIntegrateIntegStandardDataForMethodDataSet = "IntegrateIntegStandardDataForMethodDataSet";
        public const string CmdNameImportSamplesFromBatch = "ImportSamplesFromBatch";

        public const string CmdNameFixMethodForAnalysisMode = "FixMethodForAnalysisMode";

        public const string CmdNameCalculateQualifierRelativeResponse = "CalculateQualifierRelativeResponse";

        public const string CmdNameSetPeakAttribute = "SetPeakAttribute";
        public const string CmdNameSetQCSampleAttribute = "SetQCSampleAttribute";
        public const string CmdNameSetQCAnalyteAttribute = "SetQCAnalyteAttribute";
        public const string CmdNameSetQCActionAttribute = "SetQCActionAttribute";

        public const string CmdNameAddQCAnalyte = "AddQCAnalyte";
        public const string CmdNameRemoveQCAnalyte = "RemoveQCAnalyte";

        public const string CmdNameAddSQElements = "AddSQElements";
        public const string CmdNameRemoveSQElements = "RemoveSQElements";
        public const string CmdNameSetSQElementAttributes = "SetSQElementAttributes";
        public const string CmdNameOpenSQGlobFile = "OpenSQGlobFile";
        public const string CmdNameCloseSQGlobFile = "CloseSQGlobFile";
        public const string CmdNameSaveSQGlobFileAs = "SaveSQGlobFileAs";
        public const string CmdNameSetSQGlobElementAttributes = "SetSQGlobElementAttributes";
        public const string CmdNameSetSQGlobInfoAttributes = "SetSQGlobInfoAttributes";
        public const string CmdNameSetSQGlobOutlierAttributes = "SetSQGlobOutlierAttributes";

        /// <summary>
        /// The name carries an extra "Cmd" that the value "VerifyQCMethod" does not.
        /// </summary>
        public const string CmdNameCmdVerifyQCMethod = "VerifyQCMethod";
        public const string CmdNameImportAnalyteFromCalib = "ImportAnalyteFromCalib";

        public const string CmdNameTabulateSpectrum = "TabulateSpectrum";

        public const string CmdNameTabulateTRA = "TabulateTRA";

        public const string CmdNameGetFQMassListFromBatch = "GetFQMassListFromBatch";

        /// <summary>
        /// Like CmdNameCmdVerifyQCMethod, the extra "Cmd" is in the name only; the value is
        /// "NotifyImportAccomplish".
        /// </summary>
        public const string CmdNameCmdNotifyImportAccomplish = "NotifyImportAccomplish";

        public const string CmdNameCreateBatchFromCSCalib = "CreateBatchFromCSCalib";

        /// <summary>
        /// This is the last constant in the current region, and its value differs from
        /// "IcpSetProcessOrderAttributes" in the compatibility region.
        /// </summary>
        public const string CmdNameResetProcessOrder = "ResetProcessOrder";
        #endregion // Constants

        #region Redundant Command Names Retained for Backward Compatibility

        /// <summary>
        /// The constants from here to the end of the region are still public and const, so removing
        /// one breaks compilation of any code that refers to it.
        /// </summary>
        public const string CmdNameIcpSetSampleAttributes = "IcpSetSampleAttributes";
        public const string CmdNameIcpSetTargetCompoundAttributes = "IcpSetTargetCompoundAttributes";
        public const string CmdNameIcpSetISTD = "IcpSetISTD";
        public const string CmdNameIcpSetMasterAttribute = "IcpSetMasterAttribute";
        public const string CmdNameIcpRestoreMasterMethod = "IcpRestoreMasterMethod";
        public const string CmdNameIcpRemoveMasterData = "IcpRemoveMasterData";
        public const string CmdNameIcpSetCalibrationAttributes = "IcpSetCalibrationAttributes";
        public const string CmdNameImportQCParameters = "ImportQCParameters";
        public const string CmdNameIcpSetSampleTypeAttributes = "IcpSetSampleTypeAttributes";
        public const string CmdNameIcpSetLevelNameAttributes = "IcpSetLevelNameAttributes";
        public const string CmdNameIcpSetDisabledAttributes = "IcpSetDisabledAttributes";
        public const string CmdNameValidateMethod = "ValidateMethod";
        public const string CmdNameIcpReflectSQParams = "IcpReflectSQParams";
        public const string CmdNameIcpSetProcessOrderAttributes = "IcpSetProcessOrderAttributes";

        public const string CmdNameIcpAddMethodIRElement = "IcpAddMethodIRElement";
        public const string CmdNameIcpRemoveMethodIRElement = "IcpRemoveMethodIRElement";
        /// <summary>
        /// This value and the one on the next line differ only by the trailing "s", so they are two
        /// separate identifiers.
        /// </summary>
        public const string CmdNameIcpSetMethodIRDenominatorAttribute = "IcpSetMethodIRDenominatorAttribute";
        public const string CmdNameIcpSetMethodIRDenominatorAttributes = "IcpSetMethodIRDenominatorAttributes";
        public const string CmdNameIcpAddMethodIRDenominator = "IcpAddMethodIRDenominator";
        public const string CmdNameIcpSetIRMethodTargetCompoundAttributes = "IcpSetIRMethodTargetCompoundAttributes";
        public const string CmdNameIcpSetSampleNameAttributes = "IcpSetSampleNameAttributes";
        public const string CmdNameIcpSetDilutionAttributes = "IcpSetDilutionAttributes";
        /// <summary>
        /// The last compatibility value; like the others, its string equals the constant name
        /// without "CmdName".
        /// </summary>
        public const string CmdNameIcpRestoreAllRjctPoints = "IcpRestoreAllRjctPoints";
        #endregion // Redundant Command Names Retained for Backward Compatibility

        #region Constructor and Overridden Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public IcpAppCommandBase(AppCommandContext context)
            : base(context)
        {
        }

        #endregion // Constructor and Overridden Methods
    }
}
