using System.IO;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents a total ion chromatogram: the total ion current of each scan the filter takes.
    /// </summary>
    internal class TIC : Chromatogram
    {
        #region constructors
        internal TIC(INumericFormat numberFormat)
            : base(numberFormat)
        {
        }
        #endregion constructors

        #region protectedmembers
        /// <summary>
        /// The total ion current stored in the scan record; the m/z filter is not applied.
        /// </summary>
        protected override double GetYValue(ScanRecord scanRecord, ChromatogramFilter chromFilter)
        {
            return scanRecord.TIC;
        }

        protected override ChromType GetChromType()
        {
            return ChromType.TIC;
        }

        protected override string GetTitle(MSScanData scanData, IPSetExtractChrom filter)
        {
            StringBuilder sb = new StringBuilder(256);
            sb.Append((filter.IonPolarityFilter == IonPolarity.Negative) ? @"-" : @"+");
            sb.Append(" TIC ");
            sb.Append(filter.MSScanTypeFilter.ToString());
            sb.Append(" ");
            sb.Append(Path.GetFileName(scanData.DataDirectory));
            if (this.Count == 0) { sb.Append("   ***NO DATA POINTS***"); }
            return sb.ToString();
        }
        #endregion protectedmembers
    }
}
