/*
 * Provides DetectorModeItem, a holder keyed by sample, compound and level IDs, plus four
 * PropertyDescriptors that present calibration rows as grid columns.
 * CalibrationView.GetItemProperties adds the level-name and level-concentration descriptors when
 * they are missing, and swaps in the response and response-factor descriptors in place of the
 * table's own columns of the same name. Each GetValue casts the component to DataRowView and its
 * Row to CalibrationRow. It returns DBNull when the cast fails, the field is null or a
 * DataException is raised; otherwise it returns a display value. Each descriptor's SetValue throws
 * NotSupportedException, and each holds the grid control so it can read navigator state.
 */
using System;
using System.Data;
using System.ComponentModel;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Helper class for calibration view, the status of which will be shared
    /// by view itself and its corresponding property descriptors.
    /// </summary>
    internal class DetectorModeItem
    {
        /// <summary>
        /// The three IDs are set only by the constructor and form the identity used by Equals and
        /// GetHashCode.
        /// </summary>
        private Int16 m_sampleID;
        private Int16 m_compoundID;
        private Int16 m_levelID;

        /// <summary>
        /// DetectorMode is mutable and plays no part in equality, so changing it never moves an
        /// item within a hashed collection.
        /// </summary>
        private Object m_detectorMode;

        internal DetectorModeItem(Int16 sampleID, Int16 compoundID, Int16 levelID)
        {
            m_sampleID = sampleID;
            m_compoundID = compoundID;
            m_levelID = levelID;
        }

        public Int16 LevelID
        {
            get { return m_levelID; }
        }

        public Int16 SampleID
        {
            get { return m_sampleID; }
        }

        public Int16 CompoundID
        {
            get { return m_compoundID; }
        }

        public Object DetectorMode
        {
            get { return m_detectorMode;}
            set { m_detectorMode = value; }
        }

        /// <summary>
        /// Two items are equal when all three IDs match, whatever their DetectorMode; a null or
        /// non-DetectorModeItem argument fails the is-test and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DetectorModeItem)
            {
                DetectorModeItem item = obj as DetectorModeItem;
                return item.SampleID == m_sampleID && item.CompoundID == m_compoundID && item.LevelID == m_levelID;
            }

            return false;
        }

        /// <summary>
        /// Shifts and ORs the hash codes of the three IDs into one int; items that are equal under
        /// Equals have identical IDs and so get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            Int32 hashCode = m_sampleID.GetHashCode() << 16;
            hashCode |= m_compoundID.GetHashCode();
            hashCode = (hashCode << 16) | m_levelID.GetHashCode();
            return hashCode;
        }
    }

    internal class LevelConcentrationPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Returned for reslope rows in place of any stored concentration.
        /// </summary>
        private const double ReslopeValue = 0.0f;
        /// <summary>
        /// CalibrationView looks this name up before adding the descriptor, so the column is added
        /// at most once.
        /// </summary>
        internal const string ColName = "LevelConcentrationWrapper";

        /// <summary>
        /// Read on every GetValue and PropertyType call for the navigator's mode, the current
        /// sample and the export flag.
        /// </summary>
        private CalibrationGridControl m_grid;

        internal LevelConcentrationPropertyDescriptor(CalibrationGridControl grid)
            : base(LevelConcentrationPropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        #region implementation

        internal string BandName
        {
            get { return Calibration.CalibrationTableName; }
        }

        internal string ColumnName
        {
            get { return ColName; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get
            {
                // In standard addition mode, GetValue can return a localized Background string, so
                // the column is typed as object there. During export, or outside that mode, it is
                // typed as double.
                return (m_grid.DataNavigator.IsStandardAdditionMode && !m_grid.Exporting) ? typeof(object) : typeof(double);
            }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Checks run in this order: not a calibration row gives DBNull; reslope gives 0; null
        /// concentration gives DBNull; the standard-addition case gives Background text; anything
        /// else gives the stored concentration.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.CalibrationRow row = (rowView == null) ? null : rowView.Row as QuantitationDataSet.CalibrationRow;

                if (row == null)
                {
                    return DBNull.Value;
                }

                // Tested before the null check, so a reslope row shows 0 even when its
                // LevelConcentration is null.
                if (!row.IsLevelNameForDisplayNull() && row.LevelNameForDisplay == SpecialLevelName.reslope.ToString())
                {
                    return ReslopeValue;
                }

                if (row.IsLevelConcentrationNull())
                {
                    return DBNull.Value;
                }

                // Example: a concentration of -1 shows as the localized Background text only in
                // standard addition mode for a calibration-category current sample. Otherwise it
                // falls through and shows as -1.
                if ((row.LevelConcentration == -1) && m_grid.DataNavigator.IsStandardAdditionMode
                    && m_grid.DataNavigator.IsCalibCategorySample(m_grid.DataNavigator.SampleId))
                {
                    return EnumUtils.LocalizeEnumString(LevelConcBkg.Background);
                }

                // Returned boxed as a double.
                return row.LevelConcentration;       
            }
            catch (DataException)
            {
                // Deleting a batch while a grid is still open may cause this.
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        #endregion implementation
    }

    /// <summary>
    /// Property descriptor description object of the calibration level ont the
    /// filtered calibration grid view
    /// </summary>
    internal class LevelNamePropertyDescriptor : PropertyDescriptor
    {
        internal const string ColName = "LevelNameWrapper";

        private CalibrationGridControl m_grid;

        /// <summary>
        /// Descriptor name is ColName; no attributes are passed.
        /// </summary>
        internal LevelNamePropertyDescriptor(CalibrationGridControl grid)
            : base(LevelNamePropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        #region implementation

        internal string BandName
        {
            get { return Calibration.CalibrationTableName; }
        }

        internal string ColumnName
        {
            get { return ColName; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
        }

        public override bool IsReadOnly
        {
            // The column cannot be edited; SetValue throws.
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(String); }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns DBNull for a non-calibration row or a null display name. A name equal to the
        /// reslope enum's ToString text is replaced by its localized form; any other name is
        /// returned unchanged.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.CalibrationRow row = (rowView == null) ? null : rowView.Row as QuantitationDataSet.CalibrationRow;

                if (row == null)
                {
                    return DBNull.Value;
                }

                if (row.IsLevelNameForDisplayNull())
                {
                    return DBNull.Value;
                }

                //if reslope,return the localized reslope name otherwise return the display name
                if (row.LevelNameForDisplay == SpecialLevelName.reslope.ToString())
                {
                    // The stored name is compared in its unlocalized form, so only the displayed
                    // text changes with the UI language.
                    return EnumUtils.LocalizeEnumString(SpecialLevelName.reslope);
                }

                return row.LevelNameForDisplay;
            }
            catch (DataException)
            {
                // Deleting a batch while a grid is still open may cause this.
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        #endregion implementation
    }

    internal class LevelResponsePropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Uses the schema column name, so CalibrationView can find the table's own descriptor
        /// under this name and replace it with this one.
        /// </summary>
        internal static string ColName = SchemaConsts.CalibrationLevelResponse;

        private CalibrationGridControl m_grid;
        internal LevelResponsePropertyDescriptor(CalibrationGridControl grid) : base(LevelResponsePropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        internal string BandName
        {
            get { return Calibration.CalibrationTableName; }
        }

        internal string ColumnName
        {
            get { return LevelResponsePropertyDescriptor.ColName; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            // Unlike the other descriptors here, this reports DataRowView as its component type
            // instead of throwing.
            get { return typeof(DataRowView); }
        }

        /// <summary>
        /// Returns DBNull for a non-calibration row, the over-range caption for an over-range row,
        /// DBNull for a null response, and otherwise the stored response.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.CalibrationRow calRow = (rowView == null) ? null : rowView.Row as QuantitationDataSet.CalibrationRow;

                if (calRow == null)
                {
                    return DBNull.Value;
                }

                // The over-range test comes before the null test, so an over-range row shows the
                // caption even if its response is null.
                if (DataNavigator.IsORValue(calRow))
                {
                    return GridConfiguration.OverRangeCaption;
                }

                if (calRow.IsLevelResponseNull())
                {
                    return DBNull.Value;
                }

                return calRow.LevelResponse;
            }
            catch (DataException)
            {
                // Deleting a batch while a grid is still open may cause this.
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

        /// <summary>
        /// Throws a plain Exception rather than NotImplementedException; CanResetValue returns
        /// false.
        /// </summary>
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
            // Never asks for serialization of the value.
            return false;
        }
    }

    /// <summary>
    /// Property descriptor description object of the response factor(Level Response Factor)
    /// </summary>
    internal class ResponseFactorPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Matches the table's own column name, which CalibrationView replaces with this
        /// descriptor.
        /// </summary>
        internal static string ColName = Calibration.LevelResponseFactor;

        private const string CatBase = "ResponseFactorPropertyDescripor";
        private const string CatError = "[Error]ResponseFactorPropertyDescripor";

        private CalibrationGridControl m_grid;
        internal ResponseFactorPropertyDescriptor(CalibrationGridControl grid)
            : base(ResponseFactorPropertyDescriptor.ColName, null)
        {
            m_grid = grid;
        }

        #region Implementation
        internal string BandName
        {
            get { return Calibration.CalibrationTableName; }
        }

        internal string ColumnName
        {
            get { return ColName; }
        }

        public override Type ComponentType
        {
            get { throw new NotImplementedException(); }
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
            throw new NotImplementedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            throw new NotImplementedException();
        }

        public override bool CanResetValue(object component)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the stored factor, or DBNull when the row is missing or its factor is null; no
        /// mode-dependent scaling happens here.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.CalibrationRow calRow = (rowView == null) ? null : rowView.Row as QuantitationDataSet.CalibrationRow;

                // One test covers both a failed cast and a null factor.
                if (calRow == null || calRow.IsLevelResponseFactorNull())
                {
                    return DBNull.Value;
                }

                return calRow.LevelResponseFactor;
            }
            catch (DataException)
            {
                // Deleting a batch while a grid is still open may cause this.
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Set value has not been implemented.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }
        #endregion Implementation

        /// <summary>
        /// Calculate the response factor which is suitable for the current time of grid display.
        /// </summary>
        /// <param name="calRow">DataRow for the current calibration response factor.</param>
        /// <returns>Response factor for current display.</returns>
        private object GetResponseFactor(QuantitationDataSet.CalibrationRow calRow)
        {
            // Returns the stored factor unchanged unless the batch is in Isotope analysis mode, a
            // current compound row exists and it has a non-empty ISTD m/z.
            try
            {
                // Not able to get the value
                if (calRow.IsLevelResponseFactorNull())
                {
                    return DBNull.Value;
                }
                double responseFactor = calRow.LevelResponseFactor;

                // The mode is compared as a string against the enum's ToString text.
                if (m_grid.DataNavigator.GetBatchAnalysisMode != AnalysisMode.Isotope.ToString())
                {
                    return responseFactor;
                }

                // Get the current target compound data row
                QuantitationDataSet.TargetCompoundRow currentTargetRow = m_grid.DataNavigator.CurrentCompoundRow;
                if (currentTargetRow == null)
                {
                    return responseFactor;
                }
                
                if (currentTargetRow.IsISTDMZNull() || String.IsNullOrEmpty(currentTargetRow.ISTDMZ))
                {
                    return responseFactor;
                }

                // A concentration is needed only on the scaling path, so a null one gives DBNull
                // there and nowhere else.
                if (calRow.IsLevelConcentrationNull())
                {
                    return DBNull.Value;
                }

                double concentration = calRow.LevelConcentration;

                // Example: a factor of 0.5 with a level concentration of 10 gives 5.
                double responseFactorForISTD = responseFactor * concentration;
                return responseFactorForISTD;
            }
            catch (Exception ex)
            {
                // Any failure is traced at error level and shown as an empty cell (DBNull) instead
                // of propagating.
                Trace.WriteLineIf(ts.TraceError, ex.Message + "\nFail to get response factor...", CatError);
                return DBNull.Value;
            }
        }
    }
}
