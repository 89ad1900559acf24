/*
 * Reads one calibration level from a batch and writes its FQ-flagged compounds into the LevelInfo
 * section of an INI-style result file. The batch folder and file name come from the XML path. The
 * batch is opened in a separate AppCommandContext. All the work runs inside the constructor, so
 * the file is written as soon as the object exists. Dispose then closes the batch table and
 * disposes that temporary context. The finalizer path releases nothing, so callers need to call
 * Dispose themselves.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// it helps extracting the fq information from the XML file in tune file folder, 
    /// and write massList.ini file.
    /// </summary>
    public class FQMassListReader : IDisposable
    {
        /// <summary>
        /// temporary context holding the opened batch. Dispose will be called anyways in the end.
        /// </summary>
        private AppCommandContext m_tempContext = null;
        /// <summary>
        /// original context.
        /// </summary>
        private AppCommandContext m_context = null;
        private string m_xmlFullPath;
        private string m_resultFileFullPath;
        /// <summary>
        /// Stays -1 until OpenBatchTable assigns it. WriteResultFile runs its query only when the
        /// id is zero or more, and Dispose closes the table only when it is above zero.
        /// </summary>
        private Int16 m_batchId = -1;
        /// <summary>
        /// Matched as text against the LevelName column; for example, level 2 becomes LevelName='2'
        /// in the row filter.
        /// </summary>
        private int m_calibLevel = 1;

        /// <summary>
        /// Each per-compound key gets a 1-based counter suffix, such as Mass1, Name1, Mass2.
        /// NumElems carries no suffix and holds the final count.
        /// </summary>
        private const string Sect_LevelInfo = "LevelInfo";
        private const string Key_TuneStep = "Step";
        private const string Key_Mass = "Mass";
        private const string Key_Conc = "Conc";
        private const string Key_Name = "Name";
        private const string Key_Unit = "Unit";
        private const string Key_IstdFlag = "ISTDFlag";
        private const string Key_NumElems = "NumElems";

        public FQMassListReader(AppCommandContext context, string xmlFullPath, string resultFileFullPath, int calibLevel)
        {
            string batchFolder = null;
            string batchFile = null;

            m_context = context;
            m_xmlFullPath = xmlFullPath;
            m_resultFileFullPath = resultFileFullPath;
            m_calibLevel = calibLevel;

            // Takes the grandparent folder of the XML file as the batch folder. For example,
            // C:\B\X\file.xml gives batch folder C:\B and batch file file.xml.
            batchFolder = Path.GetDirectoryName(Path.GetDirectoryName(xmlFullPath));
            batchFile = Path.GetFileName(xmlFullPath);
            m_tempContext = new AppCommandContext();
            // Copies the caller's number format so that values in the temporary context use the
            // same format.
            m_tempContext.NumberFormat = context.NumberFormat;
            m_batchId = m_tempContext.BatchDataSet.OpenBatchTable(batchFolder, batchFile, true);

            // Runs before the constructor returns, so the result file is complete once
            // construction finishes.
            WriteResultFile(m_tempContext, m_batchId, m_resultFileFullPath, m_calibLevel);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~FQMassListReader()
        {
            Dispose(false);
        }

        /// <summary>
        /// Implementation of IDisposable.Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Closes context (executor), then disposes of this object.
        /// </summary>
        /// <param name="disposing">true when disposing, false when finalizing.</param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {                
                if (m_tempContext != null)
                {
                    // Closes the batch table only when an id above zero was recorded. The
                    // temporary context is disposed in either case.
                    if (m_tempContext.BatchDataSet != null && m_batchId > 0)                    
                        m_tempContext.BatchDataSet.CloseBatchTable(m_batchId);                    
                    m_tempContext.Dispose();
                }
            }
        }

        private void WriteResultFile(AppCommandContext tempContext, Int16 batchId, string resultFileFullPath, int level)
        {
            // When this guard fails, nothing is written to the file, not even NumElems.
            if (tempContext != null && tempContext.BatchDataSet != null && batchId >= 0)
            {
                // CalibrationID is fixed at 0 and the level is quoted as a string. With batch 5
                // and level 2 the filter reads BatchID=5 AND CalibrationID=0 AND LevelName='2'.
                string strFilter = string.Format("BatchID={0} AND CalibrationID={1} AND LevelName='{2}'",
                                                        batchId, 0, level);
                QuantitationDataSet.CalibrationRow[] calRows =
                    (QuantitationDataSet.CalibrationRow[])tempContext.BatchDataSet.Calibration.Select(strFilter);
                string compoundName, unit, conc, istdFlag;
                QuantitationDataSet.TargetCompoundRow[] tcRows;
                int count = 0;
                foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
                {
                    strFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                                batchId, calRow.SampleID, calRow.CompoundID);
                    tcRows =
                    (QuantitationDataSet.TargetCompoundRow[])tempContext.BatchDataSet.TargetCompound.Select(strFilter);

                    // A calibration row counts only when exactly one target compound matches it
                    // and that compound's FQUsedFlag is set and true. No match, or several
                    // matches, skips the row and leaves the counter unchanged.
                    if (tcRows.Length == 1 && !tcRows[0].IsFQUsedFlagNull() && tcRows[0].FQUsedFlag)
                    {
                        // Incremented before the keys are written, so the first accepted compound
                        // gets suffix 1.
                        count++;

                        if (tcRows[0].IsCompoundNameNull())
                            compoundName = "";
                        else
                            compoundName = tcRows[0].CompoundName;

                        // The stored unit text is parsed into a ConcentrationUnits member and then
                        // localized. Enum.Parse throws if the text names no member.
                        if (tcRows[0].IsConcentrationUnitsNull())
                            unit = "";
                        else
                            unit = EnumUtils.LocalizeEnumString(
                                (ConcentrationUnits)Enum.Parse(typeof(ConcentrationUnits), tcRows[0].ConcentrationUnits));

                       if (calRow.IsLevelConcentrationNull())
                            conc = "";
                        else
                            conc = calRow.LevelConcentration.ToString();

                        // Writes "1" only when the flag is present and true; a null flag writes
                        // "0".
                        if (!tcRows[0].IsISTDFlagNull() && tcRows[0].ISTDFlag)
                            istdFlag = "1";
                        else
                            istdFlag = "0";
                        IcpIniFile.WritePrivateProfileString(Sect_LevelInfo,
                            Key_Mass + count.ToString(), tcRows[0].MZ.ToString(), resultFileFullPath);                        
                        IcpIniFile.WritePrivateProfileString(Sect_LevelInfo,
                            Key_TuneStep + count.ToString(), tcRows[0].TuneStep.ToString(), resultFileFullPath);
                        IcpIniFile.WritePrivateProfileString(Sect_LevelInfo,
                            Key_Name + count.ToString(), compoundName, resultFileFullPath);
                        IcpIniFile.WritePrivateProfileString(Sect_LevelInfo,
                            Key_Unit + count.ToString(), unit, resultFileFullPath);
                        IcpIniFile.WritePrivateProfileString(Sect_LevelInfo,
                            Key_Conc + count.ToString(), conc, resultFileFullPath);
                        IcpIniFile.WritePrivateProfileString(Sect_LevelInfo,
                            Key_IstdFlag + count.ToString(), istdFlag, resultFileFullPath);
                    }
                }
                // Written after the loop, even when the count is zero, so readers know how many
                // numbered entries exist. For example, two accepted compounds give Mass1 and Mass2
                // entries and NumElems=2.
                IcpIniFile.WritePrivateProfileString(Sect_LevelInfo, 
                    Key_NumElems, count.ToString(), resultFileFullPath);                
            }
        }  
    }
}
