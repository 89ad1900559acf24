/*
 * Default mouse handling for a PlotControl, which subclasses extend. Mouse down records the point
 * and button, sets the cursor, focuses the control and captures the mouse. A move beyond DragSize
 * starts a drag at the recorded point, and mouse up ends it, releases capture and, after a right
 * click without a drag, opens the context menu. A drag start is hit-tested and dispatched: a right
 * drag in the plot area pushes a box zoom, and axis drags push a shift (left button) or stretch
 * (right button) manipulator. The wheel pages rows, and a left double click on an axis auto-scales
 * it with a ZoomInfo pushed to ZoomHistory.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// イベントハンドラベース。
	/// <para>マウスのドラッグや、マウスによるページスクロール等の基本的動作を定義しています。</para>
	/// <para>以下の振る舞いはサブクラスによって変更できます。</para>
	/// <list type="bullet">
	/// <item><term>ポインタの形状</term></item>
	/// <item><term>操作の有効無効、実装内容</term></item>
	/// </list>
	/// </summary>
	public class PlotEventManipulatorBase : EventManipulator
	{
		// 軸上ドラッグ判定の有効幅
		protected const int TrapSize = 3;

		/// <summary>
		/// Position and button of the last mouse down; they serve as the drag start point and as
		/// the hit-test point and button check for double clicks.
		/// </summary>
		private Point m_lastPoint;
		private MouseButtons m_lastButton;

		// ドラッグ中フラグ
		private bool m_dragging;

		// ドラッグと判定する幅
		private int m_dragSize = 4;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="context"></param>
		public PlotEventManipulatorBase(IEventContext context)
			: base(context)
		{

		}

		/// <summary>
		/// リソースの解放。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			try
			{
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// 垂直方向軸の移動に使用する形状。
		/// </summary>
		public static Cursor VerticalShiftCursor
		{
			get
			{
				// Shift cursors are size arrows and stretch cursors are split cursors;
				// SetControlCursor picks a stretch cursor while the right button is held.
				return Cursors.SizeNS;
			}
		}

		/// <summary>
		/// 横方向軸の移動に使用する形状。
		/// </summary>
		public static Cursor HorizontalShiftCursor
		{
			get
			{
				return Cursors.SizeWE;
			}
		}

		/// <summary>
		/// 垂直方向軸のストレッチに使用する形状。
		/// </summary>
		public static Cursor VerticalStretchCursor
		{
			get
			{
				return Cursors.HSplit;
			}
		}

		/// <summary>
		/// 水平方向軸のストレッチに使用する形状。
		/// </summary>
		public static Cursor HorizontalStretchCursor
		{
			get
			{
				return Cursors.VSplit;
			}
		}

		/// <summary>
		/// ドラッグ中かどうかを取得、設定します。
		/// </summary>
		protected bool Dragging
		{
			get
			{
				return m_dragging;
			}
			set
			{
				// BoxZoomEventManipulator sets this itself in OnDragStart, so the following mouse
				// up reaches OnDragEnd.
				m_dragging = value;
			}
		}

		/// <summary>
		/// マウスの最終ボタンを取得します。
		/// </summary>
		protected MouseButtons LastButton
		{
			get
			{
				return m_lastButton;
			}
		}

		/// <summary>
		/// マウスの最終ポイントを取得します。
		/// </summary>
		protected Point LastPoint
		{
			get
			{
				return m_lastPoint;
			}
		}

		/// <summary>
		/// ドラッグ開始を判定する移動距離を設定または取得します。
		/// </summary>
		protected int DragSize
		{
			get
			{
				return m_dragSize;
			}
			set
			{
				m_dragSize = value;
			}
		}

		/// <summary>
		/// コントロール上でマウスがダウンしたときの処理。
		/// <para>ドラッグ開始の準備をします。</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
			base.OnMouseDown(sender, e);

			if (e == null)
			{
				throw new ArgumentNullException("e");

			}

			PlotControl control = sender as PlotControl;
			if (control == null)
			{
				return;
			}

			// Recorded before any drag, so OnMouseMove measures distance from here and
			// OnDoubleClick can hit-test this point, because double-click events carry no
			// position.
			m_lastButton = e.Button;
			m_lastPoint = new Point(e.X, e.Y);

			// 適切なポインタに変更


			SetControlCursor(control, m_lastPoint);

			// キーボードフォーカスをコントロールに移動します。
			control.Focus();

			// マウスをコントロールに対して拘束します。
			control.Capture = true;

		}

		/// <summary>
		/// コントロール上でマウスが移動したときの処理。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			base.OnMouseMove(sender, e);

			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			PlotControl control = sender as PlotControl;
			if (control == null)
			{
				return;
			}

			// 軸上であるならばポインタの形状を変更
			SetControlCursor(control, new Point(e.X, e.Y));

			// ドラッグ判定
			if (!m_dragging && control.Capture)
			{
				// ドラッグ判定
				if (DragSize < Math.Abs(e.X - m_lastPoint.X) ||
					DragSize < Math.Abs(e.Y - m_lastPoint.Y))
				{
					// The threshold is strict and per axis: with DragSize 4 and a press at (100,
					// 50), a move to (105, 52) starts the drag, while a move to (104, 54) does
					// not. The drag starts at the press point, and the return skips the end check
					// for this move.
					m_dragging = true;
					OnDragStart(control, m_lastPoint, e);
					return;
				}


			}

			// ドラッグ終了判定
			if (m_dragging && !control.Capture)
			{
				// Losing capture while a drag is flagged also ends the drag, without a mouse up.
				OnDragEnd(control, e);
			}
		}

		/// <summary>
		/// コントロール上でマウスがアップしたときの処理。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			// The flag is read before OnDragEnd clears it, so a right release that ends a drag
			// does not open the context menu.
			bool dragging = this.Dragging;

			PlotControl control = sender as PlotControl;
			if (control == null)
			{
				return;
			}

			// マウスをコントロールに対して拘束解除
			if (m_dragging)
			{
				OnDragEnd(control, e);

			}

			// マウスをコントロールに対して拘束解除
			if (control.Capture)
			{
				control.Capture = false;
			}

			// ドラッグでなければ右クリックでポップアップメニューを開く
			if (!dragging &&
				MouseButtons.Right == e.Button)
			{
				control.ShowContextMenu();
			}

		}

		/// <summary>
		/// ドラッグが開始されたときの処理。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="startPoint"></param>
		/// <param name="e"></param>
		public virtual void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

			// The drag is marked even when the press point hits nothing.
			m_dragging = true;
			// ヒットテスト
			HitTestInfo info = control.HitTest(startPoint);
			if (info == null)
			{
				return;
			}

			// Title and plot area go to the virtual OnDragTitle and OnDragPlotArea. Pane axes need
			// a pane, and linked axes are looked up by the hit column or row, with an out-of-range
			// index ignored. Other hit types do nothing.
			switch (info.Type)
			{
				case HitTestType.TopTitle:
				{
					OnDragTitle(control, startPoint, info, e);
					break;
				}

				case HitTestType.PlotArea:
				{
					OnDragPlotArea(control, startPoint, info, e);
					break;
				}

				case HitTestType.XAxis:
				{
					if (null != info.Pane)
					{
						OnDragAxis(control, startPoint, info.Pane.AxisX, e);
					}

					break;
				}

				case HitTestType.YAxis:
				{
					if (null != info.Pane)
					{
						OnDragAxis(control, startPoint, info.Pane.AxisY, e);
					}

					break;
				}

				case HitTestType.Y2Axis:
				{
					if (null != info.Pane)
					{
						OnDragAxis(control, startPoint, info.Pane.AxisY2, e);
					}

					break;
				}

				case HitTestType.LinkedXAxis:
				{
					if (0 <= info.Column &&
						info.Column < control.LinkedAxesX.Count)
					{
						OnDragAxis(control, startPoint, control.LinkedAxesX[info.Column], e);
					}

					break;
				}

				case HitTestType.LinkedYAxis:
				{
					if (0 <= info.Row &&
						info.Row < control.LinkedAxesY.Count)
					{
						OnDragAxis(control, startPoint, control.LinkedAxesY[info.Row], e);
					}

					break;
				}

				case HitTestType.LinkedY2Axis:
				{
					if (0 <= info.Row &&
						info.Row < control.LinkedAxesY2.Count)
					{
						OnDragAxis(control, startPoint, control.LinkedAxesY2[info.Row], e);
					}

					break;
				}
			}
		}

		/// <summary>
		/// ドラッグが終了したときの処理。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="e"></param>
		public virtual void OnDragEnd(PlotControl control, MouseEventArgs e)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

			// Subclass overrides call this first, so the flag and capture are cleared before their
			// own end handling.
			m_dragging = false;

			// マウスをコントロールに対して拘束解除
			control.Capture = false;
		}


		/// <summary>
		/// コントロール上でマウスのホイールが動いた時の処理。
		/// <para>プロットで行を確認する場合にページスクロールを行います。</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnMouseWheel(object sender, MouseEventArgs e)
		{
			base.OnMouseWheel(sender, e);

			if (e == null)
			{
				throw new ArgumentNullException("e");
			}

			PlotControl control = sender as PlotControl;
			// While Ctrl is held, the wheel does nothing here.
			if ((Control.ModifierKeys & Keys.Control) != 0)
			{
				// zoom control
				return;

			}

			// Paging needs no modifier keys and more pane rows than fit on one page.
			if (Keys.None == Control.ModifierKeys &&
				control.Panes.RowCount > control.NumRowsPerPage)
			{
				// ページスクロール
				int deltaPage = e.Delta / SystemInformation.MouseWheelScrollDelta;
				int nextRow = control.FirstVisibleRow - deltaPage;
				if (nextRow < 0) nextRow = 0;

				if (nextRow > control.Panes.RowCount - control.NumRowsPerPage)
				{
					nextRow = control.Panes.RowCount - control.NumRowsPerPage;
				}

				control.FirstVisibleRow = nextRow;

				return;

			}
		}

		/// <summary>
		/// ダブルクリックされたときの処理。
		/// <para>以下の範囲はオートスケールを行います。</para>
		/// <list type="bullet">
		/// <item><term>軸</term></item>
		/// <item><term>連動軸</term></item>
		/// </list>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnDoubleClick(object sender, EventArgs e)
		{
			base.OnDoubleClick(sender, e);

			// Auto-scaling happens only when the last press was the left button.
			if (MouseButtons.Left == m_lastButton)
			{
				PlotControl control = sender as PlotControl;
				if (control == null)
				{
					return;
				}

				HitTestInfo info = control.HitTest(m_lastPoint);
				if (info == null)
				{
					return;
				}

				// Marker hits do nothing. Linked axes are chosen by the hit column (X) or row (Y,
				// Y2) and skipped when out of range, and pane axes need a pane. For each scaled
				// axis, a ZoomInfo is created before AutoScale and pushed to ZoomHistory after it.
				switch (info.Type)
				{
					case HitTestType.XAxisMarker:
					{
						break;
					}

					case HitTestType.YAxisMarker:
					{
						break;
					}

					case HitTestType.LinkedXAxis:
					{
						if (0 > info.Column ||
							info.Column >= control.LinkedAxesX.Count)
						{
							break;
						}

						ZoomInfo zoom = new ZoomInfo(control);
						control.LinkedAxesX[info.Column].AutoScale();
						control.ZoomHistory.Push(zoom);

						break;
					}

					case HitTestType.LinkedYAxis:
					{
						if (0 > info.Row ||
							info.Row >= control.LinkedAxesY.Count)
						{
							break;
						}

						ZoomInfo zoom = new ZoomInfo(control);
						control.LinkedAxesY[info.Row].AutoScale();
						control.ZoomHistory.Push(zoom);

						break;
					}

					case HitTestType.LinkedY2Axis:
					{
						if (0 > info.Row ||
							info.Row >= control.LinkedAxesY2.Count)
						{
							break;
						}

						ZoomInfo zoom = new ZoomInfo(control);
						control.LinkedAxesY2[info.Row].AutoScale();
						control.ZoomHistory.Push(zoom);

						break;
					}

					case HitTestType.XAxis:
					{
						if (null != info.Pane)
						{
							ZoomInfo zoom = new ZoomInfo(control);
							info.Pane.AxisX.AutoScale();
							control.ZoomHistory.Push(zoom);
						}

						break;
					}

					case HitTestType.YAxis:
					{
						if (null != info.Pane)
						{
							ZoomInfo zoom = new ZoomInfo(control);
							info.Pane.AxisY.AutoScale();
							control.ZoomHistory.Push(zoom);
						}

						break;
					}

					case HitTestType.Y2Axis:
					{
						if (null != info.Pane)
						{
							ZoomInfo zoom = new ZoomInfo(control);
							info.Pane.AxisY2.AutoScale();
							control.ZoomHistory.Push(zoom);
						}

						break;
					}
				}
			}
		}

		/// <summary>
		/// カーソルの形状を変更します。
		/// <para>このメソッドでオーバーライドしない場合は <see cref="SetControlCursor(PlotControl,HitTestInfo)"/> で処理を行います。</para>
		/// </summary>
		/// <param name="control"></param>
		/// <param name="point"></param>
		protected virtual void SetControlCursor(PlotControl control, Point point)
		{
			// Subclasses can override this overload to decide by position, as
			// ManualIntegrationEventManipulator does, or the HitTestInfo overload, as
			// BoxZoomEventManipulator does.
			HitTestInfo info = control.HitTest(point);

			SetControlCursor(control, info);
		}

		/// <summary>
		/// カーソルの形状を変更します。
		/// <para>このメソッドが呼び出されるのはマウスがダウンしたとき、及びマウスが移動したときです。</para>
		/// </summary>
		/// <param name="control"></param>
		/// <param name="hitTestInfo"></param>
		protected virtual void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

			// The default cursor stays for no hit, marker hits and unlisted types. Axis hits use
			// the live button state: with the right button held, an X axis shows the vertical
			// split and a Y, Y2 or linked Y axis the horizontal split; otherwise they show the
			// matching size arrows.
			Cursor cursor = Cursors.Default;

			if (hitTestInfo != null)
			{
				switch (hitTestInfo.Type)
				{
					case HitTestType.XAxisMarker:
					case HitTestType.YAxisMarker:
					{
						break;
					}

					case HitTestType.XAxis:
					case HitTestType.LinkedXAxis:
					{
						if (MouseButtons.Right == Control.MouseButtons)
						{
							cursor = HorizontalStretchCursor;

						}
						else
						{
							cursor = HorizontalShiftCursor;

						}

						break;
					}

					case HitTestType.YAxis:
					case HitTestType.Y2Axis:
					case HitTestType.LinkedYAxis:
					case HitTestType.LinkedY2Axis:
					{
						if (MouseButtons.Right == Control.MouseButtons)
						{
							cursor = VerticalStretchCursor;

						}
						else
						{
							cursor = VerticalShiftCursor;
						}
						break;
					}
				}
			}

			control.Cursor = cursor;
		}

		/// <summary>
		/// 描画領域上をドラッグ開始したときの処理を行います。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="startPoint"></param>
		/// <param name="hitTestInfo"></param>
		/// <param name="e"></param>
		protected virtual void OnDragPlotArea(PlotControl control, Point startPoint, HitTestInfo hitTestInfo, MouseEventArgs e)
		{
			// 範囲指定
			if (MouseButtons.Right == e.Button)
			{
				// Only a right drag starts a box zoom. The new manipulator is pushed and then
				// given OnDragStart directly, because the mouse move that began the drag went to
				// this manipulator. A null from the factory skips the box zoom.
				BoxZoomEventManipulator manipulator = CreateBoxZoomEventManipulator();
				if (manipulator != null)
				{
					manipulator.Push();
					manipulator.OnDragStart(control, startPoint, e);
				}
			}
		}

		/// <summary>
		/// 軸をドラッグ開始したときの処理を行います。
		/// <para>左クリックと右クリックで異なる処理を行います。</para>
		/// </summary>
		/// <param name="control"></param>
		/// <param name="startPoint"></param>
		/// <param name="axis"></param>
		/// <param name="e"></param>
		protected virtual void OnDragAxis(PlotControl control, Point startPoint, Axis axis, MouseEventArgs e)
		{
			if (axis == null)
			{
				return;
			}

			EventManipulator manipulator = null;

			// メソッド引数のButtonではドラッグ判定が出来ないので操作しながらボタンを変更していると問題が生じる

			// シフト
			if (MouseButtons.Left == e.Button)
			{
				// A left drag shifts the axis and a right drag stretches it; other buttons, or a
				// null from a factory, push nothing.
				manipulator = CreateShiftEventManipulator(axis, startPoint);

				// ストレッチ
			}
			else if (MouseButtons.Right == e.Button)
			{
				manipulator = CreateStretchEventManipulator(axis, startPoint);
			}

			// 操作を有効化
			if (manipulator != null)
			{
				manipulator.Push();
			}
		}

		/// <summary>
		/// タイトル上をドラッグ開始したときの処理を行います。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="startPoint"></param>
		/// <param name="hitTestInfo"></param>
		/// <param name="e"></param>
		protected virtual void OnDragTitle(PlotControl control, Point startPoint, HitTestInfo hitTestInfo, MouseEventArgs e)
		{
		}

		/// <summary>
		/// BOX ズームを行うイベントハンドラのインスタンスを生成します。
		/// </summary>
		/// <returns></returns>
		protected virtual BoxZoomEventManipulator CreateBoxZoomEventManipulator()
		{
			// These factories are virtual so subclasses can substitute manipulators; each one
			// shares this EventContext.
			return new BoxZoomEventManipulator(EventContext);
		}

		/// <summary>
		/// 軸の水平垂直シフトを行うイベントハンドラのインスタンスを生成します。
		/// </summary>
		/// <param name="axis"></param>
		/// <param name="startPoint"></param>
		/// <returns></returns>
		protected virtual EventManipulator CreateShiftEventManipulator(Axis axis, Point startPoint)
		{
			return new ShiftEventManipulator(EventContext, axis, startPoint);
		}

		/// <summary>
		/// 軸の水平垂直ストレッチを行うイベントハンドラのインスタンスを生成します。
		/// </summary>
		/// <param name="axis"></param>
		/// <param name="startPoint"></param>
		/// <returns></returns>
		protected virtual EventManipulator CreateStretchEventManipulator(Axis axis, Point startPoint)
		{
			return new StretchEventManipulator(EventContext, axis, startPoint);
		}

	}

}
