/*
 * Shared helpers for semi-quantitative outlier checks. They hold a parameter row and a minimum
 * count rate that are set from outside, parse the comma-separated rejected-mass list, and look up
 * the count rate at another mass in the same sample and tune step. Three row tests serve derived
 * checks as preconditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal abstract class SQOutlierBase : OutlierBase
    {
        #region Fields

        private IcpSQGlobDataSet.OutlierParamRow m_sqOutlierRow;
        private double m_minCPS;

        #endregion

        protected SQOutlierBase(QuantitationDataSet quantDS, OutlierColumns outlierType, DataColumn outlierColumn, DataColumn valueColumn,
            DataColumn[] limitColumns)
            : base(quantDS, outlierType, outlierColumn, valueColumn, limitColumns, new DataColumn[] {})
        {
        }

        #region Properitys

        internal IcpSQGlobDataSet.OutlierParamRow SQOutlierRow
        {
            get { return m_sqOutlierRow; }
            set { m_sqOutlierRow = value; }
        }

        /// <summary>
        /// Zero until assigned, so MinCPSOK then accepts any positive count rate.
        /// </summary>
        internal double MinCPS
        {
            get { return m_minCPS; }
            set
            {
                m_minCPS = value;
            }
        }

        #endregion

        #region Methids

        internal List<double> GetSQRejectedMass()
        {
            List<double> SQRejectedMass = new List<double>();
            char[] charSeparator = new char[] { ',' };
            String[] stringPlit;
            // An empty list results when no parameter row is set or RejectedMass is null.
            if (SQOutlierRow != null 
                && !SQOutlierRow.IsRejectedMassNull()
                )
            {
                stringPlit = SQOutlierRow.RejectedMass.Split(charSeparator);
                foreach (string String in stringPlit)
                {
                    SQRejectedMass.Add(Convert.ToDouble(String));
                }
            }
            return SQRejectedMass;
        }

        internal double GetSQCPSByMass(double mz, QuantitationDataSet.TargetCompoundRow baseElem)
        {
            string sFilter;
            // double.MaxValue means not found: it stays when no row matches the filter or the
            // first match has no SQCPS.
            double SQBkgCPS = double.MaxValue;

            sFilter = string.Format
                ("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}",
                baseElem.BatchID, baseElem.SampleID, mz, baseElem.TuneStep);

            // If several rows match, only the first is used.
            QuantitationDataSet.TargetCompoundRow[] row = (QuantitationDataSet.TargetCompoundRow[])
                (DataSet.TargetCompound.Select(sFilter));

            if (row.Length > 0)
            {
                if (!row[0].IsSQCPSNull())
                {
                    SQBkgCPS = row[0].SQCPS;
                }
            }

            return SQBkgCPS;
        }

        internal bool MinCPSOK(QuantitationDataSet.TargetCompoundRow elemRow)
        {
            // Strictly greater: a count rate equal to MinCPS fails.
            if (!elemRow.IsSQCPSNull() &&
                elemRow.SQCPS > m_minCPS)
            {
                return true;
            }
            return false;
        }
        internal bool SQBkgOutlierOK(QuantitationDataSet.TargetCompoundRow elemRow)
        {
            // Passes when the background flag is null or holds "False", the text that
            // bool.ToString() produces.
            if (elemRow.IsSQOutlierBackgroundNull() ||
                elemRow.SQOutlierBackground == false.ToString())
            {
                return true;
            }
            return false;
        }
        internal bool SQIsoOutlierNG(QuantitationDataSet.TargetCompoundRow elemRow)
        {
            // Only the exact text "True" counts; a null flag fails.
            if (!elemRow.IsSQOutlierIsotopeNull()&&
                            elemRow.SQOutlierIsotope== true.ToString())
            {
                return true;
            }
            return false;
        }
        #endregion Methids
    }
}
