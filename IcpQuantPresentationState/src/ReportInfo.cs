/*
 * Collects what a report builder needs through the IReportInfo interface: batch ID, sample IDs,
 * batch file location, report output folder and report templates. The constructor reads the batch
 * path from the command context and derives the report folder from the batch's worklist report
 * settings. Templates start empty and are filled afterwards with SetBatchTemplate and
 * SetSampleTemplate. QC configuration is not stored; it is fetched on each request from the active
 * batch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A concrete class that implements the IReportInfo interface. It is used to provide information required to construct a report.
    /// </summary>
    [Serializable]
    internal class ReportInfo : IReportInfo
    {
        #region Constants
        const string CatBase = "ReportInfo";
        const string CatEnter = "[Enter]" + CatBase;
        const string CatFinish = "[Finish]" + CatBase;
        const string GetQCConfigDataSetName = "GetQCConfigDataSet";
        #endregion

        AppCommandContext m_context;
        short m_batchID;
        short[] m_sampleIDs;
        short[] m_selectedSampleIDs;
        string m_batchFolder;   //if the batch is open the value will never be empty because the valid data path must exist
        string m_batchFileName; //if the batch is open this value will never be empty because the valid file name must exist
        string m_reportFolder;  //this value may be empty
        /// <summary>
        /// Report template items for the whole batch; SetBatchTemplate replaces the whole
        /// dictionary.
        /// </summary>
        Dictionary<ReportTemplateXmlItems, string> m_batchTemplate;
        /// <summary>
        /// Per-sample template items keyed by sample ID; the first template set for a sample is the
        /// one kept.
        /// </summary>
        Dictionary<short, Dictionary<ReportTemplateXmlItems, string>> m_sampleTemplateDict;

        #region Constructor
        /// <summary>
        /// Creates an instance of this class where the templates are not populated yet.
        /// </summary>
        internal ReportInfo(AppCommandContext context, short batchID, short[] sampleIDs, short[] selectedSampleIDs)
        {
            m_context = context;
            m_batchID = batchID;
            m_sampleIDs = sampleIDs;
            m_selectedSampleIDs = selectedSampleIDs;
            // Both path fields fall back to empty strings when the batch is not among the
            // context's open batch files.
            bool batchIsOpen = m_context.BatchFiles.Contains(m_batchID);
            m_batchFolder = batchIsOpen ? m_context.BatchFiles[m_batchID].DataPath : string.Empty;
            m_batchFileName = batchIsOpen ? m_context.BatchFiles[m_batchID].FileName : string.Empty;
            // Must run after m_batchFolder is set, because OutputReportFolder resolves a relative
            // report path against it.
            m_reportFolder = OutputReportFolder;
            m_batchTemplate = new Dictionary<ReportTemplateXmlItems, string>();
            m_sampleTemplateDict = new Dictionary<short,Dictionary<ReportTemplateXmlItems,string>>();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Reads the ReportGenPath item from the batch row's worklist report XML and turns it into
        /// a local folder path. Returns an empty string when the batch row, the XML or the item is
        /// missing.
        /// </summary>
        private string OutputReportFolder
        {
            get
            {
                QuantitationDataSet.BatchRow theBatch = Utils.GetOneBatchRow(m_context.BatchDataSet, m_batchID);
                if (theBatch == null)
                {
                    return string.Empty;
                }
                // A null column and an empty string are both treated as having no report settings.
                string theReportTemplate = theBatch.IsWorklistGenerateReportNull() ? string.Empty : theBatch.WorklistGenerateReport;
                if (string.IsNullOrEmpty(theReportTemplate))
                {
                    return string.Empty;
                }
                Dictionary<string, string> aDic = XmlUtil.ParseXMLMethodItem(theReportTemplate);
                string theKey = GenerateReportXmlItems.ReportGenPath.ToString();
                string theReportFolder = aDic.ContainsKey(theKey) ? aDic[theKey] : string.Empty;
                if (!string.IsNullOrEmpty(theReportFolder))
                {
                    // Uri resolution keeps an absolute report path and resolves a relative one
                    // against the batch folder. For example, batch folder C:\Data\B1.b\ with
                    // Reports gives C:\Data\B1.b\Reports. Without the trailing separator, the last
                    // folder of the batch path is replaced instead.
                    Uri thebatchUri = new Uri(m_batchFolder);
                    Uri theAbsoluteUri = new Uri(thebatchUri, theReportFolder);
                    theReportFolder = string.IsNullOrEmpty(theReportFolder) ? string.Empty : theAbsoluteUri.LocalPath;
                }
                return theReportFolder;
            }
        }
        #endregion

        #region public Methods
        /// <summary>
        /// Stores the caller's dictionary itself, so later changes the caller makes to it show
        /// through BatchTemplate.
        /// </summary>
        internal void SetBatchTemplate(Dictionary<ReportTemplateXmlItems, string> batchTemplate)
        {
            m_batchTemplate = batchTemplate;
        }

        /// <summary>
        /// Adds a template only for a sample ID that has none yet; a second call for the same ID is
        /// ignored, not merged.
        /// </summary>
        internal void SetSampleTemplate(short sampleID, Dictionary<ReportTemplateXmlItems, string> sampleTemplate)
        {
            if (!m_sampleTemplateDict.ContainsKey(sampleID))
            {
                m_sampleTemplateDict.Add(sampleID, sampleTemplate);
            }
        }
        #endregion

        #region IReportInfo
        short IReportInfo.BatchID
        {
            get
            {
                return m_batchID;
            }
        }

        short[] IReportInfo.SampleIDs
        {
            get
            {
                return m_sampleIDs;
            }
        }

        string IReportInfo.BatchFolder
        {
            get
            {
                return m_batchFolder;
            }
        }

        string IReportInfo.BatchFileName
        {
            get
            {
                return m_batchFileName;
            }
        }

        string IReportInfo.ReportFolder
        {
            get
            {
                return m_reportFolder;
            }
        }

        short[] IReportInfo.SelectedSampleIDs
        {
            get
            {
                return m_selectedSampleIDs;
            }
        }

        Dictionary<ReportTemplateXmlItems, string> IReportInfo.BatchTemplate
        {
            get
            {
                return m_batchTemplate;
            }
        }

        /// <summary>
        /// An unknown sample ID yields a new empty dictionary instead of an exception; entries
        /// added to that dictionary are not kept.
        /// </summary>
        Dictionary<ReportTemplateXmlItems, string> IReportInfo.GetSampleTemplate(short sampleID)
        {
            if (!m_sampleTemplateDict.ContainsKey(sampleID))
            {
                return new Dictionary<ReportTemplateXmlItems, string>();
            }
            return m_sampleTemplateDict[sampleID];
        }

        object IReportInfo.GetAppCommandContext()
        {
            return m_context;
        }

        /// <summary>
        /// Does not use this batch's ID: the QC configuration comes from whichever batch
        /// BatchAnalysisContext reports as active. Returns null when there is no active batch or no
        /// QC wrapper.
        /// </summary>
        DataSet IReportInfo.GetQCConfigDataSet()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceError, GetQCConfigDataSetName, CatEnter);
                Batch activeBatch = Analysis.BatchAnalysisContext.GetActiveBatch();
                QCDataSetWrapper qcWrapper = activeBatch == null ? null : activeBatch.BatchQCDataSetWrapper;
                QCConfigDataSet qcConfig = qcWrapper == null ? null : qcWrapper.QCDataSet;

                return qcConfig;
            }
            finally
            {
                // Placed in finally so the finish trace is written even when reading the active
                // batch throws.
                Trace.WriteLineIf(ts.TraceEnterFinish, GetQCConfigDataSetName, CatFinish);
            }
        }
        #endregion
    }
}
