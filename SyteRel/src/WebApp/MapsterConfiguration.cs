/*
 * Registers three global Mapster conversions: strings to UTF-8 bytes, byte arrays to protobuf
 * ByteString, and protobuf Timestamps to round-trip ISO 8601 UTC text. Configure must run before
 * any Adapt call that depends on these conversions.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Mapster;
using System.Text;

namespace SyteRel.WebApp
{
    public static class MapsterConfiguration
    {
        public static void Configure()
        {
            TypeAdapterConfig<string, byte[]>.NewConfig().MapWith(src => Encoding.UTF8.GetBytes(src));
            TypeAdapterConfig<byte[], ByteString>.NewConfig().MapWith(src => src == null ? ByteString.Empty : ByteString.CopyFrom(src));

            // In source, timestamp to string takes form {"Seconds":1608913605,"Nanos":0}. This ToDateTime gives output yyyy-MM-ddTHH:mm:sssZ format.
            TypeAdapterConfig<Timestamp, string>.NewConfig().MapWith(src => src == null ? null : src.ToDateTime().ToUniversalTime().ToString("o"));
        }
    }
}
