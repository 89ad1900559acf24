/*
 * Presents the QC sample table of the grid's config data set as a bindable list whose columns are
 * a set of property descriptors built here. Initialize rebuilds that set from key columns, the
 * columns the band config marks visible, and three unbound error flag columns. It then raises a
 * PropertyDescriptorAdded notification between BeginUpdate and EndUpdate and reapplies the default
 * config to the grid. The grid reaches it through the base-class hooks, and a finished command
 * triggers a full rebuild. After Dispose clears m_grid, the list reports zero items.
 */
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// QCSampleTableView
    /// </summary>
    class QCSampleTableView : QCParametersTableViewBase, ITypedList, ICollection
    {
        #region ===============ConstNameString============
        private const string CatBase = "QCSampleTableView";
        private const string CatEnter = "[ENTER] QCSampleTableView";
        private const string CatFinish = "[FINISH] QCSampleTableView";
        private const string CatVerbose = "[VERBOSE] QCSampleTableView";
        #endregion
        #region===============Defines=================
        /// <summary>
        /// The column set handed to the binding grid, filled by InitProperties and trimmed by
        /// ClearProperties.
        /// </summary>
        PropertyDescriptorCollection m_properties;
        #endregion

        internal QCSampleTableView(QCParametersTableGridControl grid)
            : base(grid, grid.QCConfigDataSet.QCSample)
        {
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }

        #region ITypedList

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_properties.Clear();

                m_grid = null;
            }

            base.Dispose(disposing);
        }

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null list asks for properties of a nested item, and this view exposes none, so
            // it returns an empty set rather than its own columns.
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            }

            return m_properties;
        }

        int ICollection.Count
        {
            get
            {
                // Once Dispose has set m_grid to null, or while the grid has bindings suspended,
                // the view reports no rows so the grid reads no data.
                if (null == m_grid)
                {
                    return 0;
                }

                if (m_grid.IsSuspendBindings)
                {
                    return 0;
                }

                return this.Count;
            }
        }

        #endregion

        internal override void Initialize()
        {
            // Existing descriptors are trimmed first, so InitProperties only adds the columns that
            // are now missing.
            ClearProperties(m_properties);

            InitProperties();

            // The column change is raised between BeginUpdate and EndUpdate, so the grid redraws
            // once after it has rebuilt its columns.
            m_grid.BeginUpdate();

            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));

            m_grid.EndUpdate();

            // The config is reset to its defaults and then applied to the grid after the columns
            // exist.
            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }
        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor pd in properties)
            {
                QCParametersPropertyDescriptor qcPd = pd as QCParametersPropertyDescriptor;
                // Only descriptors whose name equals the QCSample table name survive, and every
                // column descriptor is dropped.
                if (QCSchemaConsts.QCSampleTableName == qcPd.Name)
                {
                    list.Add(qcPd);
                }
            }

            properties.Clear();

            foreach (PropertyDescriptor pd in list)
            {
                properties.Add(pd);
            }

            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);            
        }
        private bool InitProperties()
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            QCConfigDataSet dataSet = m_grid.QCConfigDataSet;
            // The band config for the QCSample table decides which data columns become visible
            // descriptors.
            BandConfig bandConfig = m_grid.Config[QCSchemaConsts.QCSampleTableName];

            int colCount = dataSet.QCSample.Columns.Count;
            QCRowPath path = new QCSampleRowPath(this,m_grid);

            // -------------------------- Essential key columns

            list.Add(new QCSamplePropertyDescriptor(path, dataSet.QCSample.Columns[QCSchema.QCSample.GroupID]));
            // GroupID and QCSampleID are always added first, even when the config hides them. If
            // GroupID is also visible, the loop adds it a second time to the list, but the name
            // check below keeps only one.
            list.Add(new QCSamplePropertyDescriptor(path, dataSet.QCSample.Columns[QCSchema.QCSample.QCSampleID]));

            // -------------------------- visible columns

            for (int i = 0; i < colCount; i++)
            {
                DataColumn col = dataSet.QCSample.Columns[i];

                if (bandConfig.IsColumnVisible(col.ColumnName))
                {
                    list.Add(new QCSamplePropertyDescriptor(path, col));
                }
            }

            // ------------------- error flag unbound columns
            list.Add(new ISTDFilterErrorFlagPropertyDescriptor(path));
            // These flag columns are not backed by a table column and are appended after all the
            // data columns.
            list.Add(new ISTDMainError1FlagPropertyDescriptor(path));
            list.Add(new ISTDMainError2FlagPropertyDescriptor(path));

            bool isChanged = false;
            foreach (var p in list)
            {
                // The check is by name, so a descriptor already in m_properties is kept and the
                // new one is discarded. Returns true when at least one descriptor was added.
                if (m_properties[p.Name] == null)
                {
                    m_properties.Add(p);
                    isChanged = true;
                }
            }

            return isChanged;
        }

        internal override void OnCommandStart()
        {
        }

        internal override void OnCommandEnd()
        {
            // Each completed command rebuilds the columns, because the command may have changed
            // the schema or the config.
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }

        internal override void OnDisplayColumnChanged()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnDisplayColumnChanged", CatEnter);
            // In QCSmaple mode the column change is ignored, and in every other mode the grid is
            // told that the columns changed.
            if (QCTableViewMode.QCSmaple == m_grid.QCTableViewMode)
            {
                return;
            }

            m_grid.BeginUpdate();

            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));

            m_grid.EndUpdate();


            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnDisplayColumnChanged", CatFinish);
        }

        /// <summary>
        /// Raises the same column-change notification as Initialize without rebuilding the
        /// descriptors.
        /// </summary>
        internal void DoListChange()
        {
            m_grid.BeginUpdate();

            this.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));

            m_grid.EndUpdate();
        }
    }
}
