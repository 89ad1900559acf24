/*
 * Holds a copy of one calibration row's values taken at construction, so later edits to the row
 * are not seen. A point built with relative values also carries a relative concentration and
 * response. GetX and GetY choose between plain and relative values, and the comparison orders
 * points by plain concentration so a list of them sorts ascending.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// This is a data providing class that not assigned to a dataset
  /// </summary>
  public class CalibrationPoint : IComparable<CalibrationPoint>
  {
    /// <summary>
    /// RelativeConcentration and RelativeResponse stay 0 for a point built this way.
    /// </summary>
    public CalibrationPoint(QuantitationDataSet.CalibrationRow calRow)
    {
      SetDataRow(calRow);
      m_relative = false;
    }

    /// <summary>
    /// IsRelative becomes true, so the parameterless GetY returns relativeResponse.
    /// </summary>
    public CalibrationPoint(QuantitationDataSet.CalibrationRow calRow, double relativeConcentraton, double relativeResponse)
    {
      SetDataRow(calRow);
      m_relativeConcentration = relativeConcentraton;
      m_relativeResponse = relativeResponse;
      m_relative = true;
    }

    public short LevelID
    {
      get { return m_levelID; }
    }

    public string CalibrationType
    {
      get { return m_calibrationType; }
    }

    public string LevelName
    {
      get { return m_levelName; }
    }

    public bool IsRelative
    {
      get { return m_relative; }
    }

    public double Response
    {
      get { return m_response; }
    }

    public double RelativeResponse
    {
      get { return m_relativeResponse; }
    }

    public double Concentration
    {
      get { return m_concentration; }
    }

    public double RelativeConcentration
    {
      get { return m_relativeConcentration; }
    }

    public double AverageCounter
    {
      get { return m_averageCounter; }
    }

    public bool IsEnabled
    {
      get { return m_enabled; }
    }

    public string CalibrationStdPath
    {
      get { return m_calibrationStdPath; }
    }

    public Double RSD
    {
      get { return m_levelRSD; }
    }

    /// <summary>
    /// The caller's flag, not IsRelative, picks the value, so asking a non-relative point for
    /// relative values yields 0.
    /// </summary>
    public Double GetX(bool relative)
    {
      return relative ? this.RelativeConcentration : this.Concentration;
    }

    public Double GetY(bool relative)
    {
      return relative ? this.RelativeResponse : this.Response;
    }

    /// <summary>
    /// Get the y value according to whether this point is relative
    /// </summary>
    public Double GetY()
    {
      return this.IsRelative ? this.RelativeResponse : this.Response;
    }

    private void SetDataRow(QuantitationDataSet.CalibrationRow calRow)
    {
      m_levelID = calRow.LevelID;
      m_levelName = calRow.LevelName;
      m_calibrationType = calRow.CalibrationType;
      // A missing path stays null, while a missing response or RSD becomes 0.
      m_calibrationStdPath = calRow.IsCalibrationSTDPathNameNull() ? null : calRow.CalibrationSTDPathName;
      m_concentration = calRow.LevelConcentration;
      m_response = calRow.IsLevelResponseNull() ? 0 : calRow.LevelResponse;
      m_levelRSD = calRow.IsLevelRSDNull() ? 0 : calRow.LevelRSD;
      m_averageCounter = calRow.LevelAverageCounter;
      m_enabled = calRow.LevelEnable;
    }

    #region IComparable<CalibrationPoint> Members

    int IComparable<CalibrationPoint>.CompareTo(CalibrationPoint point)
    {
      // Concentration 2 against 5 gives -1; a NaN concentration fails both tests and so compares
      // equal to every point.
      double diff = this.Concentration - point.Concentration;
      return (diff < 0) ? -1 : ((diff > 0) ? 1 : 0);
    }

    #endregion IComparable<CalibrationPoint> Members

    #region data members
    private short m_levelID;
    private string m_levelName;
    private string m_calibrationType;
    private string m_calibrationStdPath;
    private double m_concentration;
    private double m_response;
    private double m_relativeConcentration;
    private double m_relativeResponse;
    private double m_averageCounter;
    private double m_levelRSD;
    private bool m_enabled;
    private bool m_relative;
    #endregion data members
  }
}
