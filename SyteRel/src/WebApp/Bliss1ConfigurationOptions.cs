/*
 * Holds the device page address and the MQTT host and port.
 */
namespace SyteRel.WebApp
{
    public class Bliss1ConfigurationOptions
    {
        public string MqttHost { get; set; }
        public int MqttPort { get; set; }
        public string Address { get; set; } = "http://192.168.4.1";
    }
}
