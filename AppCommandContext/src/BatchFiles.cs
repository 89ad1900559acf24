/*
 * Keeps the open BatchFile objects keyed by a short batch ID, with every access guarded by one
 * lock object that is also handed to each BatchFile it creates. Add picks the lowest unused ID,
 * opens the file, and turns a captured open failure into an exception after disposing the
 * half-built object. Remove and Clear dispose files before dropping them, and Dispose additionally
 * releases the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  public class BatchFiles : IEnumerable<BatchFile>
  {
    private object lockObject;

    private Dictionary<short, BatchFile> batchFiles;

    internal BatchFiles(object lockObj)
    {
      this.lockObject = lockObj;
      this.batchFiles = new Dictionary<short, BatchFile>();
    }

    ~BatchFiles()
    {
      this.Dispose(false);
    }

    internal void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (disposing)
      {
        lock (this.lockObject)
        {
          if (null != this.batchFiles)
          {
            foreach (BatchFile batchFile in this.batchFiles.Values)
              batchFile.Dispose();
            this.batchFiles.Clear();
            // After Dispose the dictionary is null, so the collection must not be used again.
            this.batchFiles = null;
          }
        }
      }
    }

    public int Count
    {
      get
      {
        int count;
        lock (this.lockObject)
        {
          count = this.batchFiles.Count;
        }
        return count;
      }
    }

    public BatchFile this[short batchId]
    {
      get
      {
        BatchFile batchFile;
        lock (this.lockObject)
        {
          // The Dictionary indexer throws KeyNotFoundException for an ID that is not present.
          batchFile = this.batchFiles[batchId];
        }
        return batchFile;
      }
    }

    public bool Contains(short batchId)
    {
      bool containsValue;
      lock (this.lockObject)
      {
        containsValue = this.batchFiles.ContainsKey(batchId);
      }
      return containsValue;
    }

    #region IEnumerable<BatchFile> Members

    IEnumerator<BatchFile> IEnumerable<BatchFile>.GetEnumerator()
    {
      IEnumerator<BatchFile> enumValue;
      lock (this.lockObject)
      {
        enumValue = this.batchFiles.Values.GetEnumerator();
      }
      return enumValue;
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      IEnumerator enumValue;
      lock (this.lockObject)
      {
        enumValue = this.batchFiles.Values.GetEnumerator();
      }
      return enumValue;
    }

    #endregion

    internal short Add(string dataPath, string fileName, bool readOnly)
    {
      short batchId;
      lock (this.lockObject)
      {
        //get lowest unused id
        short newBatchId = -1;
        // Linear search for the lowest free ID: with IDs 0, 1 and 3 in use it returns 2. Contains
        // takes the same lock again, which Monitor allows. The loop stops before short.MaxValue,
        // so if 0 through 32766 are all taken, newBatchId stays -1 and Add throws.
        for (batchId = 0; batchId < short.MaxValue; ++batchId)
          if (!this.Contains(batchId))
          {
            newBatchId = batchId;
            break;
          }
        if (0 > newBatchId)
          throw new ApplicationException("No Batch ID is available.");

        //open batch file
        BatchFile batchFile = new BatchFile(this.lockObject, newBatchId, dataPath, fileName, readOnly);
        // The BatchFile constructor records open errors instead of throwing, so the check happens
        // here; disposing the object deletes a file it may have just created.
        if (null != batchFile.Exception)
        {
          Exception ex = batchFile.Exception;
          batchFile.Dispose();
          throw new ApplicationCommandException(ExceptionMessages.FailedToOpenBatchFile, ex);
        }
        this.batchFiles.Add(newBatchId, batchFile);

        //return id
        batchId = newBatchId;
      }
      return batchId;
    }

    internal void Remove(short batchId)
    {
      lock (this.lockObject)
      {
        // An unknown ID throws from the indexer before anything is disposed or removed.
        BatchFile batchFile = this[batchId];
        batchFile.Dispose();
        this.batchFiles.Remove(batchId);
      }
    }

    internal void Clear()
    {
      lock (this.lockObject)
      {
        foreach (BatchFile batchFile in this.batchFiles.Values)
          batchFile.Dispose();
        // Unlike Dispose, this keeps the dictionary, so the collection stays usable afterwards.
        this.batchFiles.Clear();
      }
    }
  }
}
