using System;
using System.IO;

namespace Obmezo.Utilities
{
    /// <summary>
    /// Provides methods for directory management
    /// </summary>
    public class xDirectory
    {
        /// <summary>
        /// Copy a list of directories or the content of an entire directory from one location to another
        /// </summary>
        /// <param name="SourcePath">Optional beginning string of a path</param>
        /// <param name="DestinationPath">Optional beginning string of a path</param>
        /// <param name="Overwrite">Overwrite a file with the same name</param>
        public static void Copy(string SourcePath, string DestinationPath, bool Overwrite)
        {
            // Leading and trailing spaces are trimmed from both paths before they are used.
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()), null, null, Overwrite);
        }

        /// <summary>
        /// Copy a list of directories or the content of an entire directory from one location to another
        /// </summary>
        /// <param name="SourcePath">Optional beginning string of a path</param>
        /// <param name="DestinationPath">Optional beginning string of a path</param>
        /// <param name="SourceFileFilter">Optional beginning string of a file name to match</param>
        /// <param name="Overwrite">Overwrite a file with the same name</param>
        public static void Copy(string SourcePath, string DestinationPath, string SourceFileFilter, bool Overwrite)
        {
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()), null, SourceFileFilter, Overwrite);
        }

        /// <summary>
        /// Copy a list of directories or the content of an entire directory from one location to another
        /// </summary>
        /// <param name="SourcePath">Optional beginning string of a path</param>
        /// <param name="DestinationPath">Optional beginning string of a path</param>
        /// <param name="SourceDirectoryFilter">Optional beginning string of a folder path to match</param>
        /// <param name="SourceFileFilter">Optional beginning string of a file name to match</param>
        /// <param name="Overwrite">Overwrite a file with the same name</param>
        public static void Copy(string SourcePath, string DestinationPath, string SourceDirectoryFilter, string SourceFileFilter, bool Overwrite)
        {
            Copy(new DirectoryInfo(SourcePath.Trim()), new DirectoryInfo(DestinationPath.Trim()), SourceDirectoryFilter, SourceFileFilter, Overwrite);
        }

        /// <summary>
        /// Copy a list of directories or the content of an entire directory from one location to another
        /// </summary>
        /// <param name="SourceDirectory">A DirectoryInfo object for this process to scan</param>
        /// <param name="DestinationDirectory">A DirectoryInfo object for this process to copy to</param>
        /// <param name="Overwrite">Overwrite a file with the same name</param>
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, bool Overwrite)
        {
            Copy(SourceDirectory, DestinationDirectory, null, null, Overwrite);
        }

        /// <summary>
        /// Copy a list of directories or the content of an entire directory from one location to another
        /// </summary>
        /// <param name="SourceDirectory">A DirectoryInfo object for this process to scan</param>
        /// <param name="DestinationDirectory">A DirectoryInfo object for this process to copy to</param>
        /// <param name="SourceFileFilter">Optional beginning string of a file name to match</param>
        /// <param name="Overwrite">Overwrite a file with the same name</param>
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, string SourceFileFilter, bool Overwrite)
        {
            Copy(SourceDirectory, DestinationDirectory, null, SourceFileFilter, Overwrite);
        }

        /// <summary>
        /// Copy a list of directories or the content of an entire directory from one location to another
        /// </summary>
        /// <param name="SourceDirectory">A DirectoryInfo object for this process to scan</param>
        /// <param name="DestinationDirectory">A DirectoryInfo object for this process to copy to</param>
        /// <param name="SourceDirectoryFilter">Optional beginning string of a folder path to match</param>
        /// <param name="SourceFileFilter">Optional beginning string of a file name to match</param>
        /// <param name="Overwrite">Overwrite a file with the same name</param>
        public static void Copy(DirectoryInfo SourceDirectory, DirectoryInfo DestinationDirectory, string SourceDirectoryFilter, string SourceFileFilter, bool Overwrite)
        {
            DirectoryInfo[] DirectoryList;
            FileInfo[] FileList;

            // The file filter is a GetFiles search pattern, so wildcards such as "*.xml" apply.
            if (SourceFileFilter != null)
                FileList = SourceDirectory.GetFiles(SourceFileFilter.Trim());
            else
                FileList = SourceDirectory.GetFiles();

            // The directory filter is applied again at every level, so subfolders that do not
            // match are skipped with all of their contents.
            if (SourceDirectoryFilter != null)
                DirectoryList = SourceDirectory.GetDirectories(SourceDirectoryFilter.Trim());
            else
                DirectoryList = SourceDirectory.GetDirectories();

            // The destination is created before recursing, so child folders always have a parent
            // to be created in.
            if (!DestinationDirectory.Exists)
                DestinationDirectory.Create();

            // The source listings are taken before anything is written, and each subfolder is
            // copied depth-first.
            foreach (DirectoryInfo Directory in DirectoryList)
                Copy(Directory, new DirectoryInfo(DestinationDirectory.FullName + @"\" + Directory.Name), SourceDirectoryFilter, SourceFileFilter, Overwrite);

            // When Overwrite is false, CopyTo throws IOException on the first file that already
            // exists, and any remaining files are not copied.
            foreach (FileInfo File in FileList)
                File.CopyTo(DestinationDirectory.FullName + @"\" + File.Name, Overwrite);
        }
    }
}
