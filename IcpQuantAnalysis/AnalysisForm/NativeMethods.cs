using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Stands in for user32's IsWindowEnabled and EnableWindow, which the main window uses to block
    /// input while a script runs: the window found by its handle is enabled or disabled through
    /// WinForms, so the calls work where user32 is not present.
    /// </summary>
    internal static class NativeMethods
    {
        internal static bool IsWindowEnabled(IntPtr hWnd)
        {
            Control control = Control.FromHandle(hWnd);
            return control != null && control.Enabled;
        }

        internal static bool EnableWindow(IntPtr hWnd, bool enable)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            // Like the Win32 call, the result tells whether the window was disabled before.
            bool wasDisabled = !control.Enabled;
            control.Enabled = enable;
            return wasDisabled;
        }
    }
}
