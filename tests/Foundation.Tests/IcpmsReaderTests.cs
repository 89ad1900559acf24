using System;
using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class IcpmsReaderTests
    {
        [Fact]
        public void RejectsAFileWithoutTheDataFileHeader()
        {
            using (TempFolder dir = new TempFolder())
            {
                string file = dir.File("data.ms");
                using (BinaryWriter w = new BinaryWriter(File.Create(file)))
                {
                    // file number (length byte + 3 chars), then the file string (length byte + 19 chars)
                    w.Write((byte)3);
                    w.Write(Encoding.ASCII.GetBytes("200"));
                    w.Write((byte)16);
                    w.Write(Encoding.ASCII.GetBytes("GC / MS DATA FILE\0\0"));
                    w.Write(new byte[512]);
                }

                ApplicationException e = Assert.Throws<ApplicationException>(() => new IcpmsReader(file));

                Assert.Equal("Invalid data file: " + file, e.Message);
            }
        }
    }
}
