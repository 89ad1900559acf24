/*
 * Box zoom for data-analysis plots. When a drag starts, the base rubber band is swapped for one
 * that also covers the pane title. When the drag ends, the band's two corners are turned into data
 * ranges and written to the pane axes. If the control's box-zoom auto-scale mode is on, the band
 * previews only its vertical edges plus lines at the auto-scaled Y extent, and the Y range applied
 * on release comes from the same GetAutoScaleZoomRangeY query. A zoom snapshot goes onto the
 * control's history only when at least one axis range actually changed; otherwise it is disposed.
 */
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
   {
   public class DAPlotBoxZoomEventManipulator : BoxZoomEventManipulator
      {
      public DAPlotBoxZoomEventManipulator( IEventContext context ) : base( context )
         {
         }

      /// <summary>
      /// Converts the band's start and last control points to data values on each axis and orders
      /// them into min/max pairs. X is applied first, because in auto-scale mode the Y range is
      /// computed from the axis X range as it stands after that step. Pop runs whether or not a
      /// band or pane exists.
      /// </summary>
      public override void OnDragEnd( PlotControl control, MouseEventArgs e )
         {
         // The cast assumes OnDragStart installed a _RubberBand; a band of any other type yields
         // null here, so nothing is erased or zoomed.
         _RubberBand r = (_RubberBand)RubberBand;

         if( r != null )
            r.Erase();
         if( r != null && Pane != null )
            {
            Point p = Pane.ControlPointToPanePoint( r.StartPoint );
            double x1 = Pane.AxisX.CoordinateToData( p.X );
            double y1 = Pane.AxisY.CoordinateToData( p.Y );
            p = Pane.ControlPointToPanePoint( r.LastPoint );
            double x2 = Pane.AxisX.CoordinateToData( p.X );
            double y2 = Pane.AxisY.CoordinateToData( p.Y );
            double minX = Math.Min( x1, x2 );
            double maxX = Math.Max( x1, x2 );
            double minY = Math.Min( y1, y2 );
            double maxY = Math.Max( y1, y2 );
            // Built before any axis is modified, so whatever it records reflects the view before
            // this zoom.
            ZoomInfo zoom = new ZoomInfo( control );

            bool changed = false;

            // Skips the X axis for a zero-width drag and for a drag that reproduces the current
            // range exactly.
            if( ( minX < maxX ) && ( minX != Pane.AxisX.MinValue || maxX != Pane.AxisX.MaxValue ) )
               {
               changed = true;
               // Enforces a minimum span of 0.001 around the midpoint, e.g. 10.0002..10.0006
               // becomes 9.9999..10.0009.
               if( maxX - minX < 0.001 )
                  {
                  double x = ( minX + maxX ) / 2.0;
                  minX = x - 0.0005;
                  maxX = x + 0.0005;
                  }
               Pane.AxisX.MinValue = minX;
               Pane.AxisX.MaxValue = maxX;
               DAPlotEventManipulatorBase.SetZoomed( control as UIUpdateDisplayPlotControlBase, Pane.AxisX, true );
               }
            // In auto-scale mode the dragged Y values are discarded and Y is fitted to the data
            // over the current X range. This happens even when X was left unchanged.
            if( ( (IUIGraphicsDisplay)control ).BoxZoomAutoScaleMode )
               {

               PlotRange range = ( (UIUpdateDisplayPlotControlBase)control ).GetAutoScaleZoomRangeY( Pane, Pane.AxisX.MinValue, Pane.AxisX.MaxValue );
               minY = range.Min;
               maxY = range.Max;
               }

            // Same rules as for X: the range must be non-empty, must differ from the current
            // range, and is widened to at least 0.001.
            if( ( minY < maxY ) && ( minY != Pane.AxisY.MinValue || maxY != Pane.AxisY.MaxValue ) )
               {
               if( maxY - minY < 0.001 )
                  {
                  double y = ( minY + maxY ) / 2.0;
                  minY = y - 0.0005;
                  maxY = y + 0.0005;
                  }

               changed = true;
               Pane.AxisY.MinValue = minY;
               Pane.AxisY.MaxValue = maxY;
               DAPlotEventManipulatorBase.SetZoomed( control as UIUpdateDisplayPlotControlBase, Pane.AxisY, true );
               }
            // The snapshot is pushed only if some axis changed, so a click or a no-op drag leaves
            // the zoom history untouched.
            if( changed )
               {
               control.ZoomHistory.Push( zoom );
               }
            else
               {
               zoom.Dispose();
               }
            }
         Pop();
         }

      public override void OnDragStart( PlotControl control, Point startPoint, MouseEventArgs e )
         {
         // The band is read before the base call, so the swap below happens only when the base
         // call has just created a new band.
         IRubberBand r = RubberBand;
         base.OnDragStart( control, startPoint, e );

         if( r == null && RubberBand != null )
            {
            BoxRubberBand b = RubberBand as BoxRubberBand;
            Pane p = control.PaneFromPoint( startPoint );
            if( b != null && p != null )
               {
               // Extend the region to cover the title, when doing box zoom
               Rectangle region = b.Region;
               // The region grows upward by the title's extent while its bottom edge stays put, so
               // the box can start on the title strip.
               region.Y -= p.Title.Extent;
               region.Height += p.Title.Extent;
               RubberBand = new _RubberBand( b.StartPoint, region );
               }
            }
         }

      /// <summary>
      /// Rubber band that, in auto-scale mode, previews the Y range the zoom will actually apply
      /// instead of the mouse-drawn box.
      /// </summary>
      class _RubberBand : BoxRubberBand
         {
         /// <summary>
         /// Taken from the first point drawn and reused for all later draws of this band.
         /// </summary>
         Pane m_pane;

         internal _RubberBand( Point startPoint, Rectangle region )
               : base( startPoint, region )
            {
            }

         protected override void Draw( Control ctrl, Point point )
            {
            IUIGraphicsDisplay display = ctrl as IUIGraphicsDisplay;
            UIUpdateDisplayPlotControlBase plotctrl = ctrl as UIUpdateDisplayPlotControlBase;

            // Only the data X of the mouse point and of the start point are used here; the mouse Y
            // plays no part in the auto-scale preview.
            if( plotctrl != null && ( display != null && display.BoxZoomAutoScaleMode ) )
               {
               if( null == m_pane )
                  {
                  m_pane = plotctrl.PaneFromPoint( point );
                  if( null == m_pane )
                     return;
                  }
               Point p = m_pane.ControlPointToPanePoint( point );
               double dx, top;
               m_pane.PointToData( p, out dx, out top );

               double minX = dx;

               p = m_pane.ControlPointToPanePoint( StartPoint );
               double bottom;

               m_pane.PointToData( p, out dx, out bottom );

               double maxX = dx;

               // find position for bottommost X of rubber band 
               PlotRange range = plotctrl.GetAutoScaleZoomRangeY( m_pane, Math.Min( minX, maxX ), Math.Max( minX, maxX ) );
               // Both band edges are mapped back to control pixels. ty comes from range.Min and by
               // from range.Max, so on a normal axis ty is the lower line on screen.
               p = m_pane.DataToPoint( minX, range.Min );
               p = m_pane.PanePointToControlPoint( p );
               int ty = p.Y;

               //point for top most X
               p = m_pane.DataToPoint( maxX, range.Max );
               p = m_pane.PanePointToControlPoint( p );
               int by = p.Y;

               using( Graphics g = ctrl.CreateGraphics() )
                  {
                  int t = Math.Min( ty, by );
                  int b = Math.Max( ty, by );
                  int nTop, nBottom;

                  // The vertical edges are clipped to the band region. If the auto range is empty
                  // or lies wholly outside the region, they span the full region plus one pixel at
                  // each end.
                  if(  range.Min < range.Max )
                     {
                     if( b < this.Region.Top || t > this.Region.Bottom )
                        {
                        nTop = this.Region.Top - 1;
                        nBottom = this.Region.Bottom + 1;
                        }
                     else
                        {
                        nTop = Math.Max( t, this.Region.Top );
                        nBottom = Math.Min( b, this.Region.Bottom );
                        }
                     }
                  else
                     {
                     nTop = this.Region.Top - 1;
                     nBottom = this.Region.Bottom + 1;
                     }
                  // Edges less than two pixels long would be invisible, so the full region height
                  // is used instead.
                  if( Math.Abs( nTop - nBottom ) < 2 )
                     {
                     nTop = this.Region.Top - 1;
                     nBottom = this.Region.Bottom + 1;
                     }

                  GraphicsHelper.DrawLineInvert( g, StartPoint.X, nTop, StartPoint.X, nBottom, Color.White );
                  GraphicsHelper.DrawLineInvert( g, point.X, nTop, point.X, nBottom, Color.White );
                  // Each horizontal line is drawn only when its Y falls inside the region, so an
                  // out-of-view auto-scale limit shows no line.
                  if( Region.Top <= ty && ty <= Region.Bottom )
                     {
                     GraphicsHelper.DrawLineInvert( g, StartPoint.X, ty, point.X, ty, Color.White );
                     }
                  if( Region.Top <= by && by <= Region.Bottom )
                     {
                     GraphicsHelper.DrawLineInvert( g, StartPoint.X, by, point.X, by, Color.White );
                     }
                  }
               }
            else
               {
               base.Draw( ctrl, point );
               }
            }
         }
      }
   }
