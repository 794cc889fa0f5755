using System;
using System.Linq;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extension methods for <see cref="SharePlantRequest"/>.
    /// </summary>
    public static class SharePlantRequestExtensions
    {
        /// <summary>
        /// Gets the plant access data relative to the current instance.
        /// </summary>
        /// <returns>Null if all the ID lists of the current instance are null or empty.</returns>
        public static YouPlantAccessData GetPlantAccessData(this SharePlantRequest request)
        {
            if (request.DeviceIds.Count <= 0 && request.ScenarioIds.Count <= 0 && request.BlissIds.Count <= 0) {
                return null;
            }

            return new YouPlantAccessData {
                Devices = request.DeviceIds.Count > 0 ? request.DeviceIds.ToArray() : Array.Empty<string>(),
                VirtualButtons = request.ScenarioIds.Count > 0 ? request.ScenarioIds.ToArray() : Array.Empty<string>(),
                BlissDevices = request.BlissIds.Count > 0 ? request.BlissIds.ToArray() : Array.Empty<string>()
            };
        }
    }
}
