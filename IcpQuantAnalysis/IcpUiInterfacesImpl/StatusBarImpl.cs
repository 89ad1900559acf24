using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
  /// <summary>
  /// The status bar implementation.
  /// </summary>
  public class StatusBarImpl : MarshalByRefObject, IStatusBar {
    private UiStateImpl m_uiState;


    /// <summary>
    /// Only the UI state is kept; the status bar is looked up through the main form on every
    /// access.
    /// </summary>
    internal StatusBarImpl(UiStateImpl uiState) {
      m_uiState = uiState;
    }

    ~StatusBarImpl() {
    }

    internal void Dispose() {
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Gets or Sets the visibility of the status bar.
    /// </summary>
    bool IStatusBar.Visible {
      get {
        return m_uiState.MainForm.StatusBar.Visible;
      }
      set {
        m_uiState.MainForm.StatusBar.Visible = value;
      }
    }

  }
}
