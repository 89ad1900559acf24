/*
 * Exports an area percent report to an Excel workbook that the user picks, then formats it and
 * opens it in Excel. The static Do checks that Excel is present, then DoProcess runs the steps in
 * order. A save dialog picks the path, the file is created or truncated, the grid exporter writes
 * to it, and ExcelOpenProcess opens it through COM interop. There it adds the page setup, the
 * header rows and the peak rows, then saves the workbook and shows it. Failures in the Excel step
 * are kept in m_exception rather than thrown inside the COM cleanup, and DoProcess rethrows them
 * as UIException after the Excel objects are released.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

using Microsoft.Office.Interop.Excel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
   /// <summary>
   /// Exports the area percent report to an Excel workbook.
   /// </summary>
   public class AreaPercentReportToolHelper: IDisposable
   {
      # region private member variables
      private const string CatBase = "AreaPercentReportToolHelper";
      private const string CatError = "[ERROR] AreaPercentReportToolHelper";
      private const string CatEnter = "[ENTER] AreaPercentReportToolHelper";
      private const string CatFinish = "[FINISH] AreaPercentReportToolHelper";

      /// <summary>
      /// Source of the batch directory, the current data path and the dialog shown to the user;
      /// also passed to APRInfoCollection to supply the report data.
      /// </summary>
      private IUiState m_uiState;

      /// <summary>
      /// Set only when the user confirms the save dialog; DoProcess and ExcelOpenProcess each
      /// resolve it to a full path.
      /// </summary>
      private string m_exportedFilePath = string.Empty;

      /// <summary>
      /// Holds a failure from the Excel step so that DoProcess can rethrow it after
      /// ExcelOpenProcess returns; null means success.
      /// </summary>
      private Exception m_exception;

      private const int StartRowPos = 0;
      private const int StartColumnPos = 1;
      # endregion

      # region Constructor & Deconstructor
      /// <summary>
      /// Exports the area percent report.
      /// </summary>
      /// <param name="uiState">Object of IUiState interface.</param>
      public static bool Do(IUiState uiState)
      {
          // ExcelExistChecker reports a missing Excel by throwing; any exception it raises is
          // replaced by one carrying the not-found message, so the original detail is not kept.
          try
          {
              ExcelExistChecker.Do();
          }
          catch
          {
              throw new ApplicationCommandException(Resources.Msg_ExcelNotFound);
          }
         // The helper lives for this one export only, and the using block disposes it even when
         // DoProcess throws. The result is false when the user cancels the save dialog and true
         // when no error was stored.
         using (AreaPercentReportToolHelper excelReportHelper = new AreaPercentReportToolHelper(uiState))
         {
             return excelReportHelper.DoProcess();
         }
      }

      private AreaPercentReportToolHelper(IUiState uiState)
      {
          ObjectTrack.Created(this);
         this.m_uiState = uiState;
      }

      /// <summary>
      /// Destructor for release the resource.
      /// </summary>
      ~AreaPercentReportToolHelper()
      {
          ObjectTrack.Finalized(this);
      }

      /// <summary>
      /// Dispose
      /// </summary>
      public void Dispose()
      {
          ObjectTrack.Disposed(this);
          GC.SuppressFinalize(this);
      }
      # endregion

      # region Private Methods
      private bool DoProcess()
      {
          // Nothing is created or written when the user cancels.
          if (false == ShowAreaPercentReportDialog())
              return false;

          string exportedFilePath = Path.GetFullPath(this.m_exportedFilePath);
          try
          {
              // Opening with append set to false creates the file or truncates an existing one. A
              // target that cannot be written therefore fails here with an IOException before any
              // export work starts. The writer itself writes nothing.
              using (StreamWriter outputFile = new StreamWriter(exportedFilePath, false, Encoding.Default))
              {
              }
          }
          catch (IOException ex)
          {
              Trace.WriteLineIf(ts.TraceError, ex, CatError);
              m_exception = ex;
              // The exception is stored as well as wrapped, but the throw leaves this method at
              // once.
              throw new UIException(m_exception.Message, m_exception);
          }
          // The exporter is disposed before ExcelOpenProcess opens the same path.
          using (GridExcelExporter dlg = new GridExcelExporter(exportedFilePath))
          {
              dlg.Export(new GridControlBase());
          }
          // Called directly; it does not use its sender or args. Failures inside its try block are
          // recorded in m_exception rather than thrown, and that field is checked next.
          ExcelOpenProcess(null, EventArgs.Empty);

          if (this.m_exception != null)
          {
              throw new UIException(this.m_exception.Message, this.m_exception);
          }
          return true;
      }
      private bool ShowAreaPercentReportDialog()
      {
         // Demands unmanaged code permission from every caller on the stack; under code access
         // security, a caller without it gets a SecurityException before the dialog opens.
         SecurityPermission demands = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
         demands.Demand();

         using (SaveFileDialog dlg = new SaveFileDialog())
         using (new ControlHelpMap(dlg, HelpIds.HIDD_COMMON_FILE_SELECT))
         {
             dlg.ShowHelp = true;
             dlg.Title = Resources.Title_AreaPercentReport;
             dlg.Filter = Resources.Filter_ExcelFile;
             dlg.FileName = this.DefaultFileName;

             // The batch folder becomes the starting folder only when it is set and still exists;
             // otherwise the dialog keeps its own default.
             string initialFolder = this.m_uiState.BatchDirectory;
             if (null != initialFolder && Directory.Exists(initialFolder))
             {
                 dlg.InitialDirectory = initialFolder;
             }

             // Any result but OK, such as Cancel, leaves m_exportedFilePath unset and makes
             // DoProcess return false.
             if (DialogResult.OK != this.m_uiState.ShowDialog(dlg))
                 return false;

             // The chosen path is copied before the dialog is disposed at the end of the using
             // block.
             this.m_exportedFilePath = dlg.FileName;
         }
         return true;
      }

      /// <summary>
      /// Gets the default exported file name.
      /// </summary>
      /// <value>The default exported file name.</value>
      private string DefaultFileName
      {
         get
         {
            // Built as the resource prefix followed by the current data file name without its
            // extension, so a data path ending in Sample01.d gives the prefix plus Sample01.
            string exportFileName = Resources.Prefix_DefaultFileName_APR;
            try
            {
               // Path.GetFileNameWithoutExtension throws on a path with invalid characters, and
               // the empty catch then keeps the prefix alone. A null path gives null, which string
               // concatenation adds as nothing.
               exportFileName += Path.GetFileNameWithoutExtension(this.m_uiState.CurrentDataPath);
            }
            catch
            {
            }

            return exportFileName;
         }
      }

      /// <summary>
      /// Opens the exported workbook in a new Excel instance, writes the page header, the footer
      /// and the report rows, saves the workbook and makes Excel visible. APRInfoCollection
      /// supplies the header and peak data and is disposed when the method ends.
      /// </summary>
      private void ExcelOpenProcess(object sender, EventArgs e)
      {
          Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatEnter);
          using (APRInfoCollection apr = new APRInfoCollection(this.m_uiState))
          {
              Microsoft.Office.Interop.Excel.Application xlApp = null;
              bool shown = false;
              try
              {
                  string srcPath = Path.GetFullPath(this.m_exportedFilePath);

                  // Starts a new Excel instance through COM. Each COM object obtained below is
                  // released in its own finally block, in reverse order of creation.
                  xlApp = new ApplicationClass();
                  Workbooks xlWorkbooks = xlApp.Workbooks;
                  try
                  {
                      Microsoft.Office.Interop.Excel._Workbook xlWorkbook = xlWorkbooks.Open(srcPath, Missing.Value, Missing.Value,
                          Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                          Missing.Value, Missing.Value, true, Missing.Value, Missing.Value,
                          Missing.Value, Missing.Value, Missing.Value);
                      try
                      {
                          // The sheet that is active after opening is the one formatted. If that
                          // sheet is not a Worksheet, formatting is skipped, but the workbook is
                          // still saved and shown.
                          Worksheet activeSheet = xlApp.ActiveSheet as Worksheet;
                          if (null != activeSheet)
                          {
                              try
                              {
                                  // These are Excel header and footer codes: &16 sets a 16 point
                                  // font and &B bold for the title, &P and &N insert the page
                                  // number and page count into the resource format, and &D &T
                                  // print the current date and time.
                                  activeSheet.PageSetup.CenterHeader = "&16&B" + Resources.HeaderTitle_AreaPercentReport;
                                  activeSheet.PageSetup.CenterFooter = string.Format(Resources.ReportFormat_Page, "&P", "&N");
                                  activeSheet.PageSetup.RightFooter = "&D &T";

                                  this.DrawHeaderInfo(activeSheet, apr);
                                  this.DrawPeakInfo(activeSheet, apr);
                              }
                              finally
                              {
                                  if (null != activeSheet)
                                      Marshal.ReleaseComObject(activeSheet);
                              }
                          }
                          // Save writes the formatting back to the exported file before Excel is
                          // made visible. Setting shown only after both steps succeed decides
                          // whether the finally block quits Excel.
                          xlWorkbook.Save();
                          xlApp.Visible = true;
                          shown = true;
                      }
                      finally
                      {
                          if (null != xlWorkbook)
                              Marshal.ReleaseComObject(xlWorkbook);
                      }
                  }
                  finally
                  {
                      if (null != xlWorkbooks)
                          Marshal.ReleaseComObject(xlWorkbooks);
                  }
              }
              catch (System.Reflection.TargetInvocationException exp)
              {
                  Trace.WriteLineIf(ts.TraceError, exp, CatError);
                  // A TargetInvocationException is wrapped with the Excel processing prompt, and
                  // the original is kept as the inner exception.
                  m_exception = new UIException(Resources.Prompt_ExcelProcessing, exp);
              }
              catch (Exception exp)
              {
                  Trace.WriteLineIf(ts.TraceError, exp, CatError);
                  // Other failures are stored unchanged; DoProcess rethrows either kind after this
                  // method returns.
                  m_exception = exp;
              }
              finally
              {
                  if (null != xlApp)
                  {
                      // Excel is quit only when the workbook was never shown. A shown instance is
                      // left running for the user, and only the local COM reference is released.
                      if (!shown)
                      {
                          UiFileUtilities.QuitExcel(xlApp, CatError);
                      }
                      Marshal.ReleaseComObject(xlApp);
                      xlApp = null;
                  }
                  Trace.WriteLineIf(ts.TraceInfo, "StartProcess", CatFinish);
              }
          }
       }

        /// <summary>
        /// Cell address formats for columns A to E; each takes a row number, so queryA with row 3
        /// gives A3.
        /// </summary>
        static string queryA = "A{0}";
        static string queryB = "B{0}";
        static string queryC = "C{0}";
        static string queryD = "D{0}";
        /// <summary>
        /// Writes one header row for each APRHeaderInfoRowVisibleIndex value. Column A holds the
        /// bold, right-aligned label, merged across A and B, and column C holds the value; the
        /// acquisition date and time value is also merged across C and D. Afterwards, column C is
        /// left-aligned from the first to the last header row reported by the data.
        /// </summary>
        private void DrawHeaderInfo(Worksheet activeSheet, APRInfoCollection data)
        {
            Range excelRow = null;
            try
            {
                int rowIndex;
                string rangeStartAddress;
                string rangeEndAddress;

                foreach (APRHeaderInfoRowVisibleIndex visibleRowIndex in Enum.GetValues(typeof(APRHeaderInfoRowVisibleIndex)))
                {
                    // The enum values are used directly as Excel's 1-based row numbers, so a value
                    // of 2 writes to row 2; renumbering the enum moves the rows on the sheet.
                    rowIndex = (int)visibleRowIndex;
                    activeSheet.Cells[rowIndex, 1] = data.GetHeaderInfoLabelCaption(visibleRowIndex);
                    excelRow = (Range)activeSheet.Cells[rowIndex, 1];
                    excelRow.Font.Bold = true;
                    excelRow.HorizontalAlignment = XlHAlign.xlHAlignRight;
                    rangeStartAddress = string.Format(queryA, rowIndex);
                    rangeEndAddress = string.Format(queryB, rowIndex);
                    // Merging with false joins the two cells into a single cell instead of merging
                    // each row separately; the label stays in A.
                    activeSheet.get_Range(rangeStartAddress, rangeEndAddress).Merge(false);

                    activeSheet.Cells[rowIndex, 3] = data.GetHederInfoValue(visibleRowIndex);

                    if (visibleRowIndex == APRHeaderInfoRowVisibleIndex.AcqDateTime)
                    {
                        rangeStartAddress = string.Format(queryC, rowIndex);
                        rangeEndAddress = string.Format(queryD, rowIndex);
                        activeSheet.get_Range(rangeStartAddress, rangeEndAddress).Merge(false);
                    }
                }

                string startPos = string.Format(queryC, data.FirstHeaderRowVisibleIndex);
                string endPos = string.Format(queryC, data.EndHeaderRowVisibleIndex);
                activeSheet.get_Range(startPos, endPos).HorizontalAlignment = XlHAlign.xlHAlignLeft;
            }
            finally
            {
                if (null != excelRow)
                    Marshal.ReleaseComObject(excelRow);
            }
        }

        static string queryE = "E{0}";
        private void DrawPeakInfo(Worksheet activeSheet, APRInfoCollection data)
        {
            // The peak table starts three blank rows below the last header row. With the last
            // header at row 6, the column captions go to row 10 and the first peak row to row 11.
            // beginRowIndex_1 keeps the caption row for the ranges built at the end.
            int beginRowIndex = data.EndHeaderRowVisibleIndex + 4;
            int beginRowIndex_1 = beginRowIndex;

            foreach (APRPeakColVisibleIndex columnIndex in Enum.GetValues(typeof(APRPeakColVisibleIndex)))
            {
                // The column is the enum value itself, since 1 + value - 1 cancels out, so a value
                // of 1 writes to column A.
                activeSheet.Cells[beginRowIndex, 1 + (int)columnIndex - 1] = data.GetPeakColumnHeaderCaption(columnIndex);
            }
            beginRowIndex++;
            // Each record fills one sheet row, and every visible column's value is looked up by
            // the record's Key.
            foreach (IAPRInfo apr in data)
            {
                foreach (APRPeakColVisibleIndex columnIndex in Enum.GetValues(typeof(APRPeakColVisibleIndex)))
                {
                    activeSheet.Cells[beginRowIndex, 1 + (int)columnIndex - 1] = data.GetPeakValue(columnIndex, apr.Key);
                    // Retention time and percent of total area are shown with three decimals,
                    // using a number format in the user's locale.
                    if (columnIndex == APRPeakColVisibleIndex.RT || columnIndex == APRPeakColVisibleIndex.PercentOfTotalArea )
                    {
                        ((Range)activeSheet.Cells[beginRowIndex, 1 + (int)columnIndex - 1]).NumberFormatLocal = "0.000";
                    }
                }
                beginRowIndex++;
            }

            // The loop leaves the index one past the last written row, so it is stepped back; with
            // no records it returns to the caption row.
            beginRowIndex--;
            string startPos = string.Format(queryE, beginRowIndex_1);
            string endPos = string.Format(queryE, beginRowIndex);
            // With captions at row 10 and three records this builds E10:E13, but EntireColumn
            // widens the AutoFit to the whole of column E.
            activeSheet.get_Range(startPos, endPos).EntireColumn.AutoFit();
            startPos = string.Format(queryA, beginRowIndex_1);
            // Centers the block from column A of the caption row to column E of the last record
            // row, for example A10:E13.
            activeSheet.get_Range(startPos, endPos).HorizontalAlignment = XlHAlign.xlHAlignCenter;
        }
      # endregion
    }
}
