using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Utilities;
using Xunit;

namespace Framework.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void MemoryTraceListenerDumpsTheTraceAsCompressedLog()
        {
            MemoryTraceListener listener = new MemoryTraceListener(1000);
            Trace.Listeners.Add(listener);
            try
            {
                Trace.WriteLine(new string('x', 1500));
                Trace.WriteLine("marker line");
                Assert.True(MemoryTraceListener.IsActive());
                MemoryTraceListener.DumpCompressedLog();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            string path = MemoryTraceListener.LastWrittenCompressedLogFile;
            string text;
            using (StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress)))
            {
                text = reader.ReadToEnd();
            }
            File.Delete(path);
            Assert.Contains("marker line", text);
            // The oldest line went when the buffer passed its capacity.
            Assert.DoesNotContain("xxxx", text);
        }

        private enum MasterCalParam { LevelConc, Scope }

        [Fact]
        public void MasterItemsAreSetReadAndRemovedByKey()
        {
            string xml = XmlUtil.MasterRawDataCreater(string.Empty, typeof(MasterCalParam), "LevelConc", "2.5");
            xml = XmlUtil.MasterRawDataCreater(xml, typeof(MasterCalParam), "Scope", "Sample");

            Assert.Equal("2.5", XmlUtil.GetMasterXmlData(xml, "LevelConc"));
            Assert.Equal("Sample", XmlUtil.ParseXMLMethodItem(xml)["Scope"]);

            xml = XmlUtil.RemoveItemFromMasterRawData(xml, typeof(MasterCalParam), "LevelConc");
            Assert.Null(XmlUtil.GetMasterXmlData(xml, "LevelConc"));
            // No key left: the column is to be cleared.
            Assert.Equal(string.Empty, XmlUtil.RemoveItemFromMasterRawData(xml, typeof(MasterCalParam), "Scope"));
        }
    }
}
