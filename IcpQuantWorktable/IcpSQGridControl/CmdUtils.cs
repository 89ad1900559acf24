/*
 * Turns a single grid edit into a command and runs arrays of commands through the data navigator's
 * presentation state. WorktableCreateCommand picks a command class from the row type and column
 * name, and returns null for cases it does not handle. ExecuteCommand runs an array in order and
 * skips null entries, so those null results can go straight into the array. Security and
 * application-command exceptions come back through the out parameter with a false result; any
 * other exception is rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Security;

using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
	//
	// CmdUtils -- Utility functions for helping create collections of
	//             commands.
	//
	internal class CmdUtils
	{
		//
		// Execute an array of commands
		//
		internal static bool ExecuteCommand(AppCommandBase[] cmds, DataNavigator dataNavigator, out Exception exception)
		{
			try
			{
				// Cleared first so the out parameter is assigned on every path that returns.
				exception = null;
				// Commands run in array order, and a failure does not undo the commands that
				// already ran.
				foreach (AppCommandBase cmd in cmds)
				{
					if (cmd != null)
					{
						dataNavigator.PresentationState.ExecuteCommand((ICommand)cmd);
					}
				}
				return true;
			}
			catch (Exception e)
			{
				// The bare throw rethrows unrecognized exceptions with their original stack trace.
				if (!CheckException(e))
					throw;
				exception = e;
				return false;
			}
		}



		private static bool CheckException(Exception e)
		{
			if (e == null)
				return true;

			Exception r = e;

			// Translate exception using known exception types
			Type[] knownExceptions = new Type[] {
													typeof(System.Security.SecurityException),
													typeof(ApplicationCommandException),
												};
			Exception[] exceptions = UiUtilities.FindKnownExceptions(r, knownExceptions);

			// The exception counts as known only when the lookup returns a non-empty array for the
			// two listed types.
			if (exceptions != null && 0 < exceptions.Length)
				return true;

			return false;
		}


		//
        // Given a worktable row, the column name, and the desired value,
        // create the command to handle the change in the data set.
        //
		internal static AppCommandBase WorktableCreateCommand(AppCommandContext context, DataRow row, string columnName, object value, bool specificOrder)
		{
			AppCommandBase cmd = null;

			// A cleared cell arrives as DBNull and is passed to the commands as a plain null.
			object cmdValue = value is System.DBNull ? null : value;

			if (row is QuantitationDataSet.BatchRow)
			{
        // The (short) casts unbox, so the ID columns must hold Int16 values, or an
        // InvalidCastException is thrown.
        IDValue idValue = new IDValue((short)row[SchemaConsts.BatchSampleID], cmdValue);

 				if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleType) 
				{
 					// specificOrder is passed only to the sample-type command.
 					cmd = new CmdIcpSetSampleTypeAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { idValue }, specificOrder);
				}
 				else if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.LevelName) 
 				{
				}
				else if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.Disabled) 
				{
					cmd = new CmdIcpSetDisabledAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { idValue });
				}
                else if (columnName == Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Batch.SampleName)
                {
                    cmd = new CmdIcpSetSampleNameAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { idValue });
                }
                else if (columnName == DilutionPropertyDescriptor.ColName)
                {
                    cmd = new CmdIcpSetDilutionAttributes(context, (short)row[SchemaConsts.BatchBatchID], new IDValue[] { idValue });
                }
                else
                {
                    // Any other batch column falls back to a generic sample-attribute command that
                    // names the column.
                    cmd = new CmdSetSampleAttribute(context, (short)row[SchemaConsts.BatchBatchID], (short)row[SchemaConsts.BatchSampleID], columnName, cmdValue);
			    }
			}

			else if (row is QuantitationDataSet.TargetCompoundRow)
			{
			  cmd = new CmdSetTargetCompoundAttribute(context,
				              (short)row[SchemaConsts.TargetCompoundBatchID],
				              (short)row[SchemaConsts.TargetCompoundSampleID],
				              (short)row[SchemaConsts.TargetCompoundCompoundID],
				              columnName,
				              cmdValue,
				              false);
			}

 			else if (row is QuantitationDataSet.TargetQualifierRow)
			{
 			}

			// Null for LevelName, qualifier rows and any other row type.
			return cmd;
		}
	}
}
