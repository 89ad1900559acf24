namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Stands in for the acquisition system's device configuration, which the chromatogram
    /// definition editor reads when no data file is open. No instrument is configured on this
    /// machine, so there is no device information: the editors then list no devices.
    /// </summary>
    internal static class DeviceConfigInfo
    {
        internal static IBDAFileInformation GetDeviceConfigInformation()
        {
            return null;
        }
    }
}
