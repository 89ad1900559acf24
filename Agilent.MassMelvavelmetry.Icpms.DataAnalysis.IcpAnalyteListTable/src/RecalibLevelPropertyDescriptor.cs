/*
 * Exposes the ChromRecalibLevel field of the batch-wide method row as a string column of the
 * analyte list grid. GetRow fetches that row through the method setup session of the grid's
 * context and ignores the bound row view, so each row in the band shows the same setting. GetValue
 * returns DBNull.Value for a deleted or detached row or a DataException, and an empty string for a
 * null field. Band and group come from the row path given at construction, and the caption is
 * looked up under the batch table name.
 */
using System;
using System.ComponentModel;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis 
{
	internal class RecalibLevelPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
		#region Constructor

		internal RecalibLevelPropertyDescriptor (AnalyteRowPath rowPath, AnalyteListTableGridControl grid) : base(ColName, null)
		{
			m_rowPath = rowPath;
			m_grid = grid;
		}

		#endregion 
		
		#region Property

		internal override string BandName 
		{
			get
			{
				return this.m_rowPath.BandName;
			}
		}

		internal override string ColumnName 
		{	
			get 
			{
				return ColName;
			}
		}

		public override string DisplayName
		{
			get
			{
				// Keyed by the batch table and ColName, so the caption does not depend on the
				// band.
				return MethodTableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, ColName);
			}
		}

		internal override string GroupName {
			get
			{
				return m_rowPath.GroupName;
			}
		}

		internal override string GroupCaption
		{
			get
			{
				return m_rowPath.GroupCaption;
			}
		}
		#endregion

		#region PropertyDescriptor implementation

		public override bool CanResetValue(object component)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}

		public override object GetValue(object component)
		{
			try 
			{
				QuantitationDataSet.BatchRow row = GetRow(component as DataRowView);
				if (row == null)
					return DBNull.Value;

				// A null field is shown as String.Empty, unlike an unavailable row, which yields
				// DBNull.Value.
				return row.IsChromRecalibLevelNull() ? String.Empty : row.ChromRecalibLevel;
			}
			catch (DataException)
			{
				return DBNull.Value;
			}
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override Type PropertyType
		{
			get { return typeof(string); }
		}
        
		public override void ResetValue(object component)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void SetValue(object component, object value)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		#endregion

		#region helpers

		#region GetRow
		
		/// <summary>
		/// Gets the batch row of the current data context.
		/// Return null if it is deleted or detached.
		/// </summary>
		/// <param name="rowView">Must be a typed batch row view.</param>
		private QuantitationDataSet.BatchRow GetRow(DataRowView rowView)
		{
			// The rowView argument is not used; the batch-wide row comes from the session of the
			// grid's context.
			QuantitationDataSet.BatchRow row = MethodSetupSession.GetInstance(m_grid.PresentationState.Context).BatchWideMethodRow;
			// Returning null for deleted or detached rows keeps GetValue from reading their fields
			// and makes it show DBNull.Value.
			if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
				return null;

			return row;
		}
		#endregion

		#endregion
		#region Constants

		/// <summary>
		/// Used as the descriptor's Name, its ColumnName and the caption lookup key.
		/// </summary>
		internal const string ColName = "_ChromRecalibLevel_";

		#endregion

		#region Data members

		private AnalyteRowPath				m_rowPath;	
		private AnalyteListTableGridControl	m_grid;

		#endregion
	}
}
