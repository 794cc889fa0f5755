/*
 * Describes a switching event tied to sunrise or sunset, either shifted by an offset, corrected by
 * a correction value, or followed by a pulse. GetParams picks one of six function codes from Type
 * and from which optional values are set, and IsValid rejects the combinations and ranges it does
 * not accept.
 */
namespace GarlaVia
{
    using System;

    using Microsoft.Extensions.Logging;

    using Newtonsoft.Json;

    /// <summary>
    /// 12b2 astro event class
    /// </summary>
    public class Device12B2AstroEvent : Device12B2EventBase
    {
        public override Device12B2EventType EventType => Device12B2EventType.Astro;

        /// <summary>
        /// Event type - on / off
        /// </summary>
        public EventType Type { get; set; }

        /// <summary>
        /// Offset in minutes
        /// </summary>
        public int? Offset { get; set; }

        /// <summary>
        /// Correction - optional - to sunset / sunrise
        /// </summary>
        public int? AstroCorrection { get; set; }

        /// <summary>
        /// Null means the event has no pulse.
        /// </summary>
        [JsonConverter(typeof(MinSecTimespanConverter))]
        public TimeSpan? PulseDuration { get; set; }

        public override Device12B2EventParams GetParams()
        {
            var result = base.GetParams();

            // Correction outranks pulse when choosing the code: an Off event with a correction
            // maps to SunsetCorrection even if PulseDuration is also set, a combination IsValid
            // rejects.
            result.Function = (byte)(Type == GarlaVia.EventType.Off ?
                AstroCorrection.HasValue ? Device12B2Function.SunsetCorrection : 
                PulseDuration.HasValue ? Device12B2Function.AstroOffPulse : Device12B2Function.AstroOff : 
                AstroCorrection.HasValue ? Device12B2Function.SunriseCorrection : 
                PulseDuration.HasValue ? Device12B2Function.AstroOnPulse : Device12B2Function.AstroOn);

            // Absent values are stored as 0; the ranges IsValid enforces, -90 to 90 for the offset
            // and 0 to 30 for the correction, fit a signed byte.
            result.MinAstro = (sbyte)(Offset ?? 0);
            result.MinAstroCorrection = (sbyte)(AstroCorrection ?? 0);
            if (PulseDuration.HasValue)
            {
                // Minutes come from TotalMinutes truncated and seconds from the Seconds component,
                // so 1 minute 59 seconds is stored as 1 and 59.
                result.PulseDurationMin = (byte)PulseDuration.Value.TotalMinutes;
                result.PulseDurationSec = (byte)PulseDuration.Value.Seconds;
            }

            return result;
        }

        /// <summary>
        /// Returns false with a warning on the first broken rule instead of throwing; the logger
        /// may be null.
        /// </summary>
        public override bool IsValid(ILogger logger = null)
        {
            // can either have a correction or an offset but not both

            if (this.AstroCorrection.HasValue && this.Offset.HasValue)
            {
                logger?.LogWarning("12B2 invalid astro event: cannot be correction and normal astro simultaneously");
                return false;
            }

            // can have a correction or a pulse but not both

            if (this.AstroCorrection.HasValue && this.PulseDuration.HasValue)
            {
                logger?.LogWarning("12B2 invalid astro event: cannot be correction and pulse simultaneously");
                return false;
            }

            // Accepts corrections from 0 to 30 minutes; a null correction passes because
            // comparisons with a null int? are false.
            if (this.AstroCorrection.HasValue && this.AstroCorrection < 0 || this.AstroCorrection > 30)
            {
                logger?.LogWarning("12B2 invalid astro event: invalid correction {Corr}", this.AstroCorrection);
                return false;
            }

            // Pulses of a minute or more may last at most 90 minutes; CheckDuration also limits
            // their seconds.
            if (this.PulseDuration.HasValue && !this.CheckDuration(this.PulseDuration.Value, 90))
            {
                logger?.LogWarning("12B2 invalid astro event: invalid pulse duration {Pulse}", this.PulseDuration);
                return false;
            }

            // Offsets must lie within -90 to 90 minutes; as above, a null offset passes.
            if (this.Offset.HasValue && this.Offset <-90 || this.Offset > 90)
            {
                logger?.LogWarning("12B2 invalid astro event: invalid offset {Offset}", this.Offset);
                return false;
            }

            return true;
        }
    }
}
