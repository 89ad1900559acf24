// Stand-in for the file and folder dialogs of the native CoreDialogs.dll (ShowOpenDirectoriesDialog,
// ShowExportGraphicsFileDialog) and of comdlg32 (GetOpenFileNameW), which CoreUI and IcpQuantUiUtils call.
// ../coredialogs.c exports those entry points and calls the methods below with the structure the
// caller passed; each shows WinForms' own dialog (or DirectoriesForm for folders) and writes the
// answer back into the structure as the caller reads it. Only the fields the callers set or read
// are used. The callers' hook procedures and dialog templates (OFN_ENABLEHOOK,
// OFN_ENABLETEMPLATEHANDLE) are not called: they work on the Win32 dialog's own windows, which a
// WinForms dialog does not have.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace CoreDialogs
{
    public static class Dialogs
    {
        private const int OFN_PATHMUSTEXIST = 0x0800;
        private const int OFN_FILEMUSTEXIST = 0x1000;
        private const uint ODD_ALLOWMULTISELECT = 1u;
        private const uint ODD_DIRECTORYMUSTEXIST = 2u;

        /// <summary>OPENFILENAMEW; strings are pointers to UTF-16 text.</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OpenFileName
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public IntPtr hInstance;
            public IntPtr lpstrFilter;
            public IntPtr lpstrCustomFilter;
            public int nMaxCustFilter;
            public int nFilterIndex;
            public IntPtr lpstrFile;
            public int nMaxFile;
            public IntPtr lpstrFileTitle;
            public int nMaxFileTitle;
            public IntPtr lpstrInitialDir;
            public IntPtr lpstrTitle;
            public int Flags;
            public short nFileOffset;
            public short nFileExtension;
            public IntPtr lpstrDefExt;
            public IntPtr lCustData;
            public IntPtr lpfnHook;
            public IntPtr lpTemplateName;
            public IntPtr pvReserved;
            public int dwReserved;
            public int FlagsEx;
        }

        /// <summary>OPENDIRECTORIESDIALOG as CoreUI passes it.</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OpenDirectoriesDialog
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public uint Flags;
            public IntPtr lpstrTitle;
            public IntPtr lpstrInitialDir;
            public IntPtr lpstrExtension;
            public IntPtr lpstrFilter;
            public IntPtr lpstrFileNameLabel;
            public IntPtr lpstrFileTypeLabel;
            public IntPtr lpstrHelpFile;
            public int nHelpTopicId;
        }

        /// <summary>EXPORTGRAPHICSFILEDIALOG as IcpQuantUiUtils passes it.</summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ExportGraphicsFileDialog
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public uint Flags;
            public IntPtr lpstrTitle;
            public IntPtr lpstrInitialDir;
            public IntPtr lpstrFilter;
            public int nFilterIndex;
            public IntPtr lpstrFile;
            public float scale;
            public float width;
            public float height;
            public float dpix;
            public float dpiy;
            public IntPtr lpstrHelpFile;
            public int nHelpTopicId;
        }

        /// <summary>
        /// GetOpenFileNameW: the chosen path goes into lpstrFile (at most nMaxFile characters with
        /// its terminator), its name into lpstrFileTitle; 1 on OK, 0 on cancel or a path too long
        /// for the buffer. Without OFN_FILEMUSTEXIST a new name may be typed; lpstrDefExt is
        /// appended to a name without an extension, as the Win32 dialog does.
        /// </summary>
        public static int GetOpenFileName(IntPtr ofn)
        {
            try
            {
                OpenFileName o = (OpenFileName)Marshal.PtrToStructure(ofn, typeof(OpenFileName));
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    string title = Text(o.lpstrTitle);
                    if (!string.IsNullOrEmpty(title))
                    {
                        dialog.Title = title;
                    }
                    dialog.InitialDirectory = Folder(Text(o.lpstrInitialDir));
                    dialog.Filter = Filter(o.lpstrFilter);
                    dialog.FilterIndex = Math.Max(1, o.nFilterIndex);
                    dialog.CheckFileExists = 0 != (o.Flags & OFN_FILEMUSTEXIST);
                    dialog.CheckPathExists = 0 != (o.Flags & OFN_PATHMUSTEXIST);
                    dialog.FileName = Text(o.lpstrFile) ?? string.Empty;
                    if (DialogResult.OK != dialog.ShowDialog(Owner(o.hwndOwner)))
                    {
                        return 0;
                    }
                    string path = dialog.FileName;
                    string defaultExt = Text(o.lpstrDefExt);
                    if (!string.IsNullOrEmpty(defaultExt) && !Path.HasExtension(path))
                    {
                        path += "." + defaultExt;
                    }
                    string name = Path.GetFileName(path);
                    if (path.Length >= o.nMaxFile)
                    {
                        return 0;
                    }
                    Write(o.lpstrFile, path);
                    if (IntPtr.Zero != o.lpstrFileTitle && name.Length < o.nMaxFileTitle)
                    {
                        Write(o.lpstrFileTitle, name);
                    }
                    o.nFilterIndex = dialog.FilterIndex;
                    o.nFileOffset = (short)(path.Length - name.Length);
                    int dot = name.LastIndexOf('.');
                    o.nFileExtension = (short)(dot < 0 ? path.Length : o.nFileOffset + dot + 1);
                    Marshal.StructureToPtr(o, ofn, false);
                    return 1;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 0;
            }
        }

        /// <summary>
        /// ShowOpenDirectoriesDialog: 1 when folders were chosen, with *directories set to a new
        /// BSTR holding their full paths joined by ';'.
        /// </summary>
        public static int ShowOpenDirectoriesDialog(IntPtr dialog, IntPtr directories)
        {
            try
            {
                OpenDirectoriesDialog d = (OpenDirectoriesDialog)Marshal.PtrToStructure(dialog, typeof(OpenDirectoriesDialog));
                using (DirectoriesForm form = new DirectoriesForm(
                    Text(d.lpstrExtension),
                    0 != (d.Flags & ODD_ALLOWMULTISELECT),
                    0 != (d.Flags & ODD_DIRECTORYMUSTEXIST)))
                {
                    string title = Text(d.lpstrTitle);
                    if (!string.IsNullOrEmpty(title))
                    {
                        form.Text = title;
                    }
                    form.SetLabels(Text(d.lpstrFileNameLabel), Text(d.lpstrFileTypeLabel), Text(d.lpstrFilter));
                    form.Navigate(Text(d.lpstrInitialDir));
                    if (DialogResult.OK != form.ShowDialog(Owner(d.hwndOwner)))
                    {
                        return 0;
                    }
                    Marshal.WriteIntPtr(directories, Marshal.StringToBSTR(string.Join(";", form.Directories)));
                    return 1;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 0;
            }
        }

        /// <summary>
        /// ShowExportGraphicsFileDialog: a save dialog over the caller's '|' filter; on OK 1, with
        /// lpstrFile set to the chosen path and nFilterIndex to the chosen type. The image size,
        /// scale and pane options the native dialog offered are not shown: Flags, scale, width and
        /// height come back as they were passed.
        /// </summary>
        public static int ShowExportGraphicsFileDialog(IntPtr dialog)
        {
            try
            {
                ExportGraphicsFileDialog d = (ExportGraphicsFileDialog)Marshal.PtrToStructure(dialog, typeof(ExportGraphicsFileDialog));
                using (SaveFileDialog save = new SaveFileDialog())
                {
                    string title = Text(d.lpstrTitle);
                    if (!string.IsNullOrEmpty(title))
                    {
                        save.Title = title;
                    }
                    save.InitialDirectory = Folder(Text(d.lpstrInitialDir));
                    save.Filter = (Text(d.lpstrFilter) ?? string.Empty).TrimEnd('|');
                    save.FilterIndex = Math.Max(1, d.nFilterIndex);
                    save.FileName = Text(d.lpstrFile) ?? string.Empty;
                    if (DialogResult.OK != save.ShowDialog(Owner(d.hwndOwner)))
                    {
                        return 0;
                    }
                    d.lpstrFile = Marshal.StringToCoTaskMemUni(save.FileName);
                    d.nFilterIndex = save.FilterIndex;
                    Marshal.StructureToPtr(d, dialog, false);
                    return 1;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 0;
            }
        }

        private static IWin32Window Owner(IntPtr handle)
        {
            return IntPtr.Zero == handle ? null : Control.FromHandle(handle);
        }

        /// <summary>
        /// The folder a dialog starts in: the one given, or the current folder, as in the Win32
        /// dialogs (WinForms' own would start in its last or desktop folder).
        /// </summary>
        private static string Folder(string folder)
        {
            return string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? Environment.CurrentDirectory : folder;
        }

        private static string Text(IntPtr text)
        {
            return IntPtr.Zero == text ? null : Marshal.PtrToStringUni(text);
        }

        /// <summary>Writes the text and its terminating zero.</summary>
        private static void Write(IntPtr buffer, string text)
        {
            char[] chars = (text + "\0").ToCharArray();
            Marshal.Copy(chars, 0, buffer, chars.Length);
        }

        /// <summary>
        /// A Win32 filter (description and pattern pairs, each ended by a zero, the list by a
        /// second zero) in WinForms' form, "description|pattern|...".
        /// </summary>
        private static string Filter(IntPtr filter)
        {
            StringBuilder result = new StringBuilder();
            if (IntPtr.Zero == filter)
            {
                return string.Empty;
            }
            int offset = 0;
            while (true)
            {
                string part = Marshal.PtrToStringUni(new IntPtr(filter.ToInt64() + offset));
                if (string.IsNullOrEmpty(part))
                {
                    break;
                }
                if (0 < result.Length)
                {
                    result.Append('|');
                }
                result.Append(part);
                offset += (part.Length + 1) * 2;
            }
            return result.ToString();
        }
    }
}
