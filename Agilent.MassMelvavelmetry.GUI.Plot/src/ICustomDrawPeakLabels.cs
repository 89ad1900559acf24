/*
 * Lets a caller draw the peak labels of a pane onto its Graphics surface.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    using System.Drawing;

    public interface ICustomDrawPeakLabels
    {
        void Draw(Pane pane, Graphics g);
    }
}
