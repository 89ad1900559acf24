using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace IcpPanes.Tests
{
    /// <summary>
    /// The mouse as the user moves it over a plot: the control's own mouse events, which the
    /// panes' event manipulators receive through their event context.
    /// </summary>
    internal static class Ui
    {
        private static void Raise(Control control, string method, Point at, MouseButtons button, int clicks)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, clicks, at.X, at.Y, 0) });
            Application.DoEvents();
        }

        internal static void Move(Control control, Point at)
        {
            Raise(control, "OnMouseMove", at, MouseButtons.None, 0);
        }

        internal static void Click(Control control, Point at, MouseButtons button = MouseButtons.Left)
        {
            Move(control, at);
            Raise(control, "OnMouseDown", at, button, 1);
            Raise(control, "OnMouseUp", at, button, 1);
        }

        internal static void Drag(Control control, Point from, Point to)
        {
            Move(control, from);
            Raise(control, "OnMouseDown", from, MouseButtons.Left, 1);
            for (int i = 1; i <= 4; i++)
            {
                Point p = new Point(from.X + (to.X - from.X) * i / 4, from.Y + (to.Y - from.Y) * i / 4);
                Raise(control, "OnMouseMove", p, MouseButtons.Left, 0);
            }
            Raise(control, "OnMouseUp", to, MouseButtons.Left, 1);
        }

        /// <summary>The point of the control where the pane draws the data point (x, y).</summary>
        internal static Point At(Pane pane, double x, double y)
        {
            return pane.PanePointToControlPoint(pane.DataToPoint(x, y));
        }
    }
}
