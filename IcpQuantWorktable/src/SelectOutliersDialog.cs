/*
 * Lets the user turn a worktable's outlier filters on or off, in either FQ or SQ mode as chosen by
 * Initialize, which must run before the dialog is shown. OnLoad fills the list with one checkable
 * item per outlier, named after its filter, then copies each filter's Enabled state onto the
 * items. The "all" checkbox and the item checks update each other, with a shared guard flag
 * stopping them from looping. OK writes the checks back into the matching filter manager, saves
 * them to the configuration and tells the worktable. Cancel closes without applying anything.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class SelectOutliersDialog : Form
    {
        /// <summary>
        /// Trace category strings. The enter, finish and error variants share the dialog name as
        /// their base.
        /// </summary>
        private const string CatBase = "SelectOutliersDialog";
        private const string CatEnter = "[ENTER]" + CatBase;
        private const string CatFinish = "[FINISH]" + CatBase;
        private const string CatError = "[ERROR] " + CatBase;

        private Worktable m_worktable;
        private bool m_isSQOutlier;

        /// <summary>
        /// Re-entrancy guard shared by OnCheckedAllChanged and SetButtons, so that setting one
        /// control's checks does not trigger a second round of updates.
        /// </summary>
        private bool m_isCheckChanging;
        /// <summary>
        /// Stays false while InitList sets the initial checks, so those programmatic checks do not
        /// count as user changes.
        /// </summary>
        private bool m_initilized;
        /// <summary>
        /// Set by any item check after loading. OK writes back to the filter managers only when
        /// this is true.
        /// </summary>
        private bool m_dirty;

        private ControlHelpMap m_helpMap;

        public SelectOutliersDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The SQ flag selects both the title and the help topic. It also decides which filter
        /// manager every later method reads and writes.
        /// </summary>
        public void Initialize(Worktable worktable, bool isSQ)
        {
            m_worktable = worktable;
            m_isSQOutlier = isSQ;

            Text = isSQ
                ? Properties.Resources.Title_SQOutlier
                : Properties.Resources.Title_FQOutlier;

            // For Help Topic IDs
            int topicID = isSQ ? 25130 : 25129;
            m_helpMap = new ControlHelpMap(this, topicID);
        }

        protected override void OnLoad(EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnLoad", CatEnter);

            base.OnLoad(e);

            InitList();
            SetButtons();
            // Keeps the single column as wide as the list, less 4 pixels. OnSizeChanged repeats
            // this on every resize.
            m_columnOutlierType.Width = (m_outlierView.Width - 4);

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnLoad", CatFinish);

        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            // With no worktable, the method returns before DialogResult is set, so the dialog
            // stays open.
            if (m_worktable == null)
            {
                return;
            }

            // If nothing was changed, the dialog just closes with OK and no filter is touched.
            if (m_dirty)
            {
                Dictionary<string, bool> changes = new Dictionary<string, bool>();
                
                if (!m_isSQOutlier)
                {
                    FlagFilterManager manager = m_worktable.FlagFilterManager;
                    try
                    {
                        // EndEdit sits in finally, so the manager leaves edit mode even if a
                        // filter update throws.
                        manager.BeginEdit();

                        int count = manager.Count;
                        for (int i = 0; i < count; i++)
                        {
                            IFlagFilter filter = manager[i];
                            foreach (ListViewItem item in m_outlierView.Items)
                            {
                                // Items are matched to filters by name, because InitList used the
                                // filter or column name as each item's key. Filters with no list
                                // item keep their current Enabled value.
                                if (item.Name!= filter.Name) continue;
                                filter.Enabled = item.Checked;
                                // Each changed state is also saved to the configuration, and the
                                // change is recorded for the worktable notification.
                                WorktableConfiguration.SetOutlierEnabled(filter.Name, filter.Enabled);
                                changes.Add(filter.Name, filter.Enabled); 
                                break;
                            }
                        }
                    }
                    finally
                    {
                        manager.EndEdit();
                    }
                }
                else
                {
                    // Same write-back as the FQ branch, but against the SQ manager and its filter
                    // types.
                    SQFlagAndFilter.FlagFilterManager manager = m_worktable.SQFlagFilterManager;
                    try
                    {
                        manager.BeginEdit();

                        int count = manager.Count;
                        for (int i = 0; i < count; i++)
                        {
                            SQFlagAndFilter.IFlagFilter filter = manager[i];
                            foreach (ListViewItem item in m_outlierView.Items)
                            {
                                if (item.Name != filter.Name) continue;
                                filter.Enabled = item.Checked;
                                WorktableConfiguration.SetOutlierEnabled(filter.Name, filter.Enabled);
                                changes.Add(filter.Name, filter.Enabled); 
                                break;
                            }
                        }
                    }
                    finally
                    {
                        manager.EndEdit();
                    }
                }
                // The worktable is notified once, after every filter has been updated, with a map
                // from filter name to its new state. The grid control must be a CoreGridControl,
                // or the cast throws.
                m_worktable.InformOutlierEnabledChange(changes);
                ((CoreGridControl)m_worktable.WorktableControlBase).RefreshFilters(); 
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnSizeChanged", CatEnter);

            m_columnOutlierType.Width = (m_outlierView.Width - 4);

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnSizeChanged", CatFinish);
        }

        private void InitList()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - InitList", CatEnter);

            // BeginUpdate stops the list redrawing while it is cleared and refilled.
            m_outlierView.BeginUpdate();

            try
            {
                m_initilized = false;
                m_outlierView.Items.Clear();
                if (!m_isSQOutlier)
                {
                    int orderID = 0;
                    // Each pass of this outer loop adds at most one item, the FQ column whose
                    // outlier ID equals orderID. That lists the columns in ID order, not enum
                    // order. For example, if column A has ID 1 and B has ID 0, the first pass adds
                    // B and moves orderID to 1, and the next pass adds A. A pass that finds no
                    // column with the current ID adds nothing and leaves orderID unchanged.
                    foreach (OutlierColumns column in Enum.GetValues(typeof(OutlierColumns)))
                    {
                        if (!WorktableConfiguration.IsFQOutlier(column)) continue;

                        foreach (OutlierColumns outlierColumn in Enum.GetValues(typeof(OutlierColumns)))
                        {
                            if(!WorktableConfiguration.IsFQOutlier(outlierColumn)) continue;
                            if (orderID != WorktableConfiguration.GetOutlierID(outlierColumn)) continue;

                            var item = m_outlierView.Items.Add(
                                outlierColumn.ToString(),
                                WorktableConfiguration.GetOutlierCaption(outlierColumn.ToString()),
                                String.Empty);
                            orderID++;
                            break;
                        }
                    }
                }
                else
                {
                    SQFlagAndFilter.FlagFilterManager manager = m_worktable.SQFlagFilterManager;
                    int count = manager.Count;
                    // SQ items are listed from the manager's last filter to its first. The NumAbsZ
                    // filter is left out, so the dialog never changes its state.
                    for (int i = count - 1; i >= 0; i--) // Need reverse
                    {
                        SQFlagAndFilter.IFlagFilter filter = manager[i];
                        if(filter.Name == OutlierColumns.NumAbsZ.ToString()) continue;
                            
                        ListViewItem item = m_outlierView.Items.Add(
                            filter.Name,
                            WorktableConfiguration.GetOutlierCaption(filter.Name),
                            String.Empty);
                    }
                }
                
                // Checking items here fires OnItemChecked. Because m_initilized is still false,
                // this does not set m_dirty.
                SetCheckBoxValue();
            }
            catch (Exception exception)
            {
                Trace.WriteLineIf(ts.TraceError, exception, CatError);
                // The exception is logged and rethrown. The finally block still ends the update
                // and marks the list as initialized.
                throw;
            }
            finally
            {
                m_outlierView.EndUpdate();
                m_initilized = true;
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - InitList", CatFinish);
            }
        }

        private void SetCheckBoxValue()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetCheckBoxValue", CatEnter);

            if (m_worktable == null)
            {
                return;
            }

            if (!m_isSQOutlier)
            {
                FlagFilterManager manager = m_worktable.FlagFilterManager;
                int count = manager.Count;
                for (int i = 0; i < count; i++)
                {
                    IFlagFilter filter = manager[i];
                    foreach (ListViewItem item in m_outlierView.Items)
                    {
                        if (item.Name != filter.Name) continue;
                        // Only the first item with the filter's name gets the check. Items with no
                        // matching filter stay unchecked.
                        item.Checked = filter.Enabled;
                        break;
                    }
                }
            }
            else
            {
                SQFlagAndFilter.FlagFilterManager manager = m_worktable.SQFlagFilterManager;
                int count = manager.Count;
                for (int i = 0; i < count; i++)
                {
                    SQFlagAndFilter.IFlagFilter filter = manager[i];
                    foreach (ListViewItem item in m_outlierView.Items)
                    {
                        if (item.Name != filter.Name) continue;
                        item.Checked = filter.Enabled;
                        break;
                    }
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetCehckBoxValue", CatFinish);
        }

        private void OnCheckedAllChanged(object sender, EventArgs e)
        {
            // Returns when SetButtons is the code changing the "all" checkbox, so syncing that
            // checkbox never overwrites the item checks.
            if (m_isCheckChanging) return;
            try
            {
                m_isCheckChanging = true;
                m_outlierView.BeginUpdate();
                    
                foreach (ListViewItem item in m_outlierView.Items)
                {
                    // Each check fires OnItemChecked, which marks the dialog dirty. Its SetButtons
                    // call returns early because the guard is set.
                    item.Checked = m_allCheck.Checked;
                }
            }
            finally
            {
                m_outlierView.EndUpdate();
                m_isCheckChanging = false;
            }
        }

        private void OnItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (m_initilized) m_dirty = true;
            SetButtons();
        }

        private void SetButtons()
        {
            if (m_isCheckChanging) return;
            try
            {
                m_isCheckChanging = true;

                // The "all" checkbox is checked only when every item is checked. An empty list
                // counts as all checked, since 0 equals 0.
                m_allCheck.Checked
                    = m_outlierView.CheckedItems.Count
                      == m_outlierView.Items.Count;
            }
            finally
            {
                m_isCheckChanging = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The help map is owned by this form, so it is released here before the designer
            // components.
            if (disposing && (m_helpMap != null))
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
