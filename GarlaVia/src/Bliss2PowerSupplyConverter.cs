/*
 * Converts Bliss2PowerSupply values for Json.NET to upper-case text and back, passing null through
 * in both directions so an absent power source stays null.
 */
using System;
using Newtonsoft.Json;

namespace GarlaVia
{
    public class Bliss2PowerSupplyConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            Bliss2PowerSupply mode = (Bliss2PowerSupply) value;

            switch (mode)
            {
                case Bliss2PowerSupply.Unavailable: writer.WriteValue("UNAVAILABLE"); break;
                case Bliss2PowerSupply.Battery: writer.WriteValue("BATTERY"); break;
                case Bliss2PowerSupply.Cable: writer.WriteValue("CABLE"); break;
                case Bliss2PowerSupply.Auto: writer.WriteValue("AUTO"); break;
                // Values outside the four named sources throw rather than being written as a
                // number.
                default: throw new NotSupportedException("Invalid Bliss2PowerSupplyConverter: " + mode);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null reads back as null instead of throwing, matching the null written above.
            if (reader.Value == null)
                return null;

            switch ((string)reader.Value)
            {
                case "BATTERY": return Bliss2PowerSupply.Battery;
                case "CABLE": return Bliss2PowerSupply.Cable;
                case "AUTO": return Bliss2PowerSupply.Auto;
                case "UNAVAILABLE": return Bliss2PowerSupply.Unavailable;
                default: throw new NotSupportedException("Invalid Bliss2PowerSupplyConverter: " + reader.Value?.ToString());
            }
        }

        /// <summary>
        /// Returns true only for string, never for Bliss2PowerSupply itself.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }
    }
}
