/*
 * Holds three dilution values (total sample amount, sample amount and dilution) as boxed objects,
 * which are filled together from a data row by SetDilutionParameters or set one at a time through
 * the properties. The row is read by the column keys in DilutionFactorDialog.ColumnKey. Until one
 * of these runs, each property returns null.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
	using System;
	using System.Data;
	using System.ComponentModel;

	/// <summary>
	/// Summary description for DilutionParameters.
	/// </summary>
	public class DilutionParameters : Component
	{
		#region Data Member
		
		private object m_toatalSampleAmount;
		private object m_sampleAmount;
		private object m_dilution;
		
		#endregion
		
		#region Constructors & Distructors

		public DilutionParameters()
		{}

		public DilutionParameters(IContainer container) : this()
		{
			// Adding this component to the container means that disposing the container also
			// disposes it.
			container.Add(this);
		}

		~DilutionParameters()
		{}
		#endregion	

		#region Public object methods
		// Clean up any resources being used.		
		protected override void Dispose(bool disposing)
		{
			base.Dispose( disposing );
		}
		#endregion

		#region Public methods
		/// <summary>
		/// A DBNull cell becomes 1.0, so a row with all three cells empty gives 1, 1, 1. Any other
		/// cell is unboxed straight to double, so a column holding a boxed int or decimal throws
		/// InvalidCastException.
		/// </summary>
		public void SetDilutionParameters(DataRow row)
		{
			this.m_toatalSampleAmount = (row[DilutionFactorDialog.ColumnKey.TotalSampleAmount] != DBNull.Value) ? (double)row[DilutionFactorDialog.ColumnKey.TotalSampleAmount] : (double)1;
			this.m_sampleAmount = (row[DilutionFactorDialog.ColumnKey.SampleAmount] != DBNull.Value) ? (double)row[DilutionFactorDialog.ColumnKey.SampleAmount] : (double)1;
			this.m_dilution = (row[DilutionFactorDialog.ColumnKey.Dilution] != DBNull.Value) ? (double)row[DilutionFactorDialog.ColumnKey.Dilution] : (double)1;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// The setters do no type check, so unlike the values that SetDilutionParameters stores, a
		/// value set here need not be a double.
		/// </summary>
		public object TotalSampleAmount
		{
			get
			{
				return this.m_toatalSampleAmount;
			}

			set
			{
				this.m_toatalSampleAmount = value;
			}
		}

		public object SampleAmount
		{
			get
			{
				return this.m_sampleAmount;
			}

			set
			{
				this.m_sampleAmount = value;
			}
		}

		public object Dilution
		{
			get
			{
				return this.m_dilution;
			}

			set
			{
				this.m_dilution = value;
			}
		}
		#endregion
	}
}
