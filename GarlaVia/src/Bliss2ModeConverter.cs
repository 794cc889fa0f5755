/*
 * Converts Bliss2Mode values for Json.NET to fixed upper-case text names and reads those names
 * back into modes.
 */
using System;
using Newtonsoft.Json;

namespace GarlaVia
{
    public class Bliss2ModeConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Bliss2Mode mode = (Bliss2Mode)value;

            switch (mode)
            {
                case Bliss2Mode.Off: writer.WriteValue("OFF"); break;
                case Bliss2Mode.Auto: writer.WriteValue("AUTO"); break;
                // Manual and LocalManual both write MANUAL, which ReadJson turns back into Manual,
                // so LocalManual does not survive a round trip.
                case Bliss2Mode.Manual:
                case Bliss2Mode.LocalManual: writer.WriteValue("MANUAL"); break;
                case Bliss2Mode.ManualTimer: writer.WriteValue("MANUAL-TIMER"); break;
                case Bliss2Mode.FutureProgram: writer.WriteValue("FUTURE-PROG"); break;
                case Bliss2Mode.Away: writer.WriteValue("AUTOAWAY"); break;
                default: throw new NotSupportedException("Invalid Bliss2ModeConverter: " + mode);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A null token reaches the default case and throws, as does any text other than the
            // six names.
            switch ((string)reader.Value)
            {
                case "OFF": return Bliss2Mode.Off;
                case "AUTO": return Bliss2Mode.Auto;
                case "MANUAL": return Bliss2Mode.Manual;
                case "MANUAL-TIMER": return Bliss2Mode.ManualTimer;
                case "FUTURE-PROG": return Bliss2Mode.FutureProgram;
                case "AUTOAWAY": return Bliss2Mode.Away;
                default: throw new NotSupportedException("Invalid Bliss2ModeConverter: " + reader.Value?.ToString());
            }
        }

        /// <summary>
        /// Returns true only for string, never for Bliss2Mode itself.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }
    }
}
