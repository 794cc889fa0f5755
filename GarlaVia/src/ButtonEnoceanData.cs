// EnOcean switch telegrams: which buttons an action presses, and the AES-CCM signature under the button's key.
using System;
using System.Collections.Generic;
using System.Linq;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;

namespace GarlaVia
{
    public static class ButtonEnoceanData
    {
        /// <summary>
        /// The signature covers the advert's manufacturer field (length, type 0xFF, id, counter, status,
        /// optional data); the nonce is the source address and the counter, both as sent, and 3 zero bytes.
        /// </summary>
        public static bool IsAdvCorrectlySigned(string hexKey, string address, byte[] data)
        {
            if (string.IsNullOrEmpty(hexKey) || address == null || data == null || !BleDeviceSupport.IsEnoceanTelegram(data)
                || data.Length == BleDeviceSupport.EnoceanCommissioningLength)
                return false;

            var nonce = new byte[13];
            BitUtils.DecodeHexString(address, ":").Reverse().ToArray().CopyTo(nonce, 0);
            Array.Copy(data, 0, nonce, 6, 4);

            var signed = new byte[] { (byte)(data.Length + 3), 0xFF, 0xDA, 0x03 }.Concat(data.Take(data.Length - 4)).ToArray();
            var cipher = new CcmBlockCipher(new AesEngine());
            cipher.Init(true, new AeadParameters(new KeyParameter(BitUtils.DecodeHexString(hexKey, null)), 32, nonce));
            cipher.ProcessAadBytes(signed, 0, signed.Length);
            var signature = new byte[4];
            cipher.DoFinal(signature, 0);

            return signature.SequenceEqual(data.Skip(data.Length - 4));
        }

        /// <summary>
        /// The buttons (1 to 4: A0, A1, B0, B1) of a press action; none for a release.
        /// </summary>
        public static IEnumerable<int> GetButtonsPressed(string tag, byte[] data)
        {
            var status = data[4];
            if ((status & 0x01) == 0)
                return Enumerable.Empty<int>();

            return Enumerable.Range(1, 4).Where(x => (status & (1 << x)) != 0).ToList();
        }
    }
}
