/*
 * Opens one sample data file against a quantitation dataset and returns chromatograms for target
 * compounds, their internal standards and their qualifiers. The constructor opens the data access
 * for the batch and sample of the dataset's first Batch row, and every getter looks its rows up
 * under those ids. A getter returns null when a row, an ISTD link or, in whole-EIC mode, an m/z is
 * missing. In whole-EIC mode it extracts the chromatogram at the row's integer m/z; otherwise it
 * asks the data access for the row's own chromatogram. Dispose closes the file, and the getters
 * need the data access, so they must not be called after Dispose.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class MethodDataNavigator : IDisposable
    {
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf.
        /// </summary>
        const string CatBase = "MethodDataNavigator";
        const string CatInfo = "[INFO] " + CatBase;
        const string CatError = "[ERROR] " + CatBase;
        const string CatWarning = "[WARNING] " + CatBase;

        IIcpDataAccess m_dataAccess;
        QuantitationDataSet m_dataset;
        /// <summary>
        /// Only BatchId and SampleId are used; the compound and qualifier parts are set to -1.
        /// </summary>
        TargetQualifierRowId m_qualifierRowId;
        string m_dataFullPath;
        /// <summary>
        /// When true, getters return the whole extracted chromatogram at the row's MZ instead of
        /// the compound or qualifier chromatogram from the data access.
        /// </summary>
        bool m_returnWholeEIC;

        internal MethodDataNavigator(string dataFullPath, QuantitationDataSet dataset, bool ReturnWholeEIC)
        {
            m_dataset = dataset;
            m_dataFullPath = dataFullPath;
            // If opening fails, the ApplicationCommandException leaves the constructor, so no
            // navigator is returned.
            CreateDataAccess(dataFullPath, dataset);
            m_returnWholeEIC = ReturnWholeEIC;
        }

        #region IDisposable Members

        /// <summary>
        /// A second call does nothing, since the field is nulled after closing.
        /// </summary>
        public void Dispose()
        {
            if (m_dataAccess != null)
            {
                m_dataAccess.CloseSampleData();
                m_dataAccess = null;
            }
        }

        #endregion

        public string DataFullPath
        {
            get { return m_dataFullPath; }
        }

        public IChromatogram GetTIC()
        {
            return m_dataAccess.GetTIC(DataUnit.Counts);
        }

        public IChromatogram GetTargetCompoundChromatogram(short compoundId)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetCompoundChromatogram", CatInfo);

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_dataset.GetCompoundRow(m_qualifierRowId.BatchId, m_qualifierRowId.SampleId, compoundId);
            if (targetCompoundRow == null)
                return null;
            try
            {
                if (m_returnWholeEIC)
                {
                    // A null MZ gives null rather than an exception; the (int) cast drops any
                    // fraction, so 55.9 extracts at 55.
                    if (targetCompoundRow.IsMZNull())
                        return null;
                    else
                        return m_dataAccess.GetChromatogram((int)targetCompoundRow.MZ, DataUnit.Counts);
                }
                else
                    return m_dataAccess.GetCompoundChromatogram(targetCompoundRow);
            }
            catch (Exception ex)
            {
                // Only failures while reading data are wrapped; missing rows have already returned
                // null above.
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_FaildToGetChromatogram, ex);
            }
        }

        public IChromatogram GetIstdCompoundChromatogram(short compoundId)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter GetIstdCompoundChromatogram", CatInfo);

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_dataset.GetCompoundRow(m_qualifierRowId.BatchId, m_qualifierRowId.SampleId, compoundId);
            if (targetCompoundRow == null)
                return null;
            // Null when the compound has no usable ISTD link; see FindIstd.
            QuantitationDataSet.TargetCompoundRow ISTDcompoundRow = FindIstd(targetCompoundRow);
            if (ISTDcompoundRow == null)
                return null;
            try
            {
                if (m_returnWholeEIC)
                {
                    if (ISTDcompoundRow.IsMZNull())
                        return null;
                    else
                        return m_dataAccess.GetChromatogram((int)ISTDcompoundRow.MZ, DataUnit.Counts);
                }
                else
                    return m_dataAccess.GetCompoundChromatogram(ISTDcompoundRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_FaildToGetChromatogram, ex);
            }
        }

        public IChromatogram GetTargetQualifierChromatogram(short compoundId, short qualifierId)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_dataset.GetCompoundRow(m_qualifierRowId.BatchId, m_qualifierRowId.SampleId, compoundId);
            if (targetCompoundRow == null)
                return null;

            // The qualifier is looked up with the compound row's own batch and sample ids,
            // together with the caller's compound and qualifier ids.
            QuantitationDataSet.TargetQualifierRow targetQualifierRow = m_dataset.GetTargetQualifierRow(targetCompoundRow.BatchID, targetCompoundRow.SampleID, compoundId, qualifierId);
            if (targetQualifierRow == null)
                return null;
            try
            {
                if (m_returnWholeEIC)
                {
                    if (targetQualifierRow.IsMZNull())
                        return null;
                    else
                        return m_dataAccess.GetChromatogram((int)targetQualifierRow.MZ, DataUnit.Counts);
                }
                else
                    return m_dataAccess.GetQualifierChromatogram(targetQualifierRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_FaildToGetChromatogram, ex);
            }
        }

        public IChromatogram GetIstdQualifierChromatogram(short compoundId, short qualifierId)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter GetIstdCompoundChromatogram", CatInfo);
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = m_dataset.GetCompoundRow(m_qualifierRowId.BatchId, m_qualifierRowId.SampleId, compoundId);
            if (targetCompoundRow == null)
                return null;
            QuantitationDataSet.TargetCompoundRow ISTDcompoundRow = FindIstd(targetCompoundRow);
            if (ISTDcompoundRow == null)
                return null;
            // Reuses the target-qualifier path with the ISTD's compound id, so qualifierId names a
            // qualifier of the ISTD and whole-EIC mode still applies.
            return GetTargetQualifierChromatogram(ISTDcompoundRow.CompoundID, qualifierId);
        }

        /// <summary>
        /// Always binds to the first row of the Batch table. An empty table makes br[0] throw
        /// inside the try, and that exception is rethrown as ApplicationCommandException with the
        /// path.
        /// </summary>
        private void CreateDataAccess(string dataFullPath, QuantitationDataSet dataset)
        {
            ///正常情况下，对于MethodDataNnavigator新建都是针对batch中的第一个Sample

            QuantitationDataSet.BatchRow[] br = (QuantitationDataSet.BatchRow[])dataset.Batch.Select();
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "Opening temporary DataAccess with sample data path = " + dataFullPath, CatInfo);
                if (m_dataAccess != null && m_dataAccess.IsOpen)
                {
                    m_dataAccess.CloseSampleData();
                }
                m_dataAccess = IcpDataAccess.OpenSampleData(dataset, br[0].BatchID, br[0].SampleID, dataFullPath);
                m_qualifierRowId = new TargetQualifierRowId(br[0].BatchID, br[0].SampleID, -1, -1);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(string.Format(ExceptionMessages.Err_Msg_OpenDataAccessFailed, dataFullPath), ex);
            }
        }

        private QuantitationDataSet.TargetCompoundRow FindIstd(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            QuantitationDataSet.TargetCompoundRow iSTDcompoundRow = null;

            // An ISTD row is looked up only when both ISTD fields are non-null and ISTDMZ is not
            // VIS; otherwise, or when the lookup finds nothing, the result is null.
            if (!compoundRow.IsISTDMZNull() && !compoundRow.IsISTDCompoundIDNull() && compoundRow.ISTDMZ != "VIS")
                iSTDcompoundRow = m_dataset.GetCompoundRow(m_qualifierRowId.BatchId, m_qualifierRowId.SampleId, compoundRow.ISTDCompoundID);

            return iSTDcompoundRow;
        }
    }
}
