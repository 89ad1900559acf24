/*
 * Drives the standard Edit menu tools. SetState enables Undo and Redo from the IUiState's CanUndo
 * and CanRedo, and enables Copy, Delete and Paste from the active pane's capabilities. Execute
 * forwards each command to the IUiState or to the active pane.
 */
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  public class EditToolHandler : IToolHandler
  {
    #region IToolHandler Members

    public void SetState(IToolState toolState, object objUiState)
    {
      // objUiState must be an IUiState. Otherwise the "as" cast yields null, and any case that
      // reads it throws.
      IUiState uiState = objUiState as IUiState;

      switch (toolState.Id)
      {
        case EditToolIds.Edit:
          // The Edit parent tool is always enabled. Execute has no case for it.
          toolState.Enabled = true;
          break;
        case EditToolIds.Undo:
          toolState.Enabled = uiState.CanUndo;
          break;
        case EditToolIds.Redo:
          toolState.Enabled = uiState.CanRedo;
          break;
        case EditToolIds.Copy:
          IPane activePane = uiState.ActivePane;

          // With no active pane, Copy, Delete and Paste are disabled rather than left in their
          // previous state.
          if (activePane != null)
          {
            toolState.Enabled = activePane.CanCopy;
          }
          else
          {
            toolState.Enabled = false;
          }
          break;
        case EditToolIds.Delete:
          activePane = uiState.ActivePane;

          if (activePane != null)
          {
            toolState.Enabled = activePane.CanDelete;
          }
          else
          {
            toolState.Enabled = false;
          }
          break;
        case EditToolIds.Paste:
          activePane = uiState.ActivePane;
          toolState.Enabled = (activePane != null) ? activePane.CanPaste : false;
          break;
      }
    }

    public void Execute(IToolState toolState, object objUiState)
    {
      IUiState uiState = objUiState as IUiState;

      switch (toolState.Id)
      {
        case EditToolIds.Undo:
          uiState.Undo();
          break;
        case EditToolIds.Redo:
          uiState.Redo();
          break;
        case EditToolIds.Copy:
          IPane activePane = uiState.ActivePane;
          
          // The null check repeats in Execute, so a command reaching here with no active pane does
          // nothing.
          if (activePane != null)
          {
            activePane.Copy();
          }
          break;
        case EditToolIds.Delete:
          activePane = uiState.ActivePane;

          if (activePane != null)
          {
            activePane.Delete();
          }
          break;
        case EditToolIds.Paste:
          activePane = uiState.ActivePane;

          if (activePane != null)
          {
            activePane.Paste();
          }
          break;
      }
    }

    #endregion
  }
}
