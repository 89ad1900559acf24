namespace Agilent.MassMelvavelmetry.Icpms
{
	using System.Diagnostics;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinToolbars;

	/// <summary>
	/// Forwards toolbar events to the owning ToolbarsManagerBase after the base class has raised
	/// them.
	/// </summary>
	internal class UltraToolbarsManagerWrap : UltraToolbarsManager
	{
		private const string CatBase = "UltraToolbarsManagerWrap";
		private const string CatEnter = "[Enter]UltraToolbarsManagerWrap";
		private const string CatFinish = "[Finish]UltraToolbarsManagerWrap";
		private const string CatInfo = "[Info]UltraToolbarsManagerWrap";

		private ToolbarsManagerBase m_manager;

		internal UltraToolbarsManagerWrap(ToolbarsManagerBase manager)
		{
			m_manager = manager;
		}

		~UltraToolbarsManagerWrap()
		{
		}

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

		internal ToolbarsManagerBase Manager
		{
			get { return m_manager; }
		}

		#region Event handlers
		protected override void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
		{
			// Base runs first so ordinary event subscribers see the event before the manager does.
			base.OnBeforeToolDropdown(e);
			m_manager.BeforeToolDropdown(e);
		}

		protected override void OnAfterToolCloseup(ToolDropdownEventArgs e)
		{
			base.OnAfterToolCloseup(e);
			m_manager.AfterToolCloseup(e);
		}

		protected override void OnToolClick(ToolClickEventArgs e)
		{
			base.OnToolClick(e);
			m_manager.ToolClick(e);
		}

		protected override void OnToolValueChanged(ToolEventArgs e)
		{
			base.OnToolValueChanged(e);
			m_manager.ToolValueChanged(e);
		}

		protected override void OnBeforeShortcutKeyProcessed(BeforeShortcutKeyProcessedEventArgs e)
		{
			base.OnBeforeShortcutKeyProcessed (e);
			// Some tools doesn't respond well when accelerator key is pressed. 
			// All shortcut keys are disabled while a tool menu is dropped down.

			if (m_manager.IsMenuDropDown)
			{
				try
				{
					e.Cancel = true;
				}
				finally
				{
					Trace.WriteLineIf(ts.TraceInfo, "Shortcut key is canceled", CatInfo);
				}
			}
			else
			{
				// Only tools whose shortcut is exactly Del are cancelled when no menu is open.
				if (System.Windows.Forms.Shortcut.Del == e.Tool.SharedProps.Shortcut)
				{	// Canceled to prevent ineffective change indication that happens when 
					// key is pressed while a text box tool is entered in edit mode.
					e.Cancel = true;
				}
			}
		}
		#endregion Event handlers
	}
}
