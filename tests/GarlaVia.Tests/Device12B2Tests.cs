/*
 * Tests the 12B2 serializer's byte form, the JSON form of Device12B2Data, the event validation
 * rules and the BLE header encoder. Sample builds a configuration with a weekly clock event, a
 * yearly astro event, three daily events of different kinds, one input and one actuator. Tests
 * that need a configuration call it for a fresh copy and then alter it. Byte round trips are
 * judged by comparing JsonSupport output before and after, so any field the bytes lose or change
 * fails the test.
 */
using System;
using System.Linq;
using GarlaVia;
using Xunit;

namespace GarlaVia.Tests
{
    public class Device12B2Tests
    {
        /// <summary>
        /// Returns a new instance on every call, so tests can change it freely. The input and the
        /// actuator hold their settings as JSON strings in Configuration.
        /// </summary>
        static Device12B2Data Sample() => new Device12B2Data
        {
            LocationType = CoordinateType.ZipCode,
            Country = CountryType.Italy,
            ZipCode = "20",
            TimezoneOffset = 1f,
            Timezone = TimezoneType.Europe,
            WeeklyEvents = new[]
            {
                new Device12B2WeeklyEvent
                {
                    Model = Device12B2ModelType.Clock, WeekDays = new[] { WeekDay.Monday, WeekDay.Friday },
                    Event = new Device12B2ClockEvent { Type = EventType.On, Time = new TimeSpan(7, 30, 0) }
                }
            },
            YearlyEvents = new[]
            {
                new Device12B2YearlyEvent
                {
                    StartDate = new DateTime(1970, 3, 1), EndDate = new DateTime(1970, 10, 31),
                    Event = new Device12B2AstroEvent { Type = EventType.Off, Offset = -10 }
                }
            },
            DailyEvents = new[]
            {
                new Device12B2DailyEvent
                {
                    Date = new DateTime(1970, 12, 25),
                    Event = new Device12B2CyclicEvent
                    {
                        Start = new TimeSpan(8, 0, 0), Stop = new TimeSpan(18, 0, 0),
                        PulseDuration = TimeSpan.FromMinutes(2), PauseDuration = TimeSpan.FromSeconds(30)
                    }
                },
                new Device12B2DailyEvent
                {
                    Date = new DateTime(1970, 1, 6),
                    Event = new Device12B2PulseEvent { Time = new TimeSpan(12, 0, 0), PulseDuration = TimeSpan.FromSeconds(20) }
                },
                new Device12B2DailyEvent
                {
                    Date = new DateTime(1970, 8, 15),
                    Event = new Device12B2RandomEvent { Start = new TimeSpan(20, 0, 0), Stop = new TimeSpan(23, 0, 0) }
                }
            },
            Inputs = new[]
            {
                new PlantDevice
                {
                    Configuration = JsonSupport.Serialize(new Device1YP2As12B2InputConfiguration
                    {
                        Index = 1,
                        Button1 = new Device1YP2As12B2InputButtonConfiguration { Channel = 1, Function = 5, FunctionTime = 10 },
                        Button2 = new Device1YP2As12B2InputButtonConfiguration { Channel = 2, Function = 1 }
                    })
                }
            },
            Actuators = new[]
            {
                new PlantDevice { Address = "01:02:03:04:05:06", Configuration = JsonSupport.Serialize(new Device1321As12B2ActuatorConfiguration { Index = 2 }) }
            }
        };

        [Fact]
        public void ConfigurationWithEventsOfEachKindRoundTripsThroughBytes()
        {
            var serializer = new Device12B2Serializer();
            var data = Sample();
            // An astro off pulse, and the 29th of February as a yearly event's end and a daily event's date.
            ((Device12B2AstroEvent)data.YearlyEvents.First().Event).PulseDuration = TimeSpan.FromSeconds(30);
            // This chained assignment gives the yearly event's end and the second daily event's
            // date the same day.
            data.YearlyEvents.First().EndDate = data.DailyEvents.ElementAt(1).Date = new DateTime(1972, 2, 29);
            // A pulse and a cyclic event with no pulse duration.
            data.DailyEvents = data.DailyEvents.Concat(new[]
            {
                new Device12B2DailyEvent { Date = new DateTime(1970, 5, 1), Event = new Device12B2PulseEvent { Time = new TimeSpan(6, 0, 0) } },
                new Device12B2DailyEvent { Date = new DateTime(1970, 5, 2), Event = new Device12B2CyclicEvent { Start = new TimeSpan(6, 0, 0), Stop = new TimeSpan(7, 0, 0), PauseDuration = TimeSpan.FromMinutes(1) } }
            }).ToArray();

            var bytes = serializer.Serialize(data, NfcCommand.UpdateProgram, null);
            var read = (Device12B2Data)serializer.Deserialize(bytes, "12B2");

            // Comparing the JSON forms catches any field the bytes drop, including the added pulse
            // durations and the altered dates.
            Assert.Equal(JsonSupport.Serialize(data), JsonSupport.Serialize(read));
            Assert.IsType<Device12B2AstroEvent>(read.YearlyEvents.Single().Event);
            // Daily events must come back in written order with their concrete types, with the two
            // appended events last.
            Assert.Equal(new[] { typeof(Device12B2CyclicEvent), typeof(Device12B2PulseEvent), typeof(Device12B2RandomEvent), typeof(Device12B2PulseEvent), typeof(Device12B2CyclicEvent) },
                read.DailyEvents.Select(e => e.Event.GetType()));
        }

