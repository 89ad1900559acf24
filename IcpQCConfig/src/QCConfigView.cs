using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // Implements the QCConfig DataView
    internal class QCConfigView : DataView , ITypedList, System.Collections.ICollection
    {

        #region Constants
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf; the enter and finish markers make paired
        /// log entries easy to match.
        /// </summary>
        private const string CatBase = "QCConfigView";
        private const string CatEnter = "[ENTER] QCConfigView";
        private const string CatFinish = "[FINISH] QCConfigView";
        #endregion


        #region Data

        // Private data
        private QCConfigGridControl m_grid;						// The grid control holding this view

        /// <summary>
        /// While true, OnListChanged drops every event instead of raising it, so bound controls are
        /// not told of any change.
        /// </summary>
        private bool m_suspendListChanged;
        /// <summary>
        /// Starts empty and only grows in InitProperties; descriptors already present by name are
        /// never replaced or removed.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        #endregion


        #region Construction and finalization

        // Constructor
        internal QCConfigView(QCConfigGridControl grid)
            : base(grid.QCConfigDataSet.QCSample)
        {
            m_grid = grid;
            // An empty collection, so a grid that binds before Initialize sees no columns rather
            // than a null.
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        // Destructor
        ~QCConfigView()
        {
        }

        // Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the grid reference makes the Count override report zero rows after
                // disposal.
                m_grid = null;
            }
            base.Dispose(disposing);
        }
        #endregion
        #region interface


        #region ICollection

        /// <summary>
        /// Gets the total number of published rows.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                // Zero rows are reported after disposal, when no grid is attached.
                if (m_grid == null)
                {
                    return 0;
                }
                // While the grid is suspending, zero rows are reported so the grid does not read
                // rows in the middle of an update.
                if (m_grid.IsSuspending)
                {
                    return 0;
                }
                return this.Count;
            }
        }
        #endregion

        #region ITypedList

        /// <summary>
        /// Gets the property descriptors.
        /// </summary>
        /// <param name="list">the array or descriptors</param>
        /// <returns>The property descriptor collection</returns>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list asks for the properties of a child list; this view exposes no child
            // bands, so an empty collection is returned.
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            else
            {
                return m_properties;
            }
        }
        #endregion
        #endregion


        #region Public operations

        // Initialization
        internal void Initialize()
        {
            // Init properties
            this.InitProperties();

            // Call list change event
            m_grid.BeginUpdate();
            // Raised after InitProperties so the grid rebuilds its columns from m_properties; the
            // BeginUpdate and EndUpdate around it keep this to a single repaint.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            // Set default grid configuration if grid style is not configured
            m_grid.Config.SetDefault(false);

            // Apply style to the grid
            m_grid.Config.ApplyTo(m_grid);
        }

        // Auto resize all columns
        internal void AutoFitColumns(bool forceall)
        {           
            // Paired with the finish trace in the finally block, so every entry has a matching
            // exit even when resizing throws.
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                // The EndUpdate in the finally block always balances this, even if a resize
                // throws.
                m_grid.BeginUpdate();

                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                   
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (column.Hidden)
                            continue;

                        // Do auto resize only if the column width has not been resized by the user,
                        // unless the operation is forceall

                        if (forceall == true || ColumnState.WidthUpdated(column) == false)
                        {
                            // Once the width is marked as updated, later calls without forceall
                            // leave this column alone.
                            column.PerformAutoResize(PerformAutoSizeType.None);
                            ColumnState.SetWidthUpdated(column, true);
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

        /// <summary>
        /// Gets a value indicating whether suspend listchange event.
        /// </summary>
        internal bool SuspendListChangedEvent
        {
            get
            {
                return m_suspendListChanged;
            }
        }

        /// <summary>
        /// Suspends the list changed.
        /// </summary>
        protected virtual void SuspendListChanged()
        {
            m_suspendListChanged = true;
        }

        /// <summary>
        /// Resumes the list changed.
        /// </summary>
        protected virtual void ResumeListChanged()
        {
            m_suspendListChanged = false;
        }

        /// <summary>
        /// Called when the list change event is triggered. If suspend flag is true, do nothing.
        /// </summary>
        /// <param name="e">list changed event arguments</param>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (m_suspendListChanged == false)
            {
                // While suspended the event is dropped rather than queued, so the caller must
                // raise a refresh after resuming if one is needed.
                base.OnListChanged(e);
            }
        }
        /// <summary>
        /// Data changed
        /// </summary>
        internal void DataChanged()
        {
            // Index -1 with PropertyDescriptorChanged tells listeners that the columns as a whole
            // changed, not a single row.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, -1));
        }
        #endregion


        #region Protected operations

        /// <summary>
        /// Inits the properties.
        /// </summary>
        /// <returns>if has new columns, return true, otherwise return false</returns>
        private bool InitProperties()
        {
            // Order matters: GroupID, QCSampleID and ISTDFlag always come first and are added
            // whether or not they are visible.
            List<PropertyDescriptor> columns = new List<PropertyDescriptor>();

            QCConfigDataSet dataSet = m_grid.QCConfigDataSet;
            BandConfig mainBandConfig = m_grid.Config[QCSchemaConsts.QCSampleTableName];
            int tableColumnCount = dataSet.QCSample.Columns.Count;
            // These three columns are also seen again by the loop below if visible; the by-name
            // check when appending keeps only the first descriptor.
            columns.Add(new QCConfigPropertyDescriptor(dataSet.QCSample.Columns[QCSchema.QCSample.GroupID]));
            columns.Add(new QCConfigPropertyDescriptor(dataSet.QCSample.Columns[QCSchema.QCSample.QCSampleID]));
            columns.Add(new QCConfigPropertyDescriptor(dataSet.QCSample.Columns[QCSchema.QCSample.ISTDFlag]));
            for (int i = 0; i < tableColumnCount; i++)
            {
                DataColumn currentColumn = dataSet.QCSample.Columns[i];
                if (mainBandConfig.IsColumnVisible(currentColumn.ColumnName))
                {
                    // ISTDTypeID and ReferenceSampleID get descriptors that are given the grid;
                    // every other column gets the plain descriptor.
                    if (currentColumn.ColumnName == QCSchema.QCSample.ISTDTypeID)
                    {
                        columns.Add(new ISTDTypeIDPropertyDescriptor(currentColumn, m_grid));
                    }
                    else if (currentColumn.ColumnName == QCSchema.QCSample.ReferenceSampleID)
                    {
                        columns.Add(new RefSampleIDPropertyDescriptor(currentColumn, m_grid));
                    }
                    else
                    {
                        columns.Add(new QCConfigPropertyDescriptor(currentColumn));
                    }
                }
            }

            // Append columns to property descriptors

            bool newColumn = false;
            foreach (PropertyDescriptor prop in columns)
            {
                // Names already present are skipped, so calling this again only appends columns
                // that became visible since.
                if (m_properties[prop.Name] == null)
                {
                    m_properties.Add(prop);
                    newColumn = true;
                }
            }

            // True only when at least one descriptor was appended on this call.
            return newColumn;
        }
        #endregion

    }
}
