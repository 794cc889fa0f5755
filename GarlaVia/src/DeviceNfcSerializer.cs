// Base classes of the NFC configuration serializers and the common header of Talvetor NFC blocks.
using System;
using Microsoft.Extensions.Logging;

namespace GarlaVia
{
    /// <summary>
    /// The value is stored as byte 0 of a Talvetor NFC block.
    /// </summary>
    public enum NfcCommand : byte
    {
        UpdateProgram = 1,
        UpdateCalendar = 2
    }

    /// <summary>
    /// Stored in byte 1 of the block. Serialize sets it to PinEnabled (1) when a PIN is given and
    /// to 0 otherwise.
    /// </summary>
    [Flags]
    public enum NfcCommonFlags : byte
    {
        PinEnabled = 1
    }

    /// <summary>
    /// Subclasses turn a DeviceNfc into the raw block bytes and back, and also read one from JSON
    /// through JsonToData.
    /// </summary>
    public abstract class DeviceNfcSerializer
    {
        public abstract bool CheckTag(string tag);

        public abstract byte[] Serialize(DeviceNfc data, NfcCommand? command, string pin, byte[] startingBuffer = null, bool toWriteRepresentation = false, bool toInnerRepresentation = false, ILogger logger = null);

        public abstract DeviceNfc Deserialize(byte[] config, string tag = null, ILogger logger = null);

        public abstract DeviceNfc JsonToData(string config);
    }

    /// <summary>
    /// The block starts with the command (byte 0), the flags (1), the CRC (2-3) and the BCD date and time
    /// (4-9: years past 2000, month, day, hour, minute, second).
    /// </summary>
    public abstract class DeviceNfcTalvetorSerializer : DeviceNfcSerializer
    {
        public abstract int InfoOffset { get; }

        public abstract int ReadOffset { get; }

        public abstract int WriteOffset { get; }

        public abstract int ConfigSize { get; }

        public abstract NfcCommand GetNfcCommand(DeviceNfc data);

        /// <summary>
        /// Builds a block of ConfigSize bytes. A starting buffer is copied in first, and the
        /// command, flag and date bytes are then written over it, so those header bytes always come
        /// from this call.
        /// </summary>
        public override byte[] Serialize(DeviceNfc data, NfcCommand? command, string pin, byte[] startingBuffer = null, bool toWriteRepresentation = false, bool toInnerRepresentation = false, ILogger logger = null)
        {
            var buffer = new byte[this.ConfigSize];
            // At most ConfigSize bytes are copied. A shorter starting buffer leaves the rest zero,
            // and a longer one is cut: 40 bytes into a 32-byte block keeps only the first 32.
            startingBuffer?.AsSpan(0, Math.Min(startingBuffer.Length, buffer.Length)).CopyTo(buffer);

            // An explicit command wins; with null, the subclass picks the command from the data.
            buffer[0] = (byte)(command ?? this.GetNfcCommand(data));
            buffer[1] = (byte)(string.IsNullOrEmpty(pin) ? 0 : NfcCommonFlags.PinEnabled);

            // No sync offset is passed, so the stamp is the host's local time. Each part is stored
            // as BCD, so minute 45 becomes 0x45.
            var now = DeviceUtilities.Now(null);
            buffer[4] = BitUtils.ToBcdByte((byte)(now.Year - 2000));
            buffer[5] = BitUtils.ToBcdByte((byte)now.Month);
            buffer[6] = BitUtils.ToBcdByte((byte)now.Day);
            buffer[7] = BitUtils.ToBcdByte((byte)now.Hour);
            buffer[8] = BitUtils.ToBcdByte((byte)now.Minute);
            buffer[9] = BitUtils.ToBcdByte((byte)now.Second);

            return buffer;
        }
    }
}
