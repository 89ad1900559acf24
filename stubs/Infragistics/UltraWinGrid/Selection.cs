// Stand-in for the Infragistics UltraGrid selection: the selected rows, cells and column headers of the grid
// (UltraGrid.Selected) and the proposed selection passed to BeforeSelectChange.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Selected items of one kind, in the order they were selected.</summary>
    internal sealed class SelectionList<T> where T : class
    {
        private readonly List<T> m_items = new List<T>();
        private readonly HashSet<T> m_set = new HashSet<T>();

        internal int Count { get { return m_items.Count; } }
        internal T this[int index] { get { return m_items[index]; } }
        internal bool Contains(T item) { return item != null && m_set.Contains(item); }

        internal void Add(T item)
        {
            if (item != null && m_set.Add(item)) m_items.Add(item);
        }

        internal void Remove(T item)
        {
            if (m_set.Remove(item)) m_items.Remove(item);
        }

        internal void Clear()
        {
            m_items.Clear();
            m_set.Clear();
        }

        internal List<T> ToList() { return new List<T>(m_items); }

        /// <summary>Drops items the predicate rejects (rows no longer in the grid).</summary>
        internal bool Prune(Predicate<T> keep)
        {
            int removed = m_items.RemoveAll(x => !keep(x));
            if (removed > 0) { m_set.Clear(); foreach (T x in m_items) m_set.Add(x); }
            return removed > 0;
        }

        /// <summary>Clears through the grid (with the selection events), or directly for a proposed selection.</summary>
        internal static void ClearOf(Selected owner, SelectionList<T> list)
        {
            if (list.Count == 0) return;
            if (owner.Grid != null) owner.Grid.ReplaceSelection(owner, typeof(T), new List<object>());
            else list.Clear();
        }
    }

    /// <summary>The selected rows.</summary>
    public class SelectedRowsCollection : IEnumerable
    {
        private readonly Selected m_owner;
        internal readonly SelectionList<UltraGridRow> List = new SelectionList<UltraGridRow>();

        internal SelectedRowsCollection(Selected owner) { m_owner = owner; }

        public int Count { get { return List.Count; } }
        public UltraGridRow this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
        public void Clear() { SelectionList<UltraGridRow>.ClearOf(m_owner, List); }

        /// <summary>Selects the rows, keeping the rows already selected.</summary>
        public void AddRange(UltraGridRow[] rows)
        {
            List<object> items = new List<object>(List.ToList().ToArray());
            foreach (UltraGridRow r in rows) if (!items.Contains(r)) items.Add(r);
            if (m_owner.Grid != null) m_owner.Grid.ReplaceSelection(m_owner, typeof(UltraGridRow), items);
            else foreach (UltraGridRow r in rows) List.Add(r);
        }

        internal bool Contains(UltraGridRow row) { return List.Contains(row); }
    }

    /// <summary>The selected cells.</summary>
    public class SelectedCellsCollection : IEnumerable
    {
        private readonly Selected m_owner;
        internal readonly SelectionList<UltraGridCell> List = new SelectionList<UltraGridCell>();

        internal SelectedCellsCollection(Selected owner) { m_owner = owner; }

        public int Count { get { return List.Count; } }
        public UltraGridCell this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
        public void Clear() { SelectionList<UltraGridCell>.ClearOf(m_owner, List); }

        internal bool Contains(UltraGridCell cell) { return List.Contains(cell); }
    }

    /// <summary>The selected columns (their headers).</summary>
    public class SelectedColsCollection : IEnumerable
    {
        private readonly Selected m_owner;
        internal readonly SelectionList<ColumnHeader> List = new SelectionList<ColumnHeader>();

        internal SelectedColsCollection(Selected owner) { m_owner = owner; }

        public int Count { get { return List.Count; } }
        public ColumnHeader this[int index] { get { return List[index]; } }
        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }
        public void Clear() { SelectionList<ColumnHeader>.ClearOf(m_owner, List); }

        internal bool Contains(ColumnHeader header) { return List.Contains(header); }
    }

    /// <summary>Selected rows, cells and columns.</summary>
    public class UltraGridSelectedRowsColsCellsCollection
    {
        private readonly SelectedRowsCollection m_rows;
        private readonly SelectedCellsCollection m_cells;
        private readonly SelectedColsCollection m_columns;

        internal UltraGridSelectedRowsColsCellsCollection(UltraGrid grid)
        {
            Grid = grid;
            Selected self = (Selected)this;
            m_rows = new SelectedRowsCollection(self);
            m_cells = new SelectedCellsCollection(self);
            m_columns = new SelectedColsCollection(self);
        }

        /// <summary>The grid whose selection this is; null for a proposed selection.</summary>
        internal UltraGrid Grid { get; private set; }

        public SelectedRowsCollection Rows { get { return m_rows; } }
        public SelectedCellsCollection Cells { get { return m_cells; } }
        public SelectedColsCollection Columns { get { return m_columns; } }
    }

    /// <summary>The grid's selection (UltraGrid.Selected), or a proposed one (BeforeSelectChange).</summary>
    public class Selected : UltraGridSelectedRowsColsCellsCollection
    {
        internal Selected(UltraGrid grid) : base(grid) { }

        internal Selected CloneDetached()
        {
            Selected copy = new Selected(null);
            foreach (UltraGridRow r in Rows.List.ToList()) copy.Rows.List.Add(r);
            foreach (UltraGridCell c in Cells.List.ToList()) copy.Cells.List.Add(c);
            foreach (ColumnHeader h in Columns.List.ToList()) copy.Columns.List.Add(h);
            return copy;
        }
    }
}
