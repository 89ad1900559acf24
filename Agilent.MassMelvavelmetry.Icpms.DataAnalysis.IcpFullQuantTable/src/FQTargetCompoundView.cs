/*
 * Presents the target compound table of the method data set as a flat row list for the full quant
 * grid, and builds the columns the grid binds to. Initialize rebuilds the shared m_properties
 * collection through ClearProperties and InitProperties, notifies the grid, then reapplies the
 * grid configuration; OnCommandEnd repeats this after each command. Columns come from target
 * compound data columns matched against name lists, plus one level column per distinct calibration
 * key of the first row. The level count found during that build is kept in m_levelCount for
 * GetLevelID.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;

    using Infragistics.Win.UltraWinGrid;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    internal class FQTargetCompoundView : FQTableViewBase, IList, ICollection, IEnumerable
    {
        private const string CatBase = "FQTargetCompoundView";
        private const string CatEnter = "[ENTER] FQTargetCompoundView";
        private const string CatFinish = "[FINISH] FQTargetCompoundView";
        private const string CatVerbose = "[VERBOSE] FQTargetCompoundView";

        /// <summary>
        /// Root-band column set handed to the grid; rebuilt in place by Initialize rather than
        /// replaced.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        /// <summary>
        /// Number of distinct calibration keys found by the last InitProperties call.
        /// </summary>
        private int m_levelCount;

        internal FQTargetCompoundView(FullQuantTableGridControl grid)
            : base(grid, ((QuantitationDataSet)grid.PresentationState.Context.MethodDataSet).TargetCompound)
        {
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After this m_grid is null, so ICollection.Count reports zero rows to any binding
                // that still queries it.
                m_properties.Clear();

                m_grid = null;
            }

            base.Dispose(disposing);
        }

        int ICollection.Count
        {
            get
            {
                // Reporting zero rows while the grid is missing or suspending keeps the grid from
                // reading rows during those periods.
                if (m_grid == null)
                    return 0;

                if (m_grid.IsSuspending)
                    return 0;

                return Count;
            }
        }

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list asks for a child band's columns; the view is flat, so child bands
            // get an empty set.
            if (list != null)
                return new PropertyDescriptorCollection(new PropertyDescriptor[0]);

            return m_properties;
        }

        internal override void Initialize()
        {
            // Clearing must come first, because InitProperties skips any descriptor whose name is
            // already present.
            ClearProperties(m_properties);
            InitProperties();

            m_grid.BeginUpdate();

            // One PropertyDescriptorAdded notice, sent between BeginUpdate and EndUpdate, makes
            // the grid rebind its columns.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));

            m_grid.EndUpdate();

            // Configuration is reset and reapplied after rebinding so it acts on the newly built
            // columns.
            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }

        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            List<PropertyDescriptor> keepers = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor descriptor in properties)
            {
                FullQuantTablePropertyDescriptor agilentDescriptor = descriptor as FullQuantTablePropertyDescriptor;

                // Only a descriptor named after the target compound table survives; all column
                // descriptors are removed and rebuilt.
                if (SchemaConsts.TargetCompoundTableName == agilentDescriptor.Name)
                    keepers.Add(agilentDescriptor);
            }

            properties.Clear();
            foreach (PropertyDescriptor keeper in keepers)
            {
                properties.Add(keeper);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        internal override void OnNavigationChange()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void OnHighlightMethodInfo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void OnCommandEnd()
        {
            // Each finished command rebuilds columns and config, since calibration levels may have
            // changed.
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnConfigApplied", CatEnter);

            // Column widths are refitted each time a configuration is applied.
            AutoFitColumns(false);

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnConfigApplies", CatFinish);
        }

        private bool InitProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();

            QuantitationDataSet methodDataSet = m_grid.PresentationState.Context.MethodDataSet;
            BandConfig tableConfig = m_grid.Config[SchemaConsts.TargetCompoundTableName];

            int compColumnCnt = methodDataSet.TargetCompound.Columns.Count;

            FQRowPath rowPath = new FQTargetCompoundTableRowPath(this);

            // Handle data element columns for BatchID, SampleID, CompoundID
            properties.Add(new FQTargetCompoundPropertyDescriptor(rowPath, methodDataSet.TargetCompound.Columns[TargetCompound.BatchID]));
            properties.Add(new FQTargetCompoundPropertyDescriptor(rowPath, methodDataSet.TargetCompound.Columns[TargetCompound.SampleID]));
            properties.Add(new FQTargetCompoundPropertyDescriptor(rowPath, methodDataSet.TargetCompound.Columns[TargetCompound.CompoundID]));

            List<string> TargetCompoundColumns = new List<string>(MethodTableConfiguration.FullQuantTableColumns);
            List<string> columnQCLevels = new List<string>(MethodTableConfiguration.FullQuantQCLevelColumns);
            List<string> columnBlankLevels = new List<string>(MethodTableConfiguration.FullQuantBlankLevelColumns);

            // Handle TargetCompound Row
            for (int ii = 0; ii < compColumnCnt; ++ii)
            {
                DataColumn column = methodDataSet.TargetCompound.Columns[ii];

                if (TargetCompoundColumns.Contains(column.ColumnName))
                    properties.Add(new FQTargetCompoundPropertyDescriptor(rowPath, column));
                else if (columnQCLevels.Contains(column.ColumnName))
                    properties.Add(new QCLevelPropertyDescriptor(rowPath, column));
                else if (columnBlankLevels.Contains(column.ColumnName))
                    properties.Add(new BlankLevelPropertyDescriptor(rowPath, column));
            }

            // Levels are taken from the first target compound row only; with no rows, no level
            // columns are built.
            QuantitationDataSet.TargetCompoundRow compoundRow = (0 < Count) ? base[0].Row as QuantitationDataSet.TargetCompoundRow : null;

            QuantitationDataSet.CalibrationRow[] calibRows = (compoundRow != null)
                ? compoundRow.GetCalibrationRows()
                : new QuantitationDataSet.CalibrationRow[0];

            Dictionary<CalibrationCompoundKey, QuantitationDataSet.CalibrationRow> calibRowDict = new Dictionary<CalibrationCompoundKey, QuantitationDataSet.CalibrationRow>();

            for (int ii = 0; ii < calibRows.Length; ++ii)
            {
                QuantitationDataSet.CalibrationRow calibRow = calibRows[ii];

                CalibrationCompoundKey key = new CalibrationCompoundKey(calibRow);

                // Only the first calibration row per key is kept; for rows with keys A, B, A the
                // dictionary holds A and B, giving two level columns.
                if (!calibRowDict.ContainsKey(key))
                    calibRowDict.Add(key, calibRow);
            }

            List<CalibrationCompoundKey> compoundKeyList = new List<CalibrationCompoundKey>(calibRowDict.Keys);

            // Sorting the keys fixes the left-to-right order of level columns, independent of the
            // order of the calibration rows.
            compoundKeyList.Sort();

            foreach (CalibrationCompoundKey compKey in compoundKeyList)
            {
                FQCalibrationRowPath calibPath = new FQCalibrationRowPath(this, compKey);

                // Every level column reads the LevelConcentration column; the path built from
                // compKey selects which calibration row supplies the value.
                DataColumn column = methodDataSet.Calibration.Columns[Calibration.LevelConcentration];

                properties.Add(new LevelStandardAdditionPropertyDescriptor(calibPath, column));
            }

            m_levelCount = compoundKeyList.Count;

            // Initialize the properties in the collection
            bool columnsReinitialized = false;
            foreach (PropertyDescriptor property in properties)
            {
                // Descriptors whose name is already in m_properties are skipped, so the first
                // descriptor added for a name wins.
                if (m_properties[property.Name] != null)
                    continue;

                m_properties.Add(property);
                columnsReinitialized = true;
            }

            // True means at least one new column was added; Initialize does not read this value.
            return columnsReinitialized;
        }

        /// <summary>
        /// Returns the level column count from the last rebuild, not an identifier.
        /// </summary>
        internal override int GetLevelID { get { return m_levelCount; } }

        internal override bool IsFlat { get { return true; } }
    }
}
