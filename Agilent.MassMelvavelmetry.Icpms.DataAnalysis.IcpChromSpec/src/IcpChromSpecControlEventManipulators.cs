/*
 * Handles mouse input on a chromatogram/spectrum plot control, with a default mode and an
 * annotation mode built on it. The default manipulator turns autoscale on when the middle button
 * is released over a pane. A right-button drag starting in a pane's plot and axis region clears
 * that pane's autoscale and hands the drag to a newly pushed box-zoom manipulator. The annotation
 * manipulator records the mouse position on each move and hit-tests it against the pane's comments
 * to pick an add or delete cursor. On left release it adds or deletes a comment depending on which
 * cursor is current. Comments live in the plot's CommentDictionary under a key built from file
 * path, tune step, selected ion and pane type. Deletion uses the comment index stored by the last
 * hit test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

using Agilent.MassMelvavelmetry.EventManipulating;
using Agilent.MassMelvavelmetry.EventManipulating.Model;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class IcpChromSpecDefaultEventManipulator : DefaultEventManipulatorBase
    {
        /// <summary>
        /// Kept so OnDragStart can build a box-zoom manipulator on the same event context.
        /// </summary>
        private EventContext m_eventContext;
        private IcpChromSpecControl m_plot;

        public IcpChromSpecDefaultEventManipulator(EventContext eventContext, IcpChromSpecControl plotControl)
            : base(eventContext)
        {
            m_eventContext = eventContext;
            m_plot = plotControl;
        }

        /// <summary>
        /// Only a middle-button release over a pane's plot area whose PlotData is present sets
        /// AutoScale on the whole control. The base handler still runs afterwards for every
        /// release.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            HitTestInfo hitInfo = m_plot.HitTest(e.Location);
            if (hitInfo != null && HitTestType.PlotArea == hitInfo.Type)
            {
                if (hitInfo.Pane != null)
                {
                    Pane pane = hitInfo.Pane;
                    PlotData pd = pane.PlotData as PlotData;
                    if (pd != null)
                    {
                        if (e.Button == MouseButtons.Middle)
                        {
                            m_plot.AutoScale = true;
                        }
                    }
                }
            }

            base.OnMouseUp(sender, e);
        }

        /// <summary>
        /// Finds the pane under the start point and builds newRc, the region around the pane's plot
        /// area and its axes, in control coordinates, so it can be tested against the start point.
        /// </summary>
        public override void OnDragStart(PlotControl control, Point startPoint, MouseEventArgs e)
        {
            int paneRow, paneColumn;
            control.PaneIndexFromPoint(startPoint, out paneRow, out paneColumn);
            Pane pane = control.Panes[paneRow, paneColumn];

            int xAxisHeight = pane.AxisX.Bounds.Height;
            int yAxisWidth = pane.AxisY.Bounds.Width;

            Rectangle plotAreaRectangle = pane.PlotArea.Bounds;

            // The left edge moves left by the y-axis width so the axis strip counts as part of the
            // region. For example, plot area X = 50 with axis width 40 gives 10.
            Point plotAreaLeftTop = new Point(
                                                plotAreaRectangle.X - yAxisWidth, 
                                                plotAreaRectangle.Y
                                              );

            // Pane-coordinate extents grown by both axes. For example, a 300x200 plot area with a
            // y axis 40 wide and an x axis 30 high gives (340, 230).
            Point plotAreaRightBottom = new Point(
                                                    plotAreaRectangle.Width + yAxisWidth,
                                                    plotAreaRectangle.Height + xAxisHeight
                                                    );

            Point plotAreaLeftTopTest = pane.PanePointToControlPoint(plotAreaLeftTop);

            Point plotAreaRightBottomTest = pane.PanePointToControlPoint(plotAreaRightBottom);

            Rectangle newRc = new Rectangle(plotAreaLeftTopTest.X, plotAreaLeftTopTest.Y, plotAreaRightBottomTest.X, plotAreaRightBottomTest.Y);

            // The plot area's Left and Bottom, converted to control coordinates, become the box
            // zoom's start point in place of the mouse position.
            int plotAreaRightBottomPointX = plotAreaRectangle.Left;
            int plotAreaRightBottomPointY = plotAreaRectangle.Bottom;
            Point plotAreaRightBottomPoint = pane.PanePointToControlPoint(new Point(plotAreaRightBottomPointX, plotAreaRightBottomPointY));

            //If this is right button mouse down on the plot area, and it is not hitted on the hit test area, we should do the right button 
            //events.
            //Other situations, we do the normal event, which means, basically, right button mouse down will do nothing.
            HitTestInfo hitInfo = control.HitTest(startPoint);
            // Inside the region with no element hit, any button other than right returns without
            // calling the base handler, so left and middle drags there start nothing.
            if (true == newRc.Contains(startPoint) && null == hitInfo)
            {
                if (MouseButtons.Right == e.Button)
                {
                    IcpChromSpecBoxZoomEventManipulator boxZoom = new IcpChromSpecBoxZoomEventManipulator(m_eventContext, pane);
                    if (null != boxZoom)
                    {
                        // Clears the pane's autoscale flag, pushes the box-zoom manipulator, then
                        // starts its drag at the plot area's left-bottom point.
                        SetAutoScaleFalse(pane);
                        boxZoom.Push();

                        Point newPoint = new Point(plotAreaRightBottomPoint.X, plotAreaRightBottomPoint.Y);
                        boxZoom.OnDragStart(control, newPoint, e);

                        // Returning here keeps the base handler from also handling this drag.
                        return;
                    }
                }
                else
                {
                    return;
                }
       
            }
            
            
            // Outside the region, or over a hit element, a right-button drag still clears
            // autoscale before the default handling.
            if(MouseButtons.Right == e.Button)
            {
                SetAutoScaleFalse(pane);
            }
            
            base.OnDragStart(control, startPoint, e);
        }
        
        /// <summary>
        /// Sets m_AutoScale to false in the PaneProperties found by the pane's PaneID, and returns
        /// quietly when the plot data, control or properties are null. For Target, Qualifier and
        /// TargetAndQualifier panes it also calls InterLockAutoScaleInfo with false.
        /// </summary>
        private void SetAutoScaleFalse(Pane pane)
        {
            PlotData pd = (PlotData)pane.PlotData;
            if (pd == null)
                return;

            int paneID = pd.PaneID;
            IcpChromSpecControl control = (IcpChromSpecControl)pane.PlotControl;
            if (control == null)
                return;

            PaneProperties pp =  control.GetPaneProperties(paneID);
            if (pp != null)
            {
                pp.m_AutoScale = false;
            }
            else
                return;
            if (pd.PaneType == PaneType.Target ||
                pd.PaneType == PaneType.Qualifier ||
                pd.PaneType == PaneType.TargetAndQualifier)
            {
                control.InterLockAutoScaleInfo(pd, false);
            }
        }
    
    }

    /// <summary>
    /// Annotation mode. The cursor shows whether a left click will add a comment or delete the one
    /// under the pointer.
    /// </summary>
    internal class AnnotationEventManupulator : IcpChromSpecDefaultEventManipulator
    {
        private IcpChromSpecControl m_plot;
        /// <summary>
        /// Both cursors are created once and cached. OnMouseUp compares the control's cursor to
        /// these instances by reference, so the getters must keep returning the same objects.
        /// </summary>
        private Cursor m_annotationCursor;
        private Cursor m_deleteAnnotationCursor;
        /// <summary>
        /// Last mouse position in control coordinates, written on each move and read by
        /// HitTestForDeleteComment.
        /// </summary>
        private int m_x;
        private int m_y;
        /// <summary>
        /// Index of the last comment hit in the pane's list, reset to -99 on each hit test.
        /// DeleteExistingComment deletes only when it is zero or more.
        /// </summary>
        private int m_commentIndex;

        public AnnotationEventManupulator(EventContext context, IcpChromSpecControl ctrl )
            : base(context, ctrl)
        {
            m_plot = ctrl;
        }

        /// <summary>
        /// Win32 call that returns a cursor handle, or zero when the file cannot be loaded.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
        private static extern System.IntPtr LoadCursorFromFile(string fileName);
        internal Cursor AnnotationCursor
        {
            get
            {
                if (m_annotationCursor == null)
                {
                    // The relative path is resolved against the process's current directory. When
                    // loading fails, the cursor is built from the embedded resource bytes instead.
                    System.IntPtr p = LoadCursorFromFile(@"cur/annotation_32.cur");

                    if (p != IntPtr.Zero)
                    {
                        m_annotationCursor = new Cursor(p);
                    }
                    else
                    {
                        using (MemoryStream ms = new MemoryStream(ResICPChromSpec.Annotation))
                        {
                            m_annotationCursor = new Cursor(ms);
                        }
                    }
                } 
                return m_annotationCursor; 
            }
        }

        internal Cursor DeleteAnnotationCursor
        {
            get
            {
                if (m_deleteAnnotationCursor == null)
                {
                    // Same lazy load with resource fallback as AnnotationCursor, using the delete
                    // cursor file.
                    System.IntPtr p = LoadCursorFromFile(@"cur/delete_annotation_32.cur");

                    if (p != IntPtr.Zero)
                    {
                        m_deleteAnnotationCursor = new Cursor(p);
                    }
                    else
                    {
                        using (MemoryStream ms = new MemoryStream(ResICPChromSpec.DeleteAnnotation))
                        {
                            m_deleteAnnotationCursor = new Cursor(ms);
                        }
                    }
                }
                return m_deleteAnnotationCursor;
            }
        }

        /// <summary>
        /// Null hit info leaves the cursor unchanged. In the plot area, a pane without PlotData
        /// gets the default cursor, a pointer over one of the pane's comments gets the delete
        /// cursor, and anything else gets the annotation cursor. Other areas use the base
        /// behaviour.
        /// </summary>
        protected override void SetControlCursor(PlotControl control, HitTestInfo hitTestInfo)
        {
            if (hitTestInfo == null) return;

            if (hitTestInfo.Type == HitTestType.PlotArea)
            {
                Pane pane = hitTestInfo.Pane;

                PlotData pd = pane.PlotData as PlotData;

                if (pd == null)
                {
                    control.Cursor = Cursors.Default;
                    return;
                }

                // The same four-part key is built when adding and deleting, so all three sites
                // address the same comment list.
                CommentDictionaryKey commentDictionaryKey = new CommentDictionaryKey(pd.FullPathName, pd.TuneStep, pd.SelectedIon, pd.PaneType);

                if (m_plot.CommentDictionary.ContainsKey(commentDictionaryKey))
                {
                    CommentsForOneDataFile commentForOneDtaFile;
                    bool hasOwnedComment = m_plot.CommentDictionary.TryGetValue(commentDictionaryKey, out commentForOneDtaFile);
                    if (!hasOwnedComment)
                    {
                        MessageBox.Show("Can not find a comment.");
                        return;
                    }

                    bool find = HitTestForDeleteComment(commentForOneDtaFile, pane);
                    if (find)
                    {
                        control.Cursor = this.DeleteAnnotationCursor;
                    }
                    else
                    {
                        control.Cursor = this.AnnotationCursor;
                    }
                }
                else
                {
                    control.Cursor = this.AnnotationCursor;
                }
            }
            else
            {
                base.SetControlCursor(control, hitTestInfo);
            }    
        }

        /// <summary>
        /// Stores the pointer position after base handling for the next comment hit test.
        /// </summary>
        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);
            m_x = e.Location.X;
            m_y = e.Location.Y;
        }

        /// <summary>
        /// Only a left release over a plot area with PlotData acts. The current cursor selects add
        /// or delete, and any other cursor does nothing.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(sender, e);

            if (e.Button == MouseButtons.Left)
            {
                HitTestInfo hitInfo = m_plot.HitTest(e.Location);
                if (hitInfo != null && HitTestType.PlotArea == hitInfo.Type)
                {
                    if (hitInfo.Pane != null)
                    {
                        Pane pane = hitInfo.Pane;
                        PlotData pd = pane.PlotData as PlotData;
                        if (pd == null)
                            return;

                        if (m_plot.Cursor == this.AnnotationCursor)
                        {
                            AddNewComment(e, hitInfo, pane, pd);
                        }
                        else if (m_plot.Cursor == this.DeleteAnnotationCursor)
                        {
                            DeleteExistingComment(pd);
                        }
                        
                    }
                }
            }            
        }

        /// <summary>
        /// Each comment's hit box is its measured text width in the pane title font, centred on the
        /// comment's point, and one text height tall above it. All comments are scanned, so when
        /// boxes overlap the last match in the list wins. For example, 80x16 text at control point
        /// (200,150) is hit when 160 &lt; m_x &lt; 240 and 134 &lt; m_y &lt; 150.
        /// </summary>
        private bool HitTestForDeleteComment(CommentsForOneDataFile commentsForOneDataFile, Pane pane)
        {
            List<Comment> comments = commentsForOneDataFile.CommentList;
            bool find = false;
            Point pt;
            int width;
            int height;
            string comment;
            // The Graphics is used only for text measuring and is disposed before returning.
            Graphics graphics = m_plot.CreateGraphics();
            Font font = pane.Title.Font;
            m_commentIndex = -99;
            int tempCommentIndex = 0;
            foreach (Comment aComment in comments)
            {
                comment = aComment.m_Comment;
                SizeF size = graphics.MeasureString(comment, font);

                width = (int)(size.Width / 2.0f);
                height = (int)size.Height;

              
                
                pt = pane.DataToPoint(aComment.m_X, aComment.m_Y);
                // A point below the plot area is moved to its bottom. A point above it is moved to
                // the top plus one text height, so the box's upper edge lines up with the top of
                // the plot area.
                if (pt.Y > pane.PlotArea.Bounds.Bottom)
                    pt.Y = pane.PlotArea.Bounds.Bottom; // Set comments location in canvas if it is out of canvas

                else if (pt.Y < pane.PlotArea.Bounds.Top)
                    pt.Y = pane.PlotArea.Bounds.Top + height; //Set comments location in top area if its y value is above the canvas

                Point ptt = pane.PanePointToControlPoint(pt);
                if (m_x > ptt.X - width && m_x < ptt.X + width && m_y > ptt.Y - height && m_y < ptt.Y)
                {
                    find = true;
                    m_commentIndex = tempCommentIndex;
                }
                tempCommentIndex++;
            }
            graphics.Dispose();
            return find;
        }

        /// <summary>
        /// Removes the comment at m_commentIndex from this pane's list and redraws every pane of
        /// the control. Nothing changes when the key is absent or the index is negative.
        /// </summary>
        private void DeleteExistingComment(PlotData pd)
        {
            CommentDictionaryKey commentDictKey = new CommentDictionaryKey(pd.FullPathName, pd.TuneStep, pd.SelectedIon, pd.PaneType);
            CommentsForOneDataFile commentForOneDataFile;
            if (m_plot.CommentDictionary.ContainsKey(commentDictKey))
            {
                bool hasOwnedComment = m_plot.CommentDictionary.TryGetValue(commentDictKey, out commentForOneDataFile);

                if (hasOwnedComment)
                {
                    if (m_commentIndex >= 0)
                    {
                        commentForOneDataFile.DeleteComment(m_commentIndex);

                        foreach (Pane tempPane in m_plot.Panes)
                        {
                            m_plot.DrawComment(tempPane);
                        }
                    }
                    
                }                
            }
        }

        /// <summary>
        /// Opens a modal comment dialog at the click's screen position. Cancel leaves everything
        /// unchanged. On OK the click is converted to data coordinates and appended to the key's
        /// list, creating the list and its dictionary entry for the first comment.
        /// </summary>
        private void AddNewComment(MouseEventArgs e, HitTestInfo hitTestInformation, Pane pane, PlotData pd)
        {
            Point controlPt = new Point(e.X, e.Y);
            
            Point screenPt = pane.PlotControl.PointToScreen(controlPt);

            AddDeleteCommentForm addCommentForm = new AddDeleteCommentForm(screenPt);
            // Help mapping for the dialog, disposed by the using block once the dialog has closed.
            ControlHelpMap controlHelpMap = new ControlHelpMap(addCommentForm, HelpIds.HIDD_ADD_COMMENT);
            using (controlHelpMap)
            {
                addCommentForm.ShowDialog();
                if (addCommentForm.DialogResult == DialogResult.OK)
                {
                    // Uses the release location, not the dialog position: control point to pane
                    // point, then pane point to data X and Y.
                    Point controlPoint = hitTestInformation.Pane.ControlPointToPanePoint(e.Location);
                    double chartPointX;
                    double chartPointY;
                    hitTestInformation.Pane.PointToData(controlPoint, out chartPointX, out chartPointY);

                    string comment = addCommentForm.Comment;

                    CommentDictionaryKey commentDictKey = new CommentDictionaryKey(pd.FullPathName, pd.TuneStep, pd.SelectedIon, pd.PaneType);
                    if (m_plot.CommentDictionary.ContainsKey(commentDictKey))
                    {
                        CommentsForOneDataFile commentForOneDataFile;
                        bool hasOwnedComment = m_plot.CommentDictionary.TryGetValue(commentDictKey, out commentForOneDataFile);
                        if (!hasOwnedComment)
                        {
                            MessageBox.Show("Can not add comments");
                        }
                        else
                        {
                            commentForOneDataFile.AddComment(chartPointX, chartPointY, comment);
                        }
                    }
                    else
                    {
                        CommentsForOneDataFile newCommentForOneDataFile = new CommentsForOneDataFile();
                        newCommentForOneDataFile.AddComment(chartPointX, chartPointY, comment);
                        m_plot.CommentDictionary.Add(commentDictKey, newCommentForOneDataFile);
                    }
                    
                    // Every pane is redrawn after the addition, not only the pane that was
                    // clicked.
                    foreach (Pane tempPane in m_plot.Panes)
                    {
                        m_plot.DrawComment(tempPane);
                    }                       
                }
            }
        }
    }
}
