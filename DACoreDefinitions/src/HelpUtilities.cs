using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class implements the Help functions.
    /// </summary>
    public sealed class HelpUtilities
    {
        /// <summary>
        /// Get the fully qualified name of the help file if there is
        /// a help file corresponding to the current culture. Otherwise
        /// return the passed in file name.
        /// <param name="helpFileName">base help file name</param>
        /// <param name="key">Windows registry name for cd installation region</param>
        /// </summary>
        public static String GetHelpFile(String helpFileName, string key)
        {
            // Determine if a culture specific help file is available.  If there's
            // no culture specific help file use the default help file.
            String helpFile = LocateHelpFile(helpFileName);
            // LocateHelpFile returns an empty string when no file is found. The name as passed in
            // is then returned unchanged.
            if (helpFile.Length > 0)
            {
                return helpFile;
            }
            return helpFileName;
        }


        /// <summary>
        /// Show Help window
        /// </summary>
        /// <param name="parent">Reference to parent control</param>
        /// <param name="helpFileName">Help File Name</param>
        /// <param name="key">Windows registry name for cd installation region</param>
        public static void ShowHelpWindow(Control parent, String helpFileName, string key)
        {
            String helpFile = GetHelpFile(helpFileName, key);

            // After the fallback, this is empty only when the name passed in was blank.
            if (helpFile.Trim().Length > 0)
            {
                Help.ShowHelp(parent, helpFile);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("Help file not found: " + helpFileName);
            }
        }

        /// <summary>
        /// Show Help window by id
        /// </summary>
        /// <param name="parent">Reference to parent control</param>
        /// <param name="helpFileName">Help File Name</param>
        /// <param name="id">Help File ID</param>
        /// <param name="key">Windows registry name for cd installation region</param>
        public static void ShowHelpWindowById(Control parent, String helpFileName, String id, string key)
        {
            String helpFile = GetHelpFile(helpFileName, key);

            if (helpFile.Trim().Length > 0)
            {
                Help.ShowHelp(parent, helpFile, HelpNavigator.TopicId, id);
            }
            else
            {
                Trace.WriteLine("Help file not found: " + helpFileName);
            }
        }

        private static String LocateHelpFile(String fileName)
        {
            bool exists = false;
            bool notDone = true;
            String p;
            String culture;

            // The probe paths are built by plain concatenation, so this base folder is expected to
            // end with a separator.
            String dir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            CultureInfo info = Thread.CurrentThread.CurrentUICulture;

            // Check to see if a help file for the current culture exists.
            // Do it recursively up through the culture tree -- e.g. do
            // for en-US, en, and so forth.
            // This logic was pulled from Resource Manager's ResourceManager.Locate method.

            do
            {
                // The loop walks from a specific culture to its neutral parent and then to the
                // invariant culture. For example, "en-US", then "en", then "".
                culture = info.Name.Trim();
                if (culture.Length > 0)
                {
                    // For example, "<base>\en-US\app.chm" is probed first.
                    p = dir + culture + @"\" + fileName;
                    Trace.WriteLine("Probe: " + p);
                    exists = File.Exists(p);
                    if (!exists)
                    {
                        info = info.Parent;
                    }
                    else
                    {
                        notDone = false;
                    }
                }
                else
                {
                    // If we got this far help file for current culture does not exist.
                    // So probe for file in the base application directory.
                    p = dir + fileName;
                    Trace.WriteLine("Probe: " + p);
                    exists = File.Exists(p);
                    if (!exists)
                    {
                        // An empty result means that no culture folder and no base folder holds
                        // the file.
                        p = "";
                    }
                    notDone = false;
                }
            }
            while (notDone);

            Trace.WriteLine("returning " + p);
            return p;
        } // LocateHelpFile
    } // class
} // namespace
