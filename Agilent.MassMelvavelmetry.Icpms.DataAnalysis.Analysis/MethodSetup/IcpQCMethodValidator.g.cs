namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    
    
    /// <summary>
    ///QC method validator
    ///</summary>
    internal class IcpQCMethodValidator {
        
        /// <summary>
        /// Validate s specified method
        /// </summary>
        public static MethodValidationMessage[] ValidateMethod(QCConfigDataSet dataSet) {
            // iterate through the method-
            List<MethodValidationMessage> validationMessages = new List<MethodValidationMessage>();
            QCConfigDataSet.QCGroupRow[] groupRows = ((QCConfigDataSet.QCGroupRow[])(dataSet.QCGroup.Select()));
            foreach (QCConfigDataSet.QCGroupRow groupRow in groupRows) {
                validationMessages.AddRange(ValidateQCGroup(dataSet, groupRow));
            }
            // return validation messages
            return validationMessages.ToArray();
        }
        
        internal static List<MethodValidationMessage> ValidateQCGroup(QCConfigDataSet dataSet, QCConfigDataSet.QCGroupRow groupRow) {
            List<MethodValidationMessage> validationMessages = new List<MethodValidationMessage>();
            string selectFilter = string.Format("GroupID={0}", groupRow.GroupID);
            QCConfigDataSet.QCSampleRow[] qcSampleRows = ((QCConfigDataSet.QCSampleRow[])(dataSet.QCSample.Select(selectFilter)));
            foreach (QCConfigDataSet.QCSampleRow qcSampleRow in qcSampleRows) {
                validationMessages.AddRange(ValidateQCSample(dataSet, qcSampleRow));
            }
            
            return validationMessages;
        }

		internal static List<MethodValidationMessage> ValidateQCSample(QCConfigDataSet dataSet, QCConfigDataSet.QCSampleRow qcSampleRow)
        {
            List<MethodValidationMessage> validationMessages = new List<MethodValidationMessage>();
            string selectFilter = string.Format("GroupID={0} AND QCSampleID={1}", qcSampleRow.GroupID, qcSampleRow.QCSampleID);
            QCConfigDataSet.AnalyteRow[] analyteRows = ((QCConfigDataSet.AnalyteRow[])(dataSet.Analyte.Select(selectFilter)));
            foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows) {
                validationMessages.AddRange(ValidateQCAnalyte(dataSet, qcSampleRow, analyteRow));
            }
            selectFilter = string.Format("GroupID={0} AND QCSampleID={1}", qcSampleRow.GroupID, qcSampleRow.QCSampleID);
            QCConfigDataSet.ActionRow[] actionRows = ((QCConfigDataSet.ActionRow[])(dataSet.Action.Select(selectFilter)));
            foreach (QCConfigDataSet.ActionRow actionRow in actionRows) {
                validationMessages.AddRange(ValidateQCAction(dataSet, qcSampleRow, actionRow));
            }
            return validationMessages;
        }
        
        internal static List<MethodValidationMessage> ValidateQCAnalyte(QCConfigDataSet dataSet, QCConfigDataSet.QCSampleRow sampleRow, QCConfigDataSet.AnalyteRow qcAnalyteRow) {
            List<MethodValidationMessage> validationMessages = new List<MethodValidationMessage>();
            if ((sampleRow.Enable2ndAOF != false)) {
            }
            if ((sampleRow.UseError2 != false)) {
            }
            if ((sampleRow.FilterCheckOn != false)) {
            }
            return validationMessages;
        }

		internal static List<MethodValidationMessage> ValidateQCAction(QCConfigDataSet dataSet, QCConfigDataSet.QCSampleRow sampleRow, QCConfigDataSet.ActionRow qcActionRow)
        {
            List<MethodValidationMessage> validationMessages = new List<MethodValidationMessage>();
            return validationMessages;
        }
    }
}
