using System;
using System.Threading;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace DataAnalysis.Tests
{
    public class BaseUtilitiesTests
    {
        [Fact]
        public void EnumDisplayTextComesFromItsResource()
        {
            // An enum of DACoreDefinitions, text from its resources.
            Assert.Equal("Seven point", BaseUtilities.GetEnumString(DetectionFilteringType.SevenPoint));
            // Short form and casing; the value's name when not localized (read back with Enum.Parse).
            Assert.Equal("tic", BaseUtilities.GetEnumString(ChromType.TotalIon, DataValueType.DisplayValue,
                StringType.ShortNamePreferred, StringCasing.Lower, true));
            Assert.Equal("MINUTES", BaseUtilities.GetEnumString(DataUnit.Minutes, DataValueType.None,
                StringType.None, StringCasing.AllCaps, true));
            Assert.Equal("SevenPoint", BaseUtilities.GetEnumString(DetectionFilteringType.SevenPoint, false));
        }

        [Fact]
        public void MethodPathIsRecognisedByItsFolderExtensions()
        {
            Assert.True(CoreUtilities.IsDataDirMethod(@"C:\data\run1.d\DA.m"));
            Assert.False(CoreUtilities.IsDataDirMethod(@"C:\methods\quant.m"));
            Assert.Throws<ArgumentException>(() => CoreUtilities.IsDataDirMethod(@"C:\methods\quant"));
        }

        [Fact]
        public void EventHelperFiresEveryHandler()
        {
            object seenSender = null;
            int calls = 0;
            EventHandler handlers = (s, e) => { seenSender = s; calls++; };
            handlers += (s, e) => calls++;
            EventHelper.FireEventSynchronously(handlers, this, EventArgs.Empty);
            Assert.Same(this, seenSender);
            Assert.Equal(2, calls);

            EventHandler failing = (s, e) => { throw new InvalidOperationException("handler"); };
            Assert.Throws<InvalidOperationException>(() => EventHelper.FireEventSynchronously(failing, this, EventArgs.Empty));

            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                EventHandler async = (s, e) => done.Set();
                EventHelper.FireEventAsynchronously(async, new object[] { this, EventArgs.Empty });
                Assert.True(done.WaitOne(5000));
            }
        }
    }
}
