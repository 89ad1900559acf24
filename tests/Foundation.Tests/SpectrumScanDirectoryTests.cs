using System;
using System.IO;
using Agilent.MassMelvavelmetry.Acquisition;
using Xunit;

namespace Foundation.Tests
{
    public class SpectrumScanDirectoryTests
    {
        [Fact]
        public void TheScanRecordHoldsTheTotalOfTheSpectrum()
        {
            using (TempFolder dir = new TempFolder())
            {
                Type type = typeof(LCDataWriter).Assembly.GetType("Agilent.MassMelvavelmetry.Acquisition.SpectrumScanDirectory");
                object directory = Activator.CreateInstance(type, dir.Path);
                type.GetMethod("SetDeviceInfo").Invoke(directory, new object[] { "DAD", 1, 1 });
                type.GetMethod("AddSpectrum").Invoke(directory, new object[] { 0.5, 2.0, 200.0, new[] { 1.0, 2.0, 3.0 } });
                type.GetMethod("Close").Invoke(directory, null);

                using (BinaryReader r = new BinaryReader(File.OpenRead(dir.File("DAD1.sd"))))
                {
                    // The last record (80 bytes): scan ID, scan time, then the total.
                    r.BaseStream.Seek(-80 + 4 + 8, SeekOrigin.End);
                    Assert.Equal(6.0, r.ReadDouble());
                }
            }
        }
    }
}
