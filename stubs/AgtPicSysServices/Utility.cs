// Stands in for the platform's system-services COM type library (AGTPICSYSSERVICESLib), of which
// the LC data writer (Agilent.MassMelvavelmetry.Acquisition) calls only Utility.GetSchemasDefaultFolder.
using System.IO;

namespace AGTPICSYSSERVICESLib
{
    public interface IUtility
    {
        /// <summary>
        /// The folder that holds the data file schemas and templates (Devices.xsd,
        /// devices_example.xml).
        /// </summary>
        string GetSchemasDefaultFolder();
    }

    public interface Utility : IUtility
    {
    }

    /// <summary>
    /// Here the schemas folder is the folder the program's assemblies are in.
    /// </summary>
    public class UtilityClass : Utility
    {
        public string GetSchemasDefaultFolder()
        {
            return Path.GetDirectoryName(typeof(UtilityClass).Assembly.Location);
        }
    }
}
