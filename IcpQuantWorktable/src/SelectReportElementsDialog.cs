/*
 * Shows a borderless checklist of the compounds in the grid's current tab, so a user can pick
 * which compounds the batch row's ReportedElements attribute covers. The caller must call
 * SetDataItems before showing the form. It matches each compound key to a target-compound row to
 * get its ID, pre-checks items from the stored comma-separated ID list, and keeps an "All" item in
 * step with the individual checks. On OK, or when focus leaves the form after a change, the
 * unchecked compound IDs are written back through a command; an empty set is written as null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;



namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
  internal partial class SelectReportElementsDialog : Form  {

    #region Private Attributes
    private const string CatBase = "SelectReportElementsDialog";
    private const string CatEnter = "[Enter] SelectReportElementsDialog";
    private const string CatFinish = "[Finish] SelectReportElementsDialog";
    private const string CatError = "[Error] SelectReportElementsDialog";

    /// <summary>
    /// The grid, batch row and cell bounds stay unset until SetDataItems assigns them. The cell
    /// bounds are passed to Screen.FromRectangle, so they are taken as screen coordinates.
    /// </summary>
    private WorktableGridControl m_grid;
    private QuantitationDataSet.BatchRow m_batchRow;
    /// <summary>
    /// Holds the key strings of the compounds that start checked: first every matched key, minus
    /// those whose ID appears in ReportedElements.
    /// </summary>
    private List<string> m_currentRMList;
    private Rectangle m_cellBounds;

    private bool m_reportAllMass;
    /// <summary>
    /// Set while OnListViewItemChecked changes Checked itself, so that the ItemChecked events it
    /// raises return at once and don't recurse.
    /// </summary>
    private bool m_updating;

    private int m_elementCount;
    /// <summary>
    /// Stays false until OnLoad ends, so the checks made during setup don't count as user changes
    /// in m_valueChanged.
    /// </summary>
    private bool m_onceLoad;
    private bool m_valueChanged;
    /// <summary>
    /// Maps each compound key in the current tab to the CompoundID of its first matching
    /// target-compound row.
    /// </summary>
    private Dictionary<CompoundKey, short> m_currentKeyDict;
    /// <summary>
    /// Pixel width of the widest key string in the list font; InitializeSize derives the form width
    /// from it.
    /// </summary>
    private int m_elementStrWidth;

    /// <summary>
    /// From this count up, the list height is capped at 360 pixels and the width ratio rises from
    /// 1.3 to 1.5.
    /// </summary>
    private const int Max_Elements = 20;
    #endregion

    internal SelectReportElementsDialog() {
      InitializeComponent();
    }

    #region private class
    private enum ItemType {
      All,
      Separator,
      None,
      Analyte,
      ISTD
    }

    /// <summary>
    /// One list entry. Its Key becomes ListViewItem.Name so that Items.Find can look entries up,
    /// while ToString gives the text shown.
    /// </summary>
    private class Item {
      private ItemType m_type;
      private CompoundKey m_compoundKey;
      private short m_compoundID;

      internal Item(ItemType type) {
        m_type = type;
      }

      /// <summary>
      /// Whether the item is Analyte or ISTD comes from the key's IsISTDCompoundKey flag.
      /// </summary>
      internal Item(CompoundKey compoundKey, short compoundID) {
        if (compoundKey.IsISTDCompoundKey) {
          m_type = ItemType.ISTD;
        }
        else {
          m_type = ItemType.Analyte;
        }

        m_compoundKey = compoundKey;
        m_compoundID = compoundID;
      }

      internal ItemType Type {
        get { return m_type; }
      }

      internal CompoundKey CompoundKey {
        get { return m_compoundKey; }
      }

      internal short CompoundID {
        get { return m_compoundID; }

      }

      /// <summary>
      /// All and None use bracketed keys, and the separator uses an empty key.
      /// </summary>
      internal string Key {
        get {
          switch (m_type) {
            case ItemType.All:
              return "<All>";
            case ItemType.Analyte:
            case ItemType.ISTD:
              return m_compoundKey.ToString();
            case ItemType.Separator:
              return string.Empty;
            case ItemType.None:
              return "<None>";
            default:
              return string.Empty;
          }
        }
      }

      public override string ToString() {
        switch (m_type) {
          case ItemType.All:
            return Resources.ReportedElementsType_All;
          case ItemType.Separator:
            return string.Empty;
          case ItemType.None:
            return "None";
          case ItemType.Analyte:
          case ItemType.ISTD:
            return m_compoundKey.ToString();
          default:
            return string.Empty;
        }
      }
    }
    #endregion

    #region Public method
    /// <summary>
    /// The order matters: the dictionary must exist before the stored list is applied, the checked
    /// list must be final before InitListBox sets m_reportAllMass, and the rows must exist before
    /// InitializeItems checks them.
    /// </summary>
    internal void SetDataItems(WorktableGridControl grid, QuantitationDataSet.BatchRow batchRow, Rectangle cellBounds) {
      
      m_grid = grid;
      m_batchRow = batchRow;
      m_cellBounds = cellBounds;

      InitializeKeyDict();
      InitilizeReportedElementsList();
      InitListBox();
      InitializeItems();
    }
    #endregion

    #region Private method
    private void InitializeKeyDict() {
      m_currentKeyDict = new Dictionary<CompoundKey, short>();
      m_currentRMList = new List<string>();
      QuantitationDataSet.TargetCompoundRow[] rows = m_batchRow.GetTargetCompoundRows();
      // Only the first target row that matches each key is used, because of the break below. A key
      // returned twice would make Dictionary.Add throw.
      foreach (CompoundKey key in m_grid.DataNavigator.GetAllTargetCompoundsInCrntTab()) {
        foreach (QuantitationDataSet.TargetCompoundRow tRow in rows) {
          if (key.Matches(tRow)) {
            m_currentKeyDict.Add(key, tRow.CompoundID);
            m_currentRMList.Add(key.ToString());
            // Measures each matched key so that m_elementStrWidth ends up as the widest one.
            using (var g = m_listView.CreateGraphics()) {
              int size = (int)g.MeasureString(key.ToString(), m_listView.Font).Width;
              if (m_elementStrWidth < size) {
                m_elementStrWidth = size;
              }
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// Parses ReportedElements as comma-separated short IDs and takes each matching compound out of
    /// the pre-checked list. For example, "3,7" where only ID 3 is in the tab leaves the key for 3
    /// unchecked, and 7 is ignored. A null or empty value leaves every compound checked.
    /// </summary>
    private void InitilizeReportedElementsList() {
      string list = m_batchRow.IsReportedElementsNull() ? string.Empty : m_batchRow.ReportedElements;

      if (string.IsNullOrEmpty(list)) {
        return;
      }

      string[] elements = list.Split(new[] { ',' });
      foreach (string element in elements) {
        try {
          // A non-numeric entry throws FormatException, and an entry outside the short range
          // throws OverflowException; either one propagates out of SetDataItems.
          short compoundID = Convert.ToInt16(element);
          if (m_currentKeyDict.ContainsValue(compoundID)) {
            foreach (CompoundKey key in m_currentKeyDict.Keys) {
              if (m_currentKeyDict[key] == compoundID) {
                m_currentRMList.Remove(key.ToString());
                break;
              }
            }
          }
         
        }
        catch (Exception ex) {
          throw ex;
        }
      }
    }

    /// <summary>
    /// Row 0 is always All and row 1 is the separator, which has no text. The compound rows follow
    /// in dictionary order, and OnMouseMove depends on this layout.
    /// </summary>
    private void InitListBox() {
      Item allItem = new Item(ItemType.All);
      ListViewItem allViewItem = new ListViewItem();
      allViewItem.Name = allItem.Key;
      allViewItem.Text = allItem.ToString();
      allViewItem.Tag = allItem;
      m_listView.Items.Add(allViewItem);

      Item itemSeparator = new Item(ItemType.Separator);
      ListViewItem separatorViewItem = new ListViewItem();
      separatorViewItem.Name = itemSeparator.Key;
      separatorViewItem.Tag = itemSeparator;
      m_listView.Items.Add(separatorViewItem);

      m_elementCount = 0;
      foreach (CompoundKey key in m_currentKeyDict.Keys) {
        Item item = new Item(key, m_currentKeyDict[key]);
        ListViewItem viewItem = new ListViewItem();
        viewItem.Name = item.Key;
        viewItem.Text = item.ToString();
        viewItem.Tag = item;
        m_listView.Items.Add(viewItem);
        m_elementCount++;
      }

      // Counts are equal only when no stored ID matched a compound in the tab, so the All box
      // starts checked.
      if (m_currentRMList.Count == m_elementCount) {
        m_reportAllMass = true;
      }
      m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
    }

    private void InitializeItems() {
      // Checked is set only when Find returns exactly one row for the key.
      ListViewItem[] viewItems = m_listView.Items.Find(new Item(ItemType.All).Key, false);
      if (1 == viewItems.Length) {
        viewItems[0].Checked = m_reportAllMass;
      }
      foreach (CompoundKey key in m_currentKeyDict.Keys) {
        viewItems = m_listView.Items.Find(new Item(key, m_currentKeyDict[key]).Key, false);
        if (1 == viewItems.Length) {
          // Each change to Checked raises OnListViewItemChecked, which recomputes the All box;
          // m_onceLoad is still false here, so nothing is marked as changed.
          viewItems[0].Checked = (m_reportAllMass || m_currentRMList.Contains(key.ToString()));
        }
      }
    }

    /// <summary>
    /// Anchors the top-left corner just under the cell, then pulls the form back inside the cell's
    /// screen. It keeps a 35-pixel strip clear at the bottom. For example, with a screen bottom of
    /// 1080 and a height of 200, a form that would reach past 1045 moves to top 845.
    /// </summary>
    private void InitializeLocation() {
      Location = new Point(m_cellBounds.Left, m_cellBounds.Bottom);
      //ensure visible;
      Screen screen = Screen.FromRectangle(m_cellBounds);
      if (null != screen) {
        if (Left < screen.Bounds.Left) {
          Left = screen.Bounds.Left;
        }
        if (Right > screen.Bounds.Right) {
          Left = screen.Bounds.Right - Width;
        }
        if (Bottom > screen.Bounds.Bottom - 35) {//task bar height;
          Top = screen.Bounds.Bottom - 35 - Height;
        }
      }
    }

    private void InitializeSize() {
      int okBtnHeight = 59;
      // Gives 18 pixels for each element beyond the first while fewer than 20, a flat 360 from 20
      // on, and 0 for zero or one element. For example, 5 elements give 72, for a total height of
      // 131.
      int listHeight = m_elementCount > 1 && m_elementCount < Max_Elements ? 18 * (m_elementCount - 1) : m_elementCount >= Max_Elements ? 360 : 0;
      double ratio = m_elementCount >= Max_Elements ? 1.5 : 1.3;
      // For example, a widest key of 100 pixels gives a width of 130, or 150 with 20 or more
      // elements.
      int currentWidth = (int)(m_elementStrWidth * ratio);

      Size = new Size(currentWidth, okBtnHeight + listHeight);
    }

    /// <summary>
    /// The list is owner-drawn: the separator row is painted as one horizontal line through its
    /// vertical middle, and every other row uses the default drawing.
    /// </summary>
    private void OnListViewDrawItem(object sender, DrawListViewItemEventArgs e) {
      Item item = e.Item.Tag as Item;
      if (null != item) {
        if (ItemType.Separator == item.Type) {
          using (Pen pen = new Pen(SystemColors.ControlDark)) {
            e.Graphics.DrawLine(pen, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height / 2), e.Bounds.Right, e.Bounds.Y + (e.Bounds.Height / 2));
          }
          return;
        }
      }

      e.DrawDefault = true;
    }

    /// <summary>
    /// Keeps the single header-less column as wide as the client area so that full-row selection
    /// and drawing span the list.
    /// </summary>
    private void OnListSizeChanged(object sender, EventArgs e) {
      m_listView.Visible = false;
      m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
      m_listView.Visible = true;
    }

    private void OnListViewItemChecked(object sender, ItemCheckedEventArgs e) {
      if (m_updating) {
        return;
      }

      m_updating = true;
      m_listView.BeginUpdate();

      Item item = e.Item.Tag as Item;
      if (null != item) {
        if (ItemType.All == item.Type) {
          // Copies the All state to every row, including the separator and All itself; m_updating
          // stops the events this raises.
          foreach (ListViewItem viewItem in m_listView.Items) {
            viewItem.Checked = e.Item.Checked;
          }
        }
        else if (ItemType.Analyte == item.Type || ItemType.ISTD == item.Type || ItemType.None == item.Type) {
          // All ends up checked only when every None, Analyte and ISTD row is checked.
          bool checkAll = true;
          ListViewItem allViewItem = null;
          foreach (ListViewItem viewItem in m_listView.Items) {
            Item temp = viewItem.Tag as Item;
            if (null != temp) {
              switch (temp.Type) {
                case ItemType.All:
                  allViewItem = viewItem;
                  break;
                case ItemType.None:
                case ItemType.Analyte:
                case ItemType.ISTD:
                  if (!viewItem.Checked) {
                    checkAll = false;
                  }
                  break;
              }
            }
          }

          if (null != allViewItem) {
            allViewItem.Checked = checkAll;
          }
        }
      }

      m_listView.EndUpdate();
      m_updating = false;
      if (m_onceLoad) {
        m_valueChanged = true;
      }
    }
    #endregion

    #region Protected Method
    protected override void OnLoad(EventArgs e) {
      base.OnLoad(e);
      InitializeSize();
      InitializeLocation();

      // Size is set before location because the screen clamping reads Width, Height, Right and
      // Bottom. The LostFocus hook makes clicking away from the list commit like OK.
      m_listView.LostFocus += new EventHandler(OnChildLostFocus);
      m_onceLoad = true;
    }
    #endregion

    #region Event Handler
    private void OnChildLostFocus(object sender, EventArgs e) {
      // Ignores focus moves between controls of this form.
      if (!ContainsFocus) {
        OnButtonOkClick(sender, e);
      }
    }

    private void OnButtonOkClick(object sender, EventArgs e) {

      // Nothing is written unless the user changed a check after load, and the dialog still closes
      // with OK.
      if ((null != m_grid) && m_valueChanged) {
        List<short> reportedCompoundIDs = new List<short>();
        foreach (ListViewItem viewItem in m_listView.Items) {
          Item item = viewItem.Tag as Item;
          if (null != item) {
            if (item.Type == ItemType.Analyte || item.Type == ItemType.ISTD) {
              if (!viewItem.Checked) {
                // Unchecked compounds are the ones collected for storage, which mirrors how
                // InitilizeReportedElementsList unchecks the stored IDs.
                reportedCompoundIDs.Add(item.CompoundID);
              }
            }
          }
        }

        AppCommandBase cmdSetReportaMassAttriubute = new CmdSetSampleAttribute(m_grid.DataNavigator.PresentationState.Context,
          m_batchRow.BatchID, m_batchRow.SampleID, Schema.Batch.ReportedElements, ReportedElementsConverter(reportedCompoundIDs));
        Exception excep;
        // If the command fails and reports an exception, the message is shown and the dialog
        // closes with Cancel. A failure with no exception falls through to OK.
        if (!CmdUtils.ExecuteCommand(new[] { cmdSetReportaMassAttriubute }, m_grid.DataNavigator, out excep)) {
          if (null != excep) {
            UiUtilities.ShowExceptionMessage(m_grid, excep);
            DialogResult = DialogResult.Cancel;
            Close();
            return;
          }
        }
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    private void OnButtonCancelClick(object sender, EventArgs e) {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Press position for drag-selection; Point.Empty means no drag is in progress.
    /// </summary>
    private Point mouseDownPoint = Point.Empty;
    /// <summary>
    /// A left press on a row starts a possible drag, and any other button cancels it.
    /// </summary>
    private void OnMouseDown(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Left) {
        ListView lv = (ListView)sender;
        ListViewItem itemUnderMouse = lv.GetItemAt(e.X, e.Y);
        if (null != itemUnderMouse) {
          mouseDownPoint = new Point(e.X, e.Y);
          return;
        }
      }
      else {
        mouseDownPoint = Point.Empty;
      }
    }

    /// <summary>
    /// After the pointer leaves the system drag rectangle, it selects the row under it, skipping
    /// All and the separator. If the adjacent row on the side away from the press point is
    /// selected, that row is deselected.
    /// </summary>
    private void OnMouseMove(object sender, MouseEventArgs e) {
      if (mouseDownPoint != Point.Empty) {
        Rectangle dragBox = new Rectangle(
        mouseDownPoint.X - (SystemInformation.DragSize.Width / 2),
        mouseDownPoint.Y - (SystemInformation.DragSize.Height / 2),
        SystemInformation.DragSize.Width,
        SystemInformation.DragSize.Height);

        if (!dragBox.Contains(e.X, e.Y)) {
          ListView lv = (ListView)sender;
          ListViewItem itemUnderMouse = lv.GetItemAt(e.X, e.Y);
          if (null == itemUnderMouse) {
            return;
          }

          if (itemUnderMouse.Index == 0 || itemUnderMouse.Index == 1) {
            return;
          }

          itemUnderMouse.Selected = true;

          int index = itemUnderMouse.Index;

          if (mouseDownPoint.Y > e.Y) {
            if (index != 0) {
              ListViewItem aboveViewItem = m_listView.Items[index - 1];
              if (aboveViewItem.Selected == true) {
                aboveViewItem.Selected = false;
                return;
              }
            }
          }
          else if (mouseDownPoint.Y < e.Y) {
            if (index + 1 < m_listView.Items.Count) {
              ListViewItem belowViewItem = m_listView.Items[index + 1];
              if (belowViewItem.Selected == true) {
                belowViewItem.Selected = false;
              }
            }
          }
        }
      }
    }

    private void OnMouseUp(object sender, MouseEventArgs e) {
      mouseDownPoint = Point.Empty;
    }

    /// <summary>
    /// Joins the IDs with commas, so [3, 7] becomes "3,7". An empty list gives null, so the
    /// attribute is cleared instead of set to an empty string.
    /// </summary>
    private object ReportedElementsConverter(List<short> reportedCompoundIDs) {
      if (reportedCompoundIDs.Count == 0) {
        return null;
      }
      else {
        StringBuilder sb = new StringBuilder();
        foreach (short reportCompoundID in reportedCompoundIDs) { 
          if (sb.Length > 0) {
            sb.AppendFormat(",");
          }
          sb.AppendFormat(reportCompoundID.ToString());
        }
        return sb.ToString();
      }
    }
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

  }
}
