/*
 * Manual peak integration on a plot pane. HitTest decides whether a press grabs the start or end
 * of the highlighted item's highlighted peak, or starts a new peak. StartIntegration records the
 * series index, the peak index and a fixed anchor baseline point. GetRubberBandPoints then builds
 * the preview polyline for each mouse position, and EndIntegration fires the final baseline to the
 * control. Without Shift, points snap to the data's X samples; with Shift, the exact mouse
 * position is used and the curve value is interpolated. The fields written in StartIntegration are
 * the shared state read by the other two calls, so StartIntegration must run first.
 */
using Agilent.MassMelvavelmetry.GUI.Plot;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
   {
   class DAPlotManualIntegration : Agilent.MassMelvavelmetry.GUI.Plot.IManualIntegration
      {
      /// <summary>
      /// Pixel tolerance, applied separately to X and Y, for grabbing a peak endpoint or snapping
      /// to a data point.
      /// </summary>
      private const int TrapSize = 3;
      private int m_series;
      private int m_peakIndex;
      private ManualIntegrationType m_type;

      private bool m_needsVerticalPoint;
      /// <summary>
      /// Fixed baseline end set by StartIntegration: the other end of an existing peak, or the
      /// press point for a new peak.
      /// </summary>
      private DataPoint m_anotherDataPoint;
      /// <summary>
      /// Curve point above or below the anchor, used only when m_needsVerticalPoint is set for a
      /// new peak.
      /// </summary>
      private DataPoint m_verticalDataPoint;

      /// <summary>
      /// The released point becomes one baseline end and the anchor the other. The ends are ordered
      /// by X, so the drag direction does not matter; on equal X the released point is treated as
      /// the start. Nothing is fired if the release fails validation or no data item matches
      /// m_series.
      /// </summary>
      void IManualIntegration.EndIntegration( Pane pane, Point startPoint, Point point, Keys modifierKeys )
         {
         bool gridding = ( Keys.Shift != ( modifierKeys & Keys.Shift ) );

         bool multiple = false;
         DataPoint xv = new DataPoint();
         DataPoint yv = new DataPoint();

         if( ValidatePoints( pane, m_series, m_peakIndex, point, gridding, ref multiple, ref xv, ref yv ) )
            {
            double gridX1 = m_anotherDataPoint.x;
            double gridY1 = m_anotherDataPoint.y;
            double gridX2 = xv.x;
            double gridY2 = xv.y;
            double peakStart, peakStartY, peakEnd, peakEndY;

            if( gridX1 < gridX2 )
               {
               peakStart = gridX1;
               peakStartY = gridY1;
               peakEnd = gridX2;
               peakEndY = gridY2;
               }
            else
               {
               peakStart = gridX2;
               peakStartY = gridY2;
               peakEnd = gridX1;
               peakEndY = gridY1;
               }

            // Take normalization into account
            // Also, the peaks are already converted to pane data coordinates
            // So they are in the normalized coordinates
            // The Y values need to be converted back to Raw values
            // This is done by shifting back and dividing by the scale factor
            DataItemPlotDataBase plotData = pane.PlotData as DataItemPlotDataBase;
            DAPlotDataItem dpd = ( null != plotData ) ? plotData.GetDataItem( m_series ) : null;
            INormalizationInfo info = ( null != dpd ) ? dpd.INormalizationInfo : null;
            if( null != info && info.NormalizationMode != NormalizationModes.None )
               {
               peakStartY = ( peakStartY / info.ScaleFactor ) + info.YOffset;
               peakEndY = ( peakEndY / info.ScaleFactor ) + info.YOffset;
               }

            if( null != dpd )
               ( (UIUpdateDisplayPlotControlBase)( pane.PlotControl ) ).FireManualIntegrationEvent( new UIGraphicsManualIntegrationEventArgs( dpd.ItemID, peakStart, peakStartY, peakEnd, peakEndY ) );
            }
         }

      /// <summary>
      /// Returns control-space vertices from the anchor to the current point. For a new peak these
      /// can be curve, anchor, current baseline point and curve again, so the drop lines to the
      /// trace show. Returns null when the point fails validation or no integration is active.
      /// </summary>
      Point[] IManualIntegration.GetRubberBandPoints( Pane pane, Point startPoint, Point point, Keys modifierKeys )
         {
         bool gridding = ( Keys.Shift != ( modifierKeys & Keys.Shift ) );

         bool multiple = false;
         DataPoint anotherDataPoint = new DataPoint();
         DataPoint verticalPoint = new DataPoint();
         DataPoint[] dps = null;

         switch( m_type )
            {
            case ManualIntegrationType.NewPeak:
               if( ValidatePoints( pane, m_series, m_peakIndex, point, gridding, ref multiple, ref anotherDataPoint, ref verticalPoint ) )
                  {
                  // Here multiple holds the needsVerticalLine result for the current point, so a
                  // trailing vertical point is added only when the current point sits off the
                  // curve.
                  if( multiple )
                     {
                     if( m_needsVerticalPoint )
                        {
                        dps = new DataPoint[] { m_verticalDataPoint, m_anotherDataPoint, anotherDataPoint, verticalPoint };
                        }
                     else
                        {
                        dps = new DataPoint[] { m_anotherDataPoint, anotherDataPoint, verticalPoint };
                        }
                     }
                  else
                     {
                     if( m_needsVerticalPoint )
                        {
                        dps = new DataPoint[] { m_verticalDataPoint, m_anotherDataPoint, anotherDataPoint };
                        }
                     else
                        {
                        dps = new DataPoint[] { m_anotherDataPoint, anotherDataPoint };
                        }
                     }
                  }
               break;
            // Moving an existing endpoint never adds a vertical point at the anchor end.
            case ManualIntegrationType.StartPoint:
            case ManualIntegrationType.EndPoint:
               if( ValidatePoints( pane, m_series, m_peakIndex, point, gridding, ref multiple, ref anotherDataPoint, ref verticalPoint ) )
                  {
                  if( multiple )
                     {
                     dps = new DataPoint[] { m_anotherDataPoint, anotherDataPoint, verticalPoint };
                     }
                  else
                     {
                     dps = new DataPoint[] { m_anotherDataPoint, anotherDataPoint };
                     }
                  }
               break;
            }

         if( null != dps )
            {
            Point[] points = new Point[ dps.Length ];
            for( int i = 0; i < dps.Length; i++ )
               {
               // Data coordinates are converted to pane pixels and then to control pixels, the
               // space the caller draws in.
               points[ i ] = pane.PanePointToControlPoint( pane.DataToPoint( dps[ i ].x, dps[ i ].y ) );
               }
            return points;
            }
         else
            return null;
         }

      /// <summary>
      /// Returns None while Ctrl or Shift is held, so those modifiers never begin an integration.
      /// </summary>
      ManualIntegrationType IManualIntegration.HitTest( Pane pane, Point point )
         {
         if( 0 != ( Control.ModifierKeys & Keys.Control ) ||
            0 != ( Control.ModifierKeys & Keys.Shift ) )
            return ManualIntegrationType.None;

         DAPlotDataItem item;
         IPeakList pl;
         int peak;
         double tempx, tempy, startx, endx;
         return HitTest( pane, point, out item, out pl, out peak, out tempx, out tempy, out startx, out endx );
         }

      /// <summary>
      /// m_peakIndex and m_series start at -1. m_series stays -1 if the highlighted item is not
      /// among the pane's series, and later ValidatePoints calls then fail.
      /// </summary>
      void IManualIntegration.StartIntegration( Pane pane, Point startPoint, Keys modifierKeys )
         {
         m_peakIndex = -1;
         m_series = -1;
         DAPlotDataItem item;
         IPeakList pl;
         double x, y, tempx, tempy;

         m_type = HitTest( pane, startPoint, out item, out pl, out m_peakIndex, out x, out y, out tempx, out tempy );
         if( ManualIntegrationType.None != m_type )
            {
            DataItemPlotDataBase dip = pane.PlotData as DataItemPlotDataBase;

            for( int i = 0; null != dip && i < dip.GetSeriesCount(); i++ )
               {
               // Reference equality is used; if the item appeared more than once, the last index
               // would win.
               if( object.ReferenceEquals(dip.GetDataItem(i), item))
                  m_series = i;
               }
            }
         bool gridding = ( Keys.Shift != ( modifierKeys & Keys.Shift ) );

         switch( m_type )
            {
            case ManualIntegrationType.NewPeak:
               // For a new peak the anchor snaps like any other point. If the press fails
               // validation, for example outside the plot area, the raw data position of the press
               // is used and no vertical point is drawn.
               if( !ValidatePoints( pane, m_series, m_peakIndex, startPoint, gridding, ref m_needsVerticalPoint, ref m_anotherDataPoint, ref m_verticalDataPoint ) )
                  {
                  m_needsVerticalPoint = false;
                  pane.PointToData( pane.ControlPointToPanePoint( startPoint ), out m_anotherDataPoint.x, out m_anotherDataPoint.y );
                  }
               break;
            // Dragging the start keeps the peak's end fixed as the anchor (tempx/tempy receive
            // endX/endY from HitTest), and EndPoint below keeps the start fixed.
            case ManualIntegrationType.StartPoint:
               m_anotherDataPoint.x = tempx;
               m_anotherDataPoint.y = tempy;
               break;
            case ManualIntegrationType.EndPoint:
               m_anotherDataPoint.x = x;
               m_anotherDataPoint.y = y;
               break;
            }
         }


      /// <summary>
      /// Recursive binary search that assumes the series X values ascend. When s and e are at most
      /// one apart, the closer of the two is returned, with ties going to e. For X 0,1,2,3 and
      /// x=1.4: c=1 (1&lt;1.4) gives 1..3, then c=2 (2&gt;1.4) gives 1..2, and 1 is returned. A
      /// single-point series (s=e=0) returns 0.
      /// </summary>
      private static int FindNearestIndex( IPlotData plotdata, int series, double x, int s, int e )
         {
         double x1, y1, x2;

         if( 1 >= e - s )
            {
            plotdata.GetPoint( series, s, out x1, out y1 );
            plotdata.GetPoint( series, e, out x2, out y1 );

            if( Math.Abs( x1 - x ) < Math.Abs( x2 - x ) )
               return s;

            return e;
            }

         int c = ( s + e ) / 2;
         double x3;
         plotdata.GetPoint( series, c, out x3, out y1 );

         if( x3 == x )
            return c;

         if( x3 > x )
            return FindNearestIndex( plotdata, series, x, s, c );

         return FindNearestIndex( plotdata, series, x, c, e );
         }

      /// <summary>
      /// Maps the mouse point to data space and fills the baseline point, plus the curve point when
      /// a vertical line is needed. It returns false if the point is outside the plot area, the
      /// series index is out of range or the series is empty. Without Shift held, the result is
      /// false only in those cases.
      /// </summary>
      private static bool ValidatePoints( Pane pane, int seriesIndex, int peakIndex, Point mousePoint, bool gridding,
                                          ref bool needsVerticalLine, ref DataPoint gridDataPoint, ref DataPoint verticalDataPoint )
         {
         Point test = pane.ControlPointToPanePoint( mousePoint );
         if( !pane.PlotArea.Bounds.Contains( test ) )
            return false;

         double x, y;
         pane.PointToData( test, out x, out y );

         IPlotData pd = pane.PlotData;

         if( null == pd )
            return false;

         if( 0 > seriesIndex || seriesIndex >= pd.GetSeriesCount() )
            return false;

         int count = pd.GetPointCount( seriesIndex );
         if( 0 == count )
            return false;

         int nearestPointIndex = FindNearestIndex( pd, seriesIndex, x, 0, count - 1 );
         if( 0 > nearestPointIndex )
            return false;

         double pointx, pointy;
         pd.GetPoint( seriesIndex, nearestPointIndex, out pointx, out pointy );

         Point p = pane.DataToPoint( pointx, pointy );
         if( gridding )
            {
            // Within TrapSize pixels of the nearest sample in both axes, the baseline point snaps
            // onto that sample and no vertical line is needed.
            if( TrapSize >= Math.Abs( p.X - test.X ) && TrapSize >= Math.Abs( p.Y - test.Y ) )
               {
               gridDataPoint.x = pointx;
               gridDataPoint.y = pointy;
               needsVerticalLine = false;
               return true;
               }
            else
               {
               // Otherwise X snaps to the nearest sample while Y stays at the mouse, and the
               // sample itself becomes the curve end of the vertical line.
               verticalDataPoint.x = pointx;
               verticalDataPoint.y = pointy;
               // DataPoint is a struct, so this copies the value and changing gridDataPoint.y
               // leaves verticalDataPoint unchanged.
               gridDataPoint = verticalDataPoint;
               gridDataPoint.y = y;

               needsVerticalLine = true;
               return true;
               }
            }
         else
            {
            // Without snapping, X must lie between the first and last sample X, and positions
            // outside the trace are rejected.
            double startx, starty;
            pd.GetPoint( seriesIndex, count - 1, out startx, out starty );
            if( startx < x )
               return false;
            pd.GetPoint( seriesIndex, 0, out startx, out starty );
            if( startx > x )
               return false;
            if( pointx == x )
               {
               if( pointy == y )
                  {
                  gridDataPoint.x = x; gridDataPoint.y = y;
                  needsVerticalLine = false;
                  return true;
                  }
               else
                  {
                  gridDataPoint.x = x; gridDataPoint.y = y;
                  needsVerticalLine = true;
                  verticalDataPoint.x = pointx;
                  verticalDataPoint.y = pointy;
                  return true;
                  }
               }
            else
               {
               // Between samples, the curve Y at the exact mouse X is interpolated from the
               // nearest sample and its neighbour.
               if( GetVerticalPoint( pd, seriesIndex, nearestPointIndex, x, out starty ) )
                  {
                  gridDataPoint.x = x;
                  gridDataPoint.y = y;
                  verticalDataPoint.x = x;
                  verticalDataPoint.y = starty;
                  needsVerticalLine = true;
                  return true;
                  }
               else
                  return false;
               }
            }
         }


      /// <summary>
      /// Linear interpolation toward the neighbour on the side of x. For samples (2,10) and (3,20)
      /// and x=2.25, y = 10 + 0.25*10/1 = 12.5. Returns false at the ends of the series or when x
      /// equals the sample's X.
      /// </summary>
      private static bool GetVerticalPoint( IPlotData plotData, int seriesIndex, int nearestPointIndex, double x, out double y )
         {
         y = 0;
         int count = plotData.GetPointCount( seriesIndex );
         double x1, y1;
         plotData.GetPoint( seriesIndex, nearestPointIndex, out x1, out y1 );

         if( x > x1 )
            {
            if( nearestPointIndex < count - 1 )
               {
               double x2, y2;
               plotData.GetPoint( seriesIndex, nearestPointIndex + 1, out x2, out y2 );

               y = y1 + ( ( x - x1 ) * ( y2 - y1 ) / ( x2 - x1 ) );
               return true;
               }
            }
         else if( x < x1 )
            {
            if( 0 < nearestPointIndex )
               {
               double x2, y2;
               plotData.GetPoint( seriesIndex, nearestPointIndex - 1, out x2, out y2 );

               y = y1 + ( ( x - x1 ) * ( y2 - y1 ) / ( x2 - x1 ) );
               return true;
               }
            }
         return false;
         }

      private struct DataPoint
         {
         internal double x;
         internal double y;
         }

      /// <summary>
      /// Checks only peaks marked Highlighted in the pane's highlight item, and only if the peak
      /// attributes support all four start/end values. Each peak's start is tested before its end.
      /// On a miss, it returns NewPeak when the point is inside the pane's bounds, otherwise None.
      /// The outputs hold the last peak examined, or zeros when none was.
      /// </summary>
      private ManualIntegrationType HitTest( Pane pane, Point point,
         out DAPlotDataItem item, out IPeakList peakList, out int peakIndex, out double startX, out double startY, out double endX, out double endY )
         {
         //get the pane point
         Point panePoint = pane.ControlPointToPanePoint( point );

         DataItemPlotDataBase pd = pane.PlotData as DataItemPlotDataBase;
         item = ( null != pd ) ? pd.GetHighlightItem() : null;

         peakList = ( null != item ) ? item.IPeakList : null;

         IResultAttributeDefinitions resultAttrDef = ( null != item ) ? item.IPeakAttributes : null;

         INormalizationInfo info = ( null != item ) ? item.INormalizationInfo : null;

         double offset;
         double scale;
         if( null != info && info.NormalizationMode != NormalizationModes.None )
            {
            offset = info.YOffset;
            scale = info.ScaleFactor;
            }
         else
            {
            offset = 0;
            scale = 1;
            }

         peakIndex = 0;
         startX = startY = endX = endY = 0;

         //go through all the peaks
         if( null != peakList &&
            resultAttrDef.IsSupported( ResultAttribute.StartX ) && resultAttrDef.IsSupported( ResultAttribute.StartY ) &&
            resultAttrDef.IsSupported( ResultAttribute.EndX ) && resultAttrDef.IsSupported( ResultAttribute.EndY ) )
            {
            int peakCount = peakList.Count;
            for( peakIndex = 0; peakIndex < peakCount; peakIndex++ )
               {
               IPeak peak = peakList[ peakIndex ];
               if( peak.Highlighted )
                  {
                  IResultAttributes attrs = peak as IResultAttributes;

                  startX = (double)attrs.Value( ResultAttribute.StartX );
                  endX = (double)attrs.Value( ResultAttribute.EndX );

                  double startY1 = 0;
                  double endY1 = 0;

                  startY1 = (double)attrs.Value( ResultAttribute.StartY );
                  endY1 = (double)attrs.Value( ResultAttribute.EndY );

                  // Stored peak Y values are raw, and the pane plots normalized values, so they
                  // are shifted by the offset and scaled before being compared in pixels.
                  startY = ( startY1 - offset ) * scale;
                  endY = ( endY1 - offset ) * scale;

                  Point p = pane.DataToPoint( startX, startY );
                  if( TrapSize >= Math.Abs( panePoint.X - p.X ) && TrapSize >= Math.Abs( panePoint.Y - p.Y ) )
                     {
                     return ManualIntegrationType.StartPoint;
                     }

                  p = pane.DataToPoint( endX, endY );
                  if( TrapSize >= Math.Abs( panePoint.X - p.X ) && TrapSize >= Math.Abs( panePoint.Y - p.Y ) )
                     {
                     return ManualIntegrationType.EndPoint;
                     }
                  }
               }
            }

         if( pane.Bounds.Contains( point ) )
            return ManualIntegrationType.NewPeak;

         return ManualIntegrationType.None;
         }
      }
   }
