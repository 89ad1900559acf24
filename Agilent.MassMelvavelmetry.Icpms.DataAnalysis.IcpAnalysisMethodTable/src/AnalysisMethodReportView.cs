namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Quantitative = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using System.Collections.Generic;
    using System.ComponentModel;
    using Agilent.MassMelvavelmetry.Icpms;

    /// <summary>
    /// The batch-wide method row with the report template columns of each analysis: the sample
    /// report templates in the ReportTemplate grid, the batch report templates in the
    /// BatchReportTemplate grid.
    /// </summary>
    internal class AnalysisMethodReportView : AnalysisMethodTableViewBase
    {
        private PropertyDescriptorCollection m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });

        internal AnalysisMethodReportView(AnalysisMethodGridControl grid)
            : base(grid, ((Quantitative.QuantitationDataSet)grid.PresentationState.Context.MethodDataSet).Batch)
        {
        }

        public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
        {
            if (list != null)
            {
                return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
            }
            return m_properties;
        }

        internal override void Initialize()
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            AnalysisMethodRowPath rowPath = new AnalysisMethodBatchRowPath(this, m_grid);
            properties.Add(new CaptionAnalysisMethodPropertyDescriptor(rowPath));
            if (m_grid.GetTableViewMode == AnalysisMethodTableViewMode.BatchReportTemplate)
            {
                foreach (BatchReportTemplateXmlItems item in new BatchReportTemplateXmlItems[] {
                    BatchReportTemplateXmlItems.BatchFQReportTemplate, BatchReportTemplateXmlItems.BatchQCReportTemplate,
                    BatchReportTemplateXmlItems.BatchSQReportTemplate, BatchReportTemplateXmlItems.BatchIRReportTemplate,
                    BatchReportTemplateXmlItems.BatchIDReportTemplate })
                {
                    properties.Add(new BatchReportTemplateFieldsPropertyDescriptor(rowPath, item.ToString()));
                }
            }
            else
            {
                foreach (ReportTemplateXmlItems item in new ReportTemplateXmlItems[] {
                    ReportTemplateXmlItems.FQReportTemplate, ReportTemplateXmlItems.QCReportTemplate,
                    ReportTemplateXmlItems.SQReportTemplate, ReportTemplateXmlItems.IRReportTemplate,
                    ReportTemplateXmlItems.IDReportTemplate })
                {
                    properties.Add(new ReportTemplateFieldsPropertyDescriptor(rowPath, item.ToString()));
                }
            }

            foreach (PropertyDescriptor property in properties)
            {
                if (m_properties[property.Name] == null)
                {
                    m_properties.Add(property);
                }
            }
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();

            m_grid.Config.SetDefault(false);
            m_grid.Config.ApplyTo(m_grid);
        }

        internal override void OnNavigationChange()
        {
        }

        internal override void OnHighlightMethodInfo()
        {
        }

        internal override void OnCommandEnd()
        {
            Initialize();
        }

        internal override void OnConfigApplied()
        {
            AutoFitColumns(false);
        }
    }
}
