/*
 * Shows an X-range selection as a band spanning the full height of the region, filled with one
 * color and edged with lines of another. Instead of erasing, each Draw repaints a strip from a
 * cached image of the region taken from PlotControl.CreateCacheImage and then paints the band over
 * it. The next paint covers the previous band.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// X 方向のみを有効とし、範囲に色をつけて描画を行います。
	/// </summary>
	public class XRangeFillColorBoxRubberBand : BoxRubberBand
	{
		Color m_lineColor;
		Color m_fillColor;
		/// <summary>
		/// Cached image of the region, rebuilt when the control changes or no image exists; it is
		/// disposed on replacement and in Dispose.
		/// </summary>
		private Bitmap m_bitmap;

		/// <summary>
		/// 新規インスタンスを生成します。
		/// </summary>
		/// <param name="startPoint"></param>
		/// <param name="region"></param>
		/// <param name="lineColor"></param>
		/// <param name="fillColor"></param>
		public XRangeFillColorBoxRubberBand(Point startPoint, Rectangle region, Color lineColor, Color fillColor)
			: base(startPoint, region)
		{
			m_lineColor = lineColor;
			m_fillColor = fillColor;
		}

		/// <summary>
		/// リソースを解放します。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && m_bitmap != null)
				{
					m_bitmap.Dispose();
					m_bitmap = null;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// 何もしません。
		/// </summary>
		public override void Erase()
		{
			// do nothing
		}

		/// <summary>
		/// 内容を描画します。
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="point"></param>
		protected override void Draw(Control ctrl, Point point)
		{
			PlotControl plot = ctrl as PlotControl;
			if (plot == null)
			{
				return;
			}

			// 今の Pane の領域
			Rectangle clientArea = Region;

			// 新しい矩形抜きを描画する
			int xStart = Math.Min(StartPoint.X, point.X);
			int xEnd = Math.Max(StartPoint.X, point.X);

			if (!object.ReferenceEquals(Control, ctrl) || m_bitmap == null)
			{
				if (m_bitmap != null)
				{
					m_bitmap.Dispose();
					m_bitmap = null;
				}
				m_bitmap = plot.CreateCacheImage(clientArea);
			}

			// 書き出し範囲の作成。デバイスコンテキストをキャッシュできることが前提
			int l = Math.Min(StartPoint.X, Math.Min(point.X, LastPoint.X));
			int r = Math.Max(StartPoint.X + 1, Math.Max(point.X + 1, LastPoint.X + 1));
			if (r == l)
			{
				// キャッシュのクリアに対処
				r++;
			}

			using (Bitmap bmp = new Bitmap(r - l, clientArea.Height))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					// グラフ ディスプレイを再描画
					g.DrawImage(m_bitmap, clientArea.Left - l, 0);

					// 現在のマウスポインタの位置に描画
					using (Brush brush = new SolidBrush(m_fillColor))
					{
						g.FillRectangle(brush, xStart - l, 0, (xEnd - xStart), clientArea.Height);
					}
					using (Pen p = new Pen(m_lineColor))
					{
						g.DrawLine(p, xStart - l, 0, xStart - l, clientArea.Height);
						g.DrawLine(p, xEnd - l, 0, xEnd - l, clientArea.Height);
					}
				}

				// Pane 部分を貼り付けする
				using (var graphics = ctrl.CreateGraphics())
				{
					// The finished strip is copied to the control at x l and at the region's top.
					graphics.DrawImage(bmp, l, clientArea.Top);
				}
			}
		}
	}
}
