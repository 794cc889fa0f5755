// GATT channel of the Talvetor 1Yxx buttons.
using System;
using System.Threading.Tasks;
using GarlaVia.Mobile;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    public class Device1YxxChannel : YeslyDeviceChannel
    {
        public static readonly Guid ServiceId = new Guid("9d4e1f00-6c2b-4e0f-9a51-7b3f2c8e1d00");

        public Device1YxxChannel(IBluetoothService bluetoothService, ILogger logger)
            : base(bluetoothService, logger)
        {
        }

        protected override Guid Service => ServiceId;

        /// <summary>
        /// Flattens the configuration into device data bytes, with the scanned device's Tag first
        /// and then the two channel functions as integers. It passes them with the master key and
        /// key store to the base WriteConfiguration and returns that call's result unchanged.
        /// </summary>
        public Task<bool> WriteConfiguration(IBluetoothDevice device, Device1YxxData configuration, IKey masterKey, IKeyStore keyStore)
        {
            return this.WriteConfiguration(device,
                YeslyDeviceData.ToBytes(device.ScanDevice.Tag, (int)configuration.Ch1Function, (int)configuration.Ch2Function), masterKey, keyStore);
        }
    }
}
