/*
 * Exposes one value of a target compound's first peak as a read-only double column in the analyte
 * list grid. The constructor maps the virtual column name to the real peak column through
 * ColumnNameConverter and keeps both: Name and ColumnName report the virtual name, while GetValue
 * reads the real one. GetValue goes from the bound row view to its typed target compound row, then
 * through the compound-to-peak relation to the first peak row. DBNull.Value is returned in each of
 * these cases: the component is not a row view, the row is not a target compound, the compound has
 * no peaks, the field is null, or a DataException occurs.
 */
using System;
using System.ComponentModel;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Read-only property descriptor that shows a value of the first peak of a target compound.
	/// </summary>
	internal class AnalyteListPeakPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
		#region Constants
		
		/// <summary>
		/// Fixed group key shared by every peak descriptor; GroupName returns it, and GroupCaption
		/// uses it to look up the caption.
		/// </summary>
		internal static readonly string		AnalyteListPeakGroupKey = "AnalyteListPeak";
		internal static readonly int		ColumnWidth = 150;

		#endregion

		#region Data members

		AnalyteRowPath		m_rowPath;
		string				m_name;
		/// <summary>
		/// Real peak column name. For example, the name of VArea becomes Schema.Peak.Area, and a
		/// name matching none of the four virtual columns is kept as given.
		/// </summary>
		string				m_originalName;

		#endregion

		#region properties

		internal AnalyteRowPath RowPath		{get {return m_rowPath;}}

		#endregion

		#region Constructor
		#region AnalyteListPeakPropertyDescriptor
		/// <summary>
		/// Constructor.  Defines the PropertyDescriptor.
		/// </summary>
		/// <param name="rowPath">Row path of the band the property belongs to</param>
		/// <param name="virtualColumnName">Name of the virtual peak column being defined</param>
		internal AnalyteListPeakPropertyDescriptor(AnalyteRowPath rowPath, string virtualColumnName) : base (virtualColumnName, null)
		{
			m_rowPath = rowPath;
			m_name = virtualColumnName;
			// Converting once here spares GetValue the string comparisons on every cell read.
			m_originalName =ColumnNameConverter(virtualColumnName);
		}
		#endregion                
		#endregion

		#region Property-level access methods
		#region BandName
		internal override string BandName 
		{
			get
			{
				return this.m_rowPath.BandName;
			}
		}
		#endregion

		#region ColumnName
		internal override string ColumnName {	get {return m_name;}	}
		#endregion

		#region GroupName
		internal override string GroupName {get{	return AnalyteListPeakGroupKey;}}
		#endregion

		#region GroupCaption
		internal override string GroupCaption
		{
			get
			{
				return MethodTableConfiguration.GetMethodGroupcaption(AnalyteListPeakGroupKey);
			}
		}
		#endregion
		#endregion

		#region Property-level helpers
		#region GetRow
		/// <summary>
		/// Gets the DataRow that the row path resolves for the given row view.
		/// </summary>
		/// <param name="rowView"></param>
		/// <returns></returns>
		internal DataRow GetRow (DataRowView rowView)
		{
			// Yields null when the row path resolves to something that is not a DataRow.
			return m_rowPath.GetRow(rowView) as DataRow;
		}
		#endregion
		#endregion

		#region PropertyDescriptor Implementation
		#region Name
		/// <summary>
		/// returns the virtual column name of this property
		/// </summary>
		public override string Name {	get {return m_name;}}
		#endregion

		#region ComponentType
		public override Type ComponentType {get { throw new NotImplementedException(); }}
		#endregion

		#region PropertyType
		public override Type		PropertyType			{ get { return typeof(double); } }
 		#endregion	

		#region IsReadOnly
		public override bool IsReadOnly {get { return true; }}
		#endregion	

		#region CanResetValue
		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region ShouldSerializeValue
		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region GetValue
		public override object GetValue(object component)
		{
			try
			{
				DataRowView rowView = component as DataRowView;
				if (rowView == null)
					return DBNull.Value;

				// Rows of any other type in the band get an empty cell.
				QuantitationDataSet.TargetCompoundRow targetCompound = rowView.Row as QuantitationDataSet.TargetCompoundRow;
				if (targetCompound == null)
					return DBNull.Value;

				 QuantitationDataSet.PeakRow[] peakRows = targetCompound.GetPeakRowsByFK_TargetCompound_Peak();
				if (peakRows == null || peakRows.Length == 0)
					return DBNull.Value;

				// Only the first peak row is read, so any further peaks of the compound are not
				// shown.
				return peakRows[0].IsNull(m_originalName)
					? DBNull.Value
					:	peakRows[0][m_originalName];
			}
			catch (DataException)
			{
				return DBNull.Value;
			}
		}
		#endregion

		#region SetValue
		public override void SetValue(object component, object value)
		{
			throw new NotImplementedException();
		}
		#endregion

		#region ResetValue
		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}
		#endregion
		#endregion

		#region Helpers
		#region ColumnNameConverter

		/// <summary>
		/// Matches the name against the ToString names of the VirtualPeakColumn members, so
		/// "VHeight" returns Schema.Peak.Height. Any other name, including a real column name, is
		/// returned unchanged.
		/// </summary>
		internal static string ColumnNameConverter(string virtualColumnName)
		{
			if (virtualColumnName == VirtualPeakColumn.VRetentionTime.ToString())
                return Schema.Peak.RetentionTime;

			if (virtualColumnName == VirtualPeakColumn.VArea.ToString())
                return Schema.Peak.Area;

			if (virtualColumnName == VirtualPeakColumn.VHeight.ToString())
                return Schema.Peak.Height;

			if (virtualColumnName == VirtualPeakColumn.VTargetResponse.ToString())
                return Schema.Peak.TargetResponse;

			return virtualColumnName;
		}

		#endregion

		#endregion
	}
}
