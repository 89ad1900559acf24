namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Element type of SystemInfoItemCollection; nothing reads members of it, so it holds none.
    /// </summary>
    public class SystemInfoItem
    {
    }
}
