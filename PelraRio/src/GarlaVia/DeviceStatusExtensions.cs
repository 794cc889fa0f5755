using System;
using PelraRio.Grpc.Common.Model.V1;

namespace GarlaVia
{
    /// <summary>
    /// Extensions methods for <see cref="DeviceStatus"/> enumeration.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public static class DeviceStatusExtensions
    {
        /// <summary>
        /// Converts an existing <see cref="DeviceStatus"/> to a Device status gRPC <see cref="PelraRio.Grpc.Common.Model.V1.DeviceStatus"/>.
        /// </summary>
        /// <param name="deviceStatus">The device status.</param>
        /// <returns></returns>
        public static PelraRio.Grpc.Common.Model.V1.DeviceStatus ToGrpcDeviceStatus(this DeviceStatus deviceStatus)
        {
            switch (deviceStatus) {
                case DeviceStatus.Unknown:
                    return PelraRio.Grpc.Common.Model.V1.DeviceStatus.Unknown;
                case DeviceStatus.Unavailable:
                    return PelraRio.Grpc.Common.Model.V1.DeviceStatus.Unavailable;
                case DeviceStatus.Off:
                    return PelraRio.Grpc.Common.Model.V1.DeviceStatus.Off;
                case DeviceStatus.On:
                    return PelraRio.Grpc.Common.Model.V1.DeviceStatus.On;
                default:
                    throw new ApplicationException($"Device status {deviceStatus} not handled.");
            }
        }
    }
}
