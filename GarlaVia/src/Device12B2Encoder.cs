/*
 * Builds and reads the 18-byte header in front of 12B2 Bluetooth messages. Encode12B2Header packs
 * the source, PIN flag and PIN, payload length, 4-byte counter and a CRC-32 of the payload. It
 * then signs header bytes 1 to 13 with AES-CCM under Key.Secret, using an IV built from the
 * counter. Decode12B2Header reads back only the source, flags, length and CRC.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Org.BouncyCastle;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Modes;

namespace GarlaVia
{
	public class Device12B2Encoder : BleDeviceEncoder
	{
		public const int HeaderLength = 18;

		public byte[] Encode12B2Header(byte[] payload, byte[] counter, Device12B2Source source, string pin = null, bool skipSignature = false)
		{
			if (payload == null)
				throw new ArgumentNullException("payload");

			if (counter == null)
				throw new ArgumentNullException("counter");

			if (counter.Length != 4)
				throw new ArgumentException("Counter must be 4 bytes long");

			// NumberStyles.None accepts digits only, so "-12" and " 1234" are rejected.
			if (pin != null && !Int32.TryParse(pin, NumberStyles.None, null, out _))
				throw new ArgumentException("Pin must be a valid 4 digit number (got " + pin + ")");

			var header = new byte[HeaderLength];
			header[0] = (byte)source;
			header[1] = (byte)(pin == null ? 0 : 1);
			// Layout: source at 0, flag at 1, PIN from 2, length at 4–5, counter at 6–9, CRC at
			// 10–13 and signature at 14–17.
			BitUtils.PutInt32(pin == null ? 0 : Int32.Parse(pin), header, 2, true);
			BitUtils.PutInt16(payload.Length, header, 4, true);
			counter.CopyTo(header, 6);
			BitUtils.PutUInt32(Crc32(payload), header, 10, true);
			// Must run after bytes 1 to 13 are filled. With skipSignature, the signature is four
			// zero bytes.
			var signature = skipSignature ? new byte[4] : GetSignature(header.Skip(1).Take(13).ToArray(), counter);
			signature.CopyTo(header, 14);
			return header;
		}

		public Device12B2HeaderInfo Decode12B2Header(byte[] header)
		{
			if (header == null)
				throw new ArgumentNullException("header");

			if (header.Length < HeaderLength)
				throw new ArgumentException(String.Format("Header must be {0} byte long (got {1})", HeaderLength, header.Length));


			return new Device12B2HeaderInfo
			{
				Source = (Device12B2Source)header[0],
				Flags = (Device12B2Flags)header[1],
				PayloadLength = BitUtils.GetInt16(header, 4, true),
				Crc32 = BitUtils.GetUInt32(header, 10, true)
			};
		}

		byte[] GetSignature(byte[] blob, byte[] counter)
		{
			var cipher = new AesEngine();
			var aesCcm = new CcmBlockCipher(cipher);
			var signature = new byte[4];

			byte[] iv = CreateIV(counter);
			// A 32-bit MAC size makes the CCM tag 4 bytes, and with no plaintext DoFinal writes
			// only that tag.
			aesCcm.Init(true, new AeadParameters(new KeyParameter(Key.Secret), 32, iv));
			aesCcm.ProcessAadBytes(blob, 0, blob.Length);
			aesCcm.DoFinal(signature, 0);
			return signature;
		}

		/// <summary>
		/// Standard reflected CRC-32 with an initial value of 0xFFFFFFFF and a final inversion;
		/// "123456789" gives 0xCBF43926.
		/// </summary>
		public static uint Crc32(byte[] data)
		{
			uint crc32 = 0xFFFFFFFF;
			for (var i = 0; i < data.Length; i++)
			{
				var b = data[i];
				for (var j = 0; j < 8; j++)
				{
					var bit = (b ^ crc32) & 1;
					crc32 >>= 1;
					if (bit == 1)
						crc32 ^= 0xEDB88320;
					b >>= 1;
				}
			}
			return ~crc32;
		}
	}

	public class Device12B2HeaderInfo 
	{
		public Device12B2Source Source { get; set; }
		public Device12B2Flags Flags { get; set; }
		public int PayloadLength { get; set; }
		public uint Crc32 { get; set; }

		/// <summary>
		/// Tests the PinEnabled bit of the decoded flags byte.
		/// </summary>
		public bool IsPinEnabled => (Flags & Device12B2Flags.PinEnabled) != 0;
	}
}
