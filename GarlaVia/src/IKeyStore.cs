// Where the app keeps the devices' keys and their counters.
using System.Threading.Tasks;

namespace GarlaVia
{
    public interface IKeyStore
    {
        Task<IKey> LoadDeviceMasterKey(string deviceHandle);

        /// <summary>
        /// Advances the key's counter, stores it and sets it on the key; returns it.
        /// </summary>
        Task<int> UpdateKeyCounter(IKey key, int clientSerial = 0);
    }
}
