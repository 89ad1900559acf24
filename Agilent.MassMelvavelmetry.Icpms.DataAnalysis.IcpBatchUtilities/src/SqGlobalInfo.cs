using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Xml.XPath;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Encapsulated of SqGlobalInfo data row.
    /// </summary>
    public class SqGlobalInfo
    {
        /// <summary>
        /// IcpSQGlobDataSet object.
        /// </summary>
        private IcpSQGlobDataSet m_sqGlob;
        /// <summary>
        ///Icp Sqglobal information row object.
        /// </summary>
        private IcpSQGlobDataSet.SqGlobalInfoRow m_infoRow;
        /// <summary>
        /// Sqglobal information id.
        /// </summary>
        private short m_globalInfoID;
        /// <summary>
        /// ElemParam object. 
        /// </summary>
        private ElemParam[] m_elemParam;
        /// <summary>
        /// OutlierParam object .
        /// </summary>
        private OutlierParam[] m_outlierParam;

        /// <summary>
        /// Constructor of SqGlobalInfo
        /// </summary>
        /// <param name="sqGlob">Dataset contained QC global </param>
        /// <param name="globalInfoID">Global info ID read from QC glboal xml</param>
        internal SqGlobalInfo(IcpSQGlobDataSet sqGlob, short globalInfoID)
        {

            m_globalInfoID = globalInfoID;
            m_sqGlob = sqGlob;
            String filter = String.Format("GlobalInfoID={0}", globalInfoID);
            IcpSQGlobDataSet.SqGlobalInfoRow[] rows = (IcpSQGlobDataSet.SqGlobalInfoRow[])sqGlob.SqGlobalInfo.Select(filter);
            if (rows.Length > 0)
            {
                // If several rows share the id, only the first is used.
                m_infoRow = rows[0];            
            }
            else
            {
                // With no matching row, SQMode, Title, ConcUnit and MinimumPeak will throw when
                // read.
                m_infoRow = null;
            }
            InitElem(sqGlob, globalInfoID);
            InitOutlier(sqGlob, globalInfoID);                       
        }

        /// <summary>
        /// Element list.
        /// </summary>
        public ElemParam[] ElemParam
        {
            get
            {
                return m_elemParam;
            }
        }

        /// <summary>
        /// Outlier list.
        /// </summary>
        public OutlierParam[] OutlierParam
        {
            get
            {
                return m_outlierParam;
            }
        }

        /// <summary>
        /// Semi quantificative calculateion mode.
        /// </summary>
        public string SQMode
        {
            get
            {
                // Reads the live row, so edits through the wrapper are seen here, but new or
                // deleted element and outlier rows are not.
                return m_infoRow.SQMode;
            }
        }

        /// <summary>
        ///  Sqglobal information title.
        /// </summary>
        public string Title
        {
            get
            {
                return m_infoRow.Title;
            }
        }

        /// <summary>
        /// The unit of concentration for quantitative analysis.
        /// </summary>
        public string ConcUnit
        {
            get
            {
                return m_infoRow.ConcUnit;
            }
        }

        /// <summary>
        /// Peak minimum points number for search peak.
        /// </summary>
        public int MinimumPeak
        {
            get
            {
                return m_infoRow.MinimumPeak;
            }
        }
        /// <summary>
        /// Init data in element table.
        /// </summary>
        /// <param name="sqGlob">
        /// DataSet object.
        /// </param>
        /// <param name="globalInfoID">
        /// Global informaion ID.
        /// </param>
        private void InitElem(IcpSQGlobDataSet sqGlob, short globalInfoID)
        {
            List<ElemParam> list = new List<ElemParam>();
            String filter = String.Format("GlobalInfoID={0}", globalInfoID);
            IcpSQGlobDataSet.ElemParamRow[] rows = (IcpSQGlobDataSet.ElemParamRow[])sqGlob.ElemParam.Select(filter);
            foreach (IcpSQGlobDataSet.ElemParamRow row in rows)
            {
                // Wrappers hold the live rows, so later column edits show through; only the set of
                // rows is fixed at construction.
                list.Add(new ElemParam(row));
            }
            m_elemParam = list.ToArray();
        }

        /// <summary>
        ///Init data in outlier table.
        /// </summary>
        /// <param name="sqGlob">
        /// DataSet object.
        /// </param>
        /// <param name="globalInfoID">
        /// Global informaion ID.
        /// </param>
        private void InitOutlier(IcpSQGlobDataSet sqGlob, short globalInfoID)
        {
            List<OutlierParam> list = new List<OutlierParam>();
            String filter = String.Format("GlobalInfoID={0}", globalInfoID);
            IcpSQGlobDataSet.OutlierParamRow[] rows = (IcpSQGlobDataSet.OutlierParamRow[])sqGlob.OutlierParam.Select(filter);
            foreach (IcpSQGlobDataSet.OutlierParamRow row in rows)
            {
                list.Add(new OutlierParam(row));
            }
            m_outlierParam = list.ToArray();
        }

    }

    /// <summary>
    /// Encapsulated of element parameter.
    /// </summary>
    public class ElemParam
    {
        /// <summary>
        /// ElemParam row.
        /// </summary>
        private IcpSQGlobDataSet.ElemParamRow m_elemRow;

        /// <summary>
        /// Constructor of ElemParam.
        /// </summary>
        /// <param name="elemRow">
        /// ElemParam row object.
        /// </param>
        internal ElemParam(IcpSQGlobDataSet.ElemParamRow elemRow)
        {
            m_elemRow = elemRow;
        }

        /// <summary>
        /// Atom number of element.
        /// </summary>
        public int AtomicNumber
        {
            get
            {
                return m_elemRow.AtomicNumber;
            }
        }

        /// <summary>
        ///Base mass of element.
        /// </summary>
        public int BaseMass
        {
            get
            {
                // -1 marks a null base mass in the row.
                return m_elemRow.IsBaseMassNull() ? -1 : m_elemRow.BaseMass;
            }
        }
   

        /// <summary>
        /// Semi-quant factor of element.
        /// </summary>
        public double SemiqFactor
        {
            get
            {
                // -1 marks a null factor; a real factor of -1 cannot be told apart from this.
                return m_elemRow.IsSemiqFactorNull() ? -1 : m_elemRow.SemiqFactor;
            }
        }

        /// <summary>
        /// Reported mass of element.
        /// </summary>
        public int[] ReportedMass
        {
            get
            {
                // Parses text such as "56,57,56" into [56, 57], removing duplicates and keeping
                // first-seen order.
                char[] splitChar = { ',' };
                List<int> list = new List<int>();
                if (!m_elemRow.IsReportedMassNull())
                {
                    
                    string[] arrTemp = m_elemRow.ReportedMass.Split(splitChar);
                    foreach (string val in arrTemp)
                    {
                        // An empty or non-numeric entry makes Convert.ToInt32 throw; there is no
                        // skipping here.
                        if (!list.Contains(Convert.ToInt32(val)))
                        {
                            list.Add(Convert.ToInt32(val));
                        }
                    }
                }
                return list.ToArray();
            }
        }          
    }

    /// <summary>
    /// Encapsulated of Outlier parameter.
    /// </summary>
    public class OutlierParam
    {
        /// <summary>
        /// OutlierParam row object.
        /// </summary>
        private IcpSQGlobDataSet.OutlierParamRow m_outlierRow;

         /// <summary>
        ///Constructor of OutlierParam.
        /// </summary>
        /// <param name="outlierRow">
        ///OutlierParam row object.
        /// </param>
        internal OutlierParam(IcpSQGlobDataSet.OutlierParamRow outlierRow)
        {
            m_outlierRow = outlierRow;
        }

        /// <summary>
        /// Outlier flag.
        /// </summary>
        public string OutlierFlag
        {
            get
            {
                return m_outlierRow.OutlierFlag;
            }
        }

        /// <summary>
        /// Reference type.
        /// </summary>
        public string ReferenceType
        {
            get
            {
                return m_outlierRow.ReferenceType;
            }
        }

        /// <summary>
        /// Allowance.
        /// </summary>
        public double Allowance
        {
            get
            {
                return m_outlierRow.Allowance;
            }
        }

        /// <summary>
        /// Rejected mass.
        /// </summary>
        public int[] RejectedMass
        {
            get
            {
                char[] splitChar = { ',' };
                List<int> list = new List<int>();
                if (!m_outlierRow.IsRejectedMassNull())
                {
                    string[] arrTemp = m_outlierRow.RejectedMass.Split(splitChar);
                    foreach (string val in arrTemp)
                    {
                        // Same parsing rules as ReportedMass: duplicates are dropped, first-seen
                        // order is kept, and a bad entry throws.
                        if (!list.Contains(Convert.ToInt32(val)))
                        {
                            list.Add(Convert.ToInt32(val));
                        }
                    }
                }
                return list.ToArray();
            }
        }

    }
}
