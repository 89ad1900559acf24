/*
 * Closes the active analysis batch, then closes batch tables in the context's data set. It closes
 * all of them when the id is -1 and otherwise only the table for the given batch id. The
 * constructor without a batch id passes -1, so it closes every table.
 */
using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Closes the batch table of the specified batch, or all tables.
	/// "IcpCloseBatchTable(batchId)"
	/// </summary>
	[CommandClass("IcpCloseBatchTable")]
	public sealed class CmdIcpCloseBatchTable : IcpAppCommandBase
	{
		short mBatchId;

        public CmdIcpCloseBatchTable(AppCommandContext context)
            : this(context, -1)
        {
		}

		[CommandEntry]
		public CmdIcpCloseBatchTable(AppCommandContext context, short batchId)
			: base(context)
		{
			mBatchId = batchId;
		}

		public override CommandType Type
		{
			get { return CommandType.OneWay; }
		}

		public override object Do()
        {
            // The analysis batch is closed first for every id, before any table is removed.
            BatchAnalysisContext.CloseBatch();

            if (-1 == mBatchId)
			{
				Context.BatchDataSet.CloseAllTables();
			}
			else
			{
				Context.BatchDataSet.CloseBatchTable(mBatchId);
			}

			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { mBatchId };
		}
	}
}
