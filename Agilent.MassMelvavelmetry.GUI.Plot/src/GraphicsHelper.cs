using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// Drawing helpers for rubber bands and rotated text. The *Invert methods XOR the given
	/// colour into what is already on the surface (white inverts it), so drawing the same shape
	/// twice restores the surface; rubber bands erase themselves this way. They take the
	/// corners (left, top, right, bottom) or the two ends of a line.
	/// </summary>
	public static class GraphicsHelper
	{
		/// <summary>
		/// Draws text turned a quarter left, reading from the bottom of rect to its top.
		/// Alignment runs along the text (bottom to top), LineAlignment across it (left to right).
		/// </summary>
		public static void DrawStringBottomUp(Graphics g, string s, Font font, Brush brush, RectangleF rect, StringFormat format)
		{
			if (g == null) throw new ArgumentNullException("g");

			GraphicsState state = g.Save();
			try
			{
				g.TranslateTransform(rect.Left, rect.Bottom);
				g.RotateTransform(-90);
				g.DrawString(s, font, brush, new RectangleF(0, 0, rect.Height, rect.Width), format);
			}
			finally
			{
				g.Restore(state);
			}
		}

		public static void DrawLineInvert(Graphics g, int x1, int y1, int x2, int y2, Color color)
		{
			XorDraw(g, color, false, delegate(IntPtr hdc)
			{
				MoveToEx(hdc, x1, y1, IntPtr.Zero);
				LineTo(hdc, x2, y2);
			});
		}

		public static void DrawRectangleInvert(Graphics g, int left, int top, int right, int bottom, Color color)
		{
			XorDraw(g, color, false, delegate(IntPtr hdc)
			{
				MoveToEx(hdc, left, top, IntPtr.Zero);
				LineTo(hdc, right, top);
				LineTo(hdc, right, bottom);
				LineTo(hdc, left, bottom);
				LineTo(hdc, left, top);
			});
		}

		public static void FillRectangleInvert(Graphics g, int left, int top, int right, int bottom, Color color)
		{
			XorDraw(g, color, true, delegate(IntPtr hdc)
			{
				PatBlt(hdc, left, top, right - left, bottom - top, PATINVERT);
			});
		}

		private delegate void HdcAction(IntPtr hdc);

		/// <summary>
		/// XOR drawing needs the device context's raster operations, which only the Windows GDI
		/// offers; elsewhere (Mono on X11) a Graphics gives no way to read back the window, so the
		/// shape is not shown there. The Graphics clip is applied to the device context.
		/// </summary>
		private static void XorDraw(Graphics g, Color color, bool fill, HdcAction action)
		{
			if (g == null) throw new ArgumentNullException("g");
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return;

			IntPtr clip = IntPtr.Zero;
			using (Region region = g.Clip)
			{
				if (!region.IsInfinite(g))
					clip = region.GetHrgn(g);
			}

			IntPtr hdc = g.GetHdc();
			try
			{
				if (clip != IntPtr.Zero)
					SelectClipRgn(hdc, clip);

				int colorRef = ColorTranslator.ToWin32(color);
				IntPtr pen = CreatePen(PS_SOLID, 1, colorRef);
				IntPtr brush = fill ? CreateSolidBrush(colorRef) : GetStockObject(NULL_BRUSH);
				IntPtr oldPen = SelectObject(hdc, pen);
				IntPtr oldBrush = SelectObject(hdc, brush);
				int oldRop = SetROP2(hdc, R2_XORPEN);
				try
				{
					action(hdc);
				}
				finally
				{
					SetROP2(hdc, oldRop);
					SelectObject(hdc, oldBrush);
					SelectObject(hdc, oldPen);
					DeleteObject(pen);
					if (fill) DeleteObject(brush);
				}
			}
			finally
			{
				g.ReleaseHdc(hdc);
				if (clip != IntPtr.Zero)
					DeleteObject(clip);
			}
		}

		private const int PS_SOLID = 0;
		private const int NULL_BRUSH = 5;
		private const int R2_XORPEN = 7;
		private const int PATINVERT = 0x005A0049;

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreatePen(int style, int width, int color);

		[DllImport("gdi32.dll")]
		private static extern IntPtr CreateSolidBrush(int color);

		[DllImport("gdi32.dll")]
		private static extern IntPtr GetStockObject(int index);

		[DllImport("gdi32.dll")]
		private static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

		[DllImport("gdi32.dll")]
		private static extern bool DeleteObject(IntPtr obj);

		[DllImport("gdi32.dll")]
		private static extern int SetROP2(IntPtr hdc, int mode);

		[DllImport("gdi32.dll")]
		private static extern int SelectClipRgn(IntPtr hdc, IntPtr region);

		[DllImport("gdi32.dll")]
		private static extern bool MoveToEx(IntPtr hdc, int x, int y, IntPtr point);

		[DllImport("gdi32.dll")]
		private static extern bool LineTo(IntPtr hdc, int x, int y);

		[DllImport("gdi32.dll")]
		private static extern bool PatBlt(IntPtr hdc, int x, int y, int width, int height, int rop);
	}
}
