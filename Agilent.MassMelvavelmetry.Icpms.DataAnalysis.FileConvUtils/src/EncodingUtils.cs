/*
 * Chooses the program's text encoding: Shift_JIS when the operating system language is Japanese,
 * otherwise Windows-1252. The language comes from WMI, or from the installed UI culture when WMI
 * throws NotImplementedException. Both encodings use empty replacement fallbacks, so unmappable
 * characters are dropped rather than replaced.
 */
using System;
using System.Text;
using System.Management;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class EncodingUtils
    {
        //Get default Encoding library.
        public static Encoding GetDefaultEncoding()
        {
            bool japaneseOSFlg = false;

            // Only NotImplementedException is caught; any other WMI exception reaches the caller.
            try
            {
                ManagementClass managementClass =
                    new ManagementClass("Win32_OperatingSystem");

                ManagementObjectCollection moc = managementClass.GetInstances();
                // Any instance reporting 1041 sets the flag, and later instances never clear it.
                foreach (ManagementObject mo in moc)
                {
                    //OSLanguage=1041 is Japanese
                    if ((UInt32)mo["OSLanguage"] == 1041)
                    {
                        japaneseOSFlg = true;
                    }
                }
            }
            catch (NotImplementedException)
            {
                // Mono has no WMI: the installed UI language stands for the OS language.
                japaneseOSFlg = System.Globalization.CultureInfo.InstalledUICulture.LCID == 1041;
            }
            if (japaneseOSFlg)
            {
                return Encoding.GetEncoding("Shift_JIS",
                    new EncoderReplacementFallback(""),
                    new DecoderReplacementFallback(""));
            }
            
            return Encoding.GetEncoding("Windows-1252",
                new EncoderReplacementFallback(""),
                new DecoderReplacementFallback(""));
        }
    }
}
