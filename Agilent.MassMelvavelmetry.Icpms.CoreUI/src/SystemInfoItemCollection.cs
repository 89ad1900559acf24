/*
 * A bindable list of SystemInfoItem that can be sorted by any item property and can raise its
 * list-change events on the thread of a synchronizing object. ApplySortCore copies and sorts the
 * items, writes them back with notifications muted, then raises one Reset. OnListChanged sends
 * each event through SynchronizeInvoke when that object says a cross-thread call is needed. As an
 * IComponent it can be added to a container, and Dispose raises Disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms
{
	public class SystemInfoItemCollection : BindingList<SystemInfoItem>,
		IComponent

	{
		#region Constructors

		public SystemInfoItemCollection()
		{
		}

		public SystemInfoItemCollection(IContainer container)
		{
			// Passing a null container throws here.
			container.Add(this);
		}

		#endregion Constructors

		#region IDisposable

		/// <summary>
		/// Raises the Disposed event and releases references.
		/// </summary>
		public void Dispose()
		{
			// Disposed handlers run before the references are cleared; clearing m_comparer also
			// makes IsSortedCore report false.
			if (null != m_disposed)
			{
				m_disposed(this, EventArgs.Empty);
			}

			m_syncInvoke = null;
			m_comparer = null;

			GC.SuppressFinalize(this);
		}

		#endregion IDisposable

		#region Public Properties

		public ISynchronizeInvoke SynchronizeInvoke
		{
			get
			{
				return m_syncInvoke;
			}
			set
			{
				m_syncInvoke = value;
			}
		}

		#endregion Public Properties

		#region Overloaded Members

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			// Stored before sorting so the sort properties already describe the new order when the
			// Reset event is handled.
			m_comparer = new Comparer(prop, direction);
			List<SystemInfoItem> sorted;

			lock (((ICollection)this).SyncRoot)
			{
				sorted = new List<SystemInfoItem>(this);
				sorted.Sort(m_comparer);

				// Without this flag each SetItem would raise its own event; one Reset at the end
				// replaces them all.
				m_suppressListChanged = true;
				for (int i = 0; i < sorted.Count; i++)
				{
					this.SetItem(i, sorted[i]);
				}
				m_suppressListChanged = false;
			}
			// Raised after the lock is released, so handlers do not run while SyncRoot is held.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Only forgets the sort; the items keep their current order.
		/// </summary>
		protected override void RemoveSortCore()
		{
			m_comparer = null;
		}

		protected override bool IsSortedCore { get { return null != m_comparer; } }
		protected override bool SupportsSortingCore { get { return true; } }
		protected override PropertyDescriptor SortPropertyCore { get { return (null == m_comparer) ? null : m_comparer.Property; } }
		protected override ListSortDirection SortDirectionCore { get { return (null == m_comparer) ? ListSortDirection.Ascending : m_comparer.Direction; } }

		protected override void OnListChanged(ListChangedEventArgs e)
		{
			if (m_suppressListChanged)
			{
				return;
			}
			if (null != m_syncInvoke && m_syncInvoke.InvokeRequired)
			{
				// Invoke waits until the target thread has handled the event.
				m_syncInvoke.Invoke(new ListChangedEventHandler(OnSyncListChanged), new object[] { this, e });
			}
			else
			{
				base.OnListChanged(e);
			}
		}

		private void OnSyncListChanged(object sender, ListChangedEventArgs e)
		{
			// Calls the base directly so the marshalled call skips the InvokeRequired check.
			base.OnListChanged(e);
		}

		#endregion Overloaded Members

		#region IComponent

		ISite IComponent.Site { get { return m_site; } set { m_site = value; } }

		event EventHandler IComponent.Disposed { add { m_disposed += value; } remove { m_disposed -= value; } }

		#endregion IComponent

		#region Private Data

		private sealed class Comparer : IComparer<SystemInfoItem>
		{
			private PropertyDescriptor m_property;
			private ListSortDirection m_dir;

			internal Comparer(PropertyDescriptor desc, ListSortDirection dir)
			{
				m_property = desc;
				m_dir = dir;
			}

			internal ListSortDirection Direction { get { return m_dir; } }
			internal PropertyDescriptor Property { get { return m_property; } }

			int IComparer<SystemInfoItem>.Compare(SystemInfoItem x, SystemInfoItem y)
			{
				// Get key values.
				object xValue = m_property.GetValue(x);
				object yValue = m_property.GetValue(y);
				int comparison = 0;

				// Perform comparison.
				if (null == xValue)
				{
					if (null != yValue)
					{
						comparison = -1;
					}
				}
				else
				{
					// Non-null values are expected to implement IComparable.
					IComparable xComp = xValue as IComparable;
					comparison = xComp.CompareTo(yValue);
				}

				// Invert result if descending.
				if (ListSortDirection.Descending == m_dir)
				{
					comparison = -comparison;
				}

				// Return result.
				return comparison;
			}
		}

		private ISite m_site;
		private EventHandler m_disposed;
		private ISynchronizeInvoke m_syncInvoke;
		private Comparer m_comparer;
		private bool m_suppressListChanged;

		#endregion Private Data
	}
}
