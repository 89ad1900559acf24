/*
 * Pairs the axis-range snapshot taken before a zoom with the one taken after it, exposing both
 * read-only until Dispose releases them.
 */
using System;
namespace Agilent.MassMelvavelmetry.GUI.Plot{
  internal class ZoomHistoryItem{
    private ZoomInfo oldZoomInfo;
    private ZoomInfo newZoomInfo;
    internal ZoomHistoryItem(ZoomInfo oldZoomInfo, ZoomInfo newZoomInfo) {
      this.oldZoomInfo = oldZoomInfo;
      this.newZoomInfo = newZoomInfo;
    }
    ~ZoomHistoryItem() { }
    /// <summary>
    /// Calling this again does nothing: each snapshot is disposed once and nulled, after which both
    /// properties return null.
    /// </summary>
    internal void Dispose() {
      if(oldZoomInfo != null) {
        oldZoomInfo.Dispose();
        oldZoomInfo = null;
      }
      if(newZoomInfo != null) {
        newZoomInfo.Dispose();
        newZoomInfo = null;
      }
      GC.SuppressFinalize( this );
    }
    internal ZoomInfo OldZoomInfo { 
      get { return oldZoomInfo; } 
    }
    internal ZoomInfo NewZoomInfo { 
      get { return newZoomInfo;  } 
    }
  }
}
