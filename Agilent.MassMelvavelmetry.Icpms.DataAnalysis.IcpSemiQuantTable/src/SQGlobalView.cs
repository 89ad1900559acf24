/*
 * Serves as a DataView over the method data set's batch table, and as the ITypedList source for
 * the global band. Initialize runs directly and again from OnCommandEnd. It rebuilds the
 * descriptor list with BatchID, SampleID and an advanced-task descriptor first, followed by each
 * visible batch column. It then raises PropertyDescriptorAdded between BeginUpdate and EndUpdate
 * and reapplies the grid configuration. Unlike the element view, it creates no rows and sets no
 * column widths; cell values come from the descriptors.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

using MassSpecSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// This class defines a data view class for semiquant global table
	/// </summary>
	class SQGlobalView : SQTableViewBase, IList
	{
		#region members

		private const string CatBase = "SQGlobalView";
		/// <summary>
		/// Trace categories that mark entry to and exit from ClearProperties.
		/// </summary>
		private const string CatEnter = "[ENTER] SQGlobalView";
		private const string CatFinish = "[FINISH] SQGlobalView";
		private const string CatVerbose = "[VERBOSE] SQGlobalView";

		/// <summary>
		/// To store properties of batch table
		/// </summary>
		PropertyDescriptorCollection m_properties;

		#endregion //members

		#region constructors
		/// <summary>
		/// The base view wraps the Batch table of the presentation context's method data set.
		/// </summary>
		internal SQGlobalView(SemiQuantTableGridControl grid)
			: base(grid, grid.PresentationState.Context.MethodDataSet.Batch)
		{
			// Empty until Initialize fills it, so the grid sees no columns before then.
			m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
		}
		#endregion //constructors

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// Clears the descriptors and drops the grid reference before the base class releases
			// the view.
			if (disposing)
			{
				m_properties.Clear();
				m_grid = null;
			}
			base.Dispose(disposing);
		}

		#endregion //Dispose

		#region Interface implementation for ITypedList

		public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
		{
			// A non-null accessor list asks for a nested list's properties. An empty result
			// exposes no child band.
			if (null != list)
			{
				// In this class, we don't want a set of related property

				return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			}

			// Returns the live collection that Initialize refills.
			return m_properties;
		}

		#endregion //Interface implementation for ITypedList

		#region interface methods

		internal override void Initialize()
		{
			// Descriptors must be in place before PropertyDescriptorAdded is raised, and the
			// configuration is applied only once those columns exist.
			ClearProperties(m_properties);
			InitProperties();

			m_grid.BeginUpdate();
			// This notification is dropped if the base class's suspend flag is set.
			OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
			m_grid.EndUpdate();

			m_grid.Config.SetDefault(false);
			m_grid.Config.ApplyTo(m_grid);
		}

		private void ClearProperties(PropertyDescriptorCollection properties)
		{
			// Keeps only descriptors named after the batch table and removes the rest. Every
			// entry, including the advanced-task descriptor, must be a
			// SemiQuantTablePropertyDescriptor, or the as-cast gives null and prop.Name throws.
			Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

			List<PropertyDescriptor> saveList = new List<PropertyDescriptor>();

			SemiQuantTablePropertyDescriptor prop;

			foreach (PropertyDescriptor ppt in properties)
			{
				prop = ppt as SemiQuantTablePropertyDescriptor;

				if (MassSpecSchema.BatchTableName == prop.Name)
				{
					saveList.Add(prop);
				}
			}

			// Clears and re-adds the kept entries instead of removing items during enumeration.
			properties.Clear();

			foreach (PropertyDescriptor ppt in saveList)
			{
				properties.Add(ppt);
			}

			Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
		}

        internal override void OnCommandStart()
        {
        }

        internal override void OnCommandEnd()
        {
            Initialize();
        }

		private bool InitProperties()
		{
			// Candidates come in a fixed order, then visible columns follow. A name already in
			// m_properties is skipped, so if BatchID is also visible it is added only once, at the
			// front. Returns true if anything was added; Initialize ignores the result.
			List<PropertyDescriptor> columns = new List<PropertyDescriptor>();

			MethodDataSet dataSet = m_grid.PresentationState.Context.MethodDataSet;
			BandConfig bandConfig = m_grid.Config[MassSpecSchema.BatchTableName];

			// To create properties for BatchID, SampleID and the advanced task
			int count = dataSet.Batch.Columns.Count;
			// Added ahead of the loop so BatchID and SampleID lead the band whatever the band
			// config says about their visibility.
			columns.Add(new SQGlobalPropertyDescriptor(m_grid, dataSet.Batch.Columns[Icpms.DataAnalysis.Schema.Batch.BatchID]));
			columns.Add(new SQGlobalPropertyDescriptor(m_grid, dataSet.Batch.Columns[Icpms.DataAnalysis.Schema.Batch.SampleID]));
			// This column is not backed by a batch table column.
			columns.Add(new AdvancedTaskPropertyDescriptor(m_grid));

			// To create all other properties
			int nCol;
			DataColumn column;
			for (nCol = 0; nCol < count; nCol++)
			{
				column = dataSet.Batch.Columns[nCol];

				// Visibility comes from the batch band's configuration.
				if (bandConfig.IsColumnVisible(column.ColumnName))
				{
					columns.Add(new SQGlobalPropertyDescriptor(m_grid, column));
				}
			}

			//
			// return true if there's at least one property to be added
			//
			bool ret = false;

			foreach (PropertyDescriptor prop in columns)
			{
				// The name indexer returns null when no descriptor of that name is present.
				if (null == m_properties[prop.Name])
				{
					m_properties.Add(prop);
					ret = true;
				}
			}

			return ret;
		}
		#endregion
	}
}
