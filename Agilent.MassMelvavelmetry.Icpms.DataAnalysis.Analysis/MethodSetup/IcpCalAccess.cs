using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Reads an ICP calibration file: a data set saved as XML with its schema, holding the table
	/// "Element" (one row per tune step and mass), the table "Calib" (one row per tune step, mass
	/// and level with its concentration) and the one-row table "Info" (Title, CalibMethod,
	/// VISFitType, MaxLevel).
	/// </summary>
	public class IcpCalAccess
	{
		private DataSet m_calData;

		/// <summary>Opens the calibration file; a missing or unreadable file throws.</summary>
		public IcpCalAccess( string calPath )
		{
			m_calData = new DataSet();
			m_calData.ReadXml( calPath, XmlReadMode.ReadSchema );
		}

		/// <summary>The element table of the calibration.</summary>
		public DataTable GetElementTable()
		{
			return m_calData.Tables["Element"];
		}

		/// <summary>The calibration levels of one tune step and mass, or null when it has none.</summary>
		public DataTable GetCalibTable( int tuneStep, int mass )
		{
			DataTable calib = m_calData.Tables["Calib"];
			if (calib == null)
			{
				return null;
			}
			DataRow[] rows = calib.Select( string.Format( "TuneStep = {0} AND Mass = {1}", tuneStep, mass ) );
			if (rows.Length == 0)
			{
				return null;
			}
			DataTable result = calib.Clone();
			foreach (DataRow row in rows)
			{
				result.ImportRow( row );
			}
			return result;
		}

		/// <summary>Title of the calibration.</summary>
		public string Title
		{
			get { return (string)GetInfo( "Title" ); }
		}

		/// <summary>Calibration method name.</summary>
		public string CalibMethod
		{
			get { return (string)GetInfo( "CalibMethod" ); }
		}

		/// <summary>Curve fit of the VIS calibration, or null when the file has none.</summary>
		public string VISFitType
		{
			get { return (string)GetInfo( "VISFitType" ); }
		}

		/// <summary>Highest calibration level.</summary>
		public int MaxLevel
		{
			get
			{
				object value = GetInfo( "MaxLevel" );
				return value == null ? 0 : Convert.ToInt32( value );
			}
		}

		private object GetInfo( string column )
		{
			DataTable info = m_calData.Tables["Info"];
			if (info == null || info.Rows.Count == 0 || !info.Columns.Contains( column ) || info.Rows[0][column] == DBNull.Value)
			{
				return null;
			}
			return info.Rows[0][column];
		}
	}
}
