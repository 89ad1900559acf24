namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using System;
    using System.Collections.Generic;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using System.ComponentModel;
    using System.Data;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

    internal class AnalysisMethodBatchView :
        AnalysisMethodTableViewBase, System.Collections.IList, System.Collections.ICollection
    {
        private const string CatBase = "AnalysisMethodBatchView";
#if TRACE
        private const string CatEnter = "[ENTER] AnalysisMethodBatchView";
        private const string CatFinish = "[FINISH] AnalysisMethodBatchView";
        private const string CatVerbose = "[VERBOSE] AnalysisMethodBatchView";
#endif

        private PropertyDescriptorCollection m_properties = null;

        #region Contructor

        internal AnalysisMethodBatchView(
            AnalysisMethodGridControl grid
            )
            : base(grid,
            ((Quantitative.QuantitationDataSet)grid.PresentationState.Context.MethodDataSet).Batch)
        {
            m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
        }


        #endregion Contructor

        #region DataView Override Method

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_grid = null;
            }
            base.Dispose(disposing);
        }

        #region ICollection implementation
        int System.Collections.ICollection.Count
        {
            get
            {
                if (this.m_grid == null)
                {
                    return 0;
                }
                if (this.m_grid.IsSuspending)
                {
                    return 0;
                }
                return this.Count;
            }
        }
        #endregion ICollection implementation

        #region ITypedList implementation

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            }

            return this.m_properties;
        }

        #endregion ITypedList implementation

        #endregion DataView Override Method

        #region Public Interface

        internal override void Initialize()
        {
            this.InitProperties();
            this.m_grid.BeginUpdate ();
            this.OnListChanged(
                new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0)
                );
            this.m_grid.EndUpdate ();

            this.m_grid.Config.SetDefault(false);
            this.m_grid.Config.ApplyTo(m_grid);
        }

        #endregion Public Interface


        /// <summary>
        /// Initialize Properties of Method Table
        /// </summary>
        /// <returns></returns>
        private bool InitProperties()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            Quantitative.MethodDataSet dataSet = m_grid.PresentationState.Context.MethodDataSet;
            int count = ((Quantitative.QuantitationDataSet)dataSet).Batch.Columns.Count;
            AnalysisMethodRowPath rowPath = new AnalysisMethodBatchRowPath (this, m_grid);

            properties.Add(new AnalysisMethodBatchPropertyDescriptor(
                rowPath,
                ((Quantitative.QuantitationDataSet)dataSet).Batch.Columns[Schema.Batch.BatchID]
                ));
            properties.Add(new AnalysisMethodBatchPropertyDescriptor(
                rowPath,
                ((Quantitative.QuantitationDataSet)dataSet).Batch.Columns[Schema.Batch.SampleID]
                ));

            List<string> analysisMethodColumn = new List<string>(MethodTableConfiguration.AnalysisMethodColumn);
            for (int i = 0; i < count; i++)
            {
                DataColumn column = ((Quantitative.QuantitationDataSet)dataSet).Batch.Columns[i];
                if (analysisMethodColumn.Contains(column.ColumnName))
                {
                    properties.Add(new AnalysisMethodBatchPropertyDescriptor(
                        rowPath,
                        column
                        ));
                }
            }

            properties.Add(new EnabledAnalysisMethodsPropertyDescriptor (
                rowPath,
                Convert.ToString(EnabledAnalysisMethodsXmlItems.FullQuantAnalysis)
                ));
            properties.Add(new EnabledAnalysisMethodsPropertyDescriptor(
                rowPath,
                Convert.ToString(EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant)
                ));
            properties.Add(new EnabledAnalysisMethodsPropertyDescriptor(
                rowPath,
                Convert.ToString(EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis)
                ));
            properties.Add(new EnabledAnalysisMethodsPropertyDescriptor(
                rowPath,
                Convert.ToString(EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis)
                ));
            properties.Add(new EnabledAnalysisMethodsPropertyDescriptor(
                rowPath,
                Convert.ToString(EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis)
                ));
            properties.Add(new DummyPropertyDescriptor(rowPath));

            properties.Add(new CaptionAnalysisMethodPropertyDescriptor(rowPath));

            bool propertyAdded = false;
            foreach (PropertyDescriptor newProperty in properties)
            {
                if (this.m_properties[newProperty.Name] == null)
                {
                    this.m_properties.Add(newProperty);
                    propertyAdded = true;
                }
            }
            return propertyAdded;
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
            this.Initialize();
        }

        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }
    }



}
