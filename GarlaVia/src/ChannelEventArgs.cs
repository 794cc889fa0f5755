// Events of the device channels.
using System;

namespace GarlaVia
{
    public class MasterKeyWrittenEventArgs : EventArgs
    {
    }

    public class FirmwareUpdateProgressEventArgs : EventArgs
    {
        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public double Progress { get; set; }
    }
}
