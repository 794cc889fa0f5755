/*
 * Maps one 13-byte event record of the 12B2 configuration to and from a flat set of parameters,
 * and turns those parameters into a typed event. FromBuffer reads a record at an offset, Serialize
 * writes the same offsets back, and ToDevice12B2Event picks the event class from the Function
 * byte. The event classes' GetParams build these parameters in the other direction. Pulse and
 * pause durations each use a seconds byte and a minutes byte, and the seconds byte only counts
 * when the minutes byte is zero.
 */
namespace GarlaVia
{
    using System;

    /// <summary>
    /// The generic configuration for a 12B2 module
    /// </summary>
    public class Device12B2EventParams
    {
        /// <summary>
        /// Configuration channels are the same as the device channels
        /// </summary>
        public byte Channel { get; set; }

        /// <summary>
        /// Output function value - see <see cref="Device12B2AstroEvent"/>, <see cref="Device12B2ClockEvent"/>, 
        /// <see cref="Device12B2CyclicEvent"/>, <see cref="Device12B2PulseEvent"/> and <see cref="Device12B2RandomEvent"/>
        /// these classes to see valid function values.
        /// </summary>
        public byte Function { get; set; }

        /// <summary>
        /// Starting hour for clock, cyclic, pulse and random events
        /// </summary>
        public byte HourStart { get; set; }

        /// <summary>
        /// Starting minute for clock, cyclic, pulse and random events
        /// </summary>
        public byte MinuteStart { get; set; }

        /// <summary>
        /// Pulse output duration in minutes
        /// </summary>
        public byte PulseDurationMin { get; set; }

        /// <summary>
        /// Pulse output duration in seconds
        /// </summary>
        public byte PulseDurationSec { get; set; }

        /// <summary>
        /// Astro event time offset in minutes
        /// </summary>
        public sbyte MinAstro { get; set; }

        /// <summary>
        /// Sunset / sunrise time offset in minutes
        /// </summary>
        public sbyte MinAstroCorrection { get; set; }

        /// <summary>
        /// Ending hour for cyclic and random events
        /// </summary>
        public byte HourStop { get; set; }

        /// <summary>
        /// Ending minute for cyclic and random events
        /// </summary>
        public byte MinuteStop { get; set; }

        /// <summary>
        /// Cyclic event pause duration in minutes
        /// </summary>
        public byte PauseDurationMin { get; set; }

        /// <summary>
        /// Cyclic event pause duration in seconds
        /// </summary>
        public byte PauseDurationSec { get; set; }

        /// <summary>
        /// Byte length of one record; the period event classes place their own bytes directly after
        /// it.
        /// </summary>
        public static readonly int Size = 13;

        /// <summary>
        /// Throws ArgumentException when fewer than Size bytes remain after offset. The signed
        /// astro fields are reinterpreted from raw bytes, so a stored 246 reads as an offset of
        /// -10.
        /// </summary>
        public static Device12B2EventParams FromBuffer(byte[] config, int offset)
        {
            if (config.Length - offset < Size)
            {
                throw new ArgumentException("12B2 event parameters required 14 bytes");
            }

            // A duration's seconds byte is kept only when its minutes byte is zero: bytes 2 and 3
            // holding 30 and 0 give 30 seconds, while 30 and 5 give 5 minutes and 0 seconds. The
            // pause bytes 11 and 12 follow the same rule.
            return new Device12B2EventParams
            {
                Channel = config[offset],
                Function = config[offset + 1],
                PulseDurationSec = config[offset + 3] == 0 ? config[offset + 2] : (byte)0,
                PulseDurationMin = config[offset + 3],
                MinAstro = (sbyte)config[offset + 4],
                MinAstroCorrection = (sbyte)config[offset + 5],
                HourStart = config[offset + 7],
                MinuteStart = config[offset + 8],
                HourStop = config[offset + 9],
                MinuteStop = config[offset + 10],
                PauseDurationSec = config[offset + 12] == 0 ? config[offset + 11] : (byte)0,
                PauseDurationMin = config[offset + 12]
            };
        }

