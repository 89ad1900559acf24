using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Picks the elements of a method table (semi quant standards, internal standards, isotope
    /// ratio elements): the elements of the element database, those in the table checked. After
    /// OK, AddedElements and RemovedElements hold the atomic numbers checked and unchecked.
    /// </summary>
    public class ElementDialog : Form
    {
        private readonly List<int> m_activeElements;
        private readonly List<int> m_addedElements = new List<int>();
        private readonly List<int> m_removedElements = new List<int>();
        private CheckedListBox m_list;
        private Button m_ok;
        private Button m_cancel;

        public ElementDialog(List<int> activeElements)
        {
            m_activeElements = activeElements == null ? new List<int>() : new List<int>(activeElements);
            InitializeComponent();

            IcpElemDatabase database = new IcpElemDatabase();
            database.Read();
            foreach (ElementData element in database.ElementArray)
            {
                if (element == null)
                    continue;
                int index = m_list.Items.Add(new Item(element.AtomicNumber, element.SymbolName));
                m_list.SetItemChecked(index, m_activeElements.Contains(element.AtomicNumber));
            }
        }

        /// <summary>Atomic numbers checked that were not in the table.</summary>
        public List<int> AddedElements
        {
            get { return m_addedElements; }
        }

        /// <summary>Atomic numbers of the table that were unchecked.</summary>
        public List<int> RemovedElements
        {
            get { return m_removedElements; }
        }

        private void OnOk(object sender, EventArgs e)
        {
            m_addedElements.Clear();
            m_removedElements.Clear();
            for (int i = 0; i < m_list.Items.Count; i++)
            {
                int atomicNumber = ((Item)m_list.Items[i]).AtomicNumber;
                bool wasActive = m_activeElements.Contains(atomicNumber);
                bool isChecked = m_list.GetItemChecked(i);
                if (isChecked && !wasActive)
                    m_addedElements.Add(atomicNumber);
                else if (!isChecked && wasActive)
                    m_removedElements.Add(atomicNumber);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            m_list = new CheckedListBox();
            m_ok = new Button();
            m_cancel = new Button();
            SuspendLayout();

            m_list.CheckOnClick = true;
            m_list.MultiColumn = true;
            m_list.ColumnWidth = 60;
            m_list.SetBounds(8, 8, 424, 260);
            m_list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_ok.Text = "OK";
            m_ok.SetBounds(276, 276, 75, 23);
            m_ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_ok.Click += new EventHandler(OnOk);

            m_cancel.Text = "Cancel";
            m_cancel.DialogResult = DialogResult.Cancel;
            m_cancel.SetBounds(357, 276, 75, 23);
            m_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Text = "Elements";
            ClientSize = new System.Drawing.Size(440, 307);
            Controls.Add(m_list);
            Controls.Add(m_ok);
            Controls.Add(m_cancel);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private sealed class Item
        {
            internal readonly int AtomicNumber;
            private readonly string m_symbol;

            internal Item(int atomicNumber, string symbol)
            {
                AtomicNumber = atomicNumber;
                m_symbol = symbol;
            }

            public override string ToString()
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1}", AtomicNumber, m_symbol);
            }
        }
    }
}
