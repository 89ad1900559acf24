/*
 * Presents a DataTable to an analyte list grid as a bindable DataView and turns grid cell edits
 * into application commands. Subclasses supply the column schema through GetItemProperties and
 * respond to the grid through the abstract hooks. The base adds three shared pieces: column
 * auto-fit across every band, a flag that silences ListChanged while a large data change is under
 * way, and the static CreateCommand. CreateCommand picks a command type from the edited row's type
 * and the property name, and returns null when it has nothing to build.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Collections.Generic;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    
    /// <summary>
    /// Base class for the grid views specific to the 
    /// Quant Analyte List. 
    /// </summary>
    abstract partial class AnalyteListTableViewBase : System.Data.DataView, ITypedList
    {
        #region private\internal fields


        private const string CatBase                                  = "AnalyteTableViewBase";
        /// <summary>
        /// Trace categories that mark the entry and exit of traced methods.
        /// </summary>
        private const string CatEnter                                 = "[ENTER] " + AnalyteListTableViewBase.CatBase; 
        private const string CatFinish                                = "[FINISH] " + AnalyteListTableViewBase.CatBase;
        /// <summary>
        /// Extra width, in pixels, added after auto-fit to the tune step, m/z and compound name
        /// columns so a sort indicator fits beside the text.
        /// </summary>
        private const int SortCursorWidth                             = 10;
        private const int DefaultRTColumnWidth                        = 50;

        private const int DefaultAreaColWidth                        = 67;
        private const int DefaultHeightColWidth                      = 67;

        #endregion


        #region protected fields


        /// <summary>
        /// Grid this view feeds; it is cleared on Dispose, so calls that use it must not run after
        /// disposal.
        /// </summary>
        protected AnalyteListTableGridControl m_grid;

        
        #endregion


        #region private fields


        static internal readonly string BandNameGlobals              = Schema.Batch.Attribute.BandName;
        /// <summary>
        /// While true, OnListChanged drops ListChanged notifications. They are not queued, so the
        /// view has to raise a Reset or similar event afterwards for the grid to catch up.
        /// </summary>
        private bool m_suspendListChanged;


        #endregion


        #region abstract methods


        internal abstract void Initialize();
        internal abstract void OnNavigationChange();
        internal abstract void OnHighlightMethodInfo();
        internal abstract void OnCommandEnd();
        internal abstract void OnConfigApplied();
        public  abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors);

        
        #endregion


        #region virtual methods


        /// <summary>
        /// Brackets a bulk data change by muting list notifications until LargeDataSetChangeEnd is
        /// called.
        /// </summary>
        internal virtual void LargeDataSetChangeStart()  { this.SuspendListChanged(); }
        internal virtual void LargeDataSetChangeEnd()	 { this.ResumeListChanged();}

        
        #endregion // virtual methods


        #region public\internal methods


        /// <summary>
        /// ctor
        /// </summary>
        public AnalyteListTableViewBase(AnalyteListTableGridControl grid, DataTable table) : base(table)
        {
            m_grid = grid;
        }

        /// <summary>
        /// dtor
        /// </summary>
        ~AnalyteListTableViewBase()
        {
        }

        /// <summary>
        /// Releases only the grid reference; the bound table belongs to the caller and is left
        /// alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                m_grid = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Auto-sizes every visible column in every band, skipping the virtual target response
        /// column. Unless forceall is set, a column whose width was already set is left unchanged.
        /// Each column it sizes is marked as updated, so a later call with forceall false passes
        /// over it.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);

            try
            {
                // BeginUpdate and EndUpdate in the finally block hold back repainting until all
                // columns are sized, even if sizing throws.
                m_grid.BeginUpdate();

                foreach (UltraGridBand bd in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn col in bd.Columns)
                    {
                        if (!col.Hidden && (col.PropertyDescriptor.Name != VirtualPeakColumn.VTargetResponse.ToString())
                            && (forceall || !Grid.ColumnState.WidthUpdated(col)))
                        {
                            // Sizes from the cell contents and the header (true); the 0 means no
                            // row-count limit is given.
                            col.PerformAutoResize(0, true);
                            if (col.PropertyDescriptor.Name == Schema.TargetCompound.TuneStep)
                            {
                                // Keeps the tune step column at least as wide as the configured
                                // default before the sort space is added.
                                if (col.Width < GridConfiguration.DefaultColumnWidth)
                                {
                                    col.Width = GridConfiguration.DefaultColumnWidth;
                                }
                            }
                            if (col.PropertyDescriptor.Name == Schema.TargetCompound.TuneStep ||
                                col.PropertyDescriptor.Name == Schema.TargetCompound.MZ ||
                                col.PropertyDescriptor.Name == Schema.TargetCompound.CompoundName)
                            {
                                // For example, an m/z column that auto-fits to 55 ends at 65.
                                col.Width += SortCursorWidth;
                            }
                            Grid.ColumnState.SetWidthUpdated(col, true);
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

        /// <summary>
        /// Every change notification from the DataView goes through here, so the suspend flag can
        /// silence the grid completely.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }

        /// <summary>
        /// Builds the command for a grid edit of propertyName on component. It returns null when
        /// component is not a DataRowView, when the row is neither a target compound nor a target
        /// qualifier, or when a window value cannot be parsed.
        /// </summary>
        public static AppCommandBase CreateCommand(AppCommandContext context, object component, string propertyName, object value)
        {
            DataRowView item     = component as DataRowView;
            if (item == null)
            {
                return null;
            }

            // DBNull from the grid becomes a plain null before the value reaches any command.
            if (value is DBNull)
            {
                value = null;
            }

            if (item.Row is QuantitationDataSet.TargetCompoundRow)
            {
                // Child columns on a compound row are edited for all of that compound's qualifiers
                // together, reached through the compound-to-qualifier relation.
                if (propertyName == "ChildRelativeResponse" || propertyName == "ChildUncertainty")
                {
                    string property = propertyName == "ChildRelativeResponse" ? Schema.TargetQualifier.MethodRelativeResponse :
                        Schema.TargetQualifier.Uncertainty;

                    QuantitationDataSet.TargetCompoundRow tcr = item.Row as QuantitationDataSet.TargetCompoundRow;

                    if (tcr == null)
                    {
                        return null;
                    }

                    List<short[]> objIDs = new List<short[]>();
                    foreach (DataRow tqr in ((DataRow)tcr).GetChildRows(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
                    {
                        QuantitationDataSet.TargetQualifierRow row = (QuantitationDataSet.TargetQualifierRow)tqr;

                        if (row != null)
                        {
                            // Each qualifier is identified by its compound ID and qualifier ID
                            // pair.
                            objIDs.Add(new short[2] { row.CompoundID, row.QualifierID });
                        }
                    }

                    List<Quantitative.NameValue> properties = new List<Quantitative.NameValue>();
                    properties.Add(new Quantitative.NameValue(property, value));

                    return new CmdSetMethodTargetQualifierAttributes(context, objIDs.ToArray(), properties.ToArray());
                }
                else
                {
                    // m/z values below 2.0 are raised to 2.0; for example, 1.5 is stored as 2.0. A
                    // null value converts to 0 and is also raised to 2.0.
                    if (propertyName == Icpms.DataAnalysis.Schema.TargetCompound.MZ)
                    {
                        if (System.Convert.ToDouble(value) < 2.0)
                        {
                            value = 2.0;
                        }
                    }
                    // All other compound columns become a single attribute command keyed by the
                    // row's compound ID.
                    return new CmdSetMethodTargetCompoundAttribute(context, (short)item[SchemaConsts.TargetCompoundCompoundID], propertyName, value);
                }
            }

            if (item.Row is QuantitationDataSet.TargetQualifierRow)
            {
                // These pseudo-columns on qualifier rows stand for batch-level settings and are
                // remapped to their batch attribute names.
                bool isBatchProp = false;
                if ("_ChromRecalibLevel_" == propertyName)
                {
                    propertyName     = Icpms.DataAnalysis.Schema.Batch.ChromRecalibLevel;
                    isBatchProp      = true;
                }
                else if ("_ChromQualifierRatioUpdate_" == propertyName)
                {
                    propertyName     = Icpms.DataAnalysis.Schema.Batch.ChromQualifierRatioUpdate;
                    isBatchProp      = true;
                }
                else if ("_ChromRetentionTimeUpdate_" == propertyName)
                {
                    propertyName     = Icpms.DataAnalysis.Schema.Batch.ChromRetentionTimeUpdate;
                    isBatchProp      = true;
                }

                if (isBatchProp)
                {
                    return new CmdSetMethodSampleAttributes(context, propertyName, value);
                }

                // Window columns are parsed as double and stored as batch extended properties in
                // string form. A null value is stored as 0.
                if ((propertyName == "_ReferenceWindow_") ||
                    (propertyName == NonReferenceWindowPropertyDescriptor.ColName) ||
                    (propertyName == "_CorrelationWindow_"))
                {
                    Type type                = typeof(double);

                    if (value == null)
                    {
                        value = 0.0;
                    }

                    try
                    {
                        string s             = value != null ? value.ToString() : null;
                        // If the text does not parse, for example "abc", the double converter
                        // throws with an inner FormatException, which the handler below turns into
                        // null. A text of "0.5" is stored as "0.5".
                        object o             = TypeDescriptor.GetConverter(type).ConvertFrom(s);
                        string propertyName2 = (propertyName == "_ReferenceWindow_") ? Icpms.DataAnalysis.Schema.Batch.Attribute.ReferenceWindow : ((propertyName == NonReferenceWindowPropertyDescriptor.ColName) ? (Schema.Batch.Attribute.NonReferenceWindow) : "_CorrelationWindow_" == propertyName ? Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Attribute.CorrelationWindow : String.Empty);

                        if (o != null)
                        {
                            return new CmdSetBatchExtendedProperty(context, (short)-1, propertyName2, o.ToString()); ;
                        }

                        return null;
                    }
                    catch (NotSupportedException)
                    {
                        return null;
                    }
                    catch (Exception ex)
                    {
                        if (ex.InnerException is FormatException)
                        {
                            return null;
                        }
                        // Exceptions not caused by a parse failure are passed on to the caller.
                        throw;
                    }
                }
                else if ((propertyName == "_ReferenceWindowPercentOrMinutes_") ||
                         (propertyName == NonReferenceWindowPerMinPropertyDescriptor.ColName))
                {
                    // Percent-or-minutes columns are stored as text; a null value becomes an empty
                    // string.
                    if (value == null)
                    {
                        value = String.Empty;
                    }

                    try
                    {
                        string propertyName2 = (propertyName == "_ReferenceWindowPercentOrMinutes_") ? Schema.Batch.Attribute.ReferenceWindowPercentOrMinutes : Schema.Batch.Attribute.NonReferenceWindowPercentOrMinutes;

                        return new CmdSetBatchExtendedProperty(context, (short)-1, propertyName2, value.ToString());
                    }
                    catch (NotSupportedException)
                    {
                        return null;
                    }
                }
                else
                {
                    QuantitationDataSet.TargetQualifierRow qualifier = item.Row as QuantitationDataSet.TargetQualifierRow;
                    if (qualifier == null)
                    {
                        return null;
                    }
                    List<short[]> objIDs = new List<short[]>();

                    // Collects every row in the qualifier table, not just the edited row, so the
                    // new value goes to all listed qualifiers at once.
                    foreach (QuantitationDataSet.TargetQualifierRow row in ((DataRow)qualifier).Table.Rows)
                    {
                        if (row != null)
                        {
                            objIDs.Add(new short[2] { row.CompoundID, row.QualifierID });
                        }
                    }

                    List<Quantitative.NameValue> properties = new List<Quantitative.NameValue>();
                    properties.Add(new Quantitative.NameValue(propertyName, value));

                    return new CmdSetMethodTargetQualifierAttributes(context, objIDs.ToArray(), properties.ToArray());
                }
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
