using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Wraps an owner-drawn ListBox that shows each data item's description and maps selected rows
	/// back to the items.
	/// </summary>
	public class SelectAnalysisListControl : System.Windows.Forms.UserControl,ISelectAnalysis
	{
		/// <summary>
		/// Rows are added in this array's order, and a selected row i is looked up as
		/// ListTotalDataItems[i].
		/// </summary>
		private IDataItem [] ListTotalDataItems;
		private IDataItem [] ListInitialHighlightedItems;
		/// <summary>
		/// Null until the first selection change; replaced by a new array on every change.
		/// </summary>
		private IDataItem [] ListSelectedDataItems;

		private static System.Diagnostics.TraceSwitch ts = new System.Diagnostics.TraceSwitch("SelectAnalysisListControl", "SelectAnalysisListControl debugging");

		public SelectAnalysisListControl()
		{
			InitializeComponent();
			
			// Needed to make the horizontal scrollbar to work well on the list control.
			DataItemListBox.DrawMode = DrawMode.OwnerDrawFixed;
			DataItemListBox.SelectedIndexChanged += new System.EventHandler(DataItemListBox_SelectedIndexChanged);
			DataItemListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(DataItemListBox_DrawItem);
		}

		/// <summary>
		/// All the displayed files
		/// </summary>
		public IDataItem [] AnalysisFiles
		{
			set 
			{ 
				// Null is ignored, keeping the current list.
				if(value != null)
				{
					ListTotalDataItems = value; 
					InitListControl();
				}
			}
		}

		/// <summary>
		/// All the highlighted files
		/// </summary>
		public IDataItem [] HighlightFiles
		{
			set
			{
				if(value != null)
				{
					ListInitialHighlightedItems = value; 
					// highlight appropriate items in the list box
					SetSelectedItems();
				}
			}
		}

		/// <summary>
		/// The selected files
		/// </summary>
		public IDataItem [] SelectedFiles
		{
			get { return ListSelectedDataItems; }
		}

		public event SelectionChangeEventHandler SelectionChangeEvent;

		//
		//  Set and get the SingleSelect property
		//
		public bool SingleSelect 
		{
			get 
			{
				return (DataItemListBox.SelectionMode == SelectionMode.One); 
			}
			set 
			{
				// Multi-select uses MultiExtended, so Shift and Ctrl clicks extend the selection.
				if (value == true)
					DataItemListBox.SelectionMode = SelectionMode.One;
				else
					DataItemListBox.SelectionMode = SelectionMode.MultiExtended;
			}
		}

		//
		// initialize available data items
		//
		private void InitListControl()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				// To reflax the list when updating the file during Qual session.
				DataItemListBox.Items.Clear();
	
				if (ListTotalDataItems != null)
				{
					foreach(IDataItem item in ListTotalDataItems)
					{
						if(item != null)
							DataItemListBox.Items.Add(item.DisplayPreferences.Description);
						else
							DataItemListBox.Items.Add(string.Empty);
					}
				}
			}
			finally
			{
				// Needed to make the horizontal scrollbar to work well on the list control.
				SetLstItemHeight();
				
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		//
		// Select the "selected" items
		//
		private void SetSelectedItems()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
			
				// Items are matched by reference, and a highlighted item absent from the list is
				// skipped. Rows already selected stay selected, and each SetSelected call raises
				// SelectedIndexChanged.
				if (ListInitialHighlightedItems != null && ListTotalDataItems != null)
				{
					foreach (IDataItem selectedItem in ListInitialHighlightedItems)
					{
						if (selectedItem != null)
						{
							// loop through the list of all items
							int offset =0;
							bool bFound = false;
							foreach (IDataItem item in ListTotalDataItems)
							{
								// Same item? 
								if(selectedItem == item)
								{
									bFound = true;
									break;
								}
								else
									offset++;
							}

							// job done
							if(bFound)
								DataItemListBox.SetSelected(offset, true);
						}
					}
				}
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		private void DataItemListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				// store the selection items
				int Count = DataItemListBox.SelectedItems.Count;
				ListSelectedDataItems = null;
				// A fresh array each time, so an array a listener already holds is not altered.
				// Its order follows SelectedIndices, i.e. ascending row order.
				ListSelectedDataItems = new IDataItem [Count];
				for (int i=0; i<Count; i++)
				{
					int ind = DataItemListBox.SelectedIndices[i];
					// locate the corresponding data files
					IDataItem item = ListTotalDataItems[ind];
					ListSelectedDataItems[i] = item;
				}

				// did the user select anything?
				if (SelectionChangeEvent != null)
				{
					SelectionChangedEventArgs arg = new SelectionChangedEventArgs(ListSelectedDataItems);
					SelectionChangeEvent(this, arg);
				}
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}
		//
		// Find the index of an item in the list box with the longest string length
		//
		private int GetLongestLenLstItemInd()
		{
			// Requires at least one item; DrawItem calls it only for a valid row. Ties keep the
			// earliest index because the comparison is strict.
			int max_length = (DataItemListBox.Items[0] as string).Length;
			int retind = 0;
			int count = 0;
			foreach(object item in DataItemListBox.Items)
			{
				if((item as string).Length > max_length)
				{
					max_length = (DataItemListBox.Items[count] as string).Length;
					retind = count;
				}
				count++;
			}
			return retind;
		}

		//
		// Set the height of the items in the list box.
		//
		private void SetLstItemHeight()
		{
			string ItemStr = "";
			// An empty list measures a placeholder so the height still follows the font. Otherwise
			// only the first row is measured.
			if ( DataItemListBox.Items.Count >= 1 )
			{
				ItemStr = DataItemListBox.Items[0].ToString();
			}
			else
			{
				ItemStr = "temp";
			}
			DataItemListBox.ItemHeight = GetStringHeight(ItemStr);
		}

		//
		// Given a string, measure the height.  This height may include some padding.
		// The return value is the max of measured height and padded height.
		//
		private int GetStringHeight(string str)
		{
			Graphics g = this.DataItemListBox.CreateGraphics();
			float MsrdHeight;
			int   PadHeight;
			SizeF s1 = g.MeasureString(str, this.DataItemListBox.Font);
			MsrdHeight = s1.Height;
			// The float height is truncated to int, plus one if anything was cut off, so text is
			// not clipped: 15.3 gives 16, and 15.0 gives 15.
			PadHeight = (int)g.MeasureString(str, this.DataItemListBox.Font).Height ;

			if ((MsrdHeight-(float)PadHeight) > 0.0)
			{
				return PadHeight+1;
			}
			else
			{
				return PadHeight;
			}
		}


		private void DataItemListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Index is -1 when there is no row to paint.
			if(sender == null || e.Index < 0)
				return;

			IDataItem dataItem = null;
			if(ListTotalDataItems != null)
				dataItem = ListTotalDataItems[e.Index];

			if(dataItem != null)
			{
				IDisplayPreferences dspPreferences = dataItem.DisplayPreferences;
				SolidBrush s = null;
				// Items without display preferences are not painted.
				if(dspPreferences != null)
				{
					// Allow user to exhibit/concelal the items based on user ed choice
					if(dataItem.DisplayPreferences.Exhibit )
					{
						if((e.State & DrawItemState.Selected) > 0 )
						{
							// highlight brush when selected 
							s = new SolidBrush(SystemColors.HighlightText);
						}
						else
						{
							s = new SolidBrush(SystemColors.WindowText);
						}
					}
					else
					{
						// not exhibited, gray it out.
						s = new SolidBrush(SystemColors.GrayText);
					}

					// needed to draw the horizontal scrollbar
					e.DrawBackground();

					e.Graphics.DrawString(dspPreferences.Description, e.Font, s, e.Bounds, StringFormat.GenericDefault);
					s.Dispose();
					
					// Needed to make the horizontal scrollbar to work well on the list control.
					int Ind_lst_item_with_longest_string = GetLongestLenLstItemInd();
					// The scrollbar range comes from HorizontalExtent. It is set to the pixel
					// width of the description with the most characters and recomputed on every
					// row draw.
					SizeF Size_lst_item_with_longest_string = e.Graphics.MeasureString(DataItemListBox.Items[Ind_lst_item_with_longest_string] as string, e.Font);		
					DataItemListBox.HorizontalExtent = System.Convert.ToInt32(Size_lst_item_with_longest_string.Width);
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.DataItemListBox = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// DataItemListBox
			// 
			this.DataItemListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DataItemListBox.FormattingEnabled = true;
			this.DataItemListBox.HorizontalScrollbar = true;
			this.DataItemListBox.Location = new System.Drawing.Point(0, 0);
			this.DataItemListBox.Name = "DataItemListBox";
			this.DataItemListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.DataItemListBox.Size = new System.Drawing.Size(219, 238);
			this.DataItemListBox.TabIndex = 0;
			// 
			// SelectAnalysisListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.DataItemListBox);
			this.Name = "SelectAnalysisListControl";
			this.Size = new System.Drawing.Size(219, 241);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox DataItemListBox;
	}
}
