/*
 * Holds one thermostat history sample, decoded from a packed 64-bit value. Clone gives an
 * independent copy.
 */
namespace SyteRel.WebApp
{
    public class HistoryEvent
    {
        public int Seconds { get; set; }
        public int Mode { get; set; }
        public int GenericMode { get; set; }        
        public int Humidity { get; set; }
        public int Temperature { get; set; }
        public int SetPoint { get; set; }
        public bool Relay { get; set; }
        public bool IsHeating { get; set; }
        public bool IsCelsius { get; set; }

        /// <summary>
        /// Copies all nine properties; a property added to the class must also be added here.
        /// </summary>
        public HistoryEvent Clone()
        {
            return new HistoryEvent
            {
                Seconds = Seconds,
                Humidity = Humidity,
                Temperature = Temperature,
                SetPoint = SetPoint,
                Relay = Relay,
                IsHeating = IsHeating,
                IsCelsius = IsCelsius,
                GenericMode = GenericMode,
                Mode = Mode
            };
        }

        /// <summary>
        /// Bit layout, high to low: Seconds 47–63 (17 bits), Humidity 40–46, Temperature 31–39,
        /// SetPoint 22–30, Relay 21, IsHeating 20, IsCelsius 19, GenericMode 17–18, Mode 14–16.
        /// Bits 0–13 are not read. Example: 1L &lt;&lt; 47 decodes to Seconds 1 with every other
        /// field zero or false.
        /// </summary>
        public static HistoryEvent Decode(long payload)
        {
            // A zero payload means no event and gives null, so callers must check for it.
            if (payload == 0)
                return null;

            return new HistoryEvent
            {
                Seconds = (int)(payload >> 47) & 0x1ffff,
                Humidity = (int)(payload >> 40) & 0x7f,
                Temperature = (int)(payload >> 31) & 0x1ff,
                SetPoint = (int)(payload >> 22) & 0x1ff,
                Relay = (payload >> 21 & 1) > 0,
                IsHeating = (payload >> 20 & 1) > 0,
                IsCelsius = (payload >> 19 & 1) > 0,
                GenericMode = (int)(payload >> 17) & 0x3,
                Mode = (int)(payload >> 14) & 0x7
            };
        }
    }
}
