/*
 * Checks a request's fallback settings: the mode must be set, and a setpoint is required only in
 * manual mode.
 */
using GarlaVia;

namespace PelraRio.Grpc.Common.Model.V1
{
    public interface IRequestWithFallback
    {
        public FallbackMode FallbackMode { get; set; }
        public Temperature FallbackSetPoint { get; set; }

        public bool IsValidFallback()
        {
            bool isValidFallbackMode = FallbackMode != FallbackMode.Unspecified;
            // In any mode other than Manual, the setpoint is ignored, even when it is null or out
            // of range. In Manual, it must be present, and both its value and its unit must pass.
            bool isValidSetPoint = FallbackMode != FallbackMode.Manual ||
                (FallbackSetPoint != null
                    && FieldValidator.IsValidTemperature(FallbackSetPoint.TemperatureValue)
                    && FieldValidator.IsValidUnitOfMeasure(FallbackSetPoint.UnitOfMeasure));

            return isValidFallbackMode && isValidSetPoint;
        }
    }
}
