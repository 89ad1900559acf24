/*
 * Row paths tell a property descriptor which data row a grid row view maps to, and give the band,
 * group name and group caption used to group its column. The batch path ignores the view and
 * returns the session's batch-wide method row. The target compound path returns the view's own
 * row. The calibration path searches the view's target compound row for the single calibration
 * child that matches a compound key. Deleted or detached rows come back as null. For a calibration
 * path, a missing match or more than one match comes back as a marker object instead of a row.
 */
#region Using directives

using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;



#endregion

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// FQRowPath
    /// </summary>
    internal abstract class FQRowPath
    {
        #region Non-Public Fields
        /// <summary>
        /// Held for subclasses; the calibration path reads its SuspendListChangedEvent flag.
        /// </summary>
        internal FQTableViewBase m_view;
        #endregion
        #region Constructors
        internal FQRowPath(FQTableViewBase view)
        {
            m_view = view;
        }
        #endregion

        #region Non-public Properties
        /// <summary>
        /// By default there is no parent path and the key is a freshly built default key;
        /// subclasses may override these.
        /// </summary>
        internal virtual FQRowPath Parent { get { return null; } }
        internal virtual CalibrationCompoundKey CompoundKey { get { return new CalibrationCompoundKey(); } }
        #endregion

        #region Internal Properties
        internal abstract string BandName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
        internal abstract string RowPathName { get; }
        #endregion
        #region Public Members

        #region To be overrided
        #region Basic Methods
        internal abstract bool IsCompoundRelated(CalibrationCompoundKey key);
        /// <summary>
        /// Returns object rather than DataRow because the result may be a DataRow, null, or a
        /// not-found or duplicated marker, and callers must test its type.
        /// </summary>
        internal abstract object GetRow(DataRowView rowView);
        #endregion        
        #endregion


        #endregion


    }

    /// <summary>
    /// FQBatchTableRowPath
    /// </summary>
    internal class FQBatchTableRowPath : FQRowPath
    {

        #region Non-Public Fields
        private string m_groupCaption;
        private FullQuantTableGridControl m_grid;
        #endregion

        #region Constructors
        internal FQBatchTableRowPath(FQTableViewBase view, FullQuantTableGridControl grid)
            : base(view)
        {
            m_grid = grid;
            // The caption is looked up once, when the path is built, so it does not follow later
            // changes to the configuration.
            m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
        }
        #endregion
        #region Internal Properties
        internal override string BandName { get { return SchemaConsts.BatchTableName; } }
        internal override string GroupName { get { return SchemaConsts.BatchTableName; } }
        internal override string GroupCaption { get { return m_groupCaption; } }
        /// <summary>
        /// An empty name keeps descriptor names equal to their column names.
        /// </summary>
        internal override string RowPathName { get { return ""; } }

        #endregion

        #region Public Members

        #region To be overrided

        #region Basic Methods

        internal override bool IsCompoundRelated(CalibrationCompoundKey key) { return false; }

        /// <summary>
        /// The row view is ignored; every grid row resolves to the same batch-wide method row from
        /// the session for this grid's context.
        /// </summary>
        internal override object GetRow(DataRowView rowView)
        {
            QuantitationDataSet.BatchRow result = MethodSetupSession.GetInstance(m_grid.PresentationState.Context).BatchWideMethodRow;

            // A deleted or detached row gives null, so descriptors never read or write it;
            // GetValue then returns false for bool columns and null for the rest.
            if (DataRowState.Deleted == result.RowState ||
                DataRowState.Detached == result.RowState)
            {
                return null;
            }

            return result;
        }

        #endregion        
        #endregion


        #endregion

    }

    /// <summary>
    /// FQTargetCompoundTableRowPath
    /// </summary>
    internal class FQTargetCompoundTableRowPath : FQRowPath
    {
        #region Non-Public Fields
        private string m_groupCaption;
        #endregion

        #region Constructors
        internal FQTargetCompoundTableRowPath(FQTableViewBase view) :
            base(view)
        {
            m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.TargetCompoundTableName);   
        }
        #endregion
        #region Internal Properties
        internal override string BandName { get { return SchemaConsts.TargetCompoundTableName; } }
        internal override string GroupName { get { return SchemaConsts.TargetCompoundTableName; } }
        internal override string GroupCaption { get { return m_groupCaption; } }
        internal override string RowPathName { get { return ""; } }
        #endregion

        #region Public Members

        #region To be overrided

        #region Basic Methods

        internal override bool IsCompoundRelated(CalibrationCompoundKey key) { return false; }

        internal override object GetRow(DataRowView rowView) 
        {
            // The target compound columns live on the bound row itself, so no lookup is needed.
            DataRow result = rowView.Row;
            if (DataRowState.Deleted == result.RowState ||
                DataRowState.Detached == result.RowState)
            {
                return null;
            }
            return result;
        }

        #endregion        
        #endregion


        #endregion
    }

    /// <summary>
    /// Selects one calibration child row of a target compound, chosen by a compound key, which lets
    /// each calibration level appear as its own column group.
    /// </summary>
    internal class FQCalibrationRowPath : FQRowPath
    {
        #region Non-Public Fields
        protected CalibrationCompoundKey m_compoundKey;
        protected string m_rowPathName;
        protected string m_groupCaption;
        #endregion

        #region Constructors
        internal FQCalibrationRowPath(FQTableViewBase view, CalibrationCompoundKey compoundKey)
            : base(view)
        {
            m_compoundKey = compoundKey;
            // With LevelName "L1", the path and group name become "Calibration_L1". The caption
            // set here is replaced a few lines below.
            m_rowPathName = string.Format("Calibration_{0}", m_compoundKey.LevelName);
            m_groupCaption = m_compoundKey.LevelName;

            // The caption is taken from the configured "MethodCalibration" template with its level
            // placeholder filled in. For a template "Cal $(LevelName)" and level "L1", the caption
            // is "Cal L1".
            StringBuilder builder = new StringBuilder(GridConfiguration.GetColumnGroupCaption("MethodCalibration"));
            BuildGroupCaption(builder);
            m_groupCaption = builder.ToString();
        }

        /// <summary>
        /// StringBuilder.Replace substitutes every occurrence of the placeholder, not only the
        /// first.
        /// </summary>
        internal void BuildGroupCaption(StringBuilder builder)
        {
            builder.Replace("$(LevelName)",m_compoundKey.LevelName.ToString());
        }

        #endregion
        #region Internal Properties
        /// <summary>
        /// The band is the relation from target compound to calibration, so these columns belong to
        /// the calibration child band.
        /// </summary>
        internal override string BandName 
        { 
            get { 
                return SchemaConsts.RelationFkTargetCompoundCalibration; 
            } 
        }
        internal override string GroupName { get { return m_rowPathName; } }
        internal override string GroupCaption { get { return m_groupCaption; } }
        internal override string RowPathName { get { return m_rowPathName; } }
        #endregion

        #region Public Members

        #region To be overrided

        #region Basic Methods

        /// <summary>
        /// Only a calibration path whose key is equal to the given key counts as related.
        /// </summary>
        internal override bool IsCompoundRelated(CalibrationCompoundKey key) { return m_compoundKey.Equals(key) ; }

        internal override object GetRow(DataRowView rowView) 
        {
            // While list-changed events are suspended, no lookup is done and null is returned.
            if (m_view.SuspendListChangedEvent)
            {
                return null;
            }

            // The bound row is taken as a target compound row, and its calibration child rows are
            // scanned.
            QuantitationDataSet.TargetCompoundRow result = rowView.Row as QuantitationDataSet.TargetCompoundRow;
            QuantitationDataSet.CalibrationRow[] results = result.GetCalibrationRows();

            QuantitationDataSet.CalibrationRow found = null;
            // The scan stops at the second match. For children [A match, B no match, C match], it
            // returns the duplicated marker when it reaches C.
            for (int i = 0; i < results.Length; i++)
            {
                if (m_compoundKey.Matches(results[i]))
                {
                    if (found != null)
                    {
                        return Grid.DuplicatedValue.Instance;
                    }
                    found = results[i];
                }
            }

            // No match gives the not-found marker, which the descriptor's GetValue turns into
            // false for bool columns.
            if (found == null)
            {
                return Grid.NotFoundValue.Instance;
            }
            else
            {
                return found; 
            }
        }

        #endregion        
        #endregion


        #endregion
    }
    
}
