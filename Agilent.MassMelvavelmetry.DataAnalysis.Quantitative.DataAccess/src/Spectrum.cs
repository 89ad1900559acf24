using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents a mass spectrum extracted from the scans of the file: the points of every
    /// scan the request takes, summed (or averaged) at equal m/z.
    /// </summary>
    internal class Spectrum : MassSpectrum, ISpectrum, IFXData
    {
        #region fields
        private string title = "MassSpectrum";
        private MassSpecDescription specDesc;
        private INumericFormat numberFormat;
        #endregion fields

        internal Spectrum(INumericFormat numberFormat)
        {
            this.numberFormat = numberFormat;
        }

        /// <summary>
        /// Sums the points of the accepted scans that lie in the mass range at each m/z; with
        /// AverageSpectrum the sums are divided by the number of scans. No accepted scan gives
        /// an empty spectrum.
        /// </summary>
        internal void GetSpectrum(MSScanData scanData, IPSetExtractSpectrum request)
        {
            SpectrumFilter filter = new SpectrumFilter(request);
            SortedDictionary<double, double> sums = new SortedDictionary<double, double>();
            List<int> scanIds = new List<int>();
            double firstTime = 0.0, lastTime = 0.0;
            foreach (ScanRecord scanRecord in scanData.ScanRecords)
            {
                SpectrumData data = scanRecord.SpectrumData;
                if (data == null || !filter.Includes(scanRecord))
                {
                    continue;
                }
                for (int i = 0; i < data.Count; i++)
                {
                    double mz = data.GetX(i);
                    if (filter.Includes(mz))
                    {
                        double sum;
                        sums.TryGetValue(mz, out sum);
                        sums[mz] = sum + data.GetY(i);
                    }
                }
                if (scanIds.Count == 0 || scanRecord.ScanTime < firstTime) { firstTime = scanRecord.ScanTime; }
                if (scanIds.Count == 0 || scanRecord.ScanTime > lastTime) { lastTime = scanRecord.ScanTime; }
                scanIds.Add(scanRecord.ScanID);
            }

            double divisor = (request.AverageSpectrum && scanIds.Count > 1) ? scanIds.Count : 1.0;
            double[] x = new double[sums.Count];
            float[] y = new float[sums.Count];
            int n = 0;
            foreach (KeyValuePair<double, double> point in sums)
            {
                x[n] = point.Key;
                y[n] = (float)(point.Value / divisor);
                n++;
            }

            this.AcquisitionMetaData = scanData.AcquisitionMetaData;
            IFXArrayStore fa = this.XYStore as IFXArrayStore;
            if (fa != null && n > 0)
            {
                fa.SetData(x, y, -1, new MinMaxRange(x[0], x[n - 1]));
            }
            this.XYStore.XSamplingType = XSamplingType.NonUniform;
            this.DefaultDrawingMode = DrawingMode.Line;

            IDataUnits dataUnits = new DataUnits();
            dataUnits.XUnit = DataUnit.Mz;
            dataUnits.XValueType = DataValueType.MassToCharge;
            dataUnits.YUnit = DataUnit.Counts;
            dataUnits.YValueType = DataValueType.Counts;
            this.DataUnits = dataUnits;

            specDesc = new MassSpecDescription();
            specDesc.SpecType = SpecType.MassSpectrum;
            specDesc.ScanIDs = new CoreList<int>(scanIds);
            if (scanIds.Count > 0)
            {
                specDesc.AcqTimeRanges.Add(new MinMaxRange(firstTime, lastTime));
                specDesc.OverallAcqTimeRange = new MinMaxRange(firstTime, lastTime);
            }
            specDesc.MSDetails.MSScanType = request.MSScanTypeFilter;
            specDesc.MSDetails.IonPolarity = request.IonPolarityFilter;
            specDesc.DataSource = new AcqDataSource();
            specDesc.DataSource.SourcePath = scanData.DataDirectory;
            specDesc.DataSource.DataSourceType = DataSourceType.Acquired;

            this.title = GetTitle(scanData, request, firstTime, lastTime, scanIds.Count);
        }

        /// <summary>
        /// For example "+ Scan (1.200-1.400 min) Sample1.d".
        /// </summary>
        private string GetTitle(MSScanData scanData, IPSetExtractSpectrum request, double firstTime, double lastTime, int scanCount)
        {
            StringBuilder sb = new StringBuilder(256);
            sb.Append((request.IonPolarityFilter == IonPolarity.Negative) ? @"-" : @"+");
            sb.Append(" ");
            sb.Append(request.MSScanTypeFilter.ToString());
            if (scanCount > 0)
            {
                string timeFormat = numberFormat.GetFormat(NumericColumnCategory.RetentionTime);
                sb.Append(" (");
                sb.Append(firstTime.ToString(timeFormat, CultureInfo.CurrentUICulture));
                sb.Append("-");
                sb.Append(lastTime.ToString(timeFormat, CultureInfo.CurrentUICulture));
                sb.Append(" min)");
            }
            sb.Append(" ");
            sb.Append(Path.GetFileName(scanData.DataDirectory));
            if (this.Count == 0) { sb.Append("   ***NO DATA POINTS***"); }
            return sb.ToString();
        }

        public override string Title
        {
            get { return this.title; }
        }

        ISpecDescription ISpectrum.Description
        {
            get { return this.specDesc; }
        }

        IDescription IFXData.Description
        {
            get { return this.specDesc; }
        }
    }
}
