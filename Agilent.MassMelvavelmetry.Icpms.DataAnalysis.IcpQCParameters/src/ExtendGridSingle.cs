/*
 * Supplies the data-binding pieces for a QC parameters grid built on Infragistics UltraWinGrid. A
 * merged-cell evaluator joins adjacent action rows whose titles differ only by a First/Second
 * marker. Property descriptors expose a computed retention-time column and row-path-backed Action
 * and Analyte columns. DataView subclasses implement ITypedList so the grid binds to those
 * descriptors rather than to the table schema. The view base class holds the grid reference,
 * autosizes columns and can drop ListChanged notifications. QCActionTableView gathers its
 * descriptors, raises a PropertyDescriptorAdded change inside BeginUpdate/EndUpdate, and only then
 * resets and applies the band configuration.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region QCParametersTableGridControl MergedCellEvaluator

    /// <summary>
    /// Tells the grid whether two vertically adjacent cells are drawn as one merged cell. The
    /// column argument is ignored; only the Title values of the two underlying action rows are
    /// compared.
    /// </summary>
    internal class NumberAllowedMergedCellEvaluator : Infragistics.Win.UltraWinGrid.IMergedCellEvaluator
    {
        /// <summary>
        /// Markers found by substring search inside a title. Removing the marker from each title is
        /// how two titles are matched up as a pair.
        /// </summary>
        const string First = "First";
        const string Second = "Second";
        private QCParametersTableGridControl m_grid;
        public NumberAllowedMergedCellEvaluator(QCParametersTableGridControl grid)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Unwraps each grid row to its DataRowView and then to an ActionRow. A null row, a row not
        /// bound to an ActionRow, or a null or empty title on either side yields false, so cells
        /// from other tables or with blank titles never merge.
        /// </summary>
        public bool ShouldCellsBeMerged(Infragistics.Win.UltraWinGrid.UltraGridRow row1, Infragistics.Win.UltraWinGrid.UltraGridRow row2, Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            System.Data.DataRowView rowView1 = (row1 != null) ? row1.ListObject as System.Data.DataRowView : null;
            QCConfigDataSet.ActionRow row = (rowView1 != null) ? rowView1.Row as QCConfigDataSet.ActionRow : null;
            if (row == null)
                return false;
            System.Data.DataRowView rowView2 = (row2 != null) ? row2.ListObject as System.Data.DataRowView : null;
            QCConfigDataSet.ActionRow row2_1 = (rowView2 != null) ? rowView2.Row as QCConfigDataSet.ActionRow : null;
            if (row2_1 == null)
                return false;
            string title1 = (row.IsTitleNull()) ? string.Empty : row.Title;
            string title2 = (row2_1.IsTitleNull()) ? string.Empty : row2_1.Title;
            if (string.IsNullOrEmpty(title1) || string.IsNullOrEmpty(title2))
                return false;
            return IsSameKindError(title1, title2);
        }

        /// <summary>
        /// Returns true only when one title contains First and the other contains Second, in either
        /// order, and both titles are equal once the markers are removed. Example: "XFirst" and
        /// "XSecond" both reduce to "X" and merge; "XFirst" above "XFirst" matches neither branch
        /// and stays separate.
        /// </summary>
        private bool IsSameKindError(string title1, string title2)
        {
            // Reject can not be merged
            if ((title1 == QCActionTitle.Reject.ToString()) || (title2 == QCActionTitle.Reject.ToString()))
                return false;

            // StringBuilder.Replace removes every occurrence of the marker, not just the first
            // one, so a title holding the marker twice loses both before the comparison.
            if (title1.IndexOf(First) >= 0 && title2.IndexOf(Second) >= 0)
            {
                System.Text.StringBuilder sb1 = new System.Text.StringBuilder(title1);
                sb1.Replace(First, string.Empty);

                System.Text.StringBuilder sb2 = new System.Text.StringBuilder(title2);
                sb2.Replace(Second, string.Empty);

                if (sb1.ToString() == sb2.ToString())
                    return true;
            }

            // Mirror of the check above for the case where the upper row holds the Second title,
            // so the pair merges whichever of the two comes first in the grid.
            if (title1.IndexOf(Second) >= 0 && title2.IndexOf(First) >= 0)
            {
                System.Text.StringBuilder sb1 = new System.Text.StringBuilder(title1);
                sb1.Replace(Second, string.Empty);

                System.Text.StringBuilder sb2 = new System.Text.StringBuilder(title2);
                sb2.Replace(First, string.Empty);

                if (sb1.ToString() == sb2.ToString())
                    return true;
            }

            return false;
        }
    }
    #endregion //QCParametersTableGridControl MergedCellEvaluator

    #region QCParametersTableGridControl RTPropertyDescriptor

    /// <summary>
    /// Read-only computed double column on the QC sample band. Its value is not stored in the QC
    /// config data; each read looks up the method retention time in the method's target compound
    /// table.
    /// </summary>
    internal class RTPropertyDescriptor : QCParametersPropertyDescriptor
    {
        /// <summary>
        /// Static name used both as the descriptor's property name, through the base constructor,
        /// and as the ColumnName it reports.
        /// </summary>
        internal static string ColName = Schema.TargetCompound.MethodRetentionTime;
        private QCParametersTableGridControl m_grid;
        internal RTPropertyDescriptor(QCParametersTableGridControl grid) : base(ColName, null)
        {
            m_grid = grid;
        }

        #region member
        /// <summary>
        /// The band and the group are both the QC sample table, so the column sits in that band's
        /// group, and its caption comes from the grid configuration.
        /// </summary>
        internal override string BandName
        {
            get
            {
                return QCSchemaConsts.QCSampleTableName;
            }
        }

        internal override string ColumnName
        {
            get
            {
                return ColName;
            }
        }

        internal override string GroupName
        {
            get
            {
                return QCSchemaConsts.QCSampleTableName;
            }
        }

        internal override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(QCSchemaConsts.QCSampleTableName);
            }
        }
        #endregion

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(System.Data.DataRowView);
            }
        }

        public override object GetValue(object component)
        {
            try
            {
                // The lookup runs only in Chromatogram mode and only while bindings are not
                // suspended. In every other case the cell shows 0 rather than DBNull, so the
                // column never shows a blank while data is being reloaded.
                if (m_grid != null && !m_grid.IsSuspendBindings && m_grid.GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
                {
                    // The component is expected to be a DataRowView over an AnalyteRow of the QC
                    // config data.
                    System.Data.DataRowView rowView = component as System.Data.DataRowView;
                    QCConfigDataSet.AnalyteRow analyteRow = rowView.Row as QCConfigDataSet.AnalyteRow;

                    // Builds a DataTable.Select filter from whichever of TuneStep, MZ and Name are
                    // set. Single quotes in the name are doubled so they stay inside the string
                    // literal. Example: TuneStep 1, MZ 75 and name A'b give "TuneStep=1 AND MZ=75
                    // AND CompoundName='A''b'".
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (!analyteRow.IsTuneStepNull())
                        sb.AppendFormat("TuneStep={0}", analyteRow.TuneStep);
                    if (!analyteRow.IsMZNull())
                        sb.AppendFormat(" AND MZ={0}", analyteRow.MZ);
                    if (!analyteRow.IsNameNull())
                        sb.AppendFormat(" AND CompoundName='{0}'", analyteRow.Name.Replace("'", "''"));

                    try
                    {
                        // The grid's method data set is cast to the quantitation data set and its
                        // TargetCompound table is filtered. Only the first match is used; no
                        // match, or a null retention time on that match, falls through to 0.
                        Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow[])((Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet)m_grid.PresentationState.Context.MethodDataSet).TargetCompound.Select(sb.ToString());
                        if (targetCompoundRows != null && targetCompoundRows.Length > 0 && !targetCompoundRows[0].IsMethodRetentionTimeNull())
                        {
                            return targetCompoundRows[0].MethodRetentionTime;
                        }
                    }
                    catch (Exception err)
                    {
                        // Failures of the lookup itself, such as a Select that throws or a failed
                        // cast, are traced at error level, and the cell then shows 0 instead of
                        // failing the binding.
                        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, err);
                    }
                }
                // Reached outside Chromatogram mode, while bindings are suspended, or when the
                // lookup found no usable retention time.
                return 0;
            }
            catch (System.Data.DataException)
            {
                return DBNull.Value;
            }
            catch (Exception err)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, err);
                return DBNull.Value;
            }
        }

        /// <summary>
        /// Reported read-only, so bound controls treat the column as display only. Its values come
        /// from GetValue alone.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(double);
            }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
    #endregion //QCParametersTableGridControl RTPropertyDescriptor

    #region QCParametersTableView

    /// <summary>
    /// Common base for the descriptors here. On top of the PropertyDescriptor contract, each one
    /// must report the band, column, group and group caption it belongs to.
    /// </summary>
    internal abstract class QCParametersPropertyDescriptor : System.ComponentModel.PropertyDescriptor
    {
        internal QCParametersPropertyDescriptor(string name, System.Attribute[] attrs)
            : base(name, attrs)
        {
        }

        internal abstract string BandName { get; }
        internal abstract string ColumnName { get; }
        internal abstract string GroupName { get; }
        internal abstract string GroupCaption { get; }
    }

    /// <summary>
    /// DataView over one table that also implements ITypedList, so each derived view decides the
    /// exact set of properties the grid binds to. It holds the grid reference, sizes columns after
    /// layout, and has a flag that drops ListChanged notifications. Derived classes implement
    /// Initialize and the command, configuration and display-column hooks.
    /// </summary>
    internal abstract class QCParametersTableViewBase : System.Data.DataView, System.ComponentModel.ITypedList
    {
        #region const
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf to tag the enter and finish messages.
        /// </summary>
        private const string CatBase = "QCParametersTableViewBase";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        /// <summary>
        /// Width constants: extra width for the analyte Name column, margin added to a measured
        /// criteria group caption, and the fixed width of the short name column in sample mode.
        /// </summary>
        private const int SortCursorWidth = 10;
        private const int CriteriaGroupMargin = 22;
        private const int ShortNameColWidth = 73;
        #endregion

        protected QCParametersTableGridControl m_grid;
        private bool m_suspendListChanged;

        internal abstract void Initialize();
        internal abstract void OnCommandStart();
        internal abstract void OnCommandEnd();
        internal abstract void OnConfigApplied();
        internal abstract void OnDisplayColumnChanged();
        public abstract System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] list);

        public QCParametersTableViewBase(QCParametersTableGridControl grid, System.Data.DataTable table)
            : base(table)
        {
            m_grid = grid;
        }

        ~QCParametersTableViewBase()
        {
        }

        /// <summary>
        /// Drops the grid reference on explicit disposal before the DataView base releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes the visible columns of every band between BeginUpdate and EndUpdate. EndUpdate
        /// sits in finally, so the grid resumes painting even if sizing throws. In sample mode the
        /// short name column gets a fixed width. Other columns are autosized first, and then
        /// group-level passes widen columns so each group header caption fits.
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);
            try
            {
                m_grid.BeginUpdate();

                foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in band.Columns)
                    {
                        if (!col.Hidden)
                        {
                            if (m_grid.QCTableViewMode == QCTableViewMode.QCSmaple
                             && col.PropertyDescriptor.Name == QCSchema.QCSample.ShortName)
                            {
                                col.Width = ShortNameColWidth;
                            }
                            else
                            {
                                // Grid.ColumnState keeps a per-column flag that is set after
                                // autosizing. With forceall false, each column is autosized at
                                // most once, and later calls keep whatever width it has.
                                if (forceall || !Grid.ColumnState.WidthUpdated(col))
                                {
                                    col.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.None);

                                    if (m_grid.QCTableViewMode == QCTableViewMode.QCAnalyte || m_grid.QCTableViewMode == QCTableViewMode.QCISTD)
                                    {
                                        if (col.PropertyDescriptor.Name == QCSchema.Analyte.Name)
                                        {
                                            // In analyte and ISTD modes the Name column gets
                                            // SortCursorWidth added on top of its autosized width.
                                            col.Width += SortCursorWidth;
                                        }
                                    }
                                    Grid.ColumnState.SetWidthUpdated(col, true);
                                }
                            }
                        }
                    }

                    if (m_grid.QCTableViewMode == QCTableViewMode.QCAnalyte || m_grid.QCTableViewMode == QCTableViewMode.QCISTD)
                    {
                        // Left and Right Spec みたいに２つまでしか入らない時には、 Spec の幅を広げる
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
                        {
                            if (!group.Hidden)
                            {
                                if (group.Key == "MainCriteria" || group.Key == "FilterCriteria")
                                {
                                    // coulmn の数は最大２つ
                                    int groupColWidth = 0;
                                    // Sums the widths of the visible columns and tracks the
                                    // narrowest one. On a tie the earlier column is kept, because
                                    // the test is strictly greater.
                                    Infragistics.Win.UltraWinGrid.UltraGridColumn col2bAdjusted = null;
                                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                                    {
                                        if (!col.Hidden)
                                        {
                                            groupColWidth += col.Width;
                                            if (col2bAdjusted == null)
                                            {
                                                col2bAdjusted = col;
                                            }
                                            else
                                            {
                                                if (col2bAdjusted.Width > col.Width)
                                                {
                                                    col2bAdjusted = col;
                                                }
                                            }
                                        }
                                    }

                                    if (col2bAdjusted != null)
                                    {
                                        using (System.Drawing.Graphics g = m_grid.CreateGraphics())
                                        {
                                            System.Drawing.SizeF captionSize = g.MeasureString(group.Header.Caption, m_grid.Font);
                                            // Only the narrowest column grows, and only by the
                                            // shortfall. Example: caption 120 wide, margin 22,
                                            // visible columns 40 and 50 (sum 90). Since 142 > 90,
                                            // the 40 column grows by 52 to 92, and the group
                                            // becomes 142 wide.
                                            if (captionSize.Width + CriteriaGroupMargin > groupColWidth)
                                            {
                                                col2bAdjusted.Width += (int)captionSize.Width + CriteriaGroupMargin - groupColWidth;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (m_grid.QCTableViewMode == QCTableViewMode.QCSampleFlag)
                    {
                        // In sample flag mode, only groups with exactly one visible column are
                        // considered, and among those only the ISTD and analyte sample groups.
                        // Their single column is widened when the header caption is wider than it.
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
                        {
                            if (!group.Hidden)
                            {
                                // column の数が 1 ?
                                int colCount = 0;
                                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                                {
                                    if (!col.Hidden)
                                    {
                                        colCount++;
                                    }
                                }

                                if (colCount == 1)
                                {
                                    Infragistics.Win.UltraWinGrid.UltraGridColumn col2Check = null;
                                    if (group.Key == "QCSampleISTDGroup" || group.Key == "QCSampleAnalyteGroup")
                                    {
                                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                                        {
                                            if (!col.Hidden)
                                            {
                                                col2Check = col;
                                                break;
                                            }
                                        }
                                    }

                                    if (col2Check != null)
                                    {
                                        using (System.Drawing.Graphics g = m_grid.CreateGraphics())
                                        {
                                            System.Drawing.SizeF captionSize = g.MeasureString(group.Header.Caption, m_grid.Font);
                                            if (captionSize.Width > col2Check.Width)
                                            {
                                                // The column ends at the caption width, truncated to
                                                // an int, plus 6. Example: caption 80.7 and column
                                                // 60 give 60 + 80 - 60 + 6 = 86.
                                                col2Check.Width += (int)captionSize.Width - col2Check.Width + 6;     // + 6 明示的に指定するとグリッドの幅にフィットしない
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                m_grid.EndUpdate();
                System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns", CatFinish);
            }
        }


        #region OnListChanged

        /// <summary>
        /// The flag is a plain bool, not a counter, so nested suspend calls are all undone by the
        /// first resume. Both methods are virtual so derived views can add work around the switch.
        /// </summary>
        internal bool SuspendListChangedEvent { get { return m_suspendListChanged; } }

        protected virtual void SuspendListChanged()
        {
            m_suspendListChanged = true;
        }

        protected virtual void ResumeListChanged()
        {
            m_suspendListChanged = false;
        }

        /// <summary>
        /// Notifications raised while suspended are discarded, not queued, and nothing replays them
        /// on resume.
        /// </summary>
        protected override void OnListChanged(System.ComponentModel.ListChangedEventArgs e)
        {
            if (!m_suspendListChanged)
            {
                base.OnListChanged(e);
            }
        }

        #endregion //OnListChanged

        #region utility
        /// <summary>
        /// True when the name matches any of the four lower or upper expected-value columns of the
        /// main and filter criteria.
        /// </summary>
        private bool IsExpectedColumn(string columnName)
        {
            if (QCSchema.Analyte.FilterLowerExpectedValue == columnName
             || QCSchema.Analyte.FilterUpperExpectedValue == columnName
             || QCSchema.Analyte.MainLowerExpectedValue == columnName
             || QCSchema.Analyte.MainUpperExpectedValue == columnName)
                return true;
            return false;
        }
        /// <summary>
        /// True for the sample filter error flag column or for the ISTD filter error flag
        /// descriptor's column.
        /// </summary>
        private bool IsFilterFlag(string columnName)
        {
            if (QCSchema.QCSample.FilterErrorFlag == columnName
             || ISTDFilterErrorFlagPropertyDescriptor.ColName == columnName)
                return true;
            return false;
        }
        #endregion //utility
    }
    #endregion //QCParametersTableView

    #region QCActionTableView

    /// <summary>
    /// Typed view over the Action table. The grid sees only the descriptors gathered in
    /// m_properties. Through ICollection, it reports zero rows while the grid suspends bindings or
    /// after the grid reference has been cleared.
    /// </summary>
    internal class QCActionTableView : QCParametersTableViewBase, System.ComponentModel.ITypedList, System.Collections.ICollection, System.Collections.IEnumerable
    {
        /// <summary>
        /// Starts empty and is filled by InitProperties. The same instance is reused across calls,
        /// so repeated initialization only adds descriptors with new names and never removes any.
        /// </summary>
        private System.ComponentModel.PropertyDescriptorCollection m_properties;

        #region const
        private const string CatBase = "QCActionTableView";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        #endregion

        internal QCActionTableView(QCParametersTableGridControl grid) :
            base(grid, grid.QCConfigDataSet.Action)
        {
            m_properties = new System.ComponentModel.PropertyDescriptorCollection(new System.ComponentModel.PropertyDescriptor[] { });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_properties.Clear();
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A non-null list is a request for the properties of a related child list. An empty
        /// collection is returned, so the action view exposes no child bands. The top-level request
        /// gets the shared m_properties instance itself.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetItemProperties(System.ComponentModel.PropertyDescriptor[] list)
        {
            if (list != null)
            {
                // To obtain property descriptors of related tables. 
                return new System.ComponentModel.PropertyDescriptorCollection(new System.ComponentModel.PropertyDescriptor[] { });
            }
            return m_properties;
        }

        /// <summary>
        /// Explicit interface implementation, so only callers going through ICollection see 0 while
        /// bindings are suspended. DataView.Count called directly still returns the real row count.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                if (m_grid == null || m_grid.IsSuspendBindings)
                {
                    return 0;
                }
                return base.Count;
            }
        }

        /// <summary>
        /// The order matters. Descriptors are gathered first. Then a PropertyDescriptorAdded
        /// notification inside BeginUpdate/EndUpdate tells bound controls the schema changed. Only
        /// after that is the configuration reset to defaults and applied to the grid. While the
        /// suspend flag is set, OnListChanged drops that notification.
        /// </summary>
        internal override void Initialize()
        {
            InitProperties();
            m_grid.BeginUpdate();
            this.OnListChanged(new System.ComponentModel.ListChangedEventArgs(System.ComponentModel.ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }

        /// <summary>
        /// The three ID columns always come first, followed by each column the sample-action band
        /// configuration marks visible. A visible ID column produces a second descriptor with the
        /// same name, which the merge loop skips. All descriptors share one QCActionRowPath built
        /// on this view. Returns true if at least one new descriptor was added.
        /// </summary>
        private bool InitProperties()
        {
            System.Collections.Generic.List<System.ComponentModel.PropertyDescriptor> pdList = new System.Collections.Generic.List<System.ComponentModel.PropertyDescriptor>();
            QCConfigDataSet dataSet = m_grid.QCConfigDataSet;
            BandConfig bandConfig = m_grid.Config[QCSchemaConsts.RelationFKQCSampleAction];
            int colCount = dataSet.Action.Columns.Count;
            QCRowPath rowPath;

            rowPath = new QCActionRowPath(this);
            pdList.Add(new QCActionPropertyDescriptor(rowPath, dataSet.Action.Columns[QCSchema.Action.GroupID]));
            pdList.Add(new QCActionPropertyDescriptor(rowPath, dataSet.Action.Columns[QCSchema.Action.QCSampleID]));
            pdList.Add(new QCActionPropertyDescriptor(rowPath, dataSet.Action.Columns[QCSchema.Action.ActionID]));

            for (int i = 0; i < colCount; i++)
            {
                System.Data.DataColumn col = dataSet.Action.Columns[i];
                if (bandConfig.IsColumnVisible(col.ColumnName))
                {
                    pdList.Add(new QCActionPropertyDescriptor(rowPath, col));
                }
            }

            bool added = false;
            foreach (System.ComponentModel.PropertyDescriptor pd in pdList)
            {
                if (m_properties[pd.Name] == null)
                {
                    m_properties.Add(pd);
                    added = true;
                }
            }
            return added;
        }

        #region Handler
        /// <summary>
        /// OnCommandEnd reruns Initialize, so descriptors for newly visible columns are added and
        /// the configuration is applied again. OnConfigApplied autofits only the columns not yet
        /// flagged as sized.
        /// </summary>
        internal override void OnCommandStart()
        {
        }
        internal override void OnCommandEnd()
        {
            Initialize();
        }
        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }
        internal override void OnDisplayColumnChanged()
        {
        }
        #endregion //Handler
    }

    /// <summary>
    /// Binds one Action table column through a QCRowPath, which maps the grid's row view to the
    /// DataRow that actually holds the value. The Title column is shown as a localized caption
    /// instead of its stored text.
    /// </summary>
    internal class QCActionPropertyDescriptor : QCParametersPropertyDescriptor
    {
        private QCRowPath m_rowPath;
        private System.Data.DataColumn m_column;
        private string m_name;

        /// <summary>
        /// The base class gets the plain column name, but Name returns the row path name and the
        /// column name joined with an underscore, or just the column name when the path name is
        /// empty. Example: path "QC" and column "Title" give "QC_Title", so the same column reached
        /// through different paths gets distinct names.
        /// </summary>
        internal QCActionPropertyDescriptor(QCRowPath rowPath, System.Data.DataColumn column) : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
            {
                sb.Append('_');
            }
            sb.Append(m_column.ColumnName);
            m_name = sb.ToString();
        }

        internal QCRowPath RowPath
        {
            get
            {
                return m_rowPath;
            }
        }
        internal override string BandName
        {
            get
            {
                return m_rowPath.BandName;
            }
        }
        internal override string ColumnName
        {
            get
            {
                return m_column.ColumnName;
            }
        }
        internal override string GroupName
        {
            get
            {
                return m_rowPath.GroupName;
            }
        }
        internal override string GroupCaption
        {
            get
            {
                return m_rowPath.GroupCaption;
            }
        }
        internal System.Data.DataRow GetRow(System.Data.DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as System.Data.DataRow;
        }

        public override string Name
        {
            get
            {
                return m_name;
            }
        }
        public override System.Type ComponentType
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        public override System.Type PropertyType
        {
            get
            {
                return m_column.DataType;
            }
        }
        public override bool IsReadOnly
        {
            get
            {
                return m_column.ReadOnly;
            }
        }
        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }
        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// The row path may return a DataRow, null, a Grid.NotFoundValue or some other object. A
        /// DataRow yields the column value, with Title mapped to its caption. For null or
        /// NotFoundValue, a bool column reads as false and other types return the entry itself. Any
        /// other object is returned unchanged, and a DataException gives DBNull.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                object entry = m_rowPath.GetRow(component as System.Data.DataRowView);
                if (entry is System.Data.DataRow)
                {
                    System.Data.DataRow row = (System.Data.DataRow)entry;

                    if (ColumnName == QCSchema.Action.Title)
                    {
                        return GetTitleCaption(row);
                    }

                    return row[m_column.ColumnName];
                }
                else if (entry == null || entry is Grid.NotFoundValue)
                {
                    if (typeof(bool) == PropertyType)
                    {
                        return false;   //If RowPath references a value, it should become enabled.
                    }
                }
                return entry;
            }
            catch (System.Data.DataException)
            {
                return DBNull.Value;
            }
        }
        /// <summary>
        /// Writes only when the path resolves to a DataRow; otherwise the value is ignored. The
        /// assignment goes through the DataRow indexer, so the column's type conversion and
        /// constraint checks still apply and may throw.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            object entry = m_rowPath.GetRow(component as System.Data.DataRowView);
            if (entry is System.Data.DataRow)
            {
                System.Data.DataRow row = (System.Data.DataRow)entry;
                row[m_column.ColumnName] = value;
            }
        }
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// Returns an empty caption for a non-Action row, a null title, or a title that Enum.Parse
        /// cannot turn into a QCActionTitle. Otherwise the parent QC sample row is read through the
        /// sample-action relation to choose the localization. Either way the caption is worked out
        /// on every read and never written back to the row.
        /// </summary>
        private string GetTitleCaption(System.Data.DataRow dataRow)
        {
            string caption = string.Empty;
            QCConfigDataSet.ActionRow row = dataRow as QCConfigDataSet.ActionRow;
            if (row == null)
            {
                return caption;
            }

            if (row.IsTitleNull())
            {
                return caption;
            }

            QCActionTitle title;
            try
            {
                title = (QCActionTitle)System.Enum.Parse(typeof(QCActionTitle), row.Title);
            }
            catch
            {
                return caption;
            }

            QCConfigDataSet.QCSampleRow qcSampleRow = (QCConfigDataSet.QCSampleRow)row.GetParentRow(QCSchemaConsts.RelationFKQCSampleAction);

            // A null UseError2 counts as false. With UseError2 set, every title uses the generic
            // enum localization; without it, Error and EscalateSample use the method-table wording
            // and all other titles use the generic one.
            if (!qcSampleRow.IsUseError2Null() && qcSampleRow.UseError2)
            {
                caption = EnumUtils.LocalizeEnumString(title);
            }
            else
            {
                if (title == QCActionTitle.Error || title == QCActionTitle.EscalateSample)
                {
                    caption = MethodTableConfiguration.ActionQCErrorLocalize(title);
                }
                else
                {
                    caption = EnumUtils.LocalizeEnumString(title);
                }
            }
            return caption;
        }
    }
    #endregion //QCActionTableView

    #region QCAnalyteTableView

    /// <summary>
    /// Same row-path mapping and naming as the action descriptor, applied to analyte columns, but
    /// without the Title caption special case.
    /// </summary>
    internal class QCAnalytePropertyDescriptor : QCParametersPropertyDescriptor
    {
        private QCRowPath m_rowPath;
        private System.Data.DataColumn m_column;
        private string m_name;

        internal QCAnalytePropertyDescriptor(QCRowPath rowPath, System.Data.DataColumn column) : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length)
            {
                sb.Append('_');
            }
            sb.Append(m_column.ColumnName);
            m_name = sb.ToString();
        }

        internal QCRowPath RowPath
        {
            get
            {
                return m_rowPath;
            }
        }
        internal override string BandName
        {
            get
            {
                return m_rowPath.BandName;
            }
        }
        internal override string ColumnName
        {
            get
            {
                return m_column.ColumnName;
            }
        }
        internal override string GroupName
        {
            get
            {
                return m_rowPath.GroupName;
            }
        }
        internal override string GroupCaption
        {
            get
            {
                return m_rowPath.GroupCaption;
            }
        }
        internal System.Data.DataRow GetRow(System.Data.DataRowView rowView)
        {
            return m_rowPath.GetRow(rowView) as System.Data.DataRow;
        }

        public override string Name
        {
            get
            {
                return m_name;
            }
        }
        public override System.Type ComponentType
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        public override System.Type PropertyType
        {
            get
            {
                return m_column.DataType;
            }
        }
        public override bool IsReadOnly
        {
            get
            {
                return m_column.ReadOnly;
            }
        }
        public override bool CanResetValue(object component)
        {
            throw new NotSupportedException();
        }
        public override bool ShouldSerializeValue(object component)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Same entry handling as the action descriptor: a DataRow gives the column value, null or
        /// NotFoundValue gives false for bool columns and the entry otherwise, and a DataException
        /// gives DBNull.
        /// </summary>
        public override object GetValue(object component)
        {
            try
            {
                object entry = m_rowPath.GetRow(component as System.Data.DataRowView);
                if (entry is System.Data.DataRow)
                {
                    System.Data.DataRow row = (System.Data.DataRow)entry;

                    return row[m_column.ColumnName];
                }
                else if (entry == null || entry is Grid.NotFoundValue)
                {
                    if (typeof(bool) == PropertyType)
                    {
                        return false;   //If RowPath references a value, it should become enabled.
                    }
                }
                return entry;
            }
            catch (System.Data.DataException)
            {
                return DBNull.Value;
            }
        }
        /// <summary>
        /// Writes only when the path resolves to a DataRow. Writes to null, NotFoundValue or other
        /// entries are ignored.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            object entry = m_rowPath.GetRow(component as System.Data.DataRowView);
            if (entry is System.Data.DataRow)
            {
                System.Data.DataRow row = (System.Data.DataRow)entry;

                row[m_column.ColumnName] = value;
            }
        }
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }
    }
    #endregion //QCAnalyteTableView
}
