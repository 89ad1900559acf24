using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace IcpUiUtils.Tests
{
    /// <summary>
    /// What the worktable grids share: stepping through the samples in the order the grid shows
    /// them, the samples a command acts on, and the checks and numbering of pasted and filled values.
    /// </summary>
    public class WorktableGridTests
    {
        /// <summary>A worktable grid with no views of its own.</summary>
        private sealed class PlainWorktable : WorktableControlBase
        {
            public PlainWorktable() : base(WorktableTabKey.FullQuant) { }
            public override bool SingleCompoundView { get; set; }
            public override short CurrentLevelId { get { return -1; } }
            public override bool DisplayAllSampleTypes { get; set; }
            public override bool GetDisplaySampleType(string sampleType) { return true; }
            public override void SetDisplaySampleType(string sampleType, bool display) { }
            public override bool LockSampleColumns { get; set; }
            public override bool GroupByStyle { get; set; }
            public override bool SpecifyProcessOrder { get; set; }
            public override bool HasISTD { get { return false; } }
            public override bool CanStartAutoReview { get { return false; } }
            public override void StartAutoReview(bool reviewCompounds) { }
            public override GridConfigBase ConfigBase { get { return null; } }
            protected override GridConfigBase WorktableConfigBase { get { return null; } }
            public override string CurrentDisplayMode { get { return "Normal"; } }
            public override List<string> FixedBatchColumns { get { return new List<string>(); } }
            public override bool IsAnalysisMatchedColumn(string relation, string columnName, string analysisMode) { return true; }
            public override bool IsAddedColumn(string relation, string columnName, string displayMode) { return true; }
            public override bool IsDetailCategory(string relation, string column) { return false; }
            public override void HiddenAddedUnmatchedColumns() { }
            protected override CompoundKeySortType CurrentCompoundKeySortType { get { return CompoundKeySortType.Analyte; } }
            public override void ScrollToCurrentElement() { }
            public override CompoundKey[] GetDisplayedCompoundKeys() { return new CompoundKey[0]; }
            public override bool CheckOutlierMatchedRow(QuantitationDataSet.BatchRow batchRow, bool qcCheckOn, CompoundKey[] displayedKeys) { return false; }
            public override bool CanFillDown { get { return false; } }
            public override void FillDown() { }
            protected override void MoveToDefaultSampleRow() { }
        }

        private static short SampleOf(UltraGridRow row)
        {
            return (short)row.Cells[SchemaConsts.BatchSampleID].Value;
        }

        [Fact]
        public void SamplesAreSteppedThroughInTheOrderShownAndSelectedOnesAreActedOn()
        {
            DataTable table = new DataTable(SchemaConsts.BatchTableName);
            table.Columns.Add(SchemaConsts.BatchSampleID, typeof(short));
            table.Columns.Add("SampleName", typeof(string));
            table.Rows.Add((short)1, "B");
            table.Rows.Add((short)2, "C");
            table.Rows.Add((short)3, "A");

            using (Form form = new Form())
            using (PlainWorktable grid = new PlainWorktable())
            {
                form.Controls.Add(grid);
                grid.DataSource = table;
                form.Show();
                grid.Sort(SchemaConsts.BatchTableName, "SampleName", true);

                grid.ActiveRow = grid.Rows.GetRowAtVisibleIndex(0);
                Assert.Equal((short)3, SampleOf(grid.ActiveRow));
                Assert.False(grid.HasPrevSample);
                grid.GotoNextSample();
                Assert.Equal((short)1, SampleOf(grid.ActiveRow));
                grid.GotoNextSample();
                Assert.Equal((short)2, SampleOf(grid.ActiveRow));
                Assert.False(grid.HasNextSample);
                grid.GotoPrevSample();
                Assert.Equal((short)1, SampleOf(grid.ActiveRow));

                Assert.Same(grid.ActiveRow, WorktableControlBase.FindBatchRowFromSampleID(grid.Rows, 1));
                Assert.Equal(new short[] { 7 }, grid.SelectedSampleIDs(7));
                WorktableControlBase.FindBatchRowFromSampleID(grid.Rows, 2).Selected = true;
                WorktableControlBase.FindBatchRowFromSampleID(grid.Rows, 3).Selected = true;
                Assert.Equal(new short[] { 2, 3 }, grid.SelectedSampleIDs(7).OrderBy(i => i).ToArray());
            }
        }

        [Fact]
        public void PastedValuesMustFitTheColumnAndFilledNamesCountOn()
        {
            Assert.True(WorktableControlBase.TypeChangeChecker(typeof(double), "2.5", "Dilution"));
            Assert.True(WorktableControlBase.TypeChangeChecker(typeof(double), "", "Dilution"));
            Assert.False(WorktableControlBase.TypeChangeChecker(typeof(double), "ten", "Dilution"));
            Assert.False(WorktableControlBase.TypeChangeChecker(typeof(bool), "maybe", "Disabled"));

            DataTable table = new DataTable(SchemaConsts.BatchTableName);
            table.Columns.Add("SampleType", typeof(string));
            table.Rows.Add("Blank");
            using (Form form = new Form())
            using (UltraGrid grid = new UltraGrid())
            {
                form.Controls.Add(grid);
                grid.DataSource = table;
                form.Show();
                ValueList types = new ValueList();
                types.ValueListItems.Add("CalStd", "Calibration standard");
                grid.DisplayLayout.Bands[0].Columns["SampleType"].ValueList = types;
                UltraGridCell cell = grid.Rows[0].Cells["SampleType"];
                Assert.True(WorktableControlBase.ComboListChecker("CalStd", cell));
                Assert.True(WorktableControlBase.ComboListChecker("Calibration standard", cell));
                Assert.False(WorktableControlBase.ComboListChecker("Standard", cell));
            }

            using (PlainWorktable grid = new PlainWorktable())
            {
                int number;
                string head, format;
                Assert.True(grid.StrEndNumberTryParse("Std07", out number, out head, out format));
                Assert.Equal("Std", head);
                Assert.Equal("Std08", head + (number + 1).ToString(format));
                Assert.False(grid.StrEndNumberTryParse("Blank", out number, out head, out format));
                Assert.Equal("Blank", head);
            }
        }
    }
}
