/*
 * Small helpers for the worktable UI: cached trace-level flags, a wall-clock timer that writes
 * elapsed seconds to trace output, and command utilities. CmdUtils runs application commands
 * through the data navigator's presentation state. Failures it recognises come back as a false
 * return with the exception in an out parameter, while any other exception is rethrown. It also
 * builds the right edit command for a changed cell from the data row's type and the column name.
 */
using System;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Exposes the trace switch levels as read-only flags.
    /// </summary>
    internal class ts
    {
        private static TraceSwitch traceSwitch = new TraceSwitch("IcpQuantWorktable", "IcpQuantWorktable trace switch");
        /// <summary>
        /// Static initialisers run in textual order, so traceSwitch exists before these reads. The
        /// levels are captured once at type initialisation and stay fixed for the life of the
        /// process.
        /// </summary>
        private static bool traceError = traceSwitch.TraceError;
        private static bool traceWarning = traceSwitch.TraceWarning;
        private static bool traceInfo = traceSwitch.TraceInfo;
        private static bool traceVerbose = traceSwitch.TraceVerbose;
        private const string TraceSwitchName = "IcpQuantWorktable";

        internal static bool TraceError { get { return traceError; } }
        internal static bool TraceWarning { get { return traceWarning; } }
        internal static bool TraceInfo { get { return traceInfo; } }
        internal static bool TraceVerbose { get { return traceVerbose; } }
    }

    //measure delta value for two points.
    internal static class MeasureDelta
    {
        /// <summary>
        /// Shared static state, so overlapping measurements overwrite each other's start time.
        /// </summary>
        private static DateTime beginTime;
        private static DateTime endTime;

        internal static void StartMeasureDelta()
        {
            beginTime = DateTime.Now;
        }

        /// <summary>
        /// Expects StartMeasureDelta to have been called first; otherwise beginTime is
        /// DateTime.MinValue and the reported value is enormous.
        /// </summary>
        internal static void DisplayDeltaTime()
        {
            endTime = DateTime.Now;
            TimeSpan deltaTime = endTime - beginTime;
            double seconds = (double)(deltaTime.TotalSeconds);
            Trace.WriteLine(seconds.ToString() + "seconds" + "  ·À„ª„ª\u0081R(ß„Dß)É„ª„ª");
        }
    }

    internal class CmdUtils
    {
        /// <summary>
        /// Returns true only if every command ran; on a recognised failure it returns false and
        /// sets exception.
        /// </summary>
        internal static bool ExecuteCommand(AppCommandBase[] cmds,
           DataNavigator dataNavigator, out Exception exception)
        {
            bool ret;
            try
            {
                exception = null;

                // Commands run in array order and null entries are skipped. If one fails, the
                // commands before it have already executed, and nothing here undoes them.
                foreach (AppCommandBase cmd in cmds)
                {
                    if (cmd != null)
                    {
                        dataNavigator.PresentationState.ExecuteCommand(cmd);
                    }
                }
                ret = true;
            }
            catch (Exception e)
            {
                if (!CheckException(e))
                {
                    // A bare throw rethrows with the original stack trace intact.
                    throw;
                }

                exception = e;
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Single-command variant that also passes back the command's return value; ret is null on
        /// a recognised failure.
        /// </summary>
        internal static bool ExecuteCommand(AppCommandBase cmd,
            DataNavigator dataNavigator, out Exception exception, out object ret)
        {
            try
            {
                exception = null;
                ret = dataNavigator.PresentationState.ExecuteCommand(cmd);
                return true;
            }
            catch (Exception e)
            {
                if (!CheckException(e))
                {
                    throw;
                }

                exception = e;
                ret = null;
                return false;
            }
        }

        /// <summary>
        /// Returning true means the exception is reported to the caller instead of rethrown; a null
        /// exception also counts as recognised.
        /// </summary>
        private static bool CheckException(Exception e)
        {
            if (e == null) return true;
            Exception[] exceptions = UiUtilities.FindKnownExceptions(
                    e, typeof(System.Security.SecurityException), typeof(ApplicationCommandException));
            if (exceptions != null && exceptions.Length > 0) return true;
            return false;
        }

        /// <summary>
        /// Maps one edited cell to the command that applies the edit, choosing by row type first
        /// and then by column name.
        /// </summary>
        internal static AppCommandBase WorktableCreateCommand(
            AppCommandContext context, DataRow row, string columnName, object value, bool specificOrder)
        {
            AppCommandBase cmd = null;

            // Normalising DBNull to null means commands never receive DBNull as a value.
            if (value is DBNull)
            {
                value = null;
            }

            if (row is QuantitationDataSet.BatchRow)
            {
                // The casts unbox the column values directly, so they succeed only if the column
                // actually holds a short; any other stored type throws InvalidCastException.
                IDValue sampleID = new IDValue(
                    (short)row[SchemaConsts.BatchSampleID], value);
                // Only the sample type command receives specificOrder; the other column-specific
                // commands ignore it.
                if (columnName == Batch.SampleType)
                {
                    cmd = new CmdIcpSetSampleTypeAttributes(context, (short)row[SchemaConsts.BatchBatchID],
                        new IDValue[] { sampleID }, specificOrder);
                }
                else if (columnName == Batch.LevelName)
                {
                    cmd = new CmdIcpSetLevelNameAttributes(context, (short)row[SchemaConsts.BatchBatchID],
                        new IDValue[] { sampleID });
                }
                else if (columnName == Batch.Disabled)
                {

                    cmd = new CmdIcpSetDisabledAttributes(context, (short)row[SchemaConsts.BatchBatchID],
                        new IDValue[] { sampleID });
                }
                else if (columnName == Batch.SampleName)
                {
                    cmd = new CmdIcpSetSampleNameAttributes(context, (short)row[SchemaConsts.BatchBatchID],
                        new IDValue[] { sampleID });
                }
                else if (columnName == DilutionPropertyDescriptor.ColName)
                {
                    cmd = new CmdIcpSetDilutionAttributes(context, (short)row[SchemaConsts.BatchBatchID],
                        new IDValue[] { sampleID });
                }
                else
                {
                    // Any other batch column falls back to a generic attribute command, which gets
                    // the column name and value.
                    cmd = new CmdSetSampleAttribute(context, (short)row[SchemaConsts.BatchBatchID],
                        (short)row[SchemaConsts.BatchSampleID], columnName, value);
                }
            }
            else if (row is QuantitationDataSet.TargetCompoundRow)
            {

                cmd = new CmdSetTargetCompoundAttribute(context, (short)row[SchemaConsts.TargetCompoundBatchID],
                    (short)row[SchemaConsts.TargetCompoundSampleID], (short)row[SchemaConsts.TargetCompoundCompoundID],
                    columnName, value, false);
            }
            else if (row is QuantitationDataSet.TargetQualifierRow)
            {
            }
            else if (row is QuantitationDataSet.PeakRow)
            {

                cmd = new CmdSetPeakAttribute(context, (short)row[Peak.PeakBatchID],
                    (short)row[Peak.PeakSampleID], (short)row[Peak.PeakCompoundID],
                    (short)row[Peak.PeakPeakID],
                    columnName,
                    value);
            }

            // Null for qualifier rows and for any row type not listed above.
            return cmd;
        }
    }
}
