using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Script time version of the DataSet.
	/// </summary>
	internal abstract class ScriptDataSetBase : MarshalByRefObject
	{
		#region Private members...
		private ScriptDataTable m_batchTable;
		private ScriptDataTable m_targetCompoundTable;
		private ScriptDataTable m_targetQualifierTable;
		private ScriptDataTable m_calibrationTable;
		private ScriptDataTable m_peakTable;
		private ScriptDataTable m_peakQualifierTable;
		#endregion

		#region Internal members...
		/// <summary>
		/// The live DataSet the tables are looked up in. It may be null, and every table wrapper
		/// must handle that case.
		/// </summary>
		internal abstract DataSet DataSet
		{
			get;
		}
		#endregion
		#region Constructor...
		/// <summary>
		/// Initializes an instance of the ScriptDataSet.
		/// </summary>
		internal ScriptDataSetBase()
		{
		}
		#endregion

		#region Private methods...
		/// <summary>
		/// Creates the wrapper on first request and caches it in the caller's field, so each table
		/// property always returns the same wrapper. The wrapper holds only the name and resolves
		/// the live table on each access.
		/// </summary>
		private IDataTable GetTable(string name, ref ScriptDataTable table)
		{
			if (table == null)
			{
				table = new ScriptDataTable(this, name);
			}
			return table;
		}
		#endregion

		#region IDataSet members
		/// <summary>
		/// The batch table.
		/// </summary>
		public IDataTable BatchTable
		{
			get
			{
				// The table name comes from SchemaConsts, so the wrapper tracks whatever table
				// carries that name in the current DataSet.
				return GetTable(SchemaConsts.BatchTableName, ref m_batchTable);
			}
		}
		/// <summary>
		/// The Compound Target table.
		/// </summary>
		public IDataTable TargetCompoundTable
		{
			get
			{
				return GetTable(SchemaConsts.TargetCompoundTableName, ref m_targetCompoundTable);
			}
		}
		/// <summary>
		/// The Qualifier Target Table.
		/// </summary>
		public IDataTable TargetQualifierTable
		{
			get
			{
				return GetTable(SchemaConsts.TargetQualifierTableName, ref m_targetQualifierTable);
			}
		}
		/// <summary>
		/// The Calibration Table.
		/// </summary>
		public IDataTable CalibrationTable
		{
			get
			{
				return GetTable(SchemaConsts.CalibrationTableName, ref m_calibrationTable);
			}
		}
		/// <summary>
		/// The Peak Table.
		/// </summary>
		public IDataTable PeakTable
		{
			get
			{
				return GetTable(SchemaConsts.PeakTableName, ref m_peakTable);
			}
		}
		/// <summary>
		/// The peak qualifier table.
		/// </summary>
		public IDataTable PeakQualifierTable
		{
			get
			{
				return GetTable(SchemaConsts.PeakQualifierTableName, ref m_peakQualifierTable);
			}
		}
		#endregion
	}
	#region ScriptBatchDataSet
	/// <summary>
	/// Batch Dataset for script.
	/// </summary>
	internal class ScriptBatchDataSet : ScriptDataSetBase, IBatchDataSet
	{
		/// <summary>
		/// The batch DataSet is read from the context on every access, so a DataSet swapped into
		/// the context is picked up without new wrappers.
		/// </summary>
		private AppCommandContext m_context;

		internal ScriptBatchDataSet(AppCommandContext context)
		{
			m_context = context;
		}
		internal override DataSet DataSet
		{
			get
			{
				return m_context.BatchDataSet;
			}
		}
	}
	#endregion

	#region ScriptMethodDataSet
	/// <summary>
	/// Method Data set for script.
	/// </summary>
	internal class ScriptMethodDataSet : ScriptDataSetBase, IMethodDataSet
	{
		private AppCommandContext m_context;

		internal ScriptMethodDataSet(AppCommandContext context)
		{
			m_context = context;
		}
		internal override DataSet DataSet
		{
			get
			{
				// Method tables are visible only while a method is being edited. Otherwise this
				// returns null, so wrapped tables report zero rows and no columns.
				if (!m_context.EditingMethod)
					return null;
				return m_context.MethodDataSet;
			}
		}
	}
	#endregion
}
