/*
 * Builds calibration points for one target compound from its calibration rows, then fits a curve
 * to them through CurveFit, using the fit type, weighting and origin stored on the compound row.
 * When a related internal-standard compound is found, each point's concentration and response are
 * divided by the standard's values at the same index, with optional isotopic dilution correction.
 * Without a standard the points are absolute, and asking for relative throws ArgumentException.
 * The constructor fixes the points and the concentration range; the fit-based members read
 * CurveFit state that DoFit sets.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  public class CalibrationCurveFit
  {
    private QuantitationDataSet.TargetCompoundRow m_compoundRow;
    private CalibrationPoint[] m_points = null;
    private CurveFit m_curveFit;
    private double m_xMax;
    private double m_xMin;
    private bool m_relative;

    /// <exception cref="System.ArgumentException">if isRelative==true and compound is not an IS</exception>
    public CalibrationCurveFit(QuantitationDataSet.TargetCompoundRow compoundRow, bool relative)
    {
      m_curveFit = new CurveFit();
      m_compoundRow = compoundRow;
      m_relative = relative;
      QuantitationDataSet.CalibrationRow[] calibrationRows = compoundRow.GetCalibrationRows();
      int rowCount = calibrationRows.Length;
      List<CalibrationPoint> calibrationPoints = new List<CalibrationPoint>(rowCount);
      QuantitationDataSet quantitationDataSet = compoundRow.Table.DataSet as QuantitationDataSet;
      QuantitationDataSet.TargetCompoundRow istdCompoundRow = quantitationDataSet.FindRelatedISTDCompoundRow(compoundRow);
      bool doIsotopicDilutionCorrection = NeedIsotopicDilutionCorrection(istdCompoundRow);
      // Points are relative whenever a standard is found, whatever relative says; m_relative only
      // chooses which concentration DoFit and the range limits use.
      if (null != istdCompoundRow)//relative
      {
        QuantitationDataSet.CalibrationRow[] istdCalibrationRows = istdCompoundRow.GetCalibrationRows();
        // Rows are paired by index, so extra rows in the longer list are dropped: 6 compound rows
        // and 5 standard rows give 5 pairs.
        rowCount = Math.Min(rowCount, istdCalibrationRows.Length);
        for (int i = 0; i < rowCount; i++)
        {
          QuantitationDataSet.CalibrationRow calibrationRow = calibrationRows[i];
          QuantitationDataSet.CalibrationRow istdCalibrationRow = istdCalibrationRows[i];

          // Pairs with any null level value are skipped, so they produce no point.
          if (!calibrationRow.IsLevelConcentrationNull() &&
              !istdCalibrationRow.IsLevelConcentrationNull() &&
              !calibrationRow.IsLevelResponseNull() &&
              !istdCalibrationRow.IsLevelResponseNull())
          {
            // For example, 50 / 10 gives a relative concentration of 5, and 2000 / 1000 gives a
            // relative response of 2.
            double relativeConcentration = calibrationRow.LevelConcentration / istdCalibrationRow.LevelConcentration;
            double relativeResponse = calibrationRow.LevelResponse / istdCalibrationRow.LevelResponse;

            if (doIsotopicDilutionCorrection)
              relativeResponse = CalibrationCurveFit.ApplyIsotopicDilution(relativeResponse, compoundRow);

            calibrationPoints.Add(new CalibrationPoint(calibrationRow, relativeConcentration, relativeResponse));
          }
        }
      }
      else if (!relative)///absolute
      {
        for (int i = 0; i < rowCount; i++)
        {
          calibrationPoints.Add(new CalibrationPoint(calibrationRows[i]));
        }
      }
      else
      {
        throw new ArgumentException();
      }

      m_points = calibrationPoints.ToArray();
      this.FindConcentrationLimits();
    }

    //public methods
    public CalibrationPoint[] Points
    {
      // Returns a shallow copy of the array; the CalibrationPoint objects themselves are shared.
      get { return m_points.Clone() as CalibrationPoint[]; }
    }

    public double MinX
    {
      get { return m_xMin; }
    }

    public double MaxX
    {
      get { return m_xMax; }
    }

    public double BottomOfXRange
    {
      get
      {
        // Starts at MinX. When the curve is solved, CurveFit computes the bottom of the valid
        // range, with undefined B and C taken as 0. If that fails, MinX is kept, except that 0 is
        // replaced by 1e-6.
        double bottom = this.MinX;
        if (IsSolved)
        {
          try
          {
            CurveFitType fitType = (CurveFitType)Enum.Parse(typeof(CurveFitType), m_compoundRow.CurveFit);
            CurveFitOrigin origin = (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), m_compoundRow.CurveFitOrigin);
            double a = m_curveFit.A;
            double b = m_curveFit.IsDefinedB() ? m_curveFit.B : 0;
            double c = m_curveFit.IsDefinedC() ? m_curveFit.C : 0;
            bottom = CurveFit.GetFitFunctionRangeBottom(fitType, origin, this.MinX, a, b, c);
          }
          catch (Exception)
          {
            if(0 == bottom)
              bottom = 1e-6;
          }
        }
        return bottom;
      }
    }

    public bool IsSolved
    {
      get { return m_curveFit.IsSolved; }
    }

    public double R2
    {
      get { return m_curveFit.R2; }
    }

    public string FitEquation
    {
      get { return m_curveFit.Equation; }
    }

    public bool IsRelative
    {
      get { return m_relative; }
    }

    public static string GetCalibrationType(BatchAttributes batchAttributes)
    {
      // Class calibration is used unless the batch quantitates using CC, in which case
      // compound-level calibration is used.
      if (!batchAttributes.QuantitateUsingCC)
      {
        return CalibrationType.Class.ToString();
      }
      return CalibrationType.CompoundLevel.ToString();
    }

    public string GetCalibrationType()
    {
      BatchAttributes batchAttributes = null;

      // A row in a batch data set reads the attributes of the batch file matching its BatchID; any
      // other data set is cast to MethodDataSet.
      BatchDataSet batchDataSet = m_compoundRow.Table.DataSet as BatchDataSet;
      if (null != batchDataSet)
      {
        batchAttributes = batchDataSet.BatchFiles[m_compoundRow.BatchID].BatchAttributes;
      }
      else
      {
        MethodDataSet methodDataSet = (MethodDataSet)m_compoundRow.Table.DataSet;
        batchAttributes = methodDataSet.BatchAttributes;
      }

      return GetCalibrationType(batchAttributes);
    }

    public void DoFit()
    {
      try
      {
        List<double> x = new List<double>(m_points.Length);
        List<double> y = new List<double>(m_points.Length);

        string calibrationType = this.GetCalibrationType();
        for (int index = 0; index < m_points.Length; index++)
        {
          CalibrationPoint point = m_points[index];
          // Only enabled points whose calibration type matches the current one take part in the
          // fit.
          if (calibrationType == point.CalibrationType
            && point.IsEnabled)
          {
            x.Add(this.IsRelative ? point.RelativeConcentration : point.Concentration);
            y.Add(point.GetY());
          }
        }

        CurveFitType fitType = (CurveFitType)Enum.Parse(typeof(CurveFitType), m_compoundRow.CurveFit);
        CurveFitWeighting weighting = (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), m_compoundRow.CurveFitWeight);
        CurveFitOrigin origin = (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), m_compoundRow.CurveFitOrigin);
        // With a blank offset origin, the intercept is fixed at the compound's
        // BlankResponseOffset, or at 0 when that is null.
        if (CurveFitOrigin.originBlankOffset == origin)
        {
          double intercept = m_compoundRow.IsBlankResponseOffsetNull() ? 0 : m_compoundRow.BlankResponseOffset;
          m_curveFit.Fit(x.ToArray(), y.ToArray(), intercept, fitType, weighting);
        }
        else
        {
          m_curveFit.Fit(x.ToArray(), y.ToArray(), fitType, weighting, origin);
        }
      }
      catch (Exception ex)
      {
        // Any failure, including Enum.Parse on an unknown name, is rethrown as
        // ApplicationCommandException carrying only the message.
        throw new ApplicationCommandException(ex.Message);
      }
    }

    public double[] GetCurveFitYValues(double[] xValues)
    {
      return m_curveFit.Response(xValues);
    }

    public double GetCurveFitXValue(double yValue)
    {
      double a = m_curveFit.A;
      double b = m_curveFit.IsDefinedB() ? m_curveFit.B : 0;
      double c = m_curveFit.IsDefinedC() ? m_curveFit.C : 0;

      // Inverts the fitted function, with undefined B and C taken as 0, to turn a response into a
      // concentration.
      return m_curveFit.EvaluateInverseFitFunction(yValue, m_curveFit.CurveFitType, m_curveFit.CurveFitOrigin, a, b, c);
    }

    //utils
    private void FindConcentrationLimits()
    {
      // Starts min at double.MaxValue and max at 0, so with no points MinX stays double.MaxValue
      // and MaxX stays 0.
      m_xMin = double.MaxValue;
      m_xMax = 0;
      double x;
      foreach (CalibrationPoint point in m_points)
      {
        x = (this.IsRelative ? point.RelativeConcentration : point.Concentration);
        if (x > m_xMax)
        {
          m_xMax = x;
        }
        if (x < m_xMin)
        {
          m_xMin = x;
        }
      }
    }

    private bool NeedIsotopicDilutionCorrection(QuantitationDataSet.TargetCompoundRow istdCompoundRow)
    {
      try
      {
        // Correction applies only with a standard present and both dilution ratios set; any
        // exception counts as no correction.
        bool needCorrection = (null != istdCompoundRow) &&
                              !m_compoundRow.IsRxUnlabeledIsotopicDilutionNull() && !m_compoundRow.IsRyLabeledIsotopicDilutionNull();
        return needCorrection;
      }
      catch (Exception)
      {
      }
      return false;
    }
    
    private static double ApplyIsotopicDilution(double rm, QuantitationDataSet.TargetCompoundRow compoundRow)
    {
      double ril = compoundRow.RxUnlabeledIsotopicDilution;
      double rfm = compoundRow.RyLabeledIsotopicDilution;
      // Example: rm 0.5, ril 0.1 and rfm 10 give (9.5 * 1.1) / (0.4 * 11) = 2.375. The denominator
      // is zero when rm equals ril.
      return (rfm - rm) * (ril + 1) / ((rm - ril) * (rfm + 1));
    }

  }
}
