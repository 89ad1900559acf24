/*
 * Builds a bindable view of the batch table for the ISTD stability graph. Its columns are the data
 * file name plus one average target response column per internal standard compound. The
 * constructor wraps the Batch table of the grid's batch dataset, builds the column list once in
 * InitProperties, and raises PropertyDescriptorChanged so bound controls re-read it.
 * GetItemProperties then hands back that list, and IstdKeys holds the key of each compound column
 * in the order the columns were added.
 */
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;
using System.ComponentModel;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Istd stability graph, which must only show the samples'gra
    /// </summary>
    internal class IstdStabilityGraphTableView : DataView, ITypedList
    {
        /// <summary>
        /// Column descriptors returned by GetItemProperties, filled by InitProperties in the
        /// constructor.
        /// </summary>
        private PropertyDescriptorCollection m_properties;
        private WorktableGridControl m_grid;
        /// <summary>
        /// Keys of the compound columns, appended in step with m_properties; InitProperties adds to
        /// this list without clearing it.
        /// </summary>
        private List<string> m_istdKeys; 
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="grid"></param>
        internal IstdStabilityGraphTableView(WorktableGridControl grid)
            : base(((QuantitationDataSet)grid.DataNavigator.PresentationState.Context.BatchDataSet).Batch)
        {
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            m_grid = grid;
            m_istdKeys = new List<string>();
            InitProperties();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, 0));
        }
        internal List<string> IstdKeys
        {
            get { return m_istdKeys; }
        }
        /// <summary>
        /// Get Item Properties
        /// </summary>
        /// <param name="list">The list</param>
        /// <returns>The property descriptions</returns>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            if( null == m_properties )
            {
                InitProperties();
            }
            return m_properties;
        }
        /// <summary>
        /// Initialize the properties
        /// </summary>
        private void InitProperties()
        {
            // Keeps only descriptors named like the batch table; on the first call the collection
            // is empty, so nothing survives.
            ClearProperties(m_properties);
            // A plain DataView over the same table supplies the stock descriptors, including the
            // relation descriptors used to reach child rows.
            using( DataView view = new DataView(this.Table))
            {
                ITypedList typedView = view;
                PropertyDescriptorCollection batchProperties = typedView.GetItemProperties(null);
                m_properties.Add(batchProperties[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.DataFileName]);

                Dictionary<TargetCompoundKey, string> istds = new Dictionary<TargetCompoundKey, string>();
                QuantitationDataSet dataset = (QuantitationDataSet)this.Table.DataSet;
                foreach( QuantitationDataSet.TargetCompoundRow row in dataset.TargetCompound.Rows)
                {
                    // A compound qualifies only if FQUsedFlag and ISTDFlag are both non-null and
                    // true.
                    if( !row.IsFQUsedFlagNull() && row.FQUsedFlag && !row.IsISTDFlagNull() && row.ISTDFlag )
                    {
                        QuantitationDataSet.BatchRow batchRow = row.GetParentRow(SchemaConsts.RelationFkBatchTargetCompound) as QuantitationDataSet.BatchRow;
                        // Compounds whose batch has no data file name, or that lack a tune step,
                        // compound name or MZ, are skipped because the key needs all three.
                        if( batchRow.IsDataFileNameNull() || row.IsTuneStepNull() || row.IsCompoundNameNull() || row.IsMZNull()) continue;
                        TargetCompoundKey key = new TargetCompoundKey(row.TuneStep,row.CompoundName, row.MZ);
                            // The dictionary serves as a set: the same tune step, compound name
                            // and MZ across several batches gives a single column, and its values
                            // stay null.
                            if( !istds.ContainsKey(key) ) istds.Add(key, null);
                        }
                    }

                foreach( TargetCompoundKey key in istds.Keys )
                {
                    // Passing the Batch-to-TargetCompound relation descriptor returns the
                    // TargetCompound row descriptors, from which AverageTargetResponse is wrapped
                    // for each key.
                    PropertyDescriptorCollection compoundProperties = typedView.GetItemProperties(new PropertyDescriptor[] { batchProperties[SchemaConsts.RelationFkBatchTargetCompound] });
                    Batch_TargetCompoundPropertyDescriptor d = new Batch_TargetCompoundPropertyDescriptor(key, compoundProperties[TargetCompound.AverageTargetResponse]);
                    m_properties.Add(d);
                    m_istdKeys.Add(d.ColumnKey);
                }
            }
        }
        /// <summary>
        /// Remove all properties except parent-child relation
        /// </summary>
        /// <param name="properties">The property description collection</param>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            // The kept descriptors are copied out first because the collection cannot be changed
            // while it is being enumerated.
            List<PropertyDescriptor> temps = new List<PropertyDescriptor>();
            foreach( PropertyDescriptor property in  properties )
            {
                if( SchemaConsts.BatchTableName == property.Name ) temps.Add(property);
            }
            properties.Clear();
            foreach( PropertyDescriptor property in temps )
            {
                properties.Add(property);
            }
        }
        /// <summary>
        /// On list changed
        /// </summary>
        /// <param name="e">The list changed args</param>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
        }
    }
}
