/*
 * Holds the current plant's data in memory, serves lookups of devices, updates, keys, scenarios
 * and gateway state from it, and writes changes through IPlantStore. Room, remote and room-add
 * methods call the store first and then patch the cache, so a failed store call leaves the cache
 * as it was. The bliss, version and home-settings methods patch the cache first and then save.
 * Collections are replaced with lazy LINQ projections that wrap the previous sequence rather than
 * copying it.
 */
using SyteRel.Model;
using Mapster;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SyteRel.WebApp
{
    public class PlantDataCache
    {
        private IPlantStore plantStore;

        /// <summary>
        /// Starts as an empty PlantData and is swapped whole only by UpdatePlant and Clear; every
        /// other write changes its properties in place.
        /// </summary>
        private PlantData currentPlantData = new PlantData();

        private readonly ILogger<PlantDataCache> logger;

        public PlantDataCache(IPlantStore plantStore, ILogger<PlantDataCache> logger)
        {
            this.plantStore = plantStore ?? throw new System.ArgumentNullException(nameof(plantStore));
            this.logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        }

        public async Task UpdatePlant(PlantData plantData, bool saveOnDatabase, System.Threading.CancellationToken cancellationToken)
        {
            // When false, only the cache changes and the store keeps what it had.
            if (saveOnDatabase)
            {
                await plantStore.UpdatePlant(plantData, cancellationToken);
            }

            // Assigned after the awaited save, so a save that throws leaves the old data cached.
            currentPlantData = plantData;
        }

        public Device GetDevice(string deviceId)
        {
            var devices = currentPlantData.Devices;
            // A null or empty device list logs a warning and returns null, the same result as an
            // unknown id.
            if (devices == null || devices.Count() == 0)
            {
                this.logger.LogWarning("Asked for device by id, but no device loaded");
                return null;
            }

            // Returns null for an unknown id; SingleOrDefault throws if two devices share the id.
            var device = devices.Where(x => x.Id == deviceId).SingleOrDefault();

            return device;
        }

        public DeviceUpdate GetDeviceUpdate(string deviceId)
        {
            var devicesUpdates = currentPlantData.DevicesUpdates;
            if (devicesUpdates == null || devicesUpdates.Count() == 0)
            {
                this.logger.LogWarning("Asked for device by id, but no device loaded");
                return null;
            }

            // Returns null for an unknown id and throws on duplicate ids, as GetDevice does.
            var deviceUpdated = devicesUpdates.Where(x => x.Id == deviceId).SingleOrDefault();

            return deviceUpdated;
        }

        public IEnumerable<KeyUpdate> GetDeviceButtonAndScenariosKeysUpdates(string deviceId)
        {
            var keysUpdates = currentPlantData.KeysUpdates;
            // Only a null list is reported; an empty list gives an empty sequence.
            if (keysUpdates == null)
            {
                this.logger.LogWarning("Asked for device button and scenario keys id, but no keys loaded");
                return null;
            }

            // Keeps this device's keys that have a secret and are of type Enocean, TalvetorButton or
            // Scenario. The filter is lazy and runs again on each enumeration, against whatever
            // list it captured here.
            var devicesKeysUpdated = keysUpdates.Where(
                x => (x.DeviceId == deviceId) 
                    && (x.Secret != null) 
                    && (x.Type == GarlaVia.KeyType.Enocean || x.Type == GarlaVia.KeyType.TalvetorButton
                         || x.Type == GarlaVia.KeyType.Scenario));
            
            return devicesKeysUpdated;
        }

        public bool HasDevicesOffline()
        {
            // A 13xx or 15xx family device counts as offline when it has no gateway id or its
            // gateway is not in ConnectedGateways. Devices of other families never count.
            return this.currentPlantData.Devices.Any(x => (GarlaVia.DeviceInfo.Is13xxFamilyTag(x.Tag) 
                                                      || GarlaVia.DeviceInfo.Is15xxFamilyTag(x.Tag))
                                                      && (x.GatewayId == null ||  this.currentPlantData.ConnectedGateways.FirstOrDefault(y => y == x.GatewayId) == null));
        }

        public bool HasBlissOffline()
        {
            // Builds the whole grouped dictionary just to test whether it has any entry.
            return this.BlissOffline().Count() > 0;
        }

        public Dictionary<string, IEnumerable<BlissDevice>> BlissOffline()
        {
            // Picks BLISS2 devices whose gateway is not connected and groups them by gateway id. A
            // device with a null gateway id is left out of the filter, because dictionary keys
            // cannot be null.
            return this.currentPlantData.BlissDevices
                .Where(x => x.Tag == "BLISS2" && x.GatewayId != null
                        && this.currentPlantData.ConnectedGateways.FirstOrDefault(y => y == x.GatewayId) == null)
                .GroupBy(x => x.GatewayId)
                .ToDictionary(x => x.Key, x => x.AsEnumerable());
        }

        public Scenario GetScenario(string scenarioId)
        {
            // Returns null for an unknown id; SingleOrDefault throws if two scenarios share the
            // id.
            return this.currentPlantData.Scenarios
              .Where(x => x.Id == scenarioId)
              .SingleOrDefault();
        }

        public ScenarioUpdate GetScenarioUpdate(string scenarioId)
        {
            // Same rule for scenario updates: null when absent, and an exception on duplicate ids.
            return this.currentPlantData.ScenariosUpdates
              .Where(x => x.Id == scenarioId)
              .SingleOrDefault();
        }

        public IEnumerable<Key> GetScenarioKeys(string virtualButtonId)
        {
            // A lazy filter over the cached keys for all scenario keys bound to this virtual
            // button.
            return this.currentPlantData.Keys
              .Where(x => x.Type == GarlaVia.KeyType.Scenario && x.VirtualButtonId == virtualButtonId);
        }

        public Key GetVirtualButtonKeyByScenario(string scenarioId)
        {
            // Expects at most one scenario key per scenario; a second match makes SingleOrDefault
            // throw.
            return this.currentPlantData.Keys
              .SingleOrDefault(x => x.Type == GarlaVia.KeyType.Scenario && x.ScenarioId == scenarioId);
        }

        public Device GetDeviceBySerial(string serial)
        {
            var devices = currentPlantData.Devices;
            if (devices == null || devices.Count() == 0)
            {
                this.logger.LogWarning("Asked for device by serial, but no device loaded");
                return null;
            }

            // Matches the serial against Address, so an unknown serial returns null and duplicate
            // addresses throw.
            var device = devices.Where(x => x.Address == serial).SingleOrDefault();

            return device;
        }

        public string GetCurrentPlantId()
        {
            // The null-conditional returns null when no plant is loaded.
            return this.currentPlantData.Plant?.PlantId;
        }

        public Plant GetCurrentPlant()
        {
            return this.currentPlantData.Plant;
        }

        public void SetCurrentGateways(Google.Protobuf.Collections.RepeatedField<string> connectedGateways)
        {
            // Replaces the whole list that the offline and connection checks read.
            currentPlantData.ConnectedGateways = connectedGateways;
        }

        public bool IsGatewayConnected(string gatewayId)
        {
            if (this.currentPlantData == null)
            {
                this.logger.LogWarning("Requesting is gateway connected for gateway {id}, but plant cache is empty", gatewayId);
                return false;
            }
            // An exact id match against the list last given to SetCurrentGateways.
            return this.currentPlantData.ConnectedGateways.Contains(gatewayId);
        }

        public async Task UpdateBliss(BlissDevice bliss, System.Threading.CancellationToken cancellationToken)
        {
            // Swaps in the entry with the same id. An id that is not cached changes nothing, but
            // the full plant data is still saved.
            this.currentPlantData.BlissDevices = this.currentPlantData.BlissDevices.Select(x => x.Id == bliss.Id ? bliss : x);
            await this.plantStore.UpdatePlant(this.currentPlantData, cancellationToken);
        }

        public async Task UpdateVersions(PelraRio.Grpc.Common.Model.V1.PlantVersions plantVersions, System.Threading.CancellationToken cancellationToken)
        {
            // Copies the three version numbers into the cached plant and then saves only the plant
            // record, not the full data.
            this.currentPlantData.Plant.Version = plantVersions.PlantVersion;
            this.currentPlantData.Plant.HomeSettingsVersion = plantVersions.HomeSettingsVersion;
            this.currentPlantData.Plant.PlantUpdateVersion = plantVersions.PlantUpdateVersion;
            await this.plantStore.UpdatePlant(this.currentPlantData.Plant, cancellationToken);
        }

        public async Task AddRoom(Room room, System.Threading.CancellationToken cancellationToken)
        {
            await this.plantStore.AddRoom(room, cancellationToken);
            // Appended only after the store call succeeds, so a failed add leaves the cache
            // without the room.
            this.currentPlantData.Rooms = this.currentPlantData.Rooms.Append<Room>(room);
        }

        public async Task UpdateHomeSettings(PelraRio.Grpc.Common.Model.V1.HomeSettings plantHomeSettings, PelraRio.Grpc.Common.Model.V1.HomeSettings plantUpdateHomeSettings, System.Threading.CancellationToken cancellationToken)
        {
            // Rooms, remotes and room remotes are adapted from the plant settings, the two update
            // lists from the update settings. The cache is changed before the save.
            this.currentPlantData.Rooms = plantHomeSettings.Rooms.Select(x => x.Adapt<Room>());
            this.currentPlantData.Remotes = plantHomeSettings.Remotes.Select(x => x.Adapt<Remote>());
            this.currentPlantData.RoomRemotes = plantHomeSettings.RoomRemotes.Select(x => x.Adapt<RoomRemote>());
            this.currentPlantData.RemotesUpdates = plantUpdateHomeSettings.Remotes.Select(x => x.Adapt<RemoteUpdate>());
            this.currentPlantData.RoomRemotesUpdates = plantUpdateHomeSettings.RoomRemotes.Select(x => x.Adapt<RoomRemoteUpdate>());

            // Saved after the cache changed, so a failed save leaves the cache ahead of the store.
            await this.plantStore.UpdateHomeSettings(this.currentPlantData, cancellationToken);
        }

        public async Task UpdateRoom(Room updateRoom, System.Threading.CancellationToken cancellationToken)
        {
            await this.plantStore.UpdateRoom(updateRoom, cancellationToken);
            // Replaces by id after the store call; an id that is not cached leaves the room list
            // unchanged.
            this.currentPlantData.Rooms = this.currentPlantData.Rooms.Select<Room, Room>(room => room.Id == updateRoom.Id ? updateRoom : room);
        }

        public async Task UpdateRemoteUpdate(RemoteUpdate remoteUpdate, System.Threading.CancellationToken cancellationToken)
        {
            await this.plantStore.UpdateRemoteUpdate(remoteUpdate, cancellationToken);
            // Same order: the store is called first, then the cached entry with the matching id is
            // replaced.
            this.currentPlantData.RemotesUpdates = this.currentPlantData.RemotesUpdates.Select<RemoteUpdate, RemoteUpdate>(remote => remote.Id == remoteUpdate.Id ? remoteUpdate : remote);
        }

        public async Task UpdateRemote(Remote updatedRemote, System.Threading.CancellationToken cancellationToken)
        {
            await this.plantStore.UpdateRemote(updatedRemote, cancellationToken);
            // Store first, then replace by id; the update lists are left untouched.
            this.currentPlantData.Remotes = this.currentPlantData.Remotes.Select<Remote, Remote>(remote => remote.Id == updatedRemote.Id ? updatedRemote : remote);
        }

        public PelraRio.Grpc.Common.Model.V1.PlantVersions GetCurrentPlantVersions()
        {
            // Missing versions read as 0 through GetValueOrDefault; a null Plant throws
            // NullReferenceException here.
            return new PelraRio.Grpc.Common.Model.V1.PlantVersions()
            {
                PlantVersion = currentPlantData.Plant.Version.GetValueOrDefault(),
                HomeSettingsVersion = currentPlantData.Plant.HomeSettingsVersion.GetValueOrDefault(),
                PlantUpdateVersion = currentPlantData.Plant.PlantUpdateVersion.GetValueOrDefault()
            };
        }

        public void Clear()
        {
            // Drops everything, connected gateways included, by starting over from a new empty
            // PlantData.
            this.currentPlantData = new PlantData();
        }

        public BlissDevice BlissDevice(string deviceId)
        {
            // Uses FirstOrDefault, so unlike the other lookups it returns the first match when ids
            // repeat instead of throwing.
            return this.currentPlantData.BlissDevices.FirstOrDefault(x => x.Id == deviceId);
        }
    }
}
