// Json.NET settings and converters of the device configurations.
using System;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace GarlaVia
{
    /// <summary>
    /// All configuration JSON goes through one settings object with camel-case property names, so
    /// Ch1Function is written as "ch1Function". These settings set no NullValueHandling, so null
    /// properties are written out.
    /// </summary>
    public static class JsonSupport
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };

        public static string Serialize(object value, bool indented = false)
        {
            return JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None, settings);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }

    /// <summary>
    /// A time of day as "HH:mm".
    /// </summary>
    public class TimespanConverter : JsonConverter
    {
        /// <summary>
        /// Nullable TimeSpan is accepted too, so that ReadJson can return null for a JSON null.
        /// </summary>
        public override bool CanConvert(Type objectType) => objectType == typeof(TimeSpan) || objectType == typeof(TimeSpan?);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var time = (TimeSpan)value;
            // Only the hour and minute components are written, so seconds and whole days are
            // dropped: 1 day 07:05:30 becomes "07:05".
            writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", time.Hours, time.Minutes));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            // Expects "HH:mm". A string without a colon makes parts[1] throw, and any third part
            // is ignored.
            var parts = ((string)reader.Value).Split(':');
            return new TimeSpan(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture), 0);
        }
    }

    /// <summary>
    /// A duration as "mm:ss", minutes counted in full.
    /// </summary>
    public class MinSecTimespanConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(TimeSpan) || objectType == typeof(TimeSpan?);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var time = (TimeSpan)value;
            // TotalMinutes is cut to a whole number and not wrapped at 60, so 1:02:03 is written
            // as "62:03".
            writer.WriteValue(string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", (int)time.TotalMinutes, time.Seconds));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var parts = ((string)reader.Value).Split(':');
            // The minutes part may exceed 59: "62:03" reads back as 1:02:03.
            return new TimeSpan(0, int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// A date as "yyyy-MM-dd".
    /// </summary>
    public class IsoDateConverter : IsoDateTimeConverter
    {
        /// <summary>
        /// Writing drops the time of day, so two values on the same day give the same string.
        /// </summary>
        public IsoDateConverter()
        {
            this.DateTimeFormat = "yyyy-MM-dd";
        }
    }
}
