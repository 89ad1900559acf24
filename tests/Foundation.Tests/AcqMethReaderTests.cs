using System;
using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class AcqMethReaderTests
    {
        [Fact]
        public void ReadsTheRunHeaderOfAMethodFolderAfterTheFormatCheck()
        {
            using (TempFolder meth = new TempFolder())
            {
                // run.icp: the header record (112 bytes), the library record (20 ints) at
                // libRecOffset and ten event records (182 bytes each) at eventRecOffset.
                using (BinaryWriter w = new BinaryWriter(File.Create(meth.File("run.icp"))))
                {
                    w.Write((int)AcqMode.TimeProgram);
                    w.Write(1.5f);      // oneProgTime
                    w.Write(3);         // numRepeat
                    w.Write(4.5f);      // totalAcqTime
                    w.Write(112);       // libRecOffset
                    w.Write(1);         // numEvents
                    w.Write(192);       // eventRecOffset
                    for (int i = 0; i < 4; i++) w.Write(0);         // pump, ETV, AS, ES
                    for (int i = 0; i < 3; i++) w.Write(10.0 * i);  // spRange
                    w.Write(0); w.Write(0);                         // spCpsFlag, spLogFlag
                    for (int i = 0; i < 2; i++) w.Write(0.0);       // chRange
                    for (int i = 0; i < 5; i++) w.Write(0);         // chCpsFlag, chLogFlag, setElem
                    w.Write(1);                                     // lib: isotopes
                    for (int i = 1; i < 20; i++) w.Write(0);
                    for (int e = 0; e < 10; e++)
                    {
                        w.Write(e * 2.0f);  // startTime
                        w.Write(e + 1);     // numGroup
                        w.Write(Field(@"C:\ICPCHEM\1\7500", 120));
                        w.Write(Field("NORMAL.U", 20));
                        w.Write(0);         // eventType
                        w.Write(new byte[30]);
                    }
                }

                AcqMethReader reader = new AcqMethReader(meth.Path);
                reader.ReadDataFromHeaderFile();

                Assert.Equal((int)AcqMode.TimeProgram, reader.RunHeaderRec.acqMode);
                Assert.Equal(3, reader.RunHeaderRec.numRepeat);
                Assert.Equal(20.0, reader.RunHeaderRec.spRange[2]);
                Assert.Equal(1, reader.RunLibRec.isotopes);
                Assert.Equal(10, reader.RunEventRecArray.Length);
                Assert.Equal(@"C:\ICPCHEM\1\7500", reader.RunEventRecArray[9].tunePath);
                Assert.Equal("NORMAL.U", reader.RunEventRecArray[9].tuneFile);
                Assert.Equal(10, reader.RunEventRecArray[9].numGroup);
            }
        }

        [Fact]
        public void AMissingMethodFolderIsReportedWhenTheReaderIsMade()
        {
            using (TempFolder root = new TempFolder())
            {
                string missing = root.File("NOSUCH.M");

                ApplicationException ex = Assert.Throws<ApplicationException>(() => new AcqMethReader(missing));

                Assert.Contains("NOSUCH.M", ex.Message);
            }
        }

        private static byte[] Field(string text, int width)
        {
            byte[] field = new byte[width];
            Encoding.ASCII.GetBytes(text).CopyTo(field, 0);
            return field;
        }
    }
}
