/*
 * Records each pane's X and Y axis limits from a PlotControl when constructed, keyed by pane, and
 * Unzoom writes them back to restore that view. When restoring, panes not in the snapshot are
 * skipped, and only axes whose limits differ are changed and invalidated. After Dispose the
 * dictionary is null, so Panes, Contains, the indexer and Unzoom must not be called.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Sys = System;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
  public sealed class ZoomInfo : IDisposable 
  {
    private Dictionary<Pane, PaneRange> paneRanges;
    public ZoomInfo(PlotControl control) {
      paneRanges = new Dictionary<Pane, PaneRange>();
      Axis axisX, axisY;
      foreach(Pane pane in control.Panes){
        // Null entries are skipped; a pane listed twice would make Add throw an ArgumentException.
        if(pane == null) continue;
        axisX = pane.AxisX;
        axisY = pane.AxisY;
        paneRanges.Add( pane, new PaneRange( new PlotRange( axisX.MinValue, axisX.MaxValue ),
          new PlotRange( axisY.MinValue, axisY.MaxValue )));
      }
    }
    ~ZoomInfo() { Dispose( false ); }
    public void Dispose() {
      Dispose( true );
      GC.SuppressFinalize( this );
    }
    private void Dispose( bool disposing ) {
      if(disposing && paneRanges != null) {
        paneRanges.Clear();
        paneRanges = null;
      }
    }
    public IEnumerable<Pane> Panes { 
      get { return paneRanges.Keys; } 
    }
    public bool Contains( Pane pane ) {
      return paneRanges.ContainsKey( pane );
    }
    public PaneRange this[Pane pane] {
      get {
        // Throws KeyNotFoundException for a pane that was not captured; check Contains first.
        return paneRanges[pane];
      }
    }
    public void Unzoom( PlotControl control ) {
      PaneRange paneRange;
      PlotRange xRange;
      PlotRange yRange;
      Axis axisX;
      Axis axisY;
      foreach (Pane pane in control.Panes) {
        if (pane == null || !paneRanges.ContainsKey(pane)) continue;
        paneRange = paneRanges[pane];
        xRange = paneRange.XRange;
        yRange = paneRange.YRange;
        axisX = pane.AxisX;
        axisY = pane.AxisY;
        // Checking first means a pane whose axis already shows the stored range, such as X at
        // 0–100 against a stored 0–100, is not redrawn.
        if (axisX.MinValue != xRange.Min || axisX.MaxValue != xRange.Max) {
          axisX.MinValue = xRange.Min;
          axisX.MaxValue = xRange.Max;
          pane.Invalidate();
        }
        if (axisY.MinValue != yRange.Min || axisY.MaxValue != yRange.Max) {
          axisY.MinValue = yRange.Min;
          axisY.MaxValue = yRange.Max;
          pane.Invalidate();
        }
      }
    }
  }
}
