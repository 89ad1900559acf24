using System.Windows.Forms;
using Agilent.MassMelvavelmetry.EventManipulating.Model;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// デフォルトのイベント処理ハンドラ。
	/// </summary>
	public class DefaultEventManipulatorBase : PlotEventManipulatorBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="context"></param>
		public DefaultEventManipulatorBase(IEventContext context)
			: base(context)
		{

		}
		/// <summary>
		/// 何もしません。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnKeyDown(object sender, KeyEventArgs e)
		{
		}
	}
}
