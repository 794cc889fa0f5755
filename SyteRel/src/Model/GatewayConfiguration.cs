/*
 * Holds a gateway's optional Secret and Name strings and an IsSubghz flag that defaults to false.
 */
using GarlaVia.Mobile;
using PelraRio.Grpc.Common.Model.V1;
using Google.Protobuf;
using Microsoft.Extensions.Logging;

namespace SyteRel.Model
{
    public class GatewayConfiguration
    {
        public string? Secret { get; set; }
        public bool IsSubghz { get; set; }
        public string? Name { get; set; }
    }
}
