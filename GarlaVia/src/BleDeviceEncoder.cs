// Base of the Bluetooth command encoders: the key that signs and the nonce built from a counter.
namespace GarlaVia
{
    public abstract partial class BleDeviceEncoder
    {
        public IKey Key { get; set; }

        /// <summary>
        /// The 13-byte AES-CCM nonce: the counter bytes first, zero-padded.
        /// </summary>
        protected byte[] CreateIV(byte[] counter)
        {
            var iv = new byte[13];
            counter.CopyTo(iv, 0);
            return iv;
        }
    }
}
