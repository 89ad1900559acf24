/*
 * For each given sample, removes one master item, chosen by column name, from the batch dataset
 * and commits the edits. The column name is mapped through CmdIcpSetMasterAttribute.GetXmlItemKey
 * to an item key and a master type, and that type picks what gets edited. For curve-fit factors,
 * the item is cut from the target compound's MasterCurveFitFactor string. For calibration
 * parameters, it is cut from the MasterCalParam string of the calibration row at the stored level.
 * For ISTD, the whole MasterISTD value is cleared. The level ID is only used for calibration rows.
 */
using System;
using System.Data;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Define CmdIcpRemoveMasterData.
    /// </summary>
    [CommandClass("IcpRemoveMasterData")]
    public class CmdIcpRemoveMasterData : IcpAppCommandBase
    {
        #region Fields
        /// <summary>
        /// batchID.
        /// </summary>
        private short m_batchId;

        /// <summary>
        /// Sample IDs.
        /// </summary>
        private short[] m_sampleIds;

        /// <summary>
        /// Compound ID.
        /// </summary>
        private short m_compoundId;

        /// <summary>
        /// Level ID.
        /// </summary>
        private short m_levelId;

        /// <summary>
        /// column name.
        /// </summary>
        private string m_columnName;
        #endregion
        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Command context.</param>
        /// <param name="batchId">Current batch id.</param>
        /// <param name="sampleIds">Current sample id array.</param>
        /// <param name="compoundId">compoundID.</param>
        /// <param name="levelId">Level ID.</param>
        /// <param name="columnName">ColumnName.</param>
        [CommandEntry()]
        public CmdIcpRemoveMasterData(AppCommandContext context, short batchId, short[] sampleIds, short compoundId, short levelId, string columnName)
            : base(context)
        {
            // The sample array is kept as given, not copied. Do loops over it with foreach, so a
            // null array throws there.
            m_batchId = batchId;
            m_sampleIds = sampleIds;
            m_compoundId = compoundId;
            m_levelId = levelId;
            m_columnName = columnName;
        }
        #endregion

        #region Command Overridden Methods

        /// <summary>
        /// Get command type.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.InformationModelUpdate; }
        }

        /// <summary>
        /// Do this command.
        /// </summary>
        /// <returns>command results.</returns>
        public override object Do()
        {

            foreach (short sampleId in m_sampleIds)
            {
                string subxmlMaster = string.Empty;
                string masterraw = string.Empty;
                QuantitationDataSet.TargetCompoundRow targetRow = null;
                Type editType = null;
                // editType starts null and is filled through the ref argument. The lookup does not
                // depend on the sample, so every pass gets the same key and type. If the type
                // matches none of the three branches below, nothing changes for this sample.
                string key = CmdIcpSetMasterAttribute.GetXmlItemKey(m_columnName, ref editType);

                if (editType == typeof(MasterCurveFitFactor))
                {
                    // A missing target compound row skips this sample without error.
                    targetRow = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, sampleId, m_compoundId);
                    if (targetRow != null)
                    {
                        // A null column is treated as an empty string before the item is removed.
                        masterraw = targetRow.IsMasterCurveFitFactorNull() ? string.Empty : targetRow.MasterCurveFitFactor;
                        subxmlMaster = XmlUtil.RemoveItemFromMasterRawData(masterraw, editType, key);
                        // If nothing is left after the removal, the column is set to DBNull
                        // instead of an empty string. IsMasterCurveFitFactorNull then reports that
                        // no master data remains.
                        if (string.IsNullOrEmpty(subxmlMaster))
                        {
                            targetRow.SetMasterCurveFitFactorNull();
                        }
                        else
                        {
                            targetRow.MasterCurveFitFactor = subxmlMaster;
                        }
                    }
                }

                if (editType == typeof(MasterISTD))
                {
                    targetRow = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchId, sampleId, m_compoundId);
                    // This branch ignores the key and clears the whole MasterISTD value, but only
                    // when it is not already null.
                    if (targetRow != null && !targetRow.IsMasterISTDNull())
                    {
                        targetRow.SetMasterISTDNull();
                    }
                }
                if (editType == typeof(MasterCalParam))
                {
                    // Calibration rows are located by a four-part key that includes the stored
                    // level ID. Each sample therefore touches at most one level.
                    QuantitationDataSet.CalibrationRow caliRow = Context.BatchDataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(m_batchId, sampleId, m_compoundId, m_levelId);
                    if (caliRow != null)
                    {
                        // Same pattern as the curve-fit branch: null reads as empty, and an empty
                        // result goes back to DBNull.
                        masterraw = caliRow.IsMasterCalParamNull() ? string.Empty : caliRow.MasterCalParam;
                        subxmlMaster = XmlUtil.RemoveItemFromMasterRawData(masterraw, editType, key);
                        if (string.IsNullOrEmpty(subxmlMaster))
                        {
                            caliRow.SetMasterCalParamNull();
                        }
                        else
                        {
                            caliRow.MasterCalParam = subxmlMaster;
                        }
                    }
                }
            }
            // AcceptChanges runs once after all samples, so every row edit above is committed
            // together and no longer shows as a pending change.
            Context.BatchDataSet.AcceptChanges();
            return null;
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>base parameters.</returns>
        public override object[] GetParameters()
        {
            // Returns the same sample array reference that the constructor stored.
            return new object[] { m_batchId, m_sampleIds, m_compoundId, m_levelId, m_columnName };
        }

        #endregion
    }
}
