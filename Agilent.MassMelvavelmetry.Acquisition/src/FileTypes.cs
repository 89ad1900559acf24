namespace Agilent.MassMelvavelmetry.Acquisition
{
    /// <summary>
    /// File type codes written at the start of the chromatogram and spectrum data files; the
    /// matching directory files carry the directory codes 0x200 and 0x202.
    /// </summary>
    internal enum FileTypes
    {
        ChromatogramType1 = SharedMSConstants.FileType_ChromatogramBinary,
        SpectrumType1 = SharedMSConstants.FileType_SpectrumBinary
    }
}
