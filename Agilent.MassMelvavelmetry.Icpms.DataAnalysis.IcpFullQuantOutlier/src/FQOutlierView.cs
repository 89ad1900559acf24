/*
 * Presents the FQOutlier table to an Infragistics grid as a DataView that hands the grid its own
 * property descriptors through ITypedList instead of the table's raw columns. Initialize runs the
 * whole setup in a fixed order: build descriptors, make the grid rebuild its columns, apply the
 * default layout, fill the rows, then size the columns. Each row stands for one OutlierColumns
 * value that WorktableConfiguration accepts. A ColumnState kept in each grid column's Tag records
 * whether that column was already auto-sized, so later non-forced fits leave it alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal partial class FQOutlierView : DataView, ITypedList
   {
      private const string CatBase = "FQOutlierView";
      private const string CatEnter = "[ENTER] " + CatBase; 
      private const string CatFinish = "[FINISH] " + CatBase;
      private const string CatWarning = "[WARNING] " + CatBase;

        private FQOutlierTableGridControl m_grid;

        /// <summary>
        /// Starts empty and only grows in InitProperties; this is the set the grid binds to through
        /// GetItemProperties.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        /// <summary>
        /// The enabled column always gets this fixed width and is never auto-resized.
        /// </summary>
        private static readonly int EnabledColWidth = 89;

        internal FQOutlierView(FQOutlierTableGridControl grid)
            : base(grid.FQOutlierDataSet.FQOutlier)
        {
            m_grid = grid;
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        ~FQOutlierView()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        #region TypeList Members

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list means the grid is asking for a child band's properties; returning an
            // empty set keeps the grid to a single band.
            if (list != null)
            {
                // For now, do not build relations.
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            return m_properties;
        }

        #endregion

        internal void Initialize()
        {
            // Descriptors must exist before the ListChanged notice below, because the grid
            // re-reads GetItemProperties when it gets it.
            InitProperties();
            m_grid.BeginUpdate();
            // PropertyDescriptorAdded makes the bound grid rebuild its columns; BeginUpdate and
            // EndUpdate hold off repainting during that.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
            // Rows are filled before AutoFitColumns so that sizing by visible rows has content to
            // measure.
            CreateRows();
            AutoFitColumns(true);
        }


        private bool InitProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            BandConfig bandconfig = m_grid.Config[FQSchema.FQOutlier.FQOutlierTableName];

                                                                 // The ID descriptor is added ahead of the loop,
                                                                 // whatever the band configuration says about
                                                                 // visibility.
                                                                 properties.Add(new IDPropertyDescriptor(Table.Columns [FQSchema.FQOutlier.OutlierID]) );

            for (int i = 0; i < Table.Columns.Count; i++)
            {
                DataColumn dataColumn = Table.Columns[i];
                if (bandconfig.IsColumnVisible(dataColumn.ColumnName))
                {
                    properties.Add(PDFactory(dataColumn) );
                }
            }

            // Only descriptors whose name is not yet in m_properties are added, so a repeated call
            // keeps the existing ones; the result is true when at least one was added.
            bool changed = false;
            foreach (PropertyDescriptor pd in properties)
            {
                if (m_properties[pd.Name] == null)
                {
                    m_properties.Add(pd);
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Only the minimum, maximum and reference descriptors get the grid.
        /// </summary>
        private OutlierPropertyDescriptorBase PDFactory(DataColumn column)
        {
            if (column.ColumnName == FQSchema.FQOutlier.OutlierEnabled )
            {
                return new OutlierEnabledPropertyDescriptor(column);
            }

            if (column.ColumnName == FQSchema.FQOutlier.OutlierType )
            {
                return new OutlierTypePropertyDescriptor(column);
            }

            if (column.ColumnName == FQSchema.FQOutlier.MinimumValue )
            {
                return new MinimumValuePropertyDescriptor(column,m_grid);
            }

            if (column.ColumnName == FQSchema.FQOutlier.MaximumValue )
            {
                return new MaximumValuePropertyDescriptor(column,m_grid);
            }

            if (column.ColumnName == FQSchema.FQOutlier.Reference)
            {
                return new ReferencePropertyDescriptor(column, m_grid);
            }
            return null;
        }

        private void CreateRows()
        {
            // Clearing first means that calling this again does not duplicate rows.
            Table.Rows.Clear();
            foreach (OutlierColumns category in Enum.GetValues(typeof(OutlierColumns)) )
            {   
                DataRow row = Table.NewRow();

                // A row made for a rejected category is never added and is dropped.
                if (WorktableConfiguration.IsFQOutlier(category) )
                {
                    row[FQSchema.FQOutlier.OutlierType] = OutlierConverter.GetInstance().GetCaptionFrom(category);
                    row[FQSchema.FQOutlier.OutlierID] = WorktableConfiguration.GetOutlierID(category);
                    row[FQSchema.FQOutlier.OutlierEnabled] = WorktableConfiguration.GetOutlierEnabled(category.ToString());
                    Table.Rows.Add(row);
                }
            }
        }
        /// <summary>
        /// With forceall true every visible column except the enabled one is resized; with false
        /// only columns without a width-updated ColumnState are, so a second false call resizes
        /// nothing already sized.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                // The finally block pairs this BeginUpdate with EndUpdate even when a resize
                // throws.
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            if (column.PropertyDescriptor.Name == FQSchema.FQOutlier.OutlierEnabled)
                            {
                                column.Width = EnabledColWidth;
                            }
                            else if (forceall || !ColumnState.WidthUpdated(column))
                            {
                                column.PerformAutoResize(PerformAutoSizeType.VisibleRows);
                                ColumnState.SetWidthUpdated(column, true);
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns", CatFinish);
            }
        }
    }

   #region column state class
   internal sealed class ColumnState
   {
      private bool m_widthUpdated;

      internal static bool WidthUpdated(UltraGridColumn column)
      {
         ColumnState state = column.Tag as ColumnState;
         // A Tag that is null or not a ColumnState counts as not yet sized.
         return (state != null && state.m_widthUpdated);
      }

      internal static void SetWidthUpdated(UltraGridColumn column, bool updated)
      {
         ColumnState state = column.Tag as ColumnState;
         if (state == null)
         {
            state = new ColumnState();
            column.Tag = state;
         }
         state.m_widthUpdated = updated;
      }
   }
   #endregion column state class
}
