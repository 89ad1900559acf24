/*
 * Presents the two fixed worklist action rows, report generation and custom action, to the
 * Infragistics grid as a data-bound list. Its property descriptors are built from the worklist
 * table's columns and the band configuration. Initialize rebuilds those descriptors and notifies
 * the grid. It then applies the default grid configuration and refills the table with the two rows
 * that WorklistPropertyDescriptor reads by ListID. The end of each command triggers this same
 * rebuild.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using WADataSet = WASchema.WADataSet;

    /// <summary>
    /// This class is the table view of grid control showing the result tables's data
    /// </summary>
    class WATableView : WATableViewBase, IList
    {
        const string CatBase = "WATableView";
        const string CatEnter = "[ENTER] WATableView";
        const string CatFinish = "[FINISH] WATableView";
        const string CatVerbose = "[VERBOSE] WATableView";
        PropertyDescriptorCollection m_properties;

        internal WATableView(WATableGridControl grid)
            : base(grid, grid.WADataSet.Tables[WADataSet.Consts.WorklistTableName])
        {
            // Starts empty, so the grid sees no columns until Initialize fills this collection.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_properties.Clear();
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A null list means the grid is asking for the top-level band's columns. Any non-null
            // list is a child band, and it gets an empty collection, so no child bands appear.
            if (list == null)
                return m_properties;

            return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        // Initialize the properties and rows 
        internal override void Initialize()
        {
            // This order matters: the descriptors must exist before the PropertyDescriptorAdded
            // notification, or the grid would bind to an empty column set.
            ClearProperties(m_properties);
            InitProperties();
            
            // reset field/rows
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0)); // adding notification
            m_grid.EndUpdate();

            // apply default grid settings, grid layout changes have to be after that
            m_grid.Config.SetDefault(false);
            // Rows are created only after the configuration is applied, so the layout change does
            // not undo the new rows' presentation.
            m_grid.Config.ApplyTo(m_grid);
            CreateRows();
            
            AutoFitColumns(true);
        }

        // remove&clear properties
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);
            // Only descriptors whose Name equals the worklist table name survive. All other
            // descriptors are removed, so InitProperties can add them again in a fresh order.
            List<PropertyDescriptor> wx = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor p in properties)
            {
                WATablePropertyDescriptor item = p as WATablePropertyDescriptor;
                if (WADataSet.Consts.WorklistTableName == item.Name)
                    wx.Add(item);
            }
            properties.Clear();
            foreach (PropertyDescriptor p in wx)
                properties.Add(p);
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        internal override void OnCommandStart()
        {
        }

        internal override void OnCommandEnd()
        {
            Initialize();
        }

        // Deal with all instances which are not initialized yet
        private bool InitProperties()
        {
            List<PropertyDescriptor> newProperties = new List<PropertyDescriptor>();
            BandConfig config = m_grid.Config[WADataSet.Consts.WorklistTableName];

            // ListID is always added first, whether or not the configuration shows it. If ListID
            // is also a visible column, its second descriptor is dropped by the name check below.
            newProperties.Add(new WorklistPropertyDescriptor(m_grid, Table.Columns[WADataSet.Worklist.ListID] as DataColumn));

            for (int i = 0; i < Table.Columns.Count; i++)
            {
                DataColumn column = Table.Columns[i];
                if (config.IsColumnVisible(column.ColumnName))
                    newProperties.Add(new WorklistPropertyDescriptor(m_grid, column));
            }

            bool added = false;
            foreach (PropertyDescriptor newProperty in newProperties)
            {
                // Adding is keyed on Name, so an existing descriptor is kept rather than replaced.
                // The method returns true only when at least one new name was added.
                if (m_properties[newProperty.Name] == null)
                {
                    m_properties.Add(newProperty);
                    added = true;
                }
            }
            return added;
        }

        internal void CreateRows()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - CreateRows", CatEnter);
            // Any previous rows are discarded, so every Initialize ends with exactly two rows.
            Table.Rows.Clear();

            System.Data.DataRow row0 = Table.NewRow();
            // ListID 0 marks the report-generation row; WorklistPropertyDescriptor uses this
            // number to choose which XML data to read for Enabled and Path.
            row0[WADataSet.Worklist.ListID] = 0;
            row0[WADataSet.Worklist.Category] = Resources.Caption_GenerateReport;
            Table.Rows.Add(row0);

            System.Data.DataRow row1 = Table.NewRow();
            // ListID 1 marks the custom-action row; any other ListID would make Enabled and Path
            // read as DBNull.
            row1[WADataSet.Worklist.ListID] = 1;
            row1[WADataSet.Worklist.Category] = Resources.Caption_CustomAction;
            Table.Rows.Add(row1);

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - CreateRows", CatFinish);
        }
    }
}
