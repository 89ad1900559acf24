namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
  partial class QueueViewer
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueViewer));
      this.m_toolbar = new System.Windows.Forms.ToolStrip();
      this.m_menubar = new System.Windows.Forms.MenuStrip();
      this.m_statusBar = new System.Windows.Forms.StatusStrip();
      this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.m_timer = new System.Windows.Forms.Timer(this.components);
      this.m_listView = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.QueueListView();
      System.Windows.Forms.ToolStripMenuItem Service_Start = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem Service_Stop = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem serviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem retryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem tasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripButton toolStripButton1 = new System.Windows.Forms.ToolStripButton();
      System.Windows.Forms.ToolStripButton toolStripButton2 = new System.Windows.Forms.ToolStripButton();
      System.Windows.Forms.ToolStripSeparator toolStripButton3 = new System.Windows.Forms.ToolStripSeparator();
      System.Windows.Forms.ToolStripButton toolStripButton4 = new System.Windows.Forms.ToolStripButton();
      System.Windows.Forms.ToolStripSeparator toolStripButton5 = new System.Windows.Forms.ToolStripSeparator();
      System.Windows.Forms.ToolStripButton Tasks_Delete = new System.Windows.Forms.ToolStripButton();
      System.Windows.Forms.ToolStripButton Tasks_Retry = new System.Windows.Forms.ToolStripButton();
      System.Windows.Forms.ToolStripMenuItem contentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripSeparator toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem m_menuFile = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
      this.m_toolbar.SuspendLayout();
      this.m_menubar.SuspendLayout();
      this.m_statusBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // Service_Start
      // 
      Service_Start.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Run;
      resources.ApplyResources(Service_Start, "Service_Start");
      Service_Start.Name = "Service_Start";
      Service_Start.Tag = "Service_Start";
      // 
      // Service_Stop
      // 
      Service_Stop.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Stop;
      resources.ApplyResources(Service_Stop, "Service_Stop");
      Service_Stop.Name = "Service_Stop";
      Service_Stop.Tag = "Service_Stop";
      // 
      // serviceToolStripMenuItem
      // 
      serviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            Service_Start,
            Service_Stop});
      serviceToolStripMenuItem.Name = "serviceToolStripMenuItem";
      resources.ApplyResources(serviceToolStripMenuItem, "serviceToolStripMenuItem");
      serviceToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnDropDownOpening);
      serviceToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolItemClicked);
      // 
      // deleteToolStripMenuItem1
      // 
      deleteToolStripMenuItem1.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Delete;
      resources.ApplyResources(deleteToolStripMenuItem1, "deleteToolStripMenuItem");
      deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem";
      deleteToolStripMenuItem1.Tag = "Tasks_Delete";
      // 
      // retryToolStripMenuItem
      // 
      retryToolStripMenuItem.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Retry;
      resources.ApplyResources(retryToolStripMenuItem, "retryToolStripMenuItem");
      retryToolStripMenuItem.Name = "retryToolStripMenuItem";
      retryToolStripMenuItem.Tag = "Tasks_Retry";
      // 
      // tasksToolStripMenuItem
      // 
      tasksToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            deleteToolStripMenuItem1,
            retryToolStripMenuItem});
      tasksToolStripMenuItem.Name = "tasksToolStripMenuItem";
      resources.ApplyResources(tasksToolStripMenuItem, "tasksToolStripMenuItem");
      tasksToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnDropDownOpening);
      tasksToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolItemClicked);
      // 
      // closeToolStripMenuItem
      // 
      closeToolStripMenuItem.Name = "closeToolStripMenuItem";
      resources.ApplyResources(closeToolStripMenuItem, "closeToolStripMenuItem");
      closeToolStripMenuItem.Tag = "Viewer_Close";
      // 
      // toolStripButton1
      // 
      toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      toolStripButton1.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Run;
      resources.ApplyResources(toolStripButton1, "toolStripButton1");
      toolStripButton1.Name = "toolStripButton1";
      toolStripButton1.Tag = "Service_Start";
      // 
      // toolStripButton2
      // 
      toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      toolStripButton2.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Stop;
      resources.ApplyResources(toolStripButton2, "toolStripButton2");
      toolStripButton2.Name = "toolStripButton2";
      toolStripButton2.Tag = "Service_Stop";
      // 
      // toolStripButton3
      // 
      toolStripButton3.Name = "toolStripButton3";
      resources.ApplyResources(toolStripButton3, "toolStripButton3");
      // 
      // toolStripButton4
      // 
      toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      toolStripButton4.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Refresh;
      resources.ApplyResources(toolStripButton4, "toolStripButton4");
      toolStripButton4.Name = "toolStripButton4";
      toolStripButton4.Tag = "Viewer_Refresh";
      // 
      // toolStripButton5
      // 
      toolStripButton5.Name = "toolStripButton5";
      resources.ApplyResources(toolStripButton5, "toolStripButton5");
      // 
      // Tasks_Delete
      // 
      Tasks_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      Tasks_Delete.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Delete;
      resources.ApplyResources(Tasks_Delete, "Tasks_Delete");
      Tasks_Delete.Name = "Tasks_Delete";
      Tasks_Delete.Tag = "Tasks_Delete";
      // 
      // Tasks_Retry
      // 
      Tasks_Retry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      Tasks_Retry.Image = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Resources.Retry;
      resources.ApplyResources(Tasks_Retry, "Tasks_Retry");
      Tasks_Retry.Name = "Tasks_Retry";
      Tasks_Retry.Tag = "Tasks_Retry";
      // 
      // contentToolStripMenuItem
      // 
      contentToolStripMenuItem.Name = "contentToolStripMenuItem";
      resources.ApplyResources(contentToolStripMenuItem, "contentToolStripMenuItem");
      contentToolStripMenuItem.Tag = "Help_Contents";
      // 
      // searchToolStripMenuItem
      // 
      searchToolStripMenuItem.Name = "searchToolStripMenuItem";
      resources.ApplyResources(searchToolStripMenuItem, "searchToolStripMenuItem");
      searchToolStripMenuItem.Tag = "Help_Search";
      // 
      // indexToolStripMenuItem
      // 
      indexToolStripMenuItem.Name = "indexToolStripMenuItem";
      resources.ApplyResources(indexToolStripMenuItem, "indexToolStripMenuItem");
      indexToolStripMenuItem.Tag = "Help_Index";
      // 
      // toolStripMenuItem1
      // 
      toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources(toolStripMenuItem1, "toolStripMenuItem1");
      // 
      // aboutToolStripMenuItem
      // 
      aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      resources.ApplyResources(aboutToolStripMenuItem, "aboutToolStripMenuItem");
      aboutToolStripMenuItem.Tag = "Help_About";
      // 
      // helpToolStripMenuItem
      // 
      helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            contentToolStripMenuItem,
            searchToolStripMenuItem,
            indexToolStripMenuItem,
            toolStripMenuItem1,
            aboutToolStripMenuItem});
      helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
      helpToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnDropDownOpening);
      helpToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolItemClicked);
      // 
      // m_menuFile
      // 
      m_menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripMenuItem2,
            toolStripSeparator1,
            closeToolStripMenuItem,
            toolStripMenuItem3});
      m_menuFile.Name = "m_menuFile";
      resources.ApplyResources(m_menuFile, "m_menuFile");
      m_menuFile.DropDownOpening += new System.EventHandler(this.OnDropDownOpening);
      m_menuFile.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolItemClicked);
      // 
      // toolStripMenuItem2
      // 
      toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources(toolStripMenuItem2, "toolStripMenuItem2");
      toolStripMenuItem2.Tag = "Service_Connect";
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
      // 
      // toolStripMenuItem3
      // 
      toolStripMenuItem3.Name = "toolStripMenuItem3";
      resources.ApplyResources(toolStripMenuItem3, "toolStripMenuItem3");
      toolStripMenuItem3.Tag = "Exit";
      // 
      // m_toolbar
      // 
      this.m_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripButton1,
            toolStripButton2,
            toolStripButton3,
            toolStripButton4,
            toolStripButton5,
            Tasks_Delete,
            Tasks_Retry});
      resources.ApplyResources(this.m_toolbar, "m_toolbar");
      this.m_toolbar.Name = "m_toolbar";
      this.m_toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolItemClicked);
      // 
      // m_menubar
      // 
      this.m_menubar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            m_menuFile,
            serviceToolStripMenuItem,
            tasksToolStripMenuItem,
            helpToolStripMenuItem});
      resources.ApplyResources(this.m_menubar, "m_menubar");
      this.m_menubar.Name = "m_menubar";
      this.m_menubar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolItemClicked);
      // 
      // m_statusBar
      // 
      this.m_statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.m_statusLabel});
      resources.ApplyResources(this.m_statusBar, "m_statusBar");
      this.m_statusBar.Name = "m_statusBar";
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
      this.toolStripStatusLabel1.Spring = true;
      // 
      // m_statusLabel
      // 
      resources.ApplyResources(this.m_statusLabel, "m_statusLabel");
      this.m_statusLabel.Name = "m_statusLabel";
      // 
      // m_timer
      // 
      this.m_timer.Interval = global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties.Settings.Default.QueueViewer_RefreshInterval;
      this.m_timer.Tick += new System.EventHandler(this.OnTimer);
      // 
      // m_listView
      // 
      resources.ApplyResources(this.m_listView, "m_listView");
      this.m_listView.FullRowSelect = true;
      this.m_listView.GridLines = true;
      this.m_listView.Name = "m_listView";
      this.m_listView.UseCompatibleStateImageBehavior = false;
      this.m_listView.View = System.Windows.Forms.View.Details;
      this.m_listView.VirtualMode = true;
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_listView);
      this.Controls.Add(this.m_statusBar);
      this.Controls.Add(this.m_toolbar);
      this.Controls.Add(this.m_menubar);
      this.MainMenuStrip = this.m_menubar;
      this.Name = "QueueViewer";
      this.m_toolbar.ResumeLayout(false);
      this.m_toolbar.PerformLayout();
      this.m_menubar.ResumeLayout(false);
      this.m_menubar.PerformLayout();
      this.m_statusBar.ResumeLayout(false);
      this.m_statusBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStrip m_toolbar;
    private System.Windows.Forms.MenuStrip m_menubar;
    private QueueListView m_listView;
    private System.Windows.Forms.Timer m_timer;
    private System.Windows.Forms.StatusStrip m_statusBar;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.ToolStripStatusLabel m_statusLabel;
  }
}
