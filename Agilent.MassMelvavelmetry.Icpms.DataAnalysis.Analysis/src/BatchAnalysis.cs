/*
 * Loads and caches semi-quantitative response factors for a batch, one per atomic number.
 * SQInfoManager builds four factor sets lazily, each on first request. The current and default
 * helium or no-gas sets are read through SQGlobDataSetWrapper. The corrected set comes from the
 * SQCorrectedFactors field of the batch row that a sample names through SQRefSampleID. Every
 * wrapper read is bracketed by StartEditSQGlob and EndEditSQGlob, and loading the current set also
 * caches the mode string that GetSQMode parses.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

using Agilent.MassMelvavelmetry;


using Agilent.MassMelvavelmetry.DataAnalysis;


using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;













namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    #region SQInfo

    /// <summary>
    /// Pairs one atomic number with its semi-quant factor; the internal constructor starts both at
    /// zero and the loaders then set them.
    /// </summary>
    [Serializable()]
    public class SQFactorInfo : ISQFactorInfo
    {
        #region Members


        private int m_AtomicNumber;


        private double m_SemiQFactor;

        #endregion

        internal SQFactorInfo()
        {
            m_AtomicNumber = 0;
            m_SemiQFactor = 0.0;
        }

        #region Properties

        public int AtomicNumber
        {
            get
            {
                return m_AtomicNumber;
            }
            set
            {
                m_AtomicNumber = value;
            }
        }

        public double SemiQFactor
        {
            get
            {
                return m_SemiQFactor;
            }
            set
            {
                m_SemiQFactor = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// Keeps the dataset and batch id it was built with; each factor list stays null until first
    /// read and is then reused until Reset or, for the corrected list, a request for a different
    /// sample.
    /// </summary>
    internal class SQInfoManager
    {
        #region Members

        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet m_dataSet;

        List<ISQFactorInfo> m_DefHeFactor;
        List<ISQFactorInfo> m_DefNoGasFactor;

        List<ISQFactorInfo> m_CurrentOrgFactor;
        List<ISQFactorInfo> m_CurrentCorrFactor;
        /// <summary>
        /// Sample whose corrected factors are cached; it starts at zero and changes only when
        /// GetFactors is asked for CurrentCorrected.
        /// </summary>
        short m_sampleId;
        short m_batchId;
        /// <summary>
        /// Mode string of the current settings; null until GetSQMode or a current-factor load fills
        /// it.
        /// </summary>
        string m_sqMode;
        #endregion

        #region Constructors

        public SQInfoManager(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet dataSet, short batchId)
        {
            this.m_dataSet = dataSet;
            this.m_batchId = batchId;
            m_DefHeFactor = null;
            m_DefNoGasFactor = null;
            m_CurrentOrgFactor = null;
            m_CurrentCorrFactor = null;
        }

        /// <summary>
        /// Clears the current original and corrected factor lists and reloads them.
        /// </summary>
        public void Reset()
        {
            m_CurrentOrgFactor = null;
            m_CurrentCorrFactor = null;
            // Reading the properties right after nulling the fields rebuilds both lists at once
            // instead of on the next request; the corrected list is rebuilt for the stored sample
            // id.
            List<ISQFactorInfo> curOrg = this.CurrentOrgFactor;
            List<ISQFactorInfo> curCorr = this.CurrentCorrFactor;

        }

        #endregion

        #region Public methods

        public List<ISQFactorInfo> GetFactors(SemiQFactorType factorType, short sampleId)
        {
            // Only the corrected set depends on the sample, so its cache is dropped when another
            // sample id arrives; the other sets ignore sampleId. Example: with sample 3 cached, a
            // request for sample 5 reloads from the reference row of sample 5.
            if (m_sampleId != sampleId && factorType == SemiQFactorType.CurrentCorrected)
            {
                m_CurrentCorrFactor = null;
            }
            if (factorType == SemiQFactorType.CurrentCorrected)
            {
                m_sampleId = sampleId;
            }


            switch (factorType)
            {
                case SemiQFactorType.CurrentCorrected:
                    return CurrentCorrFactor;
                case SemiQFactorType.CurrentOriginal:
                    return CurrentOrgFactor;
                case SemiQFactorType.HeliumDefault:
                    return DefHeFactor;
                case SemiQFactorType.NoGasDefault:
                    return DefNoGasFactor;
            }

            // Reached for any SemiQFactorType value outside the four handled cases.
            throw new ArgumentOutOfRangeException("factorType");
        }

        #endregion Public methods

        #region Internal methods

        internal SQMode GetSQMode()
        {
            // The wrapper is read only while no mode is cached; later calls just parse the stored
            // string. A null path opens the current settings, as in GetCurrentFactor.
            if (m_sqMode == null)
            {
                SQGlobDataSetWrapper.StartEditSQGlob(null);
                SQGlobDataSetWrapper wrapper = SQGlobDataSetWrapper.GetInstance();
                try
                {
                    m_sqMode = wrapper.SqInfoObj.SQMode;
                }
                finally
                {
                    {
                        SQGlobDataSetWrapper.EndEditSQGlob();
                    }
                }
                
                
            }
            // Enum.Parse throws if the stored string matches no SQMode name.
            return (SQMode)Enum.Parse(typeof(SQMode), m_sqMode);
        }

        #endregion Internal methods

        #region Private methods
        private List<ISQFactorInfo> CurrentCorrFactor
        {
            get
            {
                if (m_CurrentCorrFactor == null)
                {
                    m_CurrentCorrFactor = GetCurrentCorrFactor();
                }

                return m_CurrentCorrFactor;
            }
        }

        private List<ISQFactorInfo> CurrentOrgFactor
        {
            get
            {
                if (m_CurrentOrgFactor == null)
                {
                    m_CurrentOrgFactor = GetCurrentFactor();
                }

                return m_CurrentOrgFactor;
            }
        }

        private List<ISQFactorInfo> DefHeFactor
        {
            get
            {
                if (m_DefHeFactor == null)
                {
                    m_DefHeFactor = GetDefFactor(true);
                }

                return m_DefHeFactor;
            }
        }

        private List<ISQFactorInfo> DefNoGasFactor
        {
            get
            {
                if (m_DefNoGasFactor == null)
                {
                    m_DefNoGasFactor = GetDefFactor(false);
                }

                return m_DefNoGasFactor;
            }
        }


        private List<ISQFactorInfo> GetDefFactor(bool heliumMode)
        {
            if (heliumMode)
            {
                return GetSQFactor(SQConfiguration.DefaultSQHeSettingFilePath);
            }
            else
            {
                return GetSQFactor(SQConfiguration.DefaultSQNonGasSettingFilePath);
            }
        }

        private List<ISQFactorInfo> GetCurrentFactor()
        {
            return GetSQFactor(null);
        }

        private List<ISQFactorInfo> GetSQFactor(string xmlFullPath)
        {
            List<ISQFactorInfo> ret = new List<ISQFactorInfo>();
            // StartEditSQGlob must come before GetInstance, and the finally block closes the edit
            // even if reading the elements throws.
            SQGlobDataSetWrapper.StartEditSQGlob(xmlFullPath);
            SQGlobDataSetWrapper wrapper = SQGlobDataSetWrapper.GetInstance();
            // A missing wrapper yields an empty list.
            if (wrapper == null)
            {
                return ret;
            }
            try
            {
                // A null path means the current settings, so their mode string is cached here too,
                // sparing GetSQMode a second read.
                if (xmlFullPath == null)
                {
                    m_sqMode = wrapper.SqInfoObj.SQMode;
                }

                foreach (var item in wrapper.SqInfoObj.ElemParam)
                {
                    //Ignore the elements without SemiQ factor
                    if (item.SemiqFactor != -1)
                    {
                        ISQFactorInfo it = new SQFactorInfo();
                        it.AtomicNumber = item.AtomicNumber;
                        it.SemiQFactor = item.SemiqFactor;
                        ret.Add(it);
                    }
                }
            }
            finally
            {
                {
                    SQGlobDataSetWrapper.EndEditSQGlob();
                }
            }


            return ret;
        }


        private List<ISQFactorInfo> GetCurrentCorrFactor()
        {
            List<ISQFactorInfo> ret = new List<ISQFactorInfo>();
            // The first lookup finds the row of this sample; its SQRefSampleID names the reference
            // sample whose row holds the corrected factors.
            string filterString = string.Format("BatchID={0} AND SampleID={1}", m_batchId, m_sampleId);

            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(filterString));

            // A lookup that matches zero or several rows, a null reference id or null factors
            // leaves the list empty.
            if (batchRows.Length == 1)
            {
                if (!batchRows[0].IsSQRefSampleIDNull())
                {
                    filterString = string.Format("BatchID={0} AND SampleID={1}", m_batchId, batchRows[0].SQRefSampleID);
                    batchRows = (QuantitationDataSet.BatchRow[])(m_dataSet.Batch.Select(filterString));
                    if (batchRows.Length == 1)
                    {
                        if (!batchRows[0].IsSQCorrectedFactorsNull())
                        {
                            // The stored XML becomes a key-to-value map in which SQF7, for
                            // example, holds the factor for atomic number 7.
                            Dictionary<string, string> corrFactorsDict =
                                XmlUtil.ParseXMLMethodItem(batchRows[0].SQCorrectedFactors);
                            for (int i = 1; i <= 103; i++)
                            {
                                string key = "SQF" + i.ToString();
                                if (corrFactorsDict.ContainsKey(key))
                                {
                                    ISQFactorInfo compsmiqinfo = new SQFactorInfo();
                                    compsmiqinfo.AtomicNumber = i;
                                    compsmiqinfo.SemiQFactor = Convert.ToDouble(corrFactorsDict[key]);
                                    ret.Add(compsmiqinfo);
                                }
                            }
                        }
                    }
                }


            }



            return ret;
        }

        #endregion Private methods
    }
    #endregion

    #region Trace Support
    /// <summary>
    /// The switch levels are copied into static flags once, when the class initializes, so the
    /// flags keep those values for the rest of the process.
    /// </summary>
    internal class ts
    {
        const string TraceSwitchName = "BatchAnalysis";
        private static readonly TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "BatchAnalysis trace switch");
        internal static bool TraceError { get { return traceError; } }
        private static bool traceError = traceSwitch.TraceError;
        internal static bool TraceWarning { get { return traceWarning; } }
        private static bool traceWarning = traceSwitch.TraceWarning;
        internal static bool TraceInfo { get { return traceInfo; } }
        private static bool traceInfo = traceSwitch.TraceInfo;
        internal static bool TraceVerbose { get { return traceVerbose; } }
        private static bool traceVerbose = traceSwitch.TraceVerbose;
    }
    #endregion Trace Support
}
