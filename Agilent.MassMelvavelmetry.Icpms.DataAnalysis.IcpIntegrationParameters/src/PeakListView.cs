/*
 * Presents the peak table of the grid's integration standard data set as the list the grid binds
 * to, exposing only the descriptors it builds itself. Initialize rebuilds that collection, raises
 * PropertyDescriptorAdded, applies the default grid configuration and autosizes all columns. A
 * command end reinitializes and an applied configuration autosizes new columns. Opening standard
 * data raises Reset at the start and PropertyDescriptorDeleted at the end.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PeakListView : IntegTableViewBase, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
    {
        private const string CatBase = "PeakListView";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// GetItemProperties returns this for the top-level list, so the grid sees exactly these
        /// columns. It starts empty and is filled by Initialize.
        /// </summary>
        private PropertyDescriptorCollection m_properties = null;

        #region "Constructor / Destructor"
        internal PeakListView(IntegrationTableGridControl grid)
            : base(grid, grid.GetIntegStdDataSet().Peak)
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

        #region "ICollection Implementation"
        /// <summary>
        /// Reports zero while the grid reference is gone or the grid is suspending, so a consumer
        /// counting through ICollection sees an empty list then, even though the view still holds
        /// rows.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                if (m_grid == null)
                    return 0;
                if (m_grid.IsSuspending)
                    return 0;

                return base.Count;
            }
        }
        #endregion

        #region "ITypedList Implementation"
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list asks for a child band's properties, and none are exposed.
            if (list != null)
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            return m_properties;
        }
        #endregion

        /// <summary>
        /// The PropertyDescriptorAdded event is raised inside BeginUpdate/EndUpdate, so the grid
        /// rebuilds its columns once. The configuration is applied afterwards so it finds those
        /// columns. AutoFitColumns(true) then resizes every column, including ones already marked
        /// as sized.
        /// </summary>
        internal override void Initialize()
        {
            ClearProperties(m_properties);
            InitProperties();

            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(
                ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);

            AutoFitColumns(true);
        }

        /// <summary>
        /// Keeps only descriptors whose Name equals the target compound table name and drops all
        /// others, so InitProperties adds the peak columns anew.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            List<PropertyDescriptor> savedPD = new List<PropertyDescriptor>();
            IntegrationTablePropertyDescriptor integPD;
            foreach (PropertyDescriptor pd in properties)
            {
                integPD = pd as IntegrationTablePropertyDescriptor;
                if (SchemaConsts.TargetCompoundTableName == integPD.Name)
                    savedPD.Add(integPD);
            }

            properties.Clear();
            foreach (PropertyDescriptor pd in savedPD)
            {
                properties.Add(pd);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        internal override void OnHighlightMethodInfo()
        {
           
        }

        internal override void OnCommandStart()
        {
           
        }

        internal override void OnCommandEnd()
        {
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }

        internal override void OnOpenStdDataStart()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnOpenStdDataStart", CatEnter);
            m_grid.BeginUpdate();
            // Reset makes the binding reread all rows while the standard data is being replaced.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnOpenStdDataStart", CatFinish);
        }

        internal override void OnOpneStdDataEnd()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnOpenStdDataEnd", CatEnter);
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnOpenStdDataEnd", CatFinish);
        }

         
        #region "Initializing Methods"

        /// <summary>
        /// The four key columns are added first, then each peak column listed in
        /// MethodTableConfiguration.PeakListColumn, in table column order. A key column that is
        /// also in that list gives a second descriptor with the same name, but the name lookup
        /// below adds only the first. Names kept by ClearProperties are skipped the same way.
        /// Returns true if anything was added, and Initialize ignores the result.
        /// </summary>
        private bool InitProperties()
        {
            List<PropertyDescriptor> savedPD = new List<PropertyDescriptor>();
            BatchDataSet bdSet = m_grid.GetIntegStdDataSet();

            int colCount = bdSet.Peak.Columns.Count;

            RowPath rowPath = new PeakListRowPath(this);
            savedPD.Add(new PeakListPropertyDescriptor(rowPath,
                bdSet.Peak.Columns[Peak.PeakBatchID]));
            savedPD.Add(new PeakListPropertyDescriptor(rowPath,
                bdSet.Peak.Columns[Peak.PeakSampleID]));
            savedPD.Add(new PeakListPropertyDescriptor(rowPath,
                bdSet.Peak.Columns[Peak.PeakCompoundID]));
            savedPD.Add(new PeakListPropertyDescriptor(rowPath,
                bdSet.Peak.Columns[Peak.PeakPeakID]));

            List<string> masclist = new List<string>(MethodTableConfiguration.PeakListColumn);

            for (int i = 0; i < colCount; i++)
            {
                DataColumn column = bdSet.Peak.Columns[i];
                if (masclist.Contains(column.ColumnName))
                    savedPD.Add(new PeakListPropertyDescriptor(rowPath, column));
            }

            bool listChanged = false;
            foreach (PropertyDescriptor pd in savedPD)
            {
                if (null == m_properties[pd.Name])
                {
                    m_properties.Add(pd);
                    listChanged = true;
                }
            }
            return listChanged;
        }
        #endregion
    }
}
