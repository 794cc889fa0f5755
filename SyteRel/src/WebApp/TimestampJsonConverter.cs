// Reads and writes a protobuf Timestamp as ISO 8601 UTC text, as MapsterConfiguration does.
using System.Text.Json;
using System.Text.Json.Serialization;
using Google.Protobuf.WellKnownTypes;
using Type = System.Type;

namespace SyteRel.WebApp
{
    public class TimestampJsonConverter : JsonConverter<Timestamp>
    {
        public override Timestamp Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => Timestamp.FromDateTime(reader.GetDateTime().ToUniversalTime());

        public override void Write(Utf8JsonWriter writer, Timestamp value, JsonSerializerOptions options)
            => writer.WriteStringValue(value.ToDateTime().ToString("o"));
    }
}
