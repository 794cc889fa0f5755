using System;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extensions methods for <see cref="PowerSupply"/> enumeration.
    /// </summary>
    public static class PowerSupplyExtensions
    {
        /// <summary>
        /// Converts a <see cref="PowerSupply"/> to a <see cref="Bliss2PowerSupply"/>.
        /// </summary>
        /// <param name="powerSupply">Power supply.</param>
        /// <returns></returns>
        public static Bliss2PowerSupply ToBlissPowerSupply(this PowerSupply powerSupply)
        {
            switch (powerSupply) {
                case PowerSupply.Auto:
                    return Bliss2PowerSupply.Auto;
                case PowerSupply.Battery:
                    return Bliss2PowerSupply.Battery;
                case PowerSupply.Cable:
                    return Bliss2PowerSupply.Cable;
                case PowerSupply.Unavailable:
                    return Bliss2PowerSupply.Unavailable;
                default:
                    throw new ApplicationException($"Power supply {powerSupply} not handled.");
            }
        }
    }
}
