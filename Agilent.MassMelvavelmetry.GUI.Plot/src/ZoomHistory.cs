using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.GUI.Plot.Events;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Represents a pane's visible coordinate range.
	/// </summary>
	public struct PaneRange
	{
		private PlotRange xrange, yrange;
		
		/// <summary>
		/// Initializes a pane range with the given x and y axis ranges.
		/// </summary>
		/// <param name="x">Visible x range.</param>
		/// <param name="y">Visible y range.</param>
		public PaneRange(PlotRange x, PlotRange y)
		{
			this.xrange = x;
			this.yrange = y;
		}
		
		/// <summary>
		/// Retrieves or sets the visible x range.
		/// </summary>
		public PlotRange XRange
		{
			get { return this.xrange; }
			set { this.xrange = value; }
		}
		
		/// <summary>
		/// Retrieves or sets the visible y range.
		/// </summary>
		public PlotRange YRange
		{
			get { return this.yrange; }
			set { this.yrange = value; }
		}
		
		/// <summary>
		/// Returns true only if obj has the same type and value as this instance.
		/// </summary>
		/// <param name="obj">Object to compare with this instance.</param>
		/// <returns>true only if obj has the same type and value as this instance.</returns>
		public override bool Equals(object obj)
		{
			if (!(obj is PaneRange))
				return false;
			return Equals((PaneRange)obj);
		}
		
		/// <summary>
		/// Returns true only if range is the same as this instance.
		/// </summary>
		/// <param name="range">Structure to compare with this instance.</param>
		/// <returns>true only if range is the same as this instance.</returns>
		public bool Equals(PaneRange range)
		{
			return this.xrange == range.xrange && this.yrange == range.yrange;
		}
		
		/// <summary>
		/// Returns the hash code for this instance. 
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The x hash fills the upper bits and the y hash is ORed over all bits, so equal
			// ranges always give equal hashes.
			return (int)(((uint)(this.xrange.GetHashCode()) << 16) | (uint)(this.yrange.GetHashCode()));
		}
		
		/// <summary>
		/// Returns true only if a and b have the same value.
		/// </summary>
		/// <param name="a">Left object to compare.</param>
		/// <param name="b">Right object to compare.</param>
		/// <returns>true only if a and b have the same value.</returns>
		public static bool operator == (PaneRange a, PaneRange b)
		{
			return a.Equals(b);
		}
		
		/// <summary>
		/// Returns true only if a and b do not have the same value.
		/// </summary>
		/// <param name="a">Left object to compare.</param>
		/// <param name="b">Right object to compare.</param>
		/// <returns>true only if a and b do not have the same value.</returns>
		public static bool operator != (PaneRange a, PaneRange b)
		{
			return !a.Equals(b);
		}
	}


	/// <summary>
	/// Represents a zoom history. For internal use only.
	/// </summary>
	public sealed class ZoomHistory
	{
		PlotControl control;
		List<ZoomHistoryItem> list;
		int capacity;
		
		internal ZoomHistory(PlotControl plotControl)
		{
			control = plotControl;
			list = new List<ZoomHistoryItem>();
			capacity = 5;
		}
		
		~ZoomHistory()
		{
			Dispose(false);
		}
		
		internal void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The control is cleared before Clear runs, so disposing fires no
				// ZoomHistoryChanged event.
				this.control = null;
				if (this.list != null)
				{
					Clear();
					this.list = null;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the maximum number of items in the zoom history. The default value is 5.
		/// </summary>
		public int Capacity
		{
			get { return this.capacity; }
			// A smaller value does not trim the list until the next Push.
			set { this.capacity = value; }
		}
		
		/// <summary>
		/// Adds a zoom history item. For internal use only.
		/// </summary>
		/// <param name="oldZoomInfo">Object that stores the old zoom settings.</param>
		public void Push(ZoomInfo oldZoomInfo)
		{
			// The new settings are read from the control here, so Push must be called after the
			// zoom has been applied.
			ZoomInfo newZoomInfo = new ZoomInfo(this.control);
			this.list.Add(new ZoomHistoryItem(oldZoomInfo, newZoomInfo));
			// Drops the oldest entries until the count is within Capacity. For example, with
			// Capacity 5 a sixth Push removes index 0. A Capacity of zero or less empties the
			// list, and the count guard ends the loop.
			while (0 < this.list.Count && this.capacity < this.list.Count)
			{
				this.list[0].Dispose();
				this.list.RemoveAt(0);
			}
			this.control.FireZoomHistoryChanged(new ZoomHistoryEventArgs(oldZoomInfo, newZoomInfo));
		}
		
		/// <summary>
		/// Unzooms to the last zoom setting in the history. For internal use only.
		/// </summary>
		public void Unzoom()
		{
			// With an empty history this does nothing and fires no event.
			if (0 < this.list.Count)
			{
				// The last entry is the most recent zoom, so unzooming undoes steps in reverse
				// order.
				ZoomHistoryItem item = this.list[this.list.Count - 1];
				item.OldZoomInfo.Unzoom(this.control);
				// The event reports the change from the newest view back to the restored one, the
				// reverse of Push.
				this.control.FireZoomHistoryChanged(new ZoomHistoryEventArgs(item.NewZoomInfo, item.OldZoomInfo));
				item.Dispose();
				this.list.RemoveAt(this.list.Count - 1);
			}
		}
		
		/// <summary>
		/// Retrieves a value that indicates whether it is possible to unzoom.
		/// </summary>
		public bool CanUnzoom
		{
			get { return 0 < this.list.Count; }
		}
		
		/// <summary>
		/// Clears the zoom history. For internal use only.
		/// </summary>
		public void Clear()
		{
			foreach (ZoomHistoryItem item in this.list)
				item.Dispose();
			this.list.Clear();
			if (this.control != null)
				this.control.FireZoomHistoryChanged(new ZoomHistoryEventArgs(null, null));
		}
	}
}
