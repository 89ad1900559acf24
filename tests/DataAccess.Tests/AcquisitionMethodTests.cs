using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using SampleData;
using Xunit;

namespace DataAccess.Tests
{
    public class AcquisitionMethodTests
    {
        private const string Method =
            "<method><timeSegments>" +
            "<timeSegment><index>1</index><startTime>0</startTime><isDataSaved>true</isDataSaved><scanSegments><scanSegment>" +
            "<scanType>MRM</scanType><ionPolarity>Positive</ionPolarity><ionMode>ESI</ionMode><scanElements>" +
            "<scanElement><index>1</index><compoundName>A</compoundName><isISTD>false</isISTD><ms1LowMz>100.1</ms1LowMz><ms2LowMz>50.2</ms2LowMz>" +
            "<fragmentor>90</fragmentor><collisionEnergy>12</collisionEnergy><dwell>50</dwell><ms1Res>Unit</ms1Res><ms2Res>Unit</ms2Res></scanElement>" +
            "</scanElements></scanSegment></scanSegments></timeSegment>" +
            "<timeSegment><index>2</index><startTime>5</startTime><isDataSaved>true</isDataSaved><scanSegments/></timeSegment>" +
            "</timeSegments></method>";

        [Fact]
        public void ReadsTheTimeSegmentsAndScansOfTheMethodInASample()
        {
            using (SampleFolder sample = new SampleFolder())
            {
                string methodDir = Path.Combine(sample.AcqData, "Acq.m");
                Directory.CreateDirectory(methodDir);
                File.WriteAllText(Path.Combine(methodDir, "AcquisitionMethod192_1.xml"), Method);
                AcquisitionMethod method = new AcquisitionMethod();

                using (AcquisitionMethodReader reader = new AcquisitionMethodReader(method))
                {
                    reader.ReadFromSample(sample.Path);
                }

                ITimeSegment[] segments = method.GetTimeSegments();
                Assert.Equal(2, segments.Length);
                Assert.Equal(5.0, segments[0].EndTime);
                Assert.Equal(double.MaxValue, segments[1].EndTime);
                IScanElement mrm = Assert.Single(method.GetScans(MSScanType.MRM));
                Assert.Equal(90.0, mrm.FragmentorVoltage);
                Assert.Equal(12.0, mrm.CollisionEnergy);
                Assert.Equal(IonPolarity.Positive, mrm.IonPolarity);
            }
        }

        [Fact]
        public void ASampleWithoutAcquisitionDataHasNoMethod()
        {
            using (SampleFolder sample = new SampleFolder())
            {
                Directory.Delete(sample.AcqData);

                ApplicationException e = Assert.Throws<ApplicationException>(() => AcquisitionMethod.GetAcquisitionMethodFilePath(sample.Path));

                Assert.StartsWith("Cannot find the acquisition data directory", e.Message);
            }
        }
    }
}
