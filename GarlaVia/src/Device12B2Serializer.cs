/*
 * Converts a Device12B2Data configuration to and from a flat byte stream of consecutive fields,
 * each opened by a one-byte marker followed by a payload whose length depends on that marker.
 * Serialize joins the field writers in a fixed order. For the write representation it drops the
 * plain input and actuator fields. For the inner representation it appends keys, hardware address,
 * device handle and internal device slots. Deserialize walks the stream with a cursor: it reads a
 * marker, passes the payload offset to the matching Parse method and advances by the byte count
 * that method returns. Every writer and its parser must therefore agree on sizes. Static tables
 * map time zones and countries to one-byte codes in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// Each Parse method takes the offset just past its field marker, fills the shared
    /// Device12B2Data and returns how many payload bytes it consumed. Each Serialize helper returns
    /// its marker plus payload, or an empty array when it writes nothing.
    /// </summary>
    public class Device12B2Serializer : DeviceNfcSerializer
    {
        /// <summary>
        /// Maps each time zone to the single byte written after the legal-time marker.
        /// DeserializeTimezone searches by value, so codes must stay unique.
        /// </summary>
        private static readonly Dictionary<TimezoneType, byte> timezones = new Dictionary<TimezoneType, byte>
        {
            { TimezoneType.None, 1 },
            { TimezoneType.Europe, 2 },
            { TimezoneType.Brazil, 3 },
            { TimezoneType.Australia, 4 },
            { TimezoneType.Us, 5 }
        };

        /// <summary>
        /// Country codes written as the first astro-settings payload byte. Lookups in both
        /// directions use Single, so each country and each code may appear only once, and a country
        /// missing from the table throws.
        /// </summary>
        private static readonly Tuple<CountryType, byte>[] countries = new Tuple<CountryType, byte>[]
        {
            new Tuple<CountryType, byte>(CountryType.Italy, 0x01),
            new Tuple<CountryType, byte>(CountryType.Netherlands, 0x02),
            new Tuple<CountryType, byte>(CountryType.Poland, 0x03),
            new Tuple<CountryType, byte>(CountryType.Portugal, 0x04),
            new Tuple<CountryType, byte>(CountryType.Romania, 0x05),
            new Tuple<CountryType, byte>(CountryType.Sweden, 0x06),
            new Tuple<CountryType, byte>(CountryType.UnitedKingdom, 0x07),
            new Tuple<CountryType, byte>(CountryType.Austria, 0x08),
            new Tuple<CountryType, byte>(CountryType.Belgium, 0x09),
            new Tuple<CountryType, byte>(CountryType.Switzerland, 0x0A),
            new Tuple<CountryType, byte>(CountryType.CzechRepublic, 0x0B),
            new Tuple<CountryType, byte>(CountryType.Germany, 0x0C),
            new Tuple<CountryType, byte>(CountryType.Denmark, 0x0D),
            new Tuple<CountryType, byte>(CountryType.Spain, 0x0E),
            new Tuple<CountryType, byte>(CountryType.France, 0x0F),
            new Tuple<CountryType, byte>(CountryType.Hungary, 0x10),
            new Tuple<CountryType, byte>(CountryType.Usa, 0x11)
        };

        /// <summary>
        /// When the first astro payload byte equals this value, ParseAstroSettings reads latitude
        /// and longitude instead of a country and zip index. SerializeAstroSettings writes the same
        /// value for coordinates.
        /// </summary>
        const byte COORDINATES_VALUE = 0x11;

        public override Boolean CheckTag(String tag) => DeviceInfo.Is12B2FamilyTag(tag);

        public override Byte[] Serialize(
            DeviceNfc data, NfcCommand? command, String pin,
            Byte[] startingBuffer = null, Boolean toWriteRepresentation = false, Boolean toInnerRepresentation = false,
            ILogger logger = null)
        {
            // A DeviceNfc that is not Device12B2Data becomes null here. The calendar branch then
            // fails on the SyncOffset access, and the other branch throws ArgumentNullException.
            var data1230 = data as Device12B2Data;
            // A calendar update sends only the 7-byte clock field and the 2-byte legal-time field,
            // so the pin and representation flags play no part in that branch.
            return command == NfcCommand.UpdateCalendar
                ? SerializeSyncTime(data1230.SyncOffset) // 7
                    .Concat(SerializeLegalTime(data1230)) // 2
                    .ToArray()
                : Serialize(data1230, pin, toWriteRepresentation, toInnerRepresentation, logger);
        }

        /// <summary>
        /// The tag check runs before any byte is read, so a buffer tagged for another device family
        /// is rejected with InvalidOperationException.
        /// </summary>
        public override DeviceNfc Deserialize(Byte[] config, String tag = null, ILogger logger = null) =>
            !CheckTag(tag) ? throw new InvalidOperationException("Cannot deserialize data to 12B2: tag is " + tag) : Deserialize(config, logger);

        public override DeviceNfc JsonToData(String config) => JsonSupport.Deserialize<Device12B2Data>(config);

        /// <summary>
        /// Fields go out in a fixed order: clock, astro settings, legal time, PIN, then weekly,
        /// yearly and daily events. Deserialize accepts any order, but some list fields replace
        /// earlier values while others append to them.
        /// </summary>
        public Byte[] Serialize(
            Device12B2Data data, String pin,
            Boolean toWriteRepresentation = false, Boolean toInnerRepresentation = false, ILogger logger = null)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));

            // Validation runs before any byte is composed, so an invalid configuration yields an
            // exception and no partial buffer.
            if (!data.IsValid(logger)) throw new ArgumentException("Cannot serialize 12B2 configuration: invalid");

            // Compose bytes
            var buffer = SerializeSyncTime(data.SyncOffset) // 7
                .Concat(SerializeAstroSettings(data)) // 7
                .Concat(SerializeLegalTime(data)) // 2
                .Concat(SerializePin(data, pin)) // 4
                .Concat(SerializeEvents(Device12B2Field.WeeklyProg, data.WeeklyEvents, Device12B2WeeklyEvent.Size))
                .Concat(SerializeEvents(Device12B2Field.YearlyProg, data.YearlyEvents, Device12B2YearlyEvent.Size))
                .Concat(SerializeEvents(Device12B2Field.DailyProg, data.DailyEvents, Device12B2DailyEvent.Size));

            // The write representation leaves out the plain inputs and actuators fields. Every
            // other caller gets them after the three event lists, each as marker, count and 7-byte
            // entries.
            if (!toWriteRepresentation)
                buffer = buffer
                    .Concat(SerializeInputs(data)) // 1YP2
                    .Concat(SerializeActuators(data)); // 1321

            // The inner representation appends identity data that the plain fields lack, and each
            // helper contributes nothing when its source is null or empty. Because the plain
            // actuator and input fields come earlier in the stream, Deserialize appends the
            // internal entries after the plain ones.
            if (toInnerRepresentation)
                buffer = buffer
                    .Concat(SerializeInternalKeys(data.Keys))
                    .Concat(SerializeInternalHwAddress(data))
                    .Concat(SerializeInternalDeviceHandle(data))
                    .Concat(SerializeInternalActuators(data.Actuators))
                    .Concat(SerializeInternalInputs(data.Inputs));

            return buffer.ToArray();
        }

        public Device12B2Data Deserialize(Byte[] config, ILogger logger = null)
        {
            // An empty array is rejected up front; a non-empty one must start with a field marker.
            if (config != null && config.Length == 0) throw new ArgumentNullException(nameof(config));

            var data = new Device12B2Data();

            // s is the cursor: each case first moves past the marker byte, then past the payload
            // length its parser reports.
            var s = 0;
            while (s < config.Length)
            {
                // The cast does not check the byte, so an unknown marker only fails in the default
                // case.
                var type = (Device12B2Field) config[s++];
                switch (type)
                {
                    // Skips the six clock bytes written by SerializeSyncTime; the device time is
                    // not stored in the data object.
                    case Device12B2Field.DateAndTime: // skip it
                        s += 6;
                        break;
                    case Device12B2Field.AstroSettings:
                        s += ParseAstroSettings(data, config, s);
                        break;
                    // Only the time-zone code follows the marker, so one byte is consumed.
                    case Device12B2Field.LegalTime: // 2 bytes
                        data.Timezone = DeserializeTimezone(config[s]);
                        s++;
                        break;
                    // The payload is an enabled flag and two PIN bytes. Only the flag is read,
                    // with 0x02 meaning enabled as in SerializePin, and the PIN bytes are skipped.
                    case Device12B2Field.Pin: // 4 bytes
                        data.IsPinEnabled = config[s] == 0x02;
                        s += 3;
                        break;
                    case Device12B2Field.WeeklyProg:
                        s += ParseWeeklyProg(data, config, s);
                        break;
                    case Device12B2Field.YearlyProg:
                        s += ParseYearlyProg(data, config, s);
                        break;
                    case Device12B2Field.DailyProg:
                        s += ParseDailyProg(data, config, s);
                        break;
                    case Device12B2Field.Inputs:
                        s += ParseInputs(data, config, s);
                        break;
                    case Device12B2Field.Actuators:
                        s += ParseActuators(data, config, s);
                        break;
                    case Device12B2Field.InternalKeys:
                        s += ParseInternalKeys(data, config, s);
                        break;
                    case Device12B2Field.InternalHwAddress:
                        s += ParseInternalHwAddress(data, config, s);
                        break;
                    case Device12B2Field.InternalDeviceHandle:
                        s += ParseInternalDeviceHandle(data, config, s);
                        break;
                    case Device12B2Field.InternalActuators:
                        s += ParseInternalActuators(data, config, s);
                        break;
                    case Device12B2Field.InternalInputs:
                        s += ParseInternalInputs(data, config, s);
                        break;
                    default:
                        // s already points past the marker, so s - 1 reports the offending byte in
                        // hex.
                        throw new ArgumentException("12B2 field type not recognized: 0x" + config[s - 1].ToString("X2"));
                }
            }

            // Validity is checked only when a logger is given, and an invalid result is still
            // returned. The warning carries the whole buffer as space-separated hex pairs such as
            // 0A 1F 03.
            if (logger != null && !data.IsValid(logger))
                logger?.LogWarning("12B2 deserialized data is invalid: {Config}",
                    string.Join(" ", config.Select(x => x.ToString("X2"))));

            return data;
        }


        /// <summary>
        /// Writes marker 2 and six bytes: years since 2000, month, day, hour, minute and second,
        /// each passed through BitUtils.ToBcdByte.
        /// </summary>
        public static Byte[] SerializeSyncTime(Double? syncOffset)
        {
            var currentTime = DeviceUtilities.Now(syncOffset);
            return new Byte[]
            {
                2,
                BitUtils.ToBcdByte((Byte) (currentTime.Year - 2000)),
                BitUtils.ToBcdByte((Byte) currentTime.Month),
                BitUtils.ToBcdByte((Byte) currentTime.Day),
                BitUtils.ToBcdByte((Byte) currentTime.Hour),
                BitUtils.ToBcdByte((Byte) currentTime.Minute),
                BitUtils.ToBcdByte((Byte) currentTime.Second)
            };
        }

        /// <summary>
        /// Marker 3 plus the time-zone code; SerializeTimezone throws for a zone missing from the
        /// table.
        /// </summary>
        public static Byte[] SerializeLegalTime(Device12B2Data data) =>
            new Byte[]
            {
                3,
                SerializeTimezone(data.Timezone)
            };

        /// <summary>
        /// Payload layout, as offsets from s: 0 is the country code or coordinates marker, 1 the
        /// zip index, 2 the signed latitude, 3-4 the longitude, and 5 the time-zone offset in
        /// tenths of an hour. It always consumes 6 bytes.
        /// </summary>
        int ParseAstroSettings(Device12B2Data data, Byte[] config, Int32 s)
        {
            if (config[s] == COORDINATES_VALUE)
            {
                data.LocationType = CoordinateType.LatLng;
                // Latitude is a signed whole degree, so byte 0xD6 reads as -42.
                data.Latitude = (SByte) config[s + 2];
                data.Longitude = BitUtils.GetInt16(config, s + 3, true);
            }
            else
            {
                data.LocationType = CoordinateType.ZipCode;
                data.Country = DeserializeCountry(config[s]);
                // For the UK the byte is an index into the postal code table, and the zip is that
                // entry's first element. For other countries it is the zip prefix as two decimal
                // digits, so 7 becomes "07".
                if (data.Country == CountryType.UnitedKingdom)
                    data.ZipCode = DeviceGeoUtilities.UkPostalCodeMapping[config[s+1]][0];
                else
                    data.ZipCode = config[s + 1].ToString("D2");
            }

            // Zero means no offset. Otherwise the signed byte counts tenths of an hour, so 0x0F
            // gives 1.5 and 0xEC gives -2.0.
            data.TimezoneOffset =
                config[s + 5] != 0 ? (SByte) config[s + 5] / 10f : (Single?)null;

            // Coordinates that match a known city become a city location again, which is how
            // SerializeAstroSettings' USA and Mexico cities come back. The explicit offset is
            // dropped in that case.
            if (data.LocationType == CoordinateType.LatLng)
            {
                // Try to derive nearest city for give lat/lng
                var cityByLoc =
                    DeviceGeoUtilities.GetCityByLocation(data.Latitude.Value, data.Longitude.Value);
                if (cityByLoc != null)
                {
                    data.LocationType = CoordinateType.ZipCode;
                    data.Country = cityByLoc.Country;
                    data.CityState = cityByLoc.State;
                    data.City = cityByLoc.City;
                    data.TimezoneOffset = null;
                }
            }
            
            return 6;
        }

        /// <summary>
        /// Reads a one-byte count followed by that many fixed-size events, each decoded by
        /// FromBuffer at 1 + offset + i × Size, and replaces the weekly list. The returned 1 +
        /// count × Size lands Deserialize on the next marker.
        /// </summary>
        int ParseWeeklyProg(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var events = new List<Device12B2WeeklyEvent>();
            var count = config[offset];
            for (var i = 0; i < count; i++)
                events.Add(Device12B2WeeklyEvent.FromBuffer(config, 1 + offset + 1 * i * Device12B2WeeklyEvent.Size));
            data.WeeklyEvents = events;
            return 1 + (config[offset] * Device12B2WeeklyEvent.Size);
        }

        /// <summary>
        /// Same count-then-slots layout as ParseWeeklyProg, using the daily event size.
        /// </summary>
        int ParseDailyProg(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var events = new List<Device12B2DailyEvent>();
            var count = config[offset];
            for (var i = 0; i < count; i++)
                events.Add(Device12B2DailyEvent.FromBuffer(config, 1 + offset + 1 * i * Device12B2DailyEvent.Size));
            data.DailyEvents = events;
            return 1 + (config[offset] * Device12B2DailyEvent.Size);
        }

        /// <summary>
        /// Same count-then-slots layout as ParseWeeklyProg, using the yearly event size.
        /// </summary>
        int ParseYearlyProg(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var events = new List<Device12B2YearlyEvent>(); 
            var count = config[offset];
            for (var i = 0; i < count; i++)
                events.Add(Device12B2YearlyEvent.FromBuffer(config, 1 + offset + 1 * i * Device12B2YearlyEvent.Size));
            data.YearlyEvents = events;
            return 1 + config[offset] * Device12B2YearlyEvent.Size;
        }

        /// <summary>
        /// Each key takes a 120-byte slot after the count byte. Type is at 0 (0 master, 1 slave,
        /// anything else throws). Handle, device handle and button handle sit at 1, 17 and 33 as
        /// 16-byte GUIDs in Guid's own byte order. Sixteen secret bytes at 49 are kept as Base64,
        /// and the index is at 65; bytes 66-119 are not read.
        /// </summary>
        int ParseInternalKeys(Device12B2Data data, Byte[] config, Int32 offset)
        {
            // Parsed keys are appended to any already present, so repeated key fields accumulate.
            var keys = data.Keys?.ToList() ?? new List<PlantKey>();

            var count = config[offset];
            for (var i = 0; i < count; i++)
            {
                var o = 1 + offset + 1 * i * 120;
                var keyType = config[o];

                keys.Add(new PlantKey
                {
                    Type = keyType == 0 ? KeyType.Master :
                        keyType == 1 ? KeyType.Slave : throw new ApplicationException("Key type not handled."),
                    Handle = new Guid(new Span<Byte>(config, o + 1, 16).ToArray()).ToString(),
                    DeviceHandle = new Guid(new Span<Byte>(config, o + 17, 16).ToArray()).ToString(),
                    DeviceButtonHandle = new Guid(new Span<Byte>(config, o + 33, 16).ToArray()).ToString(),
                    Secret = Convert.ToBase64String(new Span<Byte>(config, o + 49, 16).ToArray()),
                    Index = config[o + 65]
                });
            }

            data.Keys = keys.ToArray();

            // Two keys consume 1 + 2 × 120 = 241 bytes.
            return 1 + count * 120;
        }

        /// <summary>
        /// Internal actuators are tagged 1321 and appended to whatever the plain Actuators field
        /// already filled.
        /// </summary>
        int ParseInternalActuators(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var devices = data.Actuators?.ToList() ?? new List<PlantDevice>();
            var count = ParseInternalDevices(devices, "1321", config, offset);
            data.Actuators = devices.ToArray();
            return count;
        }

        /// <summary>
        /// Internal inputs are tagged 1YP2 and appended to whatever the plain Inputs field already
        /// filled.
        /// </summary>
        int ParseInternalInputs(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var devices = data.Inputs?.ToList() ?? new List<PlantDevice>();
            var count = ParseInternalDevices(devices, "1YP2", config, offset);
            data.Inputs = devices.ToArray();
            return count;
        }

        /// <summary>
        /// Writes marker 0x10, a one-byte count and a 7-byte entry per input: the index, then
        /// channel, function and function time for button 1 and for button 2. A null list writes
        /// nothing, while an empty array still writes the two header bytes. The marker must equal
        /// the Inputs field value that Deserialize routes to ParseInputs.
        /// </summary>
        Byte[] SerializeInputs(Device12B2Data data)
        {
            var size = 7;

            if (data.Inputs == null) return new Byte[0];
            var buff = new Byte[data.Inputs.Length * size + 2];

            buff[0] = 0x10;
            buff[1] = (Byte)data.Inputs.Length;

            foreach (var (item, i) in data.Inputs.Select((item, i) => (item, i)))
            {
                var p = 2 + i * size;
                // Each input's Configuration must be JSON of the 1YP2-as-12B2 input shape; every
                // value is cast to a single byte.
                var inputConfig = JsonSupport.Deserialize<Device1YP2As12B2InputConfiguration>(item.Configuration)!;
                buff[p] = (Byte) inputConfig.Index;
                buff[p + 1] = (Byte) inputConfig.Button1.Channel;
                buff[p + 2] = (Byte) inputConfig.Button1.Function;
                buff[p + 3] = (Byte) inputConfig.Button1.FunctionTime;
                buff[p + 4] = (Byte) inputConfig.Button2.Channel;
                buff[p + 5] = (Byte) inputConfig.Button2.Function;
                buff[p + 6] = (Byte) inputConfig.Button2.FunctionTime;
            }

            return buff;
        }

        /// <summary>
        /// Same framing as SerializeInputs with marker 0x11: the index followed by six address
        /// bytes.
        /// </summary>
        Byte[] SerializeActuators(Device12B2Data data)
        {
            var size = 7;

            if (data.Actuators == null) return new Byte[0];
            var buff = new Byte[data.Actuators.Length * size + 2];

            buff[0] = 0x11;
            buff[1] = (Byte)data.Actuators.Length;

            foreach (var (item, i) in data.Actuators.Select((item, i) => (item, i)))
            {
                var p = 2 + i * size;
                var actuatorConfig = JsonSupport.Deserialize<Device1321As12B2ActuatorConfiguration>(item.Configuration)!;
                buff[p] = (Byte) actuatorConfig.Index;
                // The address needs six colon-separated hex groups, and the first two are written
                // swapped. So 0A:0B:0C:0D:0E:0F is stored as 0B 0A 0C 0D 0E 0F, and ParseActuators
                // swaps them back.
                var chunks = item.Address.Split(':');
                buff[p + 2] = Convert.ToByte(chunks[0], 16);
                buff[p + 1] = Convert.ToByte(chunks[1], 16);
                buff[p + 3] = Convert.ToByte(chunks[2], 16);
                buff[p + 4] = Convert.ToByte(chunks[3], 16);
                buff[p + 5] = Convert.ToByte(chunks[4], 16);
                buff[p + 6] = Convert.ToByte(chunks[5], 16);
            }

            return buff;
        }

        /// <summary>
        /// Rebuilds each input only as a JSON configuration from the 7-byte entry written by
        /// SerializeInputs; handle, address and tag are not part of this field.
        /// </summary>
        int ParseInputs(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var devices = new List<PlantDevice>();
            var count = config[offset];

            var size = 7;

            for (var i = 0; i < count; i++)
            {
                var o = 1 + offset + i * size;
                devices.Add(new PlantDevice
                {
                    Configuration = JsonSupport.Serialize(new Device1YP2As12B2InputConfiguration
                    {
                        Index = config[o],
                        Button1 = new Device1YP2As12B2InputButtonConfiguration
                        {
                            Channel = config[o + 1],
                            Function = config[o + 2],
                            FunctionTime = config[o + 3]
                        },
                        Button2 = new Device1YP2As12B2InputButtonConfiguration
                        {
                            Channel = config[o + 4],
                            Function = config[o + 5],
                            FunctionTime = config[o + 6]
                        }
                    })
                });
            }

            // Replaces rather than appends, so this field must precede the internal inputs field
            // for both to survive, which is the order Serialize writes.
            data.Inputs = devices.ToArray();

            return 1 + count * size;
        }

        /// <summary>
        /// Rebuilds the index and address from each 7-byte entry, reading byte 2 before byte 1 to
        /// undo the swap in SerializeActuators.
        /// </summary>
        int ParseActuators(Device12B2Data data, Byte[] config, Int32 offset)
        {
            var devices = new List<PlantDevice>();
            var count = config[offset];

            var size = 7;

            for (var i = 0; i < count; i++)
            {
                var o = 1 + offset + i * size;
                devices.Add(new PlantDevice
                {
                    Configuration = JsonSupport.Serialize(new Device1321As12B2ActuatorConfiguration {Index = config[o]}),
                    Address = $"{config[o + 2]:X2}:{config[o + 1]:X2}:{config[o + 3]:X2}:{config[o + 4]:X2}:{config[o + 5]:X2}:{config[o + 6]:X2}"
                });
            }

            // Replaces any actuators already parsed, so it must come before the internal actuators
            // field, as Serialize writes it.
            data.Actuators = devices.ToArray();

            return 1 + count * size;
        }


        /// <summary>
        /// Each device takes a 150-byte slot. It holds a 16-byte handle GUID and six address bytes
        /// at 16, joined as colon-separated hex without the swap used by the plain actuator field.
        /// The firmware version is a 16-bit value at 22, and 1YP2 inputs add seven configuration
        /// bytes at 24 to 30. The rest of the slot is not read.
        /// </summary>
        int ParseInternalDevices(IList<PlantDevice> devices, string deviceTag, Byte[] config, Int32 offset)
        {
            var count = config[offset];
            for (var i = 0; i < count; i++)
            {
                var o = 1 + offset + (1 * i * 150);

                var device = new PlantDevice
                {
                    Tag = deviceTag,
                    Handle = new Guid(new Span<Byte>(config, o, 16).ToArray()).ToString(),
                    Address = string.Join(":", new Span<Byte>(config, o + 16, 6).ToArray().Select(s => s.ToString("X2"))),
                    FirmwareVersion = BitUtils.GetInt16(config, o + 22, false),
                };

                if (deviceTag == "1YP2")
                {
                    var inputConfig = new Device1YP2As12B2InputConfiguration
                    {
                        Index = config[o + 24],
                        Button1 = new Device1YP2As12B2InputButtonConfiguration
                        {
                            Channel = config[o + 25],
                            Function = config[o + 26],
                            FunctionTime = config[o + 27]
                        },
                        Button2 = new Device1YP2As12B2InputButtonConfiguration
                        {
                            Channel = config[o + 28],
                            Function = config[o + 29],
                            FunctionTime = config[o + 30]
                        }
                    };
                    device.Configuration = JsonSupport.Serialize(inputConfig);
                }
                
                devices.Add(device);
            }

            // One device consumes 151 bytes including the count byte.
            return 1 + count * 150;
        }

        int ParseInternalHwAddress(Device12B2Data data, Byte[] config, Int32 offset)
        {
            // Reads six address bytes as colon-separated uppercase hex, such as 0A:1B:2C:3D:4E:5F.
            // Take yields fewer bytes if the array ends early, yet 6 is still returned.
            data.HardwareAddress = string.Join(":", config.Skip(offset).Take(6).Select(x => x.ToString("X2")));
            return 6;
        }

        int ParseInternalDeviceHandle(Device12B2Data data, Byte[] config, Int32 offset)
        {
            // The 16 bytes are read in Guid's own byte order, matching ToByteArray in
            // SerializeInternalDeviceHandle.
            data.DeviceHandle = new Guid(new Span<Byte>(config, offset, 16).ToArray()).ToString();
            return 16;
        }

        /// <summary>
        /// Writes marker 1 and six payload bytes mirroring ParseAstroSettings, each shifted by one
        /// for the marker.
        /// </summary>
        Byte[] SerializeAstroSettings(Device12B2Data data)
        {
            var buffer = new Byte[7];
            buffer[0] = 1;

            // A USA or Mexican city is written as its coordinates, which the parse turns back into the
            // nearest city: the USA's country code is the coordinates marker, and Mexico has none.
            var cityByName = data.LocationType == CoordinateType.ZipCode && (data.Country == CountryType.Usa || data.Country == CountryType.Mexico)
                ? DeviceGeoUtilities.GetCityByName(data.Country.Value, data.CityState, data.City) : null;

            // Coordinates, or a USA or Mexican city resolved by name, are written with the
            // coordinates marker, a zero zip byte, latitude as one byte and longitude as a 16-bit
            // value. A resolved city's coordinates take precedence over stored ones.
            if (data.LocationType == CoordinateType.LatLng || cityByName != null)
            {
                buffer[1] = 0x11;
                buffer[2] = 0x00;
                buffer[3] = (Byte) (cityByName?.Latitude ?? data.Latitude.Value);
                BitUtils.PutInt16(cityByName?.Longitude ?? data.Longitude.Value, buffer, 4, true);
            }
            else
            {
                // Country must be set here and present in the countries table, or SerializeCountry
                // throws.
                var country = data.Country.Value;
                buffer[1] = SerializeCountry(country);
                Byte zip = 0;

                // Outside the UK the zip byte is the number formed by the first two zip
                // characters, so "20121" gives 20; if they are not digits it stays 0.
                if (country != CountryType.UnitedKingdom && data.ZipCode != null && data.ZipCode.Length >= 2)
                {
                    if (int.TryParse(data.ZipCode.Substring(0, 2), out int parsedZip))
                        zip = (Byte)parsedZip;
                }
                else
                {
                    // This branch covers the UK and also any zip that is null or shorter than two
                    // characters. The byte is the index of the first mapping entry whose first
                    // element equals the zip, or 0 when none does.
                    var index = Array.FindIndex(DeviceGeoUtilities.UkPostalCodeMapping, a => a[0] == data.ZipCode);
                    if (index != -1)
                        zip = (Byte)index;
                }

                buffer[2] = zip;
                buffer[3] = 0x00;
                buffer[4] = 0x00;
                buffer[5] = 0x00;
            }

            // The offset is stored in tenths of an hour, falling back to the resolved city's
            // offset and then to 0. For example, -2.0 becomes -20 and wraps to 0xEC in an
            // unchecked cast, which ParseAstroSettings reads back as a signed byte. A stored 0
            // reads back as no offset.
            buffer[6] = (Byte) (Int32) ((data.TimezoneOffset ?? cityByName?.TimezoneOffset ?? 0) * 10);

            return buffer;
        }

        /// <summary>
        /// Marker 4, then 0x01 when no PIN is given, or 0x02 followed by two BCD bytes from the
        /// PIN's first four characters taken in pairs, so "1234" writes 12 and 34. A non-empty PIN
        /// needs four leading digits, or Substring or Byte.Parse throws. The flag follows the pin
        /// argument, not data.IsPinEnabled.
        /// </summary>
        Byte[] SerializePin(Device12B2Data data, String pin)
        {
            var buffer = new Byte[4];
            buffer[0] = 0x04;
            if (String.IsNullOrEmpty(pin))
            {
                buffer[1] = 0x01;
            }
            else
            {
                buffer[1] = 0x02;
                for (var i = 0; i < 2; i++) buffer[2 + i] = BitUtils.ToBcdByte(Byte.Parse(pin.Substring(2 * i, 2))); // PinBCD0-1-2-3Int 
            }

            return buffer;
        }

        Byte[] SerializeEvents(Device12B2Field fieldType, IEnumerable<IDevice12B2PeriodEvent>? events, int eventSize)
        {
            // Marker and count are written even for null or no events, so the parser sees a zero
            // count. Each event serializes itself at 2 + i × eventSize, and the count is cast to
            // one byte.
            int eventsCount = events?.Count() ?? 0;
            var buffer = new Byte[2 + eventsCount * eventSize];
            buffer[0] = (Byte) fieldType;
            buffer[1] = (Byte) eventsCount;
            for (var i = 0; i < eventsCount; i++)
                events.ElementAt(i)
                    .Serialize(buffer, 2 + i * eventSize);
            return buffer;
        }

        /// <summary>
        /// Mirrors ParseInternalKeys with marker 0xFF and 120-byte slots; null or empty keys write
        /// nothing. A missing device or button handle leaves 16 zero bytes, which parse back as the
        /// empty GUID string.
        /// </summary>
        Byte[] SerializeInternalKeys(IEnumerable<PlantKey>? keys)
        {
            if (keys == null || keys.Count() == 0) return new Byte[0];

            var buffer = new Byte[2 + keys.Count() * 120];
            buffer[0] = 0xFF;
            buffer[1] = (Byte) keys.Count();
            foreach (var (key, i) in keys.Select((s, i) => (s, i)))
            {
                var p = 2 + i * 120;
                buffer[p] = key.Type == KeyType.Master ? (Byte) 0x0 :
                    key.Type == KeyType.Slave ? (Byte) 0x1 : throw new ApplicationException("Key type not handled.");

                var h0 = new Guid(key.Handle).ToByteArray();
                Array.Copy(h0, 0, buffer, p + 1, h0.Length);

                if (key.DeviceHandle != null)
                {
                    var h1 = new Guid(key.DeviceHandle).ToByteArray();
                    Array.Copy(h1, 0, buffer, p + 17, h1.Length);
                }

                if (key.DeviceButtonHandle != null)
                {
                    var h2 = new Guid(key.DeviceButtonHandle).ToByteArray();
                    Array.Copy(h2, 0, buffer, p + 33, h2.Length);
                }

                // The secret is taken as raw bytes through IKey and copied at offset 49, where
                // ParseInternalKeys reads 16 bytes.
                var h3 = ((IKey) key).Secret;
                Array.Copy(h3, 0, buffer, p + 49, h3.Length);

                buffer[p + 65] = (byte)key.Index;
            }

            return buffer;
        }

        Byte[] SerializeInternalHwAddress(Device12B2Data data)
        {
            // Writes marker 0xFE followed by one byte per hex pair once colons are removed, so
            // 0A:1B:2C:3D:4E:5F gives FE 0A 1B 2C 3D 4E 5F. A null or empty address writes
            // nothing.
            if (string.IsNullOrEmpty(data.HardwareAddress))
                return new Byte[0];

            var hwAddress = data.HardwareAddress.Replace(":", "");
            return new Byte[] {0xFE}
                .Concat(Enumerable.Range(0, hwAddress.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(hwAddress.Substring(x, 2), 16)))
                .ToArray();
        }

        Byte[] SerializeInternalDeviceHandle(Device12B2Data data)
        {
            // Marker 0xFD followed by the 16-byte GUID of the device handle; nothing is written
            // when the handle is missing.
            if (string.IsNullOrEmpty(data.DeviceHandle))
                return new Byte[0];

            var buffer = new Byte[1 + 16];
            buffer[0] = 0xFD;
            var h0 = new Guid(data.DeviceHandle).ToByteArray();
            Array.Copy(h0, 0, buffer, 1, h0.Length);

            return buffer;
        }

        Byte[] SerializeInternalActuators(IEnumerable<PlantDevice>? actuators) =>
            SerializeInternalDevices(Device12B2Field.InternalActuators, actuators);

        Byte[] SerializeInternalInputs(IEnumerable<PlantDevice>? inputs) =>
            SerializeInternalDevices(Device12B2Field.InternalInputs, inputs);

        Byte[] SerializeInternalDevices(Device12B2Field field, IEnumerable<PlantDevice>? devices)
        {
            // Mirrors ParseInternalDevices: a marker, a one-byte count and a zero-filled 150-byte
            // slot per device. The address must be colon-separated hex bytes for offset 16. Only
            // 1YP2 devices with a parsable configuration fill bytes 24 to 30; other slots keep
            // zeros there.
            if (devices == null || devices.Count() == 0) return new Byte[0];

            var buffer = new Byte[2 + devices.Count() * 150];
            buffer[0] = (Byte) field;
            buffer[1] = (Byte) devices.Count();
            foreach (var (devVal, i) in devices.Select((s, i) => (s, i)))
            {
                var p = 2 + i * 150;
                var h0 = new Guid(devVal.Handle).ToByteArray();
                Array.Copy(h0, 0, buffer, p, h0.Length);
                var h1 = devVal.Address.Split(':').Select(x => Convert.ToByte(x, 16)).ToArray();
                Array.Copy(h1, 0, buffer, p + 16, h1.Length);
                BitUtils.PutInt16(devVal.FirmwareVersion, buffer, p + 22, false);

                if (devVal.Tag == "1YP2")
                {
                    var configuration = JsonSupport.Deserialize<Device1YP2As12B2InputConfiguration>(devVal.Configuration);
                    if (configuration != null)
                    {
                        buffer[p + 24] = (byte)configuration.Index;
                        buffer[p + 25] = (byte)configuration.Button1.Channel;
                        buffer[p + 26] = (byte)configuration.Button1.Function;
                        buffer[p + 27] = (byte)configuration.Button1.FunctionTime;
                        buffer[p + 28] = (byte)configuration.Button2.Channel;
                        buffer[p + 29] = (byte)configuration.Button2.Function;
                        buffer[p + 30] = (byte)configuration.Button2.FunctionTime;
                    }
                }
            }

            return buffer;
        }

        /// <summary>
        /// Unmapped zones throw ApplicationException rather than writing a default code.
        /// </summary>
        static Byte SerializeTimezone(TimezoneType timezone) =>
            timezones.TryGetValue(timezone, out var value)
                ? value
                : throw new ApplicationException($"Timezone value not handled. Value={timezone}");

        /// <summary>
        /// An unknown byte matches nothing, so SingleOrDefault yields a default pair and the result
        /// is the enum's zero value, not an error.
        /// </summary>
        static TimezoneType DeserializeTimezone(Byte tz) =>
            timezones.Where(x => x.Value == tz).SingleOrDefault().Key;

        /// <summary>
        /// Single throws InvalidOperationException when the country is absent from the table.
        /// </summary>
        static Byte SerializeCountry(CountryType country) => countries.Single(x => x.Item1 == country).Item2;

        /// <summary>
        /// Reverse lookup used by ParseAstroSettings; an unknown code throws
        /// InvalidOperationException likewise.
        /// </summary>
        static CountryType DeserializeCountry(Byte country) => countries.Single(x => x.Item2 == country).Item1;
    }
}
