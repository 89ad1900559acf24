/*
 * Shows the target compounds of one batch with their ISTD concentrations and lets the user set
 * those values, either by hand or from a chosen calibration level. SetPresentationState must run
 * first: it binds an IstdCconcView over the target compound table and builds its columns, and
 * SetBatchRow then adds a filter on the BatchID column. OnBeforeCellUpdate cancels every cell
 * update and stores valid ISTD concentrations in CurrentISTDConcPropertyDescriptor, keyed by
 * compound ID. SetIstdConc writes level concentrations through the same path, using a flag to pass
 * the edit check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /**
    <summary>
    Grid for Worktable
    </summary>
    **/
    internal class IstdConcGridControl : GridControlBase
    {
        #region Constants
        /// <summary>
        /// Category strings passed to the trace output for entry, exit and error messages.
        /// </summary>
        const string CatBase = "IstdConcGridControl";
        const string CatEnter = "[Enter]" + CatBase;
        const string CatFinish = "[Finish]" + CatBase;
        const string CatError = "[Error]" + CatBase;

        #endregion // Constants

        #region Fields

        PresentationState           m_state;
        QuantitationDataSet.BatchRow m_batchRow;


        /// <summary>
        /// Last level passed to SetIstdConc, kept even when it is negative.
        /// </summary>
        private int m_currentIstdConcLevel;
        /// <summary>
        /// Whether the user may type into ISTD concentration cells; IsEditable reads it.
        /// </summary>
        private bool m_editable;
        /// <summary>
        /// True only while SetIstdConc is writing cells, so OnBeforeCellUpdate accepts those writes
        /// even when m_editable is false.
        /// </summary>
        private bool m_isSetISTDConcLevel;

        /// <summary>
        /// Columns that ResetSort marks with an ascending sort indicator, handled in this order.
        /// </summary>
        private string[] defaultSortColumns = new string[] { Schema.TargetCompound.TuneStep, Schema.TargetCompound.MZ, Schema.TargetCompound.CompoundName };

        #endregion // Fields

        #region Constructor


        internal IstdConcGridControl()
            : base()
        {
            this.m_isSetISTDConcLevel = false;
            this.m_editable = false;

            // Set our default behavior
            this.SetDefaultBehavior();
        }

        ~IstdConcGridControl()
        {
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                // The view is detached from the grid before it is disposed, so the grid never
                // holds a disposed data source.
                if ( base.DataSource is IDisposable )
                {
                    IDisposable d = base.DataSource as IDisposable;
                    this.DataSource = null;
                    d.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion // Constructor
        
        #region Public properties and methods

        internal void SetPresentationState( PresentationState state )
        {
            this.m_state = state;
            // Needs m_state set just above, because the view is built over the state's
            // quantitation data set.
            this.InitializeComponent();
        }

        internal void SetBatchRow( QuantitationDataSet.BatchRow row )
        {
            this.m_batchRow = row;
            // If the target compound band does not exist yet, no filter is installed, so this call
            // has its effect only after SetPresentationState has bound the view.
            this.SetupFilters();
        }

        /// <summary>
        /// Binds first and initializes second, because Initialize raises the list change the bound
        /// grid reacts to and then configures the band that binding created.
        /// </summary>
        private void InitializeComponent()
        {
            IstdCconcView times = new IstdCconcView( this,
                this.m_state.Context.QuantitationDataSet.TargetCompound );

            if ( times != null )
            {
                this.DataSource = times;
                times.Initialize();
            }

            this.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
        }


        private void SetupFilters()
        {
            if ( this.DisplayLayout.Bands.Exists( SchemaConsts.TargetCompoundTableName ) )
            {
                UltraGridBand band = this.DisplayLayout.Bands[ SchemaConsts.TargetCompoundTableName ];
                // Existing filters are dropped and the BatchID column gets exactly one condition;
                // with HideFilteredOutRows from SetDefaultBehavior, rows that fail it are hidden.
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                band.ColumnFilters.ClearAllFilters();

                ColumnFilter filter = band.ColumnFilters[ Schema.TargetCompound.BatchID ];
                filter.FilterConditions.Clear();
                filter.FilterConditions.Add( new SetIstdConcBasicFilterCondition( this ) );
            }
        }

        public override void SetDefaultBehavior()
        {
            // Our standard settings
            base.SetDefaultBehavior();

            // Tool tip stuff
            base.DisplayLayout.Override.TipStyleCell = TipStyle.Hide;

            // RowSelect mode = our Prefetch mode
            base.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            base.DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
            base.DisplayLayout.Override.DefaultColWidth = 0;
            base.DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
            base.DisplayLayout.Override.AllowGroupMoving = AllowGroupMoving.NotAllowed;
            base.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            base.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            base.DisplayLayout.Override.AllowRowLayoutCellSizing = RowLayoutSizing.Horizontal;
            base.DisplayLayout.Override.ColumnSizingArea = ColumnSizingArea.Default;
            base.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
            base.DisplayLayout.BorderStyle = UIElementBorderStyle.Inset;
            base.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            base.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
        }

        internal void SetIstdConc( int istdConcLevel )
        {
            // The level is remembered even when negative; a negative level then changes no cell.
            m_currentIstdConcLevel = istdConcLevel;

            if ( istdConcLevel < 0 )
            {
                return;
            }

            this.m_isSetISTDConcLevel = true;

            bool render = false;
            // Set Istd Concentration
            foreach ( UltraGridRow row in this.Rows )
            {
                // Rows hidden by the batch filter are skipped, so only compounds of the shown
                // batch receive level concentrations.
                if ( row.VisibleIndex == -1 )
                {
                    // This row wasn't rendered, so it doesn't need to be updated at all
                    continue;
                }
                
                // Set for any shown row, even one without a matching level, so the view is
                // refreshed whenever a cell could have changed.
                render = true;

                DataRowView rv = row.ListObject as DataRowView;
                QuantitationDataSet.TargetCompoundRow tcr = rv == null ? null : rv.Row as QuantitationDataSet.TargetCompoundRow;
                if ( tcr == null ) continue;

                // Get Calibration row of specified concentration level
                QuantitationDataSet.CalibrationRow[] calRows = GetISTDCalibrationRows( m_state, tcr );

                // Look for the Istd Level row
                foreach ( QuantitationDataSet.CalibrationRow calRow in calRows )
                {
                    // Levels are matched by name against the number's text, e.g. level 2 matches
                    // LevelName "2" but not "02", and the first match wins; the cell write then
                    // passes through OnBeforeCellUpdate, which stores it as a virtual value.
                    if ( calRow.LevelName == istdConcLevel.ToString() )
                    {
                        // Found the row
                        row.Cells[ Schema.TargetCompound.ISTDConcentration ].Value = calRow.LevelConcentration;
                        break;
                    }
                }
            }

            this.m_isSetISTDConcLevel = false;
            if ( render )
            {
                // The refresh makes the grid read the new values back from the descriptor's store.
                IstdCconcView view = this.DataSource as IstdCconcView;
                if ( view != null )
                {
                    view.ListChangeView();
                }
            }
        }

        /// <summary>
        /// Returns the calibration rows of the compound in its batch. When the batch has no
        /// calibration ID, calibration ID 0 is used, and if the select fails or finds no rows the
        /// compound's own calibration rows are used instead. Returns an empty array when the compound has no
        /// batch.
        /// </summary>
        internal static QuantitationDataSet.CalibrationRow[] GetISTDCalibrationRows( PresentationState state, QuantitationDataSet.TargetCompoundRow tcr )
        {
            List<QuantitationDataSet.CalibrationRow> calRow = new List<QuantitationDataSet.CalibrationRow>();

            // get the corresponding batch's lastest cal rows
            QuantitationDataSet.BatchRow br = tcr.GetParentRow( SchemaConsts.RelationFkBatchTargetCompound ) as QuantitationDataSet.BatchRow;

            if ( br == null )
            {
                return calRow.ToArray();
            }


            string filter;
            // Example: BatchID 3 and CompoundID 12 in an uncalibrated batch give "BatchID=3 AND
            // CompoundID=12 AND CalibrationID=0".
            string formatReg = "BatchID={0} AND CompoundID={1} AND CalibrationID={2}";
            QuantitationDataSet.CalibrationRow[] allCalRows = null;

            if ( br.IsCalibrationIDNull() )
            {
                filter = string.Format( formatReg, br.BatchID, tcr.CompoundID, 0 );
                try
                {
                    // Rows come from the context's batch data set; a failed Select is only traced
                    // and leaves allCalRows null, which falls through to the compound's own
                    // calibration rows below.
                    allCalRows = (QuantitationDataSet.CalibrationRow[])((QuantitationDataSet)state.Context.BatchDataSet).Calibration.Select( filter );
                }
                catch ( System.Exception ex )
                {
                    Trace.WriteLineIf( ts.TraceError, ex.Message, CatError );
                }
                if ( allCalRows == null || allCalRows.Length == 0 )  // this compound dont have calibration
                {
                    // Just because the batch isn't currently calibrated, we should still show the compound's calibrations
                    // ( The other option would be to disallow showing this compound in this combo.  However, since the
                    // user can switch compounds and/or switch levels without updating this combo, they might actually
                    // want to see calibrations from another batch at that point. )
                    // DR51175 - 2006/07/09
                    calRow.AddRange( tcr.GetCalibrationRows() );
                }
                else
                {
                    calRow.AddRange( allCalRows );
                }
            }
            else
            {// get calibration current calibration of compound from table CalibrationInformation
                // Unlike the branch above, an empty or failed lookup here gives an empty result;
                // the compound's own calibration rows are not used.
                filter = string.Format( formatReg, tcr.BatchID, tcr.CompoundID, br.CalibrationID );
                try
                {
                    allCalRows = (QuantitationDataSet.CalibrationRow[])((QuantitationDataSet)state.Context.BatchDataSet).Calibration.Select( filter );
                }
                catch ( System.Exception ex )
                {
                    Trace.WriteLineIf( ts.TraceError, ex.Message, CatError );
                }
                if ( allCalRows != null )
                {
                    calRow.AddRange( allCalRows );
                }
            }
            return calRow.ToArray();
        }

        /// <summary>
        /// The flag only changes what IsEditable reports; the view refresh makes the grid take up
        /// the new state.
        /// </summary>
        internal void SetEditable( bool editable )
        {
            m_editable = editable;
            IstdCconcView view = this.DataSource as IstdCconcView;
            if ( view != null )
            {
                view.ListChangeView();
            }
        }

        #endregion // Public properties and methods

        #region Internal Properties

        internal PresentationState PresentationState
        {
            get { return this.m_state; }
        }

        internal QuantitationDataSet.BatchRow BatchRow
        {
            get { return this.m_batchRow; }
        }

        internal int CurrentISTDConcLevel
        {
            get { return m_currentIstdConcLevel; }
        }

        internal bool IsIstdConcEditable
        {
            get { return m_editable; }
        }

        #endregion //Internal Properties

        #region Protected methods

        /// <summary>
        /// Only ISTD concentration cells can be edited, and only while m_editable is set; every
        /// other column is read-only in the grid.
        /// </summary>
        protected override bool IsEditable( UltraGridCell cell )
        {
            if ( cell.Column.PropertyDescriptor.Name == Schema.TargetCompound.ISTDConcentration && m_editable )
            {
                return true;
            }
            return false;
        }

        protected override void OnBeforeCellUpdate( BeforeCellUpdateEventArgs e )
        {
            base.OnBeforeCellUpdate( e );
            if ( e.Cancel )
            {
                return;
            }

            // Every update is cancelled, so the underlying DataTable row never changes; an
            // accepted value lives only in the descriptor's per-compound store.
            e.Cancel = true;

            // Passes when the cell is editable or SetIstdConc is writing; in the second case cells
            // of other columns are still rejected by the descriptor check below.
            if ( !this.IsEditable( e.Cell ) 
                && !this.m_isSetISTDConcLevel )
                return;

            CurrentISTDConcPropertyDescriptor descriptor = e.Cell.Column.PropertyDescriptor as CurrentISTDConcPropertyDescriptor;
            if ( null == descriptor ) return;

            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            if ( null == rowView ) return;

            // A rejected value shows a warning and the cell keeps its previous value.
            if ( !LevelConcChecker( e.NewValue ) )
            {
                UiUtilities.ShowMessage( this, Resources.Msg_ISTDConcError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
            }

            // Unboxing requires CompoundID to be stored as a short, matching the store's key type;
            // rows that share a compound ID share one stored value.
            descriptor.SetVirtualValue( (short)rowView[ Schema.TargetCompound.CompoundID ], e.NewValue );
        }

        private bool LevelConcChecker( object value )
        {
            // Null or DBNull is accepted and clears the value; anything else must parse, in the
            // current culture, as a double greater than zero, e.g. "1.5" passes while "0", "-2"
            // and "abc" fail.
            if ( value is DBNull || value == null ) return true;
            double res;
            if ( !double.TryParse( value.ToString(), out res ) ) return false;
            if ( res <= 0d ) return false;
            return true;
        }

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new IstdConcGridDrawFilter( this );
        }


        protected override void OnBeforeCellListDropDown( Infragistics.Win.UltraWinGrid.CancelableCellEventArgs e )
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnBeforeCellListDropDown", CatEnter  );
            base.OnBeforeCellListDropDown( e );

            // make list undisplayed if the cell is not editable
            if ( !this.IsEditable( e.Cell ) )
            {
                // Because IsEditable accepts only the ISTD concentration column, the units list
                // never drops down; its value list serves only to display the stored unit.
                e.Cancel = true;
                return;
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnBeforeCellListDropDown", CatFinish );
        }

        protected override void OnInitializeLayout( InitializeLayoutEventArgs e )
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnInitializeLayout", CatEnter );
            base.OnInitializeLayout( e );

            if ( e.Layout.Bands.Exists( SchemaConsts.TargetCompoundTableName )
                && e.Layout.Bands[ SchemaConsts.TargetCompoundTableName ].Columns.Exists( Schema.TargetCompound.ConcentrationUnits ) )
            {
                // add drop down box for concentration units column
                UltraGridColumn unitsColumn = e.Layout.Bands[ SchemaConsts.TargetCompoundTableName ].Columns[ Schema.TargetCompound.ConcentrationUnits ];
                // Each ConcentrationUnits value becomes one list item that stores the enum and
                // shows localized text, falling back to the enum name if localization throws.
                unitsColumn.Style = ColumnStyle.DropDownList;
                ValueList concUnits = new ValueList();
                foreach ( Enum enumValue in Enum.GetValues( typeof( ConcentrationUnits ) ) )
                {
                    ValueListItem item = new ValueListItem();
                    item.DataValue = enumValue;
                    try
                    {
                        item.DisplayText = EnumUtils.LocalizeEnumString( enumValue );
                    }
                    catch
                    {
                        item.DisplayText = enumValue.ToString();
                    }
                    concUnits.ValueListItems.Add( item );
                }
                
                unitsColumn.ValueList = concUnits;
            }
            // Reapplied on every layout initialization, so a grid that is bound again keeps the
            // default order.
            this.ResetSort();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnInitializeLayout", CatFinish );
        }

        public override void ResetSort()
        {
            base.ResetSort();

            // Each band gets ascending indicators on whichever default sort columns it contains;
            // columns it lacks are skipped.
            foreach ( Infragistics.Win.UltraWinGrid.UltraGridBand defaultSortBand in base.DisplayLayout.Bands )
            {
                string[] bandSortColumns = defaultSortColumns;
                foreach ( string colName in bandSortColumns )
                {
                    if ( defaultSortBand.Columns.Exists( colName ) )
                    {
                        defaultSortBand.Columns[ colName ].SortIndicator = SortIndicator.Ascending;
                    }
                }
            }
        }

        #endregion //Protected methods

    }
}
