/*
 * Identifies dataset rows by key values rather than holding the rows, so an ID can be kept,
 * compared and serialized apart from the data. RowIdBase carries the batch and sample parts and
 * declares add, remove and find against a DataSetBase. CalibrationRowId adds compound and level
 * and implements them on the Calibration table. Each of those operations takes the dataset's lock,
 * and the two that change data wrap the change in BeginChange and EndChange.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// This object is analyzed for persistence, must support serialization.
  /// </summary>
  [Serializable]
  public abstract class RowIdBase
  {
    /// <summary>
    /// An ID that names no row, e.g. no compound selected.
    /// </summary>
    public const short NullId = -1;

    protected RowIdBase(short batch, short sample)
    {
      m_batchId = batch;
      m_sampleId = sample;
    }

    protected RowIdBase(RowIdBase rowId)
      : this(rowId.m_batchId, rowId.m_sampleId)
    {
    }

    public short BatchId
    {
      get { return m_batchId; }
    }

    public short SampleId
    {
      get { return m_sampleId; }
    }

    public abstract void AddRowTo(DataSetBase dataset);

    public abstract void RemoveRowFrom(DataSetBase dataset);

    public abstract System.Data.DataRow FindRow(DataSetBase dataset);

    private short m_batchId;
    private short m_sampleId;
  }

  public sealed class CalibrationRowId : RowIdBase
  {
    private short compoundId;
    private short levelId;

    public CalibrationRowId( short batch, short sample, 
      short compound, short level ) : base( batch, sample )
    {
      compoundId = compound;
      levelId = level;
    }

    public short CompoundId
    {
      get { return compoundId; }
    }

    public short LevelId
    {
      get { return levelId; }
    }

    public override bool Equals(object obj)
    {
      if (null == obj)
        return false;
      // Requires the exact runtime type, so equality needs the same type and all four IDs equal.
      if (typeof(CalibrationRowId) != obj.GetType())
        return false;
      CalibrationRowId other = (CalibrationRowId)obj;
      return (this.BatchId == other.BatchId) &&
        (this.SampleId == other.SampleId) &&
        (this.compoundId == other.compoundId) &&
        (this.levelId == other.levelId);
    }

    public override int GetHashCode()
    {
      // Packs one ID per byte, e.g. batch 1, sample 2, compound 3, level 4 gives 0x01020304;
      // larger values overlap, which only makes unequal IDs share a hash.
      return (BatchId << 24) + (SampleId << 16) + (compoundId << 8) + levelId;
    }

    public override void AddRowTo(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        try
        {
          // EndChange sits in finally so it runs even when creating or adding the row throws.
          dataset.BeginChange();
          QuantitationDataSet.CalibrationRow calibrationRow =
            dataset.Calibration.NewCalibrationRow();
          // Key columns are set through their SchemaConsts names; the new row starts as type
          // Unknown with an average counter of 1.
          calibrationRow[SchemaConsts.CalibrationBatchID] = this.BatchId;
          calibrationRow[SchemaConsts.CalibrationSampleID] = this.SampleId;
          calibrationRow[SchemaConsts.CalibrationCompoundID] = this.compoundId;
          calibrationRow[SchemaConsts.CalibrationLevelID] = this.levelId;
          calibrationRow.CalibrationType = CalibrationType.Unknown.ToString();
          calibrationRow.LevelAverageCounter = 1;
          dataset.Calibration.AddCalibrationRow(calibrationRow);
        }
        finally
        {
          dataset.EndChange();
        }
      }
    }

    public override void RemoveRowFrom(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        try
        {
          dataset.BeginChange();
          QuantitationDataSet.CalibrationRow calibrationRow =
            dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID( this.BatchId, this.SampleId,
            this.compoundId, this.levelId);
          // A missing row raises ApplicationCommandException rather than being ignored.
          if (null == calibrationRow) throw new ApplicationCommandException( ExceptionMessages.CalibrationNotFound );
          dataset.Calibration.RemoveCalibrationRow(calibrationRow);
        }
        finally
        {
          dataset.EndChange();
        }
      }
    }

    public override System.Data.DataRow FindRow(DataSetBase dataset)
    {
      lock (dataset.LockObject)
      {
        // Returns null when no row has these four keys.
        return dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(this.BatchId, this.SampleId,
          this.compoundId, this.levelId);
      }
    }
  }
}
