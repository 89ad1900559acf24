/*
 * Provides a static path helper that the writers use to build directory and file paths.
 */
using System;

namespace Agilent.MassMelvavelmetry.Acquisition
{
    class HelperFunctions
    {
        private HelperFunctions()
        {
        }

        /// <summary>
        /// Appends one backslash when it is missing, so C:\Data becomes C:\Data\ and a path already
        /// ending in one comes back unchanged; a null argument throws.
        /// </summary>
        public static string AppendDoubleBackSlash(string DirName)
        {
            if (!DirName.EndsWith("\\"))
            {
                DirName += "\\";
            }
            return DirName;        
        }

    }
}
