/*
 * Draws a mark that follows the pointer on a control and can be removed again. Erase calls Draw a
 * second time at the last point, so a derived Draw must be reversible: drawing twice at the same
 * place has to restore the original pixels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.EventManipulating
{

	/// <summary>
	/// Summary description for RubberBand.
	/// </summary>
	public abstract class RubberBand : IRubberBand, IDisposable
	{
		#region Constructor & Destructor

        protected RubberBand()
		{
		}

		~RubberBand()
		{
			Dispose(false);
		}

		#endregion


		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing) Erase();
		}

		#endregion


		#region IRubberBand Members

		public Control Control
		{
			get
			{
				return m_control;
			}
		}

		public System.Drawing.Point LastPoint
		{
			get
			{
				return m_lastPoint;
			}
		}

		public virtual void MoveTo(Control ctrl, System.Drawing.Point point)
		{
			// Only the point is compared. m_lastPoint starts as Point.Empty, so a first move to
			// (0,0) draws nothing, and a move to the same point on another control is skipped too.
			if (point.Equals(m_lastPoint)) return;

			Erase();

			Draw(ctrl, point);

			m_lastPoint = point;
			m_control = ctrl;
		}

		public virtual void Erase()
		{
			if (null != m_control)
				if (!m_control.IsDisposed)
					Draw(m_control, m_lastPoint);
			// Forgetting the control stops a second Erase from drawing the band back.
			m_control = null;
		}

		protected abstract void Draw(Control ctrl, Point point);

		#endregion


		/// <summary>
		/// Forgets the band without drawing, for when the control has repainted and the band is
		/// already gone.
		/// </summary>
		internal void Reset()
		{
			m_control = null;
			m_lastPoint = Point.Empty;
		}


		#region Data members

        protected Control		m_control;
        protected Point			m_lastPoint;

		#endregion

	}
}
