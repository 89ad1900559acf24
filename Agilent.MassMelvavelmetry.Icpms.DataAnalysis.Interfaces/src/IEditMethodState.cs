/*
 * Method-editing state: a dirty flag, the file path, tune steps, which kind of method object is
 * current along with its ids, and navigation calls that take the same short ids. ValidateMethod
 * returns its findings as IMethodValidationMessage objects.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IEditMethodState
    {
        bool IsDirty { get; }
        int[] TuneSteps { get; }
        string MethodFilePathName { get; }
        bool CurrentObjectIsSample { get; }
        bool CurrentObjectIsTargetCompound { get; }
        bool CurrentObjectIsTargetQualifier { get; }
        bool CurrentObjectIsCalibration { get; }
        short CurrentTargetCompoundId { get; }
        short CurrentTargetQualifierId { get; }
        short CurrentLevelId { get; }
        IDataRow TargetCompoundRow { get; }
        void NavigateCompound( short compoundId );
        void NavigateQualifier( short compoundId, short qualifierId );
        void NavigateCalibration( short compoundId, short levelId );
        IMethodValidationMessage[] ValidateMethod();
        string CurrentAnalysisMode { get; }
        bool IsOpenStandardData { get; }
        /// <summary>
        /// Typed as BatchDataSet, not as the IBatchDataSet interface that IUiState.BatchDataSet
        /// returns.
        /// </summary>
        BatchDataSet IntegStdDataSet { get; }

        Dictionary<string, string> TimechartIntegParamXML { get; set; }

        string FilePathMethodAndStdData { get; set; }

        /// <summary>
        /// Returns QuantitationDataSet.TargetCompoundRow objects, a different row type from the
        /// IDataRow that TargetCompoundRow gives.
        /// </summary>
        QuantitationDataSet.TargetCompoundRow[] GetMethodDataSetTargetCompoundRows();

        string GetAnalysisModeFrom( string batchFile);

    }
}
