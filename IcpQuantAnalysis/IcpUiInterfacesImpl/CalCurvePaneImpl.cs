/*
 * Exposes the calibration-curve view through the ICalCurvePane and plot-pane interfaces by
 * forwarding nearly every call to the CalCurve control on the main form. That control is looked up
 * again on each access, so nothing about it is cached here. The only state this class owns is a
 * CalCurveInfoTable, which is created on first request and released when the pane is disposed.
 */
using System.Data.SqlTypes;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.GUI.Plot;



namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  /// <summary>
  /// The Implementation of the ICalCurvePane interface.
  /// </summary>
  internal sealed class CalCurvePaneImpl   :   PlotControlPaneBase,
                                               ICalCurvePane
  {
    /// <summary>
    /// Stays null until the ICalCurvePane.CalCurveInfoTable getter first runs; Dispose releases it
    /// and sets it back to null.
    /// </summary>
    private CalCurveInfoTable   m_calCurveInfoTable;

    internal CalCurvePaneImpl(UiStateImpl uiState)
    :
      base(uiState, "CalCurvePane")
    { }

    protected override void Dispose(bool disposing)
    {
      // The finally block makes sure base.Dispose still runs even if disposing the info table
      // throws.
      try
      {
        if (disposing && m_calCurveInfoTable != null)
        {
          m_calCurveInfoTable.Dispose();
          // Clearing the field keeps a second Dispose call from disposing the same table again.
          m_calCurveInfoTable = null;
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Read from UIState.MainForm on every use, so calls always reach whichever CalCurve the main
    /// form holds at that moment.
    /// </summary>
    private CalCurve Pane
    {  
      get { return UIState.MainForm.CalCurvePane; }
    }

    #region PlotControlPaneBase implementation

    protected override PlotControl PlotControl
    {
      get { return Pane.PlotControl; }
    }

    #endregion

    #region IPlotControlPane implementation
    
    public override bool AutoScale
    {
      get { return Pane.AutoScale; }
      set { Pane.AutoScale = value; }
    }
    
    public override void AutoScaleX()
    {
      Pane.AutoScaleX();
    }

    public override void AutoScaleY()
    {
      Pane.AutoScaleY();
    }

    public override bool CanAutoScale
    {
      get { return Pane.CanAutoScale; }
    }

    public override bool CanCopy
    {
      get { return Pane.CanCopy; }
    }

    /// <summary>
    /// Delete and Paste are reported as unavailable, which matches their empty bodies below.
    /// </summary>
    public override bool CanDelete
    {
      get { return false; }
    }

    public override void Delete()
    {
      // do nothing.
    }

    public override bool CanPaste
    {
      get { return false; }
    }

    public override void Paste()
    {
      // do nothing.
    }

    public override void Copy()
    {
      Pane.Copy();
    }

    /// <summary>
    /// Printing is reported as available whatever the pane's state, unlike CanCopy, which asks the
    /// control.
    /// </summary>
    public override bool CanPrint
    {
      get { return true; }
    }

    public override void PageSetup()
    {
      Pane.PageSetup();
    }
    
    public override void PrintPreview()
    {
      Pane.PrintPreview();
    }
    
    public override void Print(bool displayDialog)
    {
      Pane.Print(displayDialog);
    }

    #endregion IPlotControlPane implementation

    #region ICalCurvePane implementation

    /// <summary>
    /// Created lazily and then reused, so every caller gets the same instance until the pane is
    /// disposed.
    /// </summary>
    ICalCurveInfoTable ICalCurvePane.CalCurveInfoTable
    {
      get 
      {
        if (m_calCurveInfoTable == null)
        {
          m_calCurveInfoTable = new CalCurveInfoTable(UIState);
        }
        
        return m_calCurveInfoTable; 
      }
    }

    bool ICalCurvePane.CalibrationPointExists(short sampleId)
    {
      // Returns false for every sampleId without consulting the pane.
      return false;
    }

    bool ICalCurvePane.IsLogScaleX
    {
      get { return Pane.IsLogScaleX; }
      set { Pane.IsLogScaleX = value; }
    }

    bool ICalCurvePane.IsLogScaleY
    {
      get { return Pane.IsLogScaleY; }
      set { Pane.IsLogScaleY = value; }
    }

    bool ICalCurvePane.ShowCalibrationTable
    {
      get { return Pane.ShowCalibrationTable; }
      set { Pane.ShowCalibrationTable = value; }
    }

    bool ICalCurvePane.TwelveDisplayMode
    {
      get { return Pane.TwelveDisplayMode; }
      set 
      { 
        Pane.TwelveDisplayMode = value;
        // Runs after the mode is stored, so the title is rebuilt from the new mode.
        UIState.MainForm.UpdateCalCurveTitle();
      }
    }

    bool ICalCurvePane.ApplyRjctToAllSamples
    {
      get { return Pane.ApplyRjctToAllSamples; }
      set { Pane.ApplyRjctToAllSamples = value; }
    }

    bool ICalCurvePane.CalCurveGridVisible
    {
      get {return Pane.CalCurveGidVisible;}
    }

    bool ICalCurvePane.IsISTDCompound
    {
      // Taken from the navigator's current compound key rather than from the pane.
      get { return DataNavigator.CompoundKey.IsISTDCompoundKey; }
    }

    bool ICalCurvePane.CurveFitInfo
    {
      get { return Pane.CurveFitInfo; }
      set { Pane.CurveFitInfo = value; }
    }

    CalCurveMode ICalCurvePane.CalCurveMode
    {
      get { return Pane.CalCurveMode; }
      set { Pane.CalCurveMode = value; }
    }

    void ICalCurvePane.PrintCalibrationInfo()
    {
      Pane.PrintCalibrationInfo();
    }

    #endregion ICalCurvePane implementation
  }
}
