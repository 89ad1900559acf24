/*
 * Presents the target compound table to the ISTD concentration grid through a DataView that
 * implements ITypedList, so the grid binds only to a fixed list of property descriptors rather
 * than to the table's own columns. Initialize fills that list, raises a PropertyDescriptorAdded
 * list change inside BeginUpdate/EndUpdate so the grid rebuilds its columns, and then captions,
 * aligns, hides and groups those columns in the target compound band. ListChangeView raises the
 * same change later to make the grid read its cell values again. List-change events are dropped
 * while a suspend flag is set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class IstdCconcView : DataView, ITypedList
    {
        #region Fields

        IstdConcGridControl m_grid;
        bool m_suspendListChanged;
        /// <summary>
        /// Starts empty, so until Initialize runs the grid sees no columns at all.
        /// </summary>
        PropertyDescriptorCollection m_properties;


        #endregion // Fields

        #region Constructor

        internal IstdCconcView( IstdConcGridControl grid, DataTable table ) : base( table )
        {
            m_grid = grid;

            //Initialize the properties collection, currently this collection is empty
            m_properties = new PropertyDescriptorCollection( new PropertyDescriptor[0] );
        }

        ~IstdCconcView()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                m_grid = null;
            }

            base.Dispose(disposing);
        }

        #endregion // Constructor

        #region Public Methods/Properties

        /// <summary>
        /// Initializes the list by updating the properties.
        /// </summary>
        internal void Initialize()
        {
            this.InitProperties();
            m_grid.BeginUpdate();
            // Raised after InitProperties so the grid asks GetItemProperties again and creates
            // columns for the new descriptors; UpDateIstdConcColumns below works on the columns
            // this creates.
            this.OnListChanged( new ListChangedEventArgs( ListChangedType.PropertyDescriptorAdded, 0 ) );
            m_grid.EndUpdate();

            UpDateIstdConcColumns();
        }

        internal bool SuspendListChangedEvent
        {
            get { return m_suspendListChanged; }
        }

        protected virtual void SuspendListChanged()
        {
            m_suspendListChanged = true;
        }

        protected virtual void ResumeListChanged()
        {
            m_suspendListChanged = false;
        }

        protected override void OnListChanged( ListChangedEventArgs e )
        {
            // While the flag is set, changes are discarded rather than queued, so nothing is
            // replayed when ResumeListChanged clears it.
            if ( !m_suspendListChanged )
                base.OnListChanged( e );
        }

        #endregion // Public Methods/Properties

        #region ITypedList implementation

        // Returns the property descriptors ( that is, columns ) within the specified list.
        PropertyDescriptorCollection ITypedList.GetItemProperties( PropertyDescriptor[] list )
        {
            // A non-null list means the grid is asking about a child list; returning no properties
            // keeps it to a single band.
            if ( list != null )
                return new PropertyDescriptorCollection( new PropertyDescriptor[0] );

            return m_properties;
        }

        #endregion // ITypedList implementation

        #region private methods

        /// <summary>
        /// Descriptors whose name is already in m_properties are skipped, so repeated calls add
        /// nothing and return false.
        /// </summary>
        private bool InitProperties()
        {
            List<PropertyDescriptor> stockProperties = new List<PropertyDescriptor>();

            QuantitationDataSet ds = m_grid.PresentationState.Context.QuantitationDataSet;

            stockProperties.Add( new SetIstdConcDlgPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.BatchID ] ) );
            stockProperties.Add( new SetIstdConcDlgPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.SampleID ] ) );
            stockProperties.Add( new SetIstdConcDlgPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.TuneStep ] ) );
            stockProperties.Add( new SetIstdConcDlgPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.MZ ] ) );
            stockProperties.Add( new SetIstdConcDlgPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.CompoundName ] ) );

            // The ISTD concentration column gets the derived descriptor, whose values come from an
            // editable per-compound store; every other column is a read-only view of its DataTable
            // column.
            stockProperties.Add( new CurrentISTDConcPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.ISTDConcentration ] ) );
            stockProperties.Add( new SetIstdConcDlgPropertyDescriptor( ds.TargetCompound.Columns[ Schema.TargetCompound.ConcentrationUnits ] ) );

            bool change = false;
            foreach ( PropertyDescriptor p in stockProperties )
            {
                if ( m_properties[ p.Name ] == null )
                {
                    m_properties.Add( p );
                    change = true;
                }
            }
            return change;
        }

        private void UpDateIstdConcColumns()
        {
            // Groups are cleared and rebuilt from the descriptors on each call, so calling it
            // again does not duplicate them.
            UltraGridBand band = m_grid.DisplayLayout.Bands[ SchemaConsts.TargetCompoundTableName ];
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;

            Dictionary<string, bool> groupState = new Dictionary<string, bool>();
            foreach ( UltraGridColumn column in band.Columns )
            {
                // Every column comes from a descriptor added by InitProperties, all of this type
                // or its subclass, so the cast is expected to succeed.
                SetIstdConcDlgPropertyDescriptor descriptor = column.PropertyDescriptor as SetIstdConcDlgPropertyDescriptor;
                column.Header.Caption = WorktableConfiguration.GetColumnCaption( SchemaConsts.RelationFkBatchTargetCompound, descriptor.Name );
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;


                // BatchID stays bound so the grid's batch filter can use it, but it and SampleID
                // are not shown.
                if ( descriptor.Name == Schema.TargetCompound.BatchID
                    || descriptor.Name == Schema.TargetCompound.SampleID )
                {
                    column.Hidden = true;
                }

                // All descriptors report the same GroupName, so the first column creates the
                // single group and every later column joins it.
                if ( !band.Groups.Exists( descriptor.GroupName ) )
                {
                    band.Groups.Add( descriptor.GroupName, descriptor.GroupCaption );
                    groupState.Add( descriptor.GroupName, false );
                }

                column.Group = band.Groups[ descriptor.GroupName ];
                if ( !column.Hidden )
                {
                    groupState[ descriptor.GroupName ] = true;
                }
            }
        }

        /// <summary>
        /// Called after virtual values or the editable state change; the grid reads descriptors and
        /// cell values again even though no row in the table has changed.
        /// </summary>
        internal void ListChangeView()
        {
            m_grid.BeginUpdate();
            this.OnListChanged( new ListChangedEventArgs( ListChangedType.PropertyDescriptorAdded, 0 ) );
            m_grid.EndUpdate();
        }

        #endregion // private methods
    }
}
