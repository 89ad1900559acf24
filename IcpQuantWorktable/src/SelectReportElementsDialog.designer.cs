namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
  internal partial class SelectReportElementsDialog {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectReportElementsDialog));
      this.m_listView = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // m_listView
      // 
      this.m_listView.CheckBoxes = true;
      this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
      resources.ApplyResources(this.m_listView, "m_listView");
      this.m_listView.FullRowSelect = true;
      this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.m_listView.Name = "m_listView";
      this.m_listView.OwnerDraw = true;
      this.m_listView.UseCompatibleStateImageBehavior = false;
      this.m_listView.View = System.Windows.Forms.View.Details;
      this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnListViewItemChecked);
      this.m_listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.OnListViewDrawItem);
      this.m_listView.SizeChanged += new System.EventHandler(this.OnListSizeChanged);
      this.m_listView.MouseUp +=new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
      this.m_listView.MouseMove +=new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
      this.m_listView.MouseDown +=new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
      // 
      // SelectReportElementsDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.m_listView);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = CatBase;
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.ListView m_listView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
  }
}
