/*
 * Builds a "View.Toolbars" popup menu with one check button per toolbar, and shows or hides a
 * toolbar when its button is executed. Each button id has the form
 * "View.Toolbars.<pane>.<toolbar>". The pane part is "Main" for main-window toolbars or one of
 * four pane names, and SetState and Execute parse the id back to find the toolbar. The first
 * SetState on the popup fills it and registers this handler for dropdown events, and Dropdown then
 * clears and rebuilds the items every time the menu opens. SetState sets each button's enabled and
 * checked state from the visibility of its pane and toolbar.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Implements IToolHandler for ICP-Quant Tools toolbar.
	/// </summary>
	public class ToolbarsToolHandler : IToolHandler, IToolBeforeDropdownHandler
	{
		/// <summary>
		/// Set by the first SetState on the popup, so the first menu fill and the dropdown
		/// registration happen once per handler instance.
		/// </summary>
		bool m_initialized;

		#region IToolHandler Members

		void IToolHandler.SetState(IToolState toolState, object objUiState)
		{
			IUiState uiState = objUiState as IUiState;
			switch (toolState.Id)
			{
				case "View.Toolbars":
					toolState.Enabled = true;

					IPopupMenuToolState popup = toolState as IPopupMenuToolState;
					if (popup != null && !m_initialized)
					{
						// With this registration in place, Dropdown rebuilds the items each time
						// the menu opens, which picks up toolbars added since the last fill.
						popup.BeforeToolDropdown(this, true);
						popup.Clear();
						this.SetupToolbarsMenus(popup, uiState);
						m_initialized = true;
					}
					break;

				default:
					ICheckToolState check = toolState as ICheckToolState;
					// For example, "View.Toolbars.CalCurvePane.Std" gives "CalCurvePane", and an
					// id with fewer than four dot-separated parts gives null.
					string paneId = this.GetPaneIdFromToolId(uiState, toolState.Id);

					// A pane toolbar can be toggled only while its pane exists and is visible, so
					// a hidden pane disables and unchecks the item and stops here.
					if ("Main" != paneId)
					{
						IPane pane = uiState.GetPane(paneId);
						if (pane == null || !pane.Visible)
						{
							toolState.Enabled = false;
							if (check != null)
							{
								check.Checked = false;
							}
							return;
						}
					}

					IToolbar toolbar = this.GetToolbarFromToolId(uiState, toolState.Id);
					if (toolbar != null)
					{
						toolState.Enabled = true;
						if (check != null)
						{
							// The check mark follows the toolbar's current visibility, so after
							// Execute toggles it, the next SetState shows the new state.
							check.Checked = toolbar.Visible;
						}
					}
					else
					{
						toolState.Enabled = false;
						check.Checked = false;
					}
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object objUiState)
		{
			IUiState uiState = objUiState as IUiState;
			// Only ids that resolve to a toolbar have any effect, and the popup's own three-part
			// id resolves to null.
			IToolbar toolbar = this.GetToolbarFromToolId(uiState, toolState.Id);
			if (toolbar != null)
			{
				// toggle toolbar visibility
				toolbar.Visible = !toolbar.Visible;
			}
		}

		#endregion

		#region IToolBeforeDropdownHandler Members

		void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object objUiState)
		{
			if ("View.Toolbars" == toolState.Id)
			{
				IPopupMenuToolState popup = toolState as IPopupMenuToolState;
				if (popup != null)
				{
					popup.Clear();

					IUiState uiState = objUiState as IUiState;
					if (uiState != null)
					{
						this.SetupToolbarsMenus(popup, uiState);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Adds main-window toolbars other than the menu bar first, then the toolbars of four
		/// panes, giving each an id in the form GetToolbarFromToolId parses.
		/// </summary>
		private void SetupToolbarsMenus(IPopupMenuToolState popup, IUiState uiState)
		{
			// Add menu items for the main toolbars

			foreach (string toolbarId in uiState.ToolbarIds)
			{
				IToolbar toolbar = uiState.GetToolbar(toolbarId);
				if (toolbar != null && !toolbar.IsMenuBar)
				{
					var id = new StringBuilder("View.Toolbars");
					id.Append('.');
					id.Append("Main");
					id.Append('.');
					id.Append(toolbarId);

					MenuDefinition menuDef = new CheckButtonDefinition
					{
						Id = id.ToString(),
						Caption = toolbar.Caption,
						Category = "View",
						Customizable = false
					};

					popup.Add(menuDef, this);
				}
			}

			// Add menu items for pane toolbars

			this.SetupPaneToolbarsMenus(popup, uiState, uiState.WorktablePane, "WorktablePane");
			this.SetupPaneToolbarsMenus(popup, uiState, uiState.ChromSpecPane, "ChromSpecPane");
			this.SetupPaneToolbarsMenus(popup, uiState, uiState.CalCurvePane, "CalCurvePane");
			this.SetupPaneToolbarsMenus(popup, uiState, uiState.MethodTablePane, "MethodTablePane");
		}

		void SetupPaneToolbarsMenus(IPopupMenuToolState popup, IUiState uiState, IPane pane, string paneId)
		{
			// A separator goes in once, before this pane's first toolbar, and only if the menu
			// already holds items, so a pane with no toolbars adds nothing at all.
			bool needSep = 0 < popup.Count;
			foreach (string toolbarId in pane.GetToolbarIds())
			{
				IToolbar toolbar = pane.GetToolbar(toolbarId);
				if (toolbar != null)
				{
					var id = new StringBuilder("View.Toolbars");
					id.Append('.');
					id.Append(paneId);
					id.Append('.');
					id.Append(toolbarId);

					if (needSep)
					{
						SeparatorDefinition sepDef = new SeparatorDefinition();
						popup.Add(sepDef);
						needSep = false;
					}

					MenuDefinition menuDef = new CheckButtonDefinition
					{
						Id = id.ToString(),
						Caption = toolbar.Caption,
						Category = "View",
						Customizable = false
					};

					popup.Add(menuDef, this);
				}
			}
		}

		string GetPaneIdFromToolId(IUiState uiState, string toolId)
		{
			string[] subs = toolId.Split('.');

			// "View.Toolbars.paneId.toolbarId"
			if (3 < subs.Length)
			{
				return subs[2];
			}
			return null;
		}

		IToolbar GetToolbarFromToolId(IUiState uiState, string toolId)
		{
			string[] subs = toolId.Split('.');

			// "View.Toolbars.paneId.toolbarId"
			if (3 < subs.Length)
			{
				string paneId = subs[2];

				// join subs[3]... again using the '.' delimiter
				StringBuilder buff = new StringBuilder(subs[3]);
				for (int i = 4; i < subs.Length; ++i)
				{
					buff.Append('.');
					buff.Append(subs[i]);
				}
				string toolbarId = buff.ToString();

				// An unknown pane name falls through to null, which SetState treats as a disabled,
				// unchecked item.
				if ("Main" == paneId)
				{
					return uiState.GetToolbar(toolbarId);
				}
				else if ("WorktablePane" == paneId)
				{
					return uiState.WorktablePane.GetToolbar(toolbarId);
				}
				else if ("ChromSpecPane" == paneId)
				{
					return uiState.ChromSpecPane.GetToolbar(toolbarId);
				}
				else if ("CalCurvePane" == paneId)
				{
					return uiState.CalCurvePane.GetToolbar(toolbarId);
				}
				else if ("MethodTablePane" == paneId)
				{
					return uiState.MethodTablePane.GetToolbar(toolbarId);
				}
			}
			return null;
		}
	}
}
