namespace SyteRel.WebApp
{
    public class Bliss1ConfigurationOptions
    {
        public string MqttHost { get; set; }
        public int MqttPort { get; set; }
    }
}
