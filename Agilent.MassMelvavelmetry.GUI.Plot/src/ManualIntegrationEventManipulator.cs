/*
 * Lets the user edit a manual integration by dragging inside a pane's inner plot area. A drag
 * starts only if this manipulator is still on top of the event context after the base drag
 * handling, and only where IManualIntegration.HitTest reports a target. StartIntegration is then
 * called and a ManualIntegrationRubberBand follows the pointer. While the band exists, key presses
 * and releases redraw it at the pointer. At drag end, EndIntegration receives the saved pane and
 * start point together with the release point and the modifier keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// マニュアル積分の解析を行うためのマウスによる操作イベントを処理します。
	/// </summary>
	public class ManualIntegrationEventManipulator : PlotEventManipulatorBase
	{
		/// <summary>
		/// Integration model that is also handed to every rubber band created here; all hit tests,
		/// previews and updates go through it.
		/// </summary>
		private IManualIntegration m_manualIntegration;
		private Cursor m_cursDefault;
		private Cursor m_cursMovePoint;

		/// <summary>
		/// Pane and start point are saved in OnDragStart for EndIntegration and reset to null and
		/// Point.Empty afterwards.
		/// </summary>
		private Pane m_pane;
		private Point m_startPoint;

		/// <summary>
		/// 新規インスタンスを生成します。
		/// </summary>
		/// <param name="context"></param>
		/// <param name="manualIntegration"></param>
		public ManualIntegrationEventManipulator(IEventContext context, IManualIntegration manualIntegration)
			: base(context)
		{
			m_manualIntegration = manualIntegration;
		}

		/// <summary>
		/// リソースを解放します。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (null != m_cursDefault)
					{
						m_cursDefault.Dispose();
						m_cursDefault = null;
					}

					if (null != m_cursMovePoint)
					{
						m_cursMovePoint.Dispose();
						m_cursMovePoint = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// ラバーバンドを生成します。
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="startPoint"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		protected virtual RubberBand CreateRubberBand(Pane pane, Point startPoint, ManualIntegrationType type)
		{
			// Start and end point targets get the move-point cursor; any other type, including
			// NewPeak, gets the default manual integration cursor.
			Cursor cursor = null;
			switch (type)
			{
				case ManualIntegrationType.StartPoint:
				case ManualIntegrationType.EndPoint:
				{
					cursor = MovePointCursor;
					break;
				}

				default:
				{
					cursor = DefaultCursor;
					break;
				}
			}

			return new ManualIntegrationRubberBand(m_manualIntegration, pane, startPoint, cursor);
		}
		/// <summary>
		/// デフォルトのカーソル。
		/// </summary>
		protected virtual Cursor DefaultCursor
		{
			get
			{
				// Each cursor is built from its resource on first use, cached for later calls and
				// freed in Dispose.
				if (null == m_cursDefault)
				{
					using (var s = new System.IO.MemoryStream(global::Agilent.MassMelvavelmetry.GUI.Plot.Properties.Resources.MANUALINTEGRATION))
					{
						m_cursDefault = new Cursor(s);
					}
				}

				return m_cursDefault;
			}
		}

		/// <summary>
		/// カーソルを移動したときのカーソル。
		/// </summary>
		protected virtual Cursor MovePointCursor
		{
			get
			{
				if (null == m_cursMovePoint)
				{
					using (var s = new System.IO.MemoryStream(global::Agilent.MassMelvavelmetry.GUI.Plot.Properties.Resources.MOVEPEAKBASELINEPOINT))
					{
						m_cursMovePoint = new Cursor(s);
					}
				}

				return m_cursMovePoint;
			}
		}

		/// <summary>
		/// カーソルの形状を設定します。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="point"></param>
		protected override void SetControlCursor(PlotControl control, Point point)
		{
			// While a band is active, its MoveTo sets the cursor, so this method leaves the cursor
			// unchanged.
			if (null != this.RubberBand)
			{
				// 操作中
				return;
			}

			Pane pane = control.PaneFromPoint(point);
			if (pane != null)
			{
				Point panePoint = pane.ControlPointToPanePoint(point);
				if (pane.PlotArea.InnerBounds.Contains(panePoint))
				{
					// Inside the inner plot area the cursor follows the hit test, with Cursors.No
					// where there is nothing to edit. Outside that area, or for a type not listed,
					// the base hit-test cursor (axis shift or stretch) is used.
					switch (m_manualIntegration.HitTest(pane, point))
					{
						case ManualIntegrationType.None:
						{
							control.Cursor = Cursors.No;
							return;
						}

						case ManualIntegrationType.StartPoint:
						case ManualIntegrationType.EndPoint:
						{
							control.Cursor = MovePointCursor;
							return;
						}

						case ManualIntegrationType.NewPeak:
						{
							control.Cursor = DefaultCursor;
							return;
						}
					}
				}
			}

			base.SetControlCursor(control, point);
		}

		/// <summary>
		/// キーがダウンしたときの処理を行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnKeyDown(object sender, KeyEventArgs e)
		{
			base.OnKeyDown(sender, e);
			// Key changes call MoveTo at the current pointer position. MoveTo redraws whenever the
			// current modifier keys differ from those the band captured, even if the mouse has not
			// moved.
			if (null != this.RubberBand)
			{
				Control ctrl = sender as Control;
				if (ctrl == null)
				{
					return;
				}

				Point position = ctrl.PointToClient(Cursor.Position);
				this.RubberBand.MoveTo(ctrl, position);
			}
		}

		/// <summary>
		/// キーがアップしたときの処理を行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnKeyUp(object sender, KeyEventArgs e)
		{
			base.OnKeyUp(sender, e);

			if (null != this.RubberBand)
			{
				Control ctrl = sender as Control;
				if (ctrl == null)
				{
					return;
				}

				Point position = ctrl.PointToClient(Cursor.Position);
				this.RubberBand.MoveTo(ctrl, position);
			}
		}

		/// <summary>
		/// ドラッグを開始したときの処理を行います。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="startPoint"></param>
		/// <param name="e"></param>
		public override void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
		{
			// The base call runs first and may push another manipulator: a box zoom for a right
			// drag in the plot area, or a shift or stretch for an axis. The Top check then drops
			// the integration drag so that operation takes over.
			base.OnDragStart(control, startPoint, e);

			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

			if (!object.ReferenceEquals(this, this.EventContext.Top))
			{
				// もう他の操作が割り込んでいる
				return;
			}

			Pane pane = control.PaneFromPoint(startPoint);
			if (pane == null)
			{
				return;
			}

			// パーツ以外をドラックしていなかったら操作を行わない
			Point panePoint = pane.ControlPointToPanePoint(startPoint);
			if (!pane.PlotArea.InnerBounds.Contains(panePoint))
			{
				return;
			}

			// 操作対象でなければ操作しない
			ManualIntegrationType type = m_manualIntegration.HitTest(pane, startPoint);
			if (type == ManualIntegrationType.None)
			{
				return;
			}

			// 内容を更新
			m_manualIntegration.StartIntegration(pane, startPoint, Control.ModifierKeys);

			m_pane = pane;
			m_startPoint = startPoint;

			// 表示するラバーバンド
			this.RubberBand = CreateRubberBand(pane, startPoint, type);
		}

		/// <summary>
		/// ドラッグを終了したときの処理を行います。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="e"></param>
		public override void OnDragEnd(PlotControl control, MouseEventArgs e)
		{
			base.OnDragEnd(control, e);

			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// A band exists only if OnDragStart reached StartIntegration, so EndIntegration runs
			// once per started integration. The band is cleared first, and the release point is
			// taken from e in control coordinates.
			if (null != this.RubberBand)
			{
				this.RubberBand = null;

				m_manualIntegration.EndIntegration(m_pane, m_startPoint, new Point(e.X, e.Y), Control.ModifierKeys);
				m_pane = null;
				m_startPoint = Point.Empty;

			}
		}
	}
}
