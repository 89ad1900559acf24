/*
 * Lets the user tick a subset of tune steps in an owner-drawn checkbox list and hands the ticked
 * ones back to the caller. The caller first calls InitializeItems with the step numbers, which
 * builds an "All" row, a separator row and one row per step, then ticks them. Ticking "All" pushes
 * its state to every row, and ticking a step row recomputes "All", with the m_updating flag
 * keeping these cascades from re-entering the handler. The first owner-drawn row sizes the list
 * and form to fit every row, and OK gathers the ticked steps into ImportedTuneSteps.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MultiTuneDialog : Form
    {
        private enum ItemType
        {
            All,
            Separator,
            TuneStep,
        }

        /// <summary>
        /// One list row: the "All" row, the separator, or a tune step. Key becomes the
        /// ListViewItem's Name so rows can be found with Items.Find, and ToString gives the
        /// displayed text.
        /// </summary>
        private class Item
        {
            private ItemType     m_type;
            private int          m_tuneStep;
            
            internal Item( ItemType type )
            {
                m_type = type;
            }
            
            internal Item( int tuneStep )
            {
                m_type     = ItemType.TuneStep;
                m_tuneStep = tuneStep;
            }

            internal ItemType Type
            {
                get { return m_type; }
            }

            internal int TuneStep
            {
                get { return m_tuneStep; }
            }

            /// <summary>
            /// "&lt;All&gt;" for the All row, the step number as text for a step row, and an empty
            /// string for the separator.
            /// </summary>
            internal string Key
            {
                get
                {
                    switch( m_type )
                    {
                        case ItemType.All:
                            return "<All>";                          
                        case ItemType.TuneStep:
                            return m_tuneStep.ToString();
                        case ItemType.Separator:
                            return string.Empty;
                    }

                    return string.Empty;
                }
            }

            public override string ToString()
            {
                switch( m_type )
                {
                    case ItemType.All:
                        return Properties.Resources.TuneStepItem_All;
                    case ItemType.Separator:
                        return string.Empty;
                    case ItemType.TuneStep:
                        return m_tuneStep.ToString();
                }

                return string.Empty;
            }
        }

        private List<int> m_tuneStepList;
        private List<int> m_checkedTSList;
        private bool      m_updating;
        private bool      m_initSize;

        public MultiTuneDialog()
        {
            InitializeComponent();
        }

        public void InitializeItems( List<int> tuneStepList )
        {
            // The caller's list is copied, so later changes to it do not alter the rows built
            // here.
            m_tuneStepList = new List<int>( tuneStepList );                
            
            InitListBox();

            // Find with false searches only row Names. The length check needs exactly one match,
            // so a step number given twice yields two matches and is skipped in the loop below.
            // Ticking "All" raises ItemChecked, which ticks every row through
            // OnListViewItemChecked.
            ListViewItem[] items = m_listView.Items.Find( new Item( ItemType.All ).Key, false );
            if( 1 == items.Length )
            {
                items[0].Checked = true;
            }

            foreach( int tuneStep in m_tuneStepList )
            {
                items = m_listView.Items.Find( new Item( tuneStep ).Key, false );
                if( 1 == items.Length )
                {
                    items[0].Checked = true;
                }                
            }
        }

        /// <summary>
        /// Assigned only in OnButtonOkClick, so it stays null if the dialog was cancelled before OK
        /// was ever pressed.
        /// </summary>
        public List<int> ImportedTuneSteps
        {
            get{ return m_checkedTSList; }
        }

        private void InitListBox()
        {
            Item item = new Item( ItemType.All );
            ListViewItem viewItem = new ListViewItem();
            viewItem.Name = item.Key;
            viewItem.Text = item.ToString();
            viewItem.Tag  = item;
            
            m_listView.Items.Add( viewItem );

            item = new Item( ItemType.Separator );
            viewItem = new ListViewItem();
            viewItem.Name = item.Key;
            viewItem.Tag  = item;

            m_listView.Items.Add( viewItem );

            foreach( int tuneStep in m_tuneStepList )
            {
                item = new Item( tuneStep );
                viewItem = new ListViewItem();
                viewItem.Name = item.Key;
                viewItem.Text = item.ToString();
                viewItem.Tag  = item;

                m_listView.Items.Add( viewItem );
            }

            // The single header-less column is made as wide as the client area so each row's text
            // and highlight span the full width.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
        }

        private void InitializeSize( int itemHeight )
        {
            // The +2 counts the All and separator rows. For example, a 17-pixel row height and 5
            // steps give 17 * 7 + 5 = 124 pixels of list height.
            m_listView.Size = new Size( 187, (itemHeight * (m_tuneStepList.Count+2)) + 5 );
            // Height minus ClientSize.Height is the size of the window frame. Added to it are the
            // list, a 6-pixel gap, the OK button and a 12-pixel bottom margin.
            Size = new Size( 187, Height - ClientSize.Height + m_listView.Height + 6 + m_buttonOk.Height + 12 );
        }

        private void OnListViewDrawItem( object sender, DrawListViewItemEventArgs e )
        {
            Item item = e.Item.Tag as Item;

            // Row height is only known once a row is drawn, so sizing happens here, and m_initSize
            // limits it to the first draw.
            if( !m_initSize && item != null )
            {
                InitializeSize( e.Bounds.Height );
                m_initSize = true;
            }

            if( item != null && ItemType.Separator == item.Type )
            {
                using( Pen pen = new Pen( SystemColors.ControlDark ) )
                {
                    // The separator is drawn as a ControlDark line across the vertical middle of
                    // its row. DrawDefault stays false, so it gets no checkbox or text.
                    e.Graphics.DrawLine( pen, e.Bounds.X, e.Bounds.Y + (e.Bounds.Height/2), e.Bounds.Right, e.Bounds.Y + (e.Bounds.Height/2) );
                }
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void OnListSizeChanged( object sender, EventArgs e )
        {
            m_listView.Visible = false;
            // Keeps the column matching the list's new client width after the dialog is resized.
            m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
            m_listView.Visible = true;
        }

        private void OnListViewItemChecked( object sender, ItemCheckedEventArgs e )
        {
            // Setting Checked below raises ItemChecked again. The flag makes those nested calls
            // return at once, so only the row the user changed drives the update.
            if( m_updating )
            {
                return;
            }
            
            m_updating = true;
            m_listView.BeginUpdate();

            Item item = e.Item.Tag as Item;
            
            if( item != null )
            {
                if( ItemType.All == item.Type )
                {
                    // Every row, including the separator and the All row itself, takes the All
                    // row's new state.
                    foreach( ListViewItem listItem in m_listView.Items )
                    {
                        listItem.Checked = e.Item.Checked;
                    }
                }
                else if( ItemType.TuneStep == item.Type )
                {
                    // "All" ends up ticked only if every step row is ticked. For example, with
                    // steps 1, 2 and 3 and step 2 unticked, all becomes false and the All row is
                    // cleared.
                    bool         all = true;
                    ListViewItem all_item = null;
                    foreach( ListViewItem listItem in m_listView.Items )
                    {
                        Item tmpItem = listItem.Tag as Item;
                        if( tmpItem != null )
                        {
                            switch( tmpItem.Type )
                            {
                                case ItemType.All:
                                    all_item = listItem;
                                    break;
                                case ItemType.TuneStep:
                                    if( !listItem.Checked )
                                    {
                                        all = false;
                                    }
                                    break;
                            }
                        }
                    }

                    if( all_item != null )
                    {
                        all_item.Checked = all;
                    }
                }
            }

            m_listView.EndUpdate();
            m_updating = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void OnButtonOkClick( object sender, EventArgs e )
        {
            // A fresh list is built on each OK. Its order follows the rows, which is the order of
            // the list given to InitializeItems.
            m_checkedTSList = new List<int>();
            
            foreach( ListViewItem listItem in m_listView.Items )
            {
                Item item = listItem.Tag as Item;
                if( item != null )
                {
                    switch( item.Type )
                    {
                        case ItemType.All:
                        case ItemType.Separator:
                            break;
                        case ItemType.TuneStep:
                            if( listItem.Checked )
                            {
                                m_checkedTSList.Add( item.TuneStep );
                            }
                            break;
                    }
                }
            }
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void OnButtonCancelClick( object sender, EventArgs e )
        {
            // ImportedTuneSteps is left unchanged here.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Base class overloads

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion
    }
}
