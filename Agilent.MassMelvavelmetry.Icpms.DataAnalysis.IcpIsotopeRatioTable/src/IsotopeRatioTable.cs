using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region PropertyDescriptor defs

    /// <summary>
    /// Base for the grid's synthetic columns; each descriptor tells the grid which band, column and
    /// header group it belongs in.
    /// </summary>
    internal abstract class IsotopeRatioTablePropertyDescriptor : PropertyDescriptor
    {
        internal IsotopeRatioTablePropertyDescriptor(string name, Attribute[] attrs)
            : base(name, attrs)
        {
        }

        internal abstract string BandName { get; }
        internal abstract string ColumnName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
    }

    /// <summary>
    /// A PropertyDescriptor describing a IR Atomic Number column.
    /// </summary>
    /// <remarks>
    /// Created so that IR support includes per IR behavior settings
    /// </remarks>
    internal class AtomicNumberPropertyDescriptor : IsotopeRatioTablePropertyDescriptor
    {
        #region members
        /// <summary>
        /// Also the suffix of Name, so a row path named "2" gives "2_IRAtomicNumber"; an empty row
        /// path name gives just "IRAtomicNumber".
        /// </summary>
        internal const string ColName = "IRAtomicNumber";

        private IsotopeRatioTableRowPath m_rowPath;
        private IsotopeRatioTableGridControl m_grid;
        private string m_name;
        #endregion Members

        /// <summary>
        /// AtomicNumberPropertyDescriptor ctor
        /// </summary>
        internal AtomicNumberPropertyDescriptor(IsotopeRatioTableRowPath rowPath, IsotopeRatioTableGridControl grid)
            : base(AtomicNumberPropertyDescriptor.ColName, null)
        {
            m_rowPath = rowPath;
            m_grid = grid;
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            // The underscore is added only when a row path name exists, so numerator columns keep
            // the bare column name.
            if (0 < sb.Length)
            {
                sb.Append('_');
            }
            sb.Append(ColName);
            m_name = sb.ToString();
        }

        internal IsotopeRatioTableRowPath RowPath
        {
            get { return m_rowPath; }
        }

        override internal string BandName
        {
            get { return m_rowPath.BandName; }
        }

        override internal string ColumnName
        {
            get { return ColName; }
        }

        override internal string GroupName
        {
            get { return m_rowPath.GroupName; }
        }

        override internal string GroupCaption
        {
            get { return m_rowPath.GroupCaption; }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }

        #region PropertyDescriptor impl

        public override string Name
        {
            get { return m_name; }
        }

        public override Type ComponentType
        {
            // ComponentType, reset, serialize and set all throw, so these descriptors serve only
            // as read sources for grid binding.
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get { return typeof(Int32); }
        }

        public override bool IsReadOnly
        {
            get
            {
                // Always read-only: the value is derived from the element name, and SetValue
                // throws.
                return true;
            }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override object GetValue(object component)
        {
            try
            {
                // GetRow may return a DataRow, null or NotFoundValue; only a target compound row
                // yields an atomic number.
                object obj = m_rowPath.GetRow(component as DataRowView);
                if (obj is QuantitationDataSet.TargetCompoundRow)
                {
                    QuantitationDataSet.TargetCompoundRow tcrow = (QuantitationDataSet.TargetCompoundRow)obj;

                    // -1 stands for a row with no element name, since the property type is Int32
                    // and cannot hold DBNull.
                    if (tcrow.IsIRElementNameNull())
                    {
                        return -1;
                    }
                    return m_grid.GetAtomicNumber(tcrow.IRElementName);
                }
                else
                {
                    // NotFoundValue is not a valid value for this PropertyDescriptor since we
                    // don't support setting values, but we need to do a defensive check and
                    // since this value is supposed to be boolean, I give FALSE as a null value
                    // if is NotFoundValue.
                    if (obj == null || obj is NotFoundValue)
                    {
                        // PropertyType is always Int32 here, so this branch never runs and null or
                        // NotFoundValue is returned as is.
                        if (typeof(Boolean) == PropertyType)
                        {
                            return false;
                        }
                    }
                }
                return obj;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// A PropertyDescriptor describing a IR Denominator column.
    /// </summary>
    internal class DenominatorPropertyDescriptor : IsotopeRatioTablePropertyDescriptor
    {
        #region Members
        private IsotopeRatioTableRowPath m_rowPath;
        private string m_name;
        private string m_columnName;
        #endregion Members

        /// <summary>
        /// DenominatorPropertyDescriptor ctor
        /// </summary>
        internal DenominatorPropertyDescriptor(DenominatorRowPath rowPath, string columnName)
            : base(columnName, null)
        {
            m_rowPath = rowPath;
            m_columnName = columnName;
            // Name is keyed by the denominator ID, e.g. ("Abundance", 3) gives "Abundance_3", so
            // every denominator gets its own grid column.
            m_name = DenomKeyFactory(m_columnName, rowPath.DenominatorID);
        }

        internal IsotopeRatioTableRowPath RowPath
        {
            get { return m_rowPath; }
        }

        override internal string BandName
        {
            get { return m_rowPath.BandName; }
        }

        override internal string ColumnName
        {
            // ColumnName returns the keyed name, not the dataset column; DatasetColumnName gives
            // the raw one.
            get { return m_name; }
        }

        override internal string GroupName
        {
            get { return m_rowPath.GroupName; }
        }

        override internal string GroupCaption
        {
            get { return m_rowPath.GroupCaption; }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }

        #region PropertyDescriptor impl

        public override string Name
        {
            get { return m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get
            {
                // Only "MZ" and "Abundance" are supported; any other name throws here and gets an
                // empty key from DenomKeyFactory.
                switch (m_columnName)
                {
                    case "MZ":
                        // MZ is shown as a string because a stored -1.0 is displayed as the
                        // localized "Total" text instead of a number.
                        return typeof(String);
                    case "Abundance":
                        return typeof(Double);
                }
                throw new NotSupportedException();
            }
        }

        // Note: Although this PropertyDescriptor was designed create read only columns,
        //       for now we return that this column is actually writable. This is so we
        //       can support the editting of all cells in the grid when using Ctrl-V to
        //       paste data. The way the paste function works currently is that it will
        //       only try pasting on cells whose 'IsReadOnly' is false. In the 
        //       IR Table, we want the other read only columns (e.g. Element) to paste
        //       data on them.
        //
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override object GetValue(object component)
        {
            try
            {
                object obj = m_rowPath.GetRow(component as DataRowView);
                if (obj is DataRow)
                {
                    DataRow row = (DataRow)obj;
                    // A stored MZ of -1.0 marks the total; the IsNull check comes first because
                    // casting DBNull to Double throws.
                    if ((m_columnName == Schema.TargetCompound.MZ) &&
                        (!row.IsNull("MZ")) &&
                        ((Double)row[m_columnName] == -1.0))
                    {
                        return EnumUtils.LocalizeEnumString(IRMassItem.Total);
                    }
                    // Returns the stored value, possibly DBNull, for real denominator rows.
                    return row[m_columnName];
                }
                else
                {
                    // NotFoundValue is not a valid value for this PropertyDescriptor since we
                    // don't support setting values, but we need to do a defensive check and
                    // since this value is supposed to be boolean, I give FALSE as a null value
                    // if is NotFoundValue.
                    if (obj == null || obj is NotFoundValue)
                    {
                        if (typeof(Boolean) == PropertyType)
                        {
                            return false;
                        }
                    }
                }
                // Returns NotFoundValue or null when the compound has no row for this denominator
                // ID.
                return obj;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// PropertyDescriptor::DisplayName override
        /// </summary>
        public override string DisplayName
        {
            get
            {
                // The caption always comes from the denominator row path, which the constructor
                // requires.
                return ((DenominatorRowPath)m_rowPath).BuildColumnCaption(m_columnName);
            }
        }

        internal Int16 DenominatorID
        {
            get { return ((DenominatorRowPath)m_rowPath).DenominatorID; }
        }

        internal string DatasetColumnName
        {
            get { return m_columnName; }
        }

        // This function returns the dataset column name for a given IR Denominator ID.
        // For instance, to get the column name for the Abundance column of the third
        // IR Denominator, you would call DenomKeyFactory("Abundance", 3), and the
        // function would return "Abundance_3"
        //
        internal static string DenomKeyFactory(string columnName, Int16 denomID)
        {
            switch (columnName)
            {
                case "MZ":
                    return String.Format("MZ_{0}", denomID);
                case "Abundance":
                    return String.Format("Abundance_{0}", denomID);
            }
            // Unknown column names give an empty key rather than throwing, unlike PropertyType.
            return String.Empty;
        }
    }

    /// <summary>
    /// A PropertyDescriptor describing a numerator Target Compound column.
    /// </summary>
    internal class NumeratorPropertyDescriptor : IsotopeRatioTablePropertyDescriptor
    {
        #region members
        private IsotopeRatioTableRowPath m_rowPath;
        private DataColumn m_column;
        private string m_name;
        #endregion members

        /// <summary>
        /// NumeratorPropertyDescriptor ctor
        /// </summary>
        internal NumeratorPropertyDescriptor(IsotopeRatioTableRowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
            {
                sb.Append('_');
            }
            sb.Append(m_column.ColumnName);
            m_name = sb.ToString();
        }

        internal IsotopeRatioTableRowPath RowPath
        {
            get { return m_rowPath; }
        }

        override internal string BandName
        {
            get { return m_rowPath.BandName; }
        }

        override internal string ColumnName
        {
            get { return m_column.ColumnName; }
        }

        override internal string GroupName
        {
            get { return m_rowPath.GroupName; }
        }

        override internal string GroupCaption
        {
            get { return m_rowPath.GroupCaption; }
        }

        internal DataRow GetRow(DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as DataRow;
        }

        #region PropertyDescriptor impl

        public override string Name
        {
            get { return m_name; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override Type PropertyType
        {
            get { return m_column.DataType; }
        }

        public override bool IsReadOnly
        {
            get
            {
                // Follows the dataset column, so a read-only DataColumn is read-only in the grid
                // too.
                return m_column.ReadOnly;
            }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override object GetValue(object component)
        {
            try
            {
                object obj = m_rowPath.GetRow(component as DataRowView);
                if (obj is DataRow)
                {
                    DataRow row = (DataRow)obj;
                    // Reads the column by name on whatever DataRow the row path returns; numerator
                    // rows are the view's own rows.
                    return row[m_column.ColumnName];
                }
                else
                {
                    // NotFoundValue is not a valid value for this PropertyDescriptor since we
                    // don't support setting values, but we need to do a defensive check and
                    // since this value is supposed to be boolean, I give FALSE as a null value
                    // if is NotFoundValue.
                    if (obj == null || obj is NotFoundValue)
                    {
                        if (typeof(Boolean) == PropertyType)
                        {
                            return false;
                        }
                    }
                }
                return obj;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
    #endregion PropertyDescriptor defs

    #region RowPath
    /// <summary>
    /// In the IR Table, data gets displayed for Target Compounds, along with all the available 
    /// assosiated IR Denominator dataset rows, etc. This class defines a row path (from the
    /// root of the dataset). Used by the IR Table view to allow editing of IR Denominator
    /// specific dataset data.
    /// </summary>
    internal abstract class IsotopeRatioTableRowPath
    {
        #region Members
        internal IsotopeRatioTableView m_view;
        #endregion Members

        /// <summary>
        /// IsotopeRatioTableRowPath ctor
        /// </summary>
        internal IsotopeRatioTableRowPath(IsotopeRatioTableView view)
        {
            m_view = view;
        }

        internal abstract string BandName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
        virtual internal IsotopeRatioTableRowPath Parent{ get { return null; } }
        internal abstract string RowPathName { get; }
        internal abstract object GetRow(DataRowView rowView);
    }

    /// <summary>
    /// A Numerator row path
    /// </summary>
    internal class NumeratorRowPath : IsotopeRatioTableRowPath
    {
        #region Members
        string m_groupCaption;
        string m_rowPathName;
        #endregion Members

        /// <summary>
        /// NumeratorRowPath ctor
        /// </summary>
        internal NumeratorRowPath(IsotopeRatioTableView view)
            : base(view)
        {
            m_rowPathName = string.Empty;
            m_groupCaption = MethodTableConfiguration.GetNumeratorGroupCaption();
        }

        override internal string BandName
        {
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        override internal string GroupName
        {
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        override internal string GroupCaption
        {
            get { return m_groupCaption; }
        }

        override internal string RowPathName { get { return m_rowPathName; } }

        override internal object GetRow(DataRowView rowView)
        {
            DataRow row = rowView.Row;
            // Deleted or detached rows give null, since reading their current values throws.
            if (DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState)
            {
                return null;
            }

            return row;
        }
    }

    /// <summary>
    /// A Denominator row path
    /// </summary>
    internal class DenominatorRowPath : IsotopeRatioTableRowPath
    {
        #region Members
        string m_groupCaption;
        string m_rowPathName;
        NumeratorRowPath m_numeratorRowPath;
        Int16 m_denomId;
        #endregion Members

        /// <summary>
        /// DenominatorRowPath ctor
        /// </summary>
        internal DenominatorRowPath(IsotopeRatioTableView view, NumeratorRowPath numeratorRowPath, Int16 denomID)
            : base(view)
        {
            m_numeratorRowPath = numeratorRowPath;
            m_denomId = denomID;
            m_rowPathName = m_denomId.ToString();
            m_groupCaption =  MethodTableConfiguration.GetDenominatorGroupCaption();
        }

        internal string BuildColumnCaption(string columnName)
        {
            StringBuilder sb = new StringBuilder(Resources.Caption_DenomGroupColumnFormat);
            // Denominator IDs are zero-based, but captions show them one-based, so ID 0 is
            // captioned "1".
            Int16 displayID = (Int16)(this.m_denomId + 1);
            // The resource format holds $(ColumnName) and $(DenomID) placeholders; each one is
            // replaced in place.
            sb.Replace("$(ColumnName)", MethodTableConfiguration.GetColumnCaption(Schema.IRDenominator.IRDenominatorTableName, columnName));
            sb.Replace("$(DenomID)", displayID.ToString());
            return sb.ToString();
        }

        override internal string BandName
        {
            // Return the BandName as TargetCompoundTableName because when the IR Denominator dataset row
            // is unlocked (ie: not fixed), we want it to reflect the changes with the rest of the
            // Target Compound columns.
            get { return SchemaConsts.TargetCompoundTableName; }
        }

        override internal string GroupName
        {
            get { return Schema.IRDenominator.IRDenominatorTableName; }
        }

        override internal string GroupCaption
        {
            get { return m_groupCaption; }
        }

        override internal string RowPathName { get { return m_rowPathName; } }

        internal Int16 DenominatorID
        {
            get { return m_denomId; }
        }

        override internal object GetRow(DataRowView rowView)
        {
            // While list-change events are suspended or a command is running, denominator lookups
            // give null, so the grid does not read rows mid-change.
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }
            if (m_view.IsCommandRunning)
            {
                return null;
            }

            // Lookup the IR Denominator row for the target compound in this row.
            try
            {
                QuantitationDataSet.TargetCompoundRow tcr = m_numeratorRowPath.GetRow(rowView) as QuantitationDataSet.TargetCompoundRow;
                if (tcr != null)
                {
                    QuantitationDataSet.IRDenominatorRow irdr = GetCurrentDenominatorRows(tcr, this.m_denomId);
                    if (irdr != null)
                    {
                        return irdr;
                    }
                }
            }
            catch
            {
            }
            // This row doesn't exist in the target compound's IR Denominator rows.
            // Return a value to indicate this.
            return NotFoundValue.Instance;
        }

        /// <summary>
        /// Obtains the IR Denominator specified of for the Target Compound specified.
        /// </summary>
        static internal QuantitationDataSet.IRDenominatorRow GetCurrentDenominatorRows(QuantitationDataSet.TargetCompoundRow tcr, Int16 denomID)
        {
            if (tcr != null)
            {
                //DataSet::FindByXXX should use the dataset's current (physical) index so we can ignore
                //filtering settings.
                QuantitationDataSet ds = (QuantitationDataSet)tcr.Table.DataSet;
                // The key is batch, sample and compound taken from the target compound row, plus
                // the denominator ID.
                return ds.IRDenominator.FindByBatchIDSampleIDCompoundIDDenominatorID(tcr.BatchID, tcr.SampleID, tcr.CompoundID, denomID);
            }
            return null;
        }
    }
    #endregion RowPath

    /// <summary>
    /// A UserControl that provides a grid on which to display isotope ratio inputs.
    /// </summary>
    /// <remarks>
    /// <para> Until now this has been called the "Element Table", because it was
    /// designed to display the row of isotopes (which are in fact one of the three
    /// mutually-exclusive methods for analysis, including AAS and total).  However
    /// it seems that the customer prefers the term "Isotope Ratio" to the term
    /// "Isotope" in the UI.  Hence the term Element Table and IsotopeRatio Table
    /// are used interchangeably.</para>
    /// </remarks>
    public class IsotopeRatioTable : UserControl
    {
        #region Fields
        private const string CatBase = "IsotopeRatioTable";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private PresentationState m_state = null;
        private EditMethodState m_methodState = null;
        private ToolbarsManagerBase m_toolbarsMgr = null;
        private MethodEditTaskMode m_currentTask;
        private System.ComponentModel.IContainer components = null;
        private IsotopeRatioTableGridControl m_elementGrid;
        #endregion Fields

        #region Constructors/Destructors
        public IsotopeRatioTable()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            InitializeComponent();
            // Called after InitializeComponent, since the grid is only created there.
            m_elementGrid.SetDefaultBehavior();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        ~IsotopeRatioTable()
        {
        }
        #endregion Constructors/Destructors

        #region Methods

        #region Presentation State

        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            // The state must carry an EditMethodState, since its event is subscribed next; a null
            // one throws.
            m_methodState = state.EditMethodState;
            m_elementGrid.SetPresentationState(state);

            // Register event handler
            m_methodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(
                this.OnEditMethodTaskChangeInfo);
        }

        #endregion Presentation State

        /// <summary>
        /// Gets the grid control that is currently being used by this control.
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                if (null != m_elementGrid)
                {
                    return m_elementGrid;
                }
                return null;
            }
        }

        /// <summary>
        /// Sets the ToolbarsManager that this control will use;.
        /// </summary>
        public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
        {
            m_toolbarsMgr = toolbarsMgr;
        }
        
        /// <summary>
        /// Gets the ToolbarsManager that this control is using.
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            get
            {
                return m_toolbarsMgr;
            }
        }

        public void ClearSelection()
        {
            if (null != m_elementGrid && null != m_elementGrid.Selected)
            {
                if (m_elementGrid.Selected.Cells.Count != 0)
                {
                    m_elementGrid.Selected.Cells.Clear();
                }
                if (m_elementGrid.Selected.Columns.Count != 0)
                {
                    m_elementGrid.Selected.Columns.Clear();
                }
                if (m_elementGrid.Selected.Rows.Count != 0)
                {
                    m_elementGrid.Selected.Rows.Clear();
                }
            }
        }

        #region Handle Menu Events

        private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

            // Restore the default cursor if it is a wait cursor
            if ((MethodEditTaskMode.Done == e.NewMethodEditTaskMode) && this.UseWaitCursor)
            {
                this.UseWaitCursor = false;
            }

            m_currentTask = e.NewMethodEditTaskMode;

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodTaskChangeInfo", CatFinish);
        }

        #endregion Handle Menu Events

        /// <summary>
        /// Handler for the user pressing the add elements button.
        /// </summary>
        public void AddElementForIR()
        {
            // The dialog is seeded with the current elements so it can report both additions and
            // removals.
            List<Int32> oldAtomicNumbers = m_elementGrid.GetCurrentAtomicNumbers();
            using (ElementDialog dlg = new ElementDialog(oldAtomicNumbers))
            {
                using (ControlHelpMap map = new ControlHelpMap(dlg, 25152))
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Additions are applied before removals, both from a single dialog result.
                        m_elementGrid.AddStandardElement(dlg.AddedElements);
                        m_elementGrid.RemoveElement(dlg.RemovedElements);
                    }
                }
            }
        }

        /// <summary>
        /// Handler for the user pressing the Remove elements button.
        /// </summary>
        public void RemoveElementForIR()
        {
            m_elementGrid.RemoveIRNumeratorRow();
        }

        /// <summary>
        /// Gets a boolean value that inicates whether or not the "Remove element" action can be performed.
        /// </summary>
        public Boolean CanRemoveElementForIR
        {
            get
            {
                return m_elementGrid.CanRemoveIRNumeratorRow;
            }
        }

        /// <summary>
        /// Handler for the user pressing the add numerator button.
        /// </summary>
        public void AddNumeratorRow()
        {
            m_elementGrid.AddNumerator();
        }

        /// <summary>
        /// Gets a boolean value that inicates whether or not the "Add numerator" action can be performed.
        /// </summary>
        public Boolean CanAddNumeratorRow
        {
            get
            {
                return m_elementGrid.CanAddNumerator;
            }
        }

        /// <summary>
        /// Handler for the user pressing the AddDenominator button.
        /// </summary>
        public void AddDenominators()
        {
            m_elementGrid.AddDenominator();
        }

        public Boolean LockNumeratorColumns
        {
            get { return m_elementGrid.LockNumeratorColumns; }
            set { m_elementGrid.LockNumeratorColumns = value; }
        }
        #endregion

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (null != m_state)
                {
                    m_state = null;
                }
                if (null != this.m_methodState)
                {
                    // Unregister event handler
                    this.m_methodState.EditMethodTaskChangeInfo -= new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(
                        this.OnEditMethodTaskChangeInfo);
                    this.m_methodState = null;
                }
            }
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsotopeRatioTable));
            this.m_elementGrid = new IsotopeRatioTableGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_elementGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_elementGrid
            // 
            resources.ApplyResources(this.m_elementGrid, "m_elementGrid");
            this.m_elementGrid.Exporting = false;
            this.m_elementGrid.Name = "m_elementGrid";
            // 
            // IsotopeRatioTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_elementGrid);
            this.Name = "IsotopeRatioTable";
            ((System.ComponentModel.ISupportInitialize)(this.m_elementGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
