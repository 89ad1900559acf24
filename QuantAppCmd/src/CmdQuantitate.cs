/*
 * Runs quantitation at compound, sample or batch scope, chosen by which ids in the stored row id
 * are non-negative; -1 marks an id that was not given. The two shorter constructors fill the
 * missing sample and compound ids with -1 and chain to the entry constructor. Do and
 * GetActionString test the ids in the same order: compound, then sample, then batch. Every scope
 * runs the same sequence of calls: enable outlier auto-updates, prepare the context for the batch,
 * validate the active batch, quantitate, then call EndOfBatchQuantitation for that batch.
 */
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;
using System;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	[CommandClass("QuantQuantitate")]
	public class CmdQuantitate : AppCommandBase
	{
		#region Private fields

		/// <summary>
		/// Holds all three ids. A negative sample or compound id marks that level as absent, and
		/// that decides the scope in Do.
		/// </summary>
		TargetCompoundRowId compoundRowId;

		#endregion

		#region Constructors

		/// <summary>
		/// Batch-only form: the sample id becomes -1 here, and the next constructor sets the
		/// compound id to -1 as well, so Do quantitates the whole batch.
		/// </summary>
		public CmdQuantitate(AppCommandContext context, short batchId)
			: this(context, batchId, -1)
		{
		}

		public CmdQuantitate(AppCommandContext context, short batchId, short sampleId)
            : this(context, batchId, sampleId, -1)
		{
		}

		[CommandEntry]
		public CmdQuantitate(AppCommandContext context, short batchId, short sampleId, short compoundId)
			: base(context)
		{
			compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);
		}

		#endregion

		#region Public properties

		public override CommandType Type
		{
			get { return CommandType.Modification; }
		}

		#endregion

		#region Public methods
		public override object Do()
		{
			// Example: ids (2, 5, -1) fail the compound test because -1 < 0 and pass the sample
			// test with 5, so sample 5 of batch 2 is quantitated. A compound id of 0 counts as
			// given.
			if (0 <= compoundRowId.CompoundId)
				return QuantitateCompound(compoundRowId);
			else if (0 <= compoundRowId.SampleId)
				return QuantitateSample(compoundRowId.BatchId, compoundRowId.SampleId);
			else
				return QuantitateBatch(compoundRowId.BatchId);
		}

		public override object[] GetParameters()
		{
			// Values come back in the order the entry constructor takes them after the context.
			return new object[]
			{
				compoundRowId.BatchId,
				compoundRowId.SampleId,
				compoundRowId.CompoundId
			};
		}

		public override string GetActionString()
		{
			string actionString = null;

			try
			{
				if (0 <= compoundRowId.CompoundId)
				{
					Compound compound = BatchAnalysisContext.GetCompound(compoundRowId);

					string compoundName = compound.CompoundRow.GetCompoundName();
					// A null data file name becomes an empty sample name in the text instead of
					// raising an error.
					string sampleName = (compound.Sample.SampleRow.IsDataFileNameNull()) ?
						string.Empty :
						compound.Sample.SampleRow.DataFileName;

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdQuantitateCompound,
						compoundName,
						sampleName);
				}
				else if (0 <= compoundRowId.SampleId)
				{
					Sample sample = BatchAnalysisContext.CurrentBatch.GetSample(compoundRowId.SampleId);
					string sampleName =(sample.SampleRow.IsDataFileNameNull())? 
						string.Empty:
						sample.SampleRow.DataFileName;

					actionString = string.Format(
						CultureInfo.CurrentUICulture,
						ActionStrings.CmdQuantitateSample,
						sampleName);
				}
				else
				{ // batch level
					actionString = ActionStrings.CmdQuantitateBatch;
				}
			}
			catch (Exception)
			{
				// Any failure while looking up the compound, the sample or their names yields the
				// generic text instead of propagating.
				actionString = ActionStrings.CmdQuantitateUnknown;
			}

			return actionString;
		}
		#endregion

		#region Private methods

		private object QuantitateBatch(short batchId)
		{
			OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();
			Context.PrepareForQuantitation(batchId);
			BatchAnalysisContext.ValidateActiveBatch(batchId);
			BatchAnalysisContext.GetActiveBatch().Quantitate();
			Context.EndOfBatchQuantitation(batchId);

			return null;
		}

		private object QuantitateSample(short batchId, short sampleId)
		{
			OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();
			Context.PrepareForQuantitation(batchId);
			BatchAnalysisContext.ValidateActiveBatch(batchId);
			// Unlike the batch path, the sample type is checked on the active batch before the
			// single sample is quantitated.
			BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(sampleId);
			BatchAnalysisContext.CurrentBatch.GetSample(sampleId).Quantitate();
			Context.EndOfBatchQuantitation(batchId);

			return null;
		}

		private object QuantitateCompound(TargetCompoundRowId compoundRowId)
		{
			OutlierDetector.GetInstance(Context.BatchDataSet).EnableAutoUpdates();

			short batchId = compoundRowId.BatchId;
			Context.PrepareForQuantitation(batchId);
			BatchAnalysisContext.ValidateActiveBatch(batchId);
			BatchAnalysisContext.GetActiveBatch().CheckSampleTypeForAnalysis(compoundRowId.SampleId);
			BatchAnalysisContext.GetCompound(compoundRowId).Quantitate();
			Context.EndOfBatchQuantitation(batchId);

			return null;
		}

		#endregion
	}
}
