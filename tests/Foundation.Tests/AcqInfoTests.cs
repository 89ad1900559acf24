using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class AcqInfoTests
    {
        [Fact]
        public void ReadsTheLevelMethodAndIstdLevelOfADataFolder()
        {
            using (TempFolder data = new TempFolder())
            {
                File.WriteAllText(data.File("lvlinfo.icp"), "[LevelInfo]\r\nLevel=3\r\n[MethInfo]\r\nMethPath=C:\\ICPCHEM\\1\\METHODS\\CAL.M\r\n");
                // data.std: a 32-byte tag and a count; a negative count names the level whose
                // internal standard concentrations are used.
                using (BinaryWriter w = new BinaryWriter(File.Create(data.File("data.std"))))
                {
                    byte[] tag = new byte[32];
                    Encoding.ASCII.GetBytes("ISTD LIST").CopyTo(tag, 0);
                    w.Write(tag);
                    w.Write(-2);
                }

                IcpDataAdditionalInfoAccess info = new IcpDataAdditionalInfoAccess(data.Path);

                Assert.Equal(3, info.CalLevel);
                Assert.Equal(@"C:\ICPCHEM\1\METHODS\CAL.M", info.MethPath);
                Assert.True(info.UseIstdConcInLenel);
                Assert.Equal(2, info.IstdConcLevel);
                Assert.Empty(info.TunePath);
            }
        }
    }
}
