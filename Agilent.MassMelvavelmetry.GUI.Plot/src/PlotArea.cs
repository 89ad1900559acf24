/*
 * Stores the plot area's inner rectangle, as set by its owner through UpdateBounds, plus a bottom
 * margin that Bounds adds to the height. Changing the background colour repaints the pane, while
 * changing the margin resizes the panes and repaints the whole control.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;

#endregion

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class PlotArea
    {
        private Pane m_pane;
        /// <summary>
        /// Inner rectangle excluding the bottom margin; it is replaced only by UpdateBounds.
        /// </summary>
        private Rectangle m_bounds;
        private int m_bottomMargin;
        private Color m_backColor = SystemColors.Window;

        internal PlotArea(Pane pane)
        {
            m_pane = pane;
        }

        public Color BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                m_backColor = value;
                m_pane.Invalidate();
            }
        }

        public Rectangle InnerBounds
        {
            get
            {
                return m_bounds;
            }
        }

        /// <summary>
        /// A copy of the inner bounds with the margin added below. For example, inner height 200
        /// with margin 20 gives 220.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                Rectangle plotBounds = m_bounds;
                plotBounds.Height += m_bottomMargin;
                return plotBounds;
            }
        }

        public int BottomMargin
        {
            get
            {
                return m_bottomMargin;
            }
            set
            {
                m_bottomMargin = value;
                // Pane sizes are recomputed before the control repaints, so the new margin is laid
                // out before drawing.
                m_pane.PlotControl.UpdatePaneSize();
                m_pane.PlotControl.Invalidate();
            }
        }

        internal void UpdateBounds(int left, int top, int width, int height)
        {
            m_bounds = new Rectangle(left, top, width, height);
        }
    }
}
