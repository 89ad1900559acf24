/*
 * Re-enables every disabled calibration level of one batch as a single undoable command. The
 * constructor scans the batch's calibration rows once and queues one CmdSetCalibrationAttribute
 * per row whose LevelEnable is false. Do runs the queue forward, Undo runs it backward and Redo
 * runs it forward again. Because the queue is fixed at construction, undo and redo replay the same
 * rows even if the table changes later.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Define CmdIcpRestoreAllRjctPoints.
    /// </summary>
    [CommandClass("IcpRestoreAllRjctPoints")]
    public class CmdIcpRestoreAllRjctPoints : IcpAppCommandBase
    {
        #region Fields
        /// <summary>
        /// Batch ID.
        /// </summary>
        private short m_batchId;

        /// <summary>
        /// Command lists.
        /// </summary>
        private List<CmdSetCalibrationAttribute> m_cmds;
        #endregion

        #region Constructor, Dispose
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="context">Command context.</param>
        /// <param name="batchId">Current batch id.</param>
        [CommandEntry()]
        public CmdIcpRestoreAllRjctPoints(AppCommandContext context, short batchId)
            : base(context)
        {
            m_batchId = batchId;
            m_cmds = new List<CmdSetCalibrationAttribute>();
            // The filter is built by concatenation; batch 3 gives "BatchID=3". Rows are read from
            // Context.QuantitationDataSet at construction time, not when Do runs.
            QuantitationDataSet.CalibrationRow[] calibRows = (QuantitationDataSet.CalibrationRow[])Context.QuantitationDataSet.Calibration.Select("BatchID=" + batchId);
            if (calibRows != null)
            {
                foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibRows)
                {
                    // Only levels explicitly set to false are queued. Rows where LevelEnable is
                    // null are skipped, as are enabled ones.
                    if (!calibrationRow.IsLevelEnableNull() && !calibrationRow.LevelEnable)
                    {
                        // Each child command carries the row's sample, compound and level IDs so
                        // it can find the same calibration row later.
                        m_cmds.Add(new CmdSetCalibrationAttribute(Context, m_batchId, calibrationRow.SampleID, calibrationRow.CompoundID, calibrationRow.LevelID, Schema.Calibration.LevelEnable, true, false));
                    }
                }
            }
        }

        /// <summary>
        /// hidden method.
        /// </summary>
        /// <param name="disposing">disposing not.</param>
        protected override void Dispose(bool disposing)
        {
            // Child commands are disposed here, and the list is nulled so a repeated Dispose does
            // nothing.
            if (disposing)
            {
                if (m_cmds != null)
                {
                    foreach (AppCommandBase acb in m_cmds)
                    {
                        acb.Dispose();
                    }
                    m_cmds.Clear();
                    m_cmds = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Command Overriden Methods

        /// <summary>
        /// Get undo availability.
        /// </summary>
        public override bool Reversible
        {
            // Undo is offered because each queued child command is undone in turn.
            get { return true; }
        }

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
            object ret = null;

            // With an empty queue, Do returns null. Otherwise it returns the last child's result.
            for (int i = 0; i < m_cmds.Count; i++)
            {
                ret = m_cmds[i].Do();
            }

            return ret;
        }

        /// <summary>
        /// Undo this command.
        /// </summary>
        /// <returns>command results.</returns>
        public override object Undo()
        {
            object ret = null;

            // Children are undone in reverse order, so the last change applied is the first one
            // reverted. The returned value is the first child's Undo result.
            for (int i = m_cmds.Count - 1; 0 <= i; i--)
            {
                ret = m_cmds[i].Undo();
            }

            return ret;
        }

        /// <summary>
        /// Redo this command.
        /// </summary>
        /// <returns>command results.</returns>
        public override object Redo()
        {
            object ret = null;

            // Redo replays the children in the same order as Do.
            for (int i = 0; i < m_cmds.Count; i++)
            {
                ret = m_cmds[i].Redo();
            }

            return ret;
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
    }
}
