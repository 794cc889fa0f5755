// The functions a 13xx actuator channel can be configured with, by code.
namespace GarlaVia
{
    public class Device13xxFunction
    {
        /// <summary>
        /// Indexed by function code; null where no function has the code.
        /// </summary>
        public static readonly Device13xxFunction[] ByCode = new Device13xxFunction[256];

        private static readonly string[] tags =
        {
            "RI", "RIa", "DE", "BE", "ME", "BP", "MP", "IT", "IP", "VB", "CP", "RM", "LE", "FZ",
            "S02", "S03", "S04", "S05", "S06", "S07", "S08", "TP",
        };

        static Device13xxFunction()
        {
            for (var i = 0; i < tags.Length; i++)
            {
                ByCode[i + 1] = new Device13xxFunction { Code = i + 1, Tag = tags[i] };
            }
        }

        public int Code { get; private set; }

        public string Tag { get; private set; }
    }
}
