/*
 * Manual-integration mouse handling for data-analysis plots. The box-zoom, shift and stretch
 * factories return the DA-specific manipulators. The mouse handlers add peak and pane selection
 * and a double-click extract request around the base behaviour. A double-click flag, set by
 * OnMouseDoubleClick and cleared by OnMouseDown and at the end of OnMouseUp, stops the button
 * release that completes a double-click from also selecting peaks or panes. Each method writes
 * Enter and Finish trace lines, with the Finish line written from finally blocks where present so
 * it appears even on early return or exception.
 */
using System;
using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
    {
    /// <summary>
    /// The event vmanipulator
    /// </summary>
    class DAPlotManuanIntegrationEventManipulator : ManualIntegrationEventManipulator
        {

        // Trace Category Bases
        private const string CatBase = "DAPlotManuanIntegrationEventManipulator";
        /// <summary>
        /// Prefixed categories let Enter, Finish and Verbose trace lines be told apart in the
        /// output.
        /// </summary>
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;


        /// <summary>
        /// True between a double-click and the end of the next OnMouseUp.
        /// </summary>
        private bool    m_doubleClick;

        internal DAPlotManuanIntegrationEventManipulator( IEventContext context, IManualIntegration manualIntegration ) : base( context, manualIntegration )
            {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - Constructor", CatEnter );
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - Constructor", CatFinish );
            }

      /// <summary>
      /// The return value is computed before the finally block runs, so the Finish trace follows
      /// object creation.
      /// </summary>
      protected override BoxZoomEventManipulator CreateBoxZoomEventManipulator()
         {
         try
            {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - CreateBoxZoomEventManipulator", CatEnter );
            return new DAPlotBoxZoomEventManipulator( EventContext );
            }
         finally
            {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - CreateBoxZoomEventManipulator", CatFinish );
            }
         }

        protected override EventManipulator CreateShiftEventManipulator( Axis axis, System.Drawing.Point startPoint )
            {
            try
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - CreateShiftEventManipulator", CatEnter );
                return new DAPlotShiftEventManipulator( EventContext, axis, startPoint );
                }
            finally
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - CreateShiftEventManipulator", CatFinish );
                }
            }

        protected override EventManipulator CreateStretchEventManipulator( Axis axis, System.Drawing.Point startPoint )
            {
            try
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - CreateStretchEventManipulator", CatEnter );
                return new DAPlotStretchEventManipulator( EventContext, axis, startPoint );
                }
            finally
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - CreateStretchEventManipulator", CatFinish );
                }
            }

        /// <summary>
        /// Handled only for the left button without Ctrl. On a peak the extract-default event is
        /// fired with null arguments; elsewhere the clicked location is sent instead.
        /// </summary>
        public override void OnMouseDoubleClick( object sender, MouseEventArgs e )
            {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - OnMouseDoubleClick", CatEnter );
            // Set before the base call so that the following OnMouseUp sees it.
            m_doubleClick = true;

            try
                {
                base.OnMouseDoubleClick( sender, e );
                if( MouseButtons.Left == e.Button && 0 == ( Control.ModifierKeys & Keys.Control ) )
                    {
                    UIUpdateDisplayPlotControlBase plot = sender as UIUpdateDisplayPlotControlBase;
                    if( null != plot )
                        {
                        if( SelectPeakEventManipulator.IsOnPeak( plot, e.Location ) )
                            {
                            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Double click was on a peak. Send ExtractDefaultEventArgs with null", CatVerbose );
                            UIGraphicsExtractDefaultEventArgs args = new UIGraphicsExtractDefaultEventArgs( null, null );
                            plot.FireExtractDefaultEvent( args );
                            }
                        else
                            {
                            System.Diagnostics.Trace.WriteLineIf( ts.TraceVerbose, "Double click was NOT on a peak. Send ExtractDefaultEventArgs with the clicked location", CatVerbose );
                            DefaultEventManipulator.SendDoubleClickExtractDefaultEvent( plot, e.Location, true );
                            }
                        }
                    }
                }
            finally
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - OnMouseDoubleClick", CatFinish );
                }

            }

        public override void OnMouseDown( object sender, MouseEventArgs e )
            {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - OnMouseDown", CatEnter );
            // Any new press starts a fresh gesture, so a stale double-click state cannot suppress
            // the next click's selection.
            m_doubleClick = false;

            try
                {
                base.OnMouseDown( sender, e );
                if( MouseButtons.Left == e.Button )
                    {
                    PlotControl plot = sender as PlotControl;
                    if( plot != null )
                        {
                        // A left press clears all selections on the plot after the base handler
                        // has run.
                        DefaultEventManipulator.ClearAllSelections( plot );
                        }
                    }
                }
            finally
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - OnMouseDown", CatFinish );
                }
            }

        public override void OnMouseUp( object sender, MouseEventArgs e )
            {
            System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Enter - OnMouseUp", CatEnter );
            try
                {
                // Read once before any handling; base.OnMouseUp runs only at the end, so the
                // selection decisions use the drag state at release time.
                bool dragging = Dragging;
                UIUpdateDisplayPlotControlBase plot = sender as UIUpdateDisplayPlotControlBase;

                // Pane selection runs for every button, but only for a plain click, not after a
                // drag or a double-click.
                if( null != plot && !dragging && !m_doubleClick )
                    DAPlotEventManipulatorBase.SelectPanes( plot, e, false );

                if( !dragging && MouseButtons.Left == e.Button && !m_doubleClick )
                    {
                    HitTestInfo hit = plot.HitTest( e.Location );
                        if( null != hit )
                        {
                        if( HitTestType.PlotArea == hit.Type && null != hit.Pane )
                            {
                                // Ctrl toggles the peaks under the point, and Shift adds them to
                                // the current selection.
                                bool toggle = ( 0 != ( Control.ModifierKeys & Keys.Control ) );
                                bool append = ( 0 != ( Control.ModifierKeys & Keys.Shift ) );
                                // The same point is passed as both corners, so only peaks at the
                                // click location are selected.
                                SelectPeakEventManipulator.SelectPeaks( hit.Pane, e.Location, e.Location, toggle, append );
                            }
                        }
                    }
                base.OnMouseUp( sender, e );
                }
            finally
                {
                System.Diagnostics.Trace.WriteLineIf( ts.TraceInfo, "Finish - OnMouseUp", CatFinish );
                // Cleared in finally so the flag cannot outlive this release, even if selection
                // throws.
                m_doubleClick = false;
                }
            }
      
        }
    }
