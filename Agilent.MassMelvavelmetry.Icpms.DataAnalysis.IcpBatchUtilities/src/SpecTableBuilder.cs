/*
 * Builds per-tune-step spectrum tables from ICP-MS sample data and writes them as comma- or
 * tab-separated text files. The constructor opens the sample data and, when allowed, a background
 * data folder for subtraction, then reads the acquisition date and method from the worklist.
 * GenerateTable gathers spectra: one per repetition and tune step for Spectrum data, or one
 * time-range average for other data. It groups their points into integer-mass rows, optionally
 * averages the rows across repetitions, and writes either one line per mass or one line per data
 * point. The scan time is captured while rows are built and printed later in each file header, so
 * tables are always built before any file is written.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.IO;

using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// One raw spectrum point, assigned to the row of the integer mass its x value rounds to;
    /// integTime and cps are filled only when that row closes, from the peak's accumulation time.
    /// </summary>
    internal class SpecPoints
    {
         public double mass;      // Calculated mass(m/z)
         public double count;     // Counts
         public double integTime;  // Counting data acquisition time for each mass
         public double cps;        // CPS
        public SpecPoints() { }
    }
    
    /// <summary>
    /// One integer-mass entry of the table, built either from a run of spectrum points in one
    /// repetition that round to the same mass, or from the average of such entries across
    /// repetitions.
    /// </summary>
    internal class SpecTableRow
    {
        public int mass;            // Calculated mass(m/z)
        public int tuneStep;
        public string elemName;
        public double count;     // Counts
        public double cps;      // CPS
        public double cps_RSD;  // RSD(%) of CPS
        public double count_RSD;  // RSD(%) of Counts
        public string detMode;   // Detector Mode
        /// <summary>
        /// In raw rows this is the number of spectra in the tune step; in averaged rows MakeAverage
        /// replaces it with the number of non-rejected rows that were averaged.
        /// </summary>
        public int max_Repetition;
        /// <summary>
        /// One-based repetition index in raw rows; averaged rows keep zero.
        /// </summary>
        public int repetition;
        /// <summary>
        /// Also equals the number of entries in dataPoints.
        /// </summary>
        public int numPointsPerMass; // Counting data points for each mass
        public double integTime;  // Counting data acquisition time for each mass
        /// <summary>
        /// Points that formed this row, in x order; MakeAverage indexes them by position, so every
        /// repetition must give a mass the same number of points.
        /// </summary>
        public List<SpecPoints> dataPoints;
        public bool reject;  //Not output when it's TRUE.
        public SpecTableRow() { }
    }

    /// <summary>
    /// Holds the open data access objects until Dispose; GenerateTable is the only public method
    /// that does work after construction.
    /// </summary>
    public class SpecTableBuilder : IDisposable
    {
        /// <summary>
        /// Sentinel for 'no scan time read yet'; both readers compare m_ScanTime against this exact
        /// value.
        /// </summary>
        private const double INVALID_VALUE = double.PositiveInfinity;
        /// <summary>
        /// Set once from the first spectrum that GetSpectrumTable processes, and read by
        /// MakeHeader, which prints 0 while the sentinel is still in place.
        /// </summary>
        private double m_ScanTime = INVALID_VALUE;

        private string m_dataFilaPath;
        private bool m_isMass;
        private bool m_isAvg;
        private bool m_isCsv;
        private string m_outputPath;
        private double m_start;
        private double m_end;
        /// <summary>
        /// Background data folder; subtraction uses it only when it exists as a directory and the
        /// sample is Spectrum data, but MakeHeader prints it whenever it is non-empty.
        /// </summary>
        private string m_subtructDataFile;
        private DateTime m_acqDataTime;
        private string m_acqMethod;
        private IIcpBaseDataAccess m_dataAccess = null;
        private IIcpBaseDataAccess m_bkgDataAccess = null;
        /// <summary>
        /// True only when m_bkgDataAccess was opened; SpcGetSpectrum checks it before each
        /// background fetch.
        /// </summary>
        private bool m_doBkgSubtract = false;
        /// <summary>
        /// Supplies the tune path and tune file for each tune step to the file headers.
        /// </summary>
        private IcpDataAdditionalInfoAccess m_infoAccess;

        public SpecTableBuilder(string dataFilaPath, bool isMass, bool isAvg, bool isCsv, string outputPath, double start, double end, string subtructDataFile)
        {
            m_dataFilaPath = dataFilaPath;
            m_isMass = isMass;
            m_isAvg = isAvg;
            m_isCsv = isCsv;
            m_outputPath = outputPath;
            m_start = start;
            m_end = end;
            m_subtructDataFile = subtructDataFile;

            // The sample data is opened here, so a bad sample path fails at construction rather
            // than in GenerateTable.
            m_dataAccess = IcpDataAccess.OpenSampleData(m_dataFilaPath);
            m_infoAccess = new IcpDataAdditionalInfoAccess(m_dataFilaPath);

            // Directory.Exists returns false for a null or empty path, so passing no background
            // file disables subtraction; measurement types other than Spectrum never get a
            // background.
            if ((Directory.Exists(m_subtructDataFile)) && (m_dataAccess.MeasurementType ==  MeasurementType.Spectrum))
            {
                m_bkgDataAccess = IcpDataAccess.OpenSampleData(m_subtructDataFile);
                m_doBkgSubtract = true;
            }

            // Retrieves acquisition date and time and method name from the worklist file in the data folder.
            ReadWorkList();
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(bool) does nothing in that case, so data is
        /// closed only by an explicit Dispose call.
        /// </summary>
        ~SpecTableBuilder()
        {
            this.Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Closes each data access only while it is still open, then clears the field, so a second
        /// Dispose call finds nothing to close; m_infoAccess is not touched.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( m_dataAccess != null)
                {
                    if(m_dataAccess.IsOpen)
                    {
                        m_dataAccess.CloseSampleData();
                    }
                    m_dataAccess = null;
                }
                if (m_bkgDataAccess != null)
                {
                    if (m_bkgDataAccess.IsOpen)
                    {
                        m_bkgDataAccess.CloseSampleData();
                    }
                    m_bkgDataAccess = null;
                }
            }
        }


        /// <summary>
        /// Returns the written file paths joined by ';', or null when no row produced a file.
        /// </summary>
        public string GenerateTable()
        {
            string outputFiles = null;
            Dictionary<int, List<SpecTableRow>> originalSpecTable = null;
            Dictionary<int, List<SpecTableRow>> avgSpecTable = null;
            Dictionary<int, List<SpecTableRow>> outputData = null;

            // Spectrum data yields one spectrum per repetition for each tune step; any other type
            // yields one spectrum averaged over m_start to m_end seconds, stored under tune step
            // 1.
            if (m_dataAccess.MeasurementType == MeasurementType.Spectrum)
            {
                originalSpecTable = GetSpectrumTable(SpcGetSpectrum());
            }
            else
            {
                originalSpecTable = GetSpectrumTable(ChrGetSpectrum());
            }

            // Averages spectrum table.
            if ((m_dataAccess.MeasurementType == MeasurementType.Spectrum) && (m_isAvg))
            {
                // Averaging applies only to Spectrum data, but m_isAvg still controls file naming
                // and the n/SD/RSD columns in the tabulate methods for every type.
                avgSpecTable = MakeAverage(originalSpecTable);
                outputData = avgSpecTable;
            }
            else
            {
                outputData = originalSpecTable;
            }

            // Each tune step is written to its own file or files; outputFiles is passed by ref, so
            // each call appends to the same list.
            foreach (int tuneStep in outputData.Keys)
            {
                // Tabulates CSV file for each tune step.
                if(m_isMass)
                {
                    TabulateMass(outputData[tuneStep], tuneStep, ref outputFiles);
                }
                else
                {
                    TabulatePoints(outputData[tuneStep], tuneStep, ref outputFiles);
                }
            }
            return outputFiles;
        }
        
        /// <summary>
        /// Extracts spectra that will be output.
        /// </summary>
        /// <returns>spectra that will be used output spec table</returns>
        private Dictionary<int, List<ISpectrum>> SpcGetSpectrum()
        {
            // Keys are tune steps from 1 to 6; values are the spectra of successive repetitions.
            Dictionary<int, List<ISpectrum>> outputSpec = new Dictionary<int, List<ISpectrum>>();
            ISpectrum bkgSpec = null;
            for (int tStep = 1; tStep <= 6; tStep++)
            {
                // Only tune steps with at least one scan get an entry, so a step without scans
                // produces no file.
                if (m_dataAccess.GetTimeSegmentScans(tStep) > 0)
                {
                    List<ISpectrum> specList = new List<ISpectrum>();
                    // Repetitions are requested with one-based indexes 1 to 101; the first fetch
                    // that throws ends the loop, and that is how the end of the data is detected.
                    for (int repetition = 0; repetition <= 100; repetition++)
                    {
                        if (m_doBkgSubtract)
                        {
                            // Reset on every repetition so a background spectrum from the previous
                            // repetition is never reused.
                            bkgSpec = null;
                            try
                            {
                                // A missing background repetition is swallowed here and leaves
                                // bkgSpec null.
                                bkgSpec = m_bkgDataAccess.GetSpectrum(tStep, repetition + 1);
                            }
                            catch { 
                            }
                        }
                        try
                        {
                            if ((m_doBkgSubtract) && (bkgSpec != null))
                            {
                                // The three-argument GetSpectrum receives the background spectrum
                                // of the same tune step and repetition.
                                specList.Add((ISpectrum)m_dataAccess.GetSpectrum(tStep, repetition + 1, bkgSpec));
                            }
                            else
                            {
                                specList.Add((ISpectrum)m_dataAccess.GetSpectrum(tStep, repetition + 1));
                                // When a background was expected but none was found, the
                                // unsubtracted spectrum has already been added; the throw then
                                // reaches the catch below and ends the repetitions for this tune
                                // step.
                                if ((m_doBkgSubtract) && (bkgSpec == null))
                                {
                                    throw new ApplicationCommandException("No data to subtract.");
                                }
                            }
                        }
                        catch
                        {
                            break;
                        }
                    }
                    // Added even when the list is empty, which happens when the first repetition
                    // of a step with scans cannot be read.
                    outputSpec.Add(tStep, specList);
                }
            }
            return outputSpec;
        }

        /// <summary>
        /// Extracts average Chromatogram.
        /// </summary>
        /// <returns>Chromatogram that will be used output spec table</returns>
        private Dictionary<int, List<ISpectrum>> ChrGetSpectrum()
        {
            Dictionary<int, List<ISpectrum>> outputSpec = new Dictionary<int, List<ISpectrum>>();
            List<ISpectrum> specList = new List<ISpectrum>();

            // The result always has exactly one entry, under key 1, holding the spectrum averaged
            // over the seconds range.
            specList.Add((ISpectrum)(m_dataAccess.GetAverageSpectrum(m_start, m_end, DataUnit.Seconds)));
            outputSpec.Add(1, specList);

            return outputSpec;
        }

        /// <summary>
        /// Buils specTable for each tune step.
        /// </summary>
        /// <param name="specInfo">List of spectra to constract specTable</param>
        /// <returns>Dictionary(key = tune step, value = SpecTableRow list)</returns>
        private Dictionary<int, List<SpecTableRow>> GetSpectrumTable(Dictionary<int, List<ISpectrum>> specInfo)
        {
            // Result key is the tune step; value is the rows of all repetitions in order, each
            // repetition contributing one row per mass group.
            Dictionary<int, List<SpecTableRow>> returnValue = new Dictionary<int, List<SpecTableRow>>();

            List<SpecTableRow> rows;
            SpecTableRow row;
            List<SpecPoints> xyList;
            SpecPoints xyPair;

            int mass;
            int repetition;
            int pos;
            int numPointsPerMass = 0;
            double count = 0;
            Boolean isMass = false;
            Dictionary<double, string> elemNames = null;

            // Rejection flags are read once, as rows in table order; rejectRowsIndex advances once
            // per produced row across every tune step and repetition, so the table must list one
            // flag per mass row in exactly that order.
            DataRow[] rejectRows = m_dataAccess.RejectionFlagTable.Select();
            int rejectRowsIndex = 0;

            foreach (int tStep in specInfo.Keys)
            {
                // Element names are keyed by mass; the lookup below throws if a rounded mass has
                // no entry.
                elemNames = m_dataAccess.GetElementNameCollection(tStep);
                repetition = 0;
                rows = new List<SpecTableRow>();
                foreach (ISpectrum spcData in specInfo[tStep])
                {
                    // Only the first spectrum processed sets the scan time, which is its
                    // acquisition range start multiplied by 60.
                    if (m_ScanTime == INVALID_VALUE)
                    {
                        m_ScanTime = spcData.Description.OverallAcqTimeRange.Start * 60;
                    }
                    xyList = new List<SpecPoints>();
                    // pos counts mass groups within this spectrum and indexes PeakList, so the
                    // peak list must hold one peak per group, in the same order.
                    pos = 0;
                    count = 0;
                    numPointsPerMass = 0;
                    repetition++;

                    // Walks the points in order; consecutive points with the same rounded mass
                    // form one group, which closes at the last point or when the next point rounds
                    // differently.
                    for (int i = 0; i <= spcData.Count - 1; i++)
                    {
                        // Both offsets are added before flooring: an x of 27.6 gives floor(28.095)
                        // = 28, while 27.5 gives floor(27.995) = 27.
                        mass = (int)Math.Floor(spcData.XYStore.GetX(i) - -0.44999998807907104d - -4.4999998807907104E-2d);

                        isMass = false;

                        // The last point always closes its group, so trailing points are never
                        // left out of a row.
                        if (i == spcData.Count - 1)
                        {
                            isMass = true;
                        }
                        else
                        {
                            // The next point's x goes through the same rounding; a change of
                            // integer mass marks the current point as its group's last.
                            if (mass != (int)Math.Floor(spcData.XYStore.GetX(i + 1) - -0.44999998807907104d - -0.04499999880790711d)) isMass = true;
                        }

                        if (isMass)
                        {
                            // The closing point is added to the group before the row is built, so
                            // the row includes it.
                            xyPair = new SpecPoints();
                            xyPair.mass = spcData.XYStore.GetX(i);
                            xyPair.count = spcData.XYStore.GetY(i);
                            xyList.Add(xyPair);
                            count += spcData.XYStore.GetY(i);
                            numPointsPerMass++;
                            IIcpMsPeak ipmsPeak = ((IIcpMsPeak)(spcData.PeakList[pos]));
                            row = new SpecTableRow();
                            row.mass = mass;
                            row.tuneStep = tStep;
                            row.numPointsPerMass = numPointsPerMass;
                            // Example: three points with counts 100, 120 and 80 and an
                            // accumulation time of 0.1 give count 300, integTime 0.3 and cps 1000.
                            row.integTime = ipmsPeak.AccumulationTime * numPointsPerMass;
                            row.count = count;
                            row.cps = count / row.integTime;
                            // The int mass converts implicitly to the double key of elemNames.
                            row.elemName = elemNames[mass];
                            row.max_Repetition = specInfo[tStep].Count;
                            row.repetition = repetition;
                            // The flag is taken by position, not matched by mass or tune step.
                            row.reject = (bool)rejectRows[rejectRowsIndex]["RejectionFlag"];

                            // Raw rows keep RSD at zero; only MakeAverage fills it.
                            row.cps_RSD = 0;
                            row.count_RSD = 0;

                            // The peak's detector mode is stored as a DetectorMode name; any mode
                            // other than pulse, analog or mixed becomes Empty.
                            if (ipmsPeak.IonDetectorMode == IonDetectorMode.Pulse)
                            {
                                row.detMode = DetectorMode.Pulse.ToString();
                            }
                            else if (ipmsPeak.IonDetectorMode == IonDetectorMode.Analog)
                            {
                                row.detMode = DetectorMode.Analog.ToString();
                            }
                            else if (ipmsPeak.IonDetectorMode == IonDetectorMode.Mixed)
                            {
                                row.detMode = DetectorMode.Mixed.ToString();
                            }
                            else
                            {
                                row.detMode = DetectorMode.Empty.ToString();
                            }
                            // Each point's cps uses the single-point accumulation time: with 0.1,
                            // a point of 120 counts gives 1200.
                            foreach (SpecPoints sp in xyList)
                            {
                                sp.integTime = ipmsPeak.AccumulationTime;
                                sp.cps = sp.count / sp.integTime;
                            }
                            row.dataPoints = xyList;
                            rows.Add(row);
                            pos++;
                            rejectRowsIndex++;

                            // The accumulators reset for the next group; xyList is replaced rather
                            // than cleared because the finished row keeps the old list.
                            count = 0;
                            numPointsPerMass = 0;
                            xyList = new List<SpecPoints>();
                        }
                        else
                        {
                            xyPair = new SpecPoints();
                            xyPair.mass = spcData.XYStore.GetX(i);
                            xyPair.count = spcData.XYStore.GetY(i);
                            xyList.Add(xyPair);
                            count += spcData.XYStore.GetY(i);
                            numPointsPerMass++;
                        }

                    }
                    
                }
                // Rows of a tune step follow spectrum order first, then mass order within each
                // spectrum.
                returnValue.Add(tStep, rows);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds table that has averaged from original spectrum table.
        /// </summary>
        /// <param name="specTable">original spectrum table</param>
        /// <returns>averaged spectrum table</returns>
        private Dictionary<int, List<SpecTableRow>> MakeAverage(Dictionary<int, List<SpecTableRow>> specTable)
        {
            // Produces one row per mass for each tune step, holding mean count and cps, their RSD
            // in percent, and the point-wise mean of the raw points.
            Dictionary<int, List<SpecTableRow>> avgSpecTable = new Dictionary<int, List<SpecTableRow>>();
            Dictionary<int, SpecTableRow> avgByMass = new Dictionary<int, SpecTableRow>();

            // Accumulators are indexed by mass minus one, so masses must lie from 1 to 260; they
            // are shared across tune steps and reset when a mass first appears in each step.
            double[] sumCps = new double[260];
            double[] sumCpsSq = new double[260];
            double[] sumCount = new double[260];
            double[] sumCountSq = new double[260];
            int[] numAverage = new int[260];
            string[] detModes = new string[260];

            SpecTableRow avgRow;
            List<SpecTableRow> avgRowList;
            SpecPoints specPoints;
            foreach (int tStep in specTable.Keys)
            {
                avgRowList = new List<SpecTableRow>();

                // Cleared per tune step so masses from one step never merge with another.
                avgByMass.Clear(); // Initializes dictionary

                foreach (SpecTableRow row in specTable[tStep])
                {
                    // The first row of a mass, rejected or not, creates the averaged row and
                    // copies each point's mass and accumulation time; the points' count and cps
                    // start at zero.
                    if (!avgByMass.ContainsKey(row.mass) )
                    {
                        avgRow = new SpecTableRow();
                        avgRow.mass = row.mass;
                        avgRow.tuneStep = row.tuneStep;
                        avgRow.numPointsPerMass = row.numPointsPerMass;
                        avgRow.integTime = row.integTime;
                        avgRow.elemName = row.elemName;
                        avgRow.repetition = 0;
                        avgRow.max_Repetition = row.max_Repetition;
                        avgRow.dataPoints = new List<SpecPoints>();

                        foreach (SpecPoints sp in row.dataPoints)
                        {
                            specPoints = new SpecPoints();
                            specPoints.mass = sp.mass;
                            specPoints.integTime = sp.integTime;
                            avgRow.dataPoints.Add(specPoints);
                        }

                        avgByMass.Add(row.mass, avgRow);

                        // Initializes
                        detModes[row.mass - 1] = "";
                        sumCps[row.mass - 1] = 0;
                        sumCpsSq[row.mass - 1] = 0;
                        sumCount[row.mass - 1] = 0;
                        sumCountSq[row.mass - 1] = 0;
                        numAverage[row.mass - 1] = 0;
                    }

                    // Rejected rows add nothing, so a mass whose rows are all rejected ends with
                    // zero count, cps and RSD.
                    if (!row.reject)
                    {
                        numAverage[row.mass - 1]++;

                        // Sums up each value for calculation of average value and RSD
                        sumCps[row.mass - 1] += row.cps;
                        sumCpsSq[row.mass - 1] += row.cps * row.cps;
                        sumCount[row.mass - 1] += row.count;
                        sumCountSq[row.mass - 1] += row.count * row.count;

                        //Determines detector mode.
                        if(detModes[row.mass-1] == "")
                        {
                            // The first accepted row sets the mode as it stands.
                            detModes[row.mass - 1] = row.detMode;
                        }
                        else if(row.detMode != DetectorMode.Empty.ToString())
                        {
                            // A later non-Empty mode that differs from a non-Empty recorded mode
                            // turns the mass Mixed; an Empty already recorded is kept.
                            if ((detModes[row.mass - 1] != DetectorMode.Empty.ToString()) &&(detModes[row.mass - 1] != row.detMode))
                            {
                                detModes[row.mass - 1] = DetectorMode.Mixed.ToString();
                            }
                        }
                        else
                        {
                            // An accepted row with Empty mode forces the result to Empty, even
                            // after other modes were recorded.
                            detModes[row.mass - 1] = DetectorMode.Empty.ToString();
                        }

                        // Calculates average of dataPoins (just for output raw data)
                        if (numAverage[row.mass - 1] > 1)
                        {
                            // Running mean: with n accepted rows the new value is (old * (n - 1) +
                            // new) / n, so 10 then 20 give (10 * 1 + 20) / 2 = 15; the loop uses
                            // the current row's point count to index the first row's points.
                            for (int i = 0; i < row.numPointsPerMass; i++)
                            {
                                avgByMass[row.mass].dataPoints[i].cps = ((avgByMass[row.mass].dataPoints[i].cps) * (numAverage[row.mass - 1] - 1) + (row.dataPoints[i].cps)) / (numAverage[row.mass - 1]);
                                avgByMass[row.mass].dataPoints[i].count = (avgByMass[row.mass].dataPoints[i].count * (numAverage[row.mass - 1] - 1) + (row.dataPoints[i].count)) / (numAverage[row.mass - 1]);
                            }
                        }
                        else
                        {
                            // The first accepted row copies its point values directly.
                            for (int i = 0; i < row.numPointsPerMass; i++)
                            {
                                avgByMass[row.mass].dataPoints[i].cps = row.dataPoints[i].cps;
                                avgByMass[row.mass].dataPoints[i].count = row.dataPoints[i].count;
                            }
                        }
                    }
                }

                foreach (int key in avgByMass.Keys)
                {
                    // Average
                    avgByMass[key].detMode = detModes[key - 1];
                    // max_Repetition now counts the averaged rows, which TabulateMass prints as n.
                    avgByMass[key].max_Repetition = numAverage[key - 1];
                    if (numAverage[key - 1] == 0)
                    {
                        avgByMass[key].count = 0;
                        avgByMass[key].cps = 0;
                        avgByMass[key].count_RSD = 0;
                        avgByMass[key].cps_RSD = 0;
                    }
                    else
                    {
                        // Mean of accepted rows only; numAverage is known to be non-zero here.
                        avgByMass[key].count = sumCount[key - 1] / numAverage[key - 1];
                        avgByMass[key].cps = sumCps[key - 1] / numAverage[key - 1];


                        // RSD (%)
                        if (numAverage[key - 1] == 1)
                        {
                            // A single value has no spread, so both RSDs are zero.
                            avgByMass[key].count_RSD = 0;
                            avgByMass[key].cps_RSD = 0;
                        }
                        else
                        {
                            // RSD(%) = (SD/AVG)
                            // SD = stdev
                            //    = sqrt(sum((x-avg)^2)/(numAve-1))
                            //    = sqrt((sum(x^2)+sum(avg^2)-2*avg*sum(x))/(numAve-1))
                            // sum(x)  = avg * numAve
                            // sum(avg)= numAve*numAve*avg^2

                            if (avgByMass[key].count != 0)
                            {
                                // Example counts 90 and 110: sum 200, sum of squares 20200, (20200
                                // - 200 * 200 / 2) / (2 - 1) = 200, square root 14.14, divided by
                                // the mean of 100 gives 0.1414, stored as 14.14 after the scaling
                                // below.
                                avgByMass[key].count_RSD = Math.Sqrt((sumCountSq[key - 1] - sumCount[key - 1] * sumCount[key - 1] / numAverage[key - 1]) / (numAverage[key - 1] - 1)) / (avgByMass[key].count);
                            }
                            else
                            {
                                avgByMass[key].count_RSD = 0;
                            }

                            if (avgByMass[key].cps != 0)
                            {
                                avgByMass[key].cps_RSD = Math.Sqrt((sumCpsSq[key - 1] - sumCps[key - 1] * sumCps[key - 1] / numAverage[key - 1]) / (numAverage[key - 1] - 1)) / (avgByMass[key].cps);
                            }
                            else
                            {
                                avgByMass[key].cps = 0;
                            }
                            // Converts the ratios to percent; TabulateMass divides by 100 again to
                            // recover SD.
                            avgByMass[key].count_RSD *= 100d;
                            avgByMass[key].cps_RSD *= 100d;
                        }
                    }
                    avgRowList.Add(avgByMass[key]);
                }
                avgSpecTable.Add(tStep, avgRowList);
            }
            return avgSpecTable;
        }

        /// <summary>
        /// Tables output data for each Mass.
        /// </summary>
        /// <param name="table">historygram data for each tune step</param>
        /// <param name="tuneStep">tune step of table</param>
        /// <returns>Paths of output files that has been generated</returns>
        private void TabulateMass(List<SpecTableRow> table, int tuneStep, ref String outputFiles)
        {
            // File names start from the output path's name without extension, and files go into
            // that path's directory.
            string dataFileName = Path.GetFileNameWithoutExtension(m_outputPath);

            string fileName;
            string filePath;
            StreamWriter sw = null;
            StringBuilder sb = null;
            string delimiter;

            // fileNum numbers the files only when not averaging; it rises each time a file closes.
            int fileNum = 1;
            Boolean isStart = true;


            if (m_isCsv)
                delimiter = ",";
            else
                delimiter = "\t";

            foreach (SpecTableRow row in table)
            {
                // making header section / opening file
                if (isStart)
                {
                    // Averaged output gives one file per tune step, named base_step; otherwise
                    // each file is named base_step_n.
                    if (m_isAvg)
                    {
                        fileName = String.Format("{0}_{1}", dataFileName, tuneStep);
                    }
                    else
                    {
                        fileName = String.Format("{0}_{1}_{2}", dataFileName, tuneStep, (int)(fileNum));
                    }
                    if (m_isCsv)
                    {
                        fileName += ".csv";
                    }
                    else
                    {
                        fileName += ".tsv";
                    }

                    filePath = Path.Combine(Path.GetDirectoryName(m_outputPath), fileName);
                    // Paths are joined with ';' across all tune steps.
                    if ((outputFiles == null) || (outputFiles.Length == 0))
                    {
                        outputFiles = filePath;
                    }
                    else
                    {
                        outputFiles = outputFiles + ";" + filePath;
                    }

                    try
                    {
                        // Overwrites any existing file using the system default encoding; an
                        // IOException is rethrown wrapped, keeping its message.
                        sw = new StreamWriter(filePath, false, Encoding.Default);
                    }
                    catch (IOException ex)
                    {
                        throw new ApplicationCommandException(ex.Message, ex);
                    }

                    sb = new StringBuilder();
                    isStart = false;
                    // The header goes into the builder first; all text for a file is written in
                    // one call when the file closes.
                    MakeHeader(sb, tuneStep);
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_Mass,delimiter));
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_Element,delimiter));
                    // The CPS title is followed by two delimiters because the cps value and the
                    // detector letter both sit under it.
                    sb.Append(String.Format("{0}{1}{2}", Properties.Resources.ColTitle_CPS, delimiter, delimiter));
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_n, delimiter));
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_SD, delimiter));
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_RSD, delimiter));
                    sb.Append( String.Format("{0}\r\n", Properties.Resources.ColTitle_IntegTime));
                }

                sb.Append(String.Format("{0}{1}", row.mass.ToString(), delimiter));
                sb.Append(String.Format("{0}{1}", row.elemName, delimiter));
                
                sb.Append(String.Format("{0}{1}", row.cps, delimiter));

                sb.Append(String.Format("{0}{1}", ConvertDetMode(row.detMode), delimiter));

                if (m_isAvg)
                {
                    sb.Append(String.Format("{0}{1}", row.max_Repetition.ToString(), delimiter));
                    // SD is recovered from RSD: an RSD of 14.14 on a cps of 100 gives 14.14.
                    sb.Append(String.Format("{0:0.##}{1}", row.cps_RSD / 100 * row.cps, delimiter));
                    sb.Append(String.Format("{0:0.##}{1}", row.cps_RSD, delimiter));
                }
                else
                {
                    // Without averaging, n is printed as 1 and SD and RSD as 0.00.
                    sb.Append(String.Format("{0}{1}", "1", delimiter));
                    sb.Append(String.Format("{0}{1}", "0.00", delimiter));
                    sb.Append(String.Format("{0}{1}", "0.00", delimiter));
                }
                // Integration time is printed with five decimals.
                sb.Append(String.Format("{0:f5}\r\n", row.integTime, delimiter));

                // A file closes at the last row or when the next row's mass is not higher, so each
                // ascending run of masses, which for raw data is one repetition, becomes its own
                // file; IndexOf finds the row by reference.
                if (table.IndexOf(row) == table.Count - 1 || row.mass >= table[table.IndexOf(row) + 1].mass)
                {
                    MakeFooter(sb);

                    sw.Write(sb);
                    sw.Close();
                    sw.Dispose();

                    fileNum++;
                    isStart = true;
                }
            }
        }

        /// <summary>
        /// Tables output data for each DataPoint.
        /// </summary>
        /// <param name="table">historygram data for each tune step</param>
        /// <param name="tuneStep">tune step of table</param>
        /// <returns>Paths of output files that has been generated</returns>
        private void TabulatePoints(List<SpecTableRow> table, int tuneStep, ref String outputFiles)
        {
            // Same file naming and path collection as TabulateMass; only the columns and the line
            // per data point differ.
            string dataFileName = Path.GetFileNameWithoutExtension(m_outputPath);

            string fileName;
            string filePath;
            StreamWriter sw = null;
            StringBuilder sb = null;
            string delimiter;

            int fileNum = 1;
            Boolean isStart = true;


            if (m_isCsv)
                delimiter = ",";
            else
                delimiter = "\t";

            foreach (SpecTableRow row in table)
            {
                // making header section / opening file
                if (isStart)
                {
                    if (m_isAvg)
                    {
                        fileName = String.Format("{0}_{1}", dataFileName, tuneStep);
                    }
                    else
                    {
                        fileName = String.Format("{0}_{1}_{2}", dataFileName, tuneStep, (int)(fileNum));
                    }
                    if (m_isCsv)
                    {
                        fileName += ".csv";
                    }
                    else
                    {
                        fileName += ".tsv";
                    }

                    filePath = Path.Combine(Path.GetDirectoryName(m_outputPath), fileName);
                    if((outputFiles == null) || (outputFiles.Length ==0))
                    {
                        outputFiles = filePath;
                    }
                    else
                    {
                        outputFiles = outputFiles + ";" + filePath;
                    }

                    try
                    {
                        sw = new StreamWriter(filePath, false, Encoding.Default);
                    }
                    catch (IOException ex)
                    {
                        throw new ApplicationCommandException(ex.Message, ex);
                    }

                    sb = new StringBuilder();
                    isStart = false;
                    MakeHeader(sb, tuneStep);
                    // Point files have mass, cps, count and detector columns, without n, SD or
                    // RSD.
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_Mass, delimiter));
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_CPS, delimiter));
                    sb.Append(String.Format("{0}{1}", Properties.Resources.ColTitle_Count, delimiter));
                    sb.Append(String.Format("{0}\r\n", Properties.Resources.ColTitle_Detector));
                }

                // Every point of the row gets its own line, with mass, cps and count at two
                // decimals and the row's detector letter.
                foreach (SpecPoints xyPair in row.dataPoints)
                {
                    sb.Append(String.Format("{0:f2}{1}", xyPair.mass, delimiter));
                    sb.Append(String.Format("{0:f2}{1}", xyPair.cps, delimiter));
                    sb.Append(String.Format("{0:f2}{1}", xyPair.count, delimiter));
                    sb.Append(String.Format("{0}\r\n", ConvertDetMode(row.detMode)));
                }

                // Same file-splitting rule as TabulateMass: each ascending run of masses goes to
                // its own file.
                if (table.IndexOf(row) == table.Count - 1 || row.mass >= table[table.IndexOf(row) + 1].mass)
                {
                    MakeFooter(sb);

                    sw.Write(sb);
                    sw.Close();
                    sw.Dispose();

                    fileNum++;
                    isStart = true;
                }
            }
        }


        /// <summary>
        /// Maps a stored DetectorMode name to its one-letter code; null or any other text gives an
        /// empty string.
        /// </summary>
        private string ConvertDetMode(string detMode)
        {
            if (detMode == DetectorMode.Analog.ToString())
            {
                return "A";
            }
            else if (detMode == DetectorMode.Pulse.ToString())
            {
                return "P";
            }
            else if (detMode == DetectorMode.Mixed.ToString())
            {
                return "M";
            }
            else if (detMode == DetectorMode.Empty.ToString())
            {
                return "E";
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Gets AcqDateTime and MethodName from worklist file.
        /// </summary>
        private void ReadWorkList()
        {
            // Imports worklist data for the single sample path with an empty extension map and
            // takes the first batch row; the import must return at least one row or the indexing
            // throws.
            Dictionary<string, short> fileextensionmap = new Dictionary<string, short>();
            WorklistReader worklistreader;
            string[] filepath = new string[] { m_dataFilaPath };
            QuantitationDataSet.BatchRow[] batchrow;

            // The command context is disposed as soon as the method name and acquisition time have
            // been copied out.
            using (AppCommandContext context = new AppCommandContext())
            {
                worklistreader = new WorklistReader(context.BatchDataSet);
                batchrow = worklistreader.ImportSamplesUsingWorklistData(filepath, (short)0, fileextensionmap);
                m_acqMethod = batchrow[0].AcqMethodFileName;
                m_acqDataTime = batchrow[0].AcqDateTime;
            }
        }

        /// <summary>
        /// Makes header for output CSV file.
        /// </summary>
        /// <param name="tuneStep">Title of CSV header</param>
        /// <returns>Header of CSV</returns>
        private void MakeHeader(StringBuilder sb, int tuneStep)
        {
            double scanTime;
            // The spectrum number is always printed as 1.
            int specNumber = 1;
            string dataFileName;
            string delimiter;

            if (m_isCsv)
                delimiter = ",";
            else
                delimiter = "\t";

            // Prints 0 when no spectrum has set the scan time.
            if (m_ScanTime == INVALID_VALUE)
            {
                scanTime = 0;
            }
            else
            {
                scanTime = m_ScanTime;
            }

            dataFileName = Path.GetFileName(m_dataFilaPath);

            // The first header line packs spectrum number, scan time, data folder name and tune
            // step, each after its resource label.
            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_SpecNo, specNumber));
            sb.Append(String.Format("{0}{1:#.####}", Properties.Resources.Header_ScanTime1, scanTime));
            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_ScanTime2, dataFileName));
            sb.Append(String.Format("{0}{1}\r\n", Properties.Resources.Header_TuneStep, tuneStep));

            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_AcqDate, delimiter));
            sb.Append(String.Format("{0}{1}", m_acqDataTime.ToString(), delimiter));
            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_Method, delimiter));
            sb.Append(String.Format("{0}\r\n", m_acqMethod, delimiter));

            string bkgDataFile;
            // Prints the background path whenever one was given, whether or not the constructor
            // enabled subtraction, and '---' otherwise.
            if ((m_subtructDataFile != null) && (m_subtructDataFile.Length > 0))
            {
                bkgDataFile = m_subtructDataFile;
            }
            else
            {
                bkgDataFile = "---";
            }
            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_Subtraction, delimiter));
            sb.Append(String.Format("{0}\r\n", bkgDataFile, delimiter));
            sb.Append("\r\n");

            string tunePath;
            // Tune path and tune file come from the additional info for this tune step, with '---'
            // when the step has no entry.
            if (m_infoAccess.TunePath.ContainsKey(tuneStep))
            {
                tunePath = m_infoAccess.TunePath[tuneStep];
            }
            else
            {
                tunePath = "---";
            }
            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_TunePath, delimiter));
            sb.Append(String.Format("{0}\r\n", tunePath, delimiter));

            string tuneFile;
            if (m_infoAccess.TuneFile.ContainsKey(tuneStep))
            {
                tuneFile = m_infoAccess.TuneFile[tuneStep];
            }
            else
            {
                tuneFile = "---";
            }
            sb.Append(String.Format("{0}{1}", Properties.Resources.Header_TuneFile, delimiter));
            sb.Append(String.Format("{0}\r\n", tuneFile, delimiter));

            sb.Append("\r\n");


        }
        /// <summary>
        /// Makes footer for output CSV file.
        /// </summary>
        /// <returns>Footer of CSV</returns>
        private void MakeFooter(StringBuilder sb)
        {
            // Two blank lines separate the data from the print date, which is the local time at
            // which the file is written.
            sb.Append("\r\n");
            sb.Append("\r\n");
            sb.Append(String.Format("{0}{1}", Properties.Resources.Footer_PrintDate, DateTime.Now.ToString()));

        }

    }
    
}
