// GATT channel of the Yesly 13xx actuators.
using System;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// The class adds nothing but the service, since Service returns ServiceId for the base channel
    /// to use.
    /// </summary>
    public class Device13xxChannel : YeslyActuatorChannel
    {
        /// <summary>
        /// It can be read without an instance, and the Service override returns this same value.
        /// </summary>
        public static readonly Guid ServiceId = new Guid("9d4e1300-6c2b-4e0f-9a51-7b3f2c8e1d00");

        public Device13xxChannel(IBluetoothService bluetoothService, ILogger logger)
            : base(bluetoothService, logger)
        {
        }

        protected override Guid Service => ServiceId;
    }
}
