/*
 * Configures how the QC sample table appears in an Infragistics UltraGrid: which columns are
 * shown, their captions, grouping, order and sort behaviour. SetDefault rebuilds the single band
 * configuration from a fresh QCConfigDataSet schema and then sets the visible columns, either a
 * built-in list or the list read from the method table configuration. When the grid's columns are
 * updated, each column is matched against that band configuration through its
 * QCConfigPropertyDescriptor, placed in the group the descriptor names, and ordered by the band's
 * column order. The ISTD column receives a drop-down value list.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Shared.Serialization;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Win.Misc;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  class QCConfigEditorConfig : GridConfigBase
  {
    private QCConfigGridControl m_grid;

    internal QCConfigEditorConfig(QCConfigGridControl grid)
    {
      m_grid = grid;
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    /// <summary>
    /// Inherited Clone.
    /// </summary>
    /// <returns>Copy of this object.</returns>
    public override GridConfigBase Clone()
    {
      // The grid is not copied: the clone and the original both refer to the same
      // QCConfigGridControl.
      QCConfigEditorConfig copy = new QCConfigEditorConfig(m_grid);
      copy.CopyFrom(this);

      return copy;
    }

    public override void SetDefault(bool readConfigFile)
    {
      base.Clear();

      // Only one table now. Currently is the QCSample table.
      using (QCConfigDataSet dataset = new QCConfigDataSet())
      {
        // Create bands for the QCSample table.
        BandConfig band = new BandConfig(QCSchemaConsts.QCSampleTableName);
        // A temporary QCConfigDataSet supplies the QCSample table definition for the band
        // defaults; it is disposed when the using block ends, after the band has been added.
        band.SetDefault("MethodTablePane",
                        this, dataset.Tables[QCSchemaConsts.QCSampleTableName], readConfigFile, null);
        this.BandConfigs.Add(band.Name, band);
      }
      // Visible columns are set only after the band has been added, because ReadVisibleColumns
      // looks the band up by table name in BandConfigs.
      ReadVisibleColumns(readConfigFile);
    }

    internal void ReadVisibleColumns(bool readConfigFile)
    {
      string[] visColumns = new string[0];

      BandConfig band = this.BandConfigs[QCSchemaConsts.QCSampleTableName];
      // Default visible columns.
      visColumns = new string[]
      {
        QCSchema.QCSample.ShortName,
        QCSchema.QCSample.FullName,
        QCSchema.QCSample.Suffix,
        QCSchema.QCSample.ISTDTypeID,
        QCSchema.QCSample.CountAsSample,
        QCSchema.QCSample.UseError2,
        QCSchema.QCSample.Enable2ndAOF,
        QCSchema.QCSample.Enable3rdAOF,
        QCSchema.QCSample.ReferenceSampleID,
        QCSchema.QCSample.FilterMeasuredValue,
        QCSchema.QCSample.MainMeasuredValue
      };

      // With readConfigFile true the built-in list is discarded and the stored list for Settings
      // mode is used instead; with false the eleven default columns above are kept.
      visColumns = (readConfigFile) ?
        MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.Settings) :
        visColumns;

      band.SetVisibleColumnNames((IEnumerable<string>)visColumns);
    }

    /// <summary>
    /// Update the columns of the passed grid.
    /// </summary>
    /// <param name="grid">UltraGrid hosting this DataGridTableStyle.</param>
    override protected void UpdateColumns(UltraGrid grid)
    {
      if (grid.DisplayLayout.Bands.Exists(QCSchemaConsts.QCSampleTableName))
      {
        UpdateQCSampleTableColumns(grid.DisplayLayout.Bands[QCSchemaConsts.QCSampleTableName]);
      }
    }

    private void UpdateQCSampleTableColumns(UltraGridBand band)
    {
      string bandName = band.Key;
  
      // Groups are rebuilt from scratch on every update so groups from an earlier layout do not
      // remain.
      band.Groups.Clear();
      band.Hidden = false;
      band.HeaderVisible = true;
      band.GroupHeadersVisible = true;
      band.Layout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
      // Records per group whether at least one of its columns is visible; each entry starts false
      // and becomes true on its first shown column.
      Dictionary<string, bool> groupVisible = new Dictionary<string, bool>();

      foreach (UltraGridColumn column in band.Columns)
      {
        PropertyDescriptor descriptor = column.PropertyDescriptor;
        if (null != descriptor)
        {
          // The cast requires every column with a descriptor in this band to use
          // QCConfigPropertyDescriptor or a subclass; any other descriptor throws
          // InvalidCastException.
          QCConfigPropertyDescriptor wrapper = (QCConfigPropertyDescriptor)descriptor;
          if (!AllowColumnSort(bandName, column.Key))
          {
            column.SortComparer = ColumnSortComparer.Instance;
          }

          UpdateColumnAttributes(column);

          BandConfig bandConfig = this.BandConfigs[bandName];
          // A column is shown only when the band config neither hides it nor leaves it out of the
          // visible list; both checks use the descriptor name rather than the grid column key.
          if (bandConfig.IsColumnHidden(wrapper.Name)
            || (!bandConfig.IsColumnVisible(wrapper.Name)))
          {
            column.Hidden = true;
          }
          else
          {
            column.Hidden = false;
          }
          column.Header.Caption = bandConfig.GetColumnCaption(wrapper.Name);

          // Descriptors put ShortName in its own group and every other column in a group named
          // after the table, so the band ends up with at most two groups.
          if (!band.Groups.Exists(wrapper.GroupName))
          {
            band.Groups.Add(wrapper.GroupName, wrapper.GroupCaption);
            groupVisible.Add(wrapper.GroupName, false);
          }

          column.Group = band.Groups[wrapper.GroupName];
          if (false == column.Hidden)
          {
            groupVisible[wrapper.GroupName] = true;
          }
        }
      }
      foreach (UltraGridGroup group in band.Groups)
      {
        group.Hidden = !groupVisible[group.Key];
        group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

        Dictionary<string, UltraGridColumn> columns = new Dictionary<string, UltraGridColumn>();
        List<string> columnOrder = new List<string>();
        string orderKey = null;

        foreach (UltraGridColumn column in group.Columns)
        {
          if (!column.Hidden)
          {
            string columnName = column.PropertyDescriptor.Name;
            orderKey = bandName;
            // Adding by descriptor name means two visible columns with the same name in one group
            // would throw on the duplicate key.
            columns.Add(columnName, column);
            columnOrder.Add(columnName);
          }
        }

        // Organize the order of the columns
        if (orderKey != null)
        {
          // orderKey stays null when a group has no visible columns, so such groups are left
          // unordered. Each visible column's VisiblePosition becomes its sorted index: columns
          // sorted as B, A, C get 0, 1 and 2.
          columnOrder.Sort(delegate(string keyA, string keyB)
          {
            return this.BandConfigs[orderKey].CompareColumnOrder(keyA, keyB);
          });

          for (int i = columnOrder.Count - 1; i >= 0; --i)
          {
            columns[columnOrder[i]].Header.VisiblePosition = i;
          }
        }
      }

      foreach (UltraGridGroup group in band.Groups)
      {
        group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

        // The ShortName group comes first and is fixed in place when LockSampleTypeColumn is set;
        // every other group gets position 1.
        if (group.Key == QCSchema.QCSample.ShortName)
        {
          group.Header.VisiblePosition = 0;
          group.Header.Fixed = m_grid.LockSampleTypeColumn;
        }
        else
        {
          group.Header.VisiblePosition = 1;
        }
      }

      // Group headers are on while groups are built and turned off at the end, so groups still
      // order the columns without their headers showing.
      band.GroupHeadersVisible = false;
    }

    protected override void InitValueLists(ValueListSet valueLists)
    {
      base.InitValueLists(valueLists);
      // The ISTD value list is added only once and is created empty here; the column is shown as a
      // drop-down list using it.
      if (!valueLists.Contains(QCSchemaConsts.QCSampleTableName, QCSchema.QCSample.ISTDTypeID))
      {
        ValueList reportStyles = new ValueList();
        valueLists.Add(
          QCSchemaConsts.QCSampleTableName,
          QCSchema.QCSample.ISTDTypeID,
          reportStyles,
          Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
      }
    }
  }
}
