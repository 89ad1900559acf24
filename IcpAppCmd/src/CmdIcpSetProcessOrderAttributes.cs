using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    /// <summary>
    /// A command that sets process order and keyword attributes of batch samples.
    /// </summary>
    [CommandClass("IcpSetProcessOrderAttributes")]
    public class CmdIcpSetProcessOrderAttributes : IcpAppCommandBase {
        #region Class members
        private short m_batchID;
        private IDValue[] m_orderAttributes;
        private IDValue[] m_keywordAttributes;
        private bool m_isExternal;
        #endregion
        #region IDisposable members

        /// <summary>
        /// The Dispose(bool) method implements the Disposable pattern and calls the virtual Dispose method.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        #endregion
        #region Command Entry
        /// <summary>
        /// Initializes a new instance of the CmdIcpSetProcessOrderAttributes command which sets process order and keyword attributes of samples in the given batch.
        /// </summary>
        /// <param name="context">The application context</param>
        /// <param name="currentBatchID">the batch id</param>        
        /// <param name="orderAttributes">the process order attributes</param>
        /// <param name="keywordAttributes">the keyword attributes</param>
        /// <param name="isExternal">true if keywords and level concentrations are left unchanged</param>
        /// <returns></returns>
        [CommandEntry]
        public CmdIcpSetProcessOrderAttributes(AppCommandContext context, short currentBatchID, IDValue[] orderAttributes, IDValue[] keywordAttributes, bool isExternal)
            : base(context) {
            m_batchID = currentBatchID;
            m_orderAttributes = orderAttributes;
            m_keywordAttributes = keywordAttributes;
            m_isExternal = isExternal;
        }
        #endregion        

        #region CommandBase Abstract members
        /// <summary>
        /// Gets the command type
        /// </summary>
        public override CommandType Type {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Gets whether the command is reversible or not
        /// </summary>
        public override bool Reversible {
            // The command is not reversible, and the child commands built in Do are kept nowhere,
            // so none of the changes here can be undone through this command.
            get { return false; }
        }

        /// <summary>
        /// Sets the process order and keyword attributes of samples.
        /// </summary>
        /// <returns>null, nothing returned</returns>
        public override object Do() {
            // res is never assigned, so Do always returns null.
            object res = null;
            //process order attribute
            CmdIcpSetSampleAttributes cmdOrder = new CmdIcpSetSampleAttributes(Context, m_batchID, m_orderAttributes, Schema.Batch.ProcessOrder);
            cmdOrder.Do();
            //process keyword attribute
            if (!m_isExternal) {
                CmdIcpSetSampleAttributes cmdKeyword = new CmdIcpSetSampleAttributes(Context, m_batchID, m_keywordAttributes, Schema.Batch.SpecificProcKeyword);
                cmdKeyword.Do();
            }

            //recover master method if reprocess order changed so that sample analysis lead to compound rt window default to master method compound RT window
            CmdIcpRestoreMasterMethod restoreMasterMathod = new CmdIcpRestoreMasterMethod(Context, m_batchID);
            restoreMasterMathod.Do();

            //apply first calib level concentration to other samples
            if (!m_isExternal)
                ApplyLevelConcentration();
            return res;
        }

        /// <summary>
        /// It applies calibration level concentrations of the sample with 0 ProcessOrder to every other sample in the process order attributes.
        /// 
        /// Used in SetProcessOrderAttributes Do.
        /// Only applies the changes if the process order of the modified sample is 0 and if the sample type is not a calibration category sample type
        /// </summary>
        private void ApplyLevelConcentration() {            
            // Only the first attribute with process order 0 is acted on; every path inside the if
            // ends in break, whether it applies the concentrations, skips or fails.
            foreach (IDValue attr in m_orderAttributes) {
                // The cast to int throws when the boxed value is not an int, such as a short, so
                // the values are expected to arrive boxed as int.
                if (attr.Value != null && 0 == (int)attr.Value) {
                    try {
                        QuantitationDataSet.BatchRow row = Context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchID, attr.ID);
                        if (row == null || row.IsSampleTypeNull()) break;

                        // A calibration category sample at order 0 stops the copy completely, with
                        // no search for a later order-0 entry.
                        if (BatchAnalysisContext.GetActiveBatch().IsCalibCaregorySample(row.SampleType))
                            break;
                        // The rows selected are those of the order-0 sample found above in this
                        // batch; SampleID is read later from the
                        // first of them.
                        QuantitationDataSet.CalibrationRow[] calibs = (QuantitationDataSet.CalibrationRow[])Context.BatchDataSet.Calibration.Select(string.Format("BatchID={0} AND SampleID={1}", m_batchID, attr.ID));
                        if (calibs == null || calibs.Length == 0) break;

                        ApplyLevelConcentrationImpl(calibs);
                    }
                    catch (Exception exp) {
                        // Errors are traced and swallowed, so a failure here never undoes the
                        // order and keyword changes already made.
                        Trace.WriteLineIf(ts.TraceError, exp);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the level concentrations of the base calibration rows to the calibration rows of the other samples.
        /// </summary>
        /// <param name="baseCalibRows">the base calibration rows</param>
        private void ApplyLevelConcentrationImpl(QuantitationDataSet.CalibrationRow[] baseCalibRows) {
            QuantitationDataSet.CalibrationRow[] calibs = null;
            // The base rows are taken to share one SampleID, so only the first row's SampleID is
            // checked to skip the source sample.
            short baseSampleID = baseCalibRows[0].SampleID;
            foreach (IDValue attr in m_orderAttributes) {
                if (baseSampleID == attr.ID) continue;
                string filter = string.Format("BatchID={0} AND SampleID={1}", m_batchID, attr.ID);
                calibs = (QuantitationDataSet.CalibrationRow[])Context.BatchDataSet.Calibration.Select(filter);
                if (calibs == null || calibs.Length == 0) continue;
                // Rows are paired by position: base row i feeds target row i. For example, 3 base
                // rows copy into target rows 0 to 2, so a target sample with fewer rows throws
                // here.
                for (int i = 0; i < baseCalibRows.Length; i++) {
                    // A null concentration is copied as null, so the targets end up matching the
                    // base rows exactly.
                    if (baseCalibRows[i].IsLevelConcentrationNull())
                        calibs[i].SetLevelConcentrationNull();
                    else
                        calibs[i].LevelConcentration = baseCalibRows[i].LevelConcentration;
                }
            }
        }

        /// <summary>
        /// Gets the command creation parameters.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters() {
            return new object[] { m_batchID, new IDValuesParameter(m_orderAttributes), new IDValuesParameter(m_keywordAttributes), m_isExternal };
        }
        #endregion
    }
}
