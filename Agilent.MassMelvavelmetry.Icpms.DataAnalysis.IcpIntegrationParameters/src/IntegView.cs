using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// View for Integration Table
    /// </summary>
    internal class IntegView : IntegTableViewBase, IList
    {
        #region Construction
        //Trace
        private const string CatBase = "IntegView";
        private const string CatEnter = "[ENTER] IntegView";
        private const string CatFinish = "[FINISH] IntegView";
        private const string CatVerbose = "[VERBOSE] IntegView";
        /// <summary>
        /// Filled by InitProperties and returned by GetItemProperties, so the grid binds to exactly
        /// these columns.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        internal IntegView(IntegrationTableGridControl grid)
            : base(grid, grid.GetIntegStdDataSet().TargetCompound)
        {
            // Starts empty; columns appear only once Initialize registers them.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grid reference is dropped after clearing, so later calls that use m_grid
                // must not run on a disposed view.
                m_properties.Clear();
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        int ICollection.Count
        {
            get
            {
                // A disposed view reports no rows instead of throwing.
                if (null == m_grid)
                {
                    return 0;
                }
                // While the grid is suspended the view reports zero rows, so binding does not read
                // rows mid-update.
                if (m_grid.IsSuspending)
                {
                    return 0;
                }
                return base.Count;
            }
        }

        /// <summary>
        /// Returns the item properties of the view
        /// </summary>
        /// <param name="list">property descriptors to filter by, if any.</param>
        /// <remarks>If any property descriptors are passed, an empty collection is returned.</remarks>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // Only top-level properties are exposed; a request for a child list's properties
            // always gets an empty collection.
            if (null != list)
                return new PropertyDescriptorCollection(new PropertyDescriptor[] { });

            return m_properties;

        }


        #endregion

        #region Support routines
        /// <summary>
        /// Initialize row bands, properties etc. for integration table and perform basic display operation
        /// </summary>
        internal override void Initialize()
        {
            // Clear before adding so InitProperties works from the kept descriptors and does not
            // stack duplicates on repeated calls.
            ClearProperties(m_properties);
            InitProperties();
            // BeginUpdate and EndUpdate bracket the change notice so the grid rebuilds its columns
            // once.
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            // Configuration is reset and reapplied only after the new columns exist, since it
            // applies to the grid's columns.
            this.m_grid.Config.SetDefault(false);
            this.m_grid.Config.ApplyTo(this.m_grid);
            // Column widths are fitted after the configuration, which can change which columns
            // show.
            this.AutoFitColumns(true);
            ((CoreGridControl)m_grid).ResetSort();
        }

        /// <summary>
        /// Clears the property collection, keeping only the descriptors named after the target compound table
        /// </summary>
        /// <param name="properties">property descriptor sets to initialize</param>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            // Only descriptors whose name equals the target compound table name survive; all
            // others are removed.
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);
            // Collect the descriptors to keep.
            List<PropertyDescriptor> removeList = new List<PropertyDescriptor>();

            PropertyDescriptor pd;
            IntegrationTablePropertyDescriptor itpd;
            for (int i = 0; i < properties.Count; i++)
            {
                pd = properties[i];
                // The cast assumes every descriptor in the collection is an
                // IntegrationTablePropertyDescriptor.
                itpd = pd as IntegrationTablePropertyDescriptor;
                if (itpd.Name == SchemaConsts.TargetCompoundTableName)
                {
                    removeList.Add(itpd);
                }
            }
            // Clear the property registration.
            properties.Clear();
            // Descriptors are collected first and re-added after Clear, because the collection
            // cannot be cleared and kept in one pass.
            int count = removeList.Count;
            for (int i = 0; i < count; i++)
            {
                properties.Add(removeList[i]);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        #endregion

        #region overriding base class's virtual events

        /// <summary>
        ///     Executes when the highlite type changes.
        /// </summary>
        internal override void OnHighlightMethodInfo()
        {

        }

        internal override void OnCommandStart()
        {

        }

        internal override void OnCommandEnd()
        {
            // A command can change the columns or data, so the whole view is rebuilt from scratch.
            this.Initialize();
        }

        /// <summary>
        /// Update view when a grid's property has been changed.
        /// </summary>
        internal override void OnConfigApplied()
        {
            // Only widths are refitted here; the columns themselves are left as they are.
            AutoFitColumns(false);
        }

        /// <summary>
        /// When opening data file, clear screen
        /// </summary>
        internal override void OnOpenStdDataStart()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnOpenStdDataStart", CatEnter);
            m_grid.BeginUpdate();
            //// clear.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnOpenStdDataStart", CatFinish);
        }
        /// <summary>
        /// When opening a file to display data, display relevant information.
        /// </summary>
        internal override void OnOpneStdDataEnd()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnOpenStdDataEnd", CatEnter);
            m_grid.BeginUpdate();
            // A property change notice makes the grid fetch the column layout again for the newly
            // opened data.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OpOpenStdDataEnd", CatFinish);
        }
        #endregion

        #region Initialize Properties
        /// <summary>
        /// Register property associated with column
        /// </summary>
        /// <returns>
        /// true:  at least one property was added
        /// false: no property was added
        /// </returns>
        private bool InitProperties()
        {
            List<PropertyDescriptor> propertyList = new List<PropertyDescriptor>();
            BatchDataSet batchDataSet = m_grid.GetIntegStdDataSet();
            int columnCount = batchDataSet.TargetCompound.Columns.Count;
            RowPath rowPath = new IntegrationParamRowPath(this);
            // The three identifying columns always come first, whatever the configuration lists.
            propertyList.Add(new IntegParamPropertyDescriptor(rowPath, batchDataSet.TargetCompound.Columns[Schema.TargetCompound.BatchID]));
            propertyList.Add(new IntegParamPropertyDescriptor(rowPath, batchDataSet.TargetCompound.Columns[Schema.TargetCompound.SampleID]));
            propertyList.Add(new IntegParamPropertyDescriptor(rowPath, batchDataSet.TargetCompound.Columns[Schema.TargetCompound.CompoundID]));
            // Copied into a list so Contains can test each table column against the configured
            // names.
            List<string> columnName = new List<string>(MethodTableConfiguration.IntegrationColumn);

            int i;
            DataColumn column;
            // Walking the table's columns keeps configured columns in table order, not
            // configuration order.
            for (i = 0; i < columnCount; i++)
            {
                column = batchDataSet.TargetCompound.Columns[i];
                if (columnName.Contains(column.ColumnName))
                {
                    propertyList.Add(new IntegParamPropertyDescriptor(rowPath, column));
                }
            }
            bool ret = false;
            // Register each property that is not yet in the collection.
            foreach (PropertyDescriptor item in propertyList)
            {
                // Skips names already registered, so a configured column that repeats an
                // identifying one is added once and repeated calls add nothing new.
                if (null == m_properties[item.Name])
                {
                    m_properties.Add(item);
                    ret = true;
                }
            }
            return ret;
        }
        #endregion
    }
}
