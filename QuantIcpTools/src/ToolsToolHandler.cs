/*
 * Handles the Tools menu: a data-integrity toggle, a custom action that picks a script file in a
 * dialog, and an Actions popup listing the script files in the configured script folder. The first
 * SetState of "Tools.Actions" registers this handler for dropdown events. Each Dropdown then
 * removes the earlier "Tools.Actions" items and adds a button for each script file, with the id
 * "Tools.Actions.<path>". Execute strips that prefix to recover the path and passes it to
 * RunScript, which traces IO and command errors and shows them to the user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Implements IToolHandler for ICP-Quant IcpTools toolbar.
	/// </summary>
	public sealed class ToolsToolHandler : IToolHandler, IToolBeforeDropdownHandler
	{
		private const string CatError = "[ERROR] ToolsToolHandler";

		/// <summary>
		/// Keeps the dropdown registration to once per instance, and stays false until the tool
		/// state turns out to be an IPopupMenuToolState.
		/// </summary>
		bool m_registerDropdown;

		#region IToolHandler Members

		void IToolHandler.SetState(IToolState toolState, object uiStateObj)
		{
			switch (toolState.Id)
			{
				case "Tools":
				case "Tools.CustomAction":
					toolState.Enabled = true;
					break;

				case "Tools.DataIntegrity":
					ToolUtils.SetCheckToolState(toolState, true, UIConfiguration.DataIntegrity);
					break;

				case "Tools.Actions":
					toolState.Enabled = true;

					// register for before dropdown events
					if (!m_registerDropdown)
					{
						IPopupMenuToolState popup = toolState as IPopupMenuToolState;
						if (popup != null)
						{
							popup.BeforeToolDropdown(this, true);
							m_registerDropdown = true;
						}
					}
					break;

				default:
					// Any id that begins with "Tools.Actions" is enabled, which includes the
					// script buttons added by Dropdown.
					if (0 == toolState.Id.IndexOf("Tools.Actions"))
					{
						toolState.Enabled = true;
					}
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			IUiState uiState = (IUiState)uiStateObj;

			switch (toolState.Id)
			{
				case "Tools.DataIntegrity":
					// toggle state
					UIConfiguration.DataIntegrity = !UIConfiguration.DataIntegrity;
					break;

				case "Tools.CustomAction":
					// Handle Custom action
					ExecuteCustomAction(uiState);
					break;

				default:
					// The trailing dot keeps the popup id "Tools.Actions" itself from being run.
					// Removing 14 characters turns "Tools.Actions.a.txt" into "a.txt".
					if (toolState.Id.IndexOf("Tools.Actions" + '.') == 0)
					{
						string file = toolState.Id.Remove(0, "Tools.Actions".Length + 1);
						RunScript(uiState, file);
					}
					break;
			}
		}

		#endregion

		void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
		{
			IUiState uiState = (IUiState)uiStateObj;

			IPopupMenuToolState popup = toolState as IPopupMenuToolState;
			if (popup == null)
			{
				return;
			}

			// remove previously added menu items
			for (int i = 0; i < popup.Count;)
			{
				IToolState subToolState = popup[i];
				if (subToolState.Id.IndexOf("Tools.Actions") == 0)
				{
					popup.RemoveAt(i);
				}
				else
				{
					++i;
				}
			}

			string scriptFolder = ScriptConfiguration.ScriptFolder;
			using (ScriptFileCollection scriptFiles = new ScriptFileCollection(scriptFolder))
			{
				scriptFiles.Initialize();
				IToolbarsManager toolbarsManager = uiState.ToolbarsManager;
				int toolIndex = 0;
				foreach (ScriptFile scriptFile in scriptFiles)
				{
					string key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", "Tools.Actions", scriptFile.PathName);
					// Any tool already registered under the same key is removed first, so repeated
					// dropdowns re-register it fresh.
					if (toolbarsManager.ContainsTool(key))
					{
						toolbarsManager.RemoveTool(key);
					}

					toolbarsManager.RegisterButton(key, "Tools", scriptFile.Name, scriptFile.Name);

					// Items go in at positions 0, 1, 2 and so on, so the scripts appear at the top
					// in collection order, followed by a separator only when at least one was
					// added.
					popup.Insert(key, toolIndex);
					++toolIndex;
				}
				if (0 < toolIndex)
				{
					popup.InsertSeparator(toolIndex);
				}
			}
		}

		static private void ExecuteCustomAction(IUiState uiState)
		{
			string file;
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				using (new ControlHelpMap(dlg, 25153))
				{
					dlg.ShowHelp = true;

					// initialize directory to ScriptFolder
					string scriptFolder = ScriptConfiguration.ScriptFolder;
					// If the script folder does not exist, the initial directory falls back to
					// null.
					dlg.InitialDirectory = Directory.Exists(scriptFolder) ? scriptFolder : null;

					// select a Script file
					dlg.Filter = string.Format(Properties.Resources.Filter_ScriptFile, ScriptFileCollection.Extension);
					dlg.Title = Properties.Resources.DlgTitle_ScriptFiles;
					// Cancelling returns before file is assigned, so no script runs.
					if (DialogResult.OK != dlg.ShowDialog(uiState.MainFrame))
					{
						return;
					}
					file = dlg.FileName;
				}
			}
			RunScript(uiState, file);
		}

		static private void RunScript(IUiState uiState, string file)
		{
			try
			{
				RunScriptExecuter.ExecuteRunScript(uiState, file);
			}
			catch (IOException ex)
			{
				Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
				uiState.ShowExceptionMessage(ex);
			}
			catch (ApplicationCommandException ex)
			{
				Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
				uiState.ShowExceptionMessage(ex);
			}
			catch (Exception ex)
			{
				// Any other exception is rethrown unless ToolUtils.CheckException returns true for
				// it.
				if (!ToolUtils.CheckException(uiState, ex))
				{
					throw;
				}
			}
		}
	}
}
