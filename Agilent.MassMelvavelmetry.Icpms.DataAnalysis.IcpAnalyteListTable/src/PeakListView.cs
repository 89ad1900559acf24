/*
 * Binds the method's Peak table to the analyte list grid through a fixed set of columns.
 * Initialize rebuilds that column set, tells the grid the schema changed, and reapplies the
 * default grid configuration; it runs again after every command. SizeCalcFilter is a grid creation
 * filter that measures the cells of a row and column region after the grid lays them out.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Icpms = Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class PeakListView : AnalyteListTableViewBase, IList, ICollection, IEnumerable
    {
        #region private fields


        private const string CatBase                                  = "PeakListView";
		private const string CatEnter                                 = "[ENTER] " + PeakListView.CatBase;
		private const string CatFinish                                = "[FINISH] " + PeakListView.CatBase;
		private const string CatVerbose                               = "[VERBOSE] " + PeakListView.CatBase;

        /// <summary>
        /// Column schema given to the grid. It starts empty and is rebuilt in place by Initialize,
        /// and GetItemProperties returns this same instance.
        /// </summary>
        private PropertyDescriptorCollection m_properties;


        #endregion


        #region internal methods


		/// <summary>
		/// The view wraps the Peak table of the grid's method data set.
		/// </summary>
		internal PeakListView(AnalyteListTableGridControl grid) :
			base(grid, grid.PresentationState.Context.MethodDataSet.Peak)
		{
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
        #endregion

        #region ICollection Members

        /// <summary>
        /// Explicit ICollection count. It reports 0 once the grid reference is cleared or while the
        /// grid is suspending; otherwise it returns the DataView row count.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                // When we suspend, the list essentially empties and we do not want to call Count otherwise we will crash
                if (m_grid == null)
                {
                    return 0;
                }
                else if (m_grid.IsSuspending)
                {
                    return 0;
                }

                return Count;
            }
        }

        #endregion

        #region ITypedList Members

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null accessor list is a request for a child list's columns, and the answer is
            // always an empty schema.
            if (list != null)
            {
                /// Temporary work around to ensure that other views
                /// cannot modify our schema
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            return m_properties;
        }

        #endregion

        #region AnalyteListTable.ViewBase

        /// <summary>
        /// Order matters here. The schema is rebuilt first, then the PropertyDescriptorAdded event
        /// lets the grid pick up the new columns, and only after that are the default configuration
        /// and its column layout applied.
        /// </summary>
        internal override void Initialize()
        {
            this.ClearProperties(m_properties);
            this.InitProperties();

            m_grid.BeginUpdate();

            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }

        /// <summary>
        /// Keeps only descriptors named after the peak table and removes all the others, so
        /// InitProperties can add the current columns again.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            List<PropertyDescriptor> pds = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor pd0 in properties)
            {
                AnalyteListTablePropertyDescriptor pd = pd0 as AnalyteListTablePropertyDescriptor;

                if (pd.Name == SchemaConsts.PeakTableName)
                {
                    pds.Add(pd);
                }
            }

            properties.Clear();

            foreach (PropertyDescriptor pd in pds)
            {
                properties.Add(pd);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        internal override void OnHighlightMethodInfo() { }
        internal override void OnNavigationChange() { }

        /// <summary>
        /// Each finished command can change the method, so the schema and layout are rebuilt.
        /// </summary>
        internal override void OnCommandEnd() { this.Initialize(); }

        internal override void OnConfigApplied()
        {
            this.AutoFitColumns(false);
        }

        #endregion


        #region private methods


        /// <summary>
        /// The four ID columns (batch, sample, compound, peak) always come first. After them come
        /// the Peak columns listed in the peak list configuration, in table column order. Returns
        /// true if at least one descriptor was added.
        /// </summary>
        private bool InitProperties()
        {
            List<PropertyDescriptor> Newpds = new List<PropertyDescriptor>();

            MethodDataSet methodDataSet         = m_grid.PresentationState.Context.MethodDataSet;

            int numColumns                      = methodDataSet.Peak.Columns.Count;

            AnalyteRowPath AnalyteRowPathInstance = new PeakListRowPath(this);
            PeakListPropertyDescriptor HubPD = new PeakListPropertyDescriptor(AnalyteRowPathInstance, methodDataSet.Peak.Columns[Icpms.DataAnalysis.Schema.Peak.PeakBatchID]);
            Newpds.Add(HubPD);

            HubPD                               = new PeakListPropertyDescriptor(AnalyteRowPathInstance, methodDataSet.Peak.Columns[Icpms.DataAnalysis.Schema.Peak.PeakSampleID]);
            Newpds.Add(HubPD);

            HubPD                               = new PeakListPropertyDescriptor(AnalyteRowPathInstance, methodDataSet.Peak.Columns[Icpms.DataAnalysis.Schema.Peak.PeakCompoundID]);
            Newpds.Add(HubPD);

            HubPD                               = new PeakListPropertyDescriptor(AnalyteRowPathInstance, methodDataSet.Peak.Columns[Icpms.DataAnalysis.Schema.Peak.PeakPeakID]);
            Newpds.Add(HubPD);

            List<String> peakListColumns         = new List<String>(MethodTableConfiguration.PeakListColumn);

            for (int iCol = 0; iCol < numColumns; iCol++)
            {
                DataColumn column = methodDataSet.Peak.Columns[iCol];
                if (peakListColumns.Contains(column.ColumnName))
                {
                    HubPD = new PeakListPropertyDescriptor(AnalyteRowPathInstance, column);
                    Newpds.Add(HubPD);
                }
            }
			
			bool bRet                           = false;

            foreach (PropertyDescriptor pd in Newpds)
            {
                // Descriptors are unique by name. If an ID column is also in the configured list,
                // only its first descriptor is kept.
                if (m_properties[pd.Name] == null)
                {
                    m_properties.Add(pd);
                    bRet                        = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Raises a Reset after a bulk change so the grid rereads every row; the update bracket
        /// stops it repainting partway through.
        /// </summary>
        internal override void LargeDataSetChangeEnd()
        {
            m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
			m_grid.EndUpdate();
		}


        #endregion
    }
    /// <summary>
    /// Records the extent of the cells laid out in the most recent row and column region. Height
    /// and Width keep their last values when other elements are created.
    /// </summary>
    public class SizeCalcFilter: IUIElementCreationFilter
    {
        private int m_height;
        private int m_width;

        public int Height
        {
            get
            {
                return m_height;
            }

            set
            {
                m_height = value;
            }
        }

        public int Width
        {
            get
            {
                return m_width;
            }

            set
            {
                m_width = value;
            }
        }

        #region IUIElementCreationFilter Members

        public void AfterCreateChildElements(UIElement parent)
        {
            if ((parent is RowColRegionIntersectionUIElement))
            {
                 int r = 0;
                 int c = 0;
                 foreach (UIElement cell in parent.ChildElements)
                 {
                     // Height becomes the lowest bottom edge among the cells. Width is the widest
                     // single cell, not a sum. For example, cells with Y=0, height 20 and Y=20,
                     // height 20, widths 50 and 80, give Height 40 and Width 80.
                     r = (cell.Rect.Y + cell.Rect.Height) > r ? (cell.Rect.Y + cell.Rect.Height) : r;
                     c = cell.Rect.Width > c ? (cell.Rect.Width) : c;
                 }
                 Height = r;
                 Width = c;
            }
        }

        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Returning false lets the grid create child elements as usual, so this filter only
            // measures.
            return false;
        }

        #endregion
    }
}
