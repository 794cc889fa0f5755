/*
 * Checks how Bliss2DataBuilder decodes device messages made of a fixed header followed by
 * length-framed, tagged records. It also checks how the builder handles bad buffers, parses device
 * addresses, and round-trips measures through JSON with their merge rules. Each test builds its
 * bytes from Header and Record and reads the result back from a fresh builder.
 */
using System;
using System.Linq;
using GarlaVia;
using Xunit;

namespace GarlaVia.Tests
{
    public class Bliss2Tests
    {
        /// <summary>
        /// Starts every message in these tests. Its first 15 bytes alone are enough for
        /// WithMeasures, and the Bliss2Mode.Manual it carries is expected back as the measured
        /// mode.
        /// </summary>
        static readonly byte[] Header =
        {
            0x57, 0xAA, 0x01, 12, 0x01, 0x02, 0x00, 0xD7, 45, 0xC5, 3, 1, (byte)Bliss2Mode.Manual, 0x00, 0xC8, 0x01
        };

        /// <summary>
        /// Frames a record as a two-byte big-endian length, then the tag, then the content. The
        /// length counts the tag plus the content, so Record(0x0E, x) gives 00 02 0E x, and 300
        /// content bytes would give a length of 01 2D.
        /// </summary>
        static byte[] Record(byte tag, params byte[] content) =>
            new[] { (byte)((content.Length + 1) >> 8), (byte)(content.Length + 1), tag }.Concat(content).ToArray();

        [Fact]
        public void DecodesDeviceState()
        {
            // Tag 0x99 is not asserted on, yet the test still expects a full result with that
            // record present.
            var message = Header
                .Concat(Record(0x01, 0, 0x18, 0x12, 0x26, 0x10, 0x30, 0x05))
                .Concat(Record(0x07, (byte)Bliss2Mode.Auto, 0x00, 0xBE, 0x00))
                .Concat(Record(0x0B, 0x00, 0xC8, 0x00, 3, 0x07, 0x30))
                .Concat(Record(0x0D, (byte)'L', (byte)'i', (byte)'v'))
                .Concat(Record(0x0E, (byte)Bliss2Season.Summer))
                .Concat(Record(0x0F, 0x85))
                .Concat(Record(0x16, 11))
                .Concat(Record(0x1A, 2, 0x01, 0x2C, 0x00, 0x32))
                .Concat(Record(0x1B, (byte)Bliss2PowerSupply.Cable, (byte)Bliss2PowerSupply.Battery))
                .Concat(Record(0x99, 0))
                .ToArray();

            var data = new Bliss2DataBuilder().WithDeviceState(message, "Europe/Rome").Build();

            Assert.Equal(258, data.Nonce);
            Assert.Equal(new DateTime(2026, 12, 18, 10, 30, 5), data.Timestamp);
            Assert.Equal(215, data.Measures.Temperature.Value.Temperature);
            Assert.Equal(5, data.Measures.BatteryLevel);
            Assert.Equal("ON", data.Measures.Status);
            Assert.Equal(Bliss2Mode.Manual, data.Measures.Mode);
            Assert.Equal(1, data.Measures.SetPoint.Value.Preset);
            Assert.Equal(Bliss2PowerSupply.Battery, data.Measures.PowerSupplyDetected);
            Assert.Equal(Bliss2Mode.Auto, data.Settings.Primary.Mode);
            Assert.Equal(190, data.Settings.Primary.ManualSetPoint.Temperature);
            // Only one decoded day may hold set points: Single fails if the 0x0B record yields
            // none or several.
            var day = data.Settings.AutomaticSchedule.Days.Single(d => d.SetPoints.Length > 0);
            Assert.Equal((3, 7, 30, 200), (day.Day, day.SetPoints[0].Hour, day.SetPoints[0].Minute, day.SetPoints[0].SetPoint.Temperature));
            Assert.Equal("Liv", data.Settings.Name);
            Assert.Equal(Bliss2Season.Summer, data.Settings.Season);
            Assert.Equal(-5, data.Settings.TemperatureOffset);
            Assert.True(data.Settings.Brightness.IsAuto);
            Assert.Equal((300, 50), (data.Settings.Block.Max.Temperature, data.Settings.Block.Min.Temperature));
            Assert.Equal(Bliss2PowerSupply.Cable, data.Settings.PowerSupplySet);
        }

        [Fact]
        public void ExpiredTimerIsDropped()
        {
            // Build must still return data here, because .Settings is read from it directly. Only
            // the timer is expected to be dropped.
            var timer = new byte[] { 0x00, 0xC8, 0x00, 0x01, 0x01, 0x20, 0x08, 0x00, (byte)Bliss2Mode.Off, 0, 0, 0, 1 };
            var message = Header.Concat(Record(0x08, timer)).ToArray();

            var settings = new Bliss2DataBuilder().WithDeviceState(message, "Europe/Rome").Build().Settings;

            Assert.Null(settings.ManualTimer);
        }

        [Fact]
        public void MalformedMessagesFail()
        {
            // The length field claims 9 bytes of tag plus content but only 2 follow, so Build is
            // expected to return null rather than throw.
            var truncated = Header.Concat(new byte[] { 0x00, 0x09, 0x0E, 0x01 }).ToArray();

            Assert.Null(new Bliss2DataBuilder().WithDeviceState(truncated, null).Build());
            // A 14-byte buffer is one byte short of the 15-byte header prefix that the JSON test
            // feeds in successfully.
            Assert.Throws<ArgumentException>(() => new Bliss2DataBuilder().WithMeasures(new byte[14]));
            Assert.Throws<ArgumentException>(() => new Bliss2DataBuilder().ParseAutomaticSchedule(new byte[6]));
        }

        [Fact]
        public void ParsesDeviceAddresses()
        {
            // Two five-byte groups. Each address string is expected to be the hex of its group's
            // last four bytes, so 00 01 0A 0B 0C gives 010A0B0C.
            var addresses = new Bliss2DataBuilder().ParseDevices(new byte[] { 0, 1, 0xA, 0xB, 0xC, 0, 2, 1, 2, 3 });

            Assert.Equal(new[] { "010A0B0C", "02010203" }, addresses.Select(a => a.ToString()));
        }

        [Fact]
        public void MeasuresRoundTripThroughJsonAndMerge()
        {
            var measures = new Bliss2DataBuilder().WithMeasures(Header.Take(15).ToArray()).Build().Measures;
            // Set so that the JSON round trip carries a timestamp, which the merge checks below
            // read through Timestamp.Value.
            measures.Timestamp = new DateTime(2026, 1, 1, 12, 0, 0);

            var read = Bliss2Measures.Deserialize(measures.Serialize());

            Assert.True(read.IsCompleted);
            Assert.Equal(measures.ToString(), read.ToString());

            var temperature = new Bliss2Measures { Timestamp = read.Timestamp, Temperature = read.Temperature };
            var humidity = new Bliss2Measures { Timestamp = read.Timestamp.Value.AddMilliseconds(300), Humidity = 50 };
            // These two timestamps are 300 ms apart, inside the 500 ms window, and a
            // temperature-only measure may merge with a humidity-only one.
            Assert.True(temperature.CanBeMerged(humidity, 500));
            // At the same gap, a second temperature, even a default one, is expected to be
            // refused.
            Assert.False(temperature.CanBeMerged(new Bliss2Measures { Timestamp = humidity.Timestamp, Temperature = default(Bliss2Temperature) }, 500));
            temperature.UpdateFrom(humidity);
            Assert.Equal(50, temperature.Humidity);
        }
    }
}
