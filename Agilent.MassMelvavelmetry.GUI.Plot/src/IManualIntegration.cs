/*
 * Callback for manual peak integration by the mouse, with start, rubber-band and end steps and a
 * hit test for the point under the cursor.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    using System.Drawing;
    using System.Windows.Forms;

    public interface IManualIntegration
    {
        void EndIntegration(Pane pane, Point startPoint, Point point, Keys modifierKeys);
        /// <summary>
        /// Both this method and EndIntegration receive the start point again with the current point
        /// and the modifier keys, so an implementer need not keep it.
        /// </summary>
        Point[] GetRubberBandPoints(Pane pane, Point startPoint, Point point, Keys modifierKeys);
        ManualIntegrationType HitTest(Pane pane, Point point);
        void StartIntegration(Pane pane, Point point, Keys modifierKeys);
    }
}
