/*
 * Binds the target compound table of the grid's method data set to an isotope ratio grid, but
 * exposes its own set of property descriptors instead of the table's columns. Initialize rebuilds
 * those descriptors: it keeps only the compound-name descriptor, then appends numerator label
 * columns, visible table columns, an atomic number column and MZ and Abundance columns for each
 * denominator slot. It then raises a PropertyDescriptorAdded change, reapplies the grid
 * configuration and autofits the visible columns. The number of denominator slots grows to the
 * largest denominator row count among rows flagged as used. List-changed notifications can be
 * muted between LargeDataSetChangeStart and LargeDataSetChangeEnd, which then raises a single
 * Reset, and a separate filter condition passes only rows whose IR used flag is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;

using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Re-implementing ITypedList and ICollection routes binding calls to the members here, so the
    /// grid sees the columns and row count defined below rather than those of the underlying
    /// DataView.
    /// </summary>
    internal class IsotopeRatioTableView : System.Data.DataView, ITypedList, IList, ICollection, IEnumerable
    {
        private const string CatBase = "IsotopeRatioTableView";
        /// <summary>
        /// Category strings for the entry and exit trace lines written by ClearProperties and
        /// AutoFitColumns.
        /// </summary>
        private const string CatEnter = "[ENTER] IsotopeRatioTableView";
        private const string CatFinish = "[FINISH] IsotopeRatioTableView";

        /// <summary>
        /// Set to null on explicit disposal, after which ICollection.Count reports zero.
        /// </summary>
        protected IsotopeRatioTableGridControl m_grid;
        /// <summary>
        /// Starts empty and is filled by Initialize, so a binding made before Initialize sees no
        /// columns.
        /// </summary>
        private PropertyDescriptorCollection m_properties;
        /// <summary>
        /// While true, OnListChanged drops every notification instead of forwarding it.
        /// </summary>
        private bool m_suspendListChanged;

        public IsotopeRatioTableView(IsotopeRatioTableGridControl grid)
            : base((DataTable)((QuantitationDataSet)grid.PresentationState.Context.MethodDataSet).TargetCompound)
        {
            m_grid = grid;
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        ~IsotopeRatioTableView()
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

        /// <summary>
        /// Binding reads the row count through this member, so returning zero while the grid
        /// suspends bindings, or after disposal, shows no rows; callers using the public Count
        /// property still get the real count.
        /// </summary>
        int ICollection.Count
        {
            get
            {
                if (m_grid == null)
                {
                    return 0;
                }

                if (m_grid.IsSuspendBindings)
                {
                    return 0;
                }

                return base.Count;
            }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null accessor list asks for a child list's columns; only the top level has
            // descriptors, so an empty collection is returned.
            if (list != null)
            {
                // better would be to take into account lists of multiple entities
                // but that's pretty futuristic and not supported
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            }
            // Returns the live collection, so later rebuilds by Initialize show through to whoever
            // holds it.
            return m_properties;
        }

        /// <summary>
        /// The descriptors are rebuilt before the PropertyDescriptorAdded event so the grid reads
        /// the new set, and the configuration is applied after that event so it reaches the columns
        /// built from it.
        /// </summary>
        internal void Initialize()
        {
            ClearProperties(m_properties);
            InitProperties();

            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);

            // here the 'forceall' parameter is true, so autofit happens for all columns even
            // if the column has already been adjusted, that's why we need this call here specifically
            AutoFitColumns(true);
        }

        /// <summary>
        /// Removes every descriptor except the compound-name one, so that column keeps its
        /// descriptor object across a rebuild; for example, three descriptors including one
        /// compound-name entry leave a collection of one.
        /// </summary>
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            // Kept descriptors are gathered first so the collection is not changed while it is
            // being enumerated.
            List<PropertyDescriptor> keptProperties = new List<PropertyDescriptor>();
            IsotopeRatioTablePropertyDescriptor property;
            foreach (PropertyDescriptor item in properties)
            {
                property = item as IsotopeRatioTablePropertyDescriptor;
                if (SchemaConsts.TargetCompoundCompoundName == property.Name)
                {
                    keptProperties.Add(property);
                }
            }

            properties.Clear();

            foreach (PropertyDescriptor item in keptProperties)
            {
                properties.Add(item);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        /// <summary>
        /// Builds the full descriptor list in column order, then adds each one whose name is not
        /// yet in m_properties, returning true if any was added.
        /// </summary>
        private bool InitProperties()
        {
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();
            MethodDataSet dataset = m_grid.PresentationState.Context.MethodDataSet as MethodDataSet;
            BandConfig bandConfig = m_grid.Config[SchemaConsts.TargetCompoundTableName];

            // Every column of the target compound table is checked, but only those the band
            // configuration marks visible get a descriptor.
            int numRatiosCols = dataset.TargetCompound.Columns.Count;
            // One numerator path object is shared by all numerator, atomic number and denominator
            // descriptors built here.
            NumeratorRowPath nrp = new NumeratorRowPath(this);

            // add numerator label columns
            props.Add(new NumeratorPropertyDescriptor(nrp, dataset.TargetCompound.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.BatchID]));
            props.Add(new NumeratorPropertyDescriptor(nrp, dataset.TargetCompound.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.SampleID]));
            props.Add(new NumeratorPropertyDescriptor(nrp, dataset.TargetCompound.Columns[Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundID]));

            // add numerator msitem columns
            for (int i = 0; i < numRatiosCols; i++)
            {
                DataColumn col = dataset.TargetCompound.Columns[i];
                if (bandConfig.IsColumnVisible(col.ColumnName))
                {
                    props.Add(new NumeratorPropertyDescriptor(nrp, col));
                }
            }

            // add numerator atomic number column
            props.Add(new AtomicNumberPropertyDescriptor(nrp, m_grid));

            // add denominator columns
            VerifyDenominatorRowLength(dataset);
            // VerifyDenominatorRowLength runs first so DenominatorCount already covers the widest
            // used row; each slot adds MZ then Abundance, so a count of 3 adds six descriptors for
            // slots 0, 1 and 2.
            for (short i = 0; i < m_grid.DenominatorCount; i++)
            {
                props.Add(new DenominatorPropertyDescriptor(new DenominatorRowPath(this, nrp, i), "MZ"));
                props.Add(new DenominatorPropertyDescriptor(new DenominatorRowPath(this, nrp, i), "Abundance"));
            }

            bool fChanged = false;
            // Matching by name means repeated Initialize calls do not duplicate columns, and a new
            // descriptor sharing the kept compound-name descriptor's name is skipped.
            foreach (PropertyDescriptor prop in props)
            {
                if (m_properties[prop.Name] == null)
                {
                    m_properties.Add(prop);
                    fChanged = true;
                }
            }


            return fChanged;
        }

        /// <summary>
        /// Only grows DenominatorCount, never shrinks it: if the widest used row has 2 denominator
        /// rows, a count of 4 stays 4 and a count of 1 becomes 2.
        /// </summary>
        private void VerifyDenominatorRowLength(MethodDataSet dataset)
        {
            // find the largest number of denominator rows over all used rows
            CultureInfo ci = CultureInfo.InvariantCulture;
            // The boolean formats as True, so Select returns only rows whose IRUsedFlag is set.
            string filter = String.Format(ci, "IRUsedFlag='{0}'", true);
            QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])dataset.TargetCompound.Select(filter);
            // A null or shorter denominator array leaves len unchanged, and with no used rows len
            // stays zero, so the count is left as it was.
            int len = 0;
            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                QuantitationDataSet.IRDenominatorRow[] drows = row.GetIRDenominatorRows();
                if (drows != null && drows.Length > len)
                {
                    len = drows.Length;
                }
            }

            if (len > m_grid.DenominatorCount)
            {
                m_grid.DenominatorCount = len;
            }
        }

        /// <summary>
        /// With forceall false, columns already marked as width-updated keep their width; the
        /// try/finally ensures EndUpdate runs even if a resize throws.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            if (forceall || !ColumnState.WidthUpdated(column))
                            {
                                column.PerformAutoResize(PerformAutoSizeType.None, true);
                                // Marking the column makes later non-forced calls skip it.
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

        internal bool IsCommandRunning
        {
            get
            {
                return this.m_grid.IsCommandRunning;
            }
        }

        internal bool SuspendListChangedEvent
        {
            get
            {
                return this.m_suspendListChanged;
            }
        }

        /// <summary>
        /// Pair with LargeDataSetChangeEnd, because notifications stay muted until it is called.
        /// </summary>
        internal virtual void LargeDataSetChangeStart()
        {
            this.SuspendListChanged();
        }

        internal virtual void LargeDataSetChangeEnd()
        {
            // Resuming must come before raising Reset, since OnListChanged drops events while
            // suspended; the single Reset makes the grid reload what changed during the
            // suspension.
            this.ResumeListChanged();

            m_grid.BeginUpdate();
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
        }

        protected virtual void SuspendListChanged()
        {
            this.m_suspendListChanged = true;
        }

        protected virtual void ResumeListChanged()
        {
            this.m_suspendListChanged = false;
        }

        /// <summary>
        /// Notifications the base DataView raises for row edits also pass through here; while
        /// suspended they are discarded, not queued, which is why the end of a bulk change raises a
        /// Reset.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!this.m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }
    }

    #region IRUsed Flag filter condition
    /// <summary>
    /// The column passed to the base is not read by MeetsCriteria, which tests the bound data row
    /// instead of a cell value.
    /// </summary>
    internal class IRUsedFlagFilterCondition : FilterCondition
    {
        private IsotopeRatioTableGridControl m_grid;

        internal IRUsedFlagFilterCondition(IsotopeRatioTableGridControl grid)
            : base(new UltraGridColumn(""), FilterComparisionOperator.Custom, null)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Rows not bound to a DataRowView over a TargetCompoundRow, and rows whose flag is DBNull,
        /// are rejected instead of throwing.
        /// </summary>
        public override bool MeetsCriteria(UltraGridRow row)
        {
            DataRowView drv = row != null ? row.ListObject as DataRowView : null;

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = drv != null ? drv.Row as QuantitationDataSet.TargetCompoundRow : null;

            if(targetCompoundRow == null)
            {
                return false;
            }

            if(!targetCompoundRow.IsIRUsedFlagNull() && targetCompoundRow.IRUsedFlag)
            {
                return true;
            }

            return false;
        }
    }
    #endregion IRUsed Flag filter condition
}
