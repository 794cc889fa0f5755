/*
 * Converts Bliss2Season values for Json.NET to the text WINTER or SUMMER and reads that text back.
 */
using System;
using Newtonsoft.Json;

namespace GarlaVia
{
    public class Bliss2SeasonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            Bliss2Season season = (Bliss2Season)value;

            switch (season)
            {
                case Bliss2Season.Winter: writer.WriteValue("WINTER"); break;
                case Bliss2Season.Summer: writer.WriteValue("SUMMER"); break;
                // Any season value other than the two named ones throws instead of being written.
                default: throw new NotSupportedException("Invalid Bliss2Season: " + season);
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A null token or any other text throws NotSupportedException.
            switch ((string)reader.Value)
            {
                case "WINTER": return Bliss2Season.Winter;
                case "SUMMER": return Bliss2Season.Summer;
                default: throw new NotSupportedException("Invalid Bliss2Season: " + reader.Value?.ToString());
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Bliss2Season);
        }
    }
}
