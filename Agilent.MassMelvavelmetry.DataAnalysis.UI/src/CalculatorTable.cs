/*
 * Shows calculator results in a grid and lets a host request a context menu from it. Callers go
 * through the table interface's Display method. A null result clears the grid. Any other result is
 * stored and passed to LoadNewDataInTable, which saves the current grid layout as XML, records the
 * permanently hidden column names, binds the result DataSet, restores the saved layout, then sets
 * captions and tooltips. A right mouse press raises ShowContextMenuEvent synchronously. The stored
 * results object is read by the hidden-column and header steps, so it must be set before they run.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class displays calculator results in a table
    /// </summary>
    public class CalculatorTable : CoreDATable, ICalculatorTable
    {
        #region private and protected fields ------------------------------------

        /// <summary>
        /// The configured level of this switch decides whether the Start, Finish and Caught trace
        /// lines written by the methods below are emitted.
        /// </summary>
        protected static TraceSwitch ts = new TraceSwitch("CalculatorTable", "Debugging");

        /// <summary>
        /// Backing delegate for the explicit ShowContextMenuEvent accessors; OnShowContextMenuEvent
        /// reads it to notify subscribers.
        /// </summary>
        private event Agilent.MassMelvavelmetry.DataAnalysis.UIUpdateContextMenuEventHandler m_ShowContextMenuEvent;

        /// <summary>
        /// Results currently bound to the grid. VDisplay sets it and ClearDataFromTable resets it
        /// to null; the header and hidden-column steps read it.
        /// </summary>
        private ICalculatorResults m_CalculatorResult = null;

        #endregion private and protected fields

        #region constructors and destructor -------------------------------------

        /// <summary>
        /// Public parameterless constructor needed for designer.
        /// </summary>
        public CalculatorTable()
        {
            // Any construction failure is traced and then rethrown unchanged, so the caller still
            // sees the original exception.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                InitializeComponent();
                
                // ... standard initializing ...
                m_TableGrid = ultraGrid1;
                // The handler is attached only after the designer grid has been created and stored
                // in m_TableGrid.
                this.m_TableGrid.MouseDown += new MouseEventHandler(OnMouseDown);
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

        #endregion constructors and destructor

        #region interface implementation methods and properties ----------------

        /// <summary>
        /// The explicit interface member only forwards, so subclasses change display behaviour by
        /// overriding VDisplay.
        /// </summary>
        void ICalculatorTable.Display(ICalculatorResults results)
        {
            VDisplay(results);
        }

        /// <summary>
        /// </summary>
        protected virtual void VDisplay(ICalculatorResults results)
        {
            // A null result is a request to empty the grid, not an error; the previous results are
            // dropped too.
            if (results == null)
            {
                ClearDataFromTable();
                return;
            }
            // Must be stored before LoadNewDataInTable, because that method and the steps it calls
            // all read m_CalculatorResult.
            m_CalculatorResult = results;
            LoadNewDataInTable();
        }

        /// <summary>
        /// Explicit add and remove accessors keep the subscriber list in the private field, so only
        /// this class can raise the event.
        /// </summary>
        event UIUpdateContextMenuEventHandler ICalculatorTable.ShowContextMenuEvent
        {
            add
            {
                m_ShowContextMenuEvent += value;
            }
            remove
            {
                m_ShowContextMenuEvent -= value;
            }
        }

        #endregion interface implementation methods and properties

        #region protected methods -------------------------------------------

        /// <summary>
        /// Fires Context Menu events.
        /// </summary>
        protected void OnShowContextMenuEvent(UIDisplayContextMenuEventArgs e)
        {
            // Reading the field into a local gives the call a fixed set of subscribers, even if
            // handlers are added or removed while it runs.
            UIUpdateContextMenuEventHandler eve = this.m_ShowContextMenuEvent;
            object[] sendObjs = new object[2] { this, e };
            Agilent.MassMelvavelmetry.DataAnalysis.EventHelper.FireEventSynchronously(eve, sendObjs);
        }

        protected void ClearDataFromTable()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The layout is saved only when the grid has rows, so clearing a grid that is
                // already empty keeps the layout saved earlier.
                if (this.m_TableGrid.Rows.Count > 0)
                {
                    MemoryStream ms = new MemoryStream();
                    m_TableGrid.DisplayLayout.SaveAsXml(ms, PropertyCategories.All);
                    m_LastLayout = ms;
                }
                this.m_TableGrid.DataSource = null;
                m_CalculatorResult = null;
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

        /// <summary>
        /// </summary>
        protected void LoadNewDataInTable()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // ... get the layout BEFORE binding is overwritten ...
                if (this.m_TableGrid.Rows.Count > 0)
                {
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream();
                        m_TableGrid.DisplayLayout.SaveAsXml(ms, PropertyCategories.All);
                        m_LastLayout = ms;
                    }
                    catch
                    {
                        throw;
                    }
                }

                // AssignDynamicPermenentlyHiddenColumnNames reads m_CalculatorResult, so it
                // depends on VDisplay having set it first.
                DataSet ds = m_CalculatorResult.DataSet;
                AssignDynamicPermenentlyHiddenColumnNames(ds);
                // When the first table holds exactly one row, the parent level adds nothing. For
                // example, one parent row with 40 child rows in the second table becomes a flat
                // grid of those 40 rows. The relations are cleared on the DataSet returned by the
                // results before the second table is bound on its own.
                if ((ds.Tables.Count > 1) && (ds.Tables[0].Rows.Count == 1))
                {
                    ds.Relations.Clear();
                    m_TableGrid.DataSource = ds.Tables[1];

                }
                else
                    m_TableGrid.DataSource = ds;
                // The layout saved before rebinding is applied to the new binding here, so column
                // order and widths carry over from one display to the next.
                m_EverHadData = true;

                LoadFromXml(m_LastLayout);

                SetColumnHeaderCaptionAndTooltips();

                // Only the first top-level row is expanded, together with all of its descendants.
                if (this.m_TableGrid.Rows.Count > 0)
                {
                    UltraGridRow uRow = m_TableGrid.GetRow(ChildRow.First);
                    uRow.ExpandAll();
                    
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
            }
        }

        /// <summary>
        /// </summary>
        protected void SetColumnHeaderCaptionAndTooltips()
        {
            try
            {
                IResultAttributeDefinitions attrDefs = null;
                // Mass results take their column definitions at the top level. Formula results
                // take them one level down through NextLevel, matching the child rows that are
                // shown.
                IMassCalculatorResults massCalcResults = m_CalculatorResult as IMassCalculatorResults;
                IFormulaCalculatorResults formCalcResults = m_CalculatorResult as IFormulaCalculatorResults;

                if (massCalcResults != null)
                    attrDefs = (m_CalculatorResult as IMassCalculatorResults).ItemAttributeDefinitions;
                else if (formCalcResults != null)
                {
                    attrDefs = (m_CalculatorResult as IFormulaCalculatorResults).ItemAttributeDefinitions;
                    if (attrDefs != null)
                        attrDefs = attrDefs.NextLevel;
                }

                Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
                app.TextHAlign = HAlign.Right;
                // All cells get the same right-aligned appearance object, and a cell click selects
                // the whole row.
                this.m_TableGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
                foreach (UltraGridBand band in this.m_TableGrid.DisplayLayout.Bands)
                {
                    foreach(UltraGridColumn col in band.Columns)
                    {
                        try
                        {
                            col.CellAppearance = app;
                            // IsDefined matches case-sensitively, so only keys spelled exactly
                            // like a ResultAttribute name get a caption and tooltip. Columns with
                            // other keys keep their default headers.
                            if (Enum.IsDefined(typeof(ResultAttribute), col.Key))
                            {
                                ResultAttribute attr = (ResultAttribute)Enum.Parse(typeof(ResultAttribute), col.Key, true);
                                col.Header.Caption = attrDefs.AbbreviatedName(attr);

                                col.Header.ToolTipText = FormatResultAttributeTooltip(attr, attrDefs);
                            }
                        }
                        catch (Exception cole)
                        {
                            // A failure on one column, for example when no attribute definitions
                            // were found, is logged. Its header keeps its default text, and the
                            // loop moves on to the next column.
                            Trace.WriteLineIf(ts.TraceError, Tm.Caught, cole.Message);
                            // ignore this column problem
                        }
                    }
                }
            }
            // this avoids crashing the entire application.
            catch (Exception e)
            {
                // Errors outside the column loop are logged and not rethrown, so a header problem
                // never interrupts loading.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, e.Message);
            }
        }

        /// <summary>
        /// Builds "DisplayName: Description". The display name is title-cased, and the description
        /// is used as the definitions return it.
        /// </summary>
        protected string FormatResultAttributeTooltip(ResultAttribute key, IResultAttributeDefinitions attrDefs)
        {
            StringBuilder sb = new StringBuilder(String.Empty);
            sb.Append(attrDefs.DisplayName(key, StringCasing.Title));
            sb.Append(": ");
            sb.Append(attrDefs.Description(key));
            return sb.ToString();
        }

        /// <summary>
        /// Returns the column name and the column description, separated by a colon.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="columnDescription"></param>
        /// <returns></returns>
        protected string FormatResultAttributeTooltip(string columnName, string columnDescription)
        {
            // Same format as the attribute overload, but for callers that already have both
            // strings.
            StringBuilder sb = new StringBuilder(columnName);
            sb.Append(": ");
            sb.Append(columnDescription);
            return sb.ToString();
        }

        #endregion protected methods

        #region private methods -------------------------------------------

        /// <summary>
        /// This initializes all the results column header names below the basemolcularmasses column,
        /// so that csv export and tooltips are consistent.
        /// </summary>
        /// <param name="dataSet"></param>
        private void AssignDynamicPermenentlyHiddenColumnNames(DataSet dataSet)
        {
            // The list is filled only once, while it is still empty. Later displays whose data
            // sets have other relations add no names. A null DataSet leaves the list empty, so it
            // can be filled on a later call.
            if (m_PermenentlyHiddenColumnNames.Count == 0 && dataSet != null)
            {
                this.m_PermenentlyHiddenColumnNames.Add(Agilent.MassMelvavelmetry.DataAnalysis.Formula.HilightedColName);
                this.m_PermenentlyHiddenColumnNames.Add(ResultAttribute.NearbyThreats.ToString());

                // For formula results the abbreviated and the full enum names are both added for
                // the m/z and match-result columns, so a column is hidden whichever of the two
                // names it uses.
                IFormulaCalculatorResults ifcr = m_CalculatorResult as IFormulaCalculatorResults;
                IResultAttributeDefinitions rad = null;
                if (ifcr != null)
                {
                    rad = ifcr.ItemAttributeDefinitions;
                    if (rad != null)
                    {
                        rad = rad.NextLevel;
                        this.m_PermenentlyHiddenColumnNames.Add(rad.AbbreviatedName(ResultAttribute.Mz));
                        this.m_PermenentlyHiddenColumnNames.Add(ResultAttribute.Mz.ToString());
                        this.m_PermenentlyHiddenColumnNames.Add(rad.AbbreviatedName(ResultAttribute.MzMatchResult));
                        this.m_PermenentlyHiddenColumnNames.Add(ResultAttribute.MzMatchResult.ToString());
                        this.m_PermenentlyHiddenColumnNames.Add(rad.AbbreviatedName(ResultAttribute.DbeMatchResult));
                        this.m_PermenentlyHiddenColumnNames.Add(ResultAttribute.DbeMatchResult.ToString());
                        this.m_PermenentlyHiddenColumnNames.Add(rad.AbbreviatedName(ResultAttribute.ChemicalFormulaMatchResult));
                        this.m_PermenentlyHiddenColumnNames.Add(ResultAttribute.ChemicalFormulaMatchResult.ToString());
                    }
                }
                
                // ... hide all relation and parent columns...
                bool first = true;
                // Relation names and every parent and child key column are hidden. The Contains
                // checks keep duplicates out when several relations share a column.
                foreach (DataRelation rel in dataSet.Relations)
                {
                    if (!m_PermenentlyHiddenColumnNames.Contains(rel.RelationName))
                        m_PermenentlyHiddenColumnNames.Add(rel.RelationName);
                    foreach (DataColumn column in rel.ParentColumns)
                    {
                        if (!m_PermenentlyHiddenColumnNames.Contains(column.ColumnName))
                            m_PermenentlyHiddenColumnNames.Add(column.ColumnName);
                        if (first)
                            // although the very first column (SpecIndex, e.g.) could still be displayed,
                            // it looks better if its not.
                            first = false;
                    }

                    foreach (DataColumn column in rel.ChildColumns)
                    {
                        if (!m_PermenentlyHiddenColumnNames.Contains(column.ColumnName))
                            m_PermenentlyHiddenColumnNames.Add(column.ColumnName);
                    }
                }
            }
        }

        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The right button alone triggers the request. The event arguments carry the
                // permanently hidden column names so the menu can treat those columns separately.
                UIDisplayTableContextMenuEventArgs dcme = this.BuildTableContextMenuEventArgs(e, this.m_PermenentlyHiddenColumnNames, null, new int[0]);
                this.OnShowContextMenuEvent(dcme);
            }
        }

        #endregion private methods --------------------------------

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose and only when it
            // exists. The base class then releases its own resources.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.Cursor = System.Windows.Forms.Cursors.Default;
            appearance1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            this.ultraGrid1.DisplayLayout.GroupByBox.Hidden = true;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.Raised;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(587, 539);
            this.ultraGrid1.TabIndex = 0;
            // 
            // CalculatorTable
            // 
            this.Controls.Add(this.ultraGrid1);
            this.Name = "CalculatorTable";
            this.Size = new System.Drawing.Size(587, 539);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

        #region Designer objects ------------------------------------
        /// <summary>
        /// Designer-managed container disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraGrid ultraGrid1;
        #endregion Designer objects ---------------------------------
    }
}
