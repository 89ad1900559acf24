/*
 * Draws the integration table grid's cells. A cell whose column is bound to an
 * AppliedIntegralPropertyDescriptor and whose value converts to true gets the configured
 * integration bitmap centred in it. Other cells whose cell or row is selected get the active back
 * and fore colors from GridConfiguration. DrawElement is the entry point for every filtered phase:
 * it runs the base class first, sends the AfterDrawImage phase to OnBeforeDrawImage, and handles
 * other phases itself. GetPhasesToFilter adds BeforeDrawImageBackground for elements that have a
 * cell context.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Draw the image.
    /// </summary>
    internal class IntegDrawFilter : GridControlDrawFilterBase
    {
        /// <summary>
        /// Grid whose Config supplies the integration bitmap.
        /// </summary>
        private IntegrationTableGridControl m_grid;
        /// <summary>
        /// Static, so all instances share both colors, and each constructor reloads them from
        /// GridConfiguration.
        /// </summary>
        private static Color activeCellBackColor;
        private static Color activeCellForeColor;

        /// <summary>
        /// Initializes a new instance of the IntegDrawFilter class.
        /// </summary>
        /// <param name="grid">m_grid</param>
        internal IntegDrawFilter(IntegrationTableGridControl grid)
        {
            this.m_grid = grid;
            IntegDrawFilter.activeCellBackColor = GridConfiguration.ActiveCellBackColor;
            IntegDrawFilter.activeCellForeColor = GridConfiguration.ActiveCellForeColor;
        }

        /// <summary>
        /// Returns true only when it drew the bitmap. A false result leaves the element to normal
        /// drawing, including any element not inside a cell.
        /// </summary>
        private bool OnBeforeDrawImage(UIElementDrawParams drawParams)
        {
            UIElement elem = drawParams.Element;
            CellUIElement cell = elem.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (null == cell)
                return false;
            UltraGridCell cl = cell.Cell;
            // The column's descriptor type, not its key, decides whether this is the
            // applied-integral column.
            System.ComponentModel.PropertyDescriptor p = cl.Column.PropertyDescriptor;

            Image image = null;
            if (p is AppliedIntegralPropertyDescriptor)
            {
                object o = cl.Value;
                // Only a true bool value shows the marker in this phase, as in
                // DrawElement, which requires true.
                if (o is bool && (bool)o)
                    image = m_grid.Config.IntegBitmap;
            }

            if (null != image)
            {
                Rectangle sourRect = new Rectangle(0, 0, image.Width, image.Height);

                Rectangle rect = elem.RectInsideBorders;
                // Centring uses integer division: a 40x20 area with a 16x16 image moves X by 20-8
                // = 12 and Y by 10-8 = 2.
                rect.X += rect.Width / 2 - sourRect.Width / 2;
                rect.Y += rect.Height / 2 - sourRect.Height / 2;
                rect.Width = sourRect.Width;
                rect.Height = sourRect.Height;
                // Shrinks the target by one pixel on every side, so the 16x16 image is drawn into
                // 14x14 at offset (13, 3).
                rect.Inflate(-1, -1); // deflate
                drawParams.DrawImage(image, rect, true, null);
                return true;
            }
            else
                return false;
        }

        #region IGridControlDrawFilter Members
        /// <summary>
        /// Highlight
        /// </summary>
        /// <param name="drawPhase">Drawing phase</param>
        /// <param name="drawParams">UIElement parameters</param>
        /// <returns>true if the element was drawn</returns>
        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // The base result is discarded; the base runs only for its own effects before this
            // class decides.
            base.DrawElement(drawPhase, ref drawParams);

            // In this phase only the image logic applies, and no highlight colors are set.
            if (DrawPhase.AfterDrawImage == drawPhase)
                return OnBeforeDrawImage(drawParams);

            UIElement elem = drawParams.Element;
            CellUIElement cell = drawParams.Element.GetAncestor(typeof(CellUIElement))
                as CellUIElement;

            if (null == cell)
                return false;

            UltraGridCell cl = cell.Cell;
            // A cell counts as active when either the cell itself or its whole row is selected.
            bool bActive = cl.Selected || cl.Row.Selected;
            string bandName = cl.Row.Band.Key;
            string clName = cl.Column.Key;
            Image image = null;
            Rectangle sourRect, destRect;

            // The DBNull test must come first because Convert.ToBoolean throws on DBNull. Here any
            // value convertible to true qualifies, such as a non-zero number.
            if (cl.Column.PropertyDescriptor is AppliedIntegralPropertyDescriptor && cl.Value != DBNull.Value && Convert.ToBoolean(cl.Value))
            {
                image = m_grid.Config.IntegBitmap;
                sourRect = new Rectangle(0, 0, image.Width, image.Height);
                destRect = elem.RectInsideBorders;
                destRect.X += destRect.Width / 2 - sourRect.Width / 2;
                destRect.Y += destRect.Height / 2 - sourRect.Height / 2;
                destRect.Width = sourRect.Width;
                destRect.Height = sourRect.Height;
                destRect.Inflate(-1, -1); // deflate

                drawParams.DrawImage(image, destRect, true, null);
                // Returning here means a marked cell never gets the active colors in this call.
                return true;
            }

            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;

            if (bActive)
            {
                backColor = IntegDrawFilter.activeCellBackColor;
                foreColor = IntegDrawFilter.activeCellForeColor;
            }

            // The back color stays Empty only when the cell is not active, and then the appearance
            // is left as it was.
            if (backColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = backColor;
                drawParams.AppearanceData.ForeColor = foreColor;
            }
            // False lets the grid go on with default drawing, using the modified appearance data.
            return false;
        }

        /// <summary>
        /// Graphic filter
        /// </summary>
        /// <param name="drawParams">UIElement parameters</param>
        /// <returns>phases to filter</returns>
        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // Starts from the base class phases and only ever adds to them.
            DrawPhase drawPhase = base.GetPhasesToFilter(ref drawParams);

            // Null when the element has no UltraGridCell context, and such elements keep just the
            // base phases.
            object dataContext = drawParams.Element.GetContext(typeof(UltraGridCell));

            if (null != dataContext)
                drawPhase |= DrawPhase.BeforeDrawImageBackground;

            return drawPhase;
        }
        #endregion
    }
}
