// GATT channel of the Yesly 15xx actuators.
using System;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// Apart from the service this is the same as the other actuator channels, and Service hands
    /// ServiceId to the base channel.
    /// </summary>
    public class Device15xxChannel : YeslyActuatorChannel
    {
        /// <summary>
        /// It is static, so it can be read without building a channel, and Service returns exactly
        /// this value.
        /// </summary>
        public static readonly Guid ServiceId = new Guid("9d4e1500-6c2b-4e0f-9a51-7b3f2c8e1d00");

        public Device15xxChannel(IBluetoothService bluetoothService, ILogger logger)
            : base(bluetoothService, logger)
        {
        }

        protected override Guid Service => ServiceId;
    }
}
