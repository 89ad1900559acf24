/*
 * Creates a new batch table in the context's batch data set from a folder and a file name, passing
 * false as the third argument to NewBatchTable. Do returns whatever that call returns. The command
 * is one-way and cannot be reversed.
 */
using System;
using System.Data;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// "IcpNewBatchTable(batchDataPath, batchFileName)"
	/// </summary>
	[CommandClass("IcpNewBatchTable")]
	public sealed class CmdIcpNewBatchTable : IcpAppCommandBase
	{
		String dataPath;
		String fileName;

		[CommandEntry]
		public CmdIcpNewBatchTable(AppCommandContext context, String batchDataPath, String batchFileName)
			: base(context)
		{
			// The folder is resolved to an absolute path against the current working directory at
			// construction. For example, a relative "data" becomes the full path under that
			// directory, and GetParameters replays that absolute path. Path.GetFullPath throws on
			// a null or invalid path.
			dataPath = System.IO.Path.GetFullPath(batchDataPath);
			fileName = batchFileName;
		}

		public override CommandType Type
		{
			get { return CommandType.OneWay; }
		}

		public override bool Reversible
		{
			get { return false; }
		}

		public override object Do()
		{
			return Context.BatchDataSet.NewBatchTable(dataPath, fileName, false);
		}

		public override object[] GetParameters()
		{
			return new object[] { dataPath, fileName };
		}
	}
}
