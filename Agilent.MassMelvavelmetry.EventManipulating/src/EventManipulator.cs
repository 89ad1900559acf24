/*
 * Base class for manipulators that the event context stacks. Every input handler is a do-nothing
 * virtual except two: mouse move moves the optional rubber band, and key down pops this
 * manipulator on Escape. The manipulator owns its rubber band. It erases the band when suspended
 * or ended, and disposes it when the band is replaced or the manipulator is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.EventManipulating
{
	/// <summary>
	/// Summary description for EventManipulator.
	/// </summary>
	public abstract class EventManipulator : IEventManipulator, IDisposable
	{
		protected EventManipulator(IEventContext context)
		{
			m_context = context;
		}

		~EventManipulator()
		{
			Dispose(false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion


		/// <summary>
		/// m_onStack is set only after the context accepts the push, so a throwing push leaves it
		/// false; it tracks only pushes and pops made through these two methods.
		/// </summary>
		public void Push()
		{
			m_context.Push(this);
			m_onStack = true;
		}

		public void Pop()
		{
			m_context.Pop(this);
			m_onStack = false;
		}

		public bool IsOnStack
		{
			get
			{
				return m_onStack;
			}
		}

		public IEventContext EventContext
		{
			get
			{
				return m_context;
			}
		}

		/// <summary>
		/// Setting a different band disposes the old one, which for RubberBand erases it; setting
		/// the same instance again does nothing, and null drops the band.
		/// </summary>
		public IRubberBand RubberBand
		{
			set
			{
				if (!object.ReferenceEquals(m_custom, value))
				{
					if (null != m_custom)
						m_custom.Dispose();
					m_custom = value;
				}
			}

			get
			{
                return m_custom;
			}
		}


		#region IEventManipulator Members

		public virtual void OnStart()
		{
		}

		/// <summary>
		/// Erasing on suspend keeps the band from staying on screen while another manipulator is on
		/// top.
		/// </summary>
		public virtual void OnSuspend()
		{
			if (null != m_custom)
				m_custom.Erase();
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnEnd()
		{
			if (null != m_custom)
				m_custom.Erase();
		}

		public virtual void OnMouseDown(object sender, MouseEventArgs e)
		{
		}

		public virtual void OnMouseUp(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// sender must be a Control, as the dispatcher passes the control that raised the event.
		/// </summary>
		public virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (null != m_custom)
				m_custom.MoveTo((Control)sender, new System.Drawing.Point(e.X, e.Y));
		}

		public virtual void OnDoubleClick(object sender, EventArgs e)
		{
		}

		public virtual void OnMouseDoubleClick(object sender, MouseEventArgs e)
		{
		}

		public virtual void OnMouseWheel(object sender, MouseEventArgs e)
		{
		}

        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Pop throws if this manipulator is not the top of its context's stack.
            if (Keys.Escape == e.KeyCode)
                Pop();
        }

        public virtual void OnKeyUp(object sender, KeyEventArgs e)
        {
        }

		#endregion


		#region IDisposable Members

		/// <summary>
		/// Disposing the band also erases it if it is a RubberBand.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (null != m_custom)
                {
                    m_custom.Dispose();
                    m_custom = null;
                }
            }
		}

		#endregion


		#region Data members

		private IEventContext	m_context;
		private IRubberBand	m_custom;
		private	bool	m_onStack;

		#endregion
}

}
