/*
 * Builds a time-by-mass intensity table from ICP-MS sample data and writes it as one CSV or TSV
 * text file. The constructor opens the sample data and reads the acquisition method name and date
 * from worklist data. GenerateTable then takes each cycle of the TIC, gets the spectrum for that
 * cycle, sums consecutive points that round to the same integer mass into a row keyed by mass, and
 * writes header, title row, one data row per cycle and footer. Dispose closes the opened sample
 * data, and the finalizer leaves it untouched.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// 時間 - 強度(1Randomデータ)表を作成する
    /// </summary>
    public class TRATableBuilder : IDisposable
    {
        /// <summary>
        /// サンプルデータのデータを管理するインターフェースのメンバー変数
        /// </summary>
        private IIcpBaseDataAccess m_dataAccess;

        /// <summary>
        /// 分析データファイルパス
        /// </summary>
        private string m_detaFilePath;

        /// <summary>
        /// CPS/Countの選択
        /// true時はCount、falseの場合はCPS出力を行う
        /// </summary>
        private bool m_isCount;

        /// <summary>
        /// CSV/TSVの選択
        /// true時はCSV、falseの場合はTSV出力を行う
        /// </summary>
        private bool m_isCsv;

        /// <summary>
        /// ヘッダー部出力オプション
        /// </summary>
        private bool m_isHeader;

        /// <summary>
        /// CSV出力先パス
        /// </summary>
        private string m_outputPath;

        /// <summary>
        /// データ取得日時
        /// </summary>
        private DateTime m_acqDataTime;

        /// <summary>
        /// 使用したメソッドファイル名
        /// </summary>
        private string m_acqMethod;

        /// <summary>
        /// TRAクラス初期化処理
        /// </summary>
        /// <param name="dataFilePath">分析データファイルパス</param>
        /// <param name="isCount">true: Count option, false: CPS option</param>
        /// <param name="isCsv">true: When CSV, false: When TSV</param>
        /// <param name="isHeader">true: When header included, false: Otherwise </param>
        /// <param name="outputPath">Result .csv filepath</param>
        public TRATableBuilder(string dataFilePath, bool isCount, bool isCsv, bool isHeader, string outputPath)
        {
            // The options are only stored here; they decide the delimiter, the value column and
            // the header lines when the table is written.
            this.m_detaFilePath = dataFilePath;
            this.m_isCount = isCount;
            this.m_isCsv = isCsv;
            this.m_isHeader = isHeader;
            this.m_outputPath = outputPath;

            // Import data
            this.m_dataAccess = IcpDataAccess.OpenSampleData(this.m_detaFilePath);

            // Cleared before ReadWorkList, which sets it from the first imported batch row; any
            // failure opening the data or reading the worklist is thrown from the constructor.
            this.m_acqMethod = null;
            this.ReadWorkList();
        }

        ~TRATableBuilder()
        {
            // With false, Dispose skips all cleanup, so a builder that was never disposed leaves
            // its sample data open.
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 終了時の処理
        /// </summary>
        /// <param name="disposing"> 処理の結果 </param>
        private void Dispose(bool disposing)
        {
            // The null check and the reset below make a second Dispose call do nothing.
            if (disposing)
            {
                if (this.m_dataAccess != null)
                {
                    if (this.m_dataAccess.IsOpen)
                    {
                        this.m_dataAccess.CloseSampleData();
                    }

                    this.m_dataAccess = null;
                }
            }
        }

        /// <summary>
        /// データ処理を呼出し、CSV出力を行う
        /// </summary>
        /// <returns> 出力先ファイル名のフルパス </returns>
        public string GenerateTable()
        {
            // The table holds one dictionary per TIC cycle and must be complete before any text is
            // written.
            List<Dictionary<int, TRATableRow>> tarTable = this.GetSpectrumTable();
            this.TabulateTAR(tarTable);
            return this.m_outputPath;
        }

        /// <summary>
        /// タイムスライスからTRAデータに変換する
        /// </summary>
        /// <returns> TRAデータ </returns>
        private List<Dictionary<int, TRATableRow>> GetSpectrumTable()
        {
            // Filled once, on the first cycle, from the element-name collection and sorted, so
            // every row gets the same mass keys in ascending order.
            List<int> elmMassKeys = new List<int>();
            List<Dictionary<int, TRATableRow>> tarTable = new List<Dictionary<int, TRATableRow>>();

            IChromatogram tic = this.m_dataAccess.GetTIC(DataUnit.Cycle);
            Dictionary<double, string> elmNamesCollection = this.m_dataAccess.GetElementNameCollection(1);

            int peakNo;
            int i;
            for (int cycleNo = 0; cycleNo < tic.Count; cycleNo++)
            {
                Dictionary<int, TRATableRow> tarRow = new Dictionary<int, TRATableRow>();

                // Start and end are both this cycle's X value, so the spectrum covers only this
                // cycle.
                double cycle = tic.XYStore.GetX(cycleNo);
                ISpectrum avSpectrum = this.m_dataAccess.GetAverageSpectrum(cycle, cycle, DataUnit.Cycle);

                if (elmMassKeys.Count == 0)
                {
                    foreach (double d in elmNamesCollection.Keys)
                    {
                        // The cast truncates the double key, so 63.0 gives 63.
                        i = (int)d;
                        elmMassKeys.Add(i);
                    }

                    elmMassKeys.Sort();
                }

                // Initialize TARTableRow
                foreach (int mass in elmMassKeys)
                {
                    // Each mass starts with no data, so a mass without a matching peak gives an
                    // empty cell in the output.
                    TRATableRow tarRowData = new TRATableRow();
                    tarRowData.mass = mass;
                    // The int mass is widened to double for the lookup, so it finds the entry
                    // whose key is that whole number.
                    tarRowData.elemName = elmNamesCollection[mass];
                    tarRowData.dataExists = false;
                    // Every mass in a row shares the spectrum's start time times 60; a start of
                    // 0.5 gives 30, written with three decimals.
                    tarRowData.time = avSpectrum.Description.OverallAcqTimeRange.Start * 60;
                    tarRow.Add(mass, tarRowData);
                }

                // 同一ピークを辿る
                peakNo = 0;
                // These sum the Y values and the point count of consecutive points that round to
                // the same integer mass, and are reset after each group closes.
                double count = 0;
                int numPoints = 0;
                for (i = 0; i <= avSpectrum.Count - 1; i++)
                {
                    avSpectrum.XYStore.GetX(i);

                    // 同一timeで、同一ピークを辿っているとき
                    int mass = (int)System.Math.Floor(avSpectrum.XYStore.GetX(i) + 0.45f + 0.045f);

                    bool isPeakChanged = false;
                    // The last point always closes the current group, since it has no next point
                    // to compare with.
                    if (i == avSpectrum.Count - 1)
                    {      // Avoid index error in the following if statement
                        isPeakChanged = true;
                    }
                    else
                    {
                        avSpectrum.XYStore.GetX(i + 1);
                        int massNext = (int)System.Math.Floor(avSpectrum.XYStore.GetX(i + 1) + 0.45f + 0.045f);
                        if (mass != massNext)
                        {
                            isPeakChanged = true;
                        }
                    }

                    // Both branches add the point; the only difference is whether the group is
                    // closed and written.
                    if (!isPeakChanged)
                    {
                        //同じピークだった場合
                        count += avSpectrum.XYStore.GetY(i);
                        numPoints++;
                    }
                    else
                    {
                        //ピークが異なった場合
                        count += avSpectrum.XYStore.GetY(i);
                        numPoints++;

                        // Write value
                        IIcpMsPeak icpMsPeak = (IIcpMsPeak)avSpectrum.PeakList[peakNo];
                        // The Dictionary indexer throws KeyNotFoundException if the rounded mass
                        // is not one of the element keys; if a mass appears again later in the
                        // same spectrum, the later group overwrites the values.
                        tarRow[mass].dataExists = true;
                        tarRow[mass].numPointsPerMass = numPoints;
                        // For example, an accumulation time of 0.1 s and 3 points give 0.3 s, and
                        // a summed count of 300 then gives 1000 cps.
                        tarRow[mass].integTime = icpMsPeak.AccumulationTime * numPoints; //sec
                        tarRow[mass].count = count;
                        tarRow[mass].cps = count / tarRow[mass].integTime;

                        // Detector
                        if (icpMsPeak.IonDetectorMode == IonDetectorMode.Pulse)
                        {
                            tarRow[mass].detMode = DetectorMode.Pulse.ToString();
                        }
                        else if (icpMsPeak.IonDetectorMode == IonDetectorMode.Analog)
                        {
                            tarRow[mass].detMode = DetectorMode.Analog.ToString();
                        }
                        else if (icpMsPeak.IonDetectorMode == IonDetectorMode.Auto)
                        {
                            tarRow[mass].detMode = DetectorMode.Auto.ToString();
                        }
                        else
                        {
                            tarRow[mass].detMode = DetectorMode.Unknown.ToString();
                        }

                        peakNo++;
                        count = 0;
                        numPoints = 0;
                    }
                }

                tarTable.Add(tarRow);
            }

            return tarTable;
        }

        /// <summary>
        /// Read:Method File Name, Creation date
        /// </summary>
        private void ReadWorkList()
        {
            // An empty dictionary of create positions is passed to the worklist import.
            Dictionary<string, short> createPositions = new Dictionary<string, short>();

            WorklistReader wkReader;
            string[] filePaths = { this.m_detaFilePath };

            using (AppCommandContext appCom = new AppCommandContext())
            {
                wkReader = new WorklistReader(appCom.BatchDataSet);
                // Only the single data file path is imported, and only the first returned batch
                // row is read.
                QuantitationDataSet.BatchRow[] importBatchRow = wkReader.ImportSamplesUsingWorklistData(filePaths, 0, createPositions);

                this.m_acqMethod = importBatchRow[0].AcqMethodFileName;
                this.m_acqDataTime = importBatchRow[0].AcqDateTime;
            }
        }

        /// <summary>
        /// Write CSV file from Tarlist array of d.
        /// </summary>
        /// <param name="tarTable">TRA Datalist</param>
        private void TabulateTAR(List<Dictionary<int, TRATableRow>> tarTable)
        {
            string delimitor;
            // Comma for CSV and tab for TSV, used between every cell.
            if (this.m_isCsv)
            {
                delimitor = ",";
            }
            else
            {
                delimitor = "\t";
            }

            StreamWriter writer;
            try
            {
                // Any existing file is overwritten. An IOException is rethrown as
                // ApplicationCommandException, while other exceptions pass through unchanged.
                writer = new StreamWriter(this.m_outputPath, false, Encoding.Default);
            }
            catch (IOException ex)
            {
                throw new ApplicationCommandException(ex.Message, ex);
            }

            // The whole text is built in memory and written in a single call at the end.
            StringBuilder sb = new StringBuilder();

            // Header part
            this.MakeHeader(sb);
            // The time column heading follows the header lines, and the mass headings continue on
            // the same line.
            sb.Append(string.Format("{0}{1}", Resources.Header_Time, delimitor));

            // Title
            int cnt = 0;
            // Column titles come from the first cycle's keys, which all rows share in the same
            // order; an empty table makes this index throw. Each title is the element name
            // followed by its mass number.
            foreach (int key in tarTable[0].Keys)
            {
                sb.Append(string.Format("{0}{1}", tarTable[0][key].elemName, key));
                cnt++;

                if (tarTable[0].Keys.Count == cnt)
                {
                    sb.Append("\r\n");
                }
                else
                {
                    sb.Append(delimitor);
                }
            }

            // Data
            foreach (Dictionary<int, TRATableRow> rowData in tarTable)
            {
                // The time cell is written only before the first mass column of each row.
                cnt = 0;
                foreach (int key in rowData.Keys)
                {
                    if (cnt == 0)
                    {
                        sb.Append(string.Format("{0:f3}{1}", rowData[key].time, delimitor));
                    }

                    // A cell with no data stays empty but still gets its delimiter, so columns
                    // stay aligned.
                    if (rowData[key].dataExists)
                    {
                        // Write value
                        if (this.m_isCount)
                        {
                            // Values are written with two decimals: the summed count or the
                            // computed cps, depending on the option.
                            sb.Append(string.Format("{0:f2}", rowData[key].count));
                        }
                        else
                        {
                            sb.Append(string.Format("{0:f2}", rowData[key].cps));
                        }
                    }

                    cnt++;
                    if (rowData.Keys.Count == cnt)
                    {
                        sb.Append("\r\n");
                    }
                    else
                    {
                        sb.Append(delimitor);
                    }
                }
            }

            // Footer part
            this.MakeFooter(sb);

            // Write to csv
            writer.Write(sb);
            // The writer is closed only after the whole text, footer included, has been written.
            writer.Close();

            writer.Dispose();
        }

        /// <summary>
        /// Header part of Raw data
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void MakeHeader(StringBuilder sb)
        {
            // File name
            sb.Append(string.Format("{0}\r\n", this.m_detaFilePath));

            // Data type
            if (this.m_isCount)
            {
                // The second line names the data type, count or CPS, as chosen in the constructor.
                sb.Append(string.Format("{0}\r\n", Resources.Header_Count_Title));
            }
            else
            {
                sb.Append(string.Format("{0}\r\n", Resources.Header_CPS_Title));
            }

            // Acq date, Method file name
            if (this.m_isHeader)
            {
                // The acquisition date and method name are written only when the header option is
                // set.
                sb.Append(string.Format("{0} {1} {2} {3}\r\n", Resources.Header_AcqDate, this.m_acqDataTime.ToString(), Resources.Header_Method, this.m_acqMethod));
            }
        }

        /// <summary>
        /// Footer part of Raw data
        /// </summary>
        /// <param name="sb">StringBuilder</param>
        private void MakeFooter(StringBuilder sb)
        {
            // Two line breaks end the last data row and leave one blank line before the print
            // date, which is the current local time when the file is written.
            sb.Append("\r\n");
            sb.Append("\r\n");
            sb.Append(string.Format("{0}{1}", Resources.Footer_PrintDate, DateTime.Now.ToString()));
        }
    }
}
