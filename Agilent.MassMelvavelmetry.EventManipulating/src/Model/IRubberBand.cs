using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.EventManipulating.Model
{
	/// <summary>
	/// The overlay a manipulator draws while the mouse moves; erasing it restores the screen.
	/// </summary>
	public interface IRubberBand : IDisposable
	{
		Control Control { get; }

		Point LastPoint { get; }

		void MoveTo(Control ctrl, Point point);

		void Erase();
	}
}
