// A scenario of the plant and the channel values its configuration sets (255: channel left out).
namespace GarlaVia
{
    public interface IScenario
    {
        string Configuration { get; }
    }

    public class PlantScenario
    {
        public const int NoChannel = 255;

        public int Channel1 { get; set; } = NoChannel;

        public int Channel2 { get; set; } = NoChannel;

        public static PlantScenario GetConfiguration(IScenario scenario)
        {
            return string.IsNullOrEmpty(scenario.Configuration)
                ? new PlantScenario()
                : JsonSupport.Deserialize<PlantScenario>(scenario.Configuration);
        }
    }
}
