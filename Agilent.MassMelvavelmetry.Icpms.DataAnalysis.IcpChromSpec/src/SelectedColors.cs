using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The colour of the spectra drawn in one pane; the spectrum pane makes one per drawing.
    /// </summary>
    internal class SelectedColorToPlot
    {
    }

    /// <summary>
    /// Hands out the colours of the element templates laid over a spectrum, one after another,
    /// starting again after the last.
    /// </summary>
    internal class SelectedColorForElementTemplatet
    {
        private static readonly Color[] s_colors = new Color[] {
            Color.Red, Color.Blue, Color.Green, Color.Magenta, Color.DarkOrange,
            Color.DarkCyan, Color.Purple, Color.Brown };
        private int m_next;

        /// <summary>
        /// The colour for the next template added.
        /// </summary>
        internal Color NextColor()
        {
            Color color = s_colors[m_next];
            m_next = (m_next + 1) % s_colors.Length;
            return color;
        }
    }
}
