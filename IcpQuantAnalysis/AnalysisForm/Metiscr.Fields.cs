using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // The fields of the credits window that Metiscr.cs uses. Its embedded picture is not in the
    // tree: imgdata is a blank 1x1 placeholder image.
    public partial class Metiscr
    {
        private IContainer components = null;
        private Timer m_timer;
        private Bitmap m_bitmap;
        private Stream m_stream;
        private int m_x;
        private int m_y;
        private int m_pos;
        private bool m_vert;

        private const string imgdata = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=";
    }
}
