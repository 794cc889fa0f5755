// The channel functions of a Yesly device: as the plant's JSON, and as the bytes its configuration
// characteristic holds ([0] type code [1] channel 1 function [2] channel 2 function).
using System;
using System.IO;

namespace GarlaVia
{
    public class YeslyDeviceData
    {
        public int Ch1Function { get; set; }

        public int Ch2Function { get; set; }

        public string Serialize() => JsonSupport.Serialize(this);

        public static YeslyDeviceData Deserialize(string configuration, string tag)
        {
            if (!DeviceInfo.Is13xxFamilyTag(tag) && !DeviceInfo.Is15xxFamilyTag(tag))
                throw new InvalidOperationException("Not a Yesly actuator tag: " + tag);

            return string.IsNullOrEmpty(configuration) ? new YeslyDeviceData() : JsonSupport.Deserialize<YeslyDeviceData>(configuration);
        }

        internal static byte[] ToBytes(string tag, int ch1Function, int ch2Function)
        {
            return new[] { BleDeviceSupport.GetTypeCode(tag), (byte)ch1Function, (byte)ch2Function };
        }

        /// <summary>
        /// The two functions of a device's configuration bytes, which must be of the given tag.
        /// </summary>
        internal static (int, int) FromBytes(string tag, byte[] data)
        {
            if (data.Length != 3 || data[0] != BleDeviceSupport.GetTypeCode(tag))
                throw new InvalidDataException("Not a configuration of a " + tag);

            return (data[1], data[2]);
        }
    }

    public class Device1YxxData
    {
        public Device1YxxFunction Ch1Function { get; set; }

        public Device1YxxFunction Ch2Function { get; set; }

        public string Serialize() => JsonSupport.Serialize(this);

        public static Device1YxxData Deserialize(string configuration, string tag)
        {
            if (!DeviceInfo.IsTalvetorButtonTag(tag))
                throw new InvalidOperationException("Not a button tag: " + tag);

            return string.IsNullOrEmpty(configuration) ? new Device1YxxData() : JsonSupport.Deserialize<Device1YxxData>(configuration);
        }
    }

    public enum Device1YxxFunction
    {
        None,
        Scenario,
    }

    public static class YeslyDeviceExtensions
    {
        /// <summary>
        /// The function code a Yesly actuator's configuration gives the channel, or null.
        /// </summary>
        public static int? GetDeviceChannelFunction(this IDevice device, int channel)
        {
            if (string.IsNullOrEmpty(device.Configuration))
                return null;

            var data = YeslyDeviceData.Deserialize(device.Configuration, device.Tag);
            return channel == 1 ? data.Ch1Function : channel == 2 ? data.Ch2Function : null;
        }
    }
}
