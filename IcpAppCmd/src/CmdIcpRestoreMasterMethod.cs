/*
 * Copies method values saved as master XML on batch rows back into their live columns, then clears
 * those master columns. For the matching batch, it walks each target compound row and that row's
 * calibration rows. Each non-null master column is parsed by XmlUtil.ParseXMLMethodItem into a
 * name-to-value dictionary keyed by enum member names, and the recognised values are written back.
 * Every compound whose row was restored is recorded once. After AcceptChanges, the recorded IDs
 * are returned as a comma-separated string.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Define CmdIcpRestoreMasterMethod.
    /// </summary>
    [CommandClass("IcpRestoreMasterMethod")]
    public class CmdIcpRestoreMasterMethod : IcpAppCommandBase
    {
        #region Fields
        /// <summary>
        /// Batch ID.
        /// </summary>
        private short m_batchId;
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Command context.</param>
        /// <param name="batchId">Current batch Id.</param>
        [CommandEntry()]
        public CmdIcpRestoreMasterMethod(AppCommandContext context, short batchId)
            : base(context)
        {
            m_batchId = batchId;
        }
        #endregion

        #region Comamnd Overridden Methods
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
            List<short> compoundIDs = new List<short>();
            // The filter is formatted from the stored ID; batch 5 gives "BatchID=5". If no row
            // matches, the loops do nothing and an empty string is returned.
            QuantitationDataSet.BatchRow[] batches = (QuantitationDataSet.BatchRow[])Context.BatchDataSet.Batch.Select(string.Format("BatchID={0}", m_batchId));
            foreach (QuantitationDataSet.BatchRow batchRow in batches)
            {
                foreach (QuantitationDataSet.TargetCompoundRow targetRow in batchRow.GetTargetCompoundRows())
                {
                    foreach (QuantitationDataSet.CalibrationRow caliRow in targetRow.GetCalibrationRows())
                    {
                        if (!caliRow.IsMasterCalParamNull())
                        {
                            Dictionary<string, string> calItems = XmlUtil.ParseXMLMethodItem(caliRow.MasterCalParam);
                            // Every MasterCalParam member is checked, but keys missing from the
                            // XML are skipped. Only LevelConcentration and LevelEnable have cases,
                            // so any other member changes nothing.
                            foreach (MasterCalParam param in Enum.GetValues(typeof(MasterCalParam)))
                            {
                                if (!calItems.ContainsKey(param.ToString()))
                                {
                                    continue;
                                }
                                string value = calItems[param.ToString()];
                                switch (param)
                                {
                                    case MasterCalParam.LevelConcentration:
                                        // An empty saved concentration becomes a null column.
                                        // Otherwise the text is converted, so "2.5" is stored as
                                        // 2.5.
                                        if (string.IsNullOrEmpty(value))
                                        {
                                            caliRow.SetLevelConcentrationNull();
                                        }
                                        else
                                        {
                                            caliRow.LevelConcentration = Convert.ToDouble(value);
                                        }
                                        break;
                                    case MasterCalParam.LevelEnable:
                                        // Convert.ToBoolean parses the text "True" or "False"
                                        // case-insensitively.
                                        caliRow.LevelEnable = Convert.ToBoolean(value);
                                        break;
                                }
                            }
                            // The master column is cleared after its values are applied, so each
                            // saved snapshot is restored only once.
                            caliRow.SetMasterCalParamNull();
                            // The Contains check keeps each compound ID once, even when its
                            // calibration rows, curve-fit factors and ISTD are all restored.
                            if (!compoundIDs.Contains(caliRow.CompoundID))
                            {
                                compoundIDs.Add(caliRow.CompoundID);
                            }
                        }

                    }
                    if (!targetRow.IsMasterCurveFitFactorNull())
                    {
                        Dictionary<string, string> curveItems = XmlUtil.ParseXMLMethodItem(targetRow.MasterCurveFitFactor);
                        // Curve-fit values are written back as the stored strings, with no
                        // conversion.
                        foreach (MasterCurveFitFactor factor in Enum.GetValues(typeof(MasterCurveFitFactor)))
                        {
                            if (!curveItems.ContainsKey(factor.ToString()))
                            {
                                continue;
                            }
                            string value = curveItems[factor.ToString()];
                            switch (factor)
                            {
                                case MasterCurveFitFactor.CurveFit:
                                    targetRow.CurveFit = value;
                                    break;
                                case MasterCurveFitFactor.CurveFitOrigin:
                                    targetRow.CurveFitOrigin = value;
                                    break;
                                case MasterCurveFitFactor.CurveFitWeight:
                                    targetRow.CurveFitWeight = value;
                                    break;
                            }
                        }
                        targetRow.SetMasterCurveFitFactorNull();
                        if (!compoundIDs.Contains(targetRow.CompoundID))
                        {
                            compoundIDs.Add(targetRow.CompoundID);
                        }
                    }
                    if (!targetRow.IsMasterISTDNull())
                    {
                        Dictionary<string, string> istdItems = XmlUtil.ParseXMLMethodItem(targetRow.MasterISTD);
                        foreach (MasterISTD istd in Enum.GetValues(typeof(MasterISTD)))
                        {
                            // Unlike the other two blocks, every MasterISTD member is applied even
                            // when its key is missing. A missing key counts as empty, which sets
                            // ISTDCompoundID to null and ISTDMZ to an empty string.
                            string value = istdItems.ContainsKey(istd.ToString()) ? istdItems[istd.ToString()] : string.Empty;
                            switch (istd)
                            {
                                case MasterISTD.ISTDCompoundID:
                                    if (string.IsNullOrEmpty(value))
                                    {
                                        targetRow.SetISTDCompoundIDNull();
                                    }
                                    else
                                    {
                                        // The compound ID text is converted to a short, so "12"
                                        // becomes 12.
                                        targetRow.ISTDCompoundID = Convert.ToInt16(value);
                                    }
                                    break;
                                case MasterISTD.ISTDMZ:
                                    targetRow.ISTDMZ = value;
                                    break;
                            }
                        }
                        targetRow.SetMasterISTDNull();
                        if (!compoundIDs.Contains(targetRow.CompoundID))
                        {
                            compoundIDs.Add(targetRow.CompoundID);
                        }
                    }
                }

            }
            // All restored values and cleared master columns are committed together before the IDs
            // are returned.
            Context.BatchDataSet.AcceptChanges();
            // IDs appear in the order they were first seen; {3, 7} gives "3,7", and no restored
            // rows give an empty string.
            return CreateCommaCompoundIDs(compoundIDs.ToArray());
        }

        /// <summary>
        /// Get command parameters.
        /// </summary>
        /// <returns>base parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] { m_batchId };
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Create Comma Compound IDs.
        /// </summary>
        /// <param name="compoundIDs">CompoundIDs.</param>
        /// <returns>compoundID string.</returns>
        private string CreateCommaCompoundIDs(short[] compoundIDs)
        {
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            foreach (short item in compoundIDs)
            {
                // A separator is written only before the second and later IDs, so there is no
                // leading or trailing comma.
                if (res.Length > 0)
                {
                    res.AppendFormat(",");
                }
                res.AppendFormat(item.ToString());
            }

            return res.ToString();
        }
        #endregion
    }
}