        [Theory]
        [InlineData(CountryType.Usa, "Arizona", "Phoenix")]
        [InlineData(CountryType.Mexico, null, "Chihuahua")]
        public void CityRoundTripsThroughBytesAsItsCoordinates(CountryType country, string state, string city)
        {
            var serializer = new Device12B2Serializer();
            var data = Sample();
            data.Country = country;
            data.CityState = state;
            data.City = city;
            // With the zip code and the offset cleared, only the country, state and city name the
            // location.
            data.ZipCode = null;
            data.TimezoneOffset = null;

            var read = (Device12B2Data)serializer.Deserialize(serializer.Serialize(data, NfcCommand.UpdateProgram, null), "12B2");

            // The reader must map the stored location back to the same named city. It must also
            // report ZipCode as the location type, which Sample set and the test leaves unchanged.
            Assert.Equal((CoordinateType.ZipCode, country, state, city), (read.LocationType, read.Country.Value, read.CityState, read.City));
        }

        [Fact]
        public void PinAndNegativeTimezoneOffsetRoundTripThroughBytes()
        {
            var serializer = new Device12B2Serializer();
            var data = Sample();

            var withPin = serializer.Serialize(data, NfcCommand.UpdateProgram, "1234");
            // The four digits of "1234" are expected two per byte, 0x12 then 0x34, at offsets 18
            // and 19.
            Assert.Equal(new byte[] { 0x04, 0x02, 0x12, 0x34 }, withPin.Skip(16).Take(4));
            Assert.True(((Device12B2Data)serializer.Deserialize(withPin, "12B2")).IsPinEnabled);

            data.TimezoneOffset = -3f;
            // The two-argument overload is used here, and a negative offset must survive it.
            var read = serializer.Deserialize(serializer.Serialize(data, null));
            Assert.Equal(-3f, read.TimezoneOffset);
        }

        [Fact]
        public void InnerRepresentationKeepsKeysAndDevices()
        {
            var serializer = new Device12B2Serializer();
            var data = Sample();
            // Kept so that the replacement input still carries the same button configuration JSON.
            var input = data.Inputs[0];
            data.Inputs = new[] { new PlantDevice { Tag = "1YP2", Handle = Guid.NewGuid().ToString(), Address = "0A:0B:0C:0D:0E:0F", FirmwareVersion = 258, Configuration = input.Configuration } };
            data.Actuators = new[] { new PlantDevice { Tag = "1321", Handle = Guid.NewGuid().ToString(), Address = "01:02:03:04:05:06", FirmwareVersion = 3 } };
            data.HardwareAddress = "AA:BB:CC:DD:EE:FF";
            data.DeviceHandle = Guid.NewGuid().ToString();
            data.Keys = new[]
            {
                new PlantKey
                {
                    // A 16-byte master secret, Base64-encoded as PlantKey.Secret holds it.
                    Type = KeyType.Master, Handle = Guid.NewGuid().ToString(), DeviceHandle = data.DeviceHandle, DeviceButtonHandle = Guid.NewGuid().ToString(),
                    Secret = Convert.ToBase64String(new byte[16] { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5, 6 }), Index = 3
                }
            };

            // Both representation flags are set. The read-back JSON must match, so this form must
            // carry keys, handles, tags, hardware addresses and firmware versions as well as the
            // program.
            var read = serializer.Deserialize(serializer.Serialize(data, null, toWriteRepresentation: true, toInnerRepresentation: true));

            Assert.Equal(JsonSupport.Serialize(data), JsonSupport.Serialize(read));
        }

        [Fact]
        public void CalendarUpdateHoldsClockAndLegalTime()
        {
            var bytes = new Device12B2Serializer().Serialize(Sample(), NfcCommand.UpdateCalendar, null);

            // Only the length, the first byte and the last two bytes are pinned; the bytes in
            // between go unchecked.
            Assert.Equal(9, bytes.Length);
            Assert.Equal(2, bytes[0]);
            Assert.Equal(new byte[] { 3, 2 }, bytes.Skip(7));
        }

        [Fact]
        public void ConfigurationRoundTripsThroughJson()
        {
            // This is the JSON form of the data, separate from the serializer's byte form.
            var json = Sample().Serialize();
            var read = Device12B2Data.Deserialize(json);

            Assert.Equal(json, read.Serialize());
            // The weekly event's concrete type must survive JSON, not just its fields.
            Assert.IsType<Device12B2ClockEvent>(read.WeeklyEvents.Single().Event);
            Assert.True(read.IsValid());
        }

