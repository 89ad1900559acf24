using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Dialog that lists the rows of a DataView in chosen columns and lets the user select rows.
    /// Columns are added on Load (InitColumns or a Load handler); OK closes the dialog when OnOk
    /// agrees.
    /// </summary>
    public class SelectDataRowsDialog : Form
    {
        protected Button m_buttonOk;
        protected Button m_buttonCancel;
        private Label m_label;
        private DataGridView m_grid;
        private DataView m_view;
        private List<KeyValuePair<string, bool>> m_selections = new List<KeyValuePair<string, bool>>();

        public SelectDataRowsDialog()
        {
            m_label = new Label();
            m_grid = new DataGridView();
            m_buttonOk = new Button();
            m_buttonCancel = new Button();

            m_label.AutoSize = true;
            m_label.Location = new Point(8, 8);

            m_grid.Location = new Point(8, 28);
            m_grid.Size = new Size(420, 220);
            m_grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_grid.AutoGenerateColumns = false;
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.AllowUserToDeleteRows = false;
            m_grid.RowHeadersVisible = false;
            m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            m_buttonOk.Text = "OK";
            m_buttonOk.Location = new Point(272, 256);
            m_buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_buttonOk.Click += new EventHandler(OnOkClick);
            m_buttonCancel.Text = "Cancel";
            m_buttonCancel.Location = new Point(353, 256);
            m_buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_buttonCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(436, 288);
            Controls.Add(m_label);
            Controls.Add(m_grid);
            Controls.Add(m_buttonOk);
            Controls.Add(m_buttonCancel);
            AcceptButton = m_buttonOk;
            CancelButton = m_buttonCancel;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public bool MultiSelect
        {
            get { return m_grid.MultiSelect; }
            set { m_grid.MultiSelect = value; }
        }

        public string LabelText
        {
            get { return m_label.Text; }
            set { m_label.Text = value; }
        }

        public DataView DataView
        {
            get { return m_view; }
            set
            {
                m_view = value;
                m_grid.DataSource = value;
            }
        }

        /// <summary>
        /// The selected rows in display order.
        /// </summary>
        public DataRow[] SelectedRows
        {
            get
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (DataGridViewRow gridRow in m_grid.Rows)
                {
                    DataRowView rowView = gridRow.DataBoundItem as DataRowView;
                    if (gridRow.Selected && rowView != null)
                    {
                        rows.Add(rowView.Row);
                    }
                }
                return rows.ToArray();
            }
        }

        public void ClearColumns()
        {
            m_grid.Columns.Clear();
        }

        public void AddColumn(string name, string caption)
        {
            AddColumn(name, caption, null);
        }

        public void AddColumn(string name, string caption, string format)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.DataPropertyName = name;
            column.HeaderText = caption;
            if (!string.IsNullOrEmpty(format))
            {
                column.DefaultCellStyle.Format = format;
            }
            m_grid.Columns.Add(column);
        }

        /// <summary>
        /// Selects (or deselects) the rows that match a DataView filter condition.
        /// </summary>
        public void SelectRows(string condition, bool select)
        {
            m_selections.Add(new KeyValuePair<string, bool>(condition, select));
            ApplySelection(condition, select);
        }

        private void ApplySelection(string condition, bool select)
        {
            if (m_view == null)
            {
                return;
            }
            DataRow[] matches = m_view.Table.Select(condition);
            HashSet<DataRow> set = new HashSet<DataRow>(matches);
            foreach (DataGridViewRow gridRow in m_grid.Rows)
            {
                DataRowView rowView = gridRow.DataBoundItem as DataRowView;
                if (rowView != null && set.Contains(rowView.Row))
                {
                    gridRow.Selected = select;
                }
            }
        }

        /// <summary>
        /// Adds the columns; called on Load before the Load handlers run.
        /// </summary>
        protected virtual void InitColumns()
        {
        }

        /// <summary>
        /// Called when OK is pressed; the dialog closes with OK only when this returns true.
        /// </summary>
        protected virtual bool OnOk()
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            InitColumns();
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Rows exist only once the grid is bound and shown: the selections asked for on Load
            // are applied again here.
            m_grid.ClearSelection();
            foreach (KeyValuePair<string, bool> selection in m_selections)
            {
                ApplySelection(selection.Key, selection.Value);
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (OnOk())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
