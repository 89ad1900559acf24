/*
 * Turns a worktable grid cell edit into an application command, and runs batches of commands
 * through the data navigator's presentation state. WorktableCreateCommand chooses a command class
 * from the edited column of a batch row. ExecuteCommand runs the resulting commands in order.
 * Known failure types become a false result, with the exception handed back to the caller; any
 * other exception propagates.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
	internal class CmdUtils
	{
		/// <summary>
		/// Runs each non-null command in array order and returns true when all complete. If one
		/// throws, the commands before it in the array have already run and are not undone here.
		/// </summary>
		internal static bool ExecuteCommand(AppCommandBase[] cmds, DataNavigator dataNavigator, out Exception exception)
		{
			try
			{
				exception = null;
				foreach (AppCommandBase cmd in cmds)
				{
					if (cmd != null)
					{
						dataNavigator.PresentationState.ExecuteCommand(cmd);
					}
				}
				return true;
			}
			catch ( Exception e )
			{
				// Only exceptions that CheckException recognizes are reported through the out
				// parameter; any other exception is rethrown with its original stack.
				if ( !CheckException( e ) )
					throw;
				exception = e;
			}
			return false;
		}

		private static bool CheckException(Exception e)
		{
			// A null exception counts as known.
			if (null == e)
				return true;

			// Known means FindKnownExceptions finds a SecurityException or an
			// ApplicationCommandException from the given exception.
			Exception[] exps = UiUtilities.FindKnownExceptions(e, typeof(System.Security.SecurityException),
																typeof(ApplicationCommandException));
			if (exps != null && 0 < exps.Length)
				return true;

			return false;
		}

		internal static AppCommandBase WorktableCreateCommand(AppCommandContext context, DataRow row, string columnName, object value, bool specificOrder)
		{
			AppCommandBase cmd = null;
			// DBNull from the grid is passed to the commands as plain null.
			object newValue = value is DBNull ? null : value;
			if (row is QuantitationDataSet.BatchRow)
			{
				if (columnName == Batch.SampleType)
				{
					IDValue attr = new IDValue((short)row[SchemaConsts.BatchSampleID], newValue);
					cmd = new CmdIcpSetSampleTypeAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { attr }, specificOrder);
				}
				else if (columnName == Batch.LevelName)
				{
				}
				else if (columnName == Batch.Disabled)
				{
					IDValue attr = new IDValue((short)row[SchemaConsts.BatchSampleID], newValue);
					cmd = new CmdIcpSetDisabledAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { attr });
				}
				else if (columnName == Batch.SampleName)
				{
					IDValue attr = new IDValue((short)row[SchemaConsts.BatchSampleID], newValue);
					cmd = new CmdIcpSetSampleNameAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { attr });
				}
				else
				{
					cmd = new CmdSetSampleAttribute(context,
													(short)row[SchemaConsts.BatchBatchID],
													(short)row[SchemaConsts.BatchSampleID],
													columnName,
													newValue);
				}
			}
			// Stays null for a LevelName edit and for any row that is not a BatchRow, so callers
			// must handle null; ExecuteCommand skips null entries.
			return cmd;
		}
	}
}
