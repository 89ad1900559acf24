/*
 * Serves as a DataView over the element info table of the grid's SQ method data set, and as the
 * grid's ITypedList source of SQElementPropertyDescriptor columns. Initialize runs directly and
 * again from OnCommandEnd. It rebuilds the descriptor list, raises PropertyDescriptorAdded between
 * BeginUpdate and EndUpdate, and reapplies the grid configuration. It then refills the table with
 * one row per atomic number from the session and sets column widths from the stored layout. Rows
 * carry only the atomic number; the descriptors fetch the other values from the session when a
 * cell is read.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

using MassSpecSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	class SQElementView : SQTableViewBase, IList
	{
		#region members
		private const string CatBase = "SQElementView";
		/// <summary>
		/// Trace categories that mark entry to and exit from ClearProperties.
		/// </summary>
		private const string CatEnter = "[ENTER] SQElementView";
		private const string CatFinish = "[FINISH] SQElementView";
		private const string CatVerbose = "[VERBOSE] SQElementView";

		/// <summary>
		/// To store properties of element table
		/// </summary>
		PropertyDescriptorCollection m_properties;
		#endregion //members

		#region constructors
		/// <summary>
		/// The base view wraps the element info table, so the rows this list exposes are that
		/// table's rows.
		/// </summary>
		internal SQElementView(SemiQuantTableGridControl grid) : base(grid, grid.SQMethodDataSet.SQElementInfo)
		{
			// Starts empty, so GetItemProperties returns no columns until Initialize has run.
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
			// A non-null accessor list asks for the properties of a nested list. Returning an
			// empty set exposes no child band.
			if (null != list)
			{
				// In this class, we don't want a set of related property

				return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			}

			// Returns the live collection that Initialize refills, not a copy.
			return m_properties;
		}

		#endregion //Interface implementation for ITypedList

		#region interface methods

		internal override void Initialize()
		{
			// Order matters. Descriptors must be in m_properties before PropertyDescriptorAdded is
			// raised, so a grid that re-reads GetItemProperties sees the new set. Rows and widths
			// come after the configuration has been applied to those columns.
			ClearProperties(m_properties);
			InitProperties();

			m_grid.BeginUpdate();
			// This notification is dropped if the base class's suspend flag is set.
			OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
			m_grid.EndUpdate();

			m_grid.Config.SetDefault(false);
			m_grid.Config.ApplyTo(m_grid);

			// CreateRows clears the table first, so running Initialize again does not duplicate
			// rows.
			CreateRows();

			// Set the widths of the columns from the stored layout
			this.SetColumnsWidth(true);
		}

		private void ClearProperties(PropertyDescriptorCollection properties)
		{
			// Keeps only descriptors named after the target compound table and removes the rest.
			// Every entry must be a SemiQuantTablePropertyDescriptor, or the as-cast gives null
			// and prop.Name throws.
			Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

			List<PropertyDescriptor> saveList = new List<PropertyDescriptor>();

			SemiQuantTablePropertyDescriptor prop;

			foreach (PropertyDescriptor ppt in properties)
			{
				prop = ppt as SemiQuantTablePropertyDescriptor;

				if (MassSpecSchema.TargetCompoundTableName == prop.Name)
				{
					saveList.Add(prop);
				}
			}

			// Clears and re-adds the kept entries instead of removing items while the collection
			// is being enumerated.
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
            // Builds candidates with atomic number first, then every column the band config marks
            // visible. Names already present are skipped, so the first descriptor with a given
            // name wins. For example, if AtomicNumber and ElementName are both visible, the
            // candidates are AtomicNumber, AtomicNumber, ElementName, and m_properties gains
            // AtomicNumber, ElementName. The return value is true if anything was added;
            // Initialize does not use it.
            List<PropertyDescriptor> columns = new List<PropertyDescriptor>();
            BandConfig bandConfig = m_grid.Config[Consts.SQElementInfoTable];

            // To create a property for AtomicNumber
            columns.Add(new SQElementPropertyDescriptor(m_grid, Table.Columns[SQElementInfo.SQAtomicNumber]));

            // To create all other properties
            int nCol;
            DataColumn column;
            for (nCol = 0; nCol < Table.Columns.Count; nCol++)
            {
                column = Table.Columns[nCol];

                if (bandConfig.IsColumnVisible(column.ColumnName))
                {
                    columns.Add(new SQElementPropertyDescriptor(m_grid, column));
                }
            }
			
			//
			// return true if there's at least one column created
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
		#endregion //interface methods

		#region helper methods

		internal void CreateRows()
		{
			// Clears the underlying DataTable, not just this view, so any other view of the table
			// loses its rows too.
			Table.Rows.Clear();

			List<int> atomNumbers = SemiQMethodSetupSession.GetInstance(m_grid.PresentationState.Context)
				.AtomicNumbers;

			DataRow newRow;
			
			// Rows follow the order of the session's AtomicNumbers list. A number listed twice
			// yields two rows.
			foreach (int atomicNumber in atomNumbers)
			{
				newRow = Table.NewRow();
				// Only the key column is set; other columns keep their defaults because the
				// descriptors do not read them.
				newRow[SQElementInfo.SQAtomicNumber] = atomicNumber;
				Table.Rows.Add(newRow);
			}
		}
		#endregion //helper methods        
    }
}
