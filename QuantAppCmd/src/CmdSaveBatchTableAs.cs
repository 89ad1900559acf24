/*
 * Saves one batch under a new data path and file name. The action string shows the batch's
 * previous path and its new full path. The previous path is captured in the constructor, which
 * runs before Do.
 */
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using System;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	[CommandClass("QuantSaveBatchTableAs")]
	public sealed class CmdSaveBatchTableAs : AppCommandBase
	{
		short m_batchId;
		string m_dataPath;
		string m_fileName;
		string m_oldBatchPath;

		[CommandEntry]
		public CmdSaveBatchTableAs(AppCommandContext context, short batchId, string dataPath, string fileName)
			: base(context)
		{
			m_batchId = batchId;
			m_dataPath = dataPath;
			m_fileName = fileName;
			// Captured here because Do has not run yet, so this is the path from before the save.
			m_oldBatchPath = this.Context.BatchFiles[batchId].BatchFilePath;
		}

		public override CommandType Type
		{
			get { return CommandType.Modification; }
		}

		public override object Do()
		{
			Context.BatchDataSet.SaveBatchTableAs(m_batchId, m_dataPath, m_fileName);
			return null;
		}

		public override object[] GetParameters()
		{
			// Same order as the entry constructor's arguments after the context.
			return new object[] { m_batchId, m_dataPath, m_fileName };
		}

		public override string GetActionString()
		{
			// Built from the same two values that Do passes to SaveBatchTableAs, so the text names
			// the target of the save.
			string NewBatchFilePath = BatchFile.GetFullBatchPath(m_dataPath, m_fileName);

			string actionString
				= string.Format(
				CultureInfo.CurrentUICulture,
				ActionStrings.CmdSaveBatchAs,
				m_oldBatchPath,
				NewBatchFilePath);

			return actionString;
		}
	}
}
