#pragma warning disable 1591

using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "QuantitationDataSet";
            this.Prefix = "";
            this.Namespace = "Quantitation";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableBatch = new BatchDataTable();
            base.Tables.Add(this.tableBatch);
            this.tableTargetCompound = new TargetCompoundDataTable();
            base.Tables.Add(this.tableTargetCompound);
            this.tableTargetQualifier = new TargetQualifierDataTable();
            base.Tables.Add(this.tableTargetQualifier);
            this.tablePeak = new PeakDataTable();
            base.Tables.Add(this.tablePeak);
            this.tablePeakQualifier = new PeakQualifierDataTable();
            base.Tables.Add(this.tablePeakQualifier);
            this.tableCalibration = new CalibrationDataTable();
            base.Tables.Add(this.tableCalibration);
            this.tableIRDenominator = new IRDenominatorDataTable();
            base.Tables.Add(this.tableIRDenominator);
            this.tableIRReplicate = new IRReplicateDataTable();
            base.Tables.Add(this.tableIRReplicate);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableBatch.BatchIDColumn,
                        this.tableBatch.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn});
            this.tableTargetCompound.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn});
            this.tableTargetQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn});
            this.tablePeak.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn,
                        this.tablePeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.PeakIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn,
                        this.tableTargetQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn});
            this.tablePeakQualifier.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.CompoundIDColumn});
            this.tableCalibration.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_TargetCompound_IRDenominator", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.CompoundIDColumn});
            this.tableIRDenominator.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("FK_IRDenominator_IRReplicate", new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.CompoundIDColumn,
                        this.tableIRDenominator.DenominatorIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRReplicate.BatchIDColumn,
                        this.tableIRReplicate.SampleIDColumn,
                        this.tableIRReplicate.CompoundIDColumn,
                        this.tableIRReplicate.DenominatorIDColumn});
            this.tableIRReplicate.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;

            this.relationFK_Batch_TargetCompound = new global::System.Data.DataRelation("FK_Batch_TargetCompound", new global::System.Data.DataColumn[] {
                        this.tableBatch.BatchIDColumn,
                        this.tableBatch.SampleIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn}, false);
            this.Relations.Add(this.relationFK_Batch_TargetCompound);

            this.relationFK_TargetCompound_TargetQualifier = new global::System.Data.DataRelation("FK_TargetCompound_TargetQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_TargetQualifier);
            this.relationFK_TargetCompound_Peak = new global::System.Data.DataRelation("FK_TargetCompound_Peak", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Peak);
            this.relationFK_Peak_PeakQualifier = new global::System.Data.DataRelation("FK_Peak_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tablePeak.BatchIDColumn,
                        this.tablePeak.SampleIDColumn,
                        this.tablePeak.CompoundIDColumn,
                        this.tablePeak.PeakIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.PeakIDColumn}, false);
            this.Relations.Add(this.relationFK_Peak_PeakQualifier);
            this.relationFK_TargetQualifier_PeakQualifier = new global::System.Data.DataRelation("FK_TargetQualifier_PeakQualifier", new global::System.Data.DataColumn[] {
                        this.tableTargetQualifier.BatchIDColumn,
                        this.tableTargetQualifier.SampleIDColumn,
                        this.tableTargetQualifier.CompoundIDColumn,
                        this.tableTargetQualifier.QualifierIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePeakQualifier.BatchIDColumn,
                        this.tablePeakQualifier.SampleIDColumn,
                        this.tablePeakQualifier.CompoundIDColumn,
                        this.tablePeakQualifier.QualifierIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetQualifier_PeakQualifier);
            this.relationFK_TargetCompound_Calibration = new global::System.Data.DataRelation("FK_TargetCompound_Calibration", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableCalibration.BatchIDColumn,
                        this.tableCalibration.SampleIDColumn,
                        this.tableCalibration.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_Calibration);
            this.relationFK_TargetCompound_IRDenominator = new global::System.Data.DataRelation("FK_TargetCompound_IRDenominator", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.CompoundIDColumn}, false);
            this.Relations.Add(this.relationFK_TargetCompound_IRDenominator);
            this.relationFK_IRDenominator_IRReplicate = new global::System.Data.DataRelation("FK_IRDenominator_IRReplicate", new global::System.Data.DataColumn[] {
                        this.tableIRDenominator.BatchIDColumn,
                        this.tableIRDenominator.SampleIDColumn,
                        this.tableIRDenominator.CompoundIDColumn,
                        this.tableIRDenominator.DenominatorIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIRReplicate.BatchIDColumn,
                        this.tableIRReplicate.SampleIDColumn,
                        this.tableIRReplicate.CompoundIDColumn,
                        this.tableIRReplicate.DenominatorIDColumn}, false);
            this.Relations.Add(this.relationFK_IRDenominator_IRReplicate);
            this.relationTargetCompound_ISTDCompoundID = new global::System.Data.DataRelation("TargetCompound_ISTDCompoundID", new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.ISTDCompoundIDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTargetCompound.BatchIDColumn,
                        this.tableTargetCompound.SampleIDColumn,
                        this.tableTargetCompound.CompoundIDColumn}, false);
            this.Relations.Add(this.relationTargetCompound_ISTDCompoundID);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeBatch() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTargetCompound() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTargetQualifier() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializePeak() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializePeakQualifier() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeCalibration() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeIRDenominator() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeIRReplicate() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            QuantitationDataSet ds = new QuantitationDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }

        #region Convenience methods
        /// <summary>
        /// Locates the sample data row pointed to by batchId and sampleId, returning a sample row if found.
        /// </summary>
        /// <param name="batchId">BatchID item</param>
        /// <param name="sampleId">SampleID item</param>
        /// <returns>A sample data row</returns>
        /// <exception cref="ApplicationException">A sample row containing those IDs could not be found.</exception>
        public BatchRow GetSampleRow(Int16 batchId, Int16 sampleId)
        {
            BatchRow sampleRow = Batch.FindByBatchIDSampleID(batchId, sampleId);
            if (sampleRow == null)
            {
                throw new ApplicationException(string.Format(Properties.Resources.ErrMsg_SampleNotFound, batchId, sampleId));
            }
            else
            {
                return sampleRow;
            }
        }

        /// <summary>
        /// Locates the compound data row pointed to by batchId, sampleId, and compoundId,
        /// returning a compound row if found.
        /// </summary>
        /// <param name="batchId">BatchID item</param>
        /// <param name="sampleId">SampleID item</param>
        /// <param name="compoundId">CompoundID item</param>
        /// <returns>A compound data row</returns>
        /// <exception cref="ApplicationException">A compound row containing those IDs could not be found.</exception>
        public TargetCompoundRow GetCompoundRow(Int16 batchId, Int16 sampleId, Int16 compoundId)
        {
            TargetCompoundRow compoundRow = TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
            if (compoundRow == null)
            {
                throw new ApplicationException(string.Format(Properties.Resources.ErrMsg_CompoundNotFound, batchId, sampleId, compoundId));
            }
            else
            {
                return compoundRow;
            }
        }

        /// <summary>
        /// Locates the compound data row pointed to by a sample row and compoundId,
        /// returning a compound row if found.
        /// </summary>
        /// <param name="sampleRow">a corresponding sample row</param>
        /// <param name="compoundId">CompoundID item</param>
        /// <returns>A compound data row</returns>
        /// <exception cref="ApplicationException">A compound row containing those IDs could not be found.</exception>
        public TargetCompoundRow GetCompoundRow(BatchRow sampleRow, Int16 compoundId)
        {
            TargetCompoundRow compoundRow = FindCompoundRow(sampleRow, compoundId);
            if (compoundRow == null)
            {
                throw new ApplicationException(string.Format(Properties.Resources.ErrMsg_CompoundNotFound, sampleRow.BatchID, sampleRow.SampleID, compoundId));
            }
            else
            {
                return compoundRow;
            }
        }

        /// <summary>
        /// Locates the compound data row pointed to by a sample row and compoundId,
        /// returning a compound row if found.
        /// </summary>
        /// <param name="sampleRow">a corresponding sample row</param>
        /// <param name="compoundId">CompoundID item</param>
        /// <returns>A compound data row, or null if not found</returns>
        public TargetCompoundRow FindCompoundRow(BatchRow sampleRow, Int16 compoundId)
        {
            TargetCompoundRow compoundRow = null;
            if (sampleRow != null)
            {
                compoundRow = TargetCompound.FindByBatchIDSampleIDCompoundID(sampleRow.BatchID, sampleRow.SampleID, compoundId);
            }
            return compoundRow;
        }


        /// <summary>
        /// Locates the related internal standard compound row pointed to by a compound row
        /// </summary>
        /// <param name="compoundRow">a compound row</param>
        /// <returns>An ISTD compound row or null</returns>
        public TargetCompoundRow FindRelatedISTDCompoundRow(TargetCompoundRow compoundRow)
        {
            TargetCompoundRow istdCompoundRow = null;
            if (compoundRow != null && !compoundRow.IsISTDCompoundIDNull())
            {
                istdCompoundRow = TargetCompound.FindByBatchIDSampleIDCompoundID(compoundRow.BatchID, compoundRow.SampleID, compoundRow.ISTDCompoundID);
            }
            return istdCompoundRow;
        }

        /// <summary>
        /// Locates the primary peak row pointed to by a compound row
        /// </summary>
        /// <param name="compoundRow">a compound row</param>
        /// <returns>A primary peak row or null</returns>
        public PeakRow FindPrimaryPeak(TargetCompoundRow compoundRow)
        {
            PeakRow peakRow = null;
            if (compoundRow != null && !compoundRow.IsPrimaryHitPeakIDNull())
            {
                peakRow = Peak.FindByBatchIDSampleIDCompoundIDPeakID(compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID, compoundRow.PrimaryHitPeakID);
            }
            return peakRow;
        }

        /// <summary>
        /// Locates the qualifier data row pointed to by batchId, sampleId, compoundId, and qualifierId
        /// returning a qualifier row if found.
        /// </summary>
        /// <param name="batchId">BatchID item</param>
        /// <param name="sampleId">SampleID item</param>
        /// <param name="compoundId">CompoundID item</param>
        /// <param name="qualifierId">QualifierID item</param>
        /// <returns>A qualifier data row</returns>
        /// <exception cref="ApplicationException">A qualifier row containing those IDs could not be found.</exception>
        public TargetQualifierRow GetTargetQualifierRow(Int16 batchId, Int16 sampleId, Int16 compoundId, Int16 qualifierId)
        {
            TargetQualifierRow qualifierRow = TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
            if (qualifierRow == null)
            {
                throw new
                    ApplicationException
                    (string.Format(Properties.Resources.ErrMsg_QualifierNotFound,
                    batchId, sampleId, compoundId, qualifierId));
            }
            else
            {
                return qualifierRow;
            }
        }


        /// <summary>
        /// Locates an unused calibration LevelID within a compound's children.
        /// </summary>
        /// <param name="compoundRow">a compound data row in which to examine the children</param>
        /// <returns>an unused LevelID</returns>
        public Int16 FindUnusedCalibrationLevelID(TargetCompoundRow compoundRow)
        {
            CalibrationRow[] calibRowArray = (CalibrationRow[])Calibration.Select(
                "BatchID=" + compoundRow.BatchID +
                " AND SampleID=" + compoundRow.SampleID +
                " AND CompoundID=" + compoundRow.CompoundID, "LevelID ASC");
            int unusedLevelId = (calibRowArray.Length > 0) ?
                calibRowArray[calibRowArray.Length - 1].LevelID + 1 : 0;
            return (Int16)unusedLevelId;
        }

        /// <summary>
        /// Locates an unused sample ID within a batch row's children.
        /// </summary>
        /// <param name="batchId">a batch ID in which to examine the children</param>
        /// <returns>an unused SampleID</returns>
        public Int16 FindUnusedSampleID(Int16 batchId)
        {
            BatchRow[] sampleRowArray = (BatchRow[])Batch.Select("BatchID=" + batchId);
            int unusedSampleId = (sampleRowArray.Length > 0) ?
                sampleRowArray[sampleRowArray.Length - 1].SampleID + 1 : 0;
            return (Int16)unusedSampleId;
        }

        /// <summary>
        /// Locates an unused compound ID within a sample's children.
        /// </summary>
        /// <param name="batchId">a batch ID in which to examine the children</param>
        /// <param name="sampleId">a sample ID in which to examine the children</param>
        /// <returns>an unused CompoundID</returns>
        public Int16 FindUnusedCompoundID(Int16 batchId, Int16 sampleId)
        {
            TargetCompoundRow[] compoundRowArray = (TargetCompoundRow[])TargetCompound.Select(
                "BatchID=" + batchId +
                " AND SampleID=" + sampleId);
            int unusedCompoundId = (compoundRowArray.Length > 0) ?
                compoundRowArray[compoundRowArray.Length - 1].CompoundID + 1 : 0;
            return (Int16)unusedCompoundId;
        }

        public void AssignSampleID(BatchRow sampleRow, Int16 sampleId)
        {
            sampleRow.SampleID = sampleId; // changes only the columns defining the primary key
            foreach (DataRelation relation in sampleRow.Table.ChildRelations)
            {
                if (relation.ChildKeyConstraint != null)
                {
                    DataRow[] compoundRowArray = sampleRow.GetChildRows(relation);
                    foreach (DataRow compoundRow in compoundRowArray)
                    {
                        compoundRow["SampleID"] = sampleId;
                    }
                }
            }
        }

        #region Custom Role methods

        /// <summary>
        /// Determines the name of the compound.
        /// </summary>
        /// <param name="compoundRow">a compound data row used to determine the name</param>
        /// <returns>a compound name or string.Empty if name is null</returns>
        public static string GetCompoundName(TargetCompoundRow compoundRow)
        {
            string compoundName = string.Empty;
            if (!compoundRow.IsCompoundNameNull())
                compoundName = compoundRow.CompoundName;
            return compoundName;
        }

        /// <summary>
        /// Count the number of active calibration levels within a compound's children.
        /// </summary>
        /// <param name="compoundRow">a compound data row in which to examine the children</param>
        /// <returns>The number of active calibration levels within a compound</returns>
        public static Int16 GetEnabledLevelCount(TargetCompoundRow compoundRow)
        {
            Int16 levelCount = 0;
            foreach (CalibrationRow calibrationRow in compoundRow.GetCalibrationRows())
            {
                if (calibrationRow.LevelEnable)
                    ++levelCount;
            }

            return levelCount;
        }

        #endregion

        #endregion
    }
}

#pragma warning restore 1591
