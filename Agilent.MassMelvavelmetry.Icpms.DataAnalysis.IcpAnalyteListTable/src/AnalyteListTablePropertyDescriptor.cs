/*
 * Defines the abstract base for the analyte list grid's property descriptors, which adds band,
 * column and group metadata to PropertyDescriptor. It also defines one concrete descriptor that
 * shows the batch-wide non-reference window percent-or-minutes setting as a string. The concrete
 * type takes its band and group from the row path given at construction. It reads its value from
 * the grid's presentation state rather than from the component passed in, so every row in the band
 * shows the same batch value.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis 
{
	/// <summary>
	/// The four abstract members tell the grid which band, column and group a descriptor belongs
	/// to, and what caption that group has.
	/// </summary>
	internal abstract class AnalyteListTablePropertyDescriptor : PropertyDescriptor
	{
		#region Constructor

		/// <summary>
		/// The descriptors in this document all pass null attributes to PropertyDescriptor.
		/// </summary>
		internal AnalyteListTablePropertyDescriptor (string name, Attribute[] attrs)
			: base (name, attrs)
		{
		}

		#endregion

		#region Property

		internal abstract string BandName {get;}
		internal abstract string ColumnName {get;}
		internal abstract string GroupName {get;}
		internal abstract string GroupCaption { get; }

		#endregion
	}

	internal class NonReferenceWindowPerMinPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
		/// <summary>
		/// Serves as the descriptor's Name, passed to the base constructor, and as its ColumnName.
		/// </summary>
		internal static string ColName = Icpms.DataAnalysis.Schema.Batch.Attribute.NonReferenceWindowPercentOrMinutes;

		#region Constructor
		
		internal NonReferenceWindowPerMinPropertyDescriptor (AnalyteRowPath rowPath, AnalyteListTableGridControl grid)
			: base (ColName, null)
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
				// The component is disregarded; the value comes from the batch attributes of the
				// grid's method data set and is converted to a string to match PropertyType. A
				// DataException while reading yields DBNull.Value.
				return Convert.ToString(m_grid.PresentationState.Context.MethodDataSet.BatchAttributes.NonReferenceWindowPercentOrMinutes);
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

		#region Data members
		private AnalyteListTableGridControl	m_grid;
		private AnalyteRowPath				m_rowPath;

		#endregion
	}
}
