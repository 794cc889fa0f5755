using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extensions methods for <see cref="Temperature"/>.
    /// </summary>
    public static class TemperatureExtensions
    {
        /// <summary>
        /// Converts a <see cref="Temperature"/> to a <see cref="Bliss2Temperature"/>.
        /// </summary>
        /// <param name="setPoint">Temperature.</param>
        /// <returns></returns>
        public static Bliss2Temperature ToModel(this Temperature setPoint)
        {
            return new Bliss2Temperature {
                Temperature = setPoint.TemperatureValue,
                Preset = (byte) setPoint.Preset,
                UnitOfMeasure = setPoint.UnitOfMeasure == UnitOfMeasure.Celsius 
                    ? Bliss2TemperatureUnitOfMeasure.Celsius 
                    : Bliss2TemperatureUnitOfMeasure.Fahrenheit
            };
        }
    }
}
