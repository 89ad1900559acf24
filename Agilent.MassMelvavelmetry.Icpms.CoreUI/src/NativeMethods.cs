using System;
using System.Runtime.InteropServices;
using System.Text;

using Agilent.MassMelvavelmetry.Icpms.CustomDlg;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Option flags of the plot print dialog.
    /// </summary>
    [Flags]
    public enum PGDFLAGS : uint
    {
        PGD_ALLPAGES = 0x0001,
        PGD_SOMEPAGES = 0x0002,
        PGD_CURRENTPAGE = 0x0004,
        PGD_COLLATE = 0x0010,
        PGD_PRINTTOFILE = 0x0020,
        PGD_UNIT_INCHES = 0x0100,
        PGD_ADJUSTTO = 0x1000,
        PGD_FITTO = 0x2000,
        PGD_FITTOSHEET = 0x4000,
        PGD_FITTOSHEETWIDTH = 0x8000
    }

    /// <summary>
    /// Win32 PRINTPAGERANGE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTPAGERANGE
    {
        public uint nFromPage;
        public uint nToPage;
    }

    /// <summary>
    /// In/out block of the plot print dialog: printer handles, options, pane layout and zoom (sizes
    /// in inches).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTGRAPHICSDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public IntPtr hDevMode;
        public IntPtr hDevNames;
        public uint Flags;
        public int nPaneRows;
        public int nPaneCols;
        public int nVisibleRows;
        public int nVisibleCols;
        public int nCopies;
        public int nPageRanges;
        public float scale;
        public float width;
        public float height;
    }

    /// <summary>
    /// In block of the directories dialog (choose one or more folders).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OPENDIRECTORIESDIALOG
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public uint Flags;
        public string lpstrTitle;
        public string lpstrInitialDir;
        public string lpstrExtension;
        public string lpstrFilter;
        public string lpstrFileNameLabel;
        public string lpstrFileTypeLabel;
        public string lpstrHelpFile;
        public int nHelpTopicId;
    }

    /// <summary>
    /// Called by the progress dialog once it is shown.
    /// </summary>
    public delegate void AnimationProgressDialogLoad();

    /// <summary>
    /// In block of the modal animation progress dialog.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ANIMATIONPROGRESSDIALOG
    {
        public int lStructSize;
        public IntPtr hwndParent;
        public AnimationType animationType;
        public string lpstrTitle;
        public string lpstrMessage;
        public AnimationProgressDialogLoad pfnLoad;
    }

    /// <summary>
    /// Win32 calls and the native dialogs (directories, plot print, animation progress) used by
    /// this assembly.
    /// </summary>
    internal static class NativeMethods
    {
        private const string CoreDialogs = "CoreDialogs.dll";

        [DllImport(CoreDialogs, CharSet = CharSet.Unicode)]
        internal static extern IntPtr CreateAnimationProgressDialog(ref ANIMATIONPROGRESSDIALOG apd);

        [DllImport(CoreDialogs)]
        internal static extern void ShowAnimationProgressDialog(IntPtr dialog);

        [DllImport(CoreDialogs)]
        internal static extern void CloseAnimationProgressDialog(IntPtr dialog);

        [DllImport(CoreDialogs)]
        internal static extern void DeleteAnimationProgressDialog(IntPtr dialog);

        [DllImport(CoreDialogs, CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ShowOpenDirectoriesDialog(ref OPENDIRECTORIESDIALOG dialog,
            [MarshalAs(UnmanagedType.BStr)] ref string directories);

        [DllImport(CoreDialogs)]
        internal static extern int PrintGraphicsDialog(ref PRINTGRAPHICSDIALOG dialog, ref PRINTPAGERANGE pageRanges, int maxPageRanges);

        [DllImport("comdlg32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetOpenFileNameW")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetOpenFileName(ref OpenFileName ofn);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetDlgItemText(IntPtr hDlg, int nIDDlgItem, string lpString);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, StringBuilder lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ScreenToClient(IntPtr hWnd, ref POINT point);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height,
            [MarshalAs(UnmanagedType.Bool)] bool repaint);

        [DllImport("hhctrl.ocx", CharSet = CharSet.Unicode, EntryPoint = "HtmlHelpW")]
        internal static extern int HtmlHelp(IntPtr hwndCaller, string file, HH_DISPLAY_COMMAND command, int data);
    }
}
