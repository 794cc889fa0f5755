using Microsoft.Extensions.Logging;

namespace GarlaVia {
    /// <summary>
    /// This is the base (abstract) class for nfc identification.
    /// </summary>
    public abstract class DeviceNfc {
        
        /// <summary>
        /// MUST be overridden by the deriving classes.
        /// </summary>
        public abstract bool IsValid(ILogger logger = null);
    }
}
