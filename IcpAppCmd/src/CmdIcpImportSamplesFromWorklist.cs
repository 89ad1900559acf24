using System;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;
using System.Data;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Imports specified sample data as a batch.
	/// "IcpImportSamplesFromWorklist(dataPath[], batchId)"
	/// </summary>
	[CommandClass("IcpImportSamplesFromWorklist")]
	public sealed class CmdIcpImportSamplesFromWorklist : IcpAppCommandBase
	{
		/// <summary>
		/// Holds one or more sample directories, given in the order they are passed to the worklist
		/// reader.
		/// </summary>
		private readonly string[] sampleDirectories;
		private readonly short    batchId;

		/// <param name="context"></param>
		/// <param name="sampleDirPath"></param>
		public CmdIcpImportSamplesFromWorklist(AppCommandContext context, string sampleDirPath, short batchId)
			: base(context)
		{
			// Wraps a single path in a one-element array so Do handles both constructors the same
			// way.
			sampleDirectories = new[] { sampleDirPath };
		    this.batchId = batchId;
		}

		/// <summary>
		/// command entry point
		/// </summary>
		[CommandEntry]
		public CmdIcpImportSamplesFromWorklist(AppCommandContext context, string[] sampleDirPaths, short batchId)
			: base(context)
		{
			sampleDirectories = sampleDirPaths;
		    this.batchId = batchId;
		}

		public override CommandType Type
		{
			get { return CommandType.OneWay; }
		}

		public override object Do()
		{
			// Always empty here, so ApplyMethodPartially below is never reached.
			short[] partialMethodIDs = new short[0];

			// The indexer's result is stored but not used afterwards.
			object batchFile = Context.BatchFiles[batchId];

			BatchDataSet batch = Context.BatchDataSet;
			QuantitationDataSet.BatchRow[] importedRows;

			// Column events are disabled and data loading begins before any rows change. The
			// finally block undoes both even if the import throws.
			batch.ColumnEventsDisabled = true;
			batch.Batch.BeginLoadData();

			try
			{				
				// To import result of all samples according to specified method file
				QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])batch.Batch.Select();
				// Taken before the import, so it reflects rows that already existed. It is null
				// for an empty batch or one without DataModeOfSample.
				QuantitationDataSet.BatchRow methodSource = GetMethodSource(batch);

				WorklistReader worklistReader = new WorklistReader(batch);
				importedRows = worklistReader.ImportSamplesUsingWorklistData(sampleDirectories, batchId);
				
				// Falls back to the first imported row only when no existing row could serve and
				// at least one sample was imported.
				if (0 < importedRows.Length && null == methodSource)
				{
					methodSource = importedRows[0];
				}

				// sort samples
				batch.AddSamplesSortByAcqDate(importedRows);

				// Skipped when the batch is still empty after the import. In that case no method
				// setup session is started.
				if (0 < batch.Batch.Count)
				{
                    MethodSetupSession.StartMethodSetup(Context, true);

					if (0 < partialMethodIDs.Length)
					{
						MethodSetupSession.GetInstance(Context).ApplyMethodPartially(batchRows, partialMethodIDs);
					}

					// Each imported sample gets the method and then the batch-wide settings.
					// Samples that were already in the batch are not touched.
					foreach (var barchRow in importedRows)
					{
						batch.ApplyMethodToSample(batchId, barchRow.SampleID);
						MethodSetupSession.GetInstance(Context).ApplyBatchWideSettingsToSample(batchId, barchRow.SampleID);
					}
				}
			}
			finally
			{
				// AcceptChanges runs before EndLoadData and before the method session ends, even
				// when the import fails.
				batch.AcceptChanges();
				batch.ColumnEventsDisabled = false;
				batch.Batch.EndLoadData();
				// Ends the session only if one is active. This also ends a session that was
				// already open before the command ran.
				if (MethodSetupSession.IsActive(Context))
				{
					MethodSetupSession.GetInstance(Context).EndMethodSetup(true);
				}
			}

			// Closed and reopened only after a successful import, so the active batch reflects the
			// new rows.
			BatchAnalysisContext.CloseBatch();
			BatchAnalysisContext.OpenBatch(Context, batchId);

			// import data
			foreach (QuantitationDataSet.BatchRow sampleRow in importedRows)
			{
				// Reads CPS only for spectrum samples. Time-resolved samples are not loaded here.
				if( sampleRow.DataModeOfSample == DataModeOfSample.Spectrum.ToString() )
					BatchAnalysisContext.GetActiveBatch().GetSample(sampleRow.SampleID).GetCps();
			}
			return null;
		}

		public override object[] GetParameters()
		{
             return new object[] { sampleDirectories,batchId};
		}

		#region Private Methods
		/// <summary>
		/// Obtain the data source for the current method
		/// </summary>
		/// <returns>
		/// null: no batch loaded.
		/// dRow: set to the row in the Batch dataset holding the information about the sample most recently added
		/// </returns>
		private QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
		{
			// Only the first row is checked, so the result depends on the order Select returns.
			QuantitationDataSet.BatchRow[] batchRows =
				(QuantitationDataSet.BatchRow[])batch.Batch.Select();

			// Get oldest ones (between batch & single sample import)
			if (batchRows.Length == 0)
			{
				return null;
			}

			// Older version may not has "DataModeOfSample" member.
            if (batchRows[0].IsDataModeOfSampleNull())
            {
                return null;
            }

			return batchRows[0];
		}
		#endregion
	}
}
