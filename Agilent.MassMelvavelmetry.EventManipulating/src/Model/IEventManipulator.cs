using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.EventManipulating.Model
{
	/// <summary>
	/// One mouse/keyboard mode. The event context calls the On* methods of the manipulator on top
	/// of its stack by name, so each name stands here once.
	/// </summary>
	public interface IEventManipulator : IDisposable
	{
		IRubberBand RubberBand { get; }

		void OnStart();
		void OnSuspend();
		void OnResume();
		void OnEnd();

		void OnMouseDown(object sender, MouseEventArgs e);
		void OnMouseUp(object sender, MouseEventArgs e);
		void OnMouseMove(object sender, MouseEventArgs e);
		void OnDoubleClick(object sender, EventArgs e);
		void OnMouseDoubleClick(object sender, MouseEventArgs e);
		void OnMouseWheel(object sender, MouseEventArgs e);
		void OnKeyDown(object sender, KeyEventArgs e);
		void OnKeyUp(object sender, KeyEventArgs e);
	}
}
