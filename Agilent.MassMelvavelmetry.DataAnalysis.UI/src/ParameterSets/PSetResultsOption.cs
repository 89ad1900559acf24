using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How the results of a find-compounds run are kept and highlighted: whether earlier results are
    /// cleared and whether every compound or only the first is highlighted. It also tells which
    /// algorithm the results come from and whether the set serves automation.
    /// </summary>
    [Serializable]
    public class PSetResultsOption : ParameterSet
    {
        public const string KeyClearOldResults = "ClearOldResults";
        public const string KeyHighlightAll = "HighlightAll";
        private const string KeyResultsAlgorithmType = "ResultsAlgorithmType";
        private const string KeyUsedForAutomation = "UsedForAutomation";

        /// <summary>Earlier results cleared, the first compound highlighted, for integration results, not for automation.</summary>
        public PSetResultsOption()
        {
            SetParameter(KeyClearOldResults, new BoolParameter("Clear previous results", true));
            SetParameter(KeyHighlightAll, new BoolParameter("Highlight all compounds", false));
            SetParameter(KeyResultsAlgorithmType, new EnumParameter<AlgorithmType>("Results algorithm", AlgorithmType.Integration));
            SetParameter(KeyUsedForAutomation, new BoolParameter("Used for automation", false));
        }

        public PSetResultsOption(PSetResultsOption source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool ClearOldResults
        {
            get { return this.Get<bool>(KeyClearOldResults); }
            set { this.Set(KeyClearOldResults, value); }
        }

        public bool HighlightAll
        {
            get { return this.Get<bool>(KeyHighlightAll); }
            set { this.Set(KeyHighlightAll, value); }
        }

        public AlgorithmType ResultsAlgorithmType
        {
            get { return this.Get<AlgorithmType>(KeyResultsAlgorithmType); }
            set { this.Set(KeyResultsAlgorithmType, value); }
        }

        public bool UsedForAutomation
        {
            get { return this.Get<bool>(KeyUsedForAutomation); }
            set { this.Set(KeyUsedForAutomation, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetResultsOption(this);
        }
    }
}
