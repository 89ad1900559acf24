using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpUiUtils.Tests
{
    /// <summary>
    /// The sort of a sample list by a clicked column: by the column's own type where one is given,
    /// else by the comparer's.
    /// </summary>
    public class ListViewItemComparerTests
    {
        [Fact]
        public void AColumnWithoutATypeOfItsOwnSortsAsTextAfterADateColumn()
        {
            ListViewItem std = new ListViewItem(new[] { "Std1.d", "1/2/2020 10:00", "CalStd" });
            ListViewItem blank = new ListViewItem(new[] { "Blank.d", "1/1/2020 10:00", "CalBlk" });
            ListViewItemComparer comparer = new ListViewItemComparer();
            comparer.ColumnModes = new[] { ListViewItemComparer.ComparerType.String, ListViewItemComparer.ComparerType.DateTime };
            comparer.Column = 1;
            Assert.True(comparer.Compare(std, blank) > 0);
            comparer.Column = 2;
            Assert.True(comparer.Compare(std, blank) > 0);
        }
    }
}
