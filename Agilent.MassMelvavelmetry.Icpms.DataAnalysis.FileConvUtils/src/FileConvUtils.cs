using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// File conversion utility library.
    /// </summary>
    public class FileConvUtils
    {
        /// <summary>
        /// Private wrapper holding the native entry points, which all return a short status and
        /// fill a caller-supplied error buffer.
        /// </summary>
        private class FileConv
        {
            //Return Value
            public const short ERROR = -1;	   // operation wasn't successful
            /// <summary>
            /// Callers compare against zero directly rather than against this constant.
            /// </summary>
            public const short NO_ERROR = 0;	   // operation was successful

            //Other Constants
            public const short CP_MSGLEN = 132;	   // minimum length for message string

            /// <summary>
            /// Strings marshal with the default ANSI conversion because no CharSet is given.
            /// </summary>
            [DllImport("FILECONV.DLL")]
            public static extern short ConvertDataTo32(string Input,
                string Output, StringBuilder ErrText);

            [DllImport("FILECONV.DLL")]
            public static extern short ConvertMethodTo32(string Input,
                string Output, StringBuilder ErrText, string lpElementDB);

            [DllImport("FILECONV.DLL")]
            public static extern short ConvertCalibTo32(string Input,
                string Output, StringBuilder ErrText);

            [DllImport("FILECONV.DLL")]
            public static extern short ConvertSeqTo32(string Input,
                string Output, StringBuilder ErrText);

            [DllImport("FILECONV.DLL")]
            public static extern short MakeISCO(string Input,
                StringBuilder TempPath, StringBuilder ErrText);

        }

        
        /// <summary>
        /// The data file under the specified ChemStation directory in the
        /// same directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">ChemStation directory path of updated data file</param>
        public static void UpdateChemStationData(string inputFullPath)
        {
            // Passing the same path as output makes the conversion overwrite in place.
            UpdateChemStationData(inputFullPath, inputFullPath);
        }

        /// <summary>
        /// The data file under the specified ChemStation directory in the specified
        /// directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">ChemStation directory path of updated data file</param>
        /// <param name="outputFullPath">The path of the save destination directory</param>
        public static void UpdateChemStationData(string inputFullPath, string outputFullPath)
        {
            // The native converter writes its error message into this buffer, so it is sized to
            // the declared minimum message length.
            StringBuilder sb = new StringBuilder(FileConv.CP_MSGLEN);

            // Any nonzero result counts as failure, not just ERROR, and the native message becomes
            // the exception text.
            if (FileConv.ConvertDataTo32(inputFullPath, outputFullPath, sb) != 0)
            {
                throw new ApplicationException(sb.ToString());
            }
        }

        /// <summary>
        /// The acquisition method under the specified ChemStation directory in the
        /// same directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">Updated acquisition method file path</param>
        public static void UpdateChemStationAcqMethod(string inputFullPath)
        {
            // Same path for input and output, so the method is updated in place.
            UpdateChemStationAcqMethod(inputFullPath, inputFullPath);
        }

        /// <summary>
        /// The acquisition method under the specified ChemStation directory in the specified
        /// directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">Updated acquisition method file path</param>
        /// <param name="outputFullPath">The path of the save destination directory</param>
        public static void UpdateChemStationAcqMethod(string inputFullPath, string outputFullPath)
        {
            StringBuilder sb = new StringBuilder(FileConv.CP_MSGLEN);

            // ElementDB file path acquisition
            IcpGenIst icpGenIst = new IcpGenIst();
            // The method converter needs the element database from the library directory; the path
            // is built here on every call.
            string elementDBPath = System.IO.Path.Combine(icpGenIst.LibPath, "element.db");

            // Unlike the other converters, this one also takes the element database path as a
            // fourth argument.
            if (FileConv.ConvertMethodTo32(inputFullPath, outputFullPath,
                sb, elementDBPath) != 0)
            {
                throw new ApplicationException(sb.ToString());
            }
        }

        /// <summary>
        /// The calibration curve file under the specified ChemStation directory in the
        /// same directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">Updated calibration curve file path</param>
        public static void UpdateChemStationCalibration(string inputFullPath)
        {
            // Same path for input and output, so the calibration file is updated in place.
            UpdateChemStationCalibration(inputFullPath, inputFullPath);
        }

        /// <summary>
        /// The calibration curve file under the specified ChemStation directory in the specified
        /// directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">Updated calibration curve file path</param>
        /// <param name="outputFullPath">The path of the save destination directory</param>
        public static void UpdateChemStationCalibration(string inputFullPath, string outputFullPath)
        {
            StringBuilder sb = new StringBuilder(FileConv.CP_MSGLEN);

            if (FileConv.ConvertCalibTo32(inputFullPath, outputFullPath, sb) != 0)
            {
                throw new ApplicationException(sb.ToString());
            }
        }

        /// <summary>
        /// The sequence file under the specified ChemStation directory in the
        /// same directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">Updated sequence file path</param>
        public static void UpdateChemStationSequence(string inputFullPath)
        {
            // Same path for input and output, so the sequence file is updated in place.
            UpdateChemStationSequence(inputFullPath, inputFullPath);
        }

        /// <summary>
        /// The sequence file under the specified ChemStation directory in the specified
        /// directory is updated with the new version.
        /// </summary>
        /// <param name="inputFullPath">Updated sequence file path</param>
        /// <param name="outputFullPath">The path of the save destination directory</param>
        public static void UpdateChemStationSequence(string inputFullPath, string outputFullPath)
        {
            StringBuilder sb = new StringBuilder(FileConv.CP_MSGLEN);

            if (FileConv.ConvertSeqTo32(inputFullPath, outputFullPath, sb) != 0)
            {
                throw new ApplicationException(sb.ToString());
            }
        }

        /// <summary>
        /// Corrected data file (DATA.MS) under the specified ChemStation directory
        /// is created. However, it is created only if ISCOR mode is ON.
        /// </summary>
        /// <param name="inputFullPath">ChemStation directory path of the corrected data file to be created</param>
        /// <param name="backupFullPath">Path to the folder containing the original data file DATA.MS backed up before creating the corrected data file</param>
        public static void CreateChemStationCorrectedData(
            string inputFullPath, out string backupFullPath)
        {
            string iscorPath = null;
            // MakeISCO writes the backup folder path into this buffer, which starts with a
            // capacity of CP_MSGLEN characters.
            StringBuilder tempPath = new StringBuilder(FileConv.CP_MSGLEN);
            StringBuilder sb = new StringBuilder(FileConv.CP_MSGLEN);

            // Assigned first so the out value is defined on every path, including the skip path.
            backupFullPath = "";

            // Determine whether the correction mode is set or not in the ISCOR.INI file.
            // If the correction mode has been set and DATA.MS exists, start the conversion process.
            //  (If in the first procedure where DATA.MS does not exist, the Top index is 0 and then 
            //   if expanded to CH, it will be incorrectly generated as DATA.CH1/CH2/CH3/CH4, so
            //   will be an exclusion procedure.)
            // -> If any of these conditions are not met, skip it.
            iscorPath = Path.Combine(inputFullPath, "iscor.ini");
            // Correction runs only when iscor.ini sets ISCOR to ON, in any letter case, and
            // data.ms already exists; without data.ms the top index is 0 and expansion would
            // wrongly produce DATA.CH1 to CH4.
            if (IcpIniFile.GetPrivateProfileString("ISCOR", "ISCOR", "", iscorPath).ToUpper() == "ON" &&
                File.Exists(Path.Combine(inputFullPath, "data.ms")) == true)
            {
                // A nonzero return is treated as failure, and sb then carries the native error
                // text.
                if (FileConv.MakeISCO(inputFullPath, tempPath, sb) != 0)
                {
                    throw new ApplicationException(sb.ToString());
                }
                // Set only after a successful conversion; when correction is skipped the caller
                // receives an empty string, never null.
                backupFullPath = tempPath.ToString();
            }
        }
    }
}
