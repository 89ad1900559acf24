/*
 * Wraps a list of calibration points that belongs to no dataset, offering add, remove, clear,
 * sort, indexing and enumeration over it. Dispose clears and drops the list, after which every
 * member that touches it throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// Not anchored in the dataset, discretely stores calibration points.
  /// </summary>
  /// 
  public class CalibrationPointCollection :
    IEnumerable<CalibrationPoint>, IEnumerable, IDisposable
  {
    public CalibrationPointCollection()
    {
      points = new List<CalibrationPoint>();
    }

    public CalibrationPointCollection Copy()
    {
      // The new collection gets its own list but shares the same point objects.
      CalibrationPointCollection clone = new CalibrationPointCollection();
      clone.points.AddRange(this.points);
      return clone;
    }

    #region IDispsable
    ~CalibrationPointCollection()
    {
      // The finalizer passes false, so it leaves the list alone; only Dispose clears it.
      this.Dispose(false);
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
      if (disposing && null != points)
      {
        points.Clear();
        points = null;
      }
    }
    #endregion IDisposable

    #region accessors
    public int Count
    {
      get { return points.Count; }
    }

    public CalibrationPoint this[int index]
    {
      get { return points[index]; }
    }
    #endregion accessors

    #region methods
    public void Add(CalibrationPoint point)
    {
      points.Add(point);
    }

    public CalibrationPoint RemoveAt(int index)
    {
      // Returns the removed point; an index out of range throws before anything is removed.
      CalibrationPoint removed = points[index];
      points.RemoveAt(index);
      return removed;
    }

    public void Clear()
    {
      points.Clear();
    }

    public void Sort()
    {
      // Uses CalibrationPoint's comparison, giving ascending concentration.
      points.Sort();
    }
    #endregion methods

    #region IEnumerable<CalibrationPoint> Members

    IEnumerator<CalibrationPoint> IEnumerable<CalibrationPoint>.GetEnumerator()
    {
      return points.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return points.GetEnumerator();
    }

    #endregion

    #region delegate members
    private List<CalibrationPoint> points;
    #endregion delegate members
  }
}
