/*
 * Shows one batch's rows in a list that the user can reorder by dragging, sort by clicking a
 * column, or reset to acquisition order. For standard-addition batches it also lets the user pick
 * a per-row processing keyword from a combo box laid over the keyword column. SetParameters must
 * run before the form loads: it builds m_brList (the working order) and m_brListOrigin (a
 * snapshot), and it decides whether the keyword column exists. UpdateViewList rebuilds the list
 * items from m_brList. On OK, ApplyProcessOrder reads the final order and keyword texts back from
 * the list view, not from m_brList, and sends them as one command.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
	internal class SpecifyProcessOrderDialog : Form {

		#region Consts

		/// <summary>
		/// Trace categories used to tag the enter, finish and error messages this dialog writes.
		/// </summary>
		private const string CatBase = "SpecifyProcessOrderDialog";
		private const string CatError = "[ERROR] " + SpecifyProcessOrderDialog.CatBase;
		private const string CatEnter = "[ENTER] " + SpecifyProcessOrderDialog.CatBase;
		private const string CatFinish = "[FINISH] " + SpecifyProcessOrderDialog.CatBase;
		/// <summary>
		/// Format that turns a column key into a sub-item name, so cells can be found with lookups
		/// such as SubItems[Keyword_SubKey].
		/// </summary>
		private const string SubKeyAttachment = "Sub_{0}";

		/// <summary>
		/// These keys are used both when UpdateViewList creates the sub-items and when OnMouseUp,
		/// _SetKeywordItemFormCombo and ApplyProcessOrder read them, so the two sides must agree.
		/// </summary>
		private static string AcqDateTime_SubKey = string.Format(SubKeyAttachment, Batch.AcqDateTime);
		private static string SampleName_SubKey = string.Format(SubKeyAttachment, Batch.SampleName);
		private static string SampleType_SubKey = string.Format(SubKeyAttachment, Batch.SampleType);
		private static string Keyword_SubKey = string.Format(SubKeyAttachment, Batch.SpecificProcKeyword);

		/// <summary>
		/// ResetToAcq makes the keyword column show acquisition keywords; the other modes show the
		/// specific keyword whenever any row uses one.
		/// </summary>
		private enum UpdateViewMode {

			Initialize,
			ResetToAcq,
			ResetToOrign,
		}

		/// <summary>
		/// Enumerated to fill the combo box and to map cell text back to a stored value; every
		/// member needs a case in each ComboItem property.
		/// </summary>
		private enum ProcessKeyword {

			None,
			Analysis,
		}

		/// <summary>
		/// Gives three views of one keyword: InputBatchValue is the string stored in the batch,
		/// OutputText is what the list cell shows, and ToString is the combo caption. Cell text is
		/// mapped back by matching OutputText, so those texts must differ between members.
		/// </summary>
		private class ComboItem {

			private ProcessKeyword m_keyword;

			internal ComboItem( ProcessKeyword keyword ) {

				m_keyword = keyword;
			}

			internal ComboItem() {

				m_keyword = ProcessKeyword.None;
			}

			internal ProcessKeyword Key {

				get { return m_keyword; }
			}

			/// <summary>
			/// Returns null for a member with no case.
			/// </summary>
			internal string InputBatchValue {

				get {

					switch ( m_keyword ) {

					case ProcessKeyword.None:

						return UnassingnedKey.None.ToString();
					case ProcessKeyword.Analysis:

						return AcqKeyword.Analysis.ToString();
					default:
						break;
					}

					return null;
				}
			}

			/// <summary>
			/// Empty for None, so a row with no keyword shows a blank cell; ApplyProcessOrder reads
			/// a blank cell back as None.
			/// </summary>
			internal string OutputText {

				get {

					switch ( m_keyword ) {

					case ProcessKeyword.None:

						return string.Empty;
					case ProcessKeyword.Analysis:

						return AcqKeyword.Analysis.LocalizeEnumString();
					default:
						break;
					}

					return m_keyword.ToString();
				}
			}

			/// <summary>
			/// Unlike OutputText, None gets a visible caption from resources so the combo can show
			/// it.
			/// </summary>
			public override string ToString() {

				switch ( m_keyword ) {

				case ProcessKeyword.None:

					return Properties.Resources.NoneKeywordCaption;
				case ProcessKeyword.Analysis:

					return AcqKeyword.Analysis.LocalizeEnumString();
				default:
					break;
				}

				return m_keyword.ToString();
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Working order of rows; UpdateViewList draws from it and GetBatchRowFrom searches it.
		/// </summary>
		private DataNavigator m_navigator;
		private List<Quantitative.QuantitationDataSet.BatchRow> m_brList;
		/// <summary>
		/// Copy of the first order built, used by OnResetToOrigin.
		/// </summary>
		private List<Quantitative.QuantitationDataSet.BatchRow> m_brListOrigin;
		/// <summary>
		/// True when the batch is not standard addition; the keyword column and combo editing are
		/// then disabled.
		/// </summary>
		private bool m_external;
		/// <summary>
		/// Null while no column sort is active; clearing it together with the list view's sorter
		/// stops sorting from undoing a manual order.
		/// </summary>
		private ListViewItemComparer m_listViewItemSorter;
		/// <summary>
		/// Row last clicked in OnMouseUp; the combo writes its result into this row's keyword cell.
		/// </summary>
		private ListViewItem m_dummyLvItem;

		/// <summary>
		/// Colour that marks a keyword cell whose value equals the row's acquisition keyword.
		/// </summary>
		private static Color originColor = Color.Blue;

		#endregion

		#region Constructor & Initializer

		/// <summary>
		/// Names each column after its batch column key, so Columns[key] and RemoveByKey can find
		/// it.
		/// </summary>
		internal SpecifyProcessOrderDialog() {

			this.InitializeComponent();

			this.m_columnAcqDateTime.Name = Batch.AcqDateTime;
			this.m_columnDataFile.Name = Batch.DataFileName;
			this.m_columnSampleName.Name = Batch.SampleName;
			this.m_columnSampleType.Name = Batch.SampleType;
			this.m_columnKeyword.Name = Batch.SpecificProcKeyword;
		}

		/// <summary>
		/// Only the first row's calibration method is checked; an empty batch counts as external.
		/// External mode removes the keyword column and shrinks the form to its minimum width.
		/// Otherwise the current size becomes the minimum so the keyword column cannot be hidden.
		/// </summary>
		internal void SetParameters( DataNavigator navigator ) {

			this.m_navigator = navigator;

			this.CreateBatchRowList();

			this.m_external = 0 == this.m_brList.Count || this.m_brList[0].CalibrationMethod != CalibrationMethod.StandardAddition.ToString();

			if ( this.m_external ) {

				this.m_sampleListView.Columns.RemoveByKey( Batch.SpecificProcKeyword );
				this.Size = new Size( this.MinimumSize.Width, this.Size.Height );
			}
			else {

				this.MinimumSize = new Size( this.Size.Width, this.Size.Height );
			}
		}

		/// <summary>
		/// If the navigator returns no rows and does not hold only a dummy row, the rows are
		/// selected from the dataset by BatchID in acquisition order. The list is sorted by
		/// ProcessOrder only when every row has one; otherwise the fetched order is kept. The
		/// snapshot is taken last, after sorting.
		/// </summary>
		private void CreateBatchRowList() {

			this.m_brList = new List<Quantitative.QuantitationDataSet.BatchRow>();
			this.m_brListOrigin = new List<Quantitative.QuantitationDataSet.BatchRow>();

			List<Quantitative.QuantitationDataSet.BatchRow> tempBatchRows = new List<Quantitative.QuantitationDataSet.BatchRow>( this.m_navigator.GetBatchRows().ToArray() );

			if ( !this.m_navigator.HasOnlyDummyRow && 0 == tempBatchRows.Count ) {

				// For example, a batch id of 3 gives the filter BatchID=3.
				string filter = string.Format( CultureInfo.CurrentCulture, "BatchID={0}", this.m_navigator.BatchId );
				Quantitative.QuantitationDataSet.BatchRow[] batchRows = null;

				try {
					batchRows = (Quantitative.QuantitationDataSet.BatchRow[]) this.m_navigator.PresentationState.Context.BatchDataSet.Batch.Select( filter, "AcqDateTime ASC" );
				}
				catch ( Exception ex ) {

					Trace.WriteLineIf( ts.TraceError, ex.Message, SpecifyProcessOrderDialog.CatError );
				}

				tempBatchRows.AddRange( batchRows );
			}

			if ( this.ProcessOrderChecker( tempBatchRows.ToArray() ) ) {

				Quantitative.QuantitationDataSet.BatchRow[] batchRowArray = tempBatchRows.ToArray();
				Array.Sort( batchRowArray, new Comparison<Quantitative.QuantitationDataSet.BatchRow>( ProcessOrderComparer ) );
				this.m_brList.AddRange( batchRowArray );
			}
			else {

				foreach ( Quantitative.QuantitationDataSet.BatchRow br in tempBatchRows ) {

					this.m_brList.Add( br );
				}
			}

			this.m_brListOrigin.AddRange( this.m_brList.ToArray() );
		}

		/// <summary>
		/// A missing order counts as -1, which places it ahead of any order of 0 or more. Equal
		/// orders fall through to DateTimeComparer, so rows 2 and 2 are ordered by acquisition
		/// time.
		/// </summary>
		private static int ProcessOrderComparer( object x, object y ) {

			Quantitative.QuantitationDataSet.BatchRow brX = x as Quantitative.QuantitationDataSet.BatchRow;
			Quantitative.QuantitationDataSet.BatchRow brY = y as Quantitative.QuantitationDataSet.BatchRow;

			if ( brX == null || brY == null ) {

				return -1;
			}
			
			int processOrderX = brX.IsProcessOrderNull() ? -1 : brX.ProcessOrder;
			int processOrderY = brY.IsProcessOrderNull() ? -1 : brY.ProcessOrder;
			
			if ( processOrderX == processOrderY ) {

				return SpecifyProcessOrderDialog.DateTimeComparer( x, y );
			}

			return processOrderX.CompareTo( processOrderY );
		}

		/// <summary>
		/// Ties on acquisition time are broken by SampleID: two rows with the same time and
		/// SampleIDs 4 and 7 put 4 first, so the result does not depend on input order.
		/// </summary>
		private static int DateTimeComparer( object x, object y ) {

			Quantitative.QuantitationDataSet.BatchRow brX = x as Quantitative.QuantitationDataSet.BatchRow;
			Quantitative.QuantitationDataSet.BatchRow brY = y as Quantitative.QuantitationDataSet.BatchRow;

			if ( brX == null || brY == null ) {

				return -1;
			}

			if ( brX.AcqDateTime == brY.AcqDateTime ) {

				return brX.SampleID.CompareTo( brY.SampleID );
			}

			return brX.AcqDateTime.CompareTo( brY.AcqDateTime );
		}

		/// <summary>
		/// True only when no row lacks a ProcessOrder; an empty array also gives true.
		/// </summary>
		private bool ProcessOrderChecker( Quantitative.QuantitationDataSet.BatchRow[] batchRows ) {

			foreach ( Quantitative.QuantitationDataSet.BatchRow dataRow in batchRows ) {

				if ( dataRow.IsProcessOrderNull() ) {

					return false;
				}
			}

			return true;
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Runs after SetParameters, whose m_brList and m_external settings UpdateViewList reads.
		/// </summary>
		protected override void OnLoad( EventArgs e ) {

			base.OnLoad( e );

			// コンボボックスの初期化処理
			this.UpdateComboState();

			// リストの初期化
			this.UpdateViewList( UpdateViewMode.Initialize );
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Cancel is returned when ApplyProcessOrder reports failure, after it has shown the error.
		/// </summary>
		private void OnButtonOkClick( object sender, EventArgs e ) {

			if ( this.ApplyProcessOrder() ) {

				this.DialogResult = DialogResult.OK;
			}
			else {

				this.DialogResult = DialogResult.Cancel;
			}

			this.Close();
		}

		/// <summary>
		/// Both sorters are cleared first so the column sort does not reorder the rebuilt list.
		/// m_brList is reordered by time and SampleID, while the snapshot stays unchanged.
		/// ResetToAcq then makes every row show its acquisition keyword.
		/// </summary>
		private void OnResetToAcqClick( object sender, EventArgs e ) {

			Trace.WriteLineIf( ts.TraceVerbose, "Enter - OnResetToAcqClick", SpecifyProcessOrderDialog.CatEnter );

			this.m_sampleListView.ListViewItemSorter = null;
			this.m_listViewItemSorter = null;

			Quantitative.QuantitationDataSet.BatchRow[] tempList = this.m_brList.ToArray();

			// ソート
			Array.Sort( tempList, new Comparison<Quantitative.QuantitationDataSet.BatchRow>( SpecifyProcessOrderDialog.DateTimeComparer ) );

			this.m_brList.Clear();
			this.m_brList.AddRange( tempList );
			this.UpdateViewList( UpdateViewMode.ResetToAcq );

			Trace.WriteLineIf( ts.TraceVerbose, "Finish - OnResetToAcqClick", SpecifyProcessOrderDialog.CatFinish );
		}

		/// <summary>
		/// Restores the snapshot order and redraws, with any column sort cleared first.
		/// </summary>
		private void OnResetToOrigin( object sender, EventArgs e ) {

			Trace.WriteLineIf( ts.TraceVerbose, "Enter - OnResetToOrigin", SpecifyProcessOrderDialog.CatEnter );

			this.m_sampleListView.ListViewItemSorter = null;
			this.m_listViewItemSorter = null;

			this.m_brList.Clear();
			this.m_brList.AddRange( this.m_brListOrigin.ToArray() );
			this.UpdateViewList( UpdateViewMode.ResetToOrign );

			Trace.WriteLineIf( ts.TraceVerbose, "Finish - OnResetToOrigin", SpecifyProcessOrderDialog.CatFinish );
		}

		/// <summary>
		/// The sorter is dropped before dragging because an active ListViewItemSorter would re-sort
		/// the inserted copy away from its drop position.
		/// </summary>
		private void OnItemDrag( object sender, ItemDragEventArgs e ) {

			this.m_sampleListView.ListViewItemSorter = null;
			this.m_listViewItemSorter = null;

			this.m_sampleListView.DoDragDrop(
				(ListViewItem) e.Item,
				DragDropEffects.Move );
		}

        private void OnDragEnter(object sender, DragEventArgs e) {

            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Selecting the item under the cursor gives drop feedback; with MultiSelect off the
        /// selection follows the cursor.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e) {

            if (e.Data.GetDataPresent(typeof(ListViewItem))) {

                Point pt = this.m_sampleListView.PointToClient(new Point(e.X, e.Y));

                ListViewItem item = this.m_sampleListView.GetItemAt(pt.X, pt.Y);

                if (item != null) {

                    item.Selected = true;
                }
            }
        }

		/// <summary>
		/// Moves the dragged item by inserting a copy and removing the original. Dropping on empty
		/// space appends it to the end.
		/// </summary>
		private void OnDragDrop( object sender, DragEventArgs e ) {

			if ( e.Data.GetDataPresent( typeof( ListViewItem ) ) ) {

				ListViewItem insertItem = (ListViewItem) e.Data.GetData( typeof( ListViewItem ) );

				Point pt = this.m_sampleListView.PointToClient( new Point( e.X, e.Y ) );
				ListViewItem dropTarget = this.m_sampleListView.GetItemAt( pt.X, pt.Y );
				
				int index = this.m_sampleListView.Items.IndexOf( dropTarget );

				if ( -1 == index ) {

					index = this.m_sampleListView.Items.Count;
				}
				else {

					// When moving down, the original still fills a slot above the target, so
					// inserting one further on lands the item where the target was. For example,
					// with item 1 dropped on item 3, the copy goes in at 4; removing item 1 shifts
					// it to 3. Moving up needs no shift.
					if ( index > insertItem.Index ) {

						index++;
					}
				}

				// The copy keeps Name, the SampleID key that ApplyProcessOrder and GetBatchRowFrom
				// depend on.
				ListViewItem item = this.m_sampleListView.Items.Insert( index, insertItem.Name, insertItem.Text, insertItem.ImageKey );

				item.Selected = true;
				item.Focused = true;
				// Keeps per-cell colour and bold so a marked keyword cell stays marked.
				item.UseItemStyleForSubItems = false;

				// Sub-item 0 is the item text that Insert already created; sub-items 1 onward are
				// added, and later SubItems[Keyword_SubKey] lookups depend on their names.
				for ( int i = 0; i < insertItem.SubItems.Count; i++ ) {

					if ( 0 != i ) {

						item.SubItems.Add( insertItem.SubItems[i] );
					}
				}

				this.m_sampleListView.Items.Remove( insertItem );
			}
		}

		/// <summary>
		/// The comparer is created on the first click and reused. Its modes are indexed by column
		/// position: data file, sample name, acquisition time (compared as dates), sample type,
		/// keyword.
		/// </summary>
		private void OnColumnClick( object sender, ColumnClickEventArgs e ) {

			if ( null == this.m_listViewItemSorter ) {

				this.m_listViewItemSorter = new ListViewItemComparer();
				this.m_listViewItemSorter.ColumnModes = new ListViewItemComparer.ComparerType[] {

					ListViewItemComparer.ComparerType.String,// Data File
					ListViewItemComparer.ComparerType.String,// Sample Name
					ListViewItemComparer.ComparerType.DateTime,// Acq Time
					ListViewItemComparer.ComparerType.String,// SampleType
					ListViewItemComparer.ComparerType.String,
				};

				this.m_sampleListView.ListViewItemSorter = this.m_listViewItemSorter;
			}

			this.m_listViewItemSorter.Column = e.Column;

			this.m_sampleListView.Sort();
		}

		/// <summary>
		/// Selecting a value and leaving the combo both commit it, so a choice is kept however
		/// focus moves away.
		/// </summary>
		private void OnComboSelectedValueChanged( object sender, EventArgs e ) {

			this._SetKeywordItemFormCombo();
		}

		private void OnComboLeave( object sender, EventArgs e ) {

			this._SetKeywordItemFormCombo();
		}

		/// <summary>
		/// Writes the chosen keyword into the clicked row's cell. It compares the row's stored
		/// acquisition keyword with InputBatchValue, the raw value, and marks the cell blue bold
		/// when they match. None has an empty OutputText, so it is never marked. With no match, the
		/// row falls back to item style, which drops per-cell styling for the whole row. The combo
		/// is hidden either way.
		/// </summary>
		private void _SetKeywordItemFormCombo() {

			Trace.WriteLineIf( ts.TraceVerbose, "Enter - _SetKeywordFromCombo", SpecifyProcessOrderDialog.CatEnter );

			ComboItem combo = this.m_comboKeyword.SelectedItem as ComboItem;
			
			if ( null != combo ) {

				this.m_dummyLvItem.SubItems[Keyword_SubKey].Text = combo.OutputText;

				Quantitative.QuantitationDataSet.BatchRow dummyBatchRow = this.GetBatchRowFrom( this.m_dummyLvItem.Name );

				if ( !string.IsNullOrEmpty( combo.OutputText ) && !dummyBatchRow.IsAcqKeywordNull() && dummyBatchRow.AcqKeyword == combo.InputBatchValue ) {

					this.m_dummyLvItem.UseItemStyleForSubItems = false;
					this.m_dummyLvItem.SubItems[Keyword_SubKey].ForeColor = originColor;
					
					Font font = new Font( this.m_dummyLvItem.SubItems[Keyword_SubKey].Font, FontStyle.Bold );
					this.m_dummyLvItem.SubItems[Keyword_SubKey].Font = font;
				}
				else {

					this.m_dummyLvItem.UseItemStyleForSubItems = true;
				}
			}

			this.m_comboKeyword.Visible = false;

			Trace.WriteLineIf( ts.TraceVerbose, "Finish - _SetKeywordFromCombo", SpecifyProcessOrderDialog.CatFinish );
		}

		/// <summary>
		/// Escape and Enter both hide the combo; Escape first sets its text from the row's item
		/// text.
		/// </summary>
		private void OnComboKeyPress( object sender, KeyPressEventArgs e ) {

			switch ( e.KeyChar ) {

			case (char) Keys.Escape:

				this.m_comboKeyword.Text = this.m_dummyLvItem.Text;
				this.m_comboKeyword.Visible = false;
				break;
			case (char) Keys.Enter:

				this.m_comboKeyword.Visible = false;
				break;
			}
		}

		/// <summary>
		/// Opens the keyword combo only when a click lands inside the keyword cell of a row. The
		/// item bounds are shifted by the list's Left and Top into form coordinates, then moved
		/// right by the widths of the first four columns. For example, widths 100, 120, 150 and 90
		/// put the cell 460 pixels from the row's left edge. The width is clipped at the list's
		/// right edge. xScreen and yScreen are the click in the same coordinates, checked against
		/// that rectangle.
		/// </summary>
		private void OnMouseUp( object sender, MouseEventArgs e ) {

			if ( this.m_external ) {

				return;
			}

			this.m_dummyLvItem = this.m_sampleListView.GetItemAt( e.X, e.Y );

			if ( null != this.m_dummyLvItem ) {

				// アイテム方向のバウンディング取得
				Rectangle rect = this.m_dummyLvItem.Bounds;

				// 下
				rect.Y += m_sampleListView.Top;
				rect.X += m_sampleListView.Left;

				rect.X += this.m_sampleListView.Columns[Batch.DataFileName].Width
					+ this.m_sampleListView.Columns[Batch.SampleName].Width
					+ this.m_sampleListView.Columns[Batch.AcqDateTime].Width
					+ this.m_sampleListView.Columns[Batch.SampleType].Width;

				// 横
				if ( rect.X + this.m_sampleListView.Columns[Batch.SpecificProcKeyword].Width > this.m_sampleListView.Right ) {

					// リストを超える場合リスト右端を上限とする
					rect.Width = this.m_sampleListView.Right - rect.X;
				}
				else {

					rect.Width = this.m_sampleListView.Columns[Batch.SpecificProcKeyword].Width;
				}

				int xScreen = e.X + this.m_sampleListView.Left;
				int yScreen = e.Y + this.m_sampleListView.Top;

				if ( xScreen < rect.X || xScreen > rect.X + rect.Width ) {

					return;
				}

				if ( yScreen > rect.Bottom || yScreen < rect.Top ) {

					return;
				}

				this.m_comboKeyword.Bounds = rect;
				ComboItem item;

				// Preselects None for a blank cell; otherwise it picks the keyword whose
				// OutputText matches the cell text.
				if ( string.IsNullOrEmpty( this.m_dummyLvItem.SubItems[Keyword_SubKey].Text ) ) {

					item = new ComboItem();
					this.m_comboKeyword.Text = item.ToString();
					this.m_comboKeyword.SelectedItem = item;
				}
				else {

					foreach ( ProcessKeyword pk in Enum.GetValues( typeof( ProcessKeyword ) ) ) {

						item = new ComboItem( pk );

						if ( this.m_dummyLvItem.SubItems[Keyword_SubKey].Text == item.OutputText ) {

							this.m_comboKeyword.Text = item.ToString();
							this.m_comboKeyword.SelectedItem = item;
							break;
						}
					}
				}

				this.m_comboKeyword.Visible = true;
				this.m_comboKeyword.BringToFront();
				this.m_comboKeyword.Focus();
			}
		}

		#endregion

		#region Etc

		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// The column order added here must match the ColumnModes order in OnColumnClick and the
		/// sub-item order in UpdateViewList. The reset button is wired to OnResetToAcqClick.
		/// </summary>
		private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpecifyProcessOrderDialog));
            this.m_buttonOk = new Button();
            this.m_buttonCancel = new Button();
            this.m_sampleListView = new ListViewWrapper();
            this.m_columnDataFile = new ColumnHeader();
            this.m_columnSampleName = new ColumnHeader();
            this.m_columnAcqDateTime = new ColumnHeader();
            this.m_columnSampleType = new ColumnHeader();
            this.m_columnKeyword = new ColumnHeader();
            this.m_comboKeyword = new ComboBox();
            this.m_buttonReset = new Button();
            this.SuspendLayout();
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_sampleListView
            // 
            this.m_sampleListView.AllowDrop = true;
            resources.ApplyResources(this.m_sampleListView, "m_sampleListView");
            this.m_sampleListView.Columns.AddRange(new ColumnHeader[] {
            this.m_columnDataFile,
            this.m_columnSampleName,
            this.m_columnAcqDateTime,
            this.m_columnSampleType,
            this.m_columnKeyword});
            this.m_sampleListView.FullRowSelect = true;
            this.m_sampleListView.GridLines = true;
            this.m_sampleListView.MultiSelect = false;
            this.m_sampleListView.Name = "m_sampleListView";
            this.m_sampleListView.UseCompatibleStateImageBehavior = false;
            this.m_sampleListView.View = View.Details;
            this.m_sampleListView.DragEnter += new DragEventHandler(this.OnDragEnter);
            this.m_sampleListView.DragDrop += new DragEventHandler(this.OnDragDrop);
            this.m_sampleListView.DragOver += new DragEventHandler(this.OnDragOver);
            this.m_sampleListView.MouseUp += new MouseEventHandler(this.OnMouseUp);
            this.m_sampleListView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
            this.m_sampleListView.ItemDrag += new ItemDragEventHandler(this.OnItemDrag);
            // 
            // m_columnDataFile
            // 
            resources.ApplyResources(this.m_columnDataFile, "m_columnDataFile");
            // 
            // m_columnSampleName
            // 
            resources.ApplyResources(this.m_columnSampleName, "m_columnSampleName");
            // 
            // m_columnAcqDateTime
            // 
            resources.ApplyResources(this.m_columnAcqDateTime, "m_columnAcqDateTime");
            // 
            // m_columnSampleType
            // 
            resources.ApplyResources(this.m_columnSampleType, "m_columnSampleType");
            // 
            // m_columnKeyword
            // 
            resources.ApplyResources(this.m_columnKeyword, "m_columnKeyword");
            // 
            // m_comboKeyword
            // 
            this.m_comboKeyword.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboKeyword.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboKeyword, "m_comboKeyword");
            this.m_comboKeyword.Name = "m_comboKeyword";
            this.m_comboKeyword.TabStop = false;
            this.m_comboKeyword.Leave += new EventHandler(this.OnComboLeave);
            this.m_comboKeyword.KeyPress += new KeyPressEventHandler(this.OnComboKeyPress);
            this.m_comboKeyword.SelectedValueChanged += new EventHandler(this.OnComboSelectedValueChanged);
            // 
            // m_buttonReset
            // 
            resources.ApplyResources(this.m_buttonReset, "m_buttonReset");
            this.m_buttonReset.Name = "m_buttonReset";
            this.m_buttonReset.UseVisualStyleBackColor = true;
            this.m_buttonReset.Click += new EventHandler(this.OnResetToAcqClick);
            // 
            // SpecifyProcessOrderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_buttonReset);
            this.Controls.Add(this.m_comboKeyword);
            this.Controls.Add(this.m_sampleListView);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecifyProcessOrderDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Adds one item per ProcessKeyword member; a second call would add duplicates.
		/// </summary>
		private void UpdateComboState() {

			Trace.WriteLineIf( ts.TraceVerbose, "Enter - UpdateComboState", SpecifyProcessOrderDialog.CatEnter );

			foreach ( ProcessKeyword item in Enum.GetValues( typeof ( ProcessKeyword ) ) ) {

				ComboItem type = new ComboItem( item );
				this.m_comboKeyword.Items.Add( type );
			}

			Trace.WriteLineIf( ts.TraceVerbose, "Finish - UpdateComboState", SpecifyProcessOrderDialog.CatFinish );
		}

		/// <summary>
		/// Rebuilds every item from m_brList. Each item uses the SampleID string as its key and the
		/// data file name as its text. EndUpdate sits in finally so redrawing resumes even if a row
		/// throws. The specific keyword is shown and marked when it equals the localized
		/// acquisition keyword; otherwise the acquisition keyword is shown and always marked.
		/// </summary>
		private void UpdateViewList( UpdateViewMode mode ) {

			try {

				Trace.WriteLineIf( ts.TraceVerbose, "Enter - UpdateViewList", SpecifyProcessOrderDialog.CatEnter );

				this.m_sampleListView.BeginUpdate();
				this.m_sampleListView.Items.Clear();
				
				// テーブルの行分実行
				for ( int i = 0; i < this.m_brList.Count; i++ ) {

					// ファイル名のリストを作る
					// 1.ファイル名
					this.m_sampleListView.Items.Add( this.m_brList[i].SampleID.ToString(), this.m_brList[i].DataFileName, string.Empty );
					// Needed so the keyword cell can carry its own colour and font.
					this.m_sampleListView.Items[i].UseItemStyleForSubItems = false;
					
					if ( this.m_external ) {

						// 2.サンプル名
						ListViewItem.ListViewSubItem sample = new ListViewItem.ListViewSubItem();
						sample.Name = SampleName_SubKey;
						sample.Text = this.m_brList[i].SampleName;
						this.m_sampleListView.Items[i].SubItems.Add( sample );

						// 3.取得日時
						ListViewItem.ListViewSubItem acqTime = new ListViewItem.ListViewSubItem();
						acqTime.Name = AcqDateTime_SubKey;
						acqTime.Text = this.m_brList[i].AcqDateTime.ToString();
						this.m_sampleListView.Items[i].SubItems.Add( acqTime );

						// 4.サンプルタイプ
						ListViewItem.ListViewSubItem type = new ListViewItem.ListViewSubItem();
						type.Name = SampleType_SubKey;
						type.Text = LocalizedSampleType( this.m_brList[i].SampleType );
						this.m_sampleListView.Items[i].SubItems.Add( type );
					}
					else {

						// 2.サンプル名
						ListViewItem.ListViewSubItem sample = new ListViewItem.ListViewSubItem();
						sample.Name = SampleName_SubKey;
						sample.Text = this.m_brList[i].SampleName;
						this.m_sampleListView.Items[i].SubItems.Add( sample );

						// 3.取得日時
						ListViewItem.ListViewSubItem acqTime = new ListViewItem.ListViewSubItem();
						acqTime.Name = AcqDateTime_SubKey;
						acqTime.Text = this.m_brList[i].AcqDateTime.ToString();
						this.m_sampleListView.Items[i].SubItems.Add( acqTime );

						// 4.サンプルタイプ
						ListViewItem.ListViewSubItem type = new ListViewItem.ListViewSubItem();
						type.Name = SampleType_SubKey;
						type.Text = LocalizedSampleType( this.m_brList[i].SampleType );
						this.m_sampleListView.Items[i].SubItems.Add( type );

						ListViewItem.ListViewSubItem keyword = new ListViewItem.ListViewSubItem();
						keyword.Name = Keyword_SubKey;

						// Recomputed for each row over the whole list, so every row gets the same
						// answer.
						if ( ( mode != UpdateViewMode.ResetToAcq ) && this.SpecificKeywordUse( this.m_brList.ToArray() ) ) {

							// 5.キーワード Specific
							keyword.Text = this.m_brList[i].IsSpecificProcKeywordNull() ? string.Empty : this.LocalizedAcqKeyword( this.m_brList[i].SpecificProcKeyword );

							Quantitative.QuantitationDataSet.BatchRow dummyBatchRow = this.GetBatchRowFrom( this.m_sampleListView.Items[i].Name );

							if ( !dummyBatchRow.IsAcqKeywordNull() && this.LocalizedAcqKeyword( dummyBatchRow.AcqKeyword ) == keyword.Text ) {

								keyword.ForeColor = originColor;
								Font font = new Font( keyword.Font, FontStyle.Bold );
								keyword.Font = font;
							}
						}
						else {

							// 5.キーワード Acq
							keyword.Text = this.m_brList[i].IsAcqKeywordNull() ? string.Empty : this.LocalizedAcqKeyword( this.m_brList[i].AcqKeyword );
							keyword.ForeColor = originColor;
							Font font = new Font( keyword.Font, FontStyle.Bold );
							keyword.Font = font;
						}

						this.m_sampleListView.Items[i].SubItems.Add( keyword );
					}
				}
			}
			finally {

				this.m_sampleListView.EndUpdate();
				Trace.WriteLineIf( ts.TraceVerbose, "Finish - UpdateViewList", SpecifyProcessOrderDialog.CatFinish );
			}
		}

		/// <summary>
		/// Unknown values are returned unchanged.
		/// </summary>
		private string LocalizedSampleType( string value ) {

			foreach ( SampleType item in Enum.GetValues( typeof( SampleType ) ) ) {

				if ( item.ToString() == value ) {

					return item.LocalizeEnumString();
				}
			}

			return value;
		}

		/// <summary>
		/// Null, empty and UnassingnedKey.None all map to empty, matching ComboItem None's blank
		/// OutputText.
		/// </summary>
		private string LocalizedAcqKeyword( string value ) {

			if ( string.IsNullOrEmpty( value ) || value == UnassingnedKey.None.ToString() ) {

				return string.Empty;
			}

			foreach ( AcqKeyword item in Enum.GetValues( typeof( AcqKeyword ) ) ) {

				if ( item.ToString() == value ) {

					return item.LocalizeEnumString();
				}
			}

			return value;
		}

		/// <summary>
		/// True when any row has a ProcessOrder or a non-empty specific keyword.
		/// </summary>
		private bool SpecificKeywordUse( Quantitative.QuantitationDataSet.BatchRow[] batchRows ) {

			foreach ( Quantitative.QuantitationDataSet.BatchRow dataRow in batchRows ) {

				if ( !dataRow.IsProcessOrderNull() || ( !dataRow.IsSpecificProcKeywordNull() && !String.IsNullOrEmpty( dataRow.SpecificProcKeyword ) ) ) {

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Uses each item's on-screen index as its order: items keyed 5, 2 and 9 give pairs (5,0),
		/// (2,1) and (9,2). In keyword mode, a blank cell stores None. A non-blank cell that
		/// matches no OutputText adds no keyword entry for that row.
		/// </summary>
		private bool ApplyProcessOrder() {

			List<IDValue> list = new List<IDValue>();
			List<IDValue> keyList = new List<IDValue>();

			foreach ( ListViewItem lvItem in this.m_sampleListView.Items ) {

				Int16 dataFile = Convert.ToInt16( lvItem.Name );

				list.Add( new IDValue( dataFile, lvItem.Index ) );

				if ( !this.m_external ) {

					if ( !String.IsNullOrEmpty( lvItem.SubItems[Keyword_SubKey].Text ) ) {

						foreach ( ProcessKeyword item in Enum.GetValues( typeof( ProcessKeyword ) ) ) {

							ComboItem combo = new ComboItem( item );

							if ( lvItem.SubItems[Keyword_SubKey].Text == combo.OutputText ) {

								keyList.Add( new IDValue( dataFile, combo.InputBatchValue ) );
								break;
							}
						}
					}
					else {

						ComboItem combo = new ComboItem();
						keyList.Add( new IDValue( dataFile, combo.InputBatchValue ) );
					}
				}
			}

			List<Quantitative.AppCommandBase> commands = new List<Quantitative.AppCommandBase>();
			commands.Add( new CmdIcpSetProcessOrderAttributes( this.m_navigator.PresentationState.Context, this.m_navigator.BatchId, list.ToArray(), keyList.ToArray(), this.m_external ) );

			Exception ex;

			// False is returned only when the command fails and also yields an exception; a
			// failure with no exception returns true.
			if ( !CmdUtils.ExecuteCommand( commands.ToArray(), this.m_navigator, out ex ) && null != ex ) {

				UiUtilities.ShowExceptionMessage( this, ex );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Linear search of m_brList by SampleID, parsed from the item key; returns null when no
		/// row matches.
		/// </summary>
		private Quantitative.QuantitationDataSet.BatchRow GetBatchRowFrom( string listViewKey ) {

			foreach ( Quantitative.QuantitationDataSet.BatchRow br in this.m_brList ) {

				if ( Convert.ToInt16( listViewKey ) == br.SampleID ) {

					return br;
				}
			}

			return null;
		}

		private IContainer components;
		private Button m_buttonOk;
		private Button m_buttonCancel;
		private ListViewWrapper m_sampleListView;
		private ColumnHeader m_columnDataFile;
		private ColumnHeader m_columnSampleName;
		private ColumnHeader m_columnAcqDateTime;
		private ColumnHeader m_columnSampleType;
		private ColumnHeader m_columnKeyword;
        private ComboBox m_comboKeyword;
		private Button m_buttonReset;

		#endregion
	}
}

#pragma warning restore 1591
