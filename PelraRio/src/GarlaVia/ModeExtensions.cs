using System;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extension methods converting modes to <see cref="Bliss2Mode"/> and <see cref="ActuatorMode"/>.
    /// </summary>
    public static class ModeExtensions
    {
        /// <summary>
        /// Converts a <see cref="FallbackMode"/> to a <see cref="Bliss2Mode"/>.
        /// </summary>
        /// <param name="mode">The fallback mode.</param>
        /// <returns></returns>
        /// <exception cref="InvalidOperationException">Invalid fallback mode {mode}.</exception>
        public static Bliss2Mode ToModel(this FallbackMode mode)
        {
            switch (mode) {
                case FallbackMode.None:
                    throw new InvalidOperationException($"FallbackMode none cannot be converted.");
                case FallbackMode.Auto:
                    return Bliss2Mode.Automatic;
                case FallbackMode.Off:
                    return Bliss2Mode.Off;
                case FallbackMode.Manual:
                    return Bliss2Mode.Manual;
                default:
                    throw new InvalidOperationException($"Invalid fallback mode {mode}.");
            }
        }

        /// <summary>
        /// Converts a gRPC Bliss2 actuator mode <see cref="PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode"/> to an <see cref="ActuatorMode"/>.
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public static ActuatorMode ToModel(this PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode mode)
        {
            switch (mode) {
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.Mirror:
                    return ActuatorMode.Mirror;
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.Heating:
                    return ActuatorMode.Heating;
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.Cooling:
                    return ActuatorMode.Cooling;
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.GeneralHeating:
                    return ActuatorMode.GeneralHeating;
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.GeneralCooling:
                    return ActuatorMode.GeneralCooling;
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.Dehumidifier:
                    return ActuatorMode.Dehumidifier;
                case PelraRio.Grpc.Common.Model.V1.Bliss2ActuatorMode.Humidifier:
                    return ActuatorMode.Humidifier;
                default:                    
                    throw new InvalidOperationException($"Actuator mode {mode} not handled.");
            }
        }
    }
}