        /// <summary>
        /// Writes at the offsets FromBuffer reads; the caller supplies the buffer and must leave at
        /// least Size bytes after offset.
        /// </summary>
        public void Serialize(byte[] buffer, int offset)
        {
            buffer[offset] = Channel;
            buffer[offset + 1] = Function;
            buffer[offset + 2] = PulseDurationSec;
            buffer[offset + 3] = PulseDurationMin;
            // Signed offsets are stored as their two's-complement byte, so -10 is written as 246.
            buffer[offset + 4] = (byte)MinAstro;
            buffer[offset + 5] = (byte)MinAstroCorrection;
            buffer[offset + 7] = HourStart;
            buffer[offset + 8] = MinuteStart;
            buffer[offset + 9] = HourStop;
            buffer[offset + 10] = MinuteStop;
            buffer[offset + 11] = PauseDurationSec;
            buffer[offset + 12] = PauseDurationMin;
        }

        /// <summary>
        /// Chooses the event class from the Function byte and copies only the fields that class
        /// uses; the Channel byte is cast to Channel12B2 for every result.
        /// </summary>
        public IDevice12B2Event ToDevice12B2Event()
        {
            var function = (Device12B2Function)Function;
            
            IDevice12B2Event result;

            // Both spans are built for every function, though only clock, pulse, random and cyclic
            // events use them.
            var timeStart = new TimeSpan(HourStart, MinuteStart, 0);
            var timeStop = new TimeSpan(HourStop, MinuteStop, 0);
            
            // Null only when both bytes are zero (a pulse or cyclic event then reads a zero duration);
            // 2 minutes and 0 seconds gives 00:02:00.
            var pulseDuration = PulseDurationMin + PulseDurationSec != 0 ?
                new TimeSpan(0, PulseDurationMin, PulseDurationSec) : null as TimeSpan?;

            // Plain Off and On functions become clock events at the start time.
            if (function == Device12B2Function.Off || function == Device12B2Function.On)
            {
                result = new Device12B2ClockEvent { Type = function == Device12B2Function.Off ? EventType.Off : EventType.On, Time = timeStart };
            }
            else if (function == Device12B2Function.Random)
            {
                result = new Device12B2RandomEvent { Start = timeStart, Stop = timeStop };
            }
            else if (function == Device12B2Function.Pulse)
            {
                result = new Device12B2PulseEvent { Time = timeStart, PulseDuration = pulseDuration.GetValueOrDefault() };
            }
            else if (function == Device12B2Function.Cyclic)
            {
                result = new Device12B2CyclicEvent { Start = timeStart, Stop = timeStop, PulseDuration = pulseDuration.GetValueOrDefault(), PauseDuration = new TimeSpan(0, PauseDurationMin, PauseDurationSec) };
            }
            else
            {
                // Any byte value not matched above is treated as an astro event.
                if (function == Device12B2Function.AstroOffPulse || function == Device12B2Function.AstroOnPulse)
                {
                    // Astro pulse functions need a non-zero pulse duration; the other astro
                    // functions accept a missing one.
                    if (!pulseDuration.HasValue)
                    { 
                        throw new ArgumentException("Cannot parse an ASTRO-PULSE event with invalid pulse duration");
                    }
                }

                // Zero offsets become null, so a stored offset or correction of 0 reads back as
                // absent rather than as 0.
                result = new Device12B2AstroEvent
                {
                    Type = function == Device12B2Function.AstroOff || function == Device12B2Function.AstroOffPulse || function == Device12B2Function.SunsetCorrection ? EventType.Off : EventType.On,
                    Offset = MinAstro == 0 ? null as int? : MinAstro,
                    AstroCorrection = MinAstroCorrection == 0 ? null as int? : MinAstroCorrection,
                    PulseDuration = pulseDuration
                };
            }

            result.Channel = (Channel12B2)this.Channel;
            return result;
        }
    }
}
