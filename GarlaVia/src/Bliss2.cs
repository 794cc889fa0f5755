/*
 * Decodes thermostat messages into a Settings object and a Measures object held by one builder.
 * Build then packages them with the address, nonce and timestamp. A short status message goes
 * through WithMeasures. A full state message goes through WithDeviceState, which reads the same
 * fixed header and then walks tagged records, handing each record's content to one private parser
 * that writes one setting. A failure inside WithDeviceState is caught and marks the builder, so
 * Build returns null instead of data. Calls can be chained, and each call overwrites only the
 * fields it parses, so later calls win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarlaVia
{
    /// <summary>
    /// Bliss2 devices are managed sending or receiving array of bytes.
    /// This class helps to encode or decode the array of bytes received 
    /// from, or sent to device.
    /// </summary>
    public class Bliss2DataBuilder
    {
        #region Public members

        /// <summary>
        /// Device settings.
        /// </summary>
        public Bliss2Settings Settings { get; set; } = new Bliss2Settings();

        /// <summary>
        /// Device measures (can be used to group sparse messages into
        /// a single measus able to contain all infos on device status).
        /// </summary>
        public Bliss2Values Measures { get; set; } = new Bliss2Values();

        /// <summary>
        /// Device address.
        /// </summary>
        public Bliss2Address Address { get; set; }

        /// <summary>
        /// Nonce of the message. Retrieved from the message.
        /// </summary>
        public int Nonce { get; set; } = -1;

        /// <summary>
        /// Timestamp retrieved from the message.
        /// </summary>
        public DateTime Timestamp { get; set; }

        #endregion

        #region Collect

        /// <summary>
        /// Sets objects Settings and Measures with information retrieved from buffer.
        /// </summary>
        /// <param name="buffer">buffer (16 bytes expected).</param>
        public Bliss2DataBuilder WithMeasures(Span<byte> buffer)
        {
            // The 15-byte form carries a two-byte set point instead of three; every other field
            // sits at the same offset in both forms.
            if (buffer.Length != 16 && buffer.Length != 15)
                throw new ArgumentException("Buffer size should be 16 bytes (or 15 considering gateway bug)", "buffer");

            // index walks the header one field at a time: type at 2, firmware at 3, nonce at 4-5,
            // temperature at 6-7, humidity at 8, battery at 9, signal at 10, status at 11, mode at
            // 12, set point from 13.
            int index = 2;

            // Bytes 0 and 1 are id bytes 0x57 AA
            Measures.DeviceType = (Bliss2DeviceType)buffer[index]; index++;
            Measures.FirmwareVersion = buffer[index]; index++;
            // GetInt16 takes an array, so the span is copied with ToArray first; it reads the two
            // bytes at offsets 4 and 5.
            this.Nonce = BitUtils.GetInt16(buffer.ToArray(), index, false); index += 2;
            Measures.Temperature = Bliss2Temperature.Parse(buffer.Slice(index, 2)); index += 2;
            Measures.Humidity = buffer[index]; index++;
            // Only the low six bits hold the level, so it ranges from 0 to 63; for example 0xC5 &
            // 0x3F gives 5.
            Measures.BatteryLevel = buffer[index] & 0x3F; index++;
            Measures.WifiLevel = buffer[index]; index++;
            // Any non-zero status byte counts as ON here, while WithDeviceStateImpl treats only 1
            // as ON.
            Measures.Status = buffer[index] == 0 ? "OFF" : "ON"; index++;
            Measures.Mode = (Bliss2Mode)buffer[index]; index++;
            // A 16-byte buffer gives a three-byte set point at offsets 13-15; the 15-byte form
            // gives two bytes at 13-14, which Parse receives as a shorter slice.
            if (buffer.Length == 16)
            {
                Measures.SetPoint = Bliss2Temperature.Parse(buffer.Slice(index, 3));
            }
            else
            {
                Measures.SetPoint = Bliss2Temperature.Parse(buffer.Slice(index, 2));
            }

            return this;
        }

        /// <summary>
        /// Keeps device address.
        /// </summary>
        /// <param name="address">Bliss2 address.</param>
        public Bliss2DataBuilder WithDeviceAddress(Bliss2Address address)
        {
            this.Address = address;
            return this;
        }

        /// <summary>
        /// Sets Bliss device state.
        /// </summary>
        /// <param name="buffer">Raw response from bliss2 device.</param>
        /// <param name="timezone">Timezoze information from device (from his location).</param>
        public Bliss2DataBuilder WithDeviceState(Span<byte> buffer, string timezone)
        {
            // Any exception from the header or record parsers is logged to the console and
            // swallowed, including out-of-range slices and impossible dates; fields written before
            // the failure stay in Settings and Measures.
            try
            {
                WithDeviceStateImpl(buffer, timezone);
            }
            catch (Exception ex)
            {
                // the ch9 device has some problem in the past (now resolved)
                // with the last instruction of the message
                Console.WriteLine("Unexpected exception: {0}", ex);
                // Nothing in this class clears the flag once it is set, so every later Build on
                // this builder returns null, even after successful calls.
                this.isError = true;
            }

            return this;
        }

        /// <summary>
        /// Sets Bliss device automatic schedule.
        /// </summary>
        /// <param name="buffer">Raw response from bliss2 device.</param>
        public Bliss2DataBuilder WithAutomaticSchedule(Span<byte> buffer)
        {
            // The first byte is dropped before parsing, so the rest must be a multiple of six; a
            // 13-byte buffer yields two schedule entries.
            ParseAutomaticSchedule(Settings, buffer.Slice(1));
            return this;
        }

        #endregion

        #region Impl

        /// <summary>
        /// Set only when WithDeviceState fails, and read only by Build.
        /// </summary>
        private bool isError = false;

        /// <summary>
        /// Warning: the function changes address from buffer.
        /// </summary>
        /// <param name="buffer"></param>
        private void WithDeviceStateImpl(Span<byte> buffer, string timezone)
        {
            // The header matches the 16-byte WithMeasures layout and ends at offset 16 with a
            // three-byte set point; tagged records follow from there.
            int index = 2;

            // bytes 0 and 1 are 0x57 AA
            Measures.DeviceType = (Bliss2DeviceType)buffer[index]; index++;
            Measures.FirmwareVersion = buffer[index]; index++;
            this.Nonce = BitUtils.GetInt16(buffer.ToArray(), index, false); index += 2;
            Measures.Temperature = Bliss2Temperature.Parse(buffer.Slice(index, 2)); index += 2;
            Measures.Humidity = buffer[index]; index++;
            Measures.BatteryLevel = buffer[index] & 0x3F; index++;
            Measures.WifiLevel = buffer[index]; index++;
            // Only the value 1 is ON; any other byte, such as 2, reads as OFF.
            Measures.Status = buffer[index] == 1 ? "ON" : "OFF"; index++;
            Measures.Mode = (Bliss2Mode)buffer[index]; index++;
            Measures.SetPoint = Bliss2Temperature.Parse(buffer.Slice(index, 3)); index += 3;

            // parse remaining content
            while (index < buffer.Length)
            {
                // Each record starts with a two-byte big-endian length that counts the tag byte
                // plus the content. For bytes 00 02 0E 01 the length is 2, the tag is 0x0E and the
                // content is the single byte 01.
                int length = buffer[index] * 256 + buffer[index + 1]; index += 2;

                // The content begins after the tag and is length - 1 bytes long. A zero length, or
                // a record that runs past the buffer end, makes Slice throw, which WithDeviceState
                // catches.
                Span<byte> content = buffer.Slice(index + 1, length - 1);
                // Tags not listed here are skipped without error, because index still advances by
                // their length below.
                switch (buffer[index])
                {
                    case 0x01: ParseGatewayDateAndTime(Settings, content); break; // date and time
                    case 0x04: ParseUnitOfMeasure(Settings, content); break;
                    case 0x05: ParseThermalDifferential(Settings, content); break;
                    case 0x06: ParseAntiFreezeTemperature(Settings, content); break;
                    case 0x07: ParsePrimaryMode(Settings, content); break;
                    case 0x08: ParseManualTimer(Settings, content, timezone); break;
                    case 0x09: ParseFutureProgram(Settings, content, timezone); break;
                    case 0x0A: ParseAway(Settings, content); break;
                    case 0x0B: ParseAutomaticSchedule(Settings, content); break;
                    case 0x0D: ParseName(Settings, content); break;
                    case 0x0E: ParseSeason(Settings, content); break;
                    case 0x0F: ParseTemperatureOffset(Settings, content); break;
                    case 0x13: ParseThermalInertia(Settings, content); break;
                    case 0x16: ParseBrightness(Settings, content); break;
                    case 0x1A: ParseBlock(Settings, content); break;
                    case 0x1B: ParsePowerSupply(Settings, Measures, content); break;
                }

                // length includes the tag byte and the two length bytes were consumed above, so
                // this lands exactly on the next record's length field.
                index += length;
            }
        }

        /// <summary>
        /// The bytes are BCD: byte 1 is the day, 2 the month, 3 the years past 2000, 4 the hour, 5
        /// the minute and 6 the second; byte 0 is not read. For example 0x59 decodes to 59. The
        /// result goes to the builder's Timestamp rather than to settings, and an impossible date
        /// makes the DateTime constructor throw.
        /// </summary>
        private void ParseGatewayDateAndTime(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 7)
                throw new ArgumentException("Buffer size should be 7 bytes", "buffer");

            this.Timestamp = new DateTime(
                year: BitUtils.FromBcdByte(buffer[3]) + 2000,
                month: BitUtils.FromBcdByte(buffer[2]),
                day: BitUtils.FromBcdByte(buffer[1]),
                hour: BitUtils.FromBcdByte(buffer[4]),
                minute: BitUtils.FromBcdByte(buffer[5]),
                second: BitUtils.FromBcdByte(buffer[6]),
                kind: DateTimeKind.Unspecified);
        }

        private void ParseUnitOfMeasure(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 1)
                throw new ArgumentException("Buffer size should be 1 byte", "buffer");

            settings.UnitOfMeasure = (Bliss2TemperatureUnitOfMeasure)buffer[0];
        }

        private void ParseThermalDifferential(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 1)
                throw new ArgumentException("Buffer size should be 1 byte", "buffer");

            settings.ThermalDifferential = Bliss2Temperature.ParseDifferential(buffer[0]);
        }

        private void ParseAntiFreezeTemperature(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 2)
                throw new ArgumentException("Buffer size should be 2 bytes", "buffer");

            settings.AntiFreezeTemperature = Bliss2Temperature.Parse(buffer);
        }

        /// <summary>
        /// Byte 0 is the mode and bytes 1-3 are the manual set point; the same
        /// mode-plus-three-byte-set-point shape reappears as the fallback inside the timer, program
        /// and away records.
        /// </summary>
        private void ParsePrimaryMode(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 4)
                throw new ArgumentException("Buffer size should be 4 bytes", "buffer");

            settings.Primary = new Bliss2PrimaryModeParameters()
            {
                Mode = (Bliss2Mode)buffer[0],
                ManualSetPoint = Bliss2Temperature.Parse(buffer.Slice(1, 3))
            };
        }

        /// <summary>
        /// Layout: set point at 0-2, stop time at 3-7 in ParseDateTime format, fallback mode at 8,
        /// fallback set point at 9-11 and enabled flag at 12. An empty record, a zero flag or a
        /// timer already expired in the device's timezone all leave ManualTimer null, so a non-null
        /// value means an active timer.
        /// </summary>
        private void ParseManualTimer(Bliss2Settings settings, Span<byte> buffer, string timezone)
        {
            if (buffer.Length == 0)
            {
                settings.ManualTimer = null;
                return;
            }

            if (buffer.Length != 13)
                throw new ArgumentException("Buffer size should be 13 bytes", "buffer");

            if (buffer[12] == 0) // disabled
            {
                settings.ManualTimer = null;
                return;
            }

            var value = new Bliss2ManualTimerParameters()
            {
                SetPoint = Bliss2Temperature.Parse(buffer.Slice(0, 3)),
                Stop = ParseDateTime(buffer.Slice(3, 5)),
                Fallback = new Bliss2PrimaryModeParameters()
                {
                    Mode = (Bliss2Mode)buffer[8],
                    ManualSetPoint = Bliss2Temperature.Parse(buffer.Slice(9, 3))
                },
            };

            // Display no expired manual timers
            if (value.IsExpired(timezone))
            {
                settings.ManualTimer = null; // expired - in this case don't build the value
            }
            else
            {
                settings.ManualTimer = value; // always display the set up not expired
            }
        }

        /// <summary>
        /// Layout: mode at 0, set point at 1-3, start at 4-8, stop at 9-13, fallback mode at 14,
        /// fallback set point at 15-17 and enabled flag at 18. As with the manual timer, empty,
        /// disabled or expired programs leave FutureProgram null.
        /// </summary>
        private void ParseFutureProgram(Bliss2Settings settings, Span<byte> buffer, string timezone)
        {
            if (buffer.Length == 0)
            {
                settings.FutureProgram = null;
                return;
            }

            if (buffer.Length != 19)
                throw new ArgumentException("Buffer size should be 19 bytes", "buffer");

            if (buffer[18] == 0) // disabled
            {
                settings.FutureProgram = null;
                return;
            }

            // The top bit of byte 0 is dropped before the mode cast, so 0x81 yields mode 1.
            var value = new Bliss2FutureProgramParameters()
            {
                Mode = new Bliss2PrimaryModeParameters()
                {
                    Mode = (Bliss2Mode)(buffer[0] & 0x7F),
                    ManualSetPoint = Bliss2Temperature.Parse(buffer.Slice(1, 3))
                },
                Start = ParseDateTime(buffer.Slice(4, 5)),
                Stop = ParseDateTime(buffer.Slice(9, 5)),
                Fallback = new Bliss2PrimaryModeParameters()
                {
                    Mode = (Bliss2Mode)buffer[14],
                    ManualSetPoint = Bliss2Temperature.Parse(buffer.Slice(15, 3))
                },
            };

            // Display no expired future programs
            if (value.IsExpired(timezone))
            {
                settings.FutureProgram = null; // expired - in this case don't build the value
            }
            else
            {
                settings.FutureProgram = value; // always display the set up not expired
            }
        }

        /// <summary>
        /// Unlike the timers, a non-empty away record is always kept. Enabled is true only when
        /// byte 0 equals 1, and the set point (1-3) and fallback (4-7) are read either way. Only an
        /// empty record clears Away.
        /// </summary>
        private void ParseAway(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length == 0)
            {
                settings.Away = null;
                return;
            }

            if (buffer.Length != 8)
                throw new ArgumentException("Buffer size should be 8 bytes", "buffer");

            settings.Away = new Bliss2AwayParameters()
            {
                Enabled = buffer[0] == 1,
                SetPoint = Bliss2Temperature.Parse(buffer.Slice(1, 3)),
                Fallback = new Bliss2PrimaryModeParameters()
                {
                    Mode = (Bliss2Mode)buffer[4],
                    ManualSetPoint = Bliss2Temperature.Parse(buffer.Slice(5, 3))
                },
            };
        }

        /// <summary>
        /// Each six-byte entry holds a three-byte set point, a day number at offset 3, and a BCD
        /// hour and minute at offsets 4 and 5.
        /// </summary>
        private void ParseAutomaticSchedule(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length % 6 != 0)
                throw new ArgumentException("Buffer size should be a multiple of 6 bytes", "buffer");

            // Seven days numbered 1 to 7 are built up front, so entries whose day byte falls
            // outside that range are dropped without error.
            var days = Enumerable.Range(1, 7).Select(x => new Bliss2AutomaticScheduleDay() { Day = x }).ToArray();
            var setpoints = new List<(int, Bliss2AutomaticScheduleSetPoint)>();

            for (int index = 0; index < buffer.Length; index += 6)
            {
                setpoints.Add((buffer[index + 3], new Bliss2AutomaticScheduleSetPoint()
                {
                    SetPoint = Bliss2Temperature.Parse(buffer.Slice(index, 3)),
                    Hour = BitUtils.FromBcdByte(buffer[index + 4]),
                    Minute = BitUtils.FromBcdByte(buffer[index + 5]),
                }));
            }

            foreach (var day in days)
            {
                // Within a day, set points keep buffer order and are not sorted by time; days with
                // no entries get an empty array rather than null. For example, two entries that
                // both name day 3 give day 3 two set points and the other six days none.
                day.SetPoints = setpoints.Where(x => x.Item1 == day.Day).Select(x => x.Item2).ToArray();
            }

            // An empty buffer, or one whose entries all name unknown days, clears the schedule
            // instead of storing seven empty days.
            if (days.Any(x => x.SetPoints.Length > 0))
            {
                settings.AutomaticSchedule = new Bliss2AutomaticSchedule() { Days = days };
            }
            else
            {
                settings.AutomaticSchedule = null;
            }
        }

        private void ParseName(Bliss2Settings settings, Span<byte> buffer)
        {
            // There is no length check: the whole content is decoded as UTF-8, so an empty record
            // gives an empty name.
            settings.Name = Encoding.UTF8.GetString(buffer.ToArray());
        }

        private void ParseSeason(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 1)
                throw new ArgumentException("Buffer size should be 1 byte", "buffer");

            settings.Season = (Bliss2Season)buffer[0];
        }

        private void ParseTemperatureOffset(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 1)
                throw new ArgumentException("Buffer size should be 1 byte", "buffer");

            // Sign and magnitude: bit 7 is the sign and the low seven bits are the size, so 0x05
            // gives 5, 0x85 gives -5 and 0x80 gives 0.
            settings.TemperatureOffset = ((buffer[0] & 0x80) == 0x00 ? 1 : -1) * (buffer[0] & 0x7F);
        }

        private void ParseBlock(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 5)
                throw new ArgumentException("Buffer size should be 5 byte", "buffer");

            // Only a first byte of 2 stores the maximum (bytes 1-2) and minimum (bytes 3-4); any
            // other value clears Block, even though the bounds are present.
            if (buffer[0] == 2)
            {
                settings.Block = new Bliss2BlockParameters()
                {
                    Max = Bliss2Temperature.Parse(buffer.Slice(1, 2)),
                    Min = Bliss2Temperature.Parse(buffer.Slice(3, 2))
                };
            }
            else
            {
                settings.Block = null;
            }
        }

        private void ParsePowerSupply(Bliss2Settings settings, Bliss2Values measures, Span<byte> buffer)
        {
            if (buffer.Length != 2)
                throw new ArgumentException("Buffer size should be 2 byte", "buffer");

            // Byte 0 is the configured source and byte 1 the detected one; this is the only record
            // that writes into Measures.
            settings.PowerSupplySet = (Bliss2PowerSupply)buffer[0];
            measures.PowerSupplyDetected = (Bliss2PowerSupply)buffer[1];
        }

        private void ParseBrightness(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 1)
                throw new ArgumentException("Buffer size should be 1 byte", "buffer");

            ushort value = buffer[0];

            // The value 11 marks automatic brightness; every other byte from 0 to 255 is taken as
            // the manual level.
            if (value == 11)
            {
                settings.Brightness = new Bliss2Brightness()
                {
                    IsAuto = true,
                };
            }
            else
            {
                settings.Brightness = new Bliss2Brightness()
                {
                    IsAuto = false,
                    ManualLevel = value
                };
            }
        }

        private void ParseThermalInertia(Bliss2Settings settings, Span<byte> buffer)
        {
            if (buffer.Length != 1)
                throw new ArgumentException("Buffer size should be 1 byte", "buffer");

            settings.ThermalInertia = (ushort)buffer[0];
        }

        /// <summary>
        /// Five BCD bytes in the order day, month, years past 2000, hour, minute. Seconds are
        /// always 0 and Kind is Unspecified, and an out-of-range value makes the constructor throw.
        /// </summary>
        private DateTime ParseDateTime(Span<byte> buffer)
        {
            if (buffer.Length != 5)
                throw new ArgumentException("Buffer size should be 5 bytes", "buffer");

            return new DateTime(
                year: BitUtils.FromBcdByte(buffer[2]) + 2000,
                month: BitUtils.FromBcdByte(buffer[1]),
                day: BitUtils.FromBcdByte(buffer[0]),
                hour: BitUtils.FromBcdByte(buffer[3]),
                minute: BitUtils.FromBcdByte(buffer[4]),
                second: 0,
                kind: DateTimeKind.Unspecified);
        }

        #endregion

        #region Build

        /// <summary>
        /// Builds data.
        /// </summary>
        /// <returns>Data.</returns>
        public Bliss2Data Build()
        {
            // A single failed WithDeviceState call makes the whole result null, even if other
            // calls succeeded.
            if (this.isError)
                return null;

            return new Bliss2Data()
            {
                Address = this.Address,
                Settings = this.Settings,
                Measures = this.Measures,
                Nonce = this.Nonce,
                Timestamp = this.Timestamp,
            };
        }

        /// <summary>
        /// Parses device addresses from payload.
        /// </summary>
        /// <param name="buffer">Payload received from a location request.</param>
        /// <returns>List of addresses.</returns>
        public IList<Bliss2Address> ParseDevices(Span<byte> buffer)
        {
            // Each five-byte entry carries the device type at offset 1 and a three-byte address at
            // 2-4; offset 0 is not read. An empty buffer returns an empty list, and the builder's
            // own state is not touched.
            if (buffer.Length % 5 != 0)
                throw new ArgumentException("Buffer length should be a multiple of 5", "buffer");

            var result = new List<Bliss2Address>();

            for (int i = 0; i < buffer.Length; i += 5)
            {
                result.Add(new Bliss2Address((Bliss2DeviceType)buffer[i + 1], buffer.Slice(i + 2, 3)));
            }

            return result;
        }

        #endregion
    }

    /// <summary>
    /// Extensions for the data builder.
    /// </summary>
    public static class Bliss2DataBuilderExtensions
    {
        /// <summary>
        /// Parses raw byte data and builds a Bliss2AutomaticSchedule object.
        /// <param name="builder">builder.</param>
        /// <param name="buffer">byte buffer.</param>
        /// </summary>
        public static Bliss2AutomaticSchedule ParseAutomaticSchedule(this Bliss2DataBuilder builder, Span<byte> buffer)
        {
            // The parsed schedule also stays in the builder's Settings. Because
            // WithAutomaticSchedule drops the first byte, the same length rule applies, and the
            // result is null when no day has set points.
            if (builder == null)
                throw new ArgumentNullException("builder");

            builder.WithAutomaticSchedule(buffer);
            return builder.Settings.AutomaticSchedule;
        }
    }
}
