/*
 * A WinForms user control that wraps the Infragistics UltraGrid held in m_TableGrid and implements
 * IUITableDisplay for column visibility, sorting, layout save and restore, clipboard copy,
 * CSV/XML/Excel export and printing. Each explicit interface member forwards to a protected
 * virtual V-method, so derived tables change behaviour by overriding those. Most V-methods turn
 * grid events off through EnableAllEvents(false) before the work and back on in a finally block.
 * Text and XML export walk the rows in visible-column order and recurse into child bands. Printing
 * and Excel export store the report command in fields, then hide rows in the layout the grid
 * passes to their event handlers; derived classes can supply row limits and id filters through
 * hooks that do nothing here.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Summary description for CoreDATable.
    /// 
    /// </summary>
    public class CoreDATable : System.Windows.Forms.UserControl, IUITableDisplay
    {
        #region Members
        /// <summary>
        /// Static, so every instance shares one "DATable" switch; its level decides whether the
        /// info and error trace lines below are written.
        /// </summary>
        protected static TraceSwitch ts = new TraceSwitch("DATable", "Debugging");
        protected static readonly string CrossThreadError = "DATable component hit cross-thread access error situation.";
        /// <summary>
        /// Every grid operation in this class dereferences this field, so it must hold a grid
        /// before any interface member is called.
        /// </summary>
        protected Infragistics.Win.UltraWinGrid.UltraGrid m_TableGrid;
        /// <summary>
        /// Compared against column Key, not header caption, by UnsortAllOurColumns, which puts this
        /// column back into an ascending sort after clearing all the others.
        /// </summary>
        protected string m_PrimarySortColumnKey = string.Empty;
        /// <summary>
        /// Cache of the most recent layout, either saved from a populated grid or supplied by a
        /// caller. The VTableLayout getter returns it when the grid has no rows, and the setter
        /// reloads it when it is handed a null or empty stream.
        /// </summary>
        protected System.IO.MemoryStream m_LastLayout;
        /// <summary>
        /// Header captions, not keys. MakeAllColumnsVisible never unhides these columns,
        /// GetHiddenGridHeaders never lists them, and LoadFromXml hides them again after every
        /// layout load, so a saved layout cannot bring them back.
        /// </summary>
        protected List<string> m_PermenentlyHiddenColumnNames = new List<string>();
        protected bool m_paused = false;
        /// <summary>
        /// Starts false and is reported unchanged by VHasEverHadData; derived classes are the ones
        /// that set it.
        /// </summary>
        protected bool m_EverHadData = false;
        /// <summary>
        /// Stored and handed back by VTableTextDefinitions; no other member of this class reads it.
        /// </summary>
        protected IPSetLineDefinitions m_TableTextDefinitions;
        /// <summary>
        /// Set by VPrint and read by both print event handlers. VExportTable clears it to null
        /// because export reads only the command.
        /// </summary>
        protected IPSetWindowReportOptions m_psetReportOptions;
        /// <summary>
        /// Set by VPrint and VExportTable before the grid is asked to print or export.
        /// OnInitializePrintPreview, OnInitializePrintToPrinter and OnBeginExport read it, so those
        /// handlers rely on it being assigned first.
        /// </summary>
        protected IPSetReportCommand m_psetReportCommand;
        /// <summary>
        /// Created on the first XLS export and then reused, so its BeginExport handler is attached
        /// only once for the life of the control.
        /// </summary>
        private UltraGridExcelExporter m_gridExcelExporter;
        /// <summary>
        /// Band-0 row indices that stay visible when the spectral peak limit is on. VPrint fills it
        /// before printing starts; the print handlers read it while the print layout is being
        /// prepared.
        /// </summary>
        private List<int> m_limitedRowIndices = new List<int>();
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Does no setup beyond tracing; an exception is traced and then rethrown unchanged.
        /// </summary>
        public CoreDATable()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
            
        }
        #endregion

        #region IDATable Members

        bool IUITableDisplay.AutoFitHeaders
        {
            get
            {
                return VAutoFitHeaders;
            }
            set
            {
                VAutoFitHeaders = value;
            }
        }
        /// <summary>
        /// Reads true only for AutoFitStyle.ResizeAllColumns; any other style reads as false.
        /// </summary>
        protected virtual bool VAutoFitHeaders
        {
            get
            {
                return m_TableGrid.DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns;
            }
            set
            {
                if (value)
                {
                    m_TableGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                }
                else
                {
                    m_TableGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.None;
                    // After auto-fit is switched off, columns would keep the widths auto-fit gave
                    // them, so every column in every band is reset to its default width.
                    SetAllColumnsToDefaultWidth();
                }
            }
        }

        IPSetLineDefinitions IUITableDisplay.TableTextDefinitions
        {
            get
            {
                return VTableTextDefinitions;
            }
            set
            {
                VTableTextDefinitions = value;
            }
        }
        /// <summary>
        /// Only stores and returns the definitions; derived classes override this to act on them.
        /// </summary>
        protected virtual IPSetLineDefinitions VTableTextDefinitions
        {
            get
            {
                //just return previously supplied
                return m_TableTextDefinitions;
            }
            set
            {
                m_TableTextDefinitions = value;
            }
        }

        void IUITableDisplay.ShowAllColumns(int level)
        {
            VShowAllColumns(level);
        }

        /// <summary>
        /// Unlike VShowColumns and VHideColumns this does not refresh the scroll tip field, so the
        /// band keeps its current ScrollTipField after every column is shown.
        /// </summary>
        protected virtual void VShowAllColumns(int level)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Grid events stay off while columns change; the finally block turns them back on
                // even when MakeAllColumnsVisible throws, so the grid is never left silent.
                EnableAllEvents(false);

                MakeAllColumnsVisible(level);
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }

        }

        void IUITableDisplay.ShowColumns(int level, string[] columns)
        {
            VShowColumns(level, columns);
        }

        /// <summary>
        /// Columns are looked up by header caption in the band at the given level; a caption with
        /// no match is skipped without any error.
        /// </summary>
        protected virtual void VShowColumns(int level, string[] columns)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                MakeColumnsVisible(level, columns);
                // The scroll tip can fall back to the first visible column, so it is recomputed
                // whenever the set of visible columns changes.
                SetScrollTipFields();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        void IUITableDisplay.HideColumns(int level, string[] columns)
        {
            VHideColumns(level, columns);
        }

        /// <summary>
        /// Can throw MSDAApplicationException when the request would leave no visible column; other
        /// failures inside MakeColumnsInvisible are traced and swallowed there.
        /// </summary>
        protected virtual void VHideColumns(int level, string[] columns)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                MakeColumnsInvisible(level, columns);
                SetScrollTipFields();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        bool IUITableDisplay.ShowHiddenItems
        {
            get
            {
                return VShowHiddenItems;
            }
            set
            {
                VShowHiddenItems = value;
            }
        }
        /// <summary>
        /// The getter is fixed at true and the setter discards its value; derived classes override
        /// both to support hidden items.
        /// </summary>
        protected virtual bool VShowHiddenItems
        {
            get
            {
                //always
                return true;
            }
            set
            {
                //do nothing
            }
        }

        string[] IUITableDisplay.VisibleColumns()
        {
            return VVisibleColumns();
        }

        /// <summary>
        /// Returns the Keys of band 0's visible columns in on-screen order, or null if the lookup
        /// threw.
        /// </summary>
        protected virtual string[] VVisibleColumns()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                // The value is computed inside try, so the finally block re-enables events only
                // after GetVisibleColumns has finished.
                return GetVisibleColumns();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        SortedTableColumns[] IUITableDisplay.SortedColumns()
        {
            return VSortedColumns();
        }

        /// <summary>
        /// Covers band 0 only; each entry holds the column Key and whether it sorts ascending.
        /// </summary>
        protected virtual SortedTableColumns[] VSortedColumns()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                return GetSortedColumns();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        void IUITableDisplay.UnsortAllColumns(int level)
        {
            VUnsortAllColumns(level);
        }

        /// <summary>
        /// Clears the sort indicators in the given band, then restores an ascending sort on the
        /// column whose Key equals m_PrimarySortColumnKey, if there is one.
        /// </summary>
        protected virtual void VUnsortAllColumns(int level)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                UnsortAllOurColumns(level, m_PrimarySortColumnKey);
                SetScrollTipFields();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        void IUITableDisplay.ColumnSortAscending(int level, string column)
        {
            VColumnSortAscending(level, column);
        }

        /// <summary>
        /// Makes the captioned column the only sorted column in the band; a null or empty caption
        /// leaves the sort as it was.
        /// </summary>
        protected virtual void VColumnSortAscending(int level, string column)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                SortOurColumnAscending(level, column);
                SetScrollTipFields();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        void IUITableDisplay.ColumnSortDescending(int level, string column)
        {
            VColumnSortDescending(level, column);
        }

        /// <summary>
        /// Mirrors VColumnSortAscending with a descending indicator and clears every other column's
        /// sort in that band.
        /// </summary>
        protected virtual void VColumnSortDescending(int level, string column)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                SortOurColumnDescending(level, column);
                SetScrollTipFields();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        [Browsable(false)]
        System.IO.MemoryStream IUITableDisplay.TableLayout
        {
            get
            {
                return VTableLayout;
            }
            set
            {
                VTableLayout = value;
            }
        }
        protected virtual System.IO.MemoryStream VTableLayout
        {
            // Three outcomes: a fresh layout when the grid has rows, the cached layout when it has
            // none, or an empty stream when nothing has ever been cached.
            get
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                    EnableAllEvents(false);
                    if (HasAnyData())
                    {
                        System.IO.MemoryStream myMemoryStream = new System.IO.MemoryStream();
                        // Saves every property category, so this stream captures widths, order,
                        // hidden state and sorting; LoadFromXml rewinds a stream before loading
                        // it, so a returned stream can be passed straight back to the setter.
                        this.m_TableGrid.DisplayLayout.SaveAsXml(myMemoryStream, PropertyCategories.All);
                        m_LastLayout = myMemoryStream;
                        return myMemoryStream;
                    }
                    else if (m_LastLayout != null && m_LastLayout.Length > 0)
                    {
                        return (m_LastLayout);
                    }

                    return new System.IO.MemoryStream();
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                    EnableAllEvents(true);
                }
            }

            // A non-empty stream replaces the cache; a null or zero-length stream reloads the
            // cached layout. With no cache, LoadFromXml skips the load but still hides the
            // permanently hidden columns and reapplies auto-fit.
            set
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                try
                {
                    EnableAllEvents(false);

                    if (value != null && value.Length > 0)
                    {
                        m_LastLayout = value;
                    }
                    LoadFromXml(m_LastLayout);
                }
                catch (Exception e)
                {
                    Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                    EnableAllEvents(true);
                }
            }
        }

        bool IUITableDisplay.HasEverHadData()
        {
            return VHasEverHadData();
        }

        /// <summary>
        /// Returns the flag as it stands; nothing here computes it from the grid.
        /// </summary>
        protected virtual bool VHasEverHadData()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                return m_EverHadData;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        void IUITableDisplay.CopySelectedToClipboard()
        {
            VCopySelectedToClipboard();
        }

        /// <summary>
        /// Uses the text writer with highlighted rows preferred but not required: with selected
        /// rows, only those rows and their band's headers are copied; with no selection, the whole
        /// table is copied. Values are joined by the current culture's list separator, for example
        /// "," in en-US.
        /// </summary>
        protected virtual void VCopySelectedToClipboard()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                string selectedRowStr = VWriteTableToString_Text(string.Empty, true, false, CultureInfo.CurrentCulture.TextInfo.ListSeparator, false, 0);
                // Clipboard.SetText throws for an empty string, so the clipboard is written only
                // when there is text.
                if (selectedRowStr.Length > 0)
                {
                    Clipboard.SetText(selectedRowStr.ToString());
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        void IUITableDisplay.CopyColumnsToClipboard(int level, string[] columns, bool useNewlineSeparator)
        {
            VCopyColumnsToClipboard(level, columns, useNewlineSeparator);
        }

        /// <summary>
        /// Produces one line per matched caption holding every data row's value in that column.
        /// Example: requesting ["Mass"] over three rows with values 1, 2 and 3 and separator ","
        /// yields "1,2,3" plus a newline; with useNewlineSeparator each value ends up on its own
        /// line.
        /// </summary>
        protected virtual void VCopyColumnsToClipboard(int level, string[] columns, bool useNewlineSeparator)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                EnableAllEvents(false);

                string separator;
                if (useNewlineSeparator)
                {
                    // A newline separator lays the column out vertically, so the text can be
                    // pasted as a single column.
                    separator = Environment.NewLine;
                }
                else
                {
                    separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                }

                StringBuilder allColumns = new StringBuilder();
                //go through the list of valid columns
                foreach (String columnStr in columns)
                {
                    // Indexing the band inside the loop means an out-of-range level throws on the
                    // first non-empty request; the exception is traced and rethrown.
                    UltraGridBand band = m_TableGrid.DisplayLayout.Bands[level];

                    foreach (UltraGridColumn myColumn in band.Columns)
                    {
                        // Columns are matched by header caption, not key. If several captions
                        // match in the same request, each matching column is added to the
                        // clipboard text as its own line.
                        if ((columnStr != null) && (myColumn.Header.Caption == columnStr))
                        {
                            //count the rows to report
                            int rowCount = 0;
                            // This first pass only counts data rows so that the second pass can
                            // leave out the separator after the last value.
                            foreach (object myRow in band.GetRowEnumerator(GridRowType.DataRow))
                            {
                                UltraGridRow nextRow = (UltraGridRow)myRow;
                                rowCount++;
                            }

                            //fill in row content
                            StringBuilder columnRow = new StringBuilder();
                            int rowIndex = 0;
                            foreach (UltraGridRow dataRow in band.GetRowEnumerator(GridRowType.DataRow))
                            {
                                // String values that contain the separator are passed through
                                // FormatStringValue_Text; other types are written with ToString.
                                if (myColumn.DataType == typeof(string))
                                {
                                    columnRow.Append(FormatStringValue_Text(dataRow.Cells[myColumn.Index].Value.ToString(), separator));
                                }
                                else
                                {
                                    columnRow.Append(dataRow.Cells[myColumn.Index].Value.ToString());
                                }
                                rowIndex++;
                                if (rowIndex < rowCount)
                                {
                                    columnRow.Append(separator);
                                }
                            }
                            columnRow.Append(System.Environment.NewLine);
                            allColumns.Append(columnRow.ToString());
                            // Stops at the first column in the band whose caption matches, so a
                            // second column with the same caption is not copied for this name; the
                            // same name given twice in columns yields two identical lines.
                            break;
                        }
                    }
                }
                // An empty result, such as when no caption matched, leaves the clipboard untouched
                // because SetText rejects empty text.
                if (allColumns.Length > 0)
                {
                    Clipboard.SetText(allColumns.ToString());
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                EnableAllEvents(true);
            }
        }

        #endregion IDATable Members


        //=====================================================================
        // Export member functions
        #region Export

        #region write text
        protected virtual string VWriteTableToString_Text(string fileHeader, bool useHighlightedRows, bool onlyHighlightedRows, string delimiter, bool limitById, int id)
        {
            // Writes an optional title line, a header line and the data lines. When
            // useHighlightedRows is set and rows are selected, or onlyHighlightedRows forces it,
            // only selected rows are written, under the headers of the first selected row's band.
            // Otherwise every row is written, flattened so each leaf row carries its ancestors'
            // values ahead of its own. limitById and id are passed to ExportRowContains_Id for
            // each row.
            try
            {
                StringBuilder fileText = new StringBuilder();

                if (fileHeader.Length > 0)
                {
                    // The title goes through the same formatting as cell text, so a title
                    // containing the delimiter is formatted the same way a cell value would be.
                    fileText.AppendLine(FormatStringValue_Text(fileHeader, delimiter));
                }

                //Rows exported
                if (useHighlightedRows == true && (m_TableGrid.Selected.Rows.Count > 0 || onlyHighlightedRows == true))
                {
                    if (m_TableGrid.Selected.Rows.Count > 0)
                    {
                        fileText.AppendLine(WriteColumnHeaders_Text(delimiter, m_TableGrid.Selected.Rows[0].Band.Index));
                    }
                    else
                    {
                        // Reached only when highlighted-only output is forced with nothing
                        // selected: the headers of every band are written and
                        // WriteHighlightedRows_Text adds an empty line.
                        fileText.AppendLine(WriteColumnHeaders_Text(delimiter));
                    }

                    fileText.AppendLine(WriteHighlightedRows_Text(delimiter, limitById, id));
                }
                else //all rows exported
                {
                    fileText.AppendLine(WriteColumnHeaders_Text(delimiter));
                    // Starts at the grid's first top-level row; ProcessSubRows_Text walks its
                    // siblings and descends into children, matching the combined header line
                    // written just above.
                    fileText.AppendLine(ProcessSubRows_Text(m_TableGrid.GetRow(ChildRow.First), string.Empty, delimiter, limitById, id));
                }
                return (fileText.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// Only non-empty values that contain the delimiter are formatted with the
        /// String_FormatTextInQuotes resource; all other values come back unchanged. With delimiter
        /// ",", "a,b" is formatted while "ab" is returned as is.
        /// </summary>
        private string FormatStringValue_Text(string value, string delimiter)
        {
            if ((value.Length > 0) && (value.Contains(delimiter)))
            {
                return String.Format(Properties.Resources.String_FormatTextInQuotes, value);
            }
            return (value);
        }



        /// <summary>
        /// Joins the header rows of all bands into one line, parent band first, which lines up with
        /// the data lines from ProcessSubRows_Text where child values follow parent values.
        /// </summary>
        protected string WriteColumnHeaders_Text(string delimiter)
        {
            try
            {
                //for each header
                StringBuilder headerRow = new StringBuilder();
                foreach (UltraGridBand band in m_TableGrid.DisplayLayout.Bands)
                {
                    // The delimiter goes in only once something has been written, so a band that
                    // contributes no headers adds no leading delimiter.
                    if (headerRow.Length != 0)
                    {
                        headerRow.Append(delimiter);
                    }

                    headerRow.Append(WriteColumnHeaders_Text(delimiter, band.Index));
                }
                return headerRow.ToString();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Orders headers by VisiblePosition rather than by collection order. For each position
        /// from 0 up to the column count, the column holding that position is found; a hidden
        /// column, or a position with no column, adds nothing. Example: A at position 1, B at 0 and
        /// hidden C at 2 gives "B,A" with a "," delimiter.
        /// </summary>
        protected string WriteColumnHeaders_Text(string delimiter, int indexBand)
        {
            try
            {
                //for each header
                StringBuilder headerRow = new StringBuilder();
                UltraGridBand band = m_TableGrid.DisplayLayout.Bands[indexBand];
                //place headers in right order

                for (int pos = 0; pos < band.Columns.Count; pos++)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (column.Header.VisiblePosition == pos)
                        {
                            if (column.Hidden)
                            {
                                // A hidden column ends the search for this position, so nothing is
                                // written for that slot.
                                break;
                            }

                            if (headerRow.Length != 0)
                            {
                                headerRow.Append(delimiter);
                            }

                            headerRow.Append(FormatStringValue_Text(column.Header.Caption, delimiter));
                            break;
                        }
                    }
                }
                return headerRow.ToString();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes each selected row on its own line, in selection order. Each row uses its own
        /// band's columns, so rows from different bands produce lines of different shapes. Rows for
        /// which ExportRowContains_Id returns false are skipped when limitById is set.
        /// </summary>
        protected string WriteHighlightedRows_Text(string delimiter, bool limitById, int id)
        {
            try
            {
                StringBuilder rowStrings = new StringBuilder();
                bool firstCell = true;
                //High lighted row were found, export only those
                UltraGridRow currentRow = null;
                for (int i = 0; i < m_TableGrid.Selected.Rows.Count; i++)
                {
                    currentRow = m_TableGrid.Selected.Rows[i];
                    if (!limitById || ExportRowContains_Id(currentRow, id))
                    {
                        // Cells.Count is used only as the range of visible positions to try; each
                        // position is resolved to its column through the band's column collection.
                        for (int pos = 0; pos < currentRow.Cells.Count; pos++)
                        {
                            foreach (UltraGridColumn myColumn in m_TableGrid.DisplayLayout.Bands[currentRow.Band.Index].Columns)
                            {
                                if (myColumn.Header.VisiblePosition == pos)
                                {
                                    if (myColumn.Hidden)
                                    {
                                        break;
                                    }

                                    if (firstCell)
                                    {
                                        firstCell = false;
                                        // A line break goes in before the first cell of every
                                        // selected row except the one at index 0, so rows are
                                        // separated without a trailing newline.
                                        if (i > 0)
                                        {
                                            rowStrings.AppendLine(string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        rowStrings.Append(delimiter);
                                    }

                                    if (myColumn.DataType == typeof(string))
                                    {
                                        rowStrings.Append(FormatStringValue_Text(currentRow.Cells[myColumn.Index].Value.ToString(), delimiter));
                                    }
                                    else
                                    {
                                        rowStrings.Append(currentRow.Cells[myColumn.Index].Value.ToString());
                                    }
                                    break;
                                }
                            } //end of column for
                        } //end of cell for
                    } //end if for current row ID check
                    // Reset for every selected row, included or skipped, so the next written row
                    // starts without a delimiter.
                    firstCell = true;
                }

                return rowStrings.ToString();

            } // try
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }


        /// <summary>
        /// Starts from prefixText, the already formatted values of the row's ancestors, and appends
        /// this row's visible cells in visible order. A delimiter is added whenever the builder is
        /// non-empty, so the prefix is joined to the first cell. Example: prefix "1,A" and cells
        /// "x", "y" give "1,A,x,y".
        /// </summary>
        protected string AppendRow_Text(UltraGridRow row, string prefixText, string delimiter)
        {
            StringBuilder myRowString = new StringBuilder(prefixText);

            for (int pos = 0; pos < row.Cells.Count; pos++)
            {
                foreach (UltraGridColumn myColumn in m_TableGrid.DisplayLayout.Bands[row.Band.Index].Columns)
                {
                    if (myColumn.Header.VisiblePosition == pos)
                    {
                        if (myColumn.Hidden)
                        {
                            break;
                        }

                        if (myRowString.Length != 0)
                        {
                            myRowString.Append(delimiter);
                        }
                        if (myColumn.DataType == typeof(string))
                        {
                            myRowString.Append(FormatStringValue_Text(row.Cells[myColumn.Index].Value.ToString(), delimiter));
                        }
                        else
                        {
                            myRowString.Append(row.Cells[myColumn.Index].Value.ToString());
                        }
                        break;
                    }
                }
            }
            return (myRowString.ToString());
        }

        /// <summary>
        /// Walks row and its following siblings. A row with children writes no line of its own; its
        /// formatted values become the prefix for its children, one level down. A row without
        /// children writes its full line and a newline. Example: parent values "1" with children
        /// "a" and "b" gives "1,a" and "1,b". A row rejected by ExportRowContains_Id is skipped
        /// together with all of its descendants.
        /// </summary>
        protected string ProcessSubRows_Text(UltraGridRow row, string parentPrefixText, string delimiter, bool limitById, int id)
        {
            StringBuilder rowString = new StringBuilder(string.Empty);

            while (row != null)
            {
                if (!limitById ||
                    (limitById && ExportRowContains_Id(row, id)))
                {
                    StringBuilder results = new StringBuilder(AppendRow_Text(row, parentPrefixText, delimiter));
                    if (row.HasChild(false))
                    {
                        rowString.Append(ProcessSubRows_Text(row.GetChild(ChildRow.First), results.ToString(), delimiter, limitById, id));
                    }
                    else
                    {
                        rowString.Append(results);
                        rowString.Append(System.Environment.NewLine);
                    }
                }
                //get next row
                row = row.GetSibling(SiblingRow.Next, false);
            }
            return rowString.ToString();
        }
        #endregion


        /// <summary>
        /// Writes the XML_FirstLine resource, then the rows: only the selected ones when
        /// useHighlightedRows is set, even if none are selected, otherwise the whole tree. A
        /// non-empty title also adds a Table element around the rows and a title line inside it;
        /// without a title the rows are written with no enclosing element.
        /// </summary>
        protected virtual string VWriteTableToString_XML(string fileHeader, bool useHighlightedRows, bool limitById, int id)
        {
            try
            {
                StringBuilder fileText = new StringBuilder();

                fileText.AppendLine(string.Format(Properties.Resources.XML_FirstLine));

                if (fileHeader.Length > 0)
                {
                    fileText.AppendLine(string.Format(Properties.Resources.XML_Element, Properties.Resources.XMLString_Table));
                }

                if (fileHeader.Length > 0)
                {
                    fileText.AppendLine(string.Format(Properties.Resources.XML_TitleValueTerminator, fileHeader));
                }

                //Rows exported
                if (useHighlightedRows == true)
                {
                    // Unlike the text export this does not fall back to all rows when nothing is
                    // selected, so that case gives an empty body.
                    fileText.AppendLine(WriteHighlightedRows_XML(limitById, id));
                }
                else
                { //all rows exported
                    // Full-tree export keeps the hierarchy by nesting child Row elements inside
                    // their parent Row.
                    fileText.AppendLine(ProcessSubRows_XML(m_TableGrid.GetRow(ChildRow.First), limitById, id));
                }

                if (fileHeader.Length > 0)
                {
                    fileText.AppendLine(string.Format(Properties.Resources.XML_ElementTerminator, Properties.Resources.XMLString_Table));
                }

                return fileText.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Writes each selected row as its own Row element with its cells, with no nesting,
        /// whichever band the row belongs to.
        /// </summary>
        protected string WriteHighlightedRows_XML(bool limitById, int id)
        {
            try
            {
                StringBuilder rowStrings = new StringBuilder();
                //High lighted row were found, export only those
                foreach (UltraGridRow currentRow in m_TableGrid.Selected.Rows)
                {
                    if (!limitById ||
                        (limitById && ExportRowContains_Id(currentRow, id)))
                    {
                        rowStrings.AppendLine(string.Format(Properties.Resources.XML_Element, Properties.Resources.XMLString_Row));
                        rowStrings.AppendLine(AppendRow_XML(currentRow));
                        rowStrings.AppendLine(string.Format(Properties.Resources.XML_ElementTerminator, Properties.Resources.XMLString_Row));
                    }
                }

                return rowStrings.ToString();

            } // try
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }


        /// <summary>
        /// Each visible cell, in visible-position order, becomes a Cell element holding a line with
        /// the column caption and a line with the data. String values are always passed through
        /// String_FormatTextInQuotes here, whether or not they contain a delimiter, unlike the text
        /// export.
        /// </summary>
        protected string AppendRow_XML(UltraGridRow row)
        {
            StringBuilder myRowString = new StringBuilder();

            for (int pos = 0; pos < row.Cells.Count; pos++)
            {
                foreach (UltraGridColumn myColumn in m_TableGrid.DisplayLayout.Bands[row.Band.Index].Columns)
                {
                    if (myColumn.Header.VisiblePosition == pos)
                    {
                        if (myColumn.Hidden)
                        {
                            break;
                        }
                        myRowString.AppendLine(string.Format(Properties.Resources.XML_Element, Properties.Resources.XMLString_Cell));
                        myRowString.AppendLine(string.Format(Properties.Resources.XML_ColumnNameTerminator, row.Cells[myColumn.Index].Column.Header.Caption));

                        string data = string.Empty;
                        if (myColumn.DataType == typeof(string))
                        {
                            data = string.Format(Properties.Resources.String_FormatTextInQuotes, row.Cells[myColumn.Index].Value.ToString());
                        }
                        else
                        {
                            data = row.Cells[myColumn.Index].Value.ToString();
                        }
                        myRowString.AppendLine(string.Format(Properties.Resources.XML_ColumnDataTerminator, data));
                        myRowString.AppendLine(string.Format(Properties.Resources.XML_ElementTerminator, Properties.Resources.XMLString_Cell));

                        break;
                    }

                }
            }
            return (myRowString.ToString());
        }

        /// <summary>
        /// Each included row opens a Row element, writes its cells, recurses into its first child
        /// and its siblings, and only then closes the element, so children sit inside their parent.
        /// A row rejected by ExportRowContains_Id is left out along with its whole subtree.
        /// </summary>
        protected string ProcessSubRows_XML(UltraGridRow row, bool limitById, int id)
        {
            StringBuilder rowString = new StringBuilder();

            while (row != null)
            {
                if (!limitById ||
                    (limitById && ExportRowContains_Id(row, id)))
                {
                    rowString.AppendLine(string.Format(Properties.Resources.XML_Element, Properties.Resources.XMLString_Row));
                    rowString.Append(AppendRow_XML(row));
                    if (row.HasChild(false))
                    {
                        rowString.Append(ProcessSubRows_XML(row.GetChild(ChildRow.First), limitById, id));
                    }
                    rowString.AppendLine(string.Format(Properties.Resources.XML_ElementTerminator, Properties.Resources.XMLString_Row));
                }

                //decide on moving to next sibling or done
                row = row.GetSibling(SiblingRow.Next, false);
            }
            return rowString.ToString();
        }

        #endregion Export

        //=====================================================================
        // Printing member functions
        #region Print

        void IUITableDisplay.Print(IPSetWindowReportOptions psetReportOptions, IPSetReportCommand psetReportCommand)
        {
            VPrint(psetReportOptions, psetReportCommand);
        }

        /// <summary>
        /// Accepts only the PrintPreview and Print destinations; any other destination throws
        /// ArgumentException after both arguments have been stored. The command and options are
        /// kept in fields because the grid's print event handlers read them while the print layout
        /// is being prepared.
        /// </summary>
        protected virtual void VPrint(IPSetWindowReportOptions psetReportOptions, IPSetReportCommand psetReportCommand)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (psetReportOptions == null)
                {
                    // The exception's parameter name is the interface name, not the argument name.
                    throw new ArgumentNullException("IPSetWindowReportOptions");
                }
                if (psetReportCommand == null)
                {
                    throw new ArgumentNullException("IPSetReportCommand");
                }
                // Stored before the handlers are attached, because OnInitializePrintPreview and
                // OnInitializePrintToPrinter read both fields when the grid raises its event.
                m_psetReportOptions = psetReportOptions;
                m_psetReportCommand = psetReportCommand;

                if (m_psetReportCommand.SelectedDestination == ReportDestination.PrintPreview ||
                    m_psetReportCommand.SelectedDestination == ReportDestination.Print)
                {
                    try
                    {
                        Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                        try
                        {
                            EnableAllEvents(false);
                            // The row limit is computed with events off. The base
                            // VRetreiveLimitedRowsForPrint returns an empty list, so without an
                            // override an enabled limit hides every band-0 row, and the handler
                            // then throws the no-rows warning.
                            if (m_psetReportCommand.EnableSpectralPeakLimit == true)
                            {
                                m_limitedRowIndices = VRetreiveLimitedRowsForPrint((int)m_psetReportCommand.SpectralPeakLimit);
                            }
                            else
                            {
                                // A fresh empty list replaces any indices left from an earlier
                                // print; the handlers do not read it while the limit is off.
                                m_limitedRowIndices = new List<int>();
                            }
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                            throw;
                        }
                        finally
                        {
                            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
                            EnableAllEvents(true);
                        }

                        // The handlers are attached only for this call and removed in the finally
                        // block, so repeated prints do not stack extra handlers on the grid.
                        try
                        {
                            // Specify the printpreview and print events for UltraGrid.
                            m_TableGrid.InitializePrintPreview += new InitializePrintPreviewEventHandler(this.OnInitializePrintPreview);
                            m_TableGrid.InitializePrint += new InitializePrintEventHandler(OnInitializePrintToPrinter);

                            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                            // A DestinationPath equal to the DefaultPrinter resource keeps the
                            // PrintDocument's default printer; any other value is used as the
                            // printer name.
                            if (!(m_psetReportCommand.DestinationPath.Equals(Properties.Resources.DefaultPrinter)))
                            {
                                pd.PrinterSettings.PrinterName = m_psetReportCommand.DestinationPath;
                            }

                            // Only landscape is set explicitly; any other orientation keeps the
                            // PrintDocument's default page settings.
                            if (m_psetReportOptions.ReportOrientation == ReportOrientationType.Landscape)
                            {
                                pd.DefaultPageSettings.Landscape = true;
                            }

                            // The table title becomes the document name, which is what the print
                            // queue shows for the job.
                            pd.DocumentName = m_psetReportCommand.TableTitle;

                            if (m_psetReportCommand.SelectedDestination == ReportDestination.PrintPreview)
                            {
                                m_TableGrid.PrintPreview(m_TableGrid.DisplayLayout, pd, RowPropertyCategories.All); // Display Print Preview Dialog
                            }
                            // Print to the selected printer.
                            else if (m_psetReportCommand.SelectedDestination == ReportDestination.Print)
                            {
                                m_TableGrid.Print(m_TableGrid.DisplayLayout, pd, RowPropertyCategories.All);
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                        finally
                        {
                            // A new delegate for the same instance and method compares equal to
                            // the one added, so this -= removes the handler that was attached
                            // above.
                            m_TableGrid.InitializePrintPreview -= new InitializePrintPreviewEventHandler(this.OnInitializePrintPreview);
                            m_TableGrid.InitializePrint -= new InitializePrintEventHandler(this.OnInitializePrintToPrinter);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                        throw;
                    }
                }
                else
                {
                    throw new ArgumentException("Invalid ReportDestination specified for Print: " + m_psetReportCommand.SelectedDestination.ToString());
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Prepares the preview: a dialog half the size of the screen's working area, row
        /// filtering, page fitting, a header with the table title and an optional footer. When the
        /// peak limit is on, index-based filtering is applied instead of the highlighted-only
        /// filter, never both. When no band-0 row is left visible the handler throws a warning
        /// MSDAApplicationException rather than showing an empty preview.
        /// </summary>
        protected virtual void OnInitializePrintPreview(object sender, CancelablePrintPreviewEventArgs e)
        {
            // Set some print preparations including headers, footers, border style etc.
            e.PrintPreviewSettings.DialogWidth = System.Windows.Forms.SystemInformation.WorkingArea.Width / 2;
            e.PrintPreviewSettings.DialogHeight = System.Windows.Forms.SystemInformation.WorkingArea.Height / 2;
            e.PrintPreviewSettings.DialogCaption = Properties.Resources.Title_PrintPreview;

            if (m_psetReportCommand.EnableSpectralPeakLimit == true)
            {
                ChangePrintLayoutRowsBasedOn_RowIndex(e.PrintLayout, m_limitedRowIndices);
            }
            else if (m_psetReportCommand.ResultsToInclude == ContentToInclude.HighlightedResults)
            {
                //filter table
                HidePrintLayoutRowsBasedOn_RowHighlightState(e.PrintLayout);
            }

            // Warn the user when there is nothing to print
            if (!ContainsVisibleRows(e.PrintLayout))
            {
                UserMessage message = new UserMessage(UserMessageType.UserWarning, 0, string.Empty, Properties.Resources.Error_NoRowsToPrint);
                MSDAApplicationException ex = new MSDAApplicationException((IUserMessage)message);
                throw ex;
            }

            // Fit the printing in one page wide if set.
            if (m_psetReportOptions.FitToOnePageWide)
            {
                // Setting FitWidthToPages to 1 shrinks the print so that all columns fit across a
                // single page.
                e.DefaultLogicalPageLayoutInfo.FitWidthToPages = 1;
            }

            // Set the column clip mode properties.
            e.DefaultLogicalPageLayoutInfo.ColumnClipMode = ColumnClipMode.RepeatClippedColumns;
            // Clipped columns are repeated on the following pages instead of being cut, and the
            // layout border is removed for printing.
            e.PrintLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;

            // Specify page header properties including font size, text align, report title etc.
            e.DefaultLogicalPageLayoutInfo.PageHeader = m_psetReportCommand.TableTitle;
            // The page header is 40 high, in 14-point text, centred, and trimmed at a word with an
            // ellipsis when the title is too long.
            e.DefaultLogicalPageLayoutInfo.PageHeaderHeight = 40;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.FontData.SizeInPoints = 14;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;

            // Specify page footer properties including font size, text align, footer text etc.
            if (m_psetReportOptions.FooterOption == ReportFooterOptions.NoFooter)
            {
                // With NoFooter the method stops here, so no footer height, alignment or text is
                // set.
                return;
            }

            e.DefaultLogicalPageLayoutInfo.PageFooterHeight = 40;
            e.DefaultLogicalPageLayoutInfo.PageFooterAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

            if (m_psetReportOptions.FooterOption == ReportFooterOptions.PageNumber)
            {
                e.DefaultLogicalPageLayoutInfo.PageFooter = Properties.Resources.String_DefaultFooterText;
            }
            else if (m_psetReportOptions.FooterOption == ReportFooterOptions.CustomText)
            {
                // The three custom parts are joined with tab characters into one footer string.
                // Because of the tabs the concatenation is never null or empty, so this footer is
                // always applied.
                string footer = m_psetReportOptions.CustomFooterText_Left + "\t" + m_psetReportOptions.CustomFooterText_Center + "\t" + m_psetReportOptions.CustomFooterText_Right;
                if ((footer != null) && (footer.Length > 0))
                {
                    e.DefaultLogicalPageLayoutInfo.PageFooter = footer;
                }
            }

        }
        /// <summary>
        /// Does any row at any level exist with Hidden == false?
        /// </summary>
        /// <param name="ultraGridLayout"></param>
        private bool ContainsVisibleRows(UltraGridLayout ultraGridLayout)
        {
            // Checks only band-0 data rows, so child-band rows have no effect on the result; it
            // returns true at the first row that is not hidden.
            foreach (UltraGridRow row in ultraGridLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
            {
                if (row.Hidden == false)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same row filtering, empty-result warning, page fitting, header and footer steps as
        /// OnInitializePrintPreview, without the preview dialog settings.
        /// </summary>
        protected virtual void OnInitializePrintToPrinter(object sender, CancelablePrintEventArgs e)
        {
            if (m_psetReportCommand.EnableSpectralPeakLimit == true)
            {
                ChangePrintLayoutRowsBasedOn_RowIndex(e.PrintLayout, m_limitedRowIndices);
            }
            else if (m_psetReportCommand.ResultsToInclude == ContentToInclude.HighlightedResults)
            {
                //filter table
                HidePrintLayoutRowsBasedOn_RowHighlightState(e.PrintLayout);
            }

            // Warn the user when there is nothing to print
            if (!ContainsVisibleRows(e.PrintLayout))
            {
                UserMessage message = new UserMessage(UserMessageType.UserWarning, 0, string.Empty, Properties.Resources.Error_NoRowsToPrint);
                MSDAApplicationException ex = new MSDAApplicationException((IUserMessage)message);
                throw ex;
            }


            // Fit the printing in one page wide if set.
            if (m_psetReportOptions.FitToOnePageWide)
            {
                // With FitToOnePageWide, all columns are scaled to fit across a single printed
                // page.
                e.DefaultLogicalPageLayoutInfo.FitWidthToPages = 1;
            }

            // Set the column clip mode properties.
            e.DefaultLogicalPageLayoutInfo.ColumnClipMode = ColumnClipMode.RepeatClippedColumns;
            e.PrintLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;

            // Specify page header properties including font size, text align, report title etc.
            e.DefaultLogicalPageLayoutInfo.PageHeader = m_psetReportCommand.TableTitle;
            e.DefaultLogicalPageLayoutInfo.PageHeaderHeight = 40;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.FontData.SizeInPoints = 14;

            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;

            // init footers
            if (m_psetReportOptions.FooterOption == ReportFooterOptions.NoFooter)
            {
                return;
            }

            e.DefaultLogicalPageLayoutInfo.PageFooterHeight = 40;
            e.DefaultLogicalPageLayoutInfo.PageFooterAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

            if (m_psetReportOptions.FooterOption == ReportFooterOptions.PageNumber)
            {
                e.DefaultLogicalPageLayoutInfo.PageFooter = Properties.Resources.String_DefaultFooterText;
            }
            else if (m_psetReportOptions.FooterOption == ReportFooterOptions.CustomText)
            {
                // Left, center and right parts joined with tabs, exactly as in the preview
                // handler, so preview and printed footers match.
                string footer = m_psetReportOptions.CustomFooterText_Left + "\t" + m_psetReportOptions.CustomFooterText_Center + "\t" + m_psetReportOptions.CustomFooterText_Right;
                if ((footer != null) && (footer.Length > 0))
                {
                    e.DefaultLogicalPageLayoutInfo.PageFooter = footer;
                }
            }
        }

        /// <summary>
        /// deliberately unfinished stub to demo how to configure custom grid printing content
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInitializePrintToFile(object sender, CancelablePrintEventArgs e)
        {
            // Fit the printing in one page wide if set.
            e.DefaultLogicalPageLayoutInfo.FitWidthToPages = 1;

            // Specify page header properties including font size, text align, report title etc.
            e.DefaultLogicalPageLayoutInfo.PageHeader = "Table Window Report";
            e.DefaultLogicalPageLayoutInfo.PageHeaderHeight = 40;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.FontData.SizeInPoints = 14;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.ForeColor = System.Drawing.Color.DarkMagenta;
            e.DefaultLogicalPageLayoutInfo.PageHeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.DefaultLogicalPageLayoutInfo.PageHeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;

            // Specify page footer properties including font size, text align, footer text etc.
            e.DefaultLogicalPageLayoutInfo.PageFooter = "Page <#>.";
            e.DefaultLogicalPageLayoutInfo.PageFooterHeight = 40;
            e.DefaultLogicalPageLayoutInfo.PageFooterAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            e.DefaultLogicalPageLayoutInfo.PageFooterAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
            e.DefaultLogicalPageLayoutInfo.PageFooterBorderStyle = Infragistics.Win.UIElementBorderStyle.Raised;

            // Indicate that the printing is done to a file.
            e.PrintDocument.DocumentName = "Table Window Report";
            e.PrintDocument.PrinterSettings.PrintToFile = true;
            e.PrintDocument.PrinterSettings.PrintFileName = System.IO.Path.GetTempFileName();

            MessageBox.Show("Temporary system filename is " + e.PrintDocument.PrinterSettings.PrintFileName);
        }
        #endregion Print

        void IUITableDisplay.Export(IPSetReportCommand psetReportCommand)
        {
            VExportTable(psetReportCommand);
        }

        /// <summary>
        /// Checks the command and its path, creates or empties the destination file, then writes
        /// CSV or XML text into it, or lets the Excel exporter write the workbook to the same path.
        /// The command is stored before the null check, so a null argument also clears the stored
        /// command. Destinations other than CSV, XML and XLS throw ArgumentException.
        /// </summary>
        protected virtual void VExportTable(IPSetReportCommand psetReportCommand)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Export reads only the command; options are cleared so that a later print cannot
                // use options left over from this export.
                m_psetReportOptions = null;
                m_psetReportCommand = psetReportCommand;
                //validate if object is valid
                if (psetReportCommand == null)
                {
                    throw new ArgumentNullException("IPSetReportCommand");
                }
                //validate if Destination path is valid
                if (m_psetReportCommand.DestinationPath == null)
                {
                    throw new ArgumentNullException("Destination path is not defined");
                }
                if (m_psetReportCommand.DestinationPath.Length == 0)
                {
                    throw new ArgumentException("Destination path is empty");
                }

                //Creates a file to write to it
                FileInfo myFileInfo = CreateOrTruncateAndTestOurDestinationFile();

                if (m_psetReportCommand.SelectedDestination == ReportDestination.XMLFile ||
                    m_psetReportCommand.SelectedDestination == ReportDestination.CSVFile)
                {
                    string file_output = string.Empty;
                    if (m_psetReportCommand.SelectedDestination == ReportDestination.CSVFile)
                    {
                        // CSV forces highlighted-only output whenever highlighted results are
                        // chosen, so no selection gives just the title and headers. Id filtering
                        // is on only for the ExportedData_SpectralPeak contents, with DataItemID
                        // cast to int as the id.
                        file_output = VWriteTableToString_Text(m_psetReportCommand.TableTitle,
                            m_psetReportCommand.ResultsToInclude == ContentToInclude.HighlightedResults,
                            true, m_psetReportCommand.Delimiter,
                            m_psetReportCommand.SelectedContents == ReportContents.ExportedData_SpectralPeak,
                            (int)m_psetReportCommand.DataItemID);
                    }
                    else
                    {
                        file_output = VWriteTableToString_XML(m_psetReportCommand.TableTitle,
                            m_psetReportCommand.ResultsToInclude == ContentToInclude.HighlightedResults,
                            m_psetReportCommand.SelectedContents == ReportContents.ExportedData_SpectralPeak,
                            (int)m_psetReportCommand.DataItemID);
                    }


                    //Writes exported table to file
                    StreamWriter writer = null;

                    try
                    {
                        // AppendText adds to the file that was just truncated, so the file ends up
                        // holding only this export.
                        writer = myFileInfo.AppendText();
                        writer.Write(file_output);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        if (writer != null)
                        {
                            // Flushed and closed in finally, so the file handle is released even
                            // when the write fails.
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
                else if (m_psetReportCommand.SelectedDestination == ReportDestination.XLSFile)
                {
                    try
                    {
                        Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                        // The container and exporter are built on the first XLS export.
                        // BeginExport is hooked once here, so every later export goes through
                        // OnBeginExport.
                        if (m_gridExcelExporter == null)
                        {
                            components = new System.ComponentModel.Container();
                            m_gridExcelExporter = new UltraGridExcelExporter(components);
                            m_gridExcelExporter.BeginExport += new Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventHandler(this.OnBeginExport);
                        }
                        // The exporter writes the grid to DestinationPath; OnBeginExport hides
                        // rows in the export layout before it writes.
                        m_gridExcelExporter.Export(this.m_TableGrid, m_psetReportCommand.DestinationPath);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                        throw;
                    }
                }
                else
                {
                    string mybuf = "Invalid ReportDestination specified for Export: " + m_psetReportCommand.SelectedDestination.ToString();
                    throw new ArgumentException(mybuf);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Filters the layout handed to the Excel exporter. Unlike printing, both filters can
        /// apply: first non-highlighted rows are hidden, then HidePrintLayoutRowsBasedOn_Id runs,
        /// which does nothing in this class.
        /// </summary>
        private void OnBeginExport(object sender, BeginExportEventArgs e)
        {
            if (m_psetReportCommand.ResultsToInclude == ContentToInclude.HighlightedResults)
            {
                //filter table
                HidePrintLayoutRowsBasedOn_RowHighlightState(e.Layout);
            }

            if (m_psetReportCommand.SelectedContents == ReportContents.ExportedData_SpectralPeak)
            {
                HidePrintLayoutRowsBasedOn_Id(e.Layout, (int)m_psetReportCommand.DataItemID);
            }
        }
        private void OnRowExported(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.RowExportedEventArgs e)
        {
            UltraGridRow row = m_TableGrid.GetRowFromPrintRow(e.GridRow);
            if (row.Selected == true)
            {
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].CellFormat.Font.Bold = Infragistics.Excel.ExcelDefaultableBoolean.True;
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].CellFormat.Font.Italic = Infragistics.Excel.ExcelDefaultableBoolean.True;
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].CellFormat.Font.UnderlineStyle = Infragistics.Excel.FontUnderlineStyle.Single;
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].CellFormat.Font.Color = System.Drawing.Color.Black;
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[1].CellFormat.Font.Color = System.Drawing.Color.Green;
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[2].CellFormat.Font.Color = System.Drawing.Color.Green;
                e.CurrentWorksheet.Rows[e.CurrentRowIndex].Cells[3].CellFormat.Font.Color = System.Drawing.Color.Green;
            }
        }
        private void OnRowExporting(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.RowExportingEventArgs e)
        {
        }

        #region Print and Export Helpers for this control
        /// <summary>
        /// Hook returning the band-0 row indices to keep when the peak limit is on, at most maxRows
        /// by intent; the base returns an empty list.
        /// </summary>
        protected virtual List<int> VRetreiveLimitedRowsForPrint(int maxRows)
        {
            return new List<int>();
        }
        /// <summary>
        /// Each band-0 row is shown when its Index is in the list and hidden otherwise, which
        /// overrides any earlier hidden state. Example: indices [0, 2] over rows 0 to 3 leaves rows
        /// 0 and 2 visible and hides 1 and 3.
        /// </summary>
        protected virtual void ChangePrintLayoutRowsBasedOn_RowIndex(UltraGridLayout layout, List<int> limitedRowIndices)
        {
            try
            {
                foreach (UltraGridRow row in layout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                {
                    if (limitedRowIndices.Contains(row.Index))
                    {
                        row.Hidden = false;
                    }
                    else
                    {
                        row.Hidden = true;
                    }

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Hides rows whose grid row is not selected, looking up the on-screen row from each print
        /// row through GetRowFromPrintRow. A single-band table just hides unselected rows. A banded
        /// table keeps the selected rows plus the chain of parents above them, so each selection
        /// prints under its context.
        /// </summary>
        protected virtual void HidePrintLayoutRowsBasedOn_RowHighlightState(UltraGridLayout layout)
        {
            try
            {
                // A layout with no bands is left as it is.
                if (layout.Bands.Count != 0)
                {
                    if (layout.Bands.Count == 1) //hide all unselected rows
                    {
                        foreach (UltraGridRow row in layout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                        {
                            UltraGridRow rowActual = m_TableGrid.GetRowFromPrintRow(row);
                            if (rowActual.Selected == false)
                            {
                                row.Hidden = true;
                            }
                        }
                    }
                    else //banded table filter by selected branch
                    {
                        //order of action taken below is key otherwise this path will not work correctly

                        if (m_TableGrid.Selected.Rows.Count == 0)
                        {
                            // With nothing selected every band-0 row is hidden, which also hides
                            // their children, so nothing prints and the print handlers raise the
                            // no-rows warning.
                            foreach (UltraGridRow rowUntest in layout.Bands[0].GetRowEnumerator(GridRowType.DataRow))
                            {
                                rowUntest.Hidden = true;
                            }
                        }
                        else
                        {
                            //anchor on selected row band
                            int SelectedBandIndex = m_TableGrid.Selected.Rows[0].Band.Index;
                            //(1) hide all unselected rows in this band 
                            foreach (UltraGridRow row in layout.Bands[SelectedBandIndex].GetRowEnumerator(GridRowType.DataRow))
                            {
                                UltraGridRow rowActual = m_TableGrid.GetRowFromPrintRow(row);
                                if (rowActual.Selected == false)
                                {
                                    row.Hidden = true;
                                }
                            }

                            //(2) hide all rows in higher bands
                            for (int bandIndex = SelectedBandIndex - 1; bandIndex >= 0; bandIndex--)
                            {
                                foreach (UltraGridRow rowUntest in layout.Bands[bandIndex].GetRowEnumerator(GridRowType.DataRow))
                                {
                                    rowUntest.Hidden = true;
                                }
                            }

                            //(3) unhide all parent rows of selected rows                            
                            foreach (UltraGridRow rowSelected in layout.Bands[SelectedBandIndex].GetRowEnumerator(GridRowType.DataRow))
                            {
                                if (rowSelected.Hidden == false)
                                {
                                    UltraGridRow parentActual = rowSelected.ParentRow;
                                    while (parentActual != null)
                                    {
                                        parentActual.Hidden = false;
                                        parentActual = parentActual.ParentRow;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Hook that derived classes use to hide export rows not matching id; the base hides
        /// nothing.
        /// </summary>
        protected virtual void HidePrintLayoutRowsBasedOn_Id(UltraGridLayout layout, int id)
        {
            //nothing at base level
        }

        /// <summary>
        /// The base accepts every row, so limitById changes nothing in the text and XML exports
        /// unless a derived class overrides this.
        /// </summary>
        protected virtual bool ExportRowContains_Id(UltraGridRow row, int id)
        {
            return true; //export all rows
        }
        #endregion

        /// <summary>
        /// Builds a FileInfo for DestinationPath, then opens it with FileMode.Create, which creates
        /// a missing file or truncates an existing one, and closes it at once. A failure is wrapped
        /// in an MSDAApplicationException carrying a user error message and the original exception.
        /// The returned FileInfo is what the writers use next.
        /// </summary>
        private FileInfo CreateOrTruncateAndTestOurDestinationFile()
        {
            //Creates a FileInfo object with the given filename
            FileInfo myFileInfo = null;
            FileStream fs = null;

            try
            {
                //Test opening the FileInfo
                try
                {
                    // The FileInfo constructor itself can reject a path, for example one with
                    // invalid characters, and that case gets its own message.
                    myFileInfo = new FileInfo(m_psetReportCommand.DestinationPath);
                }
                catch (Exception ex)
                {
                    UserMessage message = new UserMessage(UserMessageType.UserError, 0, string.Empty, "Encountered error accessing destination file {0}: {1}", m_psetReportCommand.DestinationPath, ex.Message);
                    MSDAApplicationException excep = new MSDAApplicationException((IUserMessage)message, ex);
                    throw excep;
                }

                //Open it
                //call create to open it and truncate it in same command
                fs = myFileInfo.Open(FileMode.Create, FileAccess.ReadWrite);

            }
            catch (MSDAApplicationException)
            {
                // Already wrapped above, so it is rethrown as it is rather than being wrapped a
                // second time by the general handler below.
                throw;
            }
            catch (Exception e)
            {
                // Failures from opening the file, such as access or I/O errors, are reported as
                // the destination not being writable.
                UserMessage message = new UserMessage(UserMessageType.UserError, 0, string.Empty, "Could not write to the Destination file {0}: {1}", m_psetReportCommand.DestinationPath, e.Message);
                MSDAApplicationException excep = new MSDAApplicationException((IUserMessage)message, e);
                throw excep;
            }
            finally
            {
                //Closes the FileStream
                if (fs != null)
                {
                    // The stream is closed right after the test so that AppendText or the Excel
                    // exporter can open the same file afterwards.
                    fs.Flush();
                    fs.Close();
                }
            }
            return myFileInfo;
        }

        //=====================================================================
        // Smart Grid Functionality
        #region Isolation from main thread

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void EnableAllEvents(bool enable)
        {
            // Synchronized on the instance, so two threads cannot toggle at once; the lock covers
            // only this toggle, not the work done between the off and on calls. The property is
            // assigned only when it differs from the requested value.
            try
            {
                GridEventManager eventMgr = m_TableGrid.EventManager;
                if (eventMgr.AllEventsEnabled != enable)
                {
                    eventMgr.AllEventsEnabled = enable;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }

        #endregion Isolation from main thread

        #region Data object independent Helper functions for that cover the generics common in our UI Tables


        #region Helper functions
        #region find (Shortcuts)
        /// <summary>
        /// Looks up by the table's primary key with key as the single key value. Null means either
        /// no matching row or that Find threw, for example when the table has no primary key; the
        /// two cases cannot be told apart.
        /// </summary>
        protected DataRow FindDataRowFromKey(DataTable dataTable, int key)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                return (dataTable.Rows.Find(new object[] { key }));
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                return null;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Scans the top-level rows in order and returns the first whose cell under key cellIndex
        /// equals cellValue, or null when none matches. A missing column or a value that is not an
        /// int throws inside the loop, which also yields null.
        /// </summary>
        protected UltraGridRow FindGridRowFromValue(string cellIndex, int cellValue)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                UltraGridRow gridRow = m_TableGrid.GetRow(ChildRow.First);
                while (gridRow != null)
                {
                    int tableValue = (int)gridRow.Cells[cellIndex].Value;
                    if (tableValue == cellValue)
                    {
                        break;
                    }
                    gridRow = gridRow.GetSibling(SiblingRow.Next, false);
                }
                return gridRow;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                return null;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion

        #region general queries

        /// <summary>
        /// Counts only the grid's top-level rows; an exception while reading them is traced and
        /// reported as false.
        /// </summary>
        protected bool HasAnyData()
        {
            try
            {
                if (m_TableGrid.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
            return false;
        }

        /// <summary>
        /// Are there any rows in the table that are highlighted
        /// </summary>
        /// <returns></returns>
        protected bool HasAnyHighlightedData()
        {
            // A failure while reading the selection is traced and reported as false, the same as
            // having nothing selected.
            try
            {
                int howMany = m_TableGrid.Selected.Rows.Count;

                if (howMany > 0)
                {
                    return true;
                }

                return false;

            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }

            return false;

        }
        #endregion

        #region grid GUI queries
        /// <summary>
        /// Highlights this row (in UI table)
        /// </summary>
        /// <param name="row"></param>
        protected void ChangeGridRowHighlight(UltraGridRow row, bool highlight, bool activate)
        {
            // The row is activated only when asked, and before its selection is set; the highlight
            // flag is applied in both cases.
            try
            {

                if (activate == true)
                {
                    row.Activate();
                }
                row.Selected = highlight;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }

        #endregion grid GUI queries

        #region GUI cell width management




        /// <summary>
        /// This method goes through all the columns and resets their width
        /// </summary>
        protected void SetAllColumnsToDefaultWidth()
        {
            // Failures are traced and swallowed, so a column that cannot be reset leaves the rest
            // of the loop unfinished without any error reaching the caller.
            try
            {
                foreach (UltraGridBand band in m_TableGrid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn col in band.Columns)
                    {
                        col.ResetWidth();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        /// <summary>
        /// Auto-fit styles are dependent for the grid to recalculate the cell sizes on a row change event.
        /// Toggling the auto-fit style forces the table to (a) recalculate all visible cell widths and (b)
        /// it discards any user manually adjusted cell width if the table was in the auto-fit style.
        /// 
        /// Use this method to preserve user settings while recalculating the widths:
        ///		if (Grid.DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns)
        ///		{
        ///			//We want to recalc column widths AND remove user-manual settings if any
        ///			ReapplyAutoFit();
        ///		}
        /// </summary>
        protected void ReapplyAutoFit()
        {
            // Under AutoFitStyle.None nothing happens, so manually set widths are kept when
            // columns are shown or hidden.
            if (m_TableGrid.DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns)
            {
                //We want to recalc column widths AND remove user-manual settings

                //Toggling AutoFitStyle back on forces the grid to recalculate its cells
                m_TableGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            }
        }

        /// <summary>
        /// Assumes that the grid is currently under EventManager.AllEventsEnabled = false
        /// but this can be tested to make sure it is off.
        /// NOTE: recalculates cells only if AutoFitStyle is set to some value.
        /// 
        /// This call is typically used when hiding or showing columns.
        /// </summary>
        /// <param name="columnNames"></param>
        protected void MakeColumnsVisible(int level, string[] columnNames)
        {
            // Unhides the first column in the band whose caption matches each non-null name.
            // Unknown captions are ignored, and the permanently hidden list is not consulted here,
            // unlike in MakeAllColumnsVisible. Any failure, including a bad level, is traced and
            // swallowed.
            try
            {
                foreach (string name in columnNames)
                {
                    if (name != null)
                    {
                        foreach (UltraGridColumn col in m_TableGrid.DisplayLayout.Bands[level].Columns)
                        {
                            if (col.Header.Caption == name)
                            {
                                col.Hidden = false;

                                break;
                            }
                        }
                    }
                }

                ReapplyAutoFit();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }


        protected void MakeAllColumnsVisible(int level)
        {
            try
            {
                // Columns named in m_PermenentlyHiddenColumnNames are skipped, so "show all" never
                // reveals them.
                foreach (UltraGridColumn col in m_TableGrid.DisplayLayout.Bands[level].Columns)
                {
                    if (!m_PermenentlyHiddenColumnNames.Contains(col.Header.Caption))
                    {
                        col.Hidden = false;
                    }
                }
                ReapplyAutoFit();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        /// <summary>
        /// Assumes that the grid is currently under EventManager.AllEventsEnabled = false
        /// but this can be tested to make sure it is off.
        /// NOTE: recalculates cells only if AutoFitStyle is set to some value.
        /// 
        /// This call is typically used when hiding or showing columns.
        /// </summary>
        /// <param name="columnNames"></param>
        protected void MakeColumnsInvisible(int level, string[] columnNames)
        {
            // Refuses to hide when the number of non-null names is not below the number of
            // currently visible columns, so at least one column stays visible. The count includes
            // names that match nothing or are already hidden. Example: with 3 visible columns,
            // hiding 2 names works, while 3 names throw even if one of them is unknown. An empty
            // or all-null list does nothing, not even an auto-fit.
            try
            {
                int notHidden = 0;
                // Count exact number of them - just in case the caller supplies nulls in array
                foreach (UltraGridColumn col in m_TableGrid.DisplayLayout.Bands[level].Columns)
                {
                    if (!col.Hidden)
                    {
                        notHidden++;
                    }
                }

                int count = 0;
                foreach (string name in columnNames)
                {
                    if (name != null)
                    {
                        count++;
                    }
                }

                if (count != 0)
                {
                    // A refusal is the only failure rethrown to the caller; any other exception is
                    // traced and swallowed by the last catch.
                    if (count < notHidden)
                    {
                        foreach (string name in columnNames)
                        {
                            if (name != null)
                            {
                                foreach (UltraGridColumn col in m_TableGrid.DisplayLayout.Bands[level].Columns)
                                {
                                    if (col.Header.Caption == name)
                                    {
                                        col.Hidden = true;

                                        break;
                                    }
                                }
                            }
                        }

                        ReapplyAutoFit();
                    }
                    else
                    {
                        UserMessage message = new UserMessage(UserMessageType.UserError, -1, string.Empty, "Error_CantRemoveLastColumn");
                        throw new MSDAApplicationException(message);
                    } //end hiding a column check
                } //end if count != 0
            }
            catch (MSDAApplicationException me)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, me.Message);
                throw;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        protected string[] GetVisibleColumns()
        {
            return GetVisibleColumns(0);
        }

        /// <summary>
        /// Returns column Keys, not captions, in visible-position order with hidden columns left
        /// out; the result is null if anything throws, for example an out-of-range level.
        /// </summary>
        protected string[] GetVisibleColumns(int level)
        {
            try
            {
                List<string> columns = new List<string>();

                int count = m_TableGrid.DisplayLayout.Bands[level].Columns.Count;
                for (int position = 0; position < count; position++)
                {
                    // for some reason, just using foreach never succeeds one when there are nested bands.
                    foreach (UltraGridColumn column in m_TableGrid.DisplayLayout.Bands[level].Columns)
                    {
                        if ((column.Header.VisiblePosition == position) && (!column.Hidden))
                        {
                            columns.Add(column.Key);
                            break;
                        }
                    }
                }
                return columns.ToArray();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                return (null);
            }
        }

        protected SortedTableColumns[] GetSortedColumns()
        {
            return GetSortedColumns(0);
        }

        /// <summary>
        /// Lists the band's sorted columns in the grid's sort order. The ascending flag is true
        /// only for an Ascending indicator, so a Descending indicator reads as false. Each
        /// SortedTableColumns is built as a struct value and copied into the list. The result is
        /// null on failure.
        /// </summary>
        protected SortedTableColumns[] GetSortedColumns(int level)
        {
            try
            {
                List<SortedTableColumns> columns = new List<SortedTableColumns>();

                int howMany = this.m_TableGrid.DisplayLayout.Bands[level].SortedColumns.Count;

                foreach (UltraGridColumn column in m_TableGrid.DisplayLayout.Bands[level].SortedColumns)
                {
                    SortedTableColumns sortedColumn;
                    sortedColumn.columnName = column.Key;
                    sortedColumn.ascending = (column.SortIndicator == SortIndicator.Ascending) ? true : false;
                    columns.Add(sortedColumn);
                }
                return columns.ToArray();
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                return (null);
            }
        }

        /// <summary>
        /// Captions of visible columns in collection order, not on-screen order; null on failure.
        /// </summary>
        protected string[] GetVisibleGridHeaders(int level)
        {
            try
            {
                List<string> headers = new List<string>();

                foreach (UltraGridColumn myColumn in m_TableGrid.DisplayLayout.Bands[level].Columns)
                {
                    if (myColumn.Hidden == false)
                    {
                        headers.Add(myColumn.Header.Caption);
                    }
                }
                return (headers.ToArray());
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                return (null);
            }
        }

        /// <summary>
        /// Captions of hidden columns minus the permanently hidden ones, so callers such as the
        /// context menu never offer to show those columns.
        /// </summary>
        protected string[] GetHiddenGridHeaders(int level)
        {
            try
            {
                List<string> headers = new List<string>();

                foreach (UltraGridColumn myColumn in m_TableGrid.DisplayLayout.Bands[level].Columns)
                {
                    if (myColumn.Hidden == true && (!m_PermenentlyHiddenColumnNames.Contains(myColumn.Header.Caption)))
                    {
                        headers.Add(myColumn.Header.Caption);
                    }
                }
                return (headers.ToArray());
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                return (null);
            }
        }





        /// <summary>
        /// Unsort logic
        /// </summary>
        /// <param name="primarySortColumnKey"></param>
        protected void UnsortAllOurColumns(int level, string primarySortColumnKey)
        {
            // Every column in the band loses its sort indicator; then the one whose Key, not
            // caption, equals primarySortColumnKey is set back to ascending. When nothing matches,
            // the band is left unsorted. Failures are traced and swallowed.
            try
            {
                UltraGridColumn primaryColumn = null;
                foreach (UltraGridColumn band in m_TableGrid.DisplayLayout.Bands[level].Columns)
                {
                    band.SortIndicator = SortIndicator.None;
                    if (band.Key == primarySortColumnKey)
                    {
                        primaryColumn = band;
                    }
                }
                if (primaryColumn != null)
                {
                    primaryColumn.SortIndicator = SortIndicator.Ascending;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        /// <summary>
        /// Every column whose caption matches gets Ascending and all the others get None, so this
        /// gives a single-column sort. A null or empty name returns before touching any indicator.
        /// </summary>
        protected void SortOurColumnAscending(int level, string columnName)
        {
            try
            {
                if ((columnName != null) && (columnName.Length > 0))
                {
                    foreach (UltraGridColumn column in m_TableGrid.DisplayLayout.Bands[level].Columns)
                    {
                        if (column.Header.Caption == columnName)
                        {
                            column.SortIndicator = SortIndicator.Ascending;
                        }
                        else
                        {
                            column.SortIndicator = SortIndicator.None;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        /// <summary>
        /// Same single-column rule as SortOurColumnAscending, with a Descending indicator.
        /// </summary>
        protected void SortOurColumnDescending(int level, string columnName)
        {
            try
            {
                if ((columnName != null) && (columnName.Length > 0))
                {
                    foreach (UltraGridColumn column in m_TableGrid.DisplayLayout.Bands[level].Columns)
                    {
                        if (column.Header.Caption == columnName)
                        {
                            column.SortIndicator = SortIndicator.Descending;
                        }
                        else
                        {
                            column.SortIndicator = SortIndicator.None;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        /// <summary>
        /// Object-type independend method to forcibly set scrolltips to determine where
        /// the scroll bar with get its value labeled
        /// </summary>
        protected void SetScrollTipFields()
        {
            // For each band, the scroll tip uses the first sorted column's key if that column is
            // visible, otherwise the first visible column's key; when neither exists, the band's
            // current ScrollTipField is kept. Example: sorted by hidden "Mass" with visible "Rt"
            // first gives "Rt". An exception stops the loop for the remaining bands and is only
            // traced.
            try
            {

                foreach (UltraGridBand band in m_TableGrid.DisplayLayout.Bands)
                {
                    string newTipField = string.Empty;

                    SortedTableColumns[] sortedColumns = GetSortedColumns(band.Index);
                    if (sortedColumns.Length > 0)
                    {
                        UltraGridColumn col = band.Columns[sortedColumns[0].columnName];
                        if (!col.Hidden) //verify columnName is actually unhidden
                        {
                            newTipField = sortedColumns[0].columnName;
                        }
                    }
                    //if no primary key identified, use first visible column
                    if (newTipField.Length == 0)
                    {
                        string[] columns = GetVisibleColumns(band.Index);
                        if (columns.Length > 0)
                        {
                            newTipField = columns[0];
                        }
                    }

                    if (newTipField.Length > 0)
                    {
                        band.ScrollTipField = newTipField;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }



        #endregion GUI cell width management

        #region BWorker thread code

        /// <summary>
        /// Use this method to load a buffer of memory to the grids display layout.
        /// NOTE: we wanted to be able to pass null and have the grid still work OK. The
        /// Infragistics.Win.UltraWinGrid.InternalException would get thrown if we did that
        /// so we null test here first
        /// </summary>
        /// <param name="layout"></param>
        protected void LoadFromXml(MemoryStream layout)
        {
            // Loads the layout, hides the permanently hidden columns again because the loaded
            // layout may have shown them, and reapplies auto-fit. A null stream skips only the
            // load. An XmlException is traced and swallowed, which also skips the re-hiding; other
            // exceptions are rethrown.
            try
            {
                if (layout != null && layout.Length >= 0)
                {
                    // A stream just written by SaveAsXml or filled by a caller may sit at its end,
                    // so it is rewound before the grid reads it.
                    layout.Position = 0;
                    m_TableGrid.DisplayLayout.LoadFromXml(layout);
                }

                //Reimpose permentant Hidden rules
                foreach (UltraGridBand band in m_TableGrid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn col in band.Columns)
                    {
                        if (m_PermenentlyHiddenColumnNames.Contains(col.Header.Caption))
                        {
                            if (!col.Hidden)
                            {
                                col.Hidden = true;
                            }
                        }
                    }
                }

                ReapplyAutoFit();

            }
            catch (XmlException x)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, x.Message);

            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
                throw;
            }
        }

        #endregion BWorker Thread code

        #endregion

        #endregion

        #region Mouse context menu support
        /// <summary>
        /// This can be any child of a base generic DataTable that supports UITableDisplay interface 
        /// in a UITableTab container (MDI). It has been tested under CoreStats spectrum and prelim tables. Currently
        /// it is exclusively sefined to support adding right-click context menu support for table 
        /// column headers only.
        /// </summary>
        /// <param name="e"></param>
        protected UIDisplayTableContextMenuEventArgs BuildTableContextMenuEventArgs(MouseEventArgs e, List<string> neverShownHeaders, IDataItem dataItem, int[] peakNums)
        {
            // Hit-tests the mouse point against the grid's UI elements, so e must be in the grid's
            // own coordinates. A header click yields ColumnHeader with that band's hidden and
            // visible headers and the clicked caption. A cell click yields Cell with the cell's
            // column caption. Anything else falls back to band 0 with a null caption.
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
            //determine what Table band is
            Infragistics.Win.UIElement element = m_TableGrid.DisplayLayout.UIElement.ElementFromPoint(point);
            Infragistics.Win.UIElement childElement = null;
            //case 1: context menu from table header

            if (element != null)
            {
                // Checked before cells, so a point resolved to a header is reported as a header
                // even though the cell check below would also look at its ancestors.
                if ((childElement = element.GetAncestor(typeof(HeaderUIElement))) != null)
                {
                    HeaderUIElement headerElement = childElement as HeaderUIElement;
                    int clickedBandIndex = headerElement.Header.Band.Index;

                    return new UIDisplayTableContextMenuEventArgs(ContextMenuLocation.ColumnHeader, dataItem, peakNums, clickedBandIndex, GetHiddenGridHeaders(clickedBandIndex), GetVisibleGridHeaders(clickedBandIndex), headerElement.Header.Caption);
                }
            }


            //case 2: context menu from table cell
            if (element != null)
            {
                if ((childElement = element.GetAncestor(typeof(CellUIElement))) != null)
                {
                    CellUIElement cellElement = childElement as CellUIElement;
                    int clickedBandIndex = cellElement.Row.Band.Index;

                    return new UIDisplayTableContextMenuEventArgs(ContextMenuLocation.Cell, dataItem, peakNums, clickedBandIndex, GetHiddenGridHeaders(clickedBandIndex), GetVisibleGridHeaders(clickedBandIndex), cellElement.Column.Header.Caption);
                }
            }

            //case 3: ultragrid context menu request (presumably from site with nothing else)

            int defaultBandIndex = 0;
            // The fallback still supplies band 0's hidden and visible header lists, so the menu
            // can offer column choices even when no header or cell was hit.
            return new UIDisplayTableContextMenuEventArgs(ContextMenuLocation.Cell, dataItem, peakNums, defaultBandIndex, GetHiddenGridHeaders(defaultBandIndex), GetVisibleGridHeaders(defaultBandIndex), null);
        }
        #endregion

    }
}
