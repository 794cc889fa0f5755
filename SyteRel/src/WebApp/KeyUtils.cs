/*
 * Builds new keys with a fresh GUID id, counter 128 and index 0 unless one is given. The 16-byte
 * secret is filled by the platform's cryptographic random number generator.
 */
using System;
using System.Security.Cryptography;
using GarlaVia;
using SyteRel.Model;

namespace SyteRel.WebApp
{
    public static class KeyUtils
    {
        public static IKey GenerateRandomKey(string type, int? index)
        {
            return new Key
            {
                Id = Guid.NewGuid().ToString(),
                Counter = 128,
                Index = index ?? 0,
                Secret = GenerateSecret(16),
                Type = type
            };
        }

        public static byte[] GenerateSecret(int length)
        {
            var secret = new byte[length];

            // Overwrites every byte; a length of zero yields an empty array.
            RandomNumberGenerator.Fill(secret);

            return secret;
        }
    }
}
