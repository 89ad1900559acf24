/*
 * Shows queued tasks in a virtual-mode details list whose rows live in m_items, sorted by a chosen
 * column, and keeps the selection across refreshes by matching lowercased task paths. UpdateList
 * runs UpdateListImpl through an asynchronous delegate to fetch task information from the
 * AppContext. That method then posts DoUpdateList to the context's ISynchronizeInvoke, so the
 * control is changed on that target's thread. DoUpdateList rebuilds m_items only when the fetched
 * set differs, and OnRetrieveVirtualItem builds each row on demand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    public partial class QueueListView : ListView, IComparer<QueuedTaskInformation>
    {
        const string CatBase   = "IcpFileMessagingPrc";
        const string CatEnter  = "[Enter]IcpFileMessagingPrc";
        const string CatFinish = "[Finish]IcpFileMessagingPrc";
        const string CatError  = "[Error]IcpFileMessagingPrc";
        const string CatSteps  = "[Step]IcpFileMessagingPrc";

        private class Item
        {
            private QueuedTaskInformation m_info;

            public Item(QueuedTaskInformation info)
            {
                m_info = info;
            }

            internal QueuedTaskInformation TaskInfo
            {
                get { return m_info; }
            }
        }

        /// <summary>
        /// Guards m_eh, which is non-null while a fetch is running; UpdateList and the completion
        /// callback both lock on it.
        /// </summary>
        private object m_lock = new object();

        private const int ColName    = 0;
        private const int ColCreation = 1;
        private const int ColStatus  = 2;
        private const int ColOwner   = 3;
        private const int ColCompletion = 4;

        private EventHandler m_eh;
        private List<QueuedTaskInformation> m_items;
		private AppContextBase              m_context;

        /// <summary>
        /// Rows start ordered by creation time, ascending, and OnColumnClick changes both values
        /// that Compare reads.
        /// </summary>
        private int  m_sortColumn = ColCreation;
        private bool m_ascending = true;

        public QueueListView()
        {
            m_items = new List<QueuedTaskInformation>();

            // InitializeComponent creates m_imageList, so images can only be added after it runs.
            InitializeComponent();

            // Keys are status names, so OnRetrieveVirtualItem can find each icon with
            // info.Status.ToString(); Unknown reuses the Error image.
            m_imageList.Images.Add(QueuedTaskStatus.Done.ToString(),        Resources.SuccessComplete);
            m_imageList.Images.Add(QueuedTaskStatus.Error.ToString(),       Resources.Error);
            m_imageList.Images.Add(QueuedTaskStatus.Canceled.ToString(),    Resources.Warning);
            m_imageList.Images.Add(QueuedTaskStatus.Waiting.ToString(),     Resources.Clock);
            m_imageList.Images.Add(QueuedTaskStatus.Processing.ToString(),  Resources.DoubleRightArrow);
            m_imageList.Images.Add(QueuedTaskStatus.Unknown   .ToString(),  Resources.Error);
        }

		/// <summary>
		/// Source for UpdateList; while it is null a refresh returns without fetching or changing
		/// the list.
		/// </summary>
		internal AppContextBase AppContext
		{
            get{ return m_context; }
            set{ m_context = value; }
		}

        public IEnumerable<QueuedTaskInformation> GetSelectedTasks()
        {
            List<QueuedTaskInformation> info = new List<QueuedTaskInformation>();
            // In virtual mode row i is m_items[i], so selected indices map straight into the list,
            // and the returned array is not affected by later refreshes.
            foreach (object i in SelectedIndices)
            {
                info.Add(m_items[(int)i]);
            }
            return info.ToArray();
        }

        public void UpdateList()
        {
            lock (m_lock)
            {
                // If a fetch is already in flight this call does nothing, so repeated calls never
                // start parallel fetches.
                if (m_eh != null)
                    return;

                m_eh = new EventHandler(UpdateListImpl);
            }

            // Delegate BeginInvoke runs UpdateListImpl on a thread-pool thread with the context as
            // sender.
            m_eh.BeginInvoke(m_context, null, new AsyncCallback(UpdateListAsyncCallback), null);
        }

        private void UpdateListAsyncCallback(IAsyncResult result)
        {
            try
            {
                // EndInvoke raises any exception from UpdateListImpl; it is traced and dropped,
                // and the finally block clears m_eh so the next UpdateList can fetch again.
                m_eh.EndInvoke(result);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "UpdateListImpl failed: " + ex.Message, CatError);
            }
            finally
            {
                lock (m_lock) 
                {
                    m_eh = null;
                }
            }
        }

        private void UpdateListImpl(object sender, EventArgs e)
        {
            AppContextBase context = (AppContextBase)sender;

            if (context == null)
                return;

            IEnumerable<QueuedTaskInformation> tasks;
            try
            {
                // Socket and web failures count as no tasks, which DoUpdateList turns into an
                // empty list; other exceptions end the fetch without posting an update.
                tasks = context.GetTaskInformation();
            }
            catch (System.Net.Sockets.SocketException)
            {
                tasks = null;
            }
            catch (System.Net.WebException)
            {
                tasks = null;
            }

            EventHandler fn = new EventHandler(DoUpdateList);
            // The tasks are passed as the sender argument, so DoUpdateList receives them on the
            // context's synchronizing thread, where touching the control is allowed.
            context.ISynchronizeInvoke.BeginInvoke(fn, new object[] { tasks, null });
        }

        private void DoUpdateList(Object sender, EventArgs e)
        {
            try
            { 
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - DoUpdateList", CatEnter);

                // The post is asynchronous, so the control may already be disposed by the time it
                // runs.
                if (IsDisposed == true)
				    return;

                IEnumerable<QueuedTaskInformation> items = (IEnumerable<QueuedTaskInformation>)sender;

                if (items == null)
                    items = new QueuedTaskInformation[0];

                // remember the selected items
                Dictionary<string, QueuedTaskInformation> selected = new Dictionary<string, QueuedTaskInformation>();
                Dictionary<string, QueuedTaskInformation> oldItems = new Dictionary<string, QueuedTaskInformation>();

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 1 - DoUpdateList", CatSteps);

                // Keys are lowercased paths, so Dictionary.Add throws ArgumentException if two
                // current items share a path that differs only in case.
                foreach (int i in SelectedIndices)
                {
                    selected.Add(m_items[i].Path.ToLower(), m_items[i]);
                }
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 2 - DoUpdateList", CatSteps);
                for (int i = 0; i < m_items.Count; i++)
                {
                    oldItems.Add(m_items[i].Path.ToLower(), m_items[i]);
                }

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 3 - DoUpdateList", CatSteps);

                // Each fetched item that matches an old one by path and Equals is removed, and the
                // first unmatched one marks a change. Example: old {A,B} fetched as {A} leaves B
                // behind, which the leftover count treats as a change; fetched {A,B,C} stops at C.
                bool bChanged = false;
                foreach (var item in items)
                {
                    if (oldItems.ContainsKey(item.Path.ToLower()) && item.Equals(oldItems[item.Path.ToLower()]))
                        oldItems.Remove(item.Path.ToLower());
                    else
                    {
                        bChanged = true;
                        break;
                    }
                }
                if (!bChanged)
                {
                    bChanged = 0 < oldItems.Count;
                }

                // When nothing changed, the rows, the selection and the scroll position are left
                // untouched.
                if (!bChanged)
                    return; // no need update

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 4 - DoUpdateList", CatSteps);

                // now update the list
                this.BeginUpdate();

                // The fetched order is discarded, and Sort applies the current column and
                // direction through Compare.
                m_items.Clear();
                m_items.AddRange(items);
                m_items.Sort(this);

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 5 - DoUpdateList", CatSteps);
                
                //move to its last item to avoid exception on setting new size
                if (this.TopItem != null && m_items.Count > 0 && this.TopItem.Index > m_items.Count - 1)
                    this.TopItem = Items[m_items.Count - 1];
                
                // The control then requests rows for indices 0 to Count-1 through
                // OnRetrieveVirtualItem.
                this.VirtualListSize = m_items.Count;

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 6 - DoUpdateList", CatSteps);

                // The old indices are cleared and rows whose lowercased path was selected before
                // are selected again at their new positions.
                this.SelectedIndices.Clear();

                // restore the selected items
                for (int i = 0; i < m_items.Count; i++)
                {
                    if (selected.ContainsKey(m_items[i].Path.ToLower()))
                        SelectedIndices.Add(i);
                }

                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Step 7 - DoUpdateList", CatSteps);

                this.EndUpdate();
            }
            catch (OutOfMemoryException memExcept)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "OutOfMemoryException - DoUpdateList", CatError);

                throw memExcept;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - DoUpdateList", CatFinish);
            }
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            base.OnRetrieveVirtualItem(e);

            if (e.Item == null)
                e.Item = new ListViewItem();

            // An index past the end of m_items gets a blank item instead of throwing.
            if (e.ItemIndex >= m_items.Count)
                return;

            e.Item.SubItems.Clear();

            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;

            QueuedTaskInformation info = m_items[e.ItemIndex];

            e.Item.SubItems.Clear();
            // IndexOfKey returns -1 for a missing key, and that shows no icon.
            e.Item.ImageIndex = m_imageList.Images.IndexOfKey(info.Status.ToString());
            e.Item.Text       = info.Name;
            // DateTime.MinValue marks an unset time and shows as an empty cell; other times are
            // formatted in the current UI culture.
            e.Item.SubItems.Add((DateTime.MinValue != info.Creation)   ? info.Creation  .ToString(culture) : string.Empty);
            e.Item.SubItems.Add(info.Status.ToString());
            e.Item.SubItems.Add(info.Owner);
            e.Item.SubItems.Add((DateTime.MinValue != info.Completion) ? info.Completion.ToString(culture) : string.Empty);
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);

            // Clicking the sorted column flips the direction, and any other column becomes the
            // sort key, ascending. Example: from creation ascending, clicking it gives descending,
            // and clicking Name next gives name ascending.
            if (this.m_sortColumn == e.Column)
                m_ascending = !m_ascending;
            else
            {
                m_sortColumn = e.Column;
                m_ascending  = true;
            }

            // save the selected items
            Dictionary<string, QueuedTaskInformation> selected = new Dictionary<string, QueuedTaskInformation>();
            // The selection is saved by path before sorting, because sorting moves tasks to other
            // indices.
            foreach (int i in SelectedIndices)
            {
                selected.Add(m_items[i].Path.ToLower(), m_items[i]);
            }

            m_items.Sort(this);
            this.SelectedIndices.Clear();

            // restore the selected items
            for (int i = 0; i < m_items.Count; i++)
            {
                if (selected.ContainsKey(m_items[i].Path.ToLower()))
                    SelectedIndices.Add(i);
            }

            // Virtual rows are read from m_items again only when redrawn, so the new order appears
            // only after this call.
            this.Invalidate();
        }

        int IComparer<QueuedTaskInformation>.Compare(QueuedTaskInformation i1, QueuedTaskInformation i2)
        {
            int order = 0;
            switch (m_sortColumn)
            {
                case ColName:
                    // String.Compare here is culture-sensitive and case-sensitive, and a null name
                    // sorts before any string.
                    order = String.Compare(i1.Name, i2.Name);
                    break;
                case ColCreation:
                    DateTime dateTime = i1.Creation;
                    order = dateTime.CompareTo(i2.Creation);
                    break;
                case ColStatus:
                    // Statuses are ordered by their numeric enum values, not by the names shown in
                    // the column.
                    order = (int)i1.Status - (int)i2.Status;
                    break;
                case ColOwner:
                    order = String.Compare(i1.Owner, i2.Owner);
                    break;
                case ColCompletion:
                    // Only Done tasks sort by completion time. All others count as 0 and come
                    // first when ascending.
                    long t1 = (i1.Status == QueuedTaskStatus.Done) ? i1.Completion.Ticks : 0;
                    long t2 = (i2.Status == QueuedTaskStatus.Done) ? i2.Completion.Ticks : 0;
                    // Example: a Done task completed at 500 ticks against a Waiting task gives
                    // t1=500 and t2=0, so order is 1.
                    order = ((t1 < t2) ? -1 : (t1 == t2) ? 0 : 1);
                    break;
                default:
                    break;
            }
            // For descending order the ascending result is negated, and this applies to every
            // column.
            if (m_ascending == false)
                order = -order;

            return order;
        } 
    }
}
