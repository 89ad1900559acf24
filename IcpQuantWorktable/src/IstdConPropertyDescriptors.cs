/*
 * Exposes computed, mostly read-only columns to a worktable grid whose rows are DataRowView
 * objects wrapping QuantitationDataSet rows. Each descriptor's GetValue unwraps the view to a
 * typed row (TargetCompoundRow, PeakRow or BatchRow) and returns DBNull.Value when the component
 * is not a DataRowView, the row has another type, or a DataException is raised. Otherwise it
 * derives the cell value, often through a static helper such as GetArea, GetConc or
 * GetISTDRatioValue that can also be called with a bare row. BandName and GroupName name a schema
 * relation or table, and GroupCaption looks up that name's caption through GridConfiguration.
 * Every SetValue throws, so the grid cannot write values back through these descriptors.
 */
using System;
using System.Data;
using System.Text;


using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region target cpd table column
    /// <summary>
    /// Double column in the batch-to-target-compound band showing the Area of the compound's
    /// primary hit peak.
    /// </summary>
    class AreaPropertyDescriptor : WorktablePropertyDescriptor
    {
        /// <summary>
        /// Passed to the base constructor as the property name and returned by ColumnName, so both
        /// report "Area".
        /// </summary>
        internal const string ColName = "Area";
        WorktableGridControl m_grid;
        internal AreaPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        /// <summary>
        /// BandName and GroupName both return the relation name
        /// SchemaConsts.RelationFkBatchTargetCompound, which places the column among the target
        /// compound columns and gives it that relation's group caption.
        /// </summary>
        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        /// <summary>
        /// The `as` casts turn a non-DataRowView component, or a row of another table, into null,
        /// which yields DBNull.Value instead of an exception; a DataException raised while reading
        /// the row is mapped to DBNull.Value as well.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow cpRow
                    = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (cpRow == null) return DBNull.Value;

                return GetArea(cpRow);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {       
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {       
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }


        /// <summary>
        /// Walks the compound's child peak rows and takes the first one whose PeakID equals
        /// PrimaryHitPeakID. For example, with PrimaryHitPeakID 2 and peaks 1, 2 and 3, the Area of
        /// peak 2 is returned. A null PrimaryHitPeakID, no matching peak or a null Area each give
        /// DBNull.Value.
        /// </summary>
        internal static object GetArea(QuantitationDataSet.TargetCompoundRow compoundRow)
        {          
            // Checked before PrimaryHitPeakID is read, so the short value is only taken when the
            // column holds one.
            if (compoundRow.IsPrimaryHitPeakIDNull()) return DBNull.Value;
            short primaryHitID = compoundRow.PrimaryHitPeakID;
            bool peakFound = false;
            QuantitationDataSet.PeakRow pkRow = null;
            foreach (QuantitationDataSet.PeakRow peakRow in compoundRow.GetPeakRowsByFK_TargetCompound_Peak())
            {
                if (peakRow.PeakID == primaryHitID)
                {
                    pkRow = peakRow;
                    peakFound = true;
                    break;
                }
            }
            if (!peakFound || pkRow == null) return DBNull.Value;
            // A matched peak whose Area is null still gives DBNull.Value, so an empty cell does
            // not tell the user whether the peak was missing.
            if (pkRow.IsAreaNull()) return DBNull.Value;
            return pkRow.Area;
        }

    }
    /// <summary>
    /// Double column in the target compound band showing AverageRawCountOrCPS, or the over-range
    /// caption when DataNavigator.IsORValue is true for the row.
    /// </summary>
    class AverageRawCountOrCPSPropertyDescriptor : WorktablePropertyDescriptor
    {
        /// <summary>
        /// Takes its name from TargetCompound.AverageRawCountOrCPS, so the descriptor uses the same
        /// key as that constant.
        /// </summary>
        internal static string ColName = TargetCompound.AverageRawCountOrCPS;

        WorktableGridControl m_grid;
        internal AverageRawCountOrCPSPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow cpRow
                    = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (cpRow == null) return DBNull.Value;
                // This check runs before the null check, so a row for which IsORValue is true
                // shows the caption string even though PropertyType reports Double.
                if (DataNavigator.IsORValue(cpRow))
                {
                    return GridConfiguration.OverRangeCaption;
                }
                if (cpRow.IsAverageRawCountOrCPSNull()) return DBNull.Value;

                return cpRow.AverageRawCountOrCPS;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
    /// <summary>
    /// String column in the target compound band whose text comes from
    /// DataNavigator.GetEllipticalDetecotrMode for the row.
    /// </summary>
    class DetectorModePropertyDescriptor : WorktablePropertyDescriptor
    {
        internal static string ColName = TargetCompound.DetectorMode;

        WorktableGridControl m_grid;
        internal DetectorModePropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                // Only the row lookup is guarded here; any value GetEllipticalDetecotrMode returns
                // is passed to the grid as it stands.
                QuantitationDataSet.TargetCompoundRow cpRow = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (cpRow == null) return DBNull.Value;
                else return DataNavigator.GetEllipticalDetecotrMode(cpRow);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(String); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
    /// <summary>
    /// Column showing FinalAverageConcentration as a double when it parses as a plain number, and
    /// as text starting with "&lt;" otherwise.
    /// </summary>
    class FinalAverageConcPropertyDescriptor : WorktablePropertyDescriptor
    {
        /// <summary>
        /// This key differs from the dataset column FinalAverageConcentration, which the value is
        /// read from.
        /// </summary>
        internal const string ColName = "FinalAverageConcWrapper";        

        WorktableGridControl m_grid;
        internal FinalAverageConcPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow compRow
                    = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (compRow == null) return DBNull.Value;

                return GetConc(compRow);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }


        /// <summary>
        /// Converts the stored concentration string into the displayed value. The over-range
        /// caption comes first, then null gives DBNull.Value. A plain number is returned as a
        /// double. Any other text is returned as "&lt;" followed by a number or a label: a number
        /// written after a single '&lt;', the CurveFitBEC value for "BEC", the LimitOfDetection
        /// value for "DL", or three or five times it for "DLx3" and "DLx5". For example, "&lt;0.05"
        /// becomes "&lt;" plus 0.05 formatted with CommonUtilities.SignificantNumber.
        /// </summary>
        internal static object GetConc(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            if (DataNavigator.IsORValue(compoundRow))
            {
                return GridConfiguration.OverRangeCaption;
            }
            if (compoundRow.IsFinalAverageConcentrationNull()) return DBNull.Value;

            string concString = compoundRow.FinalAverageConcentration;

            // "<0.05" splits into "" and "0.05", so arr[1] holds the number. A string with two '<'
            // characters, such as "a<b<c", splits into three parts, so the whole string is kept
            // and goes on to TryParse.
            string[] arr = concString.Split('<');
            bool containsLOD = false;

            string valueString = concString;
            if (concString.Contains("<") && arr.Length==2)
            {
                valueString = arr[1];
                containsLOD = true;
            }
            // Double.TryParse without a culture argument uses the current culture, so the decimal
            // separator in the stored string must match it for the value to parse.
            if (Double.TryParse(valueString, out double numericConc))
            {
                // Only text without '<' that parses reaches this return as a number; every other
                // path falls through to the "<" prefix at the end.
                if (!containsLOD)
                    return numericConc;
                else
                {
                    // The parsed limit is re-rendered with the CommonUtilities.SignificantNumber
                    // format string, so "<0.050000" and "<0.05" display alike.
                    valueString = numericConc.ToString(CommonUtilities.SignificantNumber);
                }
            }
            else if (valueString == MinConc.BEC.ToString())
            {
                // The stored text must equal the MinConc member name exactly. This match applies
                // whether or not a '<' preceded it, so a bare "BEC" also ends up shown with a "<"
                // prefix.
                if (compoundRow.IsCurveFitBECNull())
                {
                    // With no CurveFitBEC value, the localized name of the enum member is shown
                    // after "<" instead of a number.
                    valueString = EnumUtils.LocalizeEnumString(MinConc.BEC);
                }
                else
                {
                    valueString = compoundRow.CurveFitBEC.ToString(CommonUtilities.SignificantNumber);                    
                }
            }
            else if (valueString == MinConc.DL.ToString())
            {

                // DL, DLx3 and DLx5 all depend on LimitOfDetection. When it is null, each falls
                // back to its own localized enum name.
                if (compoundRow.IsLimitOfDetectionNull())
                {
                    valueString = EnumUtils.LocalizeEnumString(MinConc.DL);
                }
                else
                {
                    valueString = (compoundRow.LimitOfDetection).ToString(CommonUtilities.SignificantNumber);                    
                }
            }
            else if (valueString == MinConc.DLx3.ToString())
            {
                if (compoundRow.IsLimitOfDetectionNull())
                {
                    valueString = EnumUtils.LocalizeEnumString(MinConc.DLx3);
                }
                else
                {
                    // DLx3 is three times the limit of detection. For example, an LOD of 0.02
                    // gives "<0.06".
                    double lod3x = compoundRow.LimitOfDetection * 3d;
                    valueString = lod3x.ToString(CommonUtilities.SignificantNumber);                    
                }
            }
            else if (valueString == MinConc.DLx5.ToString())
            {
                if (compoundRow.IsLimitOfDetectionNull())
                {
                    valueString = EnumUtils.LocalizeEnumString(MinConc.DLx5);
                }
                else
                {
                    // DLx5 is five times the limit of detection. For example, an LOD of 0.02
                    // gives "<0.1".
                    double lod5x = compoundRow.LimitOfDetection * 5d;                    
                    valueString = lod5x.ToString(CommonUtilities.SignificantNumber);                    
                }                
            }
            // Every path that did not return a double ends here. Text that matched none of the
            // cases, such as "n/a", is shown as "<n/a".
            return "<" + valueString;
        }
    }
    /// <summary>
    /// Double column in the target compound band showing the Height of the compound's primary hit
    /// peak. It follows the same lookup as the Area column.
    /// </summary>
    class HeightPropertyDescriptor : WorktablePropertyDescriptor
    {
        internal const string ColName = "Height";
        WorktableGridControl m_grid;
        internal HeightPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow cpRow
                    = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (cpRow == null) return DBNull.Value;

                return GetHeight(cpRow);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {            
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {            
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }


        /// <summary>
        /// Uses the same primary-hit lookup as GetArea: the first child peak whose PeakID equals
        /// PrimaryHitPeakID. It returns DBNull.Value for a null ID, no match, or a null Height.
        /// </summary>
        internal static object GetHeight(QuantitationDataSet.TargetCompoundRow compoundRow)
        {          
            if (compoundRow.IsPrimaryHitPeakIDNull()) return DBNull.Value;
            short primaryHitID = compoundRow.PrimaryHitPeakID;
            bool peakFound = false;
            QuantitationDataSet.PeakRow pkRow = null;
            foreach (QuantitationDataSet.PeakRow peakRow in compoundRow.GetPeakRowsByFK_TargetCompound_Peak())
            {
                if (peakRow.PeakID == primaryHitID)
                {
                    pkRow = peakRow;
                    peakFound = true;
                    break;
                }
            }
            if (!peakFound || pkRow == null) return DBNull.Value;
            if (pkRow.IsHeightNull()) return DBNull.Value;
            return pkRow.Height;
        }

    }
    /// <summary>
    /// Column in the batch table band that labels each batch row with its internal-standard
    /// concentration level as localized text.
    /// </summary>
    class ISTDConcentrationPropertyDescriptor : WorktablePropertyDescriptor
    {

        /// <summary>
        /// A static field rather than a const, unlike the Area and Height names; "ISTDConcWrapper"
        /// names no dataset column.
        /// </summary>
        internal static string ColName = "ISTDConcWrapper";

        WorktableGridControl m_grid;
        internal ISTDConcentrationPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.BatchTableName;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.BatchTableName;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
            }
        }

        /// <summary>
        /// Callers must handle a null return. Reading current values from a deleted row throws, and
        /// a detached row no longer belongs to the table.
        /// </summary>
        internal System.Data.DataRow GetRow(DataRowView rowView)
        {
            DataRow row = rowView.Row;
            // The DataGridView could still call this method after the data item has been removed from the collection.
            if (DataRowState.Deleted == row.RowState || DataRowState.Detached == row.RowState) return null;

            return row;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override Type PropertyType
        {
            get { return typeof(object); }
        }

        /// <summary>
        /// Reported as writable while SetValue throws NotSupportedException, so an edit committed
        /// through this descriptor raises that exception.
        /// </summary>
        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// For calibration-category samples, the label is the localized Level text followed by
        /// LevelName when LevelName parses as an integer. Otherwise it is Level plus "1" when
        /// ISTDConcLevel is null, Level plus the number when ISTDConcLevel is above zero, and the
        /// localized All text for zero or below. For example, ISTDConcLevel 3 gives the Level text
        /// with "3" appended and no separator.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.BatchRow batchRow
                    = (rowView == null) ? null : rowView.Row as QuantitationDataSet.BatchRow;
                if (batchRow == null) return DBNull.Value;


                StringBuilder sb = new StringBuilder();

                // Unlike the other descriptors, this one reads through the instance's m_grid, so
                // it needs a grid with a DataNavigator. A null m_grid throws a
                // NullReferenceException, which the DataException handler does not catch.
                if (m_grid.DataNavigator.IsCalibCaregorySample(batchRow.SampleType))
                {
                    // A calibration sample whose LevelName is null or not an integer leaves the
                    // builder empty, so the cell shows an empty string rather than DBNull.Value.
                    if (!batchRow.IsLevelNameNull() && int.TryParse(batchRow.LevelName, out int levelNum))
                    {
                        sb.AppendFormat(EnumUtils.LocalizeEnumString(ISTDConcLevelState.Level));
                        sb.AppendFormat(levelNum.ToString());
                    }
                }
                else if (batchRow.IsISTDConcLevelNull())
                {
                    sb.AppendFormat(EnumUtils.LocalizeEnumString(ISTDConcLevelState.Level));
                    sb.AppendFormat("1");
                }
                else if (batchRow.ISTDConcLevel > 0)
                {
                    sb.AppendFormat(EnumUtils.LocalizeEnumString(ISTDConcLevelState.Level));
                    sb.AppendFormat(batchRow.ISTDConcLevel.ToString());
                }
                else
                {
                    sb.AppendFormat(EnumUtils.LocalizeEnumString(ISTDConcLevelState.All));
                }

                return sb.ToString();

            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }
    }
    /// <summary>
    /// Double column in the target compound band that shows AverageTargetResponse only for
    /// compounds that have an ISTDMZ value.
    /// </summary>
    class ISTDRatioPropertyDescriptor : WorktablePropertyDescriptor
    {
        internal const string ColName = "ISTDRatio";
        private WorktableGridControl m_grid;

        internal ISTDRatioPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }      

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }
        public override string GroupCaption
        {
            get
            {
                // Resolves the caption through GroupName, which returns the same relation name as
                // BandName.
                return GridConfiguration.GetColumnGroupCaption(GroupName);
            }
        }

        public override Type ComponentType
        {
            get { throw new NotSupportedException(); }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }

        public override object GetValue(object component)
        {
            try
            {

                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow tcr = (rowView == null) ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (tcr == null) return DBNull.Value;


                return GetISTDRatioValue(tcr);
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns DBNull.Value when ISTDMZ is null or empty, or when AverageTargetResponse is
        /// null. The IsISTDMZNull test short-circuits first, so ISTDMZ is only read when it holds a
        /// value.
        /// </summary>
        internal static object GetISTDRatioValue(QuantitationDataSet.TargetCompoundRow tcr)
        {
            if (tcr.IsISTDMZNull() || string.IsNullOrEmpty(tcr.ISTDMZ)) return DBNull.Value;
            if (tcr.IsAverageTargetResponseNull()) return DBNull.Value;
            return tcr.AverageTargetResponse;

        }
    }
    /// <summary>
    /// Double column in the target-compound-to-peak band showing each PeakRow's
    /// CalculatedConcentration, or the over-range caption.
    /// </summary>
    class PeakCalcConcPropertyDescriptor : WorktablePropertyDescriptor
    {
        /// <summary>
        /// Takes its name from Peak.CalculatedConcentration, so it uses the same key as that
        /// constant.
        /// </summary>
        internal static string ColName = Peak.CalculatedConcentration;

        WorktableGridControl m_grid;
        internal PeakCalcConcPropertyDescriptor(WorktableGridControl grid)
            : base(ColName, null)
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkTargetCompoundPeak;
            }
        }
        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }
        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkTargetCompoundPeak;
            }
        }
        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkTargetCompoundPeak);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.PeakRow pkRow
                    = (rowView == null) ? null : rowView.Row as QuantitationDataSet.PeakRow;
                if (pkRow == null) return DBNull.Value;
                // The PeakRow form of IsORValue is checked before the null test, so an over-range
                // peak shows the caption text even when its CalculatedConcentration is null.
                if (DataNavigator.IsORValue(pkRow))
                {
                    return GridConfiguration.OverRangeCaption;
                }

                if (pkRow.IsCalculatedConcentrationNull()) return DBNull.Value;
                return pkRow.CalculatedConcentration;
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(Double); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
    #endregion

}
