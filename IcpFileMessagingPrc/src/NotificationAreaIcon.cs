/*
 * Tray icon component with a context menu, acting for the application context. When the menu
 * opens, its items are updated from the context, and clicks are turned into tool ids that the
 * context executes. While the context is in a modal state, both the menu and a double-click are
 * blocked, and the modal viewer is reopened instead when it is the modal parent. Task start and
 * finish calls show balloon tips. On finish, TargetInvocationException wrappers are removed so
 * that a cancellation can be told apart from other errors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    // ****************************************************************************************
    // NotificationAreaIcon
    // 
    // COMMENTS
    //      This is a tray icon for File Messaging Processor.
    // ****************************************************************************************
    #region class NotificationAreaIcon
    public class NotificationAreaIcon : System.ComponentModel.Component
    {
        #region ---------- Constant and Fields ----------
        private const string CatBase = "NotificationAreaIcon";
        private const string CatError = "[ERROR] NotificationAreaIcon";
        #endregion // ---------- Constant and Fields ----------
        // ****************************************************************************************
        // Constructors
        // ****************************************************************************************
        #region ========== Constructors ==========
        public NotificationAreaIcon()
        {
            //  This call is required by the Windows.Forms Component Designer.
            InitializeComponent();
            // Keeps the tooltip text set by InitializeComponent; the container constructor does
            // not set this field, so it stays null there.
            m_originalIconText = m_notifyIcon.Text;
        }

        public NotificationAreaIcon(System.ComponentModel.IContainer container)
        {
            // Adding this component to the container means the container's disposal also disposes
            // this component.
            container.Add(this);

            //  This call is required by the Windows.Forms Component Designer.
            InitializeComponent();
        }
        #endregion ========== Constructors ==========
        // ****************************************************************************************
        // Fields
        // ****************************************************************************************
        #region ========== Fields ==========
        private const int balloonTipDuration = 5 * 1000;
        /// <summary>
        /// Set through AppContext and read by all the event handlers; it is null until set and is
        /// cleared again in Dispose.
        /// </summary>
        private AppContextBase m_context;
        private string m_originalIconText;
        #endregion // ========== Fields ==========
        // ****************************************************************************************
        // Properties and Methods
        // ****************************************************************************************
        #region ========== Properties and Methods ==========
        internal AppContextBase AppContext
        {
            set
            {
                m_context = value;
            }
            get
            {
                return m_context;
            }
        }

        internal bool IconVisible
        {
            set
            {
                m_notifyIcon.Visible = value;
            }
            get
            {
                return m_notifyIcon.Visible;
            }
        }

        internal void ShowMessage(ToolTipIcon icon, string title, string msg)
        {
            // Uses the same 5000 ms timeout as the task balloons.
            m_notifyIcon.ShowBalloonTip(balloonTipDuration, title, msg, icon);
        }
        #endregion ========== Properties and Methods ==========
        // ****************************************************************************************
        // Event handlers
        // ****************************************************************************************
        #region ========== Event handlers (internal) ==========
        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If we are opening in modal, close the context menu.
            if (m_context.IsInModal)
            {
                // If Queue Viewer is open in modal, open the viewer.
                if (m_context.ModalParentIsQueueViewer)
                {
                    // When the modal dialog belongs to the queue viewer, the viewer is opened with
                    // the menu as argument instead of showing the menu.
                    m_context.OpenViewer(m_contextMenu);
                }
                // Cancelling the Opening event keeps the menu from appearing in every modal case,
                // not only when the viewer is the modal parent.
                e.Cancel = true;
                return;
            }

            ContextMenuStrip menu = (ContextMenuStrip)sender;
            if (null != m_context)
            {
                // Each time the menu opens, its items are updated from the context's current state
                // before they are shown.
                m_context.SetToolState(menu.Items);
            }
        }

        private void OnContextMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (null != m_context)
            {
                // The clicked item is turned into a tool id, and that tool is run with the item's
                // owning strip.
                ToolId tool = AppContextBase.GetToolId(e.ClickedItem);
                m_context.ExecuteTool(tool, e.ClickedItem.Owner);
            }
        }

        private void OnIconMouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (null != m_context)
            {
                // If we are opening in modal, close the context menu.
                if (m_context.IsInModal)
                {
                    // If Queue Viewer is open in modal, open the viewer.
                    if (m_context.ModalParentIsQueueViewer)
                    {
                        // In a modal state, a double-click only reopens the viewer when it is the
                        // modal parent; otherwise it does nothing.
                        m_context.OpenViewer(m_contextMenu);
                    }
                    return;
                }

                // Outside a modal state, a double-click opens the viewer normally.
                m_context.OpenViewer(null);
            }
        }
        #endregion // ========== Event handlers (internal) ==========
        // ****************************************************************************************
        // Event handlers
        //  This methods is called from AppContextBase.
        //  The caller is the expanded thread from RemotingServer.
        // ****************************************************************************************
        #region ========== Event handlers (implementation for AppContextBase) ==========
        internal void OnTaskFinish(QueuedTaskInformation info, Exception ex)
        {
            // A null exception means the task finished normally.
            if (null == ex)
            {
                m_notifyIcon.ShowBalloonTip(
                    balloonTipDuration,
                    Resources.BalloonTitle_TaskFinish,
                    string.Format(Resources.BalloonMsg_TaskName, info.Name),
                    ToolTipIcon.Info);
            }
            else
            {
                // Follows InnerException while the current exception is a
                // TargetInvocationException. Example: a TargetInvocationException wrapping another
                // one that wraps a CancelSignalDetectedException stops at the cancel exception.
                Exception e = ex;
                int count = 0;
                while (null != e)
                {
                    if (!(e is System.Reflection.TargetInvocationException))
                    {
                        break;
                    }
                    e = e.InnerException;
                    // The counter reaches 101 before breaking, so at most 101 wrappers are removed
                    // even if the chain were longer.
                    if (100 < ++count)
                    {
                        break;
                    }
                }

                // After unwrapping, a cancel signal shows a warning balloon instead of an error
                // balloon.
                if (e is CancelSignalDetectedException)
                {
                    m_notifyIcon.ShowBalloonTip(
                        balloonTipDuration,
                        Resources.BalloonTitle_TaskCanceled,
                        string.Format(Resources.BalloonMsg_TaskName, info.Name),
                        ToolTipIcon.Warning);
                }
                else
                {
                    // The error balloon appends the unwrapped exception's message on a new line
                    // after the task name.
                    m_notifyIcon.ShowBalloonTip(
                        balloonTipDuration,
                        Resources.BalloonTitle_TaskError,
                        string.Format(Resources.BalloonMsg_TaskName, info.Name) + Environment.NewLine + e.Message,
                        ToolTipIcon.Error);
                }
            }
        }

        internal void OnTaskStart(QueuedTaskInformation info)
        {
            // The same task-name format as the finish balloons, shown with the start title.
            m_notifyIcon.ShowBalloonTip(
                balloonTipDuration,
                Resources.BalloonTitle_TaskStart,
                string.Format(Resources.BalloonMsg_TaskName, info.Name),
                ToolTipIcon.Info);
        }
        #endregion ========== Event handlers (implementation for AppContextBase) ==========
        #region Component Designer generated code

        /// <summary>
        /// The container owns the notify icon and the menu, so disposing it releases both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NotifyIcon m_notifyIcon;
        private System.Windows.Forms.ContextMenuStrip m_contextMenu;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_notifyIcon)
                {
                    // The icon is hidden before the reference is dropped; components.Dispose below
                    // then disposes it.
                    m_notifyIcon.Visible = false;
                    m_notifyIcon = null;
                }
                if (null != m_context)
                {
                    // Only the reference to the context is dropped; the context itself is not
                    // disposed here.
                    m_context = null;
                }
            }
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu in this order: viewer, separator, start, stop, separator, exit. Each
        /// item's Name and Tag hold the same string, and ApplyResources fills in its other
        /// properties from resources keyed by that string.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            System.Windows.Forms.ToolStripMenuItem item0 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator item_Separator1 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripMenuItem item1 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem item2 = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator item_Separator2 = new System.Windows.Forms.ToolStripSeparator();
            System.Windows.Forms.ToolStripMenuItem item3 = new System.Windows.Forms.ToolStripMenuItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationAreaIcon));
            this.m_contextMenu.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.m_notifyIcon.ContextMenuStrip = this.m_contextMenu;
            this.m_notifyIcon.Icon = ((System.Drawing.Icon)(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Icon));
            this.m_notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnIconMouseDoubleClick);
            resources.ApplyResources(this.m_notifyIcon, "m_notifyIcon");
            // 
            // contextMenu
            // 
            this.m_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            item0,
            item_Separator1,
            item1,
            item2,
            item_Separator2,
            item3});
            this.m_contextMenu.Name = "m_contextMenu";
            resources.ApplyResources(this.m_contextMenu, "m_contextMenu");
            this.m_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuOpening);
            this.m_contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnContextMenuItemClicked);
            // 
            // item0
            // 
            item0.Name = "Viewer_Open";
            resources.ApplyResources(item0, "Viewer_Open");
            item0.Tag = "Viewer_Open";
            // 
            // item_Separator1
            // 
            item_Separator1.Name = "Separator1";
            resources.ApplyResources(item_Separator1, "Separator1");
            // 
            // item1
            // 
            item1.Image = ((System.Drawing.Image)(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Run));
            resources.ApplyResources(item1, "Service_Start");
            item1.Name = "Service_Start";
            item1.Tag = "Service_Start";
            // 
            // item2
            // 
            item2.Image = ((System.Drawing.Image)(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Stop));
            resources.ApplyResources(item2, "Service_Stop");
            item2.Name = "Service_Stop";
            item2.Tag = "Service_Stop";
            // 
            // item_Separator2
            // 
            item_Separator2.Name = "Separator2";
            resources.ApplyResources(item_Separator2, "Separator2");
            // 
            // item3
            // 
            item3.Name = "Exit";
            resources.ApplyResources(item3, "Exit");
            item3.Tag = "Exit";
            this.m_contextMenu.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
    #endregion class NotificationAreaIcon
}
