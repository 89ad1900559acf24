using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// X 方向のみを有効とします。
	/// </summary>
	public class XRangeFillBoxRubberBand : BoxRubberBand
	{
		/// <summary>
		/// 新規インスタンスを生成します。
		/// </summary>
		/// <param name="startPoint"></param>
		/// <param name="region"></param>
		public XRangeFillBoxRubberBand(Point startPoint, Rectangle region)
			: base(startPoint, region)
		{
		}

		/// <summary>
		/// 内容を描画します。
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="point"></param>
		protected override void Draw(Control ctrl, Point point)
		{
			using (Graphics g = ctrl.CreateGraphics())
			{
				Point start = StartPoint;
				Rectangle region = Region;
				// Only the X extent follows the pointer; the band always spans the full height of
				// the region.
				GraphicsHelper.FillRectangleInvert(g,
					Math.Min(start.X, point.X), region.Top,
					Math.Max(start.X, point.X), region.Bottom,
					Color.White);
			}
		}
	}

}
