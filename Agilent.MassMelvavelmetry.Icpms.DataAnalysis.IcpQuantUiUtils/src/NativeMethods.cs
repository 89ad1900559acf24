using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// In/out block of the native export-graphics file dialog: a save-file dialog with the image
    /// size, scale and pane options of a plot export.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct EXPORTGRAPHICSFILEDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public uint Flags;
        public string lpstrTitle;
        public string lpstrInitialDir;
        public string lpstrFilter;
        public int nFilterIndex;
        public string lpstrFile;
        public float scale;
        public float width;
        public float height;
        public float dpix;
        public float dpiy;
        public string lpstrHelpFile;
        public int nHelpTopicId;
    }

    /// <summary>
    /// The native dialogs this assembly shows.
    /// </summary>
    internal static class NativeMethods
    {
        private const string CoreDialogs = "CoreDialogs.dll";

        [DllImport(CoreDialogs, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowExportGraphicsFileDialog(ref EXPORTGRAPHICSFILEDIALOG dialog);
    }
}
