using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Copies a picture of a pane, or of the visible page of panes, to the clipboard.
	/// </summary>
	public static class PaneDataObject
	{
		public static void PutPaneImageOnClipboard(Pane pane)
		{
			if (pane == null) throw new ArgumentNullException("pane");
			if (0 >= pane.Width || 0 >= pane.Height) return;

			using (Bitmap bitmap = new Bitmap(pane.Width, pane.Height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					pane.DrawTo(g, 0, 0, pane.Width, pane.Height);
				}
				Clipboard.SetImage(bitmap);
			}
		}

		public static void PutPageImageOnClipboard(PlotControl control)
		{
			if (control == null) throw new ArgumentNullException("control");
			Rectangle rect = control.DrawingRectangle;
			if (0 >= rect.Width || 0 >= rect.Height) return;

			using (Bitmap bitmap = new Bitmap(rect.Width, rect.Height))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(control.BackColor);
					control.DrawPageTo(g, new Rectangle(0, 0, rect.Width, rect.Height));
				}
				Clipboard.SetImage(bitmap);
			}
		}
	}
}
