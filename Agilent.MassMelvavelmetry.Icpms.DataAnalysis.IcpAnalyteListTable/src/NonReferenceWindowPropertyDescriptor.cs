/*
 * Exposes the batch-wide non-reference window attribute as a double column of the analyte list
 * grid. Band and group come from the row path given at construction, and the caption is looked up
 * from MethodTableConfiguration by band name and attribute name. GetValue disregards the component
 * it receives and reads the attribute from the grid's method data set, so every row in the band
 * shows the same value.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis 
{
	/// <summary>
	/// Defines a PropertyDescriptor of the batch-wide non-reference window attribute.
	/// </summary>
	internal class NonReferenceWindowPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
		/// <summary>
		/// Attribute name used as the descriptor's Name and as its ColumnName.
		/// </summary>
		internal static string ColName = Icpms.DataAnalysis.Schema.Batch.Attribute.NonReferenceWindow;

		#region Constructor

		/// <summary>
		/// Constructor.  Defines the PropertyDescriptor.
		/// </summary>
		/// <param name="rowPath">Row path of the band the property belongs to</param>
		/// <param name="grid">Grid control that displays the property</param>
		internal NonReferenceWindowPropertyDescriptor (AnalyteRowPath rowPath, AnalyteListTableGridControl grid) 
			: base(ColName,	null)
		{
			m_grid = grid;
			m_rowPath = rowPath;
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
				// The lookup is keyed by BandName, so the caption is the one configured for the
				// band of this descriptor's row path.
				return MethodTableConfiguration.GetColumnCaption(BandName,
					Icpms.DataAnalysis.Schema.Batch.Attribute.NonReferenceWindow);
			}
		}

		internal override string GroupName
		{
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

		#region Property-level data members
		private AnalyteListTableGridControl	m_grid;
		private AnalyteRowPath				m_rowPath;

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
				// The stored value is returned without conversion to double. A DataException while
				// reading it yields DBNull.Value.
				return m_grid.PresentationState.Context.MethodDataSet.BatchAttributes.NonReferenceWindow;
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
			get { return typeof(double); }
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
	}
}