        [Fact]
        public void RejectsBadInput()
        {
            var serializer = new Device12B2Serializer();

            // Empty data cannot be written, and the two-byte buffer starting 0x42 is refused.
            Assert.Throws<ArgumentException>(() => serializer.Serialize(new Device12B2Data(), null));
            Assert.Throws<ArgumentException>(() => serializer.Deserialize(new byte[] { 0x42, 0 }));
            // Reading under model tag 1321 raises InvalidOperationException rather than
            // ArgumentException.
            Assert.Throws<InvalidOperationException>(() => serializer.Deserialize(new byte[] { 3, 2 }, "1321"));
            // FromBuffer refuses offset 10 into 20 bytes. An AstroOnPulse function with every
            // other field left at its default cannot be converted.
            Assert.Throws<ArgumentException>(() => Device12B2EventParams.FromBuffer(new byte[20], 10));
            Assert.Throws<ArgumentException>(() => new Device12B2EventParams { Function = (byte)Device12B2Function.AstroOnPulse }.ToDevice12B2Event());
        }

        [Fact]
        public void EventRulesRejectInvalidEvents()
        {
            // An offset combined with an astro correction is refused, and so is a correction of 31
            // on its own.
            Assert.False(new Device12B2AstroEvent { Offset = 10, AstroCorrection = 5 }.IsValid());
            Assert.False(new Device12B2AstroEvent { AstroCorrection = 31 }.IsValid());
            // A pulse of 1:30 is refused while the longer 1:59 passes.
            Assert.False(new Device12B2PulseEvent { PulseDuration = new TimeSpan(0, 1, 30) }.IsValid());
            Assert.True(new Device12B2PulseEvent { PulseDuration = new TimeSpan(0, 1, 59) }.IsValid());
            // A cyclic window that wraps past midnight, from 22:00 to 02:00, is invalid.
            Assert.False(new Device12B2CyclicEvent { Start = new TimeSpan(22, 0, 0), Stop = new TimeSpan(2, 0, 0) }.IsValid());
            // Latitude 80 on a LatLng location makes the whole configuration invalid.
            Assert.False(new Device12B2Data { LocationType = CoordinateType.LatLng, Latitude = 80, Longitude = 0, TimezoneOffset = 0 }.IsValid());
        }

        [Fact]
        public void BleHeaderCarriesPayloadFacts()
        {
            var encoder = new Device12B2Encoder { Key = new PlantKey { Secret = Convert.ToBase64String(Enumerable.Range(1, 16).Select(x => (byte)x).ToArray()) } };
            var payload = new byte[] { 1, 2, 3, 4, 5 };
            var counter = new byte[] { 0, 0, 0, 7 };

            // Source 2 is cast from a plain number; only its trip through the header is checked.
            var header = encoder.Encode12B2Header(payload, counter, (Device12B2Source)2, "1234");
            var unsigned = encoder.Encode12B2Header(payload, counter, (Device12B2Source)2, "1234", skipSignature: true);
            var info = encoder.Decode12B2Header(header);

            Assert.Equal((Device12B2Source)2, info.Source);
            Assert.True(info.IsPinEnabled);
            Assert.Equal(5, info.PayloadLength);
            Assert.Equal(Device12B2Encoder.Crc32(payload), info.Crc32);
            // The pin 1234 is stored as a 16-bit number at offset 2.
            Assert.Equal(1234, BitUtils.GetInt16(header, 2, true));
            // Skipping the signature leaves the first 14 bytes unchanged, so the signature fills
            // the rest and must not be all zero.
            Assert.Equal(unsigned.Take(14), header.Take(14));
            Assert.NotEqual(new byte[4], header.Skip(14));
            // Encoding the same inputs twice must give identical bytes.
            Assert.Equal(header, encoder.Encode12B2Header(payload, counter, (Device12B2Source)2, "1234"));
            // 0xCBF43926 is the standard CRC-32 check value for the ASCII digits 1 to 9, which
            // pins Crc32 to that variant.
            Assert.Equal(0xCBF43926u, Device12B2Encoder.Crc32(System.Text.Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void BleHeaderRejectsBadInput()
        {
            var encoder = new Device12B2Encoder();

            // A 10-byte buffer is rejected, the counter must be 4 bytes, and a negative pin is
            // refused.
            Assert.Throws<ArgumentException>(() => encoder.Decode12B2Header(new byte[10]));
            Assert.Throws<ArgumentException>(() => encoder.Encode12B2Header(new byte[1], new byte[3], default));
            Assert.Throws<ArgumentException>(() => encoder.Encode12B2Header(new byte[1], new byte[4], default, "-12"));
        }
    }
}
