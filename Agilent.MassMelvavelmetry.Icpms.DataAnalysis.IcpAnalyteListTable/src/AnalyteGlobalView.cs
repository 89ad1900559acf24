/*
 * Supplies the column set for a grid that shows global analyte-list parameters drawn from the
 * method's target qualifier table. Initialize rebuilds one shared descriptor collection by pruning
 * it and then re-adding the standard columns. It announces the change inside a grid
 * BeginUpdate/EndUpdate pair and then reapplies the grid configuration. The list reports zero rows
 * once the grid is released or while it is suspending. Command end reruns Initialize, and the
 * open-standard start and end hooks only raise list-change notifications.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class AnalyteGlobalView : AnalyteListTableViewBase, IList
    {
        #region Constants
        private const string CatBase = "AnalyteGlobalView";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        #endregion

        /// <summary>
        /// Returned to binding for the top-level list; Initialize changes it in place rather than
        /// replacing it.
        /// </summary>
        private PropertyDescriptorCollection m_properties;

        internal AnalyteGlobalView(AnalyteListTableGridControl grid)
            : base(grid, grid.PresentationState.Context.MethodDataSet.TargetQualifier)
        {
            // Starts empty, so no columns appear until Initialize runs.
            m_properties = new PropertyDescriptorCollection(
                new PropertyDescriptor[] {}
                );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releasing the grid makes ICollection.Count report zero after disposal.
                m_grid = null;
            }
            base.Dispose(disposing);
        }

        int ICollection.Count
        {
            get
            {
                // Returns zero instead of throwing when the view is disposed or the grid is
                // suspending, so a binding that queries at those times sees no rows.
                if (null == m_grid)
                {
                    return 0;
                }
                if (m_grid.IsSuspending)
                {
                    return 0;
                }
                return Count;
            }
        }

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            // A non-null accessor list asks for the properties of a nested list. This view exposes
            // none, so it returns a fresh empty collection and leaves the shared one untouched.
            if (null != list)
            {
                return new PropertyDescriptorCollection(
                    new PropertyDescriptor[] { }
                    );
            }

            return m_properties;
        }

        internal override void Initialize()
        {
            // Order matters: pruning first lets InitProperties, which skips names already present,
            // add the standard descriptors back.
            ClearProperties(m_properties);
            InitProperties();
            m_grid.BeginUpdate();
            // One PropertyDescriptorAdded at index 0 makes bound controls re-read the schema, and
            // BeginUpdate/EndUpdate batches the grid's redraw around it.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            // Resets the configuration to defaults and then applies it to the rebuilt columns.
            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }

        private void ClearProperties(PropertyDescriptorCollection properties)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ClearProperties", CatEnter);

            // Survivors are gathered first because the collection cannot be modified while it is
            // being enumerated.
            System.Collections.Generic.List<PropertyDescriptor> removeItems = new System.Collections.Generic.List<PropertyDescriptor>();

            foreach(PropertyDescriptor p in properties)
            {
                AnalyteListTablePropertyDescriptor item = p as AnalyteListTablePropertyDescriptor;
                if (SchemaConsts.TargetQualifierTableName == item.Name)
                    removeItems.Add(item);
            }

            // Net effect: every descriptor whose name differs from the target qualifier table name
            // is dropped, and the matching ones are re-added in their original order.
            properties.Clear();

            foreach (PropertyDescriptor p in removeItems)
            {
                properties.Add(p);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - ClearProperties", CatFinish);
        }

        private bool InitProperties()
        {
            // Candidates in display order: four key columns of the target qualifier table,
            // followed by window, recalibration and update settings bound to the grid.
            System.Collections.Generic.List<PropertyDescriptor> availableProperties = new System.Collections.Generic.List<PropertyDescriptor>();
            MethodDataSet methodDataSet = m_grid.PresentationState.Context.MethodDataSet;
            _ = m_grid.Config[SchemaConsts.TargetQualifierTableName];

            int columnsCount = methodDataSet.TargetQualifier.Columns.Count;
            // Every descriptor shares this one row path, so each resolves rows the same way and
            // gets null for deleted or detached rows.
            AnalyteRowPath rootPath = new AnalyteGlobalTableRowPath(this);

            availableProperties.Add(
                new AnalyteGlobalTablePropertyDescriptor(
                rootPath,
                methodDataSet.TargetQualifier.Columns[TargetQualifier.BatchID]
                )
                );
            availableProperties.Add(
                new AnalyteGlobalTablePropertyDescriptor(
                rootPath,
                methodDataSet.TargetQualifier.Columns[TargetQualifier.SampleID]
                )
                );
            availableProperties.Add(
                new AnalyteGlobalTablePropertyDescriptor(
                rootPath,
                methodDataSet.TargetQualifier.Columns[TargetQualifier.CompoundID]
                )
                );

            availableProperties.Add(
                new AnalyteGlobalTablePropertyDescriptor(
                rootPath,
                methodDataSet.TargetQualifier.Columns[TargetQualifier.QualifierID]
                )
                );
            availableProperties.Add(
                new ReferenceWindowPropertyDescriptor(rootPath, m_grid)
                );
            availableProperties.Add(
                new ReferenceWindowPerMinPropertyDescriptor(rootPath, m_grid)
                );
            availableProperties.Add(
                new NonReferenceWindowPropertyDescriptor(rootPath, m_grid)
                );
            availableProperties.Add(
                new NonReferenceWindowPerMinPropertyDescriptor(rootPath, m_grid)
                );
            availableProperties.Add(
                new CorrelationWindowPropertyDescriptor(rootPath, m_grid)
                );

            availableProperties.Add(
                new RecalibLevelPropertyDescriptor(rootPath, m_grid)
                );
            availableProperties.Add(
                new RetentionTimeUpdatePropertyDescriptor(rootPath, m_grid)
                );
            availableProperties.Add(
                new QualifierRatioUpdatePropertyDescriptor(rootPath, m_grid)
                );

            bool propAdded = false;

            // Only names not yet in the collection are added, so a duplicate is ignored and a
            // rerun does not double the columns. The return value tells whether anything was
            // added.
            foreach (PropertyDescriptor prop in availableProperties)
            {
                if (null == m_properties[prop.Name])
                {
                    m_properties.Add(prop);
                    propAdded = true;
                }
            }
            return propAdded;
        }

        internal override void OnNavigationChange()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void OnHighlightMethodInfo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        internal override void OnCommandEnd()
        {
            // Each finished command rebuilds the columns from scratch.
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }

        internal void OnOpenStdStart()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalyzeStart", CatEnter);
            m_grid.BeginUpdate();
            // Reset tells bound controls to reload the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnlayzeStart", CatFinish);
        }

        internal void OnOpenStdEnd()
        {            
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalyzeEnd", CatEnter);

            m_grid.BeginUpdate();
            // Deleted followed by Added makes bound controls drop and re-read the column schema
            // without rebuilding the descriptor collection.
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalyzeEnd", CatFinish);
        }
    }
}
