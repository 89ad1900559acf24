/*
 * Holds the element names of a Devices.xml entry; when the devices file is written, a new entry's
 * children are filled in by a switch over these names, which throws on a child whose name has no
 * case there.
 */
namespace Agilent.MassMelvavelmetry.Acquisition
{
    ///<summary>
    /// Constants used in the Devices.xml file. 
    /// </summary>
    public static class DevicesConstants
    {
        public const string DeviceID = "DeviceID";
        public const string DeviceName = "Name";
        public const string ModelNumber = "ModelNumber";
        /// <summary>
        /// Used with the Name element to find an existing entry to merge into; an entry without
        /// this element matches by Name alone.
        /// </summary>
        public const string OrdinalNumber = "OrdinalNumber";
        public const string SerialNumber = "SerialNumber";
        public const string DeviceType = "Type";
        public const string StoredDataType = "StoredDataType";
        public const string Delay = "Delay";
        public const string DisplayName = "DisplayName";
    }
}
