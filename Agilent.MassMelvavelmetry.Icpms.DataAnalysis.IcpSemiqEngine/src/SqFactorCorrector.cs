/*
 * Turns measured counts from standard sample rows into updated semi-quantitative factors, then
 * passes the adjusted element array to the array overload of ComputeCoefficient to get per-element
 * coefficients. Each standard row goes through UpdateStdArray, which writes newFactor and ratio
 * into the elements of the array it is given. The multi-row overload averages those per-row
 * factors on struct copies and drops elements whose originalFactor is below double.Epsilon before
 * computing. A null row, or an empty array or row list, yields GetDefaultCoefficient instead.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  internal class SqFactorCorrector : Corrector
  {
    #region Private -Member Variables
    IcpElemDatabase m_elemDtbs;
    SqGlobalInfo m_sysPrm;
    #endregion Private Member Variables

    #region Public - Methods
    public SqFactorCorrector(SqGlobalInfo sysPrm, IcpElemDatabase elemDtbs)
    {
      m_elemDtbs = elemDtbs;
      m_sysPrm = sysPrm;
    }
    /// <summary>
    /// Single-row path: the caller's array elements are updated in place, and elements without cps
    /// in the row keep the newFactor and ratio they came in with.
    /// </summary>
    public double[] ComputeCoefficient(QuantitationDataSet.BatchRow sqStdRow, bool isSpectrum, SqStdElement[] sqStdArray, int sqTuneStep)
    {
      if (sqStdRow == null)
      {
        return GetDefaultCoefficient();
      }
      UpdateStdArray(sqStdRow, isSpectrum, ref sqStdArray, sqTuneStep);
      return ComputeCoefficient(sqStdArray);
    }
    public double[] ComputeCoefficient(QuantitationDataSet.BatchRow[] sqStdRows, bool isSpectrum, SqStdElement[] sqStdArray, int sqTuneStep)
    {
      if ((sqStdArray == null) || (sqStdArray.Length < 1) ||
         (sqStdRows == null) || (sqStdRows.Length < 1))
      {
        return GetDefaultCoefficient();
      }
      SqStdElement[] sqCopy;
      int rowCount = 0;
      // SqStdElement is a struct, so CopyTo gives sqCopy independent values that later writes to
      // sqStdArray leave alone; sqCopy's newFactor then serves as a running sum.
      sqCopy = new SqStdElement[sqStdArray.Length];
      sqStdArray.CopyTo(sqCopy, 0);
      for (int i = 0; i < sqCopy.Length; i++)
      {
        sqCopy[i].newFactor = 0.0;
      }
      int[] cpsRowCount = new int[sqCopy.Length];
      foreach (QuantitationDataSet.BatchRow crntStdRow in sqStdRows)
      {
        // UpdateStdArray overwrites sqStdArray on every pass; newFactor is set to NaN first, so an
        // element whose mass has no cps in this row stays NaN and is left out of its average.
        for (int i = 0; i < sqStdArray.Length; i++)
        {
          sqStdArray[i].newFactor = double.NaN;
        }
        UpdateStdArray(crntStdRow, isSpectrum, ref sqStdArray, sqTuneStep);
        for (int i = 0; i < sqCopy.Length; i++)
        {
          if (!double.IsNaN(sqStdArray[i].newFactor))
          {
            sqCopy[i].newFactor += sqStdArray[i].newFactor;
            cpsRowCount[i]++;
          }
        }
        rowCount++;
      }
      if (rowCount >= 1)
      {
        List<SqStdElement> sqlist = new List<SqStdElement>();
        for (int i = 0; i < sqCopy.Length; i++)
        {
          // Averages newFactor over the rows with cps, e.g. 120 and 80 over two rows give 100;
          // with originalFactor 50 the ratio is 2. With no cps in any row the original factor is
          // kept, so the ratio is 1.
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

    void UpdateStdArray(QuantitationDataSet.BatchRow sqStdRow, bool isSpectrum, ref SqStdElement[] sqStdArray, int sqTuneStep)
    {
      if ((sqStdArray == null) || (sqStdArray.Length < 1) ||
         (sqStdRow == null))
      {
        return;
      }

      QuantitationDataSet.TargetCompoundRow[] sqTRows = sqStdRow.GetTargetCompoundRows();
      for (int i = 0; i < sqStdArray.Length; i++)
      {
        // ElemParam and ElementArray are indexed by atomic number minus one, so atomic number 1 is
        // index 0.
        int baseMass = m_sysPrm.ElemParam[sqStdArray[i].atomicNumber - 1].BaseMass;
        double crntCps;
        if (GetCps(baseMass, isSpectrum, sqTRows, out crntCps, sqTuneStep))
        {
          double crntElemTotalAbundance = m_elemDtbs.ElementArray[sqStdArray[i].atomicNumber - 1].GetAbundance(baseMass);
          // Example: 5000 cps at the base mass with abundance 50 gives 5000*100/50 = 10000; with
          // conc 10 and concMultiplier 1, newFactor is 1000, and with originalFactor 500 the ratio
          // is 2.
          double crntElemCps = crntCps * 100.0 / crntElemTotalAbundance;
          // A concentration or multiplier below double.Epsilon gives no usable factor, so the
          // original factor is kept, which makes the ratio 1 in either branch below.
          if ((sqStdArray[i].conc >= double.Epsilon) 
            && (sqStdArray[i].concMultiplier >= double.Epsilon))
          {
            sqStdArray[i].newFactor = crntElemCps / (sqStdArray[i].conc * sqStdArray[i].concMultiplier);
          }
          else
          {
            sqStdArray[i].newFactor = sqStdArray[i].originalFactor;
          }
          if (sqStdArray[i].originalFactor >= double.Epsilon)
          {
            sqStdArray[i].ratio = sqStdArray[i].newFactor / sqStdArray[i].originalFactor;
          }
          else
          {
            sqStdArray[i].ratio = 1.0;
          }
        }
      }
      return;
}
    #endregion Public - Methods
  }
}
