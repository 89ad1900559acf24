/*
 * Saves the batch table of the batch whose id was given at construction, through the batch data
 * set. The action string shows that batch's file path.
 */
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	[CommandClass("QuantSaveBatchTable")]
	public sealed class CmdSaveBatchTable : AppCommandBase
	{
		short batchId;

		[CommandEntry]
		public CmdSaveBatchTable(AppCommandContext context, short id)
			: base(context)
		{
			this.batchId = id;
		}

		public override CommandType Type
		{
			get { return CommandType.Modification; }
		}

		public override object Do()
		{
			Context.BatchDataSet.SaveBatchTable(batchId);
			return null;
		}

		public override object[] GetParameters()
		{ 
			return new object[] { batchId }; 
		}

		public override string GetActionString()
		{
			// The path is read from the context's batch files each time the string is built, not
			// captured at construction.
			string batchName = this.Context.BatchFiles[batchId].BatchFilePath;

			string actionString
				= string.Format(
				CultureInfo.CurrentUICulture,
				ActionStrings.CmdSaveBatch,
				batchName);
			
			return actionString;
		}

	}
}
