using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The WM_COPYDATA message data (Win32 layout): dwData carries the command code, lpData the
    /// cbData bytes the sender passes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal class COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }
}
