/*
 * Keeps a grid of Pane objects for a PlotControl, sized by a row count and a column count.
 * Resizing copies the overlapping cells into a new array, optionally disposes the panes that fall
 * outside it through the control, and optionally fills empty cells with new panes. The indexer
 * moves panes in and out of cells and keeps each pane's stored indices in step. After each change
 * it has the control resize its panes and repaint, or raise its dimension-changed event. A nested
 * converter shows the grid size as text in a property grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Agilent.MassMelvavelmetry.GUI.Plot.Properties;
using System.Globalization;


namespace Agilent.MassMelvavelmetry.GUI.Plot
{
   [TypeConverter(typeof(PaneCollection.Converter))]
   public sealed class PaneCollection : IDisposable, IEnumerable
   {
      PlotControl m_plotControl;
      /// <summary>
      /// Row-major grid of panes. Cells can be null, and the whole array is null after Clear.
      /// </summary>
      Pane[,] m_panes;
      int m_num_rows;
      int m_num_cols;

      /// <summary>
      /// Starts as a 1x1 grid holding one new pane at indices (0, 0).
      /// </summary>
      internal PaneCollection(PlotControl plotControl)
       
      {
         m_plotControl = plotControl;
         m_panes = new Pane[1, 1];
         m_panes[0, 0] = new Pane(plotControl);
         m_panes[0, 0].SetIndices(0, 0);
         m_num_rows = 1;
         m_num_cols = 1;
      }

      /// <summary>
      /// Dispose(false) releases nothing. Panes are only handed back to the control when Dispose is
      /// called explicitly.
      /// </summary>
      ~PaneCollection()
      {
         Dispose(false);
      }


      #region --- IDisposeable support routine ---
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      // this method will be called by both Dispose() and Finalize()
      void Dispose(bool disposing)
      {
         if (disposing)
         {
            // Clear disposes every non-null pane and leaves a 0x0 grid with a null array.
            Clear(); // will do the actual disposing
            m_plotControl = null;
         }
      }
      #endregion Dispose


      [DefaultValue(1)]
      [NotifyParentProperty(true)]
      public int RowCount
      {
         get { return m_num_rows; }
         set { SetDimension(value, m_num_cols); }
      }

      [DefaultValue(1)]
      [NotifyParentProperty(true)]
      public int ColumnCount
      {
         get { return m_num_cols; }
         set { SetDimension(m_num_rows, value); }
      }


      public Pane this[int row, int column]
      {
         get
         {
            return m_panes[row, column];
         }
         set
         {
            // Assigning the pane a cell already holds changes nothing and skips the repaint.
            if (object.ReferenceEquals(m_panes[row, column], value))
               return;

            if (value != null)
            {
               // A pane may sit in only one cell, so placing one that is already in the grid
               // throws. Null cells never match because value is non-null here.
               foreach (Pane pane in m_panes)
               {
                  if (object.ReferenceEquals(pane, value))
                     throw new InvalidOperationException(Resources.Exp_PaneAlreadyExists);
               }
               value.SetIndices(row, column);
            }

            // The displaced pane is marked unplaced with (-1, -1) but is not disposed.
            if (m_panes[row, column] != null)
               m_panes[row, column].SetIndices(-1, -1);


            m_panes[row, column] = value;
            // The control recomputes pane sizes before repainting, so a null cell changes the
            // layout.
            m_plotControl.UpdatePaneSize();
            m_plotControl.Invalidate();
         }
      }


      public void Clear()
      {
         if (m_panes != null && m_plotControl != null)
         {
            foreach (Pane pane in m_panes)
            {
               if (pane != null)
                  m_plotControl.InternalDisposePane(pane);
            }
         }

         m_panes = null;
         m_num_rows = 0;
         m_num_cols = 0;
      }

      /// <summary>
      /// The pane belongs to the control but is in no cell until it is assigned through the
      /// indexer.
      /// </summary>
      public Pane CreateNew()
      {
         return new Pane(m_plotControl);
      }
         

      public void SetDimension(int rowCount, int columnCount)
      { 
         SetDimension(rowCount, columnCount, true, true); 
      }


      public void SetDimension(int rowCount, int columnCount, bool disposeUnusedPanes, bool createNewPanes)
      {
         // Only the overlap of the old and new sizes is copied. Going from 2x3 to 3x2, cells with
         // rows 0-1 and columns 0-1 carry over.
         Pane[,] panesNew = new Pane[rowCount, columnCount];
         for (int row = 0; row < m_num_rows && row < rowCount; row++)
         {
            for (int col = 0; col < m_num_cols && col < columnCount; col++)
            {
               panesNew[row, col] = m_panes[row, col];
            }
         }


         if (disposeUnusedPanes)
         {
            // Rows past the new row count lose every column, and kept rows lose columns past the
            // new column count. Going from 2x3 to 1x2 disposes all of row 1 and column 2 of row 0.
            for (int row = 0; row < m_num_rows; row++)
            {
               if (row >= rowCount)
               {
                  for (int col = 0; col < m_num_cols; col++)
                  {
                     m_plotControl.InternalDisposePane(m_panes[row, col]);
                  }
               }
               else
               {
                  for (int col = columnCount; col < m_num_cols; col++)
                  {
                     m_plotControl.InternalDisposePane(m_panes[row, col]);
                  }
               }
            }
         }

         // When this is false, cells outside the old overlap stay null.
         if (createNewPanes)
         {
            for (int row = 0; row < rowCount; row++)
            {
               for (int col = 0; col < columnCount; col++)
               {
                  if (panesNew[row, col] == null)
                  {
                     panesNew[row, col] = new Pane(m_plotControl);
                     panesNew[row, col].SetIndices(row, col);
                  }
               }
            }
         }

         m_panes = panesNew;
         m_num_rows = rowCount;
         m_num_cols = columnCount;

         // Raised only after the array and both counts hold the new size.
         m_plotControl.FirePaneDimensionChanged();
      }

      public bool  Contains(Pane pane)
      {
         for (int row = 0; row < m_num_rows; row++)
         {
            for (int col = 0; col < m_num_cols; col++)
            {
               // Checks identity, not equality, and only inside the current row and column counts.
               if( object.ReferenceEquals(pane, m_panes[row, col]) )
                  return true;
            }
         }

         return false;
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
         // Yields every cell in row-major order, null cells included.
         return (m_panes.GetEnumerator());
      }


      #region  --- inner class Converter ---
      internal class Converter : ExpandableObjectConverter
      {
         public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
         {
            if (destinationType == typeof(string))
               return true;

            return base.CanConvertTo(context, destinationType);
         }

         public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
         {
            if (destinationType == typeof(string))
            {
               PaneCollection col = value as PaneCollection;
               if (col != null)
               {
                  // Produces text such as "Dimension Rows:2, Columns3".
                  return string.Format(culture, "Dimension Rows:{0}, Columns{1}",
                     col.RowCount, col.ColumnCount);
               }
            }
            return base.ConvertTo(context, culture, value, destinationType);
         }
      }
      #endregion
   }
}
