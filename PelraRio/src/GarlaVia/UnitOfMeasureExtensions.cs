using System;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extensions methods for <see cref="UnitOfMeasure"/> enumeration.
    /// </summary>
    public static class UnitOfMeasureExtensions
    {
        /// <summary>
        /// Converts a <see cref="UnitOfMeasure"/> to a Bliss2 <see cref="Bliss2TemperatureUnitOfMeasure"/>.
        /// </summary>
        /// <param name="unitOfMeasure">Unit of measure.</param>
        /// <returns></returns>
        public static Bliss2TemperatureUnitOfMeasure ToBlissUnitOfMeasure(this UnitOfMeasure unitOfMeasure)
        {
            switch (unitOfMeasure) {
                case UnitOfMeasure.Celsius:
                    return Bliss2TemperatureUnitOfMeasure.Celsius;
                case UnitOfMeasure.Fahrenheit:
                    return Bliss2TemperatureUnitOfMeasure.Fahrenheit;
                default:
                    throw new ApplicationException($"Unit of measure {unitOfMeasure} not handled.");
            }
        }
    }
}
