/*
 * Loads the element table of an ICP calibration into MassInfo objects and derives three flags from
 * it. OpenData opens the calibration by path and resets the flags, ReadData fills the list and may
 * set the flags, and the getters expose the list, the access object and the flags. ReadData only
 * ever sets a flag to true, and only OpenData clears the flags, so reading twice without reopening
 * keeps earlier results.
 */
using System;
using System.Collections ;
using System.Data;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>calibration class for loading calibration table</summary>
	public class CalInfoReader
	{	
		private ArrayList m_massInfo;
		private IcpCalAccess m_calAccess;
		private string m_calPath;
		/// <summary>
		/// True once any element uses a curve-fit weighting other than equal weighting.
		/// </summary>
		private bool m_weight;
		/// <summary>
		/// True once an ISTD element's calibration table holds a concentration other than 1.0.
		/// </summary>
		private bool m_indvISTD;
		/// <summary>
		/// True once any ISTD element also has VISFlag set.
		/// </summary>
		private bool m_vis;

		/// <summary>constructor of CalInfoReader</summary>
		public CalInfoReader()
		{
			m_massInfo = new ArrayList();
			m_calAccess = null;
			m_calPath = null;
		}

		/// <summary>opening ICP calibration data. </summary>
		public void OpenData( string calPath )
		{
			// An access object that is already open is reused, and only the stored path changes.
			if( m_calAccess == null)
			{
				try
				{
					Trace.WriteLineIf( ts.TraceInfo, "Opening Calibration with calib path = " + calPath );
					m_calAccess = new IcpCalAccess( calPath );
				}
				catch(Exception ex)
				{
					string msg = string.Format( Resources.Msg_OpenCalibFailed,calPath );
					throw new ApplicationCommandException(msg, ex );
				}
			}
			m_calPath = calPath;

			// Resetting the flags here lets each ReadData after an OpenData start from false.
			m_weight = false;
			m_indvISTD = false;
			m_vis = false;
		}

		/// <summary>reading ICP calibration data.</summary>
		public void ReadData()
		{
			// Errors here are not wrapped. Without a prior OpenData, this line throws
			// NullReferenceException.
			DataTable massTable = m_calAccess.GetElementTable();

			DataRow[] drs = massTable.Select();
			DataTable calibrationTable;
			DataRow[] calibrationRows;

			m_massInfo.Clear();
			foreach(DataRow dr in drs)
			{
				MassInfo mi     = new MassInfo();
				mi.TuneStep     = (int)dr["TuneStep"];
				mi.Mass         = (int)dr["Mass"];
				mi.ElementName  = (string)dr["Name"];
				mi.ISTDMass     = (int)dr["ISTDMass"];
				mi.CFType       = (string)dr["CFType"];
				mi.CFOrigin     = (string)dr["CFOrigin"];
				mi.CFWeight     = (string)dr["CFWeight"];
				mi.MinConc      = (double)dr["MinConc"];
				mi.ISTDFlag     = (bool)dr["ISTDFlag"];
				mi.VISFlag      = (bool)dr["VISFlag"];
				// Unit is the only column checked for DBNull, which becomes a null Unit. The other
				// casts throw if their cell is DBNull.
				if (dr["Unit"] == System.DBNull.Value)
				{
					mi.Unit     = null;
				}
				else
				{
					mi.Unit     = (string)dr["Unit"];
				}
				// Compared as enum name text. A CFWeight of "weightEqual" leaves m_weight
				// unchanged, and any other text sets it.
				if ( mi.CFWeight != CurveFitWeighting.weightEqual.ToString())
				{
					m_weight = true;
				}

				if (mi.ISTDFlag)
				{
					if (mi.VISFlag)
					{
						m_vis = true;
					}
					// Only ISTD elements have their calibration table read, looked up by tune step
					// and mass. A null table is skipped.
					calibrationTable = m_calAccess.GetCalibTable( mi.TuneStep, mi.Mass );
					if (calibrationTable != null)
					{
						calibrationRows = calibrationTable.Select();
						foreach(DataRow calibrationRow in calibrationRows)
						{
							// Empty cells are ignored. For example, concentrations 1.0, 1.0, 2.5
							// set m_indvISTD at the third row, while a table of all 1.0 leaves it
							// false.
							if (calibrationRow["Conc"] != null && calibrationRow["Conc"] != System.DBNull.Value)
							{
								if ((double)calibrationRow["Conc"] != 1.0)
								{
									m_indvISTD = true;
								}
							}
						}
					}
				}
				m_massInfo.Add(mi);
			}
		}

		/// <summary>Close data </summary>
		public void CloseData()
		{
			m_calAccess = null;
		}

		/// <summary>Read-variable of MassInfo </summary>
		public ArrayList MassInfo
		{
			get
			{
				return m_massInfo;
			}
		}

		/// <summary>Read-variable of CalAccess </summary>
		public IcpCalAccess CalAccess
		{
			get
			{
				// Null before OpenData and after CloseData.
				return m_calAccess;
			}
		}

		/// <summary>Read-variable for judge that weight check is enable </summary>
		public bool EnableWeiting
		{
			get
			{
				return m_weight;
			}
		}
		
		/// <summary>Read-variable for judge more than 1 cross individual is set for ISTD.</summary>
		public bool EnableIndvISTD
		{
			get
			{
				return m_indvISTD;
			}
		}

		/// <summary>Read-variable for judge VIS is used.</summary>
		public bool EnableVIS
		{
			get
			{
				return m_vis;
			}
		}
	}
}
