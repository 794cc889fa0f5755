// What a gateway needs to reach the cloud for its plant.
namespace GarlaVia
{
    public class GatewaySettings
    {
        public string PlantHandle { get; set; }

        public string GatewayId { get; set; }

        public string GatewayHandle { get; set; }

        public string GatewayCrt { get; set; }

        public string GatewayKey { get; set; }

        public string CACertificate { get; set; }

        public int ClientKeyIndex { get; set; }
    }
}
