/*
 * Stores the current user's plants, the selected plant, and that plant's data and its parts, such
 * as home settings, rooms and remotes. As an IKeyStore it also holds device keys and their
 * counters. Every method except LoadDeviceKey takes a CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using SyteRel.Model;

namespace SyteRel.WebApp
{
    public interface IPlantStore : IKeyStore
    {
        Task<string> GetCurrentPlantId(CancellationToken cancellationToken);
        Task<IEnumerable<Plant>> GetPlants(CancellationToken cancellationToken);
        Task SaveUserPlants(IEnumerable<Plant> plants, CancellationToken cancellationToken);
        Task SetCurrentPlant(string plantId, CancellationToken cancellationToken);
        Task SetCurrentUserId(string userId, CancellationToken cancellationToken);
        Task<PlantData> GetCurrentPlantData(CancellationToken cancellationToken);
        Task UpdatePlant(PlantData plantData, CancellationToken cancellationToken);
        Task UpdatePlant(Plant plant, CancellationToken cancellationToken);
        Task UpdateHomeSettings(PlantData plantData, CancellationToken cancellationToken);
        Task AddRoom(Room room, CancellationToken cancellationToken);
        Task UpdateRoom(Room room, CancellationToken cancellationToken);
        Task UpdateRemote(Remote remote, CancellationToken cancellationToken);
        Task UpdateRemoteUpdate(RemoteUpdate remote, CancellationToken cancellationToken);
        Task ClearDatabase(CancellationToken cancellationToken);
        /// <summary>
        /// clientSerial defaults to 0; YeslyActionManager treats a null key as no key and then
        /// skips Bluetooth.
        /// </summary>
        Task<IKey> LoadDeviceKey(string deviceId, int clientSerial = 0);
        Task<IKey> LoadDeviceMasterKeyUpdate(string deviceId, CancellationToken cancellationToken);
        Task SetKeyCounter(IKey key, CancellationToken cancellationToken);
        Task UpdateKeyCounter(IKey key, CancellationToken cancellationToken);
    }
}
