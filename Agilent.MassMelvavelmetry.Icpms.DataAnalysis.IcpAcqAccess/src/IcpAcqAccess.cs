using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// A facade over AcqMethReader. The header is read lazily only once per instance, while group
	/// files are reread on every call.
	/// </summary>
	public class IcpAcqAccess
	{
		#region constants
		const string CatBase		= "IcpAcqAccess";
		const string CatError		= "[ERROR] " +	CatBase;
		const string CatInfo		= "[INFO] " +	CatBase;
		const string CatVerbose		= "[VERBOSE] " + CatBase;
		#endregion

        #region private members
        AcqMethReader               m_methreader;
        private string              m_methfile;
        private bool                m_headerRead;
        #endregion

		public IcpAcqAccess(string methfile)
		{
            ts.Enter("Constructor", CatInfo);
			m_methfile      = methfile;

			m_methreader = new AcqMethReader(methfile);
            m_headerRead = false;

            ts.Finish("Constructor", CatInfo);
		}

		/// <summary>
		/// Get the Acquire Mode
		/// </summary>
		public AcqMode RunAcqMode
        {
            get
            {
                if (!m_headerRead)
                {
                    m_methreader.ReadDataFromHeaderFile();
                    m_headerRead = true;
                }

                // Parses the integer through its string form. A value with no named member is
                // still accepted and returns an unnamed AcqMode value.
                AcqMode runMode = (AcqMode)Enum.Parse(typeof(AcqMode), m_methreader.RunHeaderRec.acqMode.ToString());
                return runMode;
            }
        }

		/// <summary>
		/// Get element masses from acquire method.
		/// </summary>
		/// <returns>Element masses table.</returns>
		public DataTable GetMassesFromAcqMethod()
		{
            ts.Enter("GetMassesFromAcqMethod", CatInfo);

            // Read header file
            if (!m_headerRead)
            {
                m_methreader.ReadDataFromHeaderFile();
                m_headerRead = true;
            }

            // init a reader.
			ElementTableMgr tableMgr = new ElementTableMgr();

			switch (m_methreader.RunHeaderRec.acqMode)
			{
				case (int)AcqMode.MultiSpectrum:
				case (int)AcqMode.MultiIsotope:
					//There can be several tune steps. Masses can be found on each tune step.
					//the tune step groups are not necessarily number from one to some other value as
					//isotope maps may have only some of the tune steps.
					for (int i = 0; i < 6; i++)
						{
						try
						{
							m_methreader.ReadDataFromGroupFile(i + 1);
							
							//there may be multiple group files but only the active ones will have element records to read
							tableMgr.UpdateElementTable(i + 1, m_methreader.RunElemRecArray);
						}
					 	catch (ApplicationException ex)
						{
							// The inner-exception test matches on the localized message text, so
							// it depends on OpenGroupFile's message staying the same.
							if ((ex.InnerException is ApplicationException) &&
								(ex.InnerException.Message.Equals(Properties.Resources.NotExistGroupFile)))
							{
								continue;
							}
							
							Trace.WriteLineIf(ts.TraceError, "ReadDataFromGroupFile failed: " + ex.Message, CatError);
							throw;	
						}
					}
					break;
				case (int)AcqMode.TimeProgram:
					// TimeProgram tries groups 1 to 10 and records every one of them as tune step
					// 1.
					for (int i = 0; i < 10; i++)
					{
						try
						{
							m_methreader.ReadDataFromGroupFile(i + 1);									
							tableMgr.UpdateElementTable(1, m_methreader.RunElemRecArray);
						}
						catch (ApplicationException ex)
						{
							if ((ex.InnerException is ApplicationException) &&
								(ex.InnerException.Message.Equals(Properties.Resources.NotExistGroupFile)))
							{
								continue;
							}
							
							Trace.WriteLineIf(ts.TraceError, "ReadDataFromGroupFile failed: " + ex.Message, CatError);
							throw;	
						}
					}										
					break;				
				case (int)AcqMode.Spectrum:
				case (int)AcqMode.TRA:
				case (int)AcqMode.Isotope:
				default:
					//there is only one tune step.						
					m_methreader.ReadDataFromGroupFile(1);
					tableMgr.UpdateElementTable(1, m_methreader.RunElemRecArray);
					break;
			}

            ts.Finish("GetMassesFromAcqMethod", CatInfo);
			
			return tableMgr.ElementTable;
		} // end GetMassesFromAcqMethod()

		/// <summary>
		/// Get tune steps from acquire method.
		/// </summary>
		/// <returns>Tune steps.</returns>
		public int[] GetTuneStepsFromAcqMethod()
		{
            ts.Enter("GetTuneStepsFromAcqMethod", CatInfo);

			if (!m_headerRead)
			{
				m_methreader.ReadDataFromHeaderFile();
				m_headerRead = true;
			}

            List<int> tunestepList = new List<int>();

			// Tune step i+1 counts as active only when its event record has groups and a positive
			// event type. Only the first 6 of the 10 event records are checked.
			if(m_methreader.RunHeaderRec.acqMode == (int)AcqMode.MultiSpectrum ||
				m_methreader.RunHeaderRec.acqMode == (int)AcqMode.MultiIsotope)
			{
				//There can be several tune steps as the isotope map may be organized
				//in tune step groups
				for (int i=0; i<6; i++)
				{
					if (m_methreader.RunEventRecArray[i].numGroup > 0 
						&& m_methreader.RunEventRecArray[i].eventType > 0)
					{
                        tunestepList.Add(i+1);
					}
				}
			}
			else
			{
				//there is only one tune step for other acquire modes
                tunestepList.Add(1); 
			}

            int[] tunesteps = tunestepList.ToArray();

            ts.Finish("GetTuneStepsFromAcqMethod", CatInfo);

            return tunesteps;
		} // end GetTuneStepsFromAcqMethod()
				
		/// <summary>
		/// Get RunEventRec array from acquire method.
		/// </summary>
		/// <returns></returns>
		public RunEventRec[] GetEventRecFromAcqMethod()
		{
            ts.Enter("GetEventRecFromAcqMethod", CatInfo);

			if (!m_headerRead)
			{
				m_methreader.ReadDataFromHeaderFile();
				m_headerRead = true;
			}

            List<RunEventRec> eventRecList = new List<RunEventRec>();
            RunEventRec[] events;

			switch(m_methreader.RunHeaderRec.acqMode)
			{
				case (int)AcqMode.MultiSpectrum:
				case (int)AcqMode.MultiIsotope:
					//There can be several tune steps, each will have one or more event groups.
					for (int i=0; i<6; i++)
					{
						if (m_methreader.RunEventRecArray[i].numGroup > 0 
							&& m_methreader.RunEventRecArray[i].eventType > 0)
						{
							eventRecList.Add(m_methreader.RunEventRecArray[i]);
						}
					}

                    events = eventRecList.ToArray();
                    break;
				case (int)AcqMode.TimeProgram:
					//There can be multiple event groups, but only one tune step
					for (int i=0;i<10;i++)
					{
						// Unlike the multi modes, eventType is not checked here.
						if (m_methreader.RunEventRecArray[i].numGroup > 0)
						{
							eventRecList.Add(m_methreader.RunEventRecArray[i]);
						}
					}

                    events = eventRecList.ToArray();
                    break;				
				case (int)AcqMode.Spectrum:
				case (int)AcqMode.TRA:
				case (int)AcqMode.Isotope:
				default:
                    // Single-step modes return null rather than an empty array.
                    events = null;
					break;	
			}

            ts.Finish("GetEventRecFromAcqMethod", CatInfo);

			return events;
		} // GetEventRecFromAcqMethod()

        public static string GetAcqModeStrFfom(string methodFilePath) // static method
		{
            int acqMode     = AcqMethReader.GetAcqModeIntFrom(methodFilePath);
            AcqMode runMode;
            try
            {
                runMode = (AcqMode)Enum.Parse(typeof(AcqMode), acqMode.ToString());
            }
            catch
            {
                // Unknown codes and a missing run.icp (-1) both return this fixed string.
                return "Unkown";
            }
            return runMode.ToString();
        }
    }
}
