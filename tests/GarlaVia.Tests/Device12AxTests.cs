/*
 * Tests the 12Ax NFC serializer's byte layout and round trips, the city lookup in
 * DeviceGeoUtilities, and the Device7051Data validation rules. Round trips are judged by comparing
 * JsonSupport output before and after. The model tag passed to Deserialize can change how the same
 * bytes are read.
 */
using System;
using System.Linq;
using GarlaVia;
using Xunit;

namespace GarlaVia.Tests
{
    public class Device12AxTests
    {
        [Fact]
        public void NfcBlockRoundTrips()
        {
            // Has one astro, one clock and one pulse event, together with a holiday program, so
            // each kind of event list gets written.
            var data = new Device12AxData
            {
                LocationType = CoordinateType.ZipCode,
                Country = CountryType.France,
                ZipCode = "75",
                Holiday = new HolidayProgram { MonthOff = 8, DayOff = 1, MonthOn = 8, DayOn = 20 },
                AstroEvents = new[] { new AstroEvent { Channel = 2, Type = EventType.On, Days = new[] { WeekDay.Monday, WeekDay.Sunday }, Offset = -15 } },
                ClockEvents = new[] { new ClockEvent { Type = EventType.Off, Days = new[] { WeekDay.Tuesday }, Time = new TimeSpan(22, 45, 0) } },
                PulseEvents = new[] { new PulseEvent { Channel = 2, Days = new[] { WeekDay.Saturday }, Time = new TimeSpan(6, 5, 0), Duration = 9 } }
            };
            var serializer = new Device12AxSerializer();

            var bytes = serializer.Serialize(data, serializer.GetNfcCommand(data), null);
            var read = serializer.Deserialize(bytes, "12A2");

            // The expected size reads as 22 fixed bytes plus 4 bytes for each of the three events.
            Assert.Equal(22 + 3 * 4, bytes.Length);
            Assert.Equal(JsonSupport.Serialize(data), JsonSupport.Serialize(read));
            // Read as 12A1, the pulse event written on channel 2 comes back on channel 1.
            Assert.Equal(1, ((Device12AxData)serializer.Deserialize(bytes, "12A1")).PulseEvents.Single().Channel);
            // A calendar update keeps the program of the buffer it starts from.
            var calendar = serializer.Serialize(data, NfcCommand.UpdateCalendar, null, bytes);
            Assert.Equal(JsonSupport.Serialize(data), JsonSupport.Serialize(serializer.Deserialize(calendar, "12A2")));
        }

        [Fact]
        public void NorthAmericanCityTravelsAsCoordinates()
        {
            var data = new Device12AxData { LocationType = CoordinateType.ZipCode, Country = CountryType.Usa, CityState = "Massachusetts", City = "Boston" };
            var serializer = new Device12AxSerializer();

            // The location is a city rather than a zip code. Byte 10 is expected to hold the
            // manual-country marker, and reading back resolves Boston at 42, -71.
            var bytes = serializer.Serialize(data, NfcCommand.UpdateProgram, "1234");
            var read = (Device12AxData)serializer.Deserialize(bytes);

            Assert.Equal(DeviceGeoUtilities.CountryManualValue, bytes[10]);
            Assert.Equal((CountryType.Usa, "Boston", 42, -71), (read.Country.Value, read.City, read.Latitude.Value, read.Longitude.Value));
            // The pin "1234" given to Serialize comes back as IsPinEnabled.
            Assert.True(read.IsPinEnabled);
        }

        [Fact]
        public void RejectsBadInput()
        {
            var serializer = new Device12AxSerializer();

            // Buffers of fewer than 22 bytes are rejected, and so is a 22-byte buffer whose last
            // byte is 2.
            Assert.Throws<ArgumentNullException>(() => serializer.Deserialize(new byte[21]));
            Assert.Throws<ArgumentNullException>(() => serializer.Deserialize(new byte[22].Select((b, i) => i == 21 ? (byte)2 : b).ToArray()));
            // A zip-code location with no zip code, city or country cannot be encoded.
            Assert.Throws<InvalidOperationException>(() => serializer.Serialize(new Device12AxData { LocationType = CoordinateType.ZipCode }, NfcCommand.UpdateProgram, null));
            // Data belonging to another device type is refused rather than encoded.
            Assert.Throws<ArgumentNullException>(() => serializer.Serialize(new Device7051Data(), NfcCommand.UpdateProgram, null));
        }

        [Fact]
        public void GeoLookupTakesFirstExactMatch()
        {
            // Coordinates are whole degrees. The pair 31, -87 matches no city and yields null.
            Assert.Equal("Boston", DeviceGeoUtilities.GetCityByLocation(42, -71).City);
            Assert.Equal("Los Angeles", DeviceGeoUtilities.GetCityByLocation(34, -118).City);
            Assert.Null(DeviceGeoUtilities.GetCityByLocation(31, -87));
            Assert.Equal(44, DeviceGeoUtilities.GetCityByName(CountryType.Canada, null, "Toronto").Latitude);
            // Passing Ontario as the state makes the name lookup fail, where a null state found
            // Toronto.
            Assert.Null(DeviceGeoUtilities.GetCityByName(CountryType.Canada, "Ontario", "Toronto"));
        }

        [Fact]
        public void SmartTimerBlockValidation()
        {
            Assert.True(new Device7051Data().IsValid());
            // With function W, superior 10 and hysteresis 2, an inferior threshold of 6 is
            // rejected while 5 passes.
            Assert.False(new Device7051Data { Function = Device7051Function.W, SuperiorThreshold = 10, Hysteresis = 2, InferiorThreshold = 6 }.IsValid());
            Assert.True(new Device7051Data { Function = Device7051Function.W, SuperiorThreshold = 10, Hysteresis = 2, InferiorThreshold = 5 }.IsValid());
            // A single field out of range fails the whole check: a hysteresis of 160, a delay of
            // 301 deciseconds, or an undefined function value.
            Assert.False(new Device7051Data { Hysteresis = 160 }.IsValid());
            Assert.False(new Device7051Data { DelayTime = new SmartTimerTime(301, SmartTimerScale.Decisecond) }.IsValid());
            Assert.False(new Device7051Data { Function = (Device7051Function)42 }.IsValid());
        }
    }
}
