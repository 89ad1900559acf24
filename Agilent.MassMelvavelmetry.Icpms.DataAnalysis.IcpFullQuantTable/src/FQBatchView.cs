/*
 * Presents the batch table to the grid as a flat, single-level list whose columns are a chosen set
 * of batch-wide method settings. Initialize clears the property descriptors, rebuilds them, then
 * raises PropertyDescriptorAdded between BeginUpdate and EndUpdate so the grid re-reads its
 * columns in one pass. After that it resets the grid configuration and applies it again.
 * OnCommandEnd repeats the whole of Initialize. Every descriptor shares one FQBatchTableRowPath,
 * so each cell, whatever its grid row, reads and writes the single batch-wide method row.
 */
#region Using directives
using System; 
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
#endregion

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis 
{
    /// <summary>
    /// FQBatchView
    /// </summary>
    internal class FQBatchView : FQTableViewBase, System.Collections.IList
    {
        #region Private Fields 
        private const string CatBase = "FQBatchView";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        private PropertyDescriptorCollection m_properties;
        #endregion

        #region Constructors
        internal FQBatchView(FullQuantTableGridControl grid)
            : base(grid, ((QuantitationDataSet)grid.PresentationState.Context.MethodDataSet).Batch)
        {
            // Starts empty and is filled only by Initialize, so the grid sees no columns until
            // then.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Clearing the descriptors and dropping the grid reference makes the explicit Count report
        /// 0 from then on.
        /// </summary>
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

        #region Private Methods
        /// <summary>
        /// Binding sees an empty list while there is no grid or while the grid is suspending, and
        /// sees the base Count only otherwise.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                if (m_grid == null)
                {
                    return 0;
                }

                if (m_grid.IsSuspending)
                {
                    return 0;
                }

                return Count;
            }
        }

        /// <summary>
        /// A non-null list means the binder is asking for a child list's properties; this view has
        /// no child bands, so it returns an empty collection and keeps m_properties for the top
        /// level only.
        /// </summary>
        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            }

            return m_properties;
        }

        internal override void Initialize()
        {
            // Clearing must come before InitProperties, because InitProperties adds only names
            // that are not already in the collection.
            ClearProperties(m_properties);

            InitProperties();

            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            // The defaults are restored before ApplyTo, so the layout is rebuilt from defaults
            // against the newly added columns.
            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }

        /// <summary>
        /// Keeps only the descriptors whose Name equals the batch table name and removes all
        /// others. Because InitProperties skips names that already exist, kept descriptors are not
        /// replaced. Every entry is cast to FullQuantTablePropertyDescriptor before its Name is
        /// compared.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            List<PropertyDescriptor> list = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor desc in properties)
            {
                FullQuantTablePropertyDescriptor fq = desc as FullQuantTablePropertyDescriptor;
                if (SchemaConsts.BatchTableName == fq.Name)
                {
                    list.Add(fq);
                }
            }

            properties.Clear();

            foreach (PropertyDescriptor desc in list)
            {
                properties.Add(desc);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        internal override void OnNavigationChange()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void OnHighlightMethodInfo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void OnCommandEnd()
        {
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnConfigApplied", CatEnter);

            // Column widths are fitted again each time a configuration has been applied.
            AutoFitColumns(false);

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnConfigApplied", CatFinish);
        }

        /// <summary>
        /// Builds candidates in this order: BatchID, SampleID, then each batch column, in table
        /// order, whose name is in BasicCalibrationParameters, then three special descriptors. Each
        /// one is added only if its Name is new. If BatchID were also a basic parameter, its second
        /// descriptor would be skipped because it has the same name. Returns true when at least one
        /// descriptor was added.
        /// </summary>
        private bool InitProperties()
        {

            List<PropertyDescriptor> propertyList = new List<PropertyDescriptor>();

            QuantitationDataSet quantDataSet = (QuantitationDataSet)m_grid.PresentationState.Context.MethodDataSet;

            FullQuantTableConfig gridConfig = m_grid.Config;
            BandConfig batchBand = gridConfig[SchemaConsts.BatchTableName];

            int count = quantDataSet.Batch.Columns.Count;

            // The batch row path has an empty RowPathName, so the descriptor names here equal the
            // column names.
            FQRowPath rowPath = new FQBatchTableRowPath(this, m_grid);

            propertyList.Add(new FQBatchPropertyDescriptor(rowPath,
                quantDataSet.Batch.Columns[Schema.Batch.BatchID]));

            propertyList.Add(new FQBatchPropertyDescriptor(rowPath,
                quantDataSet.Batch.Columns[Schema.Batch.SampleID]));

            List<string> columnNames = new List<string>();
            columnNames.AddRange(MethodTableConfiguration.BasicCalibrationParameters);

            DataColumn column;
            for (int i = 0; i < count; i++)
            {
                column = quantDataSet.Batch.Columns[i];

                if (columnNames.Contains(column.ColumnName))
                {
                    propertyList.Add(new FQBatchPropertyDescriptor(rowPath,
                        column));
                }
            }

            propertyList.Add(new FixIstdConcPropertyDescriptor(rowPath));
            propertyList.Add(new WeightingPropertyDescriptor(rowPath));
            propertyList.Add(new VirtualISTDCorrectionPropertyDescriptor(rowPath));

            bool result = false;
            foreach (PropertyDescriptor property in propertyList)
            {
                if (m_properties[property.Name] == null)
                {
                    m_properties.Add(property);
                    result = true;
                }
            }

            return result;
        }

        #endregion

        #region Internal Properties
        /// <summary>
        /// Level 0 and flat: the view exposes a single band with no child levels.
        /// </summary>
        internal override int GetLevelID { get { return 0; } }
        internal override bool IsFlat { get { return true; } }
        #endregion
    }
}
