/*
 * Enables every Help menu tool and opens the about box or the help contents, search or index
 * through the main frame.
 */
using System;
using System.Xml.Serialization;

using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Handles the Help tools
    /// </summary>
    public class HelpToolHandler : IToolHandler
    {
        #region IToolHandler members
        public void SetState(IToolState toolState, object objUiState)
        {
            // all help tools are always enabled
            switch (toolState.Id)
            {
                case "Help":
                case "Help.About":
                case "Help.Contents":
                case "Help.Search":
                case "Help.Index":
                    // Ids outside this list keep their existing state.
                    toolState.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        public void Execute(IToolState tool, object objUiState)
        {
            // The "Help" parent Id has no action of its own and falls to the default case with any
            // unknown Id.
            IUiState uiMainState = objUiState as IUiState;

            switch (tool.Id)
            {
                case "Help.About":
                    uiMainState.ShowAboutBox();
                    break;

                case "Help.Contents":
                    uiMainState.MainFrame.ShowHelpContents();
                    break;

                case "Help.Search":
                    uiMainState.MainFrame.ShowHelpSearch();
                    break;

                case "Help.Index":
                    uiMainState.MainFrame.ShowHelpIndex();
                    break;

                default:
                    break;
            }
        }
        #endregion
    }
}
