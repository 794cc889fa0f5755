/*
 * Keeps one device's keys in a dictionary keyed by each key's handle, and rejects any
 * device-scoped call made for a different device handle. New keys start at counter 128. Lookups
 * filter by key type and index. UpdateKeyCounter advances a counter and skips values whose low
 * byte is below 128. Calls that take only a key (DeleteKey, UpdateKey, UpdateKeyCounter) never
 * check the device. Nothing is persisted, and every task is already complete when it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarlaVia;
using SyteRel.Model;

namespace SyteRel.WebApp
{
    public class InMemoryKeyStore : IKeyStore
    {
        /// <summary>
        /// The only device handle this store accepts; it is set once in the constructor.
        /// </summary>
        private string deviceId;

        /// <summary>
        /// Keyed by IKey.Handle, so a second key with the same handle overwrites the first.
        /// </summary>
        private IDictionary<string, IKey> keys = new Dictionary<string, IKey>();

        public InMemoryKeyStore(string deviceId)
        {
            this.deviceId = deviceId;
        }

        private void VerifyDeviceHandle(string deviceHandle)
        {
            // Plain string equality, so a null handle passes only for a store built with null.
            if (deviceId != deviceHandle)
            {
                throw new InvalidOperationException(
                    $"In memory key store for {this.deviceId}, but used for device {deviceHandle}");
            }
        }



        public Task<IKey> AddDeviceKey(string deviceHandle, IKey key)
        {
            VerifyDeviceHandle(deviceHandle);

            // Indexer assignment replaces an existing entry instead of throwing on a duplicate
            // handle.
            keys[key.Handle] = key;

            return Task.FromResult(key);
        }

        public Task<IKey> CreateDeviceKey(string deviceHandle, byte[] secret, int? index = null)
        {
            VerifyDeviceHandle(deviceHandle);

            // Slave keys start at counter 128, the bottom of the range UpdateKeyCounter keeps. A
            // null index becomes 0, which matches LoadDeviceKey's default clientSerial.
            var key = new Key
            {
                Counter = 128,
                Id = Guid.NewGuid().ToString(),
                Index = index ?? 0,
                Type = KeyType.Slave,
                Secret = secret
            };

            return AddDeviceKey(deviceHandle, key);
        }

        public Task DeleteDeviceKeys(string deviceHandle)
        {
            VerifyDeviceHandle(deviceHandle);
            // Removes every key, master keys included, because the store only ever holds this one
            // device.
            keys.Clear();
            return Task.CompletedTask;
        }

        public Task DeleteKey(IKey key)
        {
            keys.Remove(key.Handle);

            return Task.CompletedTask;
        }

        public IKey GenerateRandomKey(string type, int? index = null)
        {
            return KeyUtils.GenerateRandomKey(type, index);
        }

        public Task<bool> HasMasterKey(string deviceHandle)
        {
            VerifyDeviceHandle(deviceHandle);

            // True if any key has the master type, whatever its index.
            return Task.FromResult(keys.Values.Any(x => x.Type == KeyType.Master));
        }

        public Task<IKey> LoadDeviceKey(string deviceHandle, int clientSerial = 0)
        {
            VerifyDeviceHandle(deviceHandle);

            // Returns null when no slave key has that index, and SingleOrDefault throws if two
            // slave keys share it.
            return Task.FromResult(keys.Values.SingleOrDefault(x => x.Type == KeyType.Slave && x.Index == clientSerial));
        }

        public Task<IKey> LoadDeviceMasterKey(string deviceHandle)
        {
            VerifyDeviceHandle(deviceHandle);

            // SingleOrDefault throws if more than one master key is stored.
            return Task.FromResult(keys.Values.SingleOrDefault(x => x.Type == KeyType.Master));
        }

        public Task<IKey> UpdateKey(IKey key)
        {
            keys[key.Handle] = key;
            return Task.FromResult(key);
        }

        public Task<int> UpdateKeyCounter(IKey key, int clientSerial = 0)
        {
            // The stored key is the source of the counter; the passed key only supplies the handle
            // and type.
            if (!keys.ContainsKey(key.Handle))
            {
                throw new KeyNotFoundException("Key not found: " + key.Handle);
            }

            var lastCounter = keys[key.Handle].Counter;
            if (key.Type == KeyType.Scenario)
            {
                lastCounter &= (1 << 24) - 1;
            }

            var nextCounter = lastCounter + 1;

            // When the low byte falls into 0..127, 128 is added. For example, 129 gives 130
            // unchanged, while 255 gives 256, whose low byte 0 is below 128, so 384 is used.
            if (nextCounter % 256 < 128)
            {
                nextCounter += 128;
            }

            // Scenario keys store the client serial from bit 24 up: serial 2 with counter 130
            // stores 130 | (2 << 24). The next call starts from that stored value with the serial
            // bits removed.
            if (key.Type == KeyType.Scenario)
            {
                keys[key.Handle].Counter =
                    nextCounter | (clientSerial << 24);
            }
            else
            {
                keys[key.Handle].Counter = nextCounter;
            }

            // The caller's key object and the return value both get the counter without the serial
            // bits, even when the stored value has them.
            key.Counter = nextCounter;

            return Task.FromResult(nextCounter);
        }

        public IEnumerable<IKey> Keys()
        {
            // Returns the dictionary's live value collection, so later changes to the store show
            // through it.
            return keys.Values;
        }
    }
}
