using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>This utility class enables wait cursor to be displayed throughout the application and sets it 
	/// back to original (or Default) cursor when wait is done</summary>
	public sealed class ShowWaitCursor : IDisposable
	{
		/// <summary>Sets the wait cursor to be displayed without a specific control</summary>
		public ShowWaitCursor() : this(null) { }

		/// <summary>Sets the wait cursor to be displayed</summary>
		/// <param name="ctrl">The control for which a wait cursor is to be displayed</param>
		public ShowWaitCursor(Control ctrl)
		{
			// store original (or default) cursor
			m_original = Cursor.Current;

			// show wait cursor
			Cursor.Current = Cursors.WaitCursor;
			// Kept so Dispose clears the same control it set, even if the caller's reference
			// changes.
			m_control = ctrl;

			// set wait cursor for the specified control
			if (m_control != null)
			{
				// A control-level wait cursor survives later Cursor.Current resets while the UI is
				// idle.
				m_control.UseWaitCursor = true;
			}

			// set wait cursor globally, this will make the 'Hourglass' visible in the editor
			Application.UseWaitCursor = true;
		}

		#region IDisposable Members

		/// <summary>Restores the original cursor and turns off the wait cursor.</summary>
		public void Dispose()
		{
			// restore original cursor
			if (null != m_original)
			{
				// Cursor.Current is put back before the flags are cleared; a null original leaves
				// the wait cursor for WinForms to reset.
				Cursor.Current = m_original;
			}

			// restore wait cursor for the control
			if (m_control != null && !m_control.IsDisposed)
			{
				// Skipped for a disposed control, since it may be gone by the time the wait ends.
				m_control.UseWaitCursor = false;
			}

			// restore wait cursor globally
			Application.UseWaitCursor = false;

			// Nothing to finalize; this only keeps the usual Dispose pattern.
			GC.SuppressFinalize(this);
		}

		#endregion

		// member variables
		private Cursor m_original;	// the original cursor
		private Control m_control;	// the control for which the wait needs to be displayed
	}
}
