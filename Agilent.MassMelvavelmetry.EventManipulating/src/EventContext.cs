/*
 * Routes mouse, keyboard and paint events from registered WinForms controls to a stack of event
 * manipulators, where only the top one receives input. RegisterControl hooks each control's events
 * through shared Dispatcher instances. Each dispatcher records the sending control and calls the
 * like-named IEventManipulator method on Top by reflection. Push suspends the current top before
 * starting the new one. Pop ends and disposes the top, resumes the one below and feeds it a
 * synthetic mouse move at the cursor over the last control that raised an event. Dispose unhooks
 * every control and disposes every manipulator still stacked.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;

using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.EventManipulating
{
	/// <summary>
	/// Summary description for EventContext.
	/// </summary>
	public partial class EventContext : IEventContext, IDisposable
	{
		#region Constructor & Destructor

		public EventContext()
		{
            m_stack = new List<IEventManipulator>(4);
            m_controls = new List<Control>();
		}

		/// <summary>
		/// Dispose(false) does nothing in this class, so finalization never touches controls or
		/// manipulators that may already be finalized.
		/// </summary>
		~EventContext()
		{
			Dispose(false);
		}

		#endregion


		#region IDisposable Members

		public void Dispose()
		{
			// Dispose(true) nulls both lists, so a second call finds nothing left to revoke or
			// dispose.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		#endregion


		#region Tracing

        private const string CatBase = "EventManipulating.EventContext";
        private const string CatInfo = "[INFO] " + CatBase;

		#endregion


		#region Internal events

		/// <summary>
		/// A repaint has already wiped the band from the control, so Reset only forgets the band's
		/// control and point without drawing; otherwise the next Erase would draw it back over
		/// fresh content. Only RubberBand-derived bands whose Control is the painting sender are
		/// reset, and other IRubberBand implementations are left alone.
		/// </summary>
		private void OnControlPaint(object sender, PaintEventArgs e)
		{
			IEventManipulator em = Top;
			if (null == em) return;

			IRubberBand rb = em.RubberBand;
			if (null == rb) return;

			if (!(rb is RubberBand)) return;
			RubberBand custom = rb as RubberBand;

			if (!object.ReferenceEquals(custom.Control, sender)) return;

			custom.Reset();
		}

		#endregion


		#region Event dispatching

		/// <summary>
		/// Forwards one control event to the same-named method of the current top manipulator. One
		/// instance per event serves every registered control.
		/// </summary>
		private class Dispatcher<A>
		{
			internal static Dispatcher<A> Create(EventContext ctx, string methodName)
			{
				// One instance per context, argument type and method, so that revoking builds the
				// very delegate that registering added (delegates compare their targets by
				// reference) and the handler is really removed.
				string key = typeof(A).Name + "." + methodName;
				object dispatcher;
				// For example, MouseMove gets the key "MouseEventArgs.OnMouseMove" and DoubleClick
				// gets "EventArgs.OnDoubleClick", so the argument type is part of the key.
				if (!ctx.m_dispatchers.TryGetValue(key, out dispatcher))
				{
					dispatcher = new Dispatcher<A>(ctx, methodName);
					ctx.m_dispatchers.Add(key, dispatcher);
				}
				return (Dispatcher<A>)dispatcher;
			}

			private Dispatcher(EventContext context, string methodName)
			{
				m_context = context;
				m_methodName = methodName;
				// The name must match a public IEventManipulator method whose parameters accept
				// the sender and an A, which Dispatch passes in that order.
				m_methodInfo = typeof(IEventManipulator).GetMethod(m_methodName);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode();
			}

			/// <summary>
			/// Two dispatchers are equal when they share the same context and method name.
			/// </summary>
			public override bool Equals(object obj)
			{
				Dispatcher<A> dispatcher = obj as Dispatcher<A>;
				if (null == dispatcher) return false;

				return
					object.ReferenceEquals(m_context, dispatcher.m_context) &&
					m_methodName == dispatcher.m_methodName;
			}

			/// <summary>
			/// LastControl is recorded before the empty-stack check, so Pop knows the last control
			/// even if no manipulator handled the event. A sender that is not a Control records
			/// null. Exceptions from the manipulator arrive wrapped in TargetInvocationException,
			/// as with any MethodInfo.Invoke.
			/// </summary>
			public void Dispatch(object sender, A e)
			{
				m_context.LastControl = sender as Control;

				IEventManipulator em = m_context.Top;
                if (null == em) return;

                m_methodInfo.Invoke(em, new object[] { sender, e });

			}

			private EventContext m_context;
			private string m_methodName;
			private MethodInfo m_methodInfo;
		}

		#endregion


		#region Manipulator stack operations

		/// <summary>
		/// Write-only: set by Dispatch, cleared by RevokeControl, read by Pop.
		/// </summary>
		internal Control LastControl
		{
			set
			{
                m_lastControl = value;
			}
		}

		/// <summary>
		/// Throws ApplicationException if em is anywhere on the stack. The old top is suspended
		/// first, and em is added before OnStart, so Top already returns em inside OnStart.
		/// </summary>
		public virtual void Push(IEventManipulator em)
		{
            Trace.WriteLineIf(ts.TraceVerbose, "Push event manipulator", CatInfo);

            if (m_stack.Contains(em))
				throw new System.ApplicationException("The specified event manipulator is already on stack.");

            if (0 < m_stack.Count) Top.OnSuspend();
	
            m_stack.Add(em);
			em.OnStart();
		}

		/// <summary>
		/// Only the top may be popped; otherwise ArgumentException. OnEnd runs while em is still
		/// Top, then em is removed and disposed, so it must not be reused.
		/// </summary>
		public virtual void Pop(IEventManipulator em)
		{
            Trace.WriteLineIf(ts.TraceVerbose, "Pop event manipulator", CatInfo);

            if (0 == m_stack.Count)
                throw new System.ArgumentException("The stack is empty.");

            if (!object.ReferenceEquals(Top, em))
                throw new System.ArgumentException("The specified event manipulator is not on the top of the stack.");

            em.OnEnd();
            m_stack.RemoveAt(m_stack.Count - 1);
            em.Dispose();

            if (0 < m_stack.Count)
			{
				Top.OnResume();

				// The synthetic move lets the resumed manipulator update, for example its rubber
				// band, at the current pointer position without waiting for real input. It is
				// skipped when no control has raised an event yet, or the last one was revoked or
				// disposed.
				if (null != m_lastControl && !m_lastControl.IsDisposed)
				{
					// 1. Get mouse client position
					Point point = Cursor.Position;
					// Cursor.Position is in screen coordinates; PointToClient converts it to the
					// control's client space that MouseEventArgs expects.
					point = m_lastControl.PointToClient(point);

					// 2. Fire OnMouseMove
					Top.OnMouseMove(m_lastControl, new MouseEventArgs(Control.MouseButtons, 0, point.X, point.Y, 0));
				}
			}

		}

		public int StackCount
		{
			get
			{
                return m_stack.Count;
			}
		}

		public int ControlCount
		{
			get
			{
                return m_controls.Count;
			}
		}

		public IEventManipulator Top
		{
			get
			{
                // The end of the list is the top; an empty stack gives null.
                if (0 >= m_stack.Count) return null;
                return m_stack[m_stack.Count - 1];
			}
        }

		#endregion


		#region Control registration

		/// <summary>
		/// Throws on a duplicate. The control's handlers share the per-event dispatchers with all
		/// other registered controls.
		/// </summary>
		public virtual void RegisterControl(Control ctrl)
		{
            if (m_controls.Contains(ctrl))
                throw new Exception("Specified control is already registered.");

            RegisterControlEvents(ctrl);

            m_controls.Add(ctrl);
        }

		/// <summary>
		/// Clearing m_lastControl stops Pop from sending a synthetic move to a control this context
		/// no longer serves.
		/// </summary>
		public virtual void RevokeControl(Control ctrl)
		{
            if (!m_controls.Contains(ctrl))
                throw new Exception("Specified control is not registered.");

            if (object.ReferenceEquals(ctrl, m_lastControl))
                m_lastControl = null;

            RevokeControlEvents(ctrl);

            m_controls.Remove(ctrl);
		}

		protected virtual void RegisterControlEvents(Control ctrl)
		{
			ctrl.Paint += new PaintEventHandler(this.OnControlPaint);
			
			ctrl.MouseDown += new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseDown").Dispatch);
			ctrl.MouseUp += new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseUp").Dispatch);
			ctrl.MouseMove += new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseMove").Dispatch);
			ctrl.DoubleClick += new EventHandler(Dispatcher<EventArgs>.Create(this, "OnDoubleClick").Dispatch);
			ctrl.MouseDoubleClick += new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseDoubleClick").Dispatch);
			ctrl.MouseWheel += new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseWheel").Dispatch);

			ctrl.KeyDown += new KeyEventHandler(Dispatcher<KeyEventArgs>.Create(this, "OnKeyDown").Dispatch);
			ctrl.KeyUp += new KeyEventHandler(Dispatcher<KeyEventArgs>.Create(this, "OnKeyUp").Dispatch);
		}

		/// <summary>
		/// Must mirror RegisterControlEvents event by event; any event hooked there but not
		/// unhooked here stays attached to the control.
		/// </summary>
		protected virtual void RevokeControlEvents(Control ctrl)
		{
			ctrl.Paint -= new PaintEventHandler(OnControlPaint);
			
			ctrl.MouseDown -= new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseDown").Dispatch);
			ctrl.MouseUp -= new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseUp").Dispatch);
			ctrl.MouseMove -= new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseMove").Dispatch);
			ctrl.DoubleClick -= new EventHandler(Dispatcher<EventArgs>.Create(this, "OnDoubleClick").Dispatch);
			ctrl.MouseDoubleClick -= new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseDoubleClick").Dispatch);
			ctrl.MouseWheel -= new MouseEventHandler(Dispatcher<MouseEventArgs>.Create(this, "OnMouseWheel").Dispatch);

			ctrl.KeyDown -= new KeyEventHandler(Dispatcher<KeyEventArgs>.Create(this, "OnKeyDown").Dispatch);
			ctrl.KeyUp -= new KeyEventHandler(Dispatcher<KeyEventArgs>.Create(this, "OnKeyUp").Dispatch);
		}

		/// <summary>
		/// Manipulators still stacked are disposed bottom to top without OnEnd being called.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
                // revoke event handlers
                if (null != m_controls)
                {
                    foreach (Control ctrl in m_controls)
                        RevokeControlEvents(ctrl);

                    m_controls.Clear();
                    m_controls = null;
                }

                if (null != m_stack)
                {
                    foreach (IEventManipulator em in m_stack)
                        em.Dispose();
                    m_stack.Clear();
                    m_stack = null;
                }
		  }
		}

		#endregion


		#region Data members

        private List<IEventManipulator> m_stack;
        private List<Control> m_controls;
        private Control m_lastControl;
        /// <summary>
        /// Dispatcher&lt;A&gt; instances keyed by argument type name and method name, filled lazily
        /// by Dispatcher.Create.
        /// </summary>
        private Dictionary<string, object> m_dispatchers = new Dictionary<string, object>();

        #endregion

}

}
