/*
 * Runs calibration on the active batch as an asynchronous command, for the whole batch, for chosen
 * samples with one compound, or for chosen samples with a compound list. The constructor used
 * decides which fields are set, and Do reads those fields to pick the matching Calibrate or
 * IcpCalibrate overload. Do first prepares the context for the batch, then validates and fetches
 * the active batch, calibrates, clears the outlier detector cache, and ends batch quantitation.
 * GetParameters returns the stored arguments in the order of the list overload.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
    using System.Collections.Generic;

    using Agilent.MassMelvavelmetry.CommandModel;
    using Agilent.MassMelvavelmetry.CommandModel.Model;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative; // QuantAppCmd

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

    [CommandClass("IcpCalibrate")]
    public class CmdIcpCalibrate : IcpAppCommandBase
    {
        /// <summary>
        /// A null m_compoundIds means single-compound or whole-batch mode; a non-null list, even an
        /// empty one, selects list mode in Do.
        /// </summary>
        short m_batchId;
        short[] m_sampleIds;
        short m_compoundId;
        bool m_specificOrder;

        List<short> m_compoundIds;

        /// <summary>
        /// Chains with null sample ids and compound id -1, so Do takes the whole-batch branch.
        /// </summary>
        public CmdIcpCalibrate(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext context, short batchId, bool specificOrder)
            : this(context, batchId, null, -1, specificOrder)
        {
            m_compoundIds = null;
        }

        [CommandEntry]
        public CmdIcpCalibrate(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext context, short batchId, short[] sampleIds, short compoundId, bool specificOrder)
            : base(context)
        {
            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundId = compoundId;
            m_specificOrder = specificOrder;

            m_compoundIds = null;
        }

        /// <summary>
        /// The compound ids are copied into a new list, so later changes to the caller's array do
        /// not reach the command; m_compoundId is set to -1 because only the list is used in this
        /// mode.
        /// </summary>
        [CommandEntry]
        public CmdIcpCalibrate(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext context, short batchId, short[] sampleIds, short[] compoundIds, bool specificOrder)
            : base(context)
        {
            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundId = -1;
            m_specificOrder = specificOrder;

            m_compoundIds = new List<short>();
            m_compoundIds.AddRange(compoundIds);
        }

        public override Agilent.MassMelvavelmetry.CommandModel.Model.CommandType Type
        { get { return Agilent.MassMelvavelmetry.CommandModel.Model.CommandType.async; } }

        public override object Do()
        {
            Context.PrepareForQuantitation(m_batchId);

            // Runs after PrepareForQuantitation, so the batch is validated and fetched only once
            // the context has been prepared for it.
            BatchAnalysisContext.ValidateActiveBatch(m_batchId);
            Batch batch_ = BatchAnalysisContext.GetActiveBatch();

            // Chromatography batches use the generic Calibrate family; all other modes use IcpCalibrate.
            bool isUVBatch = batch_.GetAnalysisMode() == AnalysisMode.Chromatogram.ToString();

            if (isUVBatch)
            {
                // The list check comes first, so in list mode m_sampleIds is passed on as it is,
                // even when null.
                if (m_compoundIds != null)
                    batch_.Calibrate(m_sampleIds, m_compoundIds.ToArray(), m_specificOrder);
                else if (m_sampleIds == null)
                    batch_.Calibrate(m_specificOrder);
                else
                    batch_.Calibrate(m_sampleIds, m_compoundId, m_specificOrder);
            }
            else
            {
                // Same three-way choice as the Chromatogram branch, using the IcpCalibrate
                // overloads instead.
                if (m_compoundIds != null)
                    batch_.IcpCalibrate(m_sampleIds, m_compoundIds.ToArray(), m_specificOrder);
                else if (m_sampleIds == null)
                    batch_.IcpCalibrate(m_specificOrder);
                else
                    batch_.IcpCalibrate(m_sampleIds, m_compoundId, m_specificOrder);
            }

            // Cached outlier results for the batch data set are dropped after calibration.
            IcpOutlierDetector.GetInstance(Context.BatchDataSet).ClearCache();

            Context.EndOfBatchQuantitation(m_batchId);
            
            return null;
        }

         private void ResetOutliers()
        {
            // Builds a map from each sample id to the compound ids whose outlier flags are reset,
            // mirroring the three modes used in Do.
            Dictionary<short, List<short>> targetsBySample = new Dictionary<short, List<short>>();

            if (m_compoundIds != null)
            {
                // Each sample gets the full compound list, e.g. samples {1, 2} with compounds {5,
                // 7} give {1: [5, 7], 2: [5, 7]}; a repeated sample id makes Dictionary.Add throw.
                foreach (short sid in m_sampleIds)
                {
                    targetsBySample.Add(sid, new List<short>());
                    targetsBySample[sid].AddRange(m_compoundIds.ToArray());
                }
            }
            else if (m_sampleIds == null)
                targetsBySample = null;
            else
            {
                foreach (short sid in m_sampleIds)
                {
                    targetsBySample.Add(sid, new List<short>());
                    targetsBySample[sid].Add(m_compoundId);
                }
            }
            IcpOutlierDetector.GetInstance(Context.BatchDataSet).ResetOutlierGivenRows(m_batchId, targetsBySample, true, false);
        }

        /// <summary>
        /// Four fields are returned; in list mode the compound list takes the place of the
        /// single compound id, matching the compound-list overload.
        /// </summary>
        public override object[] GetParameters()
        {
            object[] p = new object[4];
            p[0] = m_batchId;
            p[1] = m_sampleIds;
            // The cast to object lets the conditional choose between a short[] and a short; in
            // list mode the array takes the single id's place.
            p[2] = m_compoundIds != null ? (object)m_compoundIds.ToArray() : m_compoundId;
            p[3] = m_specificOrder;
            return p;
        }
    }
}
