/*
 * Draws the live preview of a manual integration edit as an inverted polyline clipped to the
 * pane's inner plot area. The line points come from IManualIntegration.GetRubberBandPoints for the
 * fixed start point and the current pointer. The control's cursor shows the given cursor while the
 * points are valid and Cursors.No otherwise.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// マニュアル積分を行うラバーバンド。
	/// </summary>
	public class ManualIntegrationRubberBand : RubberBand
	{
		private IManualIntegration m_manualIntegration;
		private Pane m_pane;
		private Point m_startPoint;
		private Cursor m_cursor;
		private bool m_valid;
		private Keys m_modifierKeys;

		/// <summary>
		/// インスタンスを生成します。
		/// </summary>
		/// <param name="manualIntegration"></param>
		/// <param name="pane"></param>
		/// <param name="startPoint"></param>
		/// <param name="defaultCursor"></param>
		public ManualIntegrationRubberBand(IManualIntegration manualIntegration, Pane pane, Point startPoint, Cursor defaultCursor)
		{
			m_manualIntegration = manualIntegration;
			m_pane = pane;
			m_cursor = defaultCursor;
			m_startPoint = startPoint;
		}

		/// <summary>
		/// 指定したコントロール中の指定した位置を表示します。
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="position"></param>
		public override void MoveTo(Control ctrl, Point position)
		{
			if (ctrl == null)
			{
				throw new ArgumentNullException("ctrl");
			}

			// A repeat at the same position with unchanged modifier keys is skipped, which avoids
			// redrawing on every key event.
			if (position.Equals(this.LastPoint)
				&& m_modifierKeys == Control.ModifierKeys)
			{
				return;
			}

			// 現在の線を消して新しい色で座標を算出

			m_valid = true;	// 有効

			// 描画を行う
			this.Erase();
			// Erase runs while LastPoint and Control still hold the previous values, and both are
			// updated only after Draw, so the first Draw sees a null Control.
			this.Draw(ctrl, position);

			m_lastPoint = position;
			m_control = ctrl;

			ctrl.Cursor = m_valid ? m_cursor : Cursors.No;	// カーソルは描画後に更新
		}

		/// <summary>
		/// オーバーライドしたサブクラス内で線を描画します。
		/// </summary>
		/// <param name="ctrl">線を描画するコントロールのサイズなど</param>
		/// <param name="point">描画するポイント</param>
		protected override void Draw(Control ctrl, Point point)
		{
			// Modifier keys are captured only on the first Draw and then reused, so
			// GetRubberBandPoints always sees the keys held when the preview began.
			if (this.Control == null)
			{
				// 操作を行ったときに Ctrl キーを押したことを認識できなくなるのを防ぐ
				m_modifierKeys = Control.ModifierKeys;
			}

			Point[] points = m_manualIntegration.GetRubberBandPoints(m_pane, m_startPoint, point, m_modifierKeys);

			// A null result marks the selection invalid and draws nothing, which makes MoveTo show
			// Cursors.No.
			if (null == points)
			{
				// 無効な選択。とりあえず 0 のチェックのみ
				m_valid = false;
				return;
			}

			m_valid = true;
			using (Graphics g = ctrl.CreateGraphics())
			{
				Rectangle innerRect = m_pane.PlotArea.InnerBounds;	// ローカル座標
				// The clip is the inner plot area moved to control coordinates and intersected
				// with any existing clip; the old clip is restored after drawing.
				innerRect.Location = m_pane.PanePointToControlPoint(innerRect.Location);	// コントロール座標に変更
				Region paneRegion = new Region(innerRect);
				Region oldRegion = g.Clip;
				if (oldRegion != null)
				{
					paneRegion.Intersect(oldRegion);
				}

				g.Clip = paneRegion;

				// 線を描く
				for (int i = 1; i < points.Length; ++i)
				{
					// Consecutive points are joined, so n points give n-1 segments, and fewer than
					// two points draw nothing.
					GraphicsHelper.DrawLineInvert(
						g,
						points[i - 1].X, points[i - 1].Y,
						points[i].X,  points[i].Y,
						Color.White);
				}

				g.Clip = oldRegion;
				paneRegion.Dispose();
			}
		}

	}

}
