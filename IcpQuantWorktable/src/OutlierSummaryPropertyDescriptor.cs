/*
 * Provides a read-only String column on batch rows that summarises a sample's outlier flags or QC
 * messages. While the grid is exporting, GetValue builds the text through the grid's
 * FlagFilterManager or, when QC checking is on, its QCMessageManager, limited to the displayed
 * compound keys. On screen it only returns an empty string for samples that the OutlierDataManager
 * cache marks true. Every other case gives DBNull.
 */
using System;
using System.Data;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    internal class OutlierSummaryPropertyDescriptor : WorktablePropertyDescriptor {
        internal const String ColName = "_Outlier_Summary_";

        private WorktableGridControl m_grid;

        internal OutlierSummaryPropertyDescriptor(WorktableGridControl grid) :
            base(ColName) {

            m_grid = grid;
        }

        public override String BandName {
            get {
                return SchemaConsts.BatchTableName;
            }
        }

        public override String ColumnName {
            get {
                return ColName;
            }
        }

        public override String GroupName {
            get {
                return SchemaConsts.BatchTableName;
            }
        }

        public override String GroupCaption {
            get {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.BatchTableName);
            }
        }

        public override Boolean CanResetValue(Object component) {
            return false;
        }

        public override Type ComponentType {
            get {
                return typeof(DataRowView);
            }
        }

        /// <summary>
        /// Only a BatchRow has a summary; a null component or any other row type gives DBNull.
        /// </summary>
        public override Object GetValue(Object component) {
      DataRowView rowView = component as DataRowView;
            QuantitationDataSet.BatchRow batchRow =
        rowView == null ? null : rowView.Row as QuantitationDataSet.BatchRow;
            if (batchRow == null) {
        // to format these cells as not available
        return System.DBNull.Value;
            }
       // Export path: SummaryMatch writes into a fresh StringBuilder, and the text is returned
       // only when it reports a match. With no match, control falls through to DBNull.
       if (m_grid.Exporting) 
      {
                  StringBuilder outlierFlagSummaryMessageBuilder = new StringBuilder();

                  // QCCheckOn picks the source: off uses the outlier flag filters, on uses the QC
                  // messages. Both calls get the same batch row, displayed keys and builder.
                  if (!m_grid.DataNavigator.PresentationState.QCCheckOn) 
                  {
                        bool hasOutlierFlag = 
                            m_grid.FlagFilterManager.SummaryMatch(
                                  batchRow, m_grid.GetDisplayedCompoundKeys(),
                                  outlierFlagSummaryMessageBuilder);

                        if (hasOutlierFlag) 
                        {
                              return (outlierFlagSummaryMessageBuilder == null) ?
                              "" : outlierFlagSummaryMessageBuilder.ToString();
                        }
                   }
                  else {


                        bool hasMessage = m_grid.QCMessageManager.SummaryMatch(
                              batchRow, m_grid.GetDisplayedCompoundKeys(),
                              outlierFlagSummaryMessageBuilder);

                        if (hasMessage) {
                              return (outlierFlagSummaryMessageBuilder == null) ?
                              "" : outlierFlagSummaryMessageBuilder.ToString();
                        }
                  }



      
      }
      else {
      // On screen the cell never holds text. A cached true for this SampleID gives an empty
      // string, while a missing or false entry leaves DBNull.
      if (m_grid.OutlierDataManager.CacheData.ContainsKey(batchRow.SampleID)) {

        if ( m_grid.OutlierDataManager.CacheData[batchRow.SampleID])                {
              return "";
    }


            }
      
      }        
            return System.DBNull.Value;
        }

        public override Boolean IsReadOnly {
            get {
                return true;
            }
        }

        public override Type PropertyType {
            get {
                return typeof(String);
            }
        }

        public override void ResetValue(Object component) {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(Object component, Object value) {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Boolean ShouldSerializeValue(Object component) {
            return false;
        }
    }
}
