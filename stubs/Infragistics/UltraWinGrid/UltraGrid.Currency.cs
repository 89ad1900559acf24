// Stand-in for the Infragistics UltraGrid control (currency side): with SyncWithCurrencyManager, as in the
// control, the grid's active row and the current item of its data source's CurrencyManager follow each other, so
// that a row activated in the grid stays current when the bound list is reset, and after
// binding (or after the bound list is reset) the row at the manager's position, at first the first row, is active.
// A manager still without a position when its list has items is moved to the first item, as .NET's does (Mono's
// stays at -1).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        private bool m_syncWithCurrencyManager = true;
        private CurrencyManager m_currencyManager;

        /// <summary>Whether the active row follows the current item of the data source's CurrencyManager.</summary>
        [DefaultValue(true)]
        public bool SyncWithCurrencyManager
        {
            get { return m_syncWithCurrencyManager; }
            set { m_syncWithCurrencyManager = value; BindCurrencyManager(); }
        }

        /// <summary>Follows the CurrencyManager of the data source bound now (none without a data source).</summary>
        private void BindCurrencyManager()
        {
            if (m_currencyManager != null)
            {
                m_currencyManager.CurrentChanged -= OnCurrencyManagerCurrentChanged;
                m_currencyManager = null;
            }
            if (!m_syncWithCurrencyManager || m_dataSource == null || IsDisposed || BindingContext == null) return;
            try
            {
                m_currencyManager = BindingContext[m_dataSource, m_dataMember] as CurrencyManager;
            }
            catch (ArgumentException)
            {
                return;
            }
            if (m_currencyManager == null) return;
            m_currencyManager.CurrentChanged += OnCurrencyManagerCurrentChanged;
            OnCurrencyManagerCurrentChanged(m_currencyManager, EventArgs.Empty);
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            BindCurrencyManager();
        }

        /// <summary>The bound list changed: a manager without a position goes to the first item.</summary>
        private void OnRootListChanged()
        {
            CurrencyManager manager = m_currencyManager;
            if (manager == null || manager.IsBindingSuspended) return;
            if (manager.Position < 0 && manager.Count > 0) manager.Position = 0;
            if (m_activeRow == null) OnCurrencyManagerCurrentChanged(manager, EventArgs.Empty);
        }

        /// <summary>The manager's current item follows the row activated in the grid, when the row is one of its list.</summary>
        private void MoveCurrencyManagerTo(UltraGridRow row)
        {
            if (row == null || m_currencyManager == null || m_currencyManager.IsBindingSuspended) return;
            int position = m_currencyManager.List.IndexOf(row.ListObject);
            if (position >= 0 && position != m_currencyManager.Position) m_currencyManager.Position = position;
        }

        private void OnCurrencyManagerCurrentChanged(object sender, EventArgs e)
        {
            CurrencyManager manager = m_currencyManager;
            if (IsDisposed || manager == null || manager.Position < 0 || manager.Position >= manager.Count) return;
            object current = manager.Current;
            if (m_activeRow != null && m_activeRow.ListObject == current) return;
            m_rows.EnsureBuilt();
            UltraGridRow row = m_rows.FindRow(current);
            if (row != null) ActiveRow = row;
        }
    }
}
