/*
 * Performs a box zoom on one plot pane. OnDragStart hit-tests the press point and, on a pane's
 * title or plot area, keeps that pane and shows a BoxRubberBand limited to its inner plot area;
 * elsewhere it calls Pop(). OnDragEnd turns the band's start and last points into data values and
 * sets each changed axis through DoZoom, which clamps to the control's preferred limits. It
 * records a ZoomInfo in ZoomHistory only when an axis changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// BOX ズームを行うイベントハンドラ。
	/// </summary>
	public class BoxZoomEventManipulator : PlotEventManipulatorBase
	{
		// マウスポインタ
		private Pane m_pane;
		/// <summary>
		/// Zoom cursor loaded once from the ZOOM resource in SetControlCursor, reused afterwards
		/// and released in Dispose.
		/// </summary>
		private Cursor m_cursor;

		/// <summary>
		/// 新規インスタンスを生成します。
		/// </summary>
		/// <param name="context"></param>
		public BoxZoomEventManipulator(IEventContext context)
			: base(context)
		{

		}
		/// <summary>
		/// リソースを解放します。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Only managed disposal frees the cursor, and the finally block still disposes the
				// base class if freeing it throws.
				if (disposing && null != m_cursor)
				{
					m_cursor.Dispose();
					m_cursor = null;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// ズーム対象の Pane を取得します。
		/// </summary>
		protected Pane Pane
		{
			get
			{
				return m_pane;
			}
		}

		/// <summary>
		/// イベントハンドラの実行内容。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			base.OnMouseMove(sender, e);
		}

		/// <summary>
		/// ドラッグを開始したときの処理を行います。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="startPoint"></param>
		/// <param name="e"></param>
		public override void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
		{
			if (control == null)
			{
				throw new System.ArgumentNullException("control");
			}

			// ドラッグ判定
			Dragging = true;

			// ヒットテスト
			HitTestInfo info = control.HitTest(startPoint);
			// A null hit, a region other than the top title or plot area, or a hit without a pane
			// falls through to Pop() and no rubber band is created.
			if (info != null)
			{
				if (HitTestType.TopTitle == info.Type ||
					HitTestType.PlotArea == info.Type)
				{
					if (info.Pane != null)
					{
						m_pane = info.Pane;

						// 描画領域
						Rectangle plotArea = info.Pane.PlotArea.InnerBounds;

						// コントロール座標に変更
						// 左辺=X 最小値、上辺=Y最大値(Y軸方向の Up は最大値をさす)
						Point topLeft = info.Pane.PanePointToControlPoint(new Point(plotArea.Left, plotArea.Top));

						// 右辺=X 最大値、下辺=Y 最小値(Y軸方向の Down は最小値をさす)
						Point downRight = info.Pane.PanePointToControlPoint(new Point(plotArea.Right, plotArea.Bottom));
						// A positive bottom margin extends the band downward by that many pixels:
						// with a margin of 20, an inner bottom at control Y 300 becomes 320.
						if (0 < m_pane.PlotArea.BottomMargin)
						{
							// MASSPEC-2747 下側を一番下の補助軸まで表示する
							downRight.Y += m_pane.PlotArea.BottomMargin;
						}

						// 表示するラバーバンド
						RubberBand = new BoxRubberBand(startPoint, new Rectangle(
							topLeft.X, topLeft.Y, downRight.X - topLeft.X, downRight.Y - topLeft.Y));
						return;
					}
				}
			}

			// 操作を無効化
			Pop();

		}

		/// <summary>
		/// ドラッグを終了したときの処理を行います。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="e"></param>
		public override void OnDragEnd(PlotControl control, MouseEventArgs e)
		{
			base.OnDragEnd(control, e);

			// 範囲指しであればズームを行います。
			BoxRubberBand rubberBand = (BoxRubberBand)RubberBand;
			if (rubberBand != null && m_pane != null)
			{
				// Band points are control coordinates; each is mapped to pane coordinates and then
				// to data values through the pane's own axes.
				Point start = m_pane.ControlPointToPanePoint(rubberBand.StartPoint);
				double startX = m_pane.AxisX.CoordinateToData(start.X);
				double startY = m_pane.AxisY.CoordinateToData(start.Y);

				Point last = m_pane.ControlPointToPanePoint(rubberBand.LastPoint);
				double lastX = m_pane.AxisX.CoordinateToData(last.X);
				double lastY = m_pane.AxisY.CoordinateToData(last.Y);

				// Sorting makes the drag direction irrelevant: dragging from X value 50 to 20
				// gives left 20 and right 50. On Y, top holds the smaller data value and is passed
				// to DoZoom as the minimum.
				double left = Math.Min(startX, lastX);
				double right = Math.Max(startX, lastX);
				double top = Math.Min(startY, lastY);
				double bottom = Math.Max(startY, lastY);

				// Created before any axis changes; it is pushed to ZoomHistory if an axis was
				// zoomed and disposed otherwise.
				ZoomInfo zoomInfo = new ZoomInfo(m_pane.PlotControl);
				bool zoomed = false;
				// An axis zooms only for a positive width that differs from its current range, so
				// a zero-width drag leaves that axis alone. Widths under 0.001 become exactly
				// 0.001 around their midpoint: 10.0002 to 10.0006 has midpoint 10.0004 and becomes
				// 9.9999 to 10.0009.
				if (left < right)
				{
					if (left != m_pane.AxisX.MinValue || right != m_pane.AxisX.MaxValue)
					{
						zoomed = true;
						// CalendarDateTimeAxis 対応
						if (right - left < 0.001)
						{
							// CalendarDateTimeAxis を分解能以上に拡大しようとすると、
							// 幅 0 のチャートとなり何もなくなってしまうので、対処する。
							double medium = (left + right) / 2.0;

							left = medium - 0.0005;
							right = medium + 0.0005;
						}

						DoZoom(m_pane.AxisX, left, right);
					}
				}

				if (top < bottom)
				{
					if (top != m_pane.AxisY.MinValue || bottom != m_pane.AxisY.MaxValue)
					{
						// CalendarDateTimeAxis 対応
						if (bottom - top < 0.001)
						{
							// CalendarDateTimeAxis を分解能以上に拡大しようとすると、
							// 幅 0 のチャートとなり何もなくなってしまうので、対処する。
							double medium = (top + bottom) / 2.0;

							top = medium - 0.0005;
							bottom = medium + 0.0005;
						}

						zoomed = true;
						DoZoom(m_pane.AxisY, top, bottom);
					}
				}

				if (zoomed)
				{
					m_pane.PlotControl.ZoomHistory.Push(zoomInfo);
				}
				else
				{
					zoomInfo.Dispose();

				}

			}

			// 操作を無効化
			Pop();
		}

		/// <summary>
		/// BOX 範囲によってズームを行います。
		/// </summary>
		/// <param name="axis"></param>
		/// <param name="min"></param>
		/// <param name="max"></param>
		protected virtual void DoZoom(Axis axis, double min, double max)
		{
			// 変更前
			if (axis.IsHorizontal)
			{
				// A horizontal axis is clamped to the X limit of the pane's row and column, any
				// other axis to the Y limit: with a limit of 0 to 1000, a request of 250 to 1200
				// becomes 250 to 1000.
				PlotRange limit = m_pane.PlotControl.GetPreferredXRangeLimit(m_pane.Row, m_pane.Column);
				if (min < limit.Min)
				{
					min = limit.Min;
				}

				if (max > limit.Max)
				{
					max = limit.Max;
				}

			}
			else
			{
				PlotRange limit = m_pane.PlotControl.GetPreferredYRangeLimit(m_pane.Row, m_pane.Column);
				if (min < limit.Min)
				{
					min = limit.Min;
				}

				if (max > limit.Max)
				{
					max = limit.Max;
				}
			}

			axis.MinValue = min;
			axis.MaxValue = max;
		}

		/// <summary>
		/// カーソルの形状を変更します。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="hitTestInfo"></param>
		protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
		{
			// The hit-test result is ignored, so during the box zoom the zoom cursor shows
			// anywhere over the control.
			if (null == m_cursor)
			{
				using (var s = new System.IO.MemoryStream(global::Agilent.MassMelvavelmetry.GUI.Plot.Properties.Resources.ZOOM))
				{
					m_cursor = new Cursor(s);
				}
			}

			control.Cursor = m_cursor;
		}

	}

}
