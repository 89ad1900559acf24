/*
 * Reads the monitored masses of an acquisition method into MassInfo objects. A caller opens the
 * method by path with OpenData, fills the list with ReadData, reads it through MassInfo, and drops
 * the access object with CloseData. A failure while opening or while fetching the mass table is
 * rethrown as an ApplicationCommandException whose message names the method path.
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
	/// <summary>Class for reading GetMonitoredMass from Acq methd</summary>
	public class AcqMethodInfoReader
	{	
		/// <summary>
		/// Holds one MassInfo per row from the last ReadData. The list is cleared, not replaced, so
		/// a reference taken from MassInfo also sees later reads.
		/// </summary>
		private ArrayList m_massInfo;
		private IcpAcqAccess m_acqAccess;
		private string m_methPath;

		/// <summary>constructor of AcqMethodInfoReader</summary>
		public AcqMethodInfoReader()
		{
			m_massInfo = new ArrayList();
			m_acqAccess = null;
			m_methPath = null;
		}

		/// <summary>opening data which read GetMonitoredMass from AcqMethod-setting out of Acq method.</summary>
		public void OpenData( string MethPath )
		{
			// An access object that is already open is kept. A second OpenData with another path
			// updates only m_methPath, so call CloseData first to switch methods.
			if( m_acqAccess == null)
			{
				try
				{
					Trace.WriteLineIf( ts.TraceInfo, "Opening Acq method with method path = " + MethPath );
					m_acqAccess = new IcpAcqAccess(MethPath);
				}
				catch(Exception ex)
				{
					string msg = string.Format( Resources.Msg_OpenAcqMethodFailed,MethPath );
					throw new ApplicationCommandException(msg, ex );
				}
			}
			m_methPath = MethPath;
		}

		/// <summary>reading data reads GetMonitoredMass from AcqMethod-setting out of Acq method</summary>
		public void ReadData()
		{
			DataTable massTable;
			try
			{
				// Needs a prior OpenData. Otherwise m_acqAccess is null, and the
				// NullReferenceException is caught and reported as an open failure.
				massTable = m_acqAccess.GetMassesFromAcqMethod();
			}
			catch(Exception ex)
			{
				string msg = string.Format( Resources.Msg_OpenAcqMethodFailed,m_methPath );
				throw new ApplicationCommandException(msg, ex );
			}

			DataRow[] drs = massTable.Select();
			m_massInfo.Clear();
			foreach(DataRow dr in drs)
			{
				MassInfo mi     = new MassInfo();
				// Columns are read by position: 0 is the tune step, 1 the mass, 2 the element
				// name. A DBNull or differently typed cell throws here, outside the try, so the
				// error is not wrapped.
				mi.TuneStep     = (int)dr.ItemArray[0];
				mi.Mass         = (int)dr.ItemArray[1];
				mi.ElementName  = (string)dr.ItemArray[2];
				m_massInfo.Add(mi);
			}
		}

		/// <summary>Close data </summary>
		public void CloseData()
		{
			// Only drops the access reference; the mass list already read stays available.
			m_acqAccess = null;
		}

		/// <summary>Read-variable of MassInfo </summary>
		public ArrayList MassInfo
		{
			get
			{
				return m_massInfo;
			}
		}
	}
}
