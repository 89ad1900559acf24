/*
 * A window that lists queue tasks and runs commands from tagged menu and toolbar items. Clicks
 * from the toolbar, the menu bar and each drop-down reach OnToolItemClicked. ExecuteTool maps the
 * item to a ToolId and handles viewer, task and help commands itself, passing the rest to the
 * context. SetToolStates uses the same ToolId to enable items: on every idle pass for the toolbar,
 * and on each drop-down opening for menu items. The AppContext property must be set before the
 * first idle pass, because OnApplicationIdle reads the context status without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
  /// <summary>
  /// Console app for viewing IcpQuanFileMessaging queue.
  /// </summary>
  public partial class QueueViewer : Form
  {
    #region Fields

    /// <summary>
    /// Supplies the connection status, task delete and retry, and the state and execution of
    /// commands not handled here.
    /// </summary>
    AppContextBase m_context;
    /// <summary>
    /// Holds the last non-minimized maximize state, so RestoreWindowState can bring a minimized
    /// window back to the state it had before.
    /// </summary>
    bool m_maximized;

    #endregion Fields

    #region Constructors

    /// <summary>Construct an instance.</summary>
    public QueueViewer()
    {
      InitializeComponent();

      Icon = Resources.Icon;
      // The idle handler is attached and the timer started only after InitializeComponent, so the
      // controls they use already exist; the timer interval comes from settings in the designer
      // code.
      Application.Idle += OnApplicationIdle;
      m_timer.Start();
    }

    #endregion Constructors

    #region Properties

    /// <summary>Get or set the context.</summary>
    internal AppContextBase AppContext
    {
      get { return m_context; }
      set
      {
        m_context = value;
        // The list view keeps its own reference, so the context has to be assigned through this
        // setter rather than the field for the list to see it.
        m_listView.AppContext = value;
      }
    }

    #endregion Properties

    #region Methods

    internal void UpdateList()
    {
      m_listView.UpdateList();
    }

    void OnApplicationIdle(object sender, EventArgs e)
    {
      SetToolStates(m_toolbar.Items);

      var status = m_context.Status;
      // The status last shown is cached in the label's Tag, so the cursor, text and image are
      // rewritten only when the status changes; the first pass always updates, because Tag starts
      // null and never equals a boxed status.
      if (!(status.Equals(m_statusLabel.Tag)))
      {
        m_statusLabel.Tag = status;
        switch (status)
        {
          case ConnectionStatus.Idle:
            UseWaitCursor = false;
            m_statusLabel.Text = null;
            m_statusLabel.Image = null;
            m_statusLabel.ToolTipText = null;
            break;

          case ConnectionStatus.Connecting:
            // A wait cursor is shown only while connecting.
            UseWaitCursor = true;
            m_statusLabel.Text = Resources.Status_Connecting;
            m_statusLabel.Image = null;
            m_statusLabel.ToolTipText = null;
            break;

          case ConnectionStatus.Connected:
            UseWaitCursor = false;
            m_statusLabel.Text = Resources.Status_Connected;
            m_statusLabel.Image = null;
            m_statusLabel.ToolTipText = null;
            break;

          case ConnectionStatus.Error:
            UseWaitCursor = false;
            m_statusLabel.Text = Resources.Status_Error;
            m_statusLabel.Image = Resources.Error;
            m_statusLabel.ToolTipText = m_context.ConnectionError;
            // Tooltips are switched on here so that the connection error text shows when the
            // pointer is over the label.
            m_statusBar.ShowItemToolTips = true;
            break;

          default:
            UseWaitCursor = false;
            break;
        }
      }
    }

    void OnToolItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Quick return if not a tool button

      if (e.ClickedItem.Tag == null) return;

      // Menu headers such as File or Help raise this event without a Tag, so only tagged command
      // items get here.
      ExecuteTool(e.ClickedItem);
    }

    void OnDropDownOpening(object sender, EventArgs e)
    {
      // The sender is the header whose drop-down is opening; its items are updated just before
      // they show, since idle passes cover only the toolbar.
      var menu = sender as ToolStripDropDownItem;
      SetToolStates(menu.DropDownItems);
    }

    void OnTimer(object sender, EventArgs e)
    {
      m_listView.UpdateList();
    }

    /// <summary>
    /// Close and help are always enabled, Refresh only when the connection is up, and Delete and
    /// Retry only with at least one selected row; any other item goes to the context, or is
    /// disabled if there is none.
    /// </summary>
    void SetToolStates(ToolStripItemCollection items)
    {
      ToolId toolId;
      foreach (ToolStripItem item in items)
      {
        toolId = AppContextBase.GetToolId(item);
        switch (toolId)
        {
          case ToolId.Viewer_Close:
          case ToolId.Help_Contents:
          case ToolId.Help_Index:
          case ToolId.Help_Search:
          case ToolId.Help_About:
            item.Enabled = true;
            break;

          case ToolId.Viewer_Refresh:
            item.Enabled = m_context != null && ConnectionStatus.Connected == m_context.Status;
            break;

          case ToolId.Tasks_Delete:
          case ToolId.Tasks_Retry:
            item.Enabled = 0 < m_listView.SelectedIndices.Count;
            break;

          default:
            if (m_context != null) m_context.SetToolState(item);
            else item.Enabled = false;
            break;
        }
      }
    }

    void ExecuteTool(ToolStripItem item)
    {
      ToolId toolId = AppContextBase.GetToolId(item);
      switch (toolId)
      {
        case ToolId.Viewer_Close:
          // Close is posted, so the form closes after the click handling has returned.
          BeginInvoke(new EventHandler((sender, e) => { Close(); }), this, EventArgs.Empty);
          break;

        case ToolId.Viewer_Refresh:
          m_listView.UpdateList();
          break;

        case ToolId.Tasks_Delete:
          if (DialogResult.Yes == UiUtilities.ShowMessage(this, Resources.Prompt_AreYouSureDelete, null,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question))
          {
            m_context.DeleteTasks(m_listView.GetSelectedTasks(), this);
          }
          // The list is reloaded even when the prompt is declined.
          m_listView.UpdateList();
          break;

        case ToolId.Tasks_Retry:
          m_context.RetryTasks(m_listView.GetSelectedTasks(), this);
          m_listView.UpdateList();
          break;

        case ToolId.Help_Contents:
          UiUtilities.ShowHelpContents(this);
          break;

        case ToolId.Help_Index:
          UiUtilities.ShowHelpIndex(this);
          break;

        case ToolId.Help_Search:
          UiUtilities.ShowHelpSearch(this);
          break;

        case ToolId.Help_About:
          using (var dlg = new AboutBoxDialog())
          {
            dlg.ShowDialog(this);
          }
          break;

        default:
          // With no context, commands not handled here do nothing.
          if (m_context != null) m_context.ExecuteTool(toolId, this);
          break;
      }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      // A minimize leaves the remembered state alone. Example: maximize, then minimize;
      // m_maximized stays true, so RestoreWindowState brings the window back maximized.
      if (FormWindowState.Minimized != WindowState)
      {
        m_maximized = FormWindowState.Maximized == WindowState;
      }
    }

    internal void RestoreWindowState()
    {
      WindowState = m_maximized ? FormWindowState.Maximized : FormWindowState.Normal;
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      // The base method is not called, so the HelpRequested event is not raised for this form.
      UiUtilities.ShowHelpContents(this);
    }

    #endregion Methods
  }
}
