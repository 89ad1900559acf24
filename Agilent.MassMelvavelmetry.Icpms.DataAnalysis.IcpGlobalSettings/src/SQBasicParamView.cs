/*
 * Exposes the element parameter table to a grid control as a read-only, bindable list whose
 * columns are chosen in code. SQBasicParamView derives from DataView and implements ITypedList, so
 * the grid asks it for column descriptors instead of using the table's own columns. Each
 * SQBasicParamPropertyDescriptor reads one cell from a row, multiplies the SemiqFactor cell by the
 * grid's multiplier, or supplies an element symbol for an extra column that has no backing
 * DataColumn. Initialize and OnSQFileOpened build the descriptors first, raise a
 * PropertyDescriptorAdded notification between BeginUpdate and EndUpdate, and then auto-size the
 * columns; OnSQFileClosed trims the descriptor set.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
   /// <summary>
   /// The internal class to complete the data source of the control
   /// Deverloper should create a new class derived from PropertyDescriptor.
   /// One class for one column.
   /// </summary>
   internal class SQBasicParamPropertyDescriptor : PropertyDescriptor
{
       /// <summary>
       /// Name of the extra element column; it is both the descriptor name and the marker that
       /// m_column is null, so every member that reads m_column compares m_columnName with it
       /// first.
       /// </summary>
       internal const string ElementCol="SQElementName";
       private DataColumn m_column;
       private string m_columnName;
       private SQBasicParamGridControl m_grid;

       /// <summary>
       /// Wraps one real table column, and the descriptor name equals the column name, which is
       /// what InitProperties uses to skip duplicates.
       /// </summary>
       internal SQBasicParamPropertyDescriptor(SQBasicParamGridControl grid, DataColumn column)
           : base(column.ColumnName, null)
       {
           m_column = column;
           m_columnName = column.ColumnName;
           m_grid = grid;
       }
       internal SQBasicParamPropertyDescriptor(SQBasicParamGridControl grid) : base(ElementCol, null)
       {
           m_column = null;
           m_columnName = ElementCol;
           m_grid = grid;
       }

       /// <summary>
       /// BandName and GroupName both resolve to the element parameter table name, so all
       /// descriptors share one band and one group.
       /// </summary>
       internal string BandName { get { return SQGlobDataSet.Consts.ElemParamTableName; } }
       internal string GroupName { get { return SQGlobDataSet.Consts.ElemParamTableName; } }
       internal string GroupCaption { get { return GridConfiguration.GetColumnGroupCaption(GroupName); } }
       internal string ColumnName { get { return m_columnName; } }

       #region == PropertyDescriptor Membera
       public override bool IsReadOnly
       {
           get{
               if (ElementCol == m_columnName) {
                   return true;
               }
               return m_column.ReadOnly; 
           }
       }

       public override Type PropertyType{get{
           if (ElementCol == m_columnName) {
               return typeof(string);
           }
           return m_column.DataType;
       }}
       /// <summary>
       /// Deleted or detached rows come back from GetRow as null; live rows yield the element
       /// symbol, the multiplied factor or the raw cell, and a DataException from any read yields
       /// DBNull.
       /// </summary>
       public override object GetValue(object component)
       {
           try {
               object row = GetRow(component as DataRowView);
               if (row is DataRow) {
                   DataRow datarow = (DataRow)row;
                   if (ElementCol == m_columnName) {
                       return GetElementName(datarow);
                   }
                   else if (SQGlobDataSet.ElemParam.SemiqFactor == m_columnName) {
                       return MultiplySQFactor(datarow);
                   } else {
                       return datarow[m_column.ColumnName];
                   }
               } else if(null == row || row is NotFoundValue) {
                   // A missing row in a boolean column is shown as false so the cell still gets a
                   // bool; for other types the null falls through and is returned as is.
                   if (typeof(bool) == PropertyType) {
                       return false;
                   }
               }
               return row;
           } catch (DataException) {
               return DBNull.Value;
           }
       }

       /// <summary>
       /// Values are display-only, so any write through this descriptor throws.
       /// </summary>
       public override void SetValue(object component, object value)
       {
           throw new NotSupportedException();
       }

       private object GetRow(DataRowView rowView)
       {
           // Incoming "rowView" instance is disposable by its creator
           // so it is necessary to get Row object.
           DataRow row = rowView.Row;
           // Reading values from a deleted row throws, so such rows are filtered out here before
           // GetValue indexes them.
           if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached) {
               return null;
           }
           return row;
       }

       public override bool CanResetValue(object component)
       {
           throw new Exception("The method or operation is not implemented.");
       }

       public override void ResetValue(object component)
       {
           throw new Exception("The method or operation is not implemented.");
       }

       public override Type ComponentType
       {
           get { throw new Exception("The method or operation is not implemented."); }
       }

       public override bool ShouldSerializeValue(object component)
       {
           throw new Exception("The method or operation is not implemented.");
       }
       #endregion

       #region == member function ==
       /// <summary>
       /// Returns an empty string when the row is not a typed ElemParamRow or its AtomicNumber is
       /// null; otherwise ElemParamID must be a valid index into the grid's ElementData.
       /// </summary>
       private string GetElementName(DataRow row)
       {
           string elem=string.Empty;
           IcpSQGlobDataSet.ElemParamRow elemRow = row as IcpSQGlobDataSet.ElemParamRow;
           if (null == elemRow) {
               return elem;
           }
           if (elemRow.IsAtomicNumberNull()) {
               return elem;
           }
           elem = m_grid.ElementData[(int)elemRow.ElemParamID].SymbolName;
           return elem;
       }

       /// <summary>
       /// Any null, unconvertible or failing step gives DBNull rather than an exception; for
       /// example a stored 2.5 with a multiplier of 1000 returns 2500.0.
       /// </summary>
       private object MultiplySQFactor(DataRow row)
       {
           if (row[m_columnName] is DBNull || null == row[m_columnName]) {
               return DBNull.Value;
           }
           double BasicSemiqFactor;
           try {
               BasicSemiqFactor = Convert.ToDouble(row[m_columnName]);
           } catch {
               return DBNull.Value;
           }
           try {
               BasicSemiqFactor = Convert.ToDouble(BasicSemiqFactor * m_grid.GetReadSQFMultiplier());   
           } catch {
               return DBNull.Value;
           }
           return BasicSemiqFactor;
       }
      #endregion
}

   // Derived from System.Data.DataView to create TypeList, so that we could add extra column
   internal class SQBasicParamView : DataView, ITypedList
{
       /// <summary>
       /// Starts empty and is filled by InitProperties; the same collection is handed to the grid
       /// on every GetItemProperties call.
       /// </summary>
       private PropertyDescriptorCollection m_properties;
       private SQBasicParamGridControl m_grid;
       #region == Tracing ==
       private const string CatBase = "SQBasicParamView";
       private const string CatEnter = "[ENTER] " + CatBase;
       private const string CatFinish = "[FINISH] " + CatBase;
       private const string CatWarning = "[WARNING] " + CatBase;
       #endregion

       /// <summary>
       /// The view is built over the ElemParam table of the grid's data set, so each row the grid
       /// sees is one element parameter row.
       /// </summary>
       internal SQBasicParamView(SQBasicParamGridControl grid)
           : base(grid.SQGlobDataSet.ElemParam)
       {
           m_grid = grid;
           m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
       }

       ~SQBasicParamView()
       {
       }

       protected override void Dispose(bool disposing) {
           if (disposing) {
               m_grid = null;
           }
           base.Dispose(disposing);
       }

       /// <summary>
       /// A non-null list means the grid is asking for a related child list; there is none, so it
       /// gets an empty collection.
       /// </summary>
       PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] list)
       {
           // We don't have linked table, so we leave this list as an empty collection.
           if (null != list) {
               return new PropertyDescriptorCollection( new PropertyDescriptor[0]);
           }
           return m_properties;
       }

       #region == member functions ==
       /// <summary>
       /// The descriptors must exist before the change notification so the grid rebuilds its
       /// columns from them, and the configuration is applied only after those columns exist,
       /// followed by a forced width fit.
       /// </summary>
       internal void Initialize()
       {
           InitProperties();
           m_grid.BeginUpdate();
           OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
           m_grid.EndUpdate();
           m_grid.Config.SetDefault(false);
           m_grid.Config.ApplyTo(m_grid);
           AutoFitColumns(true);
       }

       private bool InitProperties()
       {
           List<PropertyDescriptor> list = new List<PropertyDescriptor>();
           IcpSQGlobDataSet dataSet = m_grid.SQGlobDataSet;
           // This band's configuration decides which table columns get a descriptor.
           BandConfig bandConfig = m_grid.Config[SQGlobDataSet.Consts.ElemParamTableName];
           // The two ID columns are added first whether or not they are configured visible; if
           // they are also visible, the duplicate check below keeps only one each.
           list.Add(new SQBasicParamPropertyDescriptor(m_grid, dataSet.ElemParam.Columns[SQGlobDataSet.ElemParam.GlobalInfoID]));
           list.Add(new SQBasicParamPropertyDescriptor(m_grid, dataSet.ElemParam.Columns[SQGlobDataSet.ElemParam.ElemParamID]));
           DataColumn column;

           for (int idx = 0; idx < dataSet.ElemParam.Columns.Count; idx++) {
               column = dataSet.ElemParam.Columns[idx];
               if (bandConfig.IsColumnVisible(column.ColumnName)) {
                    list.Add(new SQBasicParamPropertyDescriptor(m_grid, column));
                }
           }
           // The element column is added last, after all table columns.
           list.Add(new SQBasicParamPropertyDescriptor(m_grid));

           bool ret = false;

           // Only names not already present are added, so calling this again after a file open
           // leaves existing descriptors in place and returns true only if something new was
           // added.
           foreach (PropertyDescriptor p in list) {
               if (null == m_properties[p.Name]) {
                   m_properties.Add(p);
                   ret = true;
               }
           }

           return ret;
       }

       /// <summary>
       /// With forceall every visible column is resized; otherwise only columns not yet marked by
       /// ColumnState, and each resized column is marked so later non-forced calls skip it.
       /// </summary>
       internal void AutoFitColumns(bool forceall)
       {
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - AutoFitColumns", CatEnter);
           try {
               m_grid.BeginUpdate();
               foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in m_grid.DisplayLayout.Bands) {
                   foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in band.Columns) {
                       if(!col.Hidden)
                           if (forceall || !ColumnState.WidthUpdated(col)) {
                               col.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
                               ColumnState.SetWidthUpdated(col, true);
                           }
                   }
               }
           } finally {
               m_grid.EndUpdate();
               Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - AutoFitColumns", CatFinish);
           }
       }

       /// <summary>
       /// Keeps only descriptors whose Name equals the element parameter table name and drops the
       /// rest; the keepers are copied out first because the collection is cleared before they are
       /// added back.
       /// </summary>
       private void ClearProperties(PropertyDescriptorCollection properties)
       {
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - ClearProperties", CatEnter);
           List<PropertyDescriptor> backupList = new List<PropertyDescriptor>();
           SQBasicParamPropertyDescriptor descriptor;
           foreach (PropertyDescriptor p in properties) {
               descriptor = p as SQBasicParamPropertyDescriptor;
               if (SQGlobDataSet.Consts.ElemParamTableName == descriptor.Name) {
                   backupList.Add(descriptor);
               }
           }
           properties.Clear();
           foreach(PropertyDescriptor p in backupList) {
               properties.Add(p);
           }
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - ClearProperties", CatFinish);
       }
       #region === On[Event] ===
       /// <summary>
       /// Same sequence as Initialize but without resetting or reapplying the grid configuration.
       /// </summary>
       internal void OnSQFileOpened()
       {
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - OnSQFileOpened", CatEnter);
           InitProperties();
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            AutoFitColumns(true);
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - OnSQFileOpened", CatFinish);
       }

       internal void OnSQFileClosed()
       {
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - OnSQFileClosed", CatEnter);
           // Descriptors are trimmed rather than rebuilt; InitProperties adds the missing ones
           // back on the next file open.
           ClearProperties(m_properties);
           Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - OnSQFileClosed", CatFinish);
       }
       #endregion === On[Event] ===
       #endregion == member functions ==
}
}
