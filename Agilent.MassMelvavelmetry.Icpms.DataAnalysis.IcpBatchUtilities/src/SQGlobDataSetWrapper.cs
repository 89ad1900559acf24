using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Xml.XPath;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Read and write SQGlobal XML file and manage the calculation parameters of semi-quant. 
    /// </summary>
    public class SQGlobDataSetWrapper
    {
        /// <summary>
        /// SQGlobal xml file name 
        /// </summary>
        internal const string SQGLOB_FILE = @"icpsqglobalparams.xml";

        /// <summary>
        /// Dataset for read/edit file
        /// </summary>
        internal IcpSQGlobDataSet m_sqgbDataSet;
        /// <summary>
        /// Current file path
        /// </summary>
        internal String m_xmlPath;

        /// <summary>
        /// The instance storage.
        /// </summary>
        internal static Dictionary<AppCommandContext, SQGlobDataSetWrapper> instanceStorage;
        /// <summary>
        /// instance shared among versions.
        /// </summary>
        internal static SQGlobDataSetWrapper theInstance;

        /// <summary>
        /// SqGlobalInfo object.
        /// </summary>
        internal SqGlobalInfo m_SqInfoObj;
        /// <summary>
        /// Sqglobsl Attributes
        /// </summary>
        internal IcpSQGlobAttributes m_sqGlobAttributes;


        /// <summary>
        /// Abolished! Get instance by instance storage or global instance.
        /// </summary>
        /// <returns></returns>
        [Obsolete("Abolished! Get instance by instance storage or global instance.")]
        public static SQGlobDataSetWrapper GetInstance()
        {
            // Returns whatever the single-context overload of StartEditSQGlob last stored; it is
            // null before that call and again after EndEditSQGlob().
            return theInstance;
        }

        /// <summary>
        /// Get instance by command context.
        /// </summary>
        /// <param name="context">commitCommand context.</param>
        /// <returns></returns>
        public static SQGlobDataSetWrapper GetInstance(AppCommandContext context)
        {
            // Returns null rather than throwing when StartEditSQGlob was never called for this
            // context or EndEditSQGlob has already removed it.
            if (instanceStorage != null && instanceStorage.ContainsKey(context))
            {
                return instanceStorage[context];
            }
            return null;
        }

        /// <summary>
        /// Start to edit SQGlob file
        /// </summary>
        /// <param name="xmlFullPath">The full path of Sqglob file,null is to open default file</param>
        public static void StartEditSQGlob(string xmlFullPath)
        {
            if (xmlFullPath == null) {

                // A null path falls back to the configured settings file path; an explicit path is
                // used unchanged.
                xmlFullPath = SQConfiguration.SQSettingFilaPath;
                
            }

            // Fails before any wrapper is built, so a missing file leaves the previous shared
            // instance in place.
            if (!File.Exists(xmlFullPath))
            {
                throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_SQFileNotFound, xmlFullPath));
            }
            // Each call replaces the shared instance, discarding any unsaved edits held by the
            // previous one.
            theInstance = new SQGlobDataSetWrapper(xmlFullPath);            
        }

        /// <summary>
        /// Start to edit SQGlob file.
        /// </summary>
        /// <param name="xmlFullPath">The path of Sqglob file,null is to open default file.</param>
        /// <param name="context">AppCommandContext</param>
        public static void StartEditSQGlob(string xmlFullPath, AppCommandContext context)
        {
            if (xmlFullPath == null)
            {
                xmlFullPath = SQConfiguration.SQSettingFilaPath;
            }

            if (!File.Exists(xmlFullPath))
            {
                throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, Resources.Msg_SQFileNotFound, xmlFullPath));
            }

            // The storage is created lazily on first use, so the lookup and end methods must
            // tolerate it being null.
            if (instanceStorage == null)
            {
                instanceStorage = new Dictionary<AppCommandContext, SQGlobDataSetWrapper>();
            }
            // A context that is already registered keeps its existing wrapper, and the path passed
            // in is ignored; call EndEditSQGlob(context) first to reload.
            if (!instanceStorage.ContainsKey(context))
            {
                SQGlobDataSetWrapper gDataSetWr = new SQGlobDataSetWrapper(xmlFullPath);
                instanceStorage.Add(context, gDataSetWr);
            }
        }

        /// <summary>
        /// End to edit SQGlob file
        /// </summary>
        public static void EndEditSQGlob()
        {
            theInstance = null;
        }

        /// <summary>
        /// End to edit SQGlob file by appcommandContext.
        /// </summary>
        /// <param name="context">AppCommandContext.</param>
        public static void EndEditSQGlob(AppCommandContext context)
        {
            // Ending an unknown context is a no-op; the file is not saved here, so unsaved edits
            // are dropped.
            if (instanceStorage != null && instanceStorage.ContainsKey(context))
            {
                instanceStorage.Remove(context);
            }
        }
        /// <summary>
        /// Constructor of  DataSetWrapper
        /// </summary>
        /// <param name="xmlFullPath">SQGlob file path</param>
        private SQGlobDataSetWrapper(string xmlFullPath)
        {
            // The attributes object must exist before ReadXml, because SQGlobReader fills it in
            // while the root element is being read.
            m_sqGlobAttributes = new IcpSQGlobAttributes();
            
            //Inital dataset
            m_sqgbDataSet = new IcpSQGlobDataSet();
            // Read from xml file.
            using (SQGlobReader reader = new SQGlobReader(xmlFullPath, this))
            {
                // DataVersion is parsed from the root element attribute during this read, through
                // the reader's MoveToAttribute override.
                m_sqgbDataSet.ReadXml(reader);
            }
            // -1 means the file had no DataVersion attribute; it is clamped so the first save
            // writes version 1.
            if (m_sqGlobAttributes.DataVersion < 0)
            {
                m_sqGlobAttributes.DataVersion = 0;
            }
            m_xmlPath = xmlFullPath;
            // Built only after the dataset is loaded; call it again after rows change, because
            // SqGlobalInfo takes its element and outlier lists once, at construction.
            ReNewSqInfoObj();



        }


        /// <summary>
        /// Dataset read from SQ global file.
        /// </summary>
        public IcpSQGlobDataSet SQGlobDataSet
        {
            get
            {
                return m_sqgbDataSet;
            }
        }

        /// <summary>
        /// SqGlobalInfo object.
        /// </summary>
        public SqGlobalInfo SqInfoObj
        {
            get
            {
                return m_SqInfoObj;
            }
        }

        /// <summary>
        /// SqglobAttributes
        /// </summary>
        public IcpSQGlobAttributes SQGlobAttributes
        {
            get { return m_sqGlobAttributes; }
        }

        /// <summary>
        /// File path read from sqglob file.
        /// </summary>
        public string XmlPath
        {
            get
            {
                return m_xmlPath;
            }
        }

        /// <summary>
        /// Current isp sqglob file full path
        /// </summary>
        public static string CurrentQCGlobPath
        {
            get
            {
                // Always the configured default path, not the path this instance was opened from
                // (see XmlPath).
                return SQConfiguration.SQSettingFilaPath;
            }
        }

        /// <summary>
        /// Save the modified data to file which has been edited.
        /// </summary>
        public void Save()
        {
           
            // Writes back to the path last loaded or saved, which SaveAs updates.
            this.SaveAs(m_xmlPath);
        }

        /// <summary>
        /// Save the file locatted in specified path.
        /// </summary>
        /// <param name="xmlFullPath">The specified full path</param>
        public void SaveAs(string xmlFullPath)
        {
            //Write XML.
            using (SQGlobWriter writer = new SQGlobWriter(xmlFullPath, Encoding.Default, this))
            {
                writer.WriteStartDocument();
                // Indentation is set after the declaration; it only affects the elements that
                // follow.
                writer.Formatting = Formatting.Indented;
                m_sqgbDataSet.WriteXml(writer);

                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
                // The path is recorded only after a successful write, so a failed SaveAs leaves
                // Save pointing at the old file.
                m_xmlPath = xmlFullPath;
            }

        }

        /// <summary>
        /// Get QC global information by global information id.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <returns>
        /// Global information row of DataSet .
        /// </returns>
        public IcpSQGlobDataSet.SqGlobalInfoRow GetGlobalInfoRow(short globalInfoID)
        {
            // Ids are numeric, so the filter needs no quoting; only the first match is returned
            // when several rows share the id.
            String filter = String.Format("GlobalInfoID={0}", globalInfoID);
            IcpSQGlobDataSet.SqGlobalInfoRow[] rows = (IcpSQGlobDataSet.SqGlobalInfoRow[])m_sqgbDataSet.SqGlobalInfo.Select(filter);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Get element parameter by id.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <param name="elemParamID">
        /// Element parameter id.
        /// </param>
        /// <returns>
        /// Element parameter row in wrapper.
        /// </returns>
        public IcpSQGlobDataSet.ElemParamRow GetElemParamRow(short globalInfoID, short elemParamID)
        {
            String filter = String.Format("GlobalInfoID={0} AND ElemParamID={1}", globalInfoID, elemParamID);
            IcpSQGlobDataSet.ElemParamRow[] rows = (IcpSQGlobDataSet.ElemParamRow[])m_sqgbDataSet.ElemParam.Select(filter);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Get element parameter by atom number.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <param name="atmicNumber">
        /// Atom number.
        /// </param>
        /// <returns>
        /// Element parameter row.
        /// </returns>
        public IcpSQGlobDataSet.ElemParamRow GetElemParamRow(short globalInfoID, int atmicNumber)
        {
            // Same table as the element id lookup; this overload is chosen when an int rather than
            // a short is passed.
            String filter = String.Format("GlobalInfoID={0} AND AtomicNumber={1}", globalInfoID, atmicNumber);
            IcpSQGlobDataSet.ElemParamRow[] rows = (IcpSQGlobDataSet.ElemParamRow[])m_sqgbDataSet.ElemParam.Select(filter);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Get outlier parameter by outlier id.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <param name="outlierParamID">
        /// Outlier parameter id.
        /// </param>
        /// <returns>
        /// Outlier parameter row in wrapper.
        /// </returns>
        public IcpSQGlobDataSet.OutlierParamRow GetOutlierParamRow(short globalInfoID, short outlierParamID)
        {
            String filter = String.Format("GlobalInfoID={0} AND OutlierParamID={1}", globalInfoID, outlierParamID);
            IcpSQGlobDataSet.OutlierParamRow[] rows = (IcpSQGlobDataSet.OutlierParamRow[])m_sqgbDataSet.OutlierParam.Select(filter);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Get outlier parameter by outlier column.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <param name="outlierColumn">
        /// Outlier column.
        /// </param>
        /// <returns>
        /// Outlier parameter row in wrapper.
        /// </returns>
        public IcpSQGlobDataSet.OutlierParamRow GetOutlierParamRow(short globalInfoID, ushort outlierColumn)
        {
            // A ushort argument selects this overload instead of the lookup by OutlierParamID, so
            // cast carefully at call sites.
            String filter = String.Format("GlobalInfoID={0} AND OutlierColumn={1}", globalInfoID, outlierColumn);
            IcpSQGlobDataSet.OutlierParamRow[] rows = (IcpSQGlobDataSet.OutlierParamRow[])m_sqgbDataSet.OutlierParam.Select(filter);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Set value for the specified columns in the specified global information rows. 
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information table row id.
        /// </param>
        /// <param name="name">
        /// Column name.
        /// </param>
        /// <param name="value">
        /// Column value.
        /// </param>
        public void SetGlobalInfoRowAttributes(short[] globalInfoID, string name, object value)
        {          
            // Ids with no matching row are skipped silently; an empty array only accepts pending
            // changes.
            foreach (short id in globalInfoID)
            {
                IcpSQGlobDataSet.SqGlobalInfoRow globalInfoRow = GetGlobalInfoRow(id);
                if (globalInfoRow != null)
                {
                    globalInfoRow[name] = value;
                }
            }
            // Accepting changes clears row states, so the dataset no longer reports these edits as
            // pending.
            m_sqgbDataSet.AcceptChanges();
        }

        /// <summary>
        /// Set value for the specified columns in the specified element parameter rows.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <param name="elemParamID">
        /// Element parameter id.
        /// </param>
        /// <param name="name">
        /// Column name.
        /// </param>
        /// <param name="value">
        /// Column value.
        /// </param>
        public void SetElemParamRowAttributes(short globalInfoID, short[] elemParamID, string name, object value)
        {
            
            foreach (short id in elemParamID)
            {
                IcpSQGlobDataSet.ElemParamRow elemRow = GetElemParamRow(globalInfoID, id);
                if (elemRow != null)
                {
                    // Only these two columns map null to DBNull, so clearing them makes the
                    // ElemParam getters return -1.
                    if ((name != "BaseMass") && (name != "SemiqFactor"))
                    {
                        elemRow[name] = value;
                    }
                    else
                    {
                        if (value == null)
                        {
                            elemRow[name] = DBNull.Value;
                        }
                        else
                        {
                            elemRow[name] = value;
                        }
                    }
                }
            }
            m_sqgbDataSet.AcceptChanges();
        }

        /// <summary>
        /// Set value for the specified column in the specified outlier parameter rows.
        /// </summary>
        /// <param name="globalInfoID">
        /// Global information id.
        /// </param>
        /// <param name="outlierParamID">
        ///Outlier parameter id.
        /// </param>
        /// <param name="name">
        /// Column name.
        /// </param>
        /// <param name="value">
        /// Column value.
        /// </param>
        public void SetOutlierParamRowAttributes(short globalInfoID, short[] outlierParamID, string name, object value)
        {
            
            foreach (short id in outlierParamID)
            {
                IcpSQGlobDataSet.OutlierParamRow outlierParamRow = GetOutlierParamRow(globalInfoID, id);
                if (outlierParamRow != null)
                {
                    outlierParamRow[name] = value;
                }
            }
            m_sqgbDataSet.AcceptChanges();
        }
        /// <summary>
        /// Make a new Sqglobal info object.
        /// </summary>
        public void ReNewSqInfoObj() {

            // Always wraps GlobalInfoID 0; other global info ids are reachable only through the
            // row lookup methods.
            m_SqInfoObj = new SqGlobalInfo(m_sqgbDataSet, 0);   
        }
    }
}
