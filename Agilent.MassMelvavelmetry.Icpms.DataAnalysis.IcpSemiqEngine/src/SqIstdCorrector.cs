/*
 * Compares internal-standard counts with sample counts so the array overload of ComputeCoefficient
 * can turn per-element ratios into coefficients. For each element, UpdateStdArray sets
 * originalFactor to the cps at its base mass in the current sample and newFactor to the cps in an
 * internal-standard row, and ratio is their quotient. The multi-row overload averages these over
 * several rows on struct copies. The third overload instead predicts counts from a corrected
 * semi-quantitative factor and the element's concentration. The element array passed in is written
 * in place.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  internal class SqIstdCorrector : Corrector
  {
    private const string CatBase = "SqIstdCorrector";
    private const string CatError = "[ERROR] " + CatBase;
    private const string CatInfo = "[INFO] " + CatBase;
    private const string CatVerbose = "[VERBOSE] " + CatBase;

    #region Private -Member Variables
    IcpElemDatabase m_elemDtbs;
    SqGlobalInfo m_sysPrm;
    #endregion Private Member Variables

    #region Public - Methods
    public SqIstdCorrector(SqGlobalInfo sysPrm, IcpElemDatabase elemDtbs)
    {
      m_elemDtbs = elemDtbs;
      m_sysPrm = sysPrm;
    }
    /// <summary>
    /// If sqIstdRow is null, every element's ratio is set to 1; elements with no cps in the
    /// internal-standard row keep their incoming newFactor.
    /// </summary>
    public double[] ComputeCoefficient(QuantitationDataSet.BatchRow sqIstdRow, QuantitationDataSet.BatchRow crntSmplRow, bool isSpectrum, SqStdElement[] sqISTDArray, int sqTuneStep)
    {
      UpdateStdArray(sqIstdRow, crntSmplRow, isSpectrum, ref sqISTDArray, sqTuneStep);
      return ComputeCoefficient(sqISTDArray);
    }
    public double[] ComputeCoefficient(QuantitationDataSet.BatchRow[] sqIstdRows, QuantitationDataSet.BatchRow crntSmplRow, bool isSpectrum, SqStdElement[] sqISTDArray, int sqTuneStep)
    {
      if (crntSmplRow == null)
      {
        System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceError, "Current batch row is null", CatError);
        throw new ApplicationException(Properties.Resources.CurrentBatchRowNull);
      }
      if ((sqISTDArray == null) || (sqISTDArray.Length < 1) ||
         (sqIstdRows == null) || (sqIstdRows.Length < 1))
      {
        return GetDefaultCoefficient();
      }
      SqStdElement[] sqCopy;
      int rowCount = 0;
      sqCopy = new SqStdElement[sqISTDArray.Length];
      sqISTDArray.CopyTo(sqCopy, 0);
      // Both factors become running sums: originalFactor is added on every pass, newFactor only on
      // passes where the row had cps.
      for (int i = 0; i < sqCopy.Length; i++)
      {
        sqCopy[i].newFactor = 0.0;
        sqCopy[i].originalFactor = 0.0;
      }
      int[] cpsRowCount = new int[sqCopy.Length];
      foreach (QuantitationDataSet.BatchRow crntStdRow in sqIstdRows)
      {
        // Each row rewrites sqISTDArray in place; newFactor is set to NaN first, so an element
        // with no cps in this row stays NaN and is left out of its average.
        for (int i = 0; i < sqISTDArray.Length; i++)
        {
          sqISTDArray[i].newFactor = double.NaN;
        }
        UpdateStdArray(crntStdRow, crntSmplRow, isSpectrum, ref sqISTDArray, sqTuneStep);
        for (int i = 0; i < sqCopy.Length; i++)
        {
          if (!double.IsNaN(sqISTDArray[i].newFactor))
          {
            sqCopy[i].newFactor += sqISTDArray[i].newFactor;
            cpsRowCount[i]++;
          }
          // The sample row is the same on every pass, so this adds the same sample cps each time,
          // or the element's incoming originalFactor if the sample has no cps at that mass; the
          // average is therefore that single value.
          sqCopy[i].originalFactor += sqISTDArray[i].originalFactor;
        }
        rowCount++;
      }
      if (rowCount >= 1)
      {
        List<SqStdElement> sqlist = new List<SqStdElement>();
        for (int i = 0; i < sqCopy.Length; i++)
        {
          // Both sums are divided by their row counts, e.g. new 90+110 and original 100+100 over 2
          // rows give ratio 1.0. With no cps in any row the ratio is 1.
          sqCopy[i].originalFactor /= (double)rowCount;
          sqCopy[i].newFactor = (cpsRowCount[i] > 0) ? sqCopy[i].newFactor / cpsRowCount[i] : sqCopy[i].originalFactor;
          if (sqCopy[i].originalFactor >= double.Epsilon)
          {
            sqCopy[i].ratio = sqCopy[i].newFactor / sqCopy[i].originalFactor;
            sqlist.Add(sqCopy[i]);
          }
        }
        sqCopy = sqlist.ToArray();
      }
      return ComputeCoefficient(sqCopy);
    }
    /// <summary>
    /// Expected-versus-measured path: newFactor is the count predicted by the corrected factor,
    /// originalFactor the measured sample cps. Example: SemiqFactor 200, sqFactorCor entry 1.1,
    /// conc 5 and concMultiplier 1 give 1100; with 1000 measured cps the ratio is 1.1.
    /// </summary>
    public double[] ComputeCoefficient(QuantitationDataSet.BatchRow crntSmplRow, double[] sqFactorCor, bool isSpectrum, SqStdElement[] sqISTDArray, int sqTuneStep)
    {
      if (crntSmplRow == null)
      {
        System.Diagnostics.Trace.WriteLineIf(TraceSettings.TraceError, "Current batch row is null", CatError);
        throw new ApplicationException(Properties.Resources.CurrentBatchRowNull);
      }
      if ((sqISTDArray == null) || (sqISTDArray.Length < 1))
      {
        return GetDefaultCoefficient();
      }

      QuantitationDataSet.TargetCompoundRow[] crntSTRows = crntSmplRow.GetTargetCompoundRows();
      for (int i = 0; i < sqISTDArray.Length; i++)
      {
        int atomicNumber = sqISTDArray[i].atomicNumber;
        ElemParam elemParams = m_sysPrm.ElemParam[atomicNumber - 1];
        int baseMass = elemParams.BaseMass;
        double crntCps;
        if (GetCps(baseMass, isSpectrum, crntSTRows, out crntCps, sqTuneStep))
        {
          sqISTDArray[i].originalFactor = crntCps;
        }
        // sqFactorCor is indexed by atomic number minus one, so it needs an entry for every
        // element in the array. newFactor is set even when no sample cps was found, in which case
        // ratio uses the incoming originalFactor.
        sqISTDArray[i].newFactor = elemParams.SemiqFactor * sqFactorCor[atomicNumber - 1]
          * sqISTDArray[i].conc * sqISTDArray[i].concMultiplier;
        if (sqISTDArray[i].originalFactor >= double.Epsilon)
        {
          sqISTDArray[i].ratio = sqISTDArray[i].newFactor / sqISTDArray[i].originalFactor;
        }
        else
        {
          sqISTDArray[i].ratio = 1.0;
        }
      }
      return ComputeCoefficient(sqISTDArray);
    }

    void UpdateStdArray(QuantitationDataSet.BatchRow sqIstdRow, QuantitationDataSet.BatchRow crntSmplRow, bool isSpectrum, ref SqStdElement[] sqISTDArray, int sqTuneStep)
    {
      if ((sqISTDArray == null) || (sqISTDArray.Length < 1))
      {
        return;
      }
      if (sqIstdRow == null)
      {
        for (int i = 0; i < sqISTDArray.Length; i++)
        {
          sqISTDArray[i].ratio = 1.0;
        }
        return;
      }

      QuantitationDataSet.TargetCompoundRow[] sqIstdSTRows = sqIstdRow.GetTargetCompoundRows();
      QuantitationDataSet.TargetCompoundRow[] crntSTRows = crntSmplRow.GetTargetCompoundRows();
      for (int i = 0; i < sqISTDArray.Length; i++)
      {
        // ElemParam is indexed by atomic number minus one.
        int baseMass = m_sysPrm.ElemParam[sqISTDArray[i].atomicNumber - 1].BaseMass;
        double crntCps;
        if (GetCps(baseMass, isSpectrum, crntSTRows, out crntCps, sqTuneStep))
        {
          sqISTDArray[i].originalFactor = crntCps;
        }
        if (GetCps(baseMass, isSpectrum, sqIstdSTRows, out crntCps, sqTuneStep))
        {
          sqISTDArray[i].newFactor = crntCps;
        }
        // Example: 1200 cps in the internal-standard row and 1000 in the sample give ratio 1.2; a
        // sample value below double.Epsilon gives ratio 1 instead of a division by zero.
        if (sqISTDArray[i].originalFactor >= double.Epsilon)
        {
          sqISTDArray[i].ratio = sqISTDArray[i].newFactor / sqISTDArray[i].originalFactor;
        }
        else
        {
          sqISTDArray[i].ratio = 1.0;
        }
      }
      return;
    }
    #endregion Public - Methods
  }
}
