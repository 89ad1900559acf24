using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// 選択後背景色を白にします。
	/// </summary>
	public class FillBoxRubberBand : BoxRubberBand
	{
		/// <summary>
		/// 新規インスタンスを生成します。
		/// </summary>
		/// <param name="startPoint"></param>
		public FillBoxRubberBand(Point startPoint)
			: base(startPoint)
		{

		}

		/// <summary>
		/// 新規インスタンスを生成します。
		/// </summary>
		/// <param name="startPoint"></param>
		/// <param name="region"></param>
		public FillBoxRubberBand(Point startPoint, Rectangle region)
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
				// Inverting fill draws the box so that drawing it again at the same place removes
				// it.
				GraphicsHelper.FillRectangleInvert(g,
					Math.Min(start.X, point.X), Math.Min(start.Y, point.Y),
					Math.Max(start.X, point.X), Math.Max(start.Y, point.Y),
					Color.White);
			}
		}

	}

}
