/*
 * Keeps the analysis form's status bar panels current. On every Application.Idle pass it rebuilds
 * the sample, compound, main and work-table panels from the form's DataNavigator and
 * PresentationState. Mouse movement over the chrom/spec or calibration-curve plot writes data
 * coordinates to the position panel, and leaving a plot clears that panel. SetMessage and
 * ReleaseMessage only store text in m_message, which the next idle pass appends to the main panel.
 * The constructor hooks all handlers, so Dispose must be called to unhook them.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Infragistics.Win.UltraWinStatusBar;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// Represents controller for handling progress display through status bar.
  /// </summary>
  internal class StatusBarController
  {
    #region [Constant declaration]
    /// <summary>
    /// Keys looked up in the form's status bar; GetPanel returns null for a key the bar lacks, and
    /// that panel is then skipped.
    /// </summary>
    private const string Panel_Sample         = "Sample";
    private const string Panel_Compound       = "Compound";
    private const string Panel_Table          = "Table";
    private const string Panel_Position       = "Position";
    private const string Panel_Main           = "Main";
    #endregion

    #region [Member variable declaration]
    /// <summary>
    /// メイン画面フォームへの参照。
    /// </summary>
    private AnalysisForm m_form;
    /// <summary>
    /// Whether the main panel appearance has been set.
    /// </summary>
    private bool        m_register;
    /// <summary>
    /// Extra text for the main panel; an empty string means nothing is appended.
    /// </summary>
    private String      m_message = String.Empty;
    #endregion

    #region [Public method declaration (constructor・destructor)]
    /// <summary>
    /// Initializes a new instance of the StatusBarController class
    /// </summary>
    internal StatusBarController(AnalysisForm form)
    {
      m_form = form;
      // Application.Idle is a static event, so it keeps this controller reachable and firing until
      // Dispose removes the handler.
      Application.Idle                                      += OnApplicationIdle;
      m_form.ChromSpecPane.PlotControl.MouseMove            += OnPlotMouseMove;
      m_form.ChromSpecPane.PlotControl.MouseLeave           += OnPlotMouseLeave;
      m_form.CalCurvePane.PlotControl.MouseMove             += OnPlotMouseMove;
      m_form.CalCurvePane.PlotControl.MouseLeave            += OnPlotMouseLeave;
    }

    /// <summary>
    /// Finalizes an instance of the StatusBarController class
    /// </summary>
    ~StatusBarController()
    {}


    /// <summary>
    /// Cleanup any resources being used
    /// </summary>
    internal void Dispose()
    {
      Application.Idle                                      -= OnApplicationIdle;
      m_form.ChromSpecPane.PlotControl.MouseMove            -= OnPlotMouseMove;
      m_form.ChromSpecPane.PlotControl.MouseLeave           -= OnPlotMouseLeave;
      m_form.CalCurvePane.PlotControl.MouseMove             -= OnPlotMouseMove;
      m_form.CalCurvePane.PlotControl.MouseLeave            -= OnPlotMouseLeave;
      GC.SuppressFinalize(this);
    }
    #endregion

    #region [private method declaration]
    /// <summary>
    /// Returns null rather than throwing when the bar has no panel with this key.
    /// </summary>
    private UltraStatusPanel GetPanel(string key)
    {
      UltraStatusPanel panel;
      UltraStatusBar bar = m_form.StatusBar;
      if (bar.Panels.Exists(key))
      {
        panel = bar.Panels[key];
      }
      else
      {
        panel = null;
      }
      return panel;
    }

    /// <summary>
    /// Called when Application.Idle
    /// 画面のステータスバー表示を更新する
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnApplicationIdle(object sender, EventArgs e)
    {
      DataNavigator navigator = m_form.DataNavigator;
      PresentationState state = m_form.PresentationState;
      bool isEditingMethod     = state.EditingMethod;
      // Sample
      UltraStatusPanel panel = GetPanel(Panel_Sample);
      if (panel != null)
      {
        if (isEditingMethod)
        {
          panel.Text = null;
        }
        else
        {
          // The row is found by the navigator's batch and sample IDs. If no row matches or its
          // sample name is null, the panel is blanked.
          QuantitationDataSet.BatchRow currentRow =
            ((QuantitationDataSet)state.Context.BatchDataSet).Batch.FindByBatchIDSampleID(navigator.BatchId, navigator.SampleId);

          if ((currentRow != null) && (currentRow.IsSampleNameNull() == false))
          {
            panel.Text = currentRow.SampleName;
          }
          else
          {
            panel.Text = null;
          }
        }
      }

      // Compound
      panel = GetPanel(Panel_Compound);
      if (panel != null)
      {
        if (isEditingMethod)
        {
          panel.Text = null;
        }
        else
        {
          // Text is shown only when the key has a non-null name, a non-zero MZ and a tune step.
          // Its format depends on the current tab.
          if (null != navigator.CompoundKey.CompoundName && 0 != navigator.CompoundKey.MZ && navigator.CompoundKey.HasTuneStep)
          {
            panel.Text = navigator.CompoundKey.ToString(navigator.CurrentTab);
          }
          else
          {
            panel.Text = null;
          }
        }
      }

      // Main
      panel = GetPanel(Panel_Main);
      if (panel != null)
      {
        String text = String.Empty;
        if (state.IsOnline) {
          text = Resources.Caption_Online;
          if (m_form.UiState.IsAcquisition)
          {
            text = text + " (" + Resources.Caption_Acquisition + ") ";
          }
        }
        panel.Text = text;
        // The finally block sets the flag even if an appearance assignment throws, so the styling
        // is tried at most once.
        if (m_register == false)
        {
          // パネルのタイトル部分を登録
          try
          {
            panel.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            panel.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
          }
          finally
          {
            m_register = true; // 登録
          }
        }
        // メッセージを表示する
        if (!String.IsNullOrEmpty(m_message))
        {
          // With caption text the result is the caption, then " - ", then the message. With no
          // caption, only the message is shown.
          if (panel.Text.Length > 0)
          {
            panel.Text += " - ";
          }
          panel.Text += m_message;
        }
      }

      // While a command runs, the table panel keeps its last text. The panels above are still
      // refreshed on every pass.
      if (state.Context.IsCommandRunning)
      {
        return;
      }

      // Work Table
      panel = GetPanel(Panel_Table);
      if (panel != null)
      {
        // In method editing the text comes from the method table pane, which may be absent.
        // Otherwise it comes from the worktable pane.
        String tableText = null;
        if (state.EditingMethod)
        {
          QuantMethodCtrl methodTablePane = m_form.MethodTablePane;
          if (methodTablePane != null)
          {
            tableText = methodTablePane.GetStatusText();
          }
        }
        else
        {
          tableText = m_form.WorktablePane.GetStatusText();
        }
        // The panel is written only when its text changes, so an unchanged status is not
        // reassigned on each idle pass.
        if (panel.Text != tableText)
        {
          panel.Text = tableText;
        }
      }
    }

    #region [private method declaration]
    private void OnPlotMouseMove(object sender, MouseEventArgs e)
    {
      UltraStatusPanel panel = GetPanel(Panel_Position);
      if (panel == null)
      {
        return;
      }
      StringBuilder text = new StringBuilder();
      PlotControl control = sender as PlotControl;
      // When the sender is not a PlotControl or the point is outside a pane's plot area, the text
      // stays empty and the panel is cleared below.
      HitTestInfo info = (control != null) ? control.HitTest(e.Location) : null;
      if ((info != null) && (HitTestType.PlotArea == info.Type) && (info.Pane != null))
      {
        System.Drawing.Point point = info.Pane.ControlPointToPanePoint(e.Location);
        double x, y;
        info.Pane.PointToData(point, out x, out y);
        text.Append("X ");
        // Values below 1 in magnitude use three significant digits, others two decimals. For
        // example, 0.012345 gives "0.0123" and 123.456 gives "123.46".
        text.Append(x.ToString((Math.Abs(x) < 1) ? "G3" : "F2"));
        text.Append("  Y ");
        text.Append(y.ToString((Math.Abs(y) < 1) ? "G3" : "F2"));
      }
      if (text.ToString() != panel.Text)
      {
        panel.Text = text.ToString();
      }
    }

    private void OnPlotMouseLeave(object sender, System.EventArgs e)
    {
      UltraStatusPanel panel = GetPanel(Panel_Position);
      if (panel != null)
      {
        // Clears the position panel so stale coordinates do not stay after the pointer leaves
        // either plot.
        panel.Text = null;
      }
    }
    #endregion
    #endregion
    #region Public method declaration

    /// <summary>
    /// Set the message shown in the main panel.
    /// </summary>
    /// <param name="message">the message</param>
    internal void SetMessage(String message)
    {
      // Nothing is redrawn here; the main panel shows the message on the next idle pass.
      m_message = message;
    }

    /// <summary>
    /// Clear the message shown in the main panel.
    /// </summary>
    internal void ReleaseMessage()
    {
      // After this call the main panel shows only the online caption, or nothing, from the next
      // idle pass.
      m_message = String.Empty;
    }
    #endregion
  }
}
