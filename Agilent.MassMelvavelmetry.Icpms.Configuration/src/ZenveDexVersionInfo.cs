using System.Text;
using VersionInterfaces;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Provides the MH assembly version information for user.
    /// </summary>
    public class ZenveDexVersionInfo
    {
        /// <summary>
        /// The private constructor leaves only the static members usable.
        /// </summary>
        private ZenveDexVersionInfo()
        { 
        }

        /// <summary>
        /// Get SIVersion through the general interface
        /// </summary>
        public static ISIVersion SIVersion
        {
            get
            {
                // A new SIVersion is created on every access; nothing is cached.
                SIVersion siVersion = new SIVersion();
                return siVersion;
            }
        }

        /// <summary>
        /// Get the full version number
        /// </summary>
        public static string DetailVersionNumber
        {
            get
            {
                ISIVersion version = SIVersion;
                StringBuilder versionNumber = new StringBuilder();
                versionNumber.AppendFormat("{0}.{1}.{2}.{3}.{4}",
                                           version.VersionCharacter, version.FileMajorPart,
                                           version.FileMinorPart, version.FileBuildPart,
                                           version.FilePrivatePart);
                return versionNumber.ToString();
            }
        }
    }
}
