/*
 * Defines undoable application commands for an ICP batch and its method. They save the batch table
 * or the method, import a method file, set a single data row cell, and set per-sample or
 * per-compound attributes. Each command takes its arguments in the constructor and does its work
 * in Do. Composite commands build their child attribute commands up front. They run the children
 * in list order in Do and Redo, in reverse order in Undo, and dispose them with the parent.
 * Single-value commands record the cell's previous value during Do so that Undo can write it back,
 * with null standing for DBNull.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.IO;
using System.Data;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;
using System.Data.Common;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Saves a batch table under a new file name, then bumps the active batch's data version and
    /// rewrites its QC data, if any, to a path derived from the batch file.
    /// </summary>
    [CommandClassAttribute("IcpSaveBatchTableAs")]
    public sealed class CmdIcpSaveBatchTableAs : IcpAppCommandBase
    {
        private short m_batchId;
        private string m_dataPath;
        private string m_fileName;

        [CommandEntry]
        public CmdIcpSaveBatchTableAs(AppCommandContext context, short batchId, String dataPath, string fileName)
            : base(context)
        {
            this.m_batchId = batchId;
            this.m_dataPath = dataPath;
            this.m_fileName = fileName;
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        /// <summary>
        /// The batch table is saved first. The version bump and the QC save then act on whatever
        /// batch BatchAnalysisContext reports as active, not on a batch looked up by m_batchId.
        /// </summary>
        public override object Do()
        {
            Context.BatchDataSet.SaveBatchTableAs(m_batchId, m_dataPath, m_fileName);
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.Batch batchContext =
                    Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch();
            // Increments by one on each save, so a data version of 3 becomes 4.
            batchContext.BatchAttributes.DataVersion += 1;
            QCDataSetWrapper qCDataSetWrapper = batchContext.BatchQCDataSetWrapper;
            // A batch without QC data skips the QC save entirely, and nothing else in Do depends
            // on it.
            if(qCDataSetWrapper!=null)
            {
                // The QC XML path comes from the file path that Context.BatchFiles holds for
                // m_batchId, so that entry must exist when Do runs.
                string path = QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(Context.BatchFiles[m_batchId].BatchFilePath);
                qCDataSetWrapper.SaveAs(path);
            }
            return null;
        }

        public override object[] GetParameters()
        {
            // Same order as the constructor's arguments after the context, so the recorded
            // parameters can rebuild the command.
            return new object[] { m_batchId, m_dataPath, m_fileName };
        }
    }

    /// <summary>
    /// Imports a method file into the method data set and loads it into the given batch through the
    /// method setup session.
    /// </summary>
    [CommandClassAttribute("IcpImportMethodFromFile")]
    public sealed class CmdIcpImportMethodFromFile : IcpAppCommandBase
    {
        private String pathName;
        private short m_batchId;

        [CommandEntry]
        public CmdIcpImportMethodFromFile(AppCommandContext context, String methodFilePath,short batchId)
            : base(context)
        {
            // Resolved to an absolute path at construction time, so a relative path is resolved
            // against the current directory then, and GetParameters records the absolute form.
            pathName = Path.GetFullPath(methodFilePath);
            m_batchId = batchId;
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        /// <summary>
        /// Order matters: the session is prepared before the file is read into MethodDataSet, and
        /// the batch is loaded from the path only after the import.
        /// </summary>
        public override object Do()
        {
            MethodSetupSession.GetInstance(Context).PrepareToImportMethodFromFile();
            Context.MethodDataSet.ImportFromFile(pathName);
            MethodSetupSession.GetInstance(Context).IcpLoadMethod(pathName, m_batchId);
            Context.MethodDataSet.GetMethodFilePath();
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { pathName,m_batchId};
        }
    }

    /// <summary>
    /// Saves the current method to a path for a batch by delegating to the method setup session.
    /// </summary>
    [CommandClassAttribute("IcpSaveMethodAs")]
    public sealed class CmdIcpSaveMethodAs : IcpAppCommandBase
    {
        private String pathName;
        private short m_batchId;

        [CommandEntry]
        public CmdIcpSaveMethodAs(AppCommandContext context, String path, short batchId)
            : base(context)
        {
            pathName = path;
            m_batchId = batchId;
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        /// <summary>
        /// Performs no work of its own, so any validation or file handling happens inside
        /// IcpSaveMethod.
        /// </summary>
        public override object Do()
        {
            MethodSetupSession.GetInstance(Context).IcpSaveMethod(
                pathName, m_batchId);
            return null;
        }


        public override object[] GetParameters()
        {
            return new object[] { pathName, m_batchId };
        }
    }

    /// <summary>
    /// Base for undoable edits of one column of one row, identified by a data set, a row id and a
    /// column name.
    /// </summary>
    public class CmdIcpSetColumnValueBase : IcpAppCommandBase
    {
        private DataSetBase dataset;
        private RowIdBase rowId;
        private string name;
        private object value;
        /// <summary>
        /// Holds the cell's value as Do found it, with null meaning the cell was DBNull. It stays
        /// unset until Do runs.
        /// </summary>
        private object oldValue;

        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create instances.
        /// </summary>
        internal CmdIcpSetColumnValueBase(AppCommandContext context, DataSetBase datasetBase, RowIdBase row, string columnName, object columnValue)
            : base(context)
        {
            dataset = datasetBase;
            rowId = row;
            name = columnName;
            value = columnValue;
        }

        internal DataSetBase DataSet
        {
            get { return dataset; }
        }

        internal RowIdBase RowId
        {
            get { return rowId; }
        }

        internal object OldValue
        {
            get { return oldValue; }
        }
        public string Name
        {
            get { return name; }
        }
        public object Value
        {
            get { return value; }
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        /// <summary>
        /// Looks up the row before changing anything, so a missing row fails with
        /// NullReferenceException and leaves the data untouched.
        /// </summary>
        public override object Do()
        {
            DataRow row = rowId.FindRow(dataset);
            if (row == null)
            {
                throw new NullReferenceException();
            }

            // Stores DBNull as null because SetColumnValue turns null back into DBNull, so Undo
            // restores an empty cell exactly.
            oldValue = row.IsNull(name) ? null : row[name];

            SetColumnValue(dataset, rowId, name, value);

            return value;
        }

        /// <summary>
        /// Depends on Do having captured oldValue. Undo writes that value back through the same
        /// locked path as Do.
        /// </summary>
        public override object Undo()
        {
            SetColumnValue(dataset, rowId, name, oldValue);
            return oldValue;
        }

        public override object Redo()
        {
            SetColumnValue(dataset, rowId, name, value);
            return value;
        }

        /// <summary>
        /// Always throws, so this command cannot be recorded or replayed by its parameters.
        /// </summary>
        public override object[] GetParameters()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every write takes the lock of Context.BatchDataSet, even when dataSet is a different
        /// data set, so all edits made through this method are serialized on that one lock.
        /// </summary>
        internal void SetColumnValue(DataSetBase dataSet, RowIdBase rowId, String columnName, Object value)
        {
            lock (Context.BatchDataSet.LockObject)
            {
                try
                {
                    DataRow row = rowId.FindRow(dataSet);
                    // Null is written as DBNull.Value because a DataRow column cannot hold a CLR
                    // null.
                    if (value == null)
                    {
                        row[columnName] = DBNull.Value;
                    }
                    else
                    {
                        row[columnName] = value;
                    }
                    // Commits the edit at once, so the row does not stay marked as modified with a
                    // pending original value.
                    row.AcceptChanges();
                }
                catch (ArgumentException e)
                {
                    throw new ApplicationCommandException(e.Message, e);
                }
            }
        }
    }

    /// <summary>
    /// Sets the dilution of several samples. For each sample it also clears the total sample amount
    /// and the sample amount, and it undoes all of these as one unit.
    /// </summary>
    [CommandClassAttribute("IcpSetDilutionAttributes")]
    public class CmdIcpSetDilutionAttributes : IcpAppCommandBase
    {
        private short m_batchId;

        private IDValue[] m_attributes;
        /// <summary>
        /// Keyed by sample ID. Each list holds three child commands in a fixed order: dilution
        /// first, then total sample amount and sample amount cleared to null.
        /// </summary>
        Dictionary<short, List<CmdSetSampleAttribute>> m_cmds;


        [CommandEntry]
        public CmdIcpSetDilutionAttributes(AppCommandContext context, short batchId, IDValue[] attributes)
            : base(context)
        {
            this.m_batchId = batchId;
            this.m_attributes = attributes;

            this.m_cmds = new Dictionary<short, List<CmdSetSampleAttribute>>();
            // A sample ID that appears twice in attributes makes Dictionary.Add throw
            // ArgumentException, so the constructor fails before the command can run.
            foreach (IDValue attribute in attributes)
            {
                List<CmdSetSampleAttribute> commands = new List<CmdSetSampleAttribute>();
                commands.Add(new CmdSetSampleAttribute(context, batchId, attribute.ID,
                    Schema.Batch.Dilution, attribute.Value));
                commands.Add(new CmdSetSampleAttribute(context, batchId, attribute.ID,
                    Schema.Batch.TotalSampleAmount, null));
                commands.Add(new CmdSetSampleAttribute(context, batchId, attribute.ID,
                    Schema.Batch.SampleAmount, null));
                this.m_cmds.Add(attribute.ID, commands);
            }
        }

        /// <summary>
        /// Child commands belong to this command and are disposed with it. The dictionary is then
        /// nulled so a second Dispose call skips the loop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_cmds != null)
                {
                    foreach (short sId in this.m_cmds.Keys)
                    {
                        foreach (AppCommandBase cmd in this.m_cmds[sId])
                        {
                            cmd.Dispose();
                        }
                    }

                    this.m_cmds.Clear();
                    this.m_cmds = null;
                }
            }
            base.Dispose(disposing);
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        public override object Do()
        {
            Object returnVal = null;

            // Samples are handled in dictionary key order. Within each sample, the dilution is set
            // before the two amounts are cleared.
            foreach (short sId in this.m_cmds.Keys)
            {
                List<CmdSetSampleAttribute> cmds = this.m_cmds[sId];
                for (int i = 0; i < cmds.Count; i++)
                {
                    Object ret = cmds[i].Do();
                    // Only the first child's result, the dilution set, is kept. For example, with
                    // samples 4 and 7 the return value is sample 7's dilution result.
                    if (i == 0)
                    {
                        returnVal = ret;
                    }
                }
            }

            return returnVal;
        }

        public override object Undo()
        {
            Object returnVal = null;

            foreach (short sId in this.m_cmds.Keys)
            {
                List<CmdSetSampleAttribute> cmds = this.m_cmds[sId];
                // Within each sample the children are undone in reverse order, so the amounts are
                // restored before the dilution. Samples themselves keep the same order as Do.
                for (int i = cmds.Count - 1; 0 <= i; i--)
                {
                    Object ret = cmds[i].Undo();
                    if (i == 0)
                    {
                        returnVal = ret;
                    }
                }
            }

            return returnVal;
        }

        public override object Redo()
        {
            Object returnVal = null;

            foreach (short sId in this.m_cmds.Keys)
            {
                List<CmdSetSampleAttribute> cmds = this.m_cmds[sId];
                for (int i = 0; i < cmds.Count; i++)
                {
                    Object ret = cmds[i].Redo();
                    if (i == 0)
                    {
                        returnVal = ret;
                    }
                }
            }

            return returnVal;
        }

        /// <summary>
        /// The attribute array is wrapped in IDValuesParameter so the framework can record the
        /// whole array as one parameter.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] {
                this.m_batchId,
                new IDValuesParameter(this.m_attributes)
            };
        }
    }

    /// <summary>
    /// Sets the "Disabled" column for each listed sample through one child command per attribute.
    /// </summary>
    [CommandClassAttribute("IcpSetDisabledAttributes")]
    public class CmdIcpSetDisabledAttributes : IcpAppCommandBase
    {
        private short m_batchId;
        private IDValue[] m_attributes;
        List<CmdSetSampleAttribute> m_cmds;
        static string ColumnKey = "Disabled";

        [CommandEntry]
        public CmdIcpSetDisabledAttributes(AppCommandContext context, short batchId, IDValue[] attributes)
            : base(context)
        {
            this.m_batchId = batchId;
            this.m_attributes = attributes;

            // The children follow the order of attributes. Duplicate sample IDs are allowed here
            // and produce separate child commands.
            this.m_cmds = new List<CmdSetSampleAttribute>();

            foreach (IDValue attribute in attributes)
            {
                this.m_cmds.Add(new CmdSetSampleAttribute(context, batchId, attribute.ID,
                    ColumnKey, attribute.Value));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_cmds != null)
                {
                    foreach (AppCommandBase cmd in this.m_cmds)
                    {
                        cmd.Dispose();
                    }

                    this.m_cmds.Clear();
                    this.m_cmds = null;
                }
            }

            base.Dispose(disposing);
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        /// <summary>
        /// Returns the last child's result. An empty attributes array returns null.
        /// </summary>
        public override object Do()
        {
            object returnVal = null;
            for (int i = 0; i < this.m_cmds.Count; i++)
            {
                returnVal = this.m_cmds[i].Do();
            }
            return returnVal;
        }

        /// <summary>
        /// Reverse order means that when a sample ID appears twice, the earlier entry's child is
        /// undone last.
        /// </summary>
        public override object Undo()
        {
            object returnVal = null;
            for (int i = this.m_cmds.Count - 1; 0 <= i; i--)
            {
                returnVal = this.m_cmds[i].Undo();
            }
            return returnVal;
        }

        public override object Redo()
        {
            object returnVal = null;
            for (int i = 0; i < this.m_cmds.Count; i++)
            {
                returnVal = this.m_cmds[i].Redo();
            }
            return returnVal;
        }

        public override object[] GetParameters()
        {
            return new object[] {
                this.m_batchId,
                new IDValuesParameter(this.m_attributes)
            };
        }

    }

    /// <summary>
    /// Sets the batch level name column for each listed sample, with one child command per
    /// attribute.
    /// </summary>
    [CommandClassAttribute("IcpSetLevelNameAttributes")]
    public class CmdIcpSetLevelNameAttributes : IcpAppCommandBase
    {
        private short m_batchId;
        private IDValue[] m_attributes;
        List<CmdSetSampleAttribute> m_cmds;
        /// <summary>
        /// The column name comes from SchemaConsts.BatchLevelName, unlike the literal column name
        /// used by the disabled-attributes command.
        /// </summary>
        static string ColumnKey = SchemaConsts.BatchLevelName;

        [CommandEntry]
        public CmdIcpSetLevelNameAttributes(AppCommandContext context, short batchId, IDValue[] attributes)
            : base(context)
        {
            this.m_batchId = batchId;
            this.m_attributes = attributes;

            this.m_cmds = new List<CmdSetSampleAttribute>();

            foreach (IDValue attribute in attributes)
            {
                this.m_cmds.Add(new CmdSetSampleAttribute(context, batchId, attribute.ID,
                    ColumnKey, attribute.Value));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_cmds != null)
                {
                    foreach (AppCommandBase cmd in this.m_cmds)
                    {
                        cmd.Dispose();
                    }

                    this.m_cmds.Clear();
                    this.m_cmds = null;
                }
            }

            base.Dispose(disposing);
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        /// <summary>
        /// Returns the last child's result, or null when there are no attributes.
        /// </summary>
        public override object Do()
        {
            object returnVal = null;
            for (int i = 0; i < this.m_cmds.Count; i++)
            {
                returnVal = this.m_cmds[i].Do();
            }
            return returnVal;
        }

        /// <summary>
        /// Children are undone in reverse order, so with duplicate sample IDs the earliest child's
        /// undo runs last.
        /// </summary>
        public override object Undo()
        {
            object returnVal = null;
            for (int i = this.m_cmds.Count - 1; 0 <= i; i--)
            {
                returnVal = this.m_cmds[i].Undo();
            }
            return returnVal;
        }

        public override object Redo()
        {
            object returnVal = null;
            for (int i = 0; i < this.m_cmds.Count; i++)
            {
                returnVal = this.m_cmds[i].Redo();
            }
            return returnVal;
        }

        public override object[] GetParameters()
        {
            return new object[] {
                this.m_batchId,
                new IDValuesParameter(this.m_attributes)
            };
        }
    }

    /// <summary>
    /// Updates master XML settings for one compound across several samples. These are curve fit,
    /// ISTD or calibration level parameters, and the XML is written into the target compound or
    /// calibration row.
    /// </summary>
    [CommandClassAttribute("IcpSetMasterAttribute")]
    public class CmdIcpSetMasterAttribute : IcpAppCommandBase
    {
        private short m_batchId;
        private short[] m_sampleIds;
        private short m_compoundId;
        private short m_levelId;

        private NameValue[] m_attributes;
        /// <summary>
        /// Filled once by CreateCommands in the constructor. Each sample contributes at most one
        /// child command.
        /// </summary>
        List<AppCommandBase> m_cmds;


        [CommandEntry]
        public CmdIcpSetMasterAttribute(AppCommandContext context,
            short batchId, short[] sampleIds, short compoundId, short levelId, NameValue[] attributes)
            : base(context)
        {
            this.m_batchId = batchId;
            this.m_sampleIds = sampleIds;
            this.m_compoundId = compoundId;
            this.m_levelId = levelId;
            this.m_attributes = attributes;

            this.m_cmds = new List<AppCommandBase>();
            CreateCommands();

        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        /// <summary>
        /// Returns the last child's result, or null when CreateCommands produced no children.
        /// </summary>
        public override object Do()
        {
            Object returnVal = null;

            for (int i = 0; i < this.m_cmds.Count; i++)
            {
                returnVal = this.m_cmds[i].Do();
            }
            return returnVal;
        }

        /// <summary>
        /// Works per sample. It reads the row's current master XML, merges each attribute into it
        /// with MasterRawDataCreater, and queues a single command that writes the merged XML back.
        /// The flags start fresh for each sample.
        /// </summary>
        private void CreateCommands()
        {
            String col = String.Empty;
            String xml = String.Empty;
            bool isCalibration = true;
            int i = 0;
            QuantitationDataSet.TargetCompoundRow targetCompound = null;
            bool isMasterCurveFitFactornull = false;
            bool isMasterISTDone = false;
            foreach (short sId in this.m_sampleIds)
            {
                xml = String.Empty;
                col = String.Empty;
                isCalibration = true;
                i = 0;
                targetCompound = null;
                isMasterCurveFitFactornull = false;
                isMasterISTDone = false;

                foreach (NameValue attribute in this.m_attributes)
                {
                    Type masterType = null;
                    // Unknown attribute names make GetXmlItemKey throw ArgumentException, so the
                    // constructor fails.
                    string masterKey = GetXmlItemKey(attribute.Name, ref masterType);
                    if (masterType == typeof(MasterCurveFitFactor))
                    {
                        targetCompound = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                                            m_batchId,
                                            sId,
                                            m_compoundId);
                        if (targetCompound != null)
                        {
                            xml = targetCompound.IsMasterCurveFitFactorNull() ?
                                     String.Empty : targetCompound.MasterCurveFitFactor;
                            col = "MasterCurveFitFactor";

                            // The flag is true when the key is missing from the existing XML or
                            // the new value is null. Each curve-fit attribute overwrites it, so
                            // the last one decides.
                            isMasterCurveFitFactornull = XmlUtil.GetMasterXmlData(xml, masterKey)==null || attribute.Value == null;

                        }
                    }
                    else if (masterType == typeof(MasterISTD))
                    {
                        // Only the first attribute reads the target compound's ISTD XML. Later
                        // ISTD attributes keep merging into the xml already built for this sample.
                        if (i == 0)
                        {
                            targetCompound = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                                            m_batchId,
                                            sId,
                                            m_compoundId);
                            if (targetCompound != null)
                            {
                                xml = targetCompound.IsMasterISTDNull() ?
                                        String.Empty : targetCompound.MasterISTD;
                                col = "MasterISTD";
                                object value = XmlUtil.GetMasterXmlData(xml, MasterISTD.ISTDScope.ToString());
                                // True when the existing ISTD XML has no ISTDScope entry, which
                                // includes an empty string when the column is null.
                                isMasterISTDone = value == null;
                                isMasterCurveFitFactornull = isMasterISTDone || attribute.Value == null;
                            }
                        }
                    }
                    else if (masterType == typeof(MasterCalParam))
                    {
                        // Any calibration attribute switches this sample to a calibration-row
                        // write instead of a target compound write.
                        isCalibration = false;
                        QuantitationDataSet.CalibrationRow calibration = Context.BatchDataSet.Calibration.
                                            FindByBatchIDSampleIDCompoundIDLevelID(m_batchId,
                                                                                   sId,
                                                                                   m_compoundId,
                                                                                   m_levelId);
                        if (calibration != null)
                        {
                            xml = calibration.IsMasterCalParamNull() ?
                                        String.Empty : calibration.MasterCalParam;
                            col = "MasterCalParam";
                            isMasterCurveFitFactornull = XmlUtil.GetMasterXmlData(xml, masterKey) == null || attribute.Value == null;
                        }
                    }
                    // Runs for every attribute, even when no row was found. In that case it merges
                    // into an empty string and col stays empty.
                    xml = XmlUtil.MasterRawDataCreater(xml, masterType, masterKey,
                            attribute.Value);
                    i++;
                    // When ISTDScope already exists, only the first attribute is merged. For
                    // example, attributes [ISTDScope, ISTDCompoundID] against XML that has a scope
                    // stop after ISTDScope.
                    if (col == "MasterISTD" && !isMasterISTDone)
                        break;
                }
                if (isCalibration)
                {
                    // No command is queued when a curve-fit key already existed and the new value
                    // is non-null. The same holds when no row was found and col is still empty.
                    if (isMasterCurveFitFactornull)
                    {
                        m_cmds.Add(new CmdSetTargetCompoundAttribute(Context, m_batchId, sId,
                                m_compoundId, col, xml, false));
                    }
                    else if (col == "MasterISTD")
                    {
                        // Takes the ISTD path when a scope already existed and the first value is
                        // non-null. The scope is set again from the first attribute's value before
                        // the write.
                        xml = XmlUtil.MasterRawDataCreater(xml, typeof(MasterISTD), MasterISTD.ISTDScope.ToString(),
                                                m_attributes[0].Value);

                        m_cmds.Add(new CmdSetTargetCompoundAttribute(Context, m_batchId, sId,
                            m_compoundId, col, xml, false));
                    }
                }
                else
                {
                    // Calibration writes are queued even when no calibration row was found.
                    m_cmds.Add(new CmdSetCalibrationAttribute(Context,
                                                             m_batchId,
                                                             sId,
                                                             m_compoundId,
                                                             m_levelId,
                                                             col, xml, false));
                }
            }
        }

        /// <summary>
        /// Maps an attribute name to its master XML key and reports through masterType which XML
        /// column it belongs to. For example, "LevelEnable" gives MasterCalParam's LevelEnable key.
        /// </summary>
        internal static String GetXmlItemKey(string originalColumnKey, ref Type masterType)
        {
            String key = originalColumnKey;
            switch (key)
            {
                case "CurveFit":
                    {
                        masterType = typeof(MasterCurveFitFactor);
                        return MasterCurveFitFactor.CurveFit.ToString();
                    }
                case "CurveFitOrigin":
                    {
                        masterType = typeof(MasterCurveFitFactor);
                        return MasterCurveFitFactor.CurveFitOrigin.ToString();
                    }
                case "CurveFitWeight":
                    {
                        masterType = typeof(MasterCurveFitFactor);
                        return MasterCurveFitFactor.CurveFitWeight.ToString();
                    }
                case "ISTDCompoundID":
                    {
                        masterType = typeof(MasterISTD);
                        return MasterISTD.ISTDCompoundID.ToString();
                    }
                case "ISTDMZ":
                    {
                        masterType = typeof(MasterISTD);
                        return MasterISTD.ISTDMZ.ToString();
                    }
                case "ISTDScope":
                    {
                        masterType = typeof(MasterISTD);
                        return MasterISTD.ISTDScope.ToString();
                    }
                case "LevelConcentration":
                    {
                        masterType = typeof(MasterCalParam);
                        return MasterCalParam.LevelConcentration.ToString();
                    }
                case "LevelEnable":
                    {
                        masterType = typeof(MasterCalParam);
                        return MasterCalParam.LevelEnable.ToString();
                    }
                default:
                    {
                        throw new ArgumentException(originalColumnKey);
                    }
            }
        }


        /// <summary>
        /// Undoes the children in reverse order of creation, so the last sample's write is undone
        /// first.
        /// </summary>
        public override object Undo()
        {
            Object returnVal = null;

            for (int i = this.m_cmds.Count - 1; 0 <= i; i--)
            {
                returnVal = this.m_cmds[i].Undo();
            }
            return returnVal;
        }

        public override object Redo()
        {
            Object returnVal = null;

            for (int i = 0; i < this.m_cmds.Count; i++)
            {
                returnVal = this.m_cmds[i].Redo();
            }
            return returnVal;
        }

        /// <summary>
        /// Matches the constructor's argument order. The attribute array is wrapped in
        /// NameValuesParameter.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] {
                this.m_batchId,
                this.m_sampleIds,
                this.m_compoundId,
                this.m_levelId,
                new NameValuesParameter(this.m_attributes)
            };
        }
    }

    /// <summary>
    /// Sets one column of an IR denominator row in the method data set and restores the previous
    /// value on Undo.
    /// </summary>
    [CommandClassAttribute("IcpSetMethodIRDenominatorAttribute")]
    public class CmdIcpSetMethodIRDenominatorAttribute : IcpAppCommandBase
    {
        private short m_compoundID;
        private short m_denomitorID;
        private string m_name;
        private object m_value;
        private IRDenominatorRowId m_rowId;
        private object m_oldValue;

        [CommandEntry]
        public CmdIcpSetMethodIRDenominatorAttribute(AppCommandContext context,
                    short compoundId, short denominatorId, string name, object value)
                : base(context)
        {
            this.m_compoundID = compoundId;
            this.m_denomitorID = denominatorId;
            this.m_name = name;
            this.m_value = value;
            // The row is addressed by the compound and denominator IDs, with the first two key
            // parts fixed at -1.
            this.m_rowId = new IRDenominatorRowId((short)(-1), (short)(-1), compoundId, denominatorId);
        }

        MethodDataSet DataSet
        {
            get
            {
                return this.Context.MethodDataSet;
            }
        }
        /// <summary>
        /// Reads the current value lazily when none has been captured yet. Because null is also a
        /// valid captured value, a null old value is read from the row again on each access.
        /// </summary>
        internal object OldValue
        {
            get
            {
                if (this.m_oldValue == null)
                {
                    DataRow row = this.m_rowId.FindRow(DataSet);

                    this.m_oldValue = this.GetOldValue(row);
                }
                return this.m_oldValue;
            }
        }

        public override CommandType Type
        {
            get { return CommandType.Command; }
        }

        public override bool Reversible
        {
            get { return true; }
        }
        public override object Do()
        {
            try
            {
                // BeginChange and EndChange bracket the edit. The finally block makes sure
                // EndChange runs even if FindRow or the assignment throws.
                this.DataSet.BeginChange();
                DataRow row = this.m_rowId.FindRow(DataSet);
                // The old value is captured on every Do, so running Do again overwrites the value
                // that Undo will restore.
                this.m_oldValue = this.GetOldValue(row);
                row[this.m_name] = this.m_value == null ? DBNull.Value : this.m_value;
            }
            finally
            {
                this.DataSet.EndChange();
            }
            return this.m_value;
        }

        /// <summary>
        /// Writes back the value captured by Do, converting null to DBNull. It uses the same
        /// BeginChange and EndChange bracket.
        /// </summary>
        public override object Undo()
        {
            try
            {
                this.DataSet.BeginChange();
                DataRow row = this.m_rowId.FindRow(DataSet);
                row[this.m_name] = this.m_oldValue == null ? DBNull.Value : this.m_oldValue;
            }
            finally
            {
                this.DataSet.EndChange();
            }
            return this.m_oldValue;
        }
        public override object Redo()
        {
            try
            {
                this.DataSet.BeginChange();
                DataRow row = this.m_rowId.FindRow(DataSet);
                row[this.m_name] = this.m_value == null ? DBNull.Value : this.m_value;
            }
            finally
            {
                this.DataSet.EndChange();
            }
            return this.m_value;
        }

        /// <summary>
        /// Converts DBNull to null, so null stands for an empty cell in both m_oldValue and the
        /// return values.
        /// </summary>
        private object GetOldValue(System.Data.DataRow row)
        {
            if (!row.IsNull(this.m_name))
            {
                return row[this.m_name];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Same order as the constructor's arguments after the context.
        /// </summary>
        public override object[] GetParameters()
        {
            return new object[] { this.m_compoundID, this.m_denomitorID, this.m_name, this.m_value };
        }
    }
}
