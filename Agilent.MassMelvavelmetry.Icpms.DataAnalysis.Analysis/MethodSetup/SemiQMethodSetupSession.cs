/*
 * Holds one semi-quantitative method setup per AppCommandContext in a static registry:
 * StartMethodSetup creates and registers a session, GetInstance looks it up, and EndMethodSetup
 * clears it and unregisters it. A session keeps analyte and internal-standard (ISTD) entries keyed
 * by atomic number, plus an ISTD mode string. These entries are filled from XML parameter strings
 * stored on batch rows, edited through the Add, Remove and Set methods, and written back to every
 * row of a batch by IcpApplyMethodToAllSamples. The session also builds MassInfo lists from the
 * reported isotope masses in the SQ glob data, and copies CPS and peak rows between target
 * compound rows that share a mass. InitSession starts an SQ glob edit for the context and
 * EndMethodSetup ends it, so every started session must be ended.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class SemiQMethodSetupSession
    {
        /// <summary>
        /// Registry shared by all sessions. StartMethodSetup adds an entry and EndMethodSetup
        /// removes it; while a context has no entry, GetInstance throws.
        /// </summary>
        private static Dictionary<AppCommandContext, SemiQMethodSetupSession> setupSessions = new Dictionary<AppCommandContext, SemiQMethodSetupSession>();

        /// <summary>
        /// The context this session is registered under; it supplies the batch data set and batch
        /// files, and it is the key removed in EndMethodSetup.
        /// </summary>
        private AppCommandContext context;
        /// <summary>
        /// Analyte entries, keyed by the atomic number they were added or read with;
        /// GetSemiqMassInfo lists them before the ISTD entries.
        /// </summary>
        private Dictionary<int, MethodSQElement> m_analyteList;
        /// <summary>
        /// ISTD entries keyed by atomic number; an atomic number may appear both here and in the
        /// analyte list.
        /// </summary>
        private Dictionary<int, MethodSQISTD> m_istdList;
        private IcpElemDatabase m_elemDatabase;
        /// <summary>
        /// Holds the name of an SQISTDModes member (AllElements by default). WriteParamToXmlStr
        /// writes per-element ISTD concentration and unit only when it equals AllElements.
        /// </summary>
        private string m_istdMode;
        /// <summary>
        /// SQ glob wrapper taken in InitSession; it supplies the reported masses, the ElemParam
        /// list and the default ISTD unit.
        /// </summary>
        private SQGlobDataSetWrapper m_globInfo;

        /// <summary>
        /// The constructor runs InitSession before the session is registered, so if initialization
        /// throws, the context stays unregistered and StartMethodSetup can be called again.
        /// </summary>
        public static SemiQMethodSetupSession StartMethodSetup(AppCommandContext context)
        {
            if (setupSessions.ContainsKey(context))
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_SetupAlreadyStarted);
            }

            SemiQMethodSetupSession setupSession = new SemiQMethodSetupSession(context);
            setupSessions[context] = setupSession;
            return setupSession;
        }

        /// <summary>
        /// Throws instead of returning null when the context has no session, so a caller cannot
        /// tell "not started" from a lookup failure without catching or calling IsActive first.
        /// </summary>
        public static SemiQMethodSetupSession GetInstance(AppCommandContext context)
        {
            if (!setupSessions.ContainsKey(context))
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_SetupNotStarted);
            }

            return setupSessions[context];
        }

        public static bool IsActive(AppCommandContext context)
        {
            return setupSessions.ContainsKey(context);
        }

        /// <summary>
        /// Protected, so new sessions are created only through StartMethodSetup or a derived type,
        /// and each one gets its lists and glob edit from InitSession.
        /// </summary>
        protected SemiQMethodSetupSession(AppCommandContext context)
        {
            this.context = context;
            InitSession(context);
        }

        /// <summary>
        /// Returns a new list built from the keys, so callers may change it without affecting the
        /// session. The order is the dictionary's enumeration order, not sorted.
        /// </summary>
        public List<int> AtomicNumbers 
        {
            get
            {
                List<int> atomicNumbers = new List<int>();

                foreach (int atomicNumber in m_analyteList.Keys)
                {
                    atomicNumbers.Add(atomicNumber);
                }

                return atomicNumbers;
            }
        }

        /// <summary>
        /// Same copying rule as AtomicNumbers, applied to the ISTD entries.
        /// </summary>
        public List<int> ISTDAtomicNumbers
        {
            get
            {
                List<int> atomicNumbers = new List<int>();

                foreach (int atomicNumber in m_istdList.Keys)
                {
                    atomicNumbers.Add(atomicNumber);
                }

                return atomicNumbers;
            }
        }

        public string ISTDMode
        {
            get
            {
                return m_istdMode;
            }
        }
        /// <summary>
        /// After this call both lists are null, so the instance must not be used again: any member
        /// that reads them throws NullReferenceException. Removing the registry entry lets
        /// StartMethodSetup create a fresh session for the same context.
        /// </summary>
        public void EndMethodSetup()
        {
            m_analyteList = null;
            m_istdList = null;
            m_elemDatabase = null;
            m_istdMode = null;
            SQGlobDataSetWrapper.EndEditSQGlob(context);
            setupSessions.Remove(context);
        }

        /// <summary>
        /// Returns null for an atomic number not in the analyte list instead of throwing.
        /// </summary>
        public MethodSQElement GetMethodSQElement(int atomicNumber)
        {
            if (m_analyteList.ContainsKey(atomicNumber))
            {
                return m_analyteList[atomicNumber];
            }

            return null;
        }

        public MethodSQISTD GetMethodSQISTD(int atomicNumber)
        {
            if (m_istdList.ContainsKey(atomicNumber))
            {
                return m_istdList[atomicNumber];
            }

            return null;
        }


        /// <summary>
        /// The new entry takes its symbol from the element database and a PPB unit; its
        /// concentration is left as MethodSQElement initializes it. Dictionary.Add throws
        /// ArgumentException if this atomic number is already present.
        /// </summary>
        public void AddMethodSQElement(int atomicNumber)
        {
            MethodSQElement sqe = new MethodSQElement();

            ElementData eleData = m_elemDatabase.GetElementData(atomicNumber);
            sqe.atomicNumber = atomicNumber;
            sqe.ElementName = eleData.SymbolName;
            sqe.Unit = SQConcentrationUnits.PPB.ToString();

            m_analyteList.Add(atomicNumber, sqe);
        }

        /// <summary>
        /// Same as AddMethodSQElement, except the unit comes from GetISTDDefaultUnit, which is the
        /// glob ConcUnit when one is set.
        /// </summary>
        public void AddMethodSQISTD(int atomicNumber)
        {
            MethodSQISTD sqe = new MethodSQISTD();

            ElementData eleData = m_elemDatabase.GetElementData(atomicNumber);
            sqe.atomicNumber = atomicNumber;
            sqe.ElementName = eleData.SymbolName;
            sqe.Unit = GetISTDDefaultUnit();

            m_istdList.Add(atomicNumber, sqe);
        }

        /// <summary>
        /// Removing an atomic number that is not present does nothing.
        /// </summary>
        public void RemoveMethodSQElement(int atomicNumber)
        {
            if (m_analyteList.ContainsKey(atomicNumber))
            {
                m_analyteList.Remove(atomicNumber);
            }
        }

        public void RemoveMethodSQISTD(int atomicNumber)
        {
            if (m_istdList.ContainsKey(atomicNumber))
            {
                m_istdList.Remove(atomicNumber);
            }
        }

        /// <summary>
        /// The name must be the exact name of an SQFactorCorrectionParametersXmlItems member, or
        /// Enum.Parse throws ArgumentException. The casts unbox, so the value must already be a
        /// boxed int, double or string to match the item; a boxed float for a concentration throws
        /// InvalidCastException. Atomic numbers not in the list are skipped, and other items are
        /// ignored.
        /// </summary>
        public void SetMethodSQElementAttributes(int[] atomicNumbers, string name, object value)
        {
            SQFactorCorrectionParametersXmlItems sqItem = (SQFactorCorrectionParametersXmlItems)Enum.Parse(
                    typeof(SQFactorCorrectionParametersXmlItems), name);

            foreach (int atomicNumber in atomicNumbers)
            {
                if (m_analyteList.ContainsKey(atomicNumber))
                {
                    // Changing the atomic number updates only the entry's field, not its
                    // dictionary key, so later lookups still use the old number.
                    switch (sqItem)
                    {
                        case SQFactorCorrectionParametersXmlItems.StdElementN_AtomicNumber:
                            m_analyteList[atomicNumber].atomicNumber = (int)value;
                            break;

                        case SQFactorCorrectionParametersXmlItems.StdElementN_Concentration:
                            m_analyteList[atomicNumber].Conc = (double)value;
                            break;

                        case SQFactorCorrectionParametersXmlItems.StdElementN_Unit:
                            m_analyteList[atomicNumber].Unit = (string)value;
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the name against SQISTDCorrectionParametersXmlItems with the same exact-name and
        /// unboxing rules as the analyte setter.
        /// </summary>
        public void SetMethodSQISTDAttributes(int[] atomicNumbers, string name, object value)
        {
            SQISTDCorrectionParametersXmlItems sqItem = (SQISTDCorrectionParametersXmlItems)Enum.Parse(
                    typeof(SQISTDCorrectionParametersXmlItems), name);

             // The mode is a session-wide setting, so atomicNumbers is ignored in this case; value
             // must be a string.
             if ( SQISTDCorrectionParametersXmlItems.ISTDMode == sqItem )
             {
                 m_istdMode = (string) value;
             }
             else
             {

                foreach (int atomicNumber in atomicNumbers)
                {
                    if (m_istdList.ContainsKey(atomicNumber))
                    {
                        switch (sqItem)
                        {
                            case SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber:
                                m_istdList[atomicNumber].atomicNumber = (int)value;
                                break;

                            case SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration:
                                m_istdList[atomicNumber].Conc = (double)value;
                                break;

                            case SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit:
                                m_istdList[atomicNumber].Unit = (string)value;
                                break;
                            
                            default:
                                break;
                        }
                    }
                }
             }
        }

        /// <summary>
        /// If the row is missing, or either column is null, the matching string stays null.
        /// ReadParamFromXmlStr then leaves that list empty, because it clears both lists first. Any
        /// failure, including one from parsing, is rethrown as ApplicationCommandException with the
        /// original as the inner exception.
        /// </summary>
        public void ImportMethodFromBatchSample(BatchDataSet batchDataSet, short batchId, short sampleId)
        {
            string analyteSetupStr = null;
            string istdSetupStr = null;
            try
            {
                QuantitationDataSet.BatchRow sampleRow = batchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
                if (null != sampleRow)
                {
                    if (!sampleRow.IsSQFactorCorrectionParametersNull())
                    {
                        analyteSetupStr = sampleRow.SQFactorCorrectionParameters;
                    }
                    if (!sampleRow.IsSQISTDCorrectionParametersNull())
                    {
                        istdSetupStr = sampleRow.SQISTDCorrectionParameters;
                    }
                }
                ReadParamFromXmlStr(analyteSetupStr, istdSetupStr);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_FailedToLoadFromBatchSample, ex);
            }

        }

        /// <summary>
        /// First searches the batches already open in the context for the same path and file name;
        /// if one matches, its method sample is read. Otherwise the batch is opened in a separate
        /// context. Failures are not wrapped here, unlike in ImportMethodFromBatchSample.
        /// </summary>
        public void ImportMethodFromBatchFile(String batchDataPath, String batchFileName)
        {
            string analyteSetupStr = null;
            string istdSetupStr = null;
            QuantitationDataSet.BatchRow methodRow = null;
            foreach (BatchFile batchFile in context.BatchFiles)
            {
                if (batchFile.DataPath == batchDataPath && batchFile.FileName == batchFileName)
                {
                    methodRow = context.BatchDataSet.GetMethodSample(batchFile.ID);
                    if (null != methodRow)
                    {
                        if (!methodRow.IsSQFactorCorrectionParametersNull())
                        {
                            analyteSetupStr = methodRow.SQFactorCorrectionParameters;
                        }
                        if (!methodRow.IsSQISTDCorrectionParametersNull())
                        {
                            istdSetupStr = methodRow.SQISTDCorrectionParameters;
                        }
                    }
                    // Runs even when the open batch has no method sample; both strings are then
                    // null, and the session ends up with no analytes and no ISTDs.
                    ReadParamFromXmlStr(analyteSetupStr, istdSetupStr);
                    return;
                }
            }

            //open source batch
            {
                // A separate context loads the opened batch into its own BatchDataSet rather than
                // into the session context's; only the number format is copied over.
                AppCommandContext setupContext = new AppCommandContext();
                setupContext.NumberFormat = context.NumberFormat;
                {
                    short batchId = setupContext.BatchDataSet.OpenBatchTable(batchDataPath, batchFileName, true);

                    methodRow = setupContext.BatchDataSet.GetMethodSample(batchId);
                    if (null == methodRow)
                    {
                        // When the opened batch has no method sample, the first row of its Batch
                        // table is used instead, provided the table has any rows.
                        QuantitationDataSet.BatchRow[] brows = (QuantitationDataSet.BatchRow[])setupContext.BatchDataSet.Batch.Select();
                        if (brows.Length > 0)
                        {
                            methodRow = brows[0];
                        }
                    }

                    if (null != methodRow)
                    {
                        if (!methodRow.IsSQFactorCorrectionParametersNull())
                        {
                            analyteSetupStr = methodRow.SQFactorCorrectionParameters;
                        }
                        if (!methodRow.IsSQISTDCorrectionParametersNull())
                        {
                            istdSetupStr = methodRow.SQISTDCorrectionParameters;
                        }
                    }

                    ReadParamFromXmlStr(analyteSetupStr, istdSetupStr);
                }
            }
        }

        /// <summary>
        /// Serializes the session once and writes the same strings to every Batch row with this
        /// BatchID. A null analyte string, which means there are no analytes, stores DBNull in that
        /// column. The ISTD string is always built, because the mode entry is always written.
        /// </summary>
        public void IcpApplyMethodToAllSamples(short batchId)
        {
            string analyteSetupStr = null;
            string istdSetupStr = null;

            WriteParamToXmlStr(ref analyteSetupStr, ref istdSetupStr);
            string filter = string.Format("BatchID={0}", batchId);
            QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);
            foreach (QuantitationDataSet.BatchRow row in rows)
            {
                if (null != analyteSetupStr)
                {
                    row.SQFactorCorrectionParameters = analyteSetupStr;
                }
                else
                {
                    row.SetSQFactorCorrectionParametersNull();
                }

                if (null != istdSetupStr)
                {
                    row.SQISTDCorrectionParameters = istdSetupStr;
                }
                else
                {
                    row.SetSQISTDCorrectionParametersNull();
                }
            }
        }
        /// <summary>
        /// Builds the atomic-number union of analytes and ISTDs (analytes first, each number once),
        /// then adds one MassInfo for every reported isotope mass of each element. Example:
        /// analytes {29} and ISTDs {29, 45}; 29 appears once, named from its analyte entry, and if
        /// its reported masses are "63,65" it produces two entries. An element without reported
        /// masses produces none.
        /// </summary>
        public ArrayList GetSemiqMassInfo()
        {
            List<int> atomicNumberArray;
            List<int> massArray;
            // Default tune step, kept unless the batch-wide method row carries a non-null
            // SQTuneStep.
            int tuneStep = 1;
            string elementName;
            MassInfo massInfo;
            ArrayList massInfoList = new ArrayList();
            atomicNumberArray = new List<int>();

            foreach (int analyteAtomicNumber in m_analyteList.Keys) 
            {
                atomicNumberArray.Add(analyteAtomicNumber);
            }

            foreach (int istdAtomicNumber in m_istdList.Keys)
            {
                if (!atomicNumberArray.Contains(istdAtomicNumber))
                {
                    atomicNumberArray.Add(istdAtomicNumber);
                }
            }

            if (MethodSetupSession.GetInstance(context) != null && MethodSetupSession.GetInstance(context).BatchWideMethodRow != null)
            {
                if (!MethodSetupSession.GetInstance(context).BatchWideMethodRow.IsSQTuneStepNull())
                {
                    tuneStep = MethodSetupSession.GetInstance(context).BatchWideMethodRow.SQTuneStep;
                }
            }

            foreach (int atomicNumber in atomicNumberArray)
            {
                // Reset for every element, so an entry without a name gets an empty string instead
                // of the previous element's name.
                elementName = "";

                // The analyte entry takes priority, so an element that is both analyte and ISTD
                // uses the analyte's name.
                if (m_analyteList.ContainsKey(atomicNumber))
                {
                    if (m_analyteList[atomicNumber].ElementName != null)
                    {
                        elementName = m_analyteList[atomicNumber].ElementName;
                    }
                }
                else if (m_istdList.ContainsKey(atomicNumber))
                {
                    if (m_istdList[atomicNumber].ElementName != null)
                    {
                        elementName = m_istdList[atomicNumber].ElementName;
                    }
                }

                massArray = GetIsotopeMasses(atomicNumber);

                foreach (int mass in massArray)
                {
                    massInfo = new MassInfo();
                    massInfo.atomicNumber = atomicNumber;
                    massInfo.Mass = mass;
                    massInfo.TuneStep = tuneStep;
                    massInfo.ElementName = elementName;
                    // -1 marks an entry with no duplicate source; CopyCpsOfDuplicatedMass skips
                    // such entries.
                    massInfo.sqDuplicateSourceAtomicNumber = -1;
                    massInfoList.Add(massInfo);
                }
            }

            return massInfoList;
        }

        /// <summary>
        /// Walks every ElemParam in the glob info, not the session's lists, and keeps only elements
        /// with a non-empty ReportedMass. For each reported mass it adds one MassInfo for each
        /// supplied row at that MZ and tune step. Two matching rows for one mass therefore give two
        /// identical entries.
        /// </summary>
        public ArrayList GetSemiqMassInfoByElemRows(QuantitationDataSet.TargetCompoundRow[] elemRows)
        {
            List<int> massArray;
            int tuneStep = 1;
            MassInfo massInfo;
            ArrayList massInfoList = new ArrayList();

            if (MethodSetupSession.GetInstance(context) != null && MethodSetupSession.GetInstance(context).BatchWideMethodRow != null)
            {
                if (!MethodSetupSession.GetInstance(context).BatchWideMethodRow.IsSQTuneStepNull())
                {
                    tuneStep = MethodSetupSession.GetInstance(context).BatchWideMethodRow.SQTuneStep;
                }
            }

            foreach (ElemParam elemParam in m_globInfo.SqInfoObj.ElemParam)
            {
                if (elemParam.ReportedMass != null && elemParam.ReportedMass.Length > 0)
                {
                    massArray = GetIsotopeMasses(elemParam.AtomicNumber);
                    ElementData elemData = m_elemDatabase.GetElementData(elemParam.AtomicNumber);
                    foreach (int mass in massArray)
                    {
                        foreach (QuantitationDataSet.TargetCompoundRow tcRow in elemRows)
                        {
                            // MZ is compared as an exact double, so a row with MZ 63.0 matches
                            // mass 63 but a row with 62.9 does not. Rows with a null MZ or tune
                            // step never match.
                            if (!tcRow.IsMZNull() && tcRow.MZ == Convert.ToDouble(mass) && !tcRow.IsTuneStepNull() && tcRow.TuneStep == tuneStep)
                            {
                                massInfo = new MassInfo();
                                massInfo.atomicNumber = elemParam.AtomicNumber;
                                massInfo.Mass = mass;
                                massInfo.TuneStep = tuneStep;
                                massInfo.ElementName = elemData.SymbolName;
                                massInfo.sqDuplicateSourceAtomicNumber = -1;
                                massInfoList.Add(massInfo);
                            }
                        }
                    }
                }
            }

            return massInfoList;
        }

        /// <summary>
        /// For each MassInfo that names a duplicate source, copies CPS data, in every sample of the
        /// batch, from the target compound row of the source element to the other rows at the same
        /// tune step and MZ.
        /// </summary>
        public void CopyCpsOfDuplicatedMass(ArrayList sqMassInfoList,short batchId)
        {
            string filter;
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select("BatchID=" + batchId.ToString());
            QuantitationDataSet.TargetCompoundRow[] tcRows = null;
            QuantitationDataSet.TargetCompoundRow sourceRow = null;
            List<QuantitationDataSet.TargetCompoundRow> destinationRows = new List<QuantitationDataSet.TargetCompoundRow>();
            List<int> processedMassArray = new List<int>();
            foreach (MassInfo massInfo in sqMassInfoList)
            {
                // processedMassArray is keyed by mass alone, so a later entry with the same mass
                // is skipped even if its tune step or source element differs.
                if (massInfo.sqDuplicateSourceAtomicNumber != -1 && !processedMassArray.Contains(massInfo.Mass))
                {
                    foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                    {
                        // Reset for every sample, so rows from an earlier sample are never copied
                        // into.
                        destinationRows.Clear();
                        sourceRow = null;
                        filter = string.Format("BatchID={0} AND SampleID={1} AND TuneStep={2} AND MZ={3}", batchId, batchRow.SampleID, massInfo.TuneStep, massInfo.Mass);
                        tcRows = (QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                        // The row whose SQAtomicNumber equals the source becomes the source, and
                        // every other row at this mass is a destination. If several rows match the
                        // source, the last one wins.
                        foreach (QuantitationDataSet.TargetCompoundRow tcRow in tcRows)
                        {
                            if (tcRow.SQAtomicNumber == massInfo.sqDuplicateSourceAtomicNumber)
                            {
                                sourceRow = tcRow;
                            }
                            else
                            {
                                destinationRows.Add(tcRow);
                            }
                        }
                        // Nothing is copied in a sample that lacks a source row or has no other
                        // row at this mass.
                        if (sourceRow != null && destinationRows.Count > 0)
                        {
                            DoCopyCps(sourceRow, destinationRows);
                        }
                    }
                    processedMassArray.Add(massInfo.Mass);
                }
            }
        }
        
        /// <summary>
        /// Works on the data set passed in, not the context's. A row is flagged as ISTD only if it
        /// is marked SQ-used, has an atomic number, and that number is in the ISTD list; every
        /// other row in the sample is set to false.
        /// </summary>
        public void ApplySQISTDFlag(QuantitationDataSet dataSet, short batchId, short sampleId)
        {
             string filter = String.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
             QuantitationDataSet.TargetCompoundRow[] tcRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select(filter);

            foreach (QuantitationDataSet.TargetCompoundRow tcRow in tcRows)
            {
                 if (!tcRow.IsSQUsedFlagNull() && tcRow.SQUsedFlag && !tcRow.IsSQAtomicNumberNull() && m_istdList.ContainsKey(tcRow.SQAtomicNumber))
                {
                    // Assigns only when the stored flag is null or differs, so rows that are
                    // already correct are left untouched.
                    if (tcRow.IsSQISTDFlagNull() || !tcRow.SQISTDFlag)
                    {
                        tcRow.SQISTDFlag = true;
                    }
                }
                else
                {
                    if (tcRow.IsSQISTDFlagNull() || tcRow.SQISTDFlag)
                    {
                        tcRow.SQISTDFlag = false;
                    }
                }
            }
         
        }

        /// <summary>
        /// Resets the lists and mode to a new, empty method but keeps the element database and glob
        /// wrapper, unlike InitSession.
        /// </summary>
        public void IcpNewMethod()
        {
            m_analyteList = new Dictionary<int, MethodSQElement>();
            m_istdList = new Dictionary<int, MethodSQISTD>();
            m_istdMode = SQISTDModes.AllElements.ToString();
        }

        /// <summary>
        /// Creates the lists, sets the default mode, starts an SQ glob edit for this context and
        /// reads the element database. The glob edit stays open until EndMethodSetup calls
        /// EndEditSQGlob.
        /// </summary>
        internal void InitSession(AppCommandContext context)
        {
            m_analyteList = new Dictionary<int, MethodSQElement>();
            m_istdList = new Dictionary<int, MethodSQISTD>();
            m_elemDatabase = new IcpElemDatabase();
            m_istdMode = SQISTDModes.AllElements.ToString();

            SQGlobDataSetWrapper.StartEditSQGlob(null, context);
            m_globInfo = SQGlobDataSetWrapper.GetInstance(context);
            m_elemDatabase.Read();
        }

        /// <summary>
        /// Clears both lists first, so a null or empty string yields an empty list. The ISTD mode
        /// changes only when an ISTD string parses. Keys are an item name followed by a 1-based
        /// index, such as StdElementN_AtomicNumber1.
        /// </summary>
        private void ReadParamFromXmlStr(string analyteXmlStr, string istdXmlStr)
        {
            m_analyteList.Clear();
            m_istdList.Clear();

            int i;
            Dictionary<string, string> itemDictionary;
            MethodSQElement sqElem;
            MethodSQISTD istdElem;
            ElementData elemData;

            if (analyteXmlStr != null && analyteXmlStr.Length > 0)
            {
                itemDictionary = XmlUtil.ParseXMLMethodItem(analyteXmlStr);
                if (itemDictionary != null)
                {
                     
                    // i advances only after an entry is added, and the first missing key ends the
                    // loop. Example: if index 1 and 2 keys exist and index 3 does not, two
                    // analytes are read. At most 103 entries are read.
                    for (i = 1; i <= 103; )
                 {
                   
                        try
                        {
                            // All three analyte keys are required; a missing concentration or unit
                            // key also ends reading at this index.
                            string atomicNumberStr = itemDictionary[SQFactorCorrectionParametersXmlItems.StdElementN_AtomicNumber.ToString() + i.ToString()];
                            string concValueStr = itemDictionary[SQFactorCorrectionParametersXmlItems.StdElementN_Concentration.ToString() + i.ToString()];
                            string concUnitStr = itemDictionary[SQFactorCorrectionParametersXmlItems.StdElementN_Unit.ToString() + i.ToString()];
                            sqElem = new MethodSQElement();
                            sqElem.atomicNumber = Convert.ToInt32(atomicNumberStr);
                            sqElem.Conc = Convert.ToDouble(concValueStr);
                            sqElem.Unit = concUnitStr;
                            elemData = m_elemDatabase.GetElementData(sqElem.atomicNumber);
                            sqElem.ElementName = elemData.SymbolName;
                            // Dictionary.Add throws ArgumentException when two indices carry the
                            // same atomic number. That exception, like a FormatException from the
                            // conversions above, is not caught here and leaves the method.
                            m_analyteList.Add(sqElem.atomicNumber, sqElem);
                            i++;
                        }
                        catch (KeyNotFoundException)
                        {
                            break;
                        }
                    }
                }
            }
            if (istdXmlStr != null && istdXmlStr.Length > 0)
            {
                itemDictionary = XmlUtil.ParseXMLMethodItem(istdXmlStr);
                if (itemDictionary != null)
                {
                    // The mode key is read outside the try, so an ISTD string without it throws
                    // KeyNotFoundException before any ISTD entry is read.
                    m_istdMode = itemDictionary[SQISTDCorrectionParametersXmlItems.ISTDMode.ToString()];
                    for (i = 1; i <= 103; )
                    {
                        try
                        {
                            // Only the atomic number key is required for an ISTD entry; the
                            // concentration and unit fall back to defaults when their keys are
                            // absent.
                            string atomicNumberStr = itemDictionary[SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber.ToString() + i.ToString()];
                            string constValueStr;
                            if (itemDictionary.ContainsKey(SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString()))
                            {
                                 constValueStr = itemDictionary[SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString()];
                            }
                            else
                            {
                                constValueStr = "0";
                            }
                            string constUnitStr;

                            if (itemDictionary.ContainsKey(SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString()))
                            {
                                constUnitStr = itemDictionary[SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString()];
                            }
                            else
                            {
                                constUnitStr = SQConcentrationUnits.PPB.ToString();
                            }

                            istdElem = new MethodSQISTD();
                            istdElem.atomicNumber = Convert.ToInt32(atomicNumberStr);
                            try
                            {
                                istdElem.Conc = Convert.ToDouble(constValueStr);
                            }
                            catch
                            {
                                istdElem.Conc = 0.0;
                            }

                            // An empty stored unit, written the same way for modes other than
                            // AllElements, falls back to PPB.
                            if (constUnitStr == "")
                                constUnitStr = SQConcentrationUnits.PPB.ToString();
                           
                            istdElem.Unit = constUnitStr;
                            
                            elemData = m_elemDatabase.GetElementData(istdElem.atomicNumber);
                            istdElem.ElementName = elemData.SymbolName;
                            m_istdList.Add(istdElem.atomicNumber, istdElem);
                            i++;
                        }
                        catch (KeyNotFoundException)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes entries in ascending atomic number from 1 to 103, renumbering the indices from 1.
        /// Example: analytes 82 and 29 become index 1 = 29 and index 2 = 82. Entries whose atomic
        /// number is outside 1 to 103 are not written, and the analyte string stays null when
        /// nothing is written.
        /// </summary>
        private void WriteParamToXmlStr(ref string analyteXmlStr, ref string istdXmlStr)
        {
            int i, j;
            Dictionary<string, string> itemDictionary = new Dictionary<string, string>();
            analyteXmlStr = null;
            istdXmlStr = null;

            itemDictionary.Clear();
            i = 1;

            for (j = 1; j <= 103; j++)
            {
                foreach (MethodSQElement sqElement in m_analyteList.Values)
                {
                    if (j == sqElement.atomicNumber)
                    {
                        itemDictionary.Add(SQFactorCorrectionParametersXmlItems.StdElementN_AtomicNumber.ToString() + i.ToString(), sqElement.atomicNumber.ToString());
                        itemDictionary.Add(SQFactorCorrectionParametersXmlItems.StdElementN_Concentration.ToString() + i.ToString(), sqElement.Conc.ToString());
                        itemDictionary.Add(SQFactorCorrectionParametersXmlItems.StdElementN_Unit.ToString() + i.ToString(), sqElement.Unit);

                        i++;
                    }
                }
            }
            if (itemDictionary.Count > 0)
            {
                analyteXmlStr = XmlUtil.BuildXMLMethodItem(itemDictionary);
            }

            itemDictionary.Clear();
            // The mode entry goes in first, so the dictionary is never empty and an ISTD string is
            // always produced.
            itemDictionary.Add(SQISTDCorrectionParametersXmlItems.ISTDMode.ToString(), m_istdMode);
            i = 1;

            for (j = 1; j <= 103; j++)
            {
                foreach (MethodSQISTD sqElement in m_istdList.Values)
                {
                    if (j == sqElement.atomicNumber)
                    {
                        itemDictionary.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber.ToString() + i.ToString(), sqElement.atomicNumber.ToString());
                        // When the mode is not AllElements, the concentration and unit are written
                        // as empty strings, which ReadParamFromXmlStr reads back as 0.0 and PPB.
                        if (m_istdMode == SQISTDModes.AllElements.ToString())
                        {
                            itemDictionary.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString(), sqElement.Conc.ToString());
                        }
                        else
                        {
                            itemDictionary.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString(), "");
                        }
                        if (m_istdMode == SQISTDModes.AllElements.ToString())
                        {
                            itemDictionary.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString(), sqElement.Unit);
                        }
                        else
                        {
                            itemDictionary.Add(SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString(), "");
                        }
                        
                        i++;
                    }
                }
            }
            if (itemDictionary.Count > 0)
            {
                istdXmlStr = XmlUtil.BuildXMLMethodItem(itemDictionary);
            }
        }

        /// <summary>
        /// Looks up the glob ElemParam row for this atomic number, splits ReportedMass on commas,
        /// and converts each piece to an int. It returns an empty list when the row is missing or
        /// ReportedMass is null or empty. A piece that is not an integer throws FormatException.
        /// </summary>
        private List<int> GetIsotopeMasses(int atomicNumber)
        {
            char[] charSeperators = new char[] { ',' };
            IcpSQGlobDataSet.ElemParamRow elemParamRow;
            string[] massArray;
            List<int> retList = new List<int>();

            elemParamRow = m_globInfo.GetElemParamRow(0, atomicNumber);
            if (elemParamRow != null && !elemParamRow.IsReportedMassNull() && elemParamRow.ReportedMass.Length > 0)
            {
                massArray = elemParamRow.ReportedMass.Split(charSeperators);
                foreach (string massString in massArray)
                {
                    retList.Add(System.Convert.ToInt32(massString));
                }
            }

            return retList;
        }

        /// <summary>
        /// Source peak rows are fetched once and reused for every destination. A destination
        /// changes only when the source SQCPS is non-null; it is then marked as a duplicated row,
        /// and its SQCPS and IntegrationTime are taken from the source.
        /// </summary>
        private void DoCopyCps(QuantitationDataSet.TargetCompoundRow sourceRow, List<QuantitationDataSet.TargetCompoundRow> destinationRows)
        {
            QuantitationDataSet.PeakRow[] srcPeakRows = sourceRow.GetPeakRowsByFK_TargetCompound_Peak();
            QuantitationDataSet.PeakRow destPeakRow = null;
            foreach (QuantitationDataSet.TargetCompoundRow destTargetRow in destinationRows)
            {
                if (!sourceRow.IsSQCPSNull())
                {
                    destTargetRow.SQDuplicatedRow = true;
                    destTargetRow.SQCPS = sourceRow.SQCPS;
                    destTargetRow.IntegrationTime = sourceRow.IntegrationTime;

                    QuantitationDataSet.PeakRow[] destPeakrrayForDeletion;
                    // The destination's existing peak rows are removed first, so after the copy it
                    // holds exactly one peak per source peak.
                    destPeakrrayForDeletion = destTargetRow.GetPeakRowsByFK_TargetCompound_Peak();
                    foreach (QuantitationDataSet.PeakRow destPeakrrayForDeletionRow in destPeakrrayForDeletion)
                    {
                        context.BatchDataSet.Peak.RemovePeakRow(destPeakrrayForDeletionRow);
                    }

                    foreach (QuantitationDataSet.PeakRow srcPeakRow in srcPeakRows)
                    {
                        // Each new peak row takes the destination's batch, sample and compound IDs
                        // and the source's PeakID. Reject is cleared, and Height is copied only
                        // when the source has one.
                        destPeakRow = context.BatchDataSet.Peak.NewPeakRow();
                        destPeakRow.BatchID = destTargetRow.BatchID;
                        destPeakRow.SampleID = destTargetRow.SampleID;
                        destPeakRow.CompoundID = destTargetRow.CompoundID;
                        destPeakRow.PeakID = srcPeakRow.PeakID;
                        destPeakRow.Reject = false;
                        destPeakRow.DetectorMode = srcPeakRow.DetectorMode;
                        if (!srcPeakRow.IsHeightNull())
                        {
                            destPeakRow.Height = srcPeakRow.Height;
                        }
                        destPeakRow.CPS = srcPeakRow.CPS;
                        destPeakRow.RawCountOrCPS = srcPeakRow.RawCountOrCPS;
                        context.BatchDataSet.Peak.AddPeakRow(destPeakRow);
                    }

                }
            }
        }

        /// <summary>
        /// Uses the glob ConcUnit when it is non-empty and not the NONE member's name; otherwise it
        /// uses PPB.
        /// </summary>
        private string GetISTDDefaultUnit()
        {
            string unit = SQConcentrationUnits.PPB.ToString();
            if (m_globInfo != null && m_globInfo.SqInfoObj.ConcUnit != null && m_globInfo.SqInfoObj.ConcUnit.Length > 0 &&
                m_globInfo.SqInfoObj.ConcUnit != SQConcentrationUnits.NONE.ToString())
            {
                unit = m_globInfo.SqInfoObj.ConcUnit;
            }
            return unit;
        }

    }
}
