using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class IniFileTests
    {
        [Fact]
        public void ReadsBackWhatItWroteAndTheDefaultForAMissingKey()
        {
            using (TempFolder dir = new TempFolder())
            {
                string ini = dir.File("method.ini");

                Assert.NotEqual(0u, IcpIniFile.WritePrivateProfileString("PCS,1", "_METHPATH$", @"C:\ICPCHEM\1\METHODS", ini));
                Assert.NotEqual(0u, IcpIniFile.WritePrivateProfileString("PCS,1", "_SECURITY", "1", ini));

                Assert.Equal(@"C:\ICPCHEM\1\METHODS", IcpIniFile.GetPrivateProfileString("pcs,1", "_methpath$", "", ini));
                Assert.Equal("none", IcpIniFile.GetPrivateProfileString("PCS,1", "_DATAPATH$", "none", ini));
                Assert.Equal("none", IcpIniFile.GetPrivateProfileString("PCS", "_METHPATH$", "none", ini));
                Assert.Equal(1u, IcpIniFile.GetPrivateProfileInt("PCS,1", "_SECURITY", -1, ini));
                // A negative default reaches the caller as the unsigned API returns it.
                Assert.Equal(uint.MaxValue, IcpIniFile.GetPrivateProfileInt("PCS,1", "_MISSING", -1, ini));
            }
        }

        [Fact]
        public void ListsTheKeysOfASectionAndDeletesAKeyWrittenAsNull()
        {
            using (TempFolder dir = new TempFolder())
            {
                string ini = dir.File("runtype.ini");
                File.WriteAllText(ini, "[Runtype]\r\nType1 = CalBlk\r\nType2 = Sample\r\n\r\n[Sample]\r\nTypeNo = 101\r\n");

                Assert.Equal(new[] { "Type1", "Type2", "" }, IcpIniFile.GetPrivateProfileKeyList("Runtype", "", ini));

                IcpIniFile.WritePrivateProfileString("Runtype", "type1", null, ini);

                Assert.Equal(new[] { "Type2", "" }, IcpIniFile.GetPrivateProfileKeyList("Runtype", "", ini));
                Assert.Equal(101u, IcpIniFile.GetPrivateProfileInt("Sample", "TypeNo", 0, ini));
            }
        }

        [Fact]
        public void SecurityIsOnOnlyWhenTheGenIstSaysOne()
        {
            using (TempFolder dir = new TempFolder())
            {
                IcpGenIst genIst = new IcpGenIst(dir.File("ICPGEN.IST"));
                Assert.False(genIst.IsSecurityOn());

                genIst.SetPCS1String("_SECURITY", "1");
                genIst.QCMdFile = "default.qc.xml";

                Assert.True(genIst.IsSecurityOn());
                Assert.Equal("default.qc.xml", new IcpGenIst(dir.File("icpgen.ist")).QCMdFile);
            }
        }

        [Fact]
        public void TheGenIstIsReadFromTheFolderAsNamedWhenALowerCasedTwinStandsBeside()
        {
            using (TempFolder dir = new TempFolder())
            {
                Directory.CreateDirectory(dir.File("Host/ICPEXE"));
                File.WriteAllText(dir.File("Host/ICPEXE/icpgen.ist"), "[PCS,1]\r\n_LIBPATH$=" + dir.File("Host/lib") + "\r\n");
                // The lower-cased copy that the queue host makes of a home path, under a spelling
                // that the folder lists before the install.
                foreach (string twin in new[] { "host", "HOST", "hOST", "hosT", "HoSt", "hOsT" })
                {
                    Directory.CreateDirectory(dir.File(twin + "/filemessaging"));
                    if (!Directory.GetDirectories(dir.Path)[0].EndsWith("Host")) break;
                }

                Assert.Equal(dir.File("Host/lib"), new IcpGenIst(dir.File(@"Host\ICPEXE\ICPGEN.IST")).LibPath);
            }
        }

        [Fact]
        public void RuntypeIniFindsTheRunTypeOfAMeasuredNumber()
        {
            using (TempFolder dir = new TempFolder())
            {
                int smlNum = 201, calNum = 351, blNum = 451;
                List<SampleRuntypeItem> items = new List<SampleRuntypeItem>();
                items.Add(new SampleRuntypeItem(0, "Sample", "Sample", true, "", ref smlNum, ref calNum, ref blNum));
                items.Add(new SampleRuntypeItem(1, "CalBlk", "Blank", false, "", ref smlNum, ref calNum, ref blNum));
                items.Add(new SampleRuntypeItem(2, "MySpike", "Spike", true, "S", ref smlNum, ref calNum, ref blNum));
                items[2].SetReferenceSample(0);

                RuntypeIni runtypeIni = new RuntypeIni(dir.File("runtype.ini"));
                runtypeIni.CreateRuntypeIni(items);

                Assert.Equal("CalBlk", runtypeIni.GetRuntypeNameMatched(301));
                Assert.Equal("MySpike", runtypeIni.GetRuntypeNameMatched(201));
                Assert.Equal("", runtypeIni.GetRuntypeNameMatched(999));
                Assert.Equal(new[] { "Type1", "Type2", "Type3", "Type4", "" }, runtypeIni.GetRuntypeKeyList());
                Assert.Equal("101", IcpIniFile.GetPrivateProfileString("MySpike", "RefSmplID", "", dir.File("runtype.ini")));
            }
        }
    }
}
