/*
 * Stores plant configuration in a relational database reached through a shared
 * DatabaseContextAccessor. The data covers plants, devices, rooms, remotes, scenarios, virtual
 * buttons and keys, each with its *_updates counterpart, plus one counter per key. Each public
 * method that touches the database wraps its work in WithTransactionAsync, which takes the
 * accessor's lock, opens a transaction, then commits or rolls back and releases the lock; the
 * private Impl, Drop, Save and Get helpers assume they already run inside it. One configuration
 * row with a fixed id holds the current plant and user, and the plant-scoped reads join on its
 * current_plant_id. Plant writes replace data wholesale: Drop methods delete child rows before the
 * rows they point at, and Save methods insert parents before children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarlaVia;
using SyteRel.Model;
using Microsoft.Extensions.Logging;

namespace SyteRel.WebApp
{
    /// <summary>
    /// Serves both the plant interface and the key interface from one accessor, so key lookups and
    /// plant rewrites wait on the same lock and cannot interleave.
    /// </summary>
    public class PlantStore : IPlantStore, IKeyStore
    {
        /// <summary>
        /// Holds the shared context used by every query here, and the Lock/Release pair that
        /// WithTransactionAsync uses to run one transaction at a time.
        /// </summary>
        private readonly DatabaseContextAccessor dbAccessor;
        private readonly ILogger<PlantStore> logger;

        /// <summary>
        /// Throws ArgumentNullException for a null dbAccessor or logger. It also calls
        /// platformStore.EnsureDatabaseExists once, during construction, before any method of this
        /// store can run a query.
        /// </summary>
        public PlantStore(IPlatformStore platformStore, DatabaseContextAccessor dbAccessor, ILogger<PlantStore> logger)
        {
            this.dbAccessor = dbAccessor ?? throw new ArgumentNullException(nameof(dbAccessor));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            platformStore.EnsureDatabaseExists();
        }

        /// <summary>
        /// Runs action inside one locked transaction and returns its result. Because T is required,
        /// callers with nothing to return hand back 0. Helpers called from inside action must not
        /// call this method again; they use the Impl variants instead.
        /// </summary>
        private async Task<T> WithTransactionAsync<T>(Func<Task<T>> action, string actionName, CancellationToken cancellationToken)
        {
            // The lock is awaited before the try, so a cancelled or failed Lock skips both
            // Rollback and Release, and the finally only releases a lock that was actually taken.
            await dbAccessor.Lock(cancellationToken);
            try
            {
                await dbAccessor.Context.BeginTransactionAsync();
                var result = await action();
                dbAccessor.Context.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Any failure, including one in BeginTransactionAsync or Commit, rolls back, is
                // logged under actionName, and is rethrown unchanged to the caller.
                dbAccessor.Context.Rollback();
                logger.LogWarning(ex, "Unexpected exception during execution of method: {name}", actionName);
                throw;
            }
            finally
            {
                dbAccessor.Release();
            }
        }

        public Task<IKey> AddDeviceKey(string deviceHandle, IKey key) => throw new NotImplementedException();
        public Task<IKey> CreateDeviceKey(string deviceHandle, byte[] secret, int? index = null) => throw new NotImplementedException();
        public Task DeleteDeviceKeys(string deviceHandle) => Task.CompletedTask;
        public Task DeleteKey(IKey key) => Task.CompletedTask;
        public IKey GenerateRandomKey(string type, int? index = null) => KeyUtils.GenerateRandomKey(type, index);
        public Task<bool> HasMasterKey(string deviceHandle) => throw new NotImplementedException();

        /// <summary>
        /// Finds scenario keys by virtual_button_id and type. ORDER BY counter DESC with LIMIT 1
        /// keeps only the row with the highest counter from keys_counters, so the later
        /// SingleOrDefault never sees more than one row.
        /// </summary>
        public async Task<IKey> GetScenarioKey(string scenarioId, CancellationToken cancellationToken)
        {
            return await WithTransactionAsync(async () =>
            {
                var result = await dbAccessor.Context.ExecuteQueryAsync<Key>(
                    @"
                    SELECT k.*, counter
                    FROM keys k LEFT OUTER JOIN keys_counters kc on k.id = kc.key_id
                    WHERE k.virtual_button_id={0} AND  k.type={1}
                    ORDER BY counter DESC
                    LIMIT 1;",
                    cancellationToken, scenarioId, KeyType.Scenario);
                return result.SingleOrDefault();
            }, nameof(GetScenarioKey), CancellationToken.None);

        }

        /// <summary>
        /// Returns the slave key of deviceId whose "index" equals the client_serial of the plant
        /// currently set in the configuration row. It returns null when there is no current plant
        /// or no such key. SingleOrDefault throws if more than one row matches, which rolls the
        /// transaction back.
        /// </summary>
        public async Task<IKey> LoadDeviceKey(string deviceId, int clientSerial = 0)
        {
            return await WithTransactionAsync(async () =>
            {
                var result = await dbAccessor.Context.ExecuteQueryAsync<Key>(
                    @"
                    SELECT k.*, counter
                    FROM keys k LEFT OUTER JOIN keys_counters kc on k.id = kc.key_id
                        INNER JOIN plants p on k.""index"" = p.client_serial
                        INNER join configuration c on p.plant_id = c.current_plant_id
                    WHERE c.id={0} AND k.device_id={1} AND k.type={2}",
                    "cd037332-55d4-4ab1-9ac5-d3ac669aeec8", deviceId, KeyType.Slave);
                return result.SingleOrDefault();
            }, nameof(LoadDeviceKey), CancellationToken.None);
        }

        public async Task<IKey> LoadDeviceMasterKey(string deviceId)
        {
            return await WithTransactionAsync(async () =>
            {
                // The placeholders are indexed, so {0} takes KeyType.Master and {1} takes
                // deviceId, even though deviceId appears first in the SQL.
                var result = await dbAccessor.Context.ExecuteQueryAsync<Key>(
                    @"
                    SELECT k.*, counter
                    FROM keys k LEFT OUTER JOIN keys_counters kc on k.id = kc.key_id
                    WHERE k.device_id={1} AND type ={0}",
                    KeyType.Master, deviceId);
                var device = result.SingleOrDefault();
                if (device == null)
                {
                    // Falls back to keys_updates through the Impl method, so the second query runs
                    // in the transaction already open rather than entering WithTransactionAsync
                    // again. The result is null only when neither table has a master key for the
                    // device.
                    return await LoadDeviceMasterKeyUpdateImpl(deviceId, CancellationToken.None);
                }
                return device;
            }, nameof(LoadDeviceMasterKey), CancellationToken.None);

        }

        // Only one master key for a device
        public async Task<IKey> LoadDeviceMasterKeyUpdate(string deviceId, CancellationToken cancellationToken)
        {
            return await WithTransactionAsync(
                () => LoadDeviceMasterKeyUpdateImpl(deviceId, cancellationToken), 
                nameof(LoadDeviceMasterKeyUpdate), cancellationToken
            );
        }

        /// <summary>
        /// Same lookup as LoadDeviceMasterKey, but against keys_updates. It has no lock of its own
        /// and must be called from inside WithTransactionAsync.
        /// </summary>
        private async Task<IKey> LoadDeviceMasterKeyUpdateImpl(string deviceId, CancellationToken cancellationToken)
        {
            var result = await dbAccessor.Context.ExecuteQueryAsync<KeyUpdate>(
                    @"
                    SELECT k.*, counter
                    FROM keys_updates k LEFT OUTER JOIN keys_counters kc on k.id = kc.key_id
                    WHERE k.device_id={1} AND type ={0}",
                cancellationToken, KeyType.Master, deviceId);
            return result.SingleOrDefault();
        }

        public Task<IKey> UpdateKey(IKey key)=> throw new NotImplementedException();

        /// <summary>
        /// Advances the stored counter of key and also writes the new value into key.Counter. The
        /// null check runs inside the transaction, so a null key still takes the lock, rolls back
        /// and logs a warning before the ArgumentNullException reaches the caller.
        /// </summary>
        public async Task<int> UpdateKeyCounter(IKey key, int clientSerial = 0)
        {
            return await WithTransactionAsync(async () =>
            {
                if (key == null) throw new ArgumentNullException(nameof(key));
                var keyCounter = await GetKeyCounter(key.Handle, CancellationToken.None);

                // A key with no keys_counters row starts at 128 and returns 128 without
                // incrementing.
                const int defaultCounter = 128;
                if (keyCounter == null)
                {
                    keyCounter = new KeyCounter
                    {
                        KeyId = key.Handle,
                        Counter = defaultCounter
                    };
                    await dbAccessor.Context.InsertAsync(keyCounter, CancellationToken.None);
                    key.Counter = defaultCounter;
                    return defaultCounter;
                }

                // Increments, then makes sure the low byte of the value falls in 128..255. For
                // example, 200 becomes 201 and stays. 255 becomes 256; since 256 % 256 = 0 is
                // below 128, it becomes 384, whose low byte is 128. A null stored counter counts
                // as 0, so it becomes 1 and then 129.
                var counter = keyCounter.Counter.GetValueOrDefault() + 1;

                if (counter % 256 < 128)
                {
                    counter += 128;
                }
                keyCounter.Counter = counter;

                key.Counter = counter;
                await dbAccessor.Context.UpdateAsync(keyCounter, CancellationToken.None);
                return counter;
            }, nameof(UpdateKeyCounter), CancellationToken.None);
        }

        /// <summary>
        /// Returns null when no plant is current or when the current plant has Version 0. Otherwise
        /// it gathers every collection of the current plant within a single transaction, so all of
        /// them reflect one state of the database.
        /// </summary>
        public Task<PlantData> GetCurrentPlantData(CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                var plant = await GetCurrentPlantImpl(cancellationToken);
                if (plant == null)
                {
                    logger.LogDebug("Can not find plant in store.");
                    return null;
                }

                if (plant.Version == 0)
                {
                    logger.LogDebug("Plant found in store has Version=0.");
                    return null;
                }

                // Each query is awaited before the next starts, so only one command runs on the
                // shared context at a time.
                var plantData = new PlantData
                {
                    Plant = plant,
                    Devices = await GetYeslyDevices(cancellationToken),
                    BlissDevices = await GetBlissDevices(cancellationToken),
                    DevicesUpdates = await GetDeviceUpdates(cancellationToken),
                    BlissDevicesUpdates = await GetBlissDevicesUpdates(cancellationToken),
                    VirtualButtons = await GetVirtualButtons(cancellationToken),
                    Scenarios = await GetScenarios(cancellationToken),
                    ScenariosUpdates = await GetScenariosUpdates(cancellationToken),
                    Rooms = await GetRooms(cancellationToken),
                    Remotes = await GetRemotes(cancellationToken),
                    RemotesUpdates = await GetRemotesUpdates(cancellationToken),
                    RoomRemotes = await GetRoomRemotes(cancellationToken),
                    RoomRemotesUpdates = await GetRoomRemotesUpdates(cancellationToken),
                    Keys = await GetKeys(cancellationToken),
                    KeysUpdates = await GetKeysUpdates(cancellationToken),
                };
                return plantData;

            }, nameof(GetCurrentPlantData), cancellationToken);

        }

        /// <summary>
        /// Replaces a whole plant in one transaction: the existing rows of that plant id are
        /// deleted, everything in plantData is inserted, and the plant is made current. If any step
        /// fails, the deletion is rolled back too.
        /// </summary>
        public async Task UpdatePlant(PlantData plantData, CancellationToken cancellationToken)
        {
            await WithTransactionAsync(async () =>
            {

                // Dropping also clears current_plant_id when this plant was current; the
                // SetCurrentPlantImpl call at the end restores it.
                await DropPlant(plantData.Plant.PlantId, cancellationToken);

                // Plants, devices, bliss devices, rooms and virtual buttons go in first.
                // Scenarios, keys, remotes and room links, which carry those ids in device_id,
                // virtual_button_id, bliss_device_id and room_id, follow after them.
                await SavePlant(plantData.Plant, cancellationToken);
                await SaveDevices(plantData.Devices, cancellationToken);
                await SaveBlissDevices(plantData.BlissDevices, cancellationToken);
                await SaveRooms(plantData.Rooms, cancellationToken);
                await SaveVirtualButtons(plantData.VirtualButtons, cancellationToken);
                await SaveScenarios(plantData.Scenarios, cancellationToken);
                await SaveKeys(plantData.Keys, cancellationToken);
                await SaveRemotes(plantData.Remotes, cancellationToken);
                await SaveRoomRemotes(plantData.RoomRemotes, cancellationToken);

                // The *_updates collections are inserted after the main rows, again with devices
                // before the scenarios, remotes, room links and keys that point at them.
                await SaveDevicesUpdates(plantData.DevicesUpdates, cancellationToken);
                await SaveBlissDevicesUpdates(plantData.BlissDevicesUpdates, cancellationToken);
                await SaveScenariosUpdates(plantData.ScenariosUpdates, cancellationToken);
                await SaveRemotesUpdates(plantData.RemotesUpdates, cancellationToken);
                await SaveRoomRemotesUpdates(plantData.RoomRemotesUpdates, cancellationToken);
                await SaveKeysUpdates(plantData.KeysUpdates, cancellationToken);

                await SetCurrentPlantImpl(plantData.Plant.PlantId, cancellationToken);

                return 0;
            }, nameof(UpdatePlant), cancellationToken);
        }

        /// <summary>
        /// Rewrites only rooms, remotes and room-remote links of a plant. Devices, buttons,
        /// scenarios and keys are neither deleted nor re-inserted here.
        /// </summary>
        public async Task UpdateHomeSettings(PlantData plantData, CancellationToken cancellationToken)
        {
            await WithTransactionAsync(async () =>
            {
                await DropHomeSettings(plantData.Plant.PlantId, cancellationToken);

                await SaveRooms(plantData.Rooms, cancellationToken);
                await SaveRemotes(plantData.Remotes, cancellationToken);
                await SaveRoomRemotes(plantData.RoomRemotes, cancellationToken);

                await SaveRemotesUpdates(plantData.RemotesUpdates, cancellationToken);
                await SaveRoomRemotesUpdates(plantData.RoomRemotesUpdates, cancellationToken);

                return 0;
            }, nameof(UpdateHomeSettings), cancellationToken);
        }

        /// <summary>
        /// Returns null when the key has no counter row. It has no lock of its own and must be
        /// called from inside WithTransactionAsync.
        /// </summary>
        private async Task<KeyCounter> GetKeyCounter(string keyId, CancellationToken cancellationToken)
        {
            var result = await dbAccessor.Context.ExecuteQueryAsync<KeyCounter>(@"
                SELECT *
                FROM keys_counters
                WHERE key_id ={0}
            ", cancellationToken, keyId);
            return result.SingleOrDefault();
        }

        public PelraRio.Grpc.Common.Model.V1.BlissDevice GetBliss2(string deviceId)
        {
            throw new NotImplementedException();
        }

        public PelraRio.Grpc.Common.Model.V1.BlissDevice GetGateway(string gatewayId)
        {
            throw new NotImplementedException();
        }

        public bool IsGatewayConnected(string gatewayId)
        {
            return true;
        }

        /// <summary>
        /// The lambda returns the scalar query task directly, so the commit happens only after that
        /// task completes. The result is the current_plant_id of the configuration row, which is
        /// null when no plant is current.
        /// </summary>
        public Task<string> GetCurrentPlantId(CancellationToken cancellationToken)
        {
            return WithTransactionAsync(() =>
            {
                return dbAccessor.Context.ExecuteScalarAsync<string>(@"
                    SELECT current_plant_id
                    FROM configuration WHERE id={0};", cancellationToken, "cd037332-55d4-4ab1-9ac5-d3ac669aeec8");
            }, nameof(GetCurrentPlantId), cancellationToken);
        }

        public Task<IEnumerable<Plant>> GetPlants(CancellationToken cancellationToken)
        {
            return WithTransactionAsync(() => GetPlantsImpl(cancellationToken), nameof(GetPlants), cancellationToken);
        }

        private Task<IEnumerable<Plant>> GetPlantsImpl(CancellationToken cancellationToken)
        {
            return dbAccessor.Context.ExecuteQueryAsync<Plant>(@"
                SELECT * FROM plants;
	        ", cancellationToken);
        }

        /// <summary>
        /// Synchronises the plants table with plants. A plant already stored gets only its Name and
        /// Role updated; a new plant id is inserted; a stored plant missing from the input is
        /// dropped with all its rows. For example, stored A,B and input A,C update A, insert C and
        /// drop B.
        /// </summary>
        public Task SaveUserPlants(IEnumerable<Plant> plants, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {

                // This set starts as every stored plant and ends as the stored plants not named in
                // the input. Those leftovers are then deleted.
                var plantIds = (await GetPlantsImpl(cancellationToken)).ToHashSet();

                foreach (var plant in plants)
                {
                    var dbPlant = plantIds.FirstOrDefault(x => x.PlantId == plant.PlantId);
                    if (dbPlant != null)
                    {
                        dbPlant.Name = plant.Name;
                        dbPlant.Role = plant.Role;

                        await dbAccessor.Context.UpdateAsync(dbPlant, cancellationToken);
                        // Removing the match means a plant id repeated in the input finds no
                        // stored plant on its second pass and goes to InsertAsync.
                        plantIds.RemoveWhere(x => x.PlantId == plant.PlantId);
                    }
                    else
                    {
                        await dbAccessor.Context.InsertAsync(plant, cancellationToken);
                    }
                }

                foreach (var plant in plantIds)
                {
                    await DropPlant(plant.PlantId, cancellationToken);
                }

                return 0;
            }, nameof(SaveUserPlants), cancellationToken);

        }

        /// <summary>
        /// Deletes the room links, rooms, remotes and remote updates of a plant. It has no lock of
        /// its own and runs inside the caller's transaction.
        /// </summary>
        private async Task DropHomeSettings(string plantId, CancellationToken cancellationToken)
        {
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_rooms AS (
                    SELECT *
                    FROM rooms
                    WHERE plant_id = {0}
                )
                DELETE FROM rooms_remotes
                WHERE room_id IN (SELECT id FROM plant_rooms);
            ", cancellationToken, plantId);

            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_rooms AS (
                    SELECT *
                    FROM rooms
                    WHERE plant_id = {0}
                )
                DELETE FROM rooms_remotes_updates
                WHERE room_id IN (SELECT id FROM plant_rooms);
            ", cancellationToken, plantId);

            // Rooms are deleted only after rooms_remotes and rooms_remotes_updates, because those
            // two deletes find their rows through the rooms of the plant.
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM rooms
                WHERE plant_id = {0};
            ", cancellationToken, plantId);

            // Remotes are matched through the plant's devices, virtual buttons or bliss devices,
            // so this must run while those rows still exist.
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_devices AS (
                    SELECT *
                    FROM devices
                    WHERE plant_id = {0}
                ), plant_virtual_buttons AS (
                    SELECT *
                    FROM virtual_buttons
                    WHERE plant_id = {0}
                ), plant_bliss  AS (
                    SELECT *
                    FROM bliss_devices
                    WHERE plant_id = {0}
                )
                DELETE FROM remotes
                WHERE device_id IN (SELECT id FROM plant_devices)
                    OR virtual_button_id IN
                        (SELECT  id from plant_virtual_buttons)
                        OR bliss_device_id IN (SELECT id FROM plant_bliss);
            ", cancellationToken, plantId);

            // Remote updates are matched only through devices_updates and bliss_devices_updates of
            // the plant.
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_devices AS (
                    SELECT *
                    FROM devices_updates
                    WHERE plant_id = {0}
                ),
                plant_bliss  AS (
                    SELECT *
                    FROM bliss_devices_updates
                    WHERE plant_id = {0}
                )
                DELETE FROM remotes_updates
                WHERE device_id IN (SELECT id FROM plant_devices)
                    OR bliss_device_id IN (SELECT id FROM plant_bliss);
            ", cancellationToken, plantId);
        }


        /// <summary>
        /// Deletes everything of a plant, children before the rows they are found through, and
        /// finally the plant row itself. If that plant is current, the configuration is cleared
        /// first.
        /// </summary>
        private async Task DropPlant(string plantId, CancellationToken cancellationToken)
        {
            await DropHomeSettings(plantId, cancellationToken);

            // Keys are found through the plant's devices, by device_id or device_button_id, and
            // through its virtual buttons. That is why this runs before devices and
            // virtual_buttons are deleted.
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_devices AS (
                    SELECT *
                    FROM devices
                    WHERE plant_id = {0}
                ), plant_virtual_buttons AS (
                    SELECT *
                    FROM virtual_buttons
                    WHERE plant_id = {0}
                )
                DELETE FROM keys
                WHERE device_id IN (SELECT id FROM plant_devices)
                    OR virtual_button_id IN
                        (SELECT  id from plant_virtual_buttons)
                    OR device_button_id IN
                        (SELECT  id from plant_devices);
            ", cancellationToken, plantId);

            // Key updates may point at ids from either devices or devices_updates, so both are
            // unioned into the device set.
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_devices AS (
                    SELECT id
                    FROM devices
                    WHERE plant_id = {0}

                    UNION

                    SELECT id
                    FROM devices_updates
                    WHERE plant_id = {0}
                ), plant_virtual_buttons AS (
                    SELECT id
                    FROM virtual_buttons
                    WHERE plant_id = {0}
                )
                DELETE FROM keys_updates
                WHERE device_id IN (SELECT * FROM plant_devices)
                    OR virtual_button_id IN
                        (SELECT * FROM plant_virtual_buttons)
                    OR device_button_id IN
                        (SELECT * FROM plant_devices);
            ", cancellationToken, plantId);


            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_devices AS (
                    SELECT *
                    FROM devices
                    WHERE plant_id = {0}
                )
                DELETE FROM scenarios
                WHERE device_id IN (SELECT id FROM plant_devices);
            ", cancellationToken, plantId);

            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                WITH plant_devices AS (
                    SELECT id
                    FROM devices
                    WHERE plant_id = {0}

                    UNION

                    SELECT id
                    FROM devices_updates
                    WHERE plant_id = {0}
                )
                DELETE FROM scenarios_updates
                WHERE device_id IN (SELECT id FROM plant_devices);
            ", cancellationToken, plantId);
         
            // The device and button tables are deleted only after every keys, scenarios and
            // remotes delete above has used them to find rows.
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM devices
                WHERE plant_id = {0};
            ", cancellationToken, plantId);
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM devices_updates
                WHERE plant_id = {0};
            ", cancellationToken, plantId);
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM bliss_devices
                WHERE plant_id = {0};
            ", cancellationToken, plantId);
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM bliss_devices_updates
                WHERE plant_id = {0};
            ", cancellationToken, plantId);
            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM virtual_buttons
                WHERE plant_id = {0};
            ", cancellationToken, plantId);

            // GetConfiguration throws when the configuration row is missing, which aborts the
            // whole drop.
            if ((await GetConfiguration(cancellationToken)).CurrentPlantId == plantId)
            {
                await SetCurrentPlantImpl(null, cancellationToken);
            }

            await dbAccessor.Context.ExecuteNonQueryAsync(@"
                DELETE FROM plants
                WHERE plant_id = {0};
            ", cancellationToken, plantId);
        }


        /// <summary>
        /// Writes userId into the configuration row; a null userId stores NULL.
        /// </summary>
        public Task SetCurrentUserId(string userId, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.ExecuteNonQueryAsync(@"
                        UPDATE configuration
                        SET user_id = {0}
                        WHERE id = {1}
                ", cancellationToken, userId, "cd037332-55d4-4ab1-9ac5-d3ac669aeec8");

                return 0;
            }, nameof(SetCurrentUserId), cancellationToken);
        }

        /// <summary>
        /// Single requires exactly one configuration row with the fixed id and throws otherwise.
        /// </summary>
        private async Task<Configuration> GetConfiguration(CancellationToken cancellationToken)
        {
            var result = await dbAccessor.Context.ExecuteQueryAsync<Configuration>(@"
                    SELECT *
                    FROM configuration
                    WHERE id={0};", cancellationToken, "cd037332-55d4-4ab1-9ac5-d3ac669aeec8");
            return result.Single();
        }

        public Task SetCurrentPlant(string plantId, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await SetCurrentPlantImpl(plantId, cancellationToken);
                return 0;
            }, nameof(SetCurrentPlant), cancellationToken);
        }

        /// <summary>
        /// A null plantId stays null through ?.ToString() and sets current_plant_id to NULL, which
        /// leaves every current-plant query empty.
        /// </summary>
        private Task SetCurrentPlantImpl(string plantId, CancellationToken cancellationToken)
        {
            return dbAccessor.Context.ExecuteNonQueryAsync(@"
                    UPDATE configuration
                    SET current_plant_id={0}
                    WHERE id={1};
                ", cancellationToken, plantId?.ToString(), "cd037332-55d4-4ab1-9ac5-d3ac669aeec8");
        }

        public Task<Plant> GetCurrentPlant(CancellationToken cancellationToken)
        {
            return WithTransactionAsync(() => GetCurrentPlantImpl(cancellationToken), nameof(GetCurrentPlant), cancellationToken);
        }

        /// <summary>
        /// The inner join returns no row, and therefore null, when current_plant_id is NULL or
        /// names a plant that is not in plants.
        /// </summary>
        private async Task<Plant> GetCurrentPlantImpl(CancellationToken cancellationToken)
        {
            var result = await dbAccessor.Context.ExecuteQueryAsync<Plant>(@"
                    SELECT P.*
                    FROM plants P INNER JOIN
                        configuration C ON P.plant_id = c.current_plant_id
                    WHERE C.id = {0};
                ", cancellationToken, "cd037332-55d4-4ab1-9ac5-d3ac669aeec8");
            return result.SingleOrDefault();
        }

        private async Task SavePlant(Plant plant, CancellationToken cancellationToken)
        {
            await dbAccessor.Context.InsertAsync(plant, cancellationToken);
        }

        /// <summary>
        /// Each Save helper inserts its items one at a time within the caller's transaction. An
        /// empty collection inserts nothing, and a null collection throws in foreach, rolling
        /// everything back.
        /// </summary>
        private async Task SaveRooms(IEnumerable<Room> rooms, CancellationToken cancellationToken)
        {
            foreach (var item in rooms)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveDevices(IEnumerable<Device> devices, CancellationToken cancellationToken)
        {
            foreach (var item in devices)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveBlissDevices(IEnumerable<BlissDevice> blissDevices, CancellationToken cancellationToken)
        {
            foreach (var item in blissDevices)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }


        private async Task SaveVirtualButtons(IEnumerable<VirtualButton> virtualButtons, CancellationToken cancellationToken)
        {
            foreach (var item in virtualButtons)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveKeys(IEnumerable<Key> keys, CancellationToken cancellationToken)
        {
            foreach (var item in keys)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveKeysUpdates(IEnumerable<KeyUpdate> keysUpdates, CancellationToken cancellationToken)
        {
            foreach (var item in keysUpdates)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveScenarios(IEnumerable<Scenario> scenarios, CancellationToken cancellationToken)
        {
            foreach (var item in scenarios)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveRemotes(IEnumerable<Remote> remotes, CancellationToken cancellationToken)
        {
            foreach (var item in remotes)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }


        private async Task SaveRoomRemotes(IEnumerable<RoomRemote> roomRemotes, CancellationToken cancellationToken)
        {
            foreach (var item in roomRemotes)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveRoomRemotesUpdates(IEnumerable<RoomRemoteUpdate> roomRemotesUpdates, CancellationToken cancellationToken)
        {
            foreach (var item in roomRemotesUpdates)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveRemotesUpdates(IEnumerable<RemoteUpdate> remotesUpdates, CancellationToken cancellationToken)
        {
            foreach (var item in remotesUpdates)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveScenariosUpdates(IEnumerable<ScenarioUpdate> scenariosUpdates, CancellationToken cancellationToken)
        {
            foreach (var item in scenariosUpdates)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }


        private async Task SaveDevicesUpdates(IEnumerable<DeviceUpdate> devicesUpdates, CancellationToken cancellationToken)
        {
            foreach (var item in devicesUpdates)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }

        private async Task SaveBlissDevicesUpdates(IEnumerable<BlissDeviceUpdate> blissUpdates, CancellationToken cancellationToken)
        {
            foreach (var item in blissUpdates)
            {
                await dbAccessor.Context.InsertAsync(item, cancellationToken);
            }
        }
        /// <summary>
        /// Empties every plant table in one batch, children first, and resets the current plant and
        /// user before plants is deleted. keys_counters and the configuration row itself are kept.
        /// </summary>
        public async Task ClearDatabase(CancellationToken cancellationToken)
        {
            await WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.ExecuteNonQueryAsync(@"
                    DELETE FROM keys_updates;

                    DELETE FROM rooms_remotes;
                    DELETE FROM rooms_remotes_updates;
                    DELETE FROM remotes;
                    DELETE FROM remotes_updates;
                    DELETE FROM rooms;

                    DELETE FROM keys;
                    DELETE FROM scenarios;
                    DELETE FROM scenarios_updates;

                    DELETE FROM virtual_buttons;
                    DELETE FROM devices;
                    DELETE FROM bliss_devices;
                    DELETE FROM devices_updates;
                    DELETE FROM bliss_devices_updates;

                    UPDATE configuration
                        SET current_plant_id = NULL, user_id = NULL
                        WHERE id = 'cd037332-55d4-4ab1-9ac5-d3ac669aeec8';

                    DELETE FROM plants;
            ", cancellationToken);
                return 0;
            }, nameof(ClearDatabase), cancellationToken);

        }
        /// <summary>
        /// This and the similar Get helpers below return only rows whose plant_id equals
        /// current_plant_id in configuration. They return nothing when that column is NULL.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<Device>> GetYeslyDevices(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<Device>(@"
                SELECT D.*
                FROM devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id;
            ", token);
        }

        private Task<System.Collections.Generic.IEnumerable<BlissDevice>> GetBlissDevices(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<BlissDevice>(@"
                SELECT D.*
                FROM bliss_devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id;
            ", token);
        }

        private Task<System.Collections.Generic.IEnumerable<DeviceUpdate>> GetDeviceUpdates(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<DeviceUpdate>(@"
                SELECT D.*
                FROM devices_updates D INNER JOIN configuration C ON D.plant_id = C.current_plant_id;
            ", token);

        }

        private Task<System.Collections.Generic.IEnumerable<BlissDeviceUpdate>> GetBlissDevicesUpdates(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<BlissDeviceUpdate>(@"
                SELECT D.*
                FROM bliss_devices_updates D INNER JOIN configuration C ON D.plant_id = C.current_plant_id;
            ", token);
        }

        private Task<System.Collections.Generic.IEnumerable<VirtualButton>> GetVirtualButtons(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<VirtualButton>(@"
                SELECT VB.*
                FROM virtual_buttons VB INNER JOIN configuration C ON VB.plant_id = C.current_plant_id;
            ", token);
        }

        /// <summary>
        /// Scenarios are reached only through devices, not devices_updates, so a scenario whose
        /// device exists only as an update is not returned here.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<Scenario>> GetScenarios(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<Scenario>(@"
                SELECT S.*
                FROM scenarios S INNER JOIN devices D ON S.device_id = D.id
                    INNER JOIN configuration C ON d.plant_id = C.current_plant_id;
            ", token);
        }

        /// <summary>
        /// Scenario updates are matched against the ids of both devices and devices_updates of the
        /// current plant.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<ScenarioUpdate>> GetScenariosUpdates(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<ScenarioUpdate>(@"
                SELECT S.*
                FROM scenarios_updates S WHERE S.device_id IN(
                    SELECT D.id 
                    FROM devices_updates D INNER JOIN configuration C ON D.plant_id = C.current_plant_id

                    UNION

                    SELECT D.id 
                    FROM devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                );
            ", token);
        }
        private Task<System.Collections.Generic.IEnumerable<Room>> GetRooms(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<Room>(@"
                SELECT R.*
                FROM rooms R INNER JOIN configuration C ON R.plant_id = C.current_plant_id;
            ", token);
        }

        /// <summary>
        /// Room links of both kinds are tied to the current plant through the plant_id of the room.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<RoomRemote>> GetRoomRemotes(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<RoomRemote>(@"
                SELECT RR.*
                FROM rooms_remotes RR INNER JOIN rooms R ON RR.room_id=R.id
                    INNER JOIN configuration C ON R.plant_id = C.current_plant_id;
            ", token);
        }

        private Task<System.Collections.Generic.IEnumerable<RoomRemoteUpdate>> GetRoomRemotesUpdates(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<RoomRemoteUpdate>(@"
                SELECT RR.*
                FROM rooms_remotes_updates RR INNER JOIN rooms R ON RR.room_id=R.id
                    INNER JOIN configuration C ON R.plant_id = C.current_plant_id;
            ", token);
        }

        /// <summary>
        /// A remote is returned when it points at a device, virtual button or bliss device of the
        /// current plant; any one of the three matches is enough.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<Remote>> GetRemotes(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<Remote>(@"
                WITH plant_devices AS (
                    SELECT *
                    FROM devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                ), 
                plant_virtual_buttons AS (
                    SELECT *
                    FROM virtual_buttons VB INNER JOIN configuration C ON VB.plant_id = C.current_plant_id
                ),
                plant_bliss_devices AS (
                    SELECT *
                    FROM bliss_devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                )
                SELECT R.*
                FROM remotes R
                WHERE device_id IN (SELECT id FROM plant_devices)
                    OR virtual_button_id IN (SELECT  id FROM plant_virtual_buttons)
                    OR bliss_device_id IN (SELECT id FROM plant_bliss_devices);
            ", token);
        }

        /// <summary>
        /// Remote updates are matched only through devices_updates and bliss_devices_updates, which
        /// mirrors the delete in DropHomeSettings.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<RemoteUpdate>> GetRemotesUpdates(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<RemoteUpdate>(@"
                WITH plant_devices AS (
                    SELECT D.id
                    FROM devices_updates D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                ),
                plant_bliss_devices AS (
                    SELECT D.id
                    FROM bliss_devices_updates D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                )
                SELECT R.*
                FROM remotes_updates R
                WHERE device_id IN (SELECT * FROM plant_devices) OR bliss_device_id IN (SELECT * FROM plant_bliss_devices);
            ", token);
        }

        /// <summary>
        /// Keys belong to the current plant through device_id or device_button_id on its devices,
        /// or through virtual_button_id on its virtual buttons.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<Key>> GetKeys(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<Key>(@"
                WITH plant_devices AS (
                    SELECT *
                    FROM devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                ), plant_virtual_buttons AS (
                    SELECT *
                    FROM virtual_buttons VB INNER JOIN configuration C ON VB.plant_id = C.current_plant_id
                )
                SELECT K.*
                FROM keys K
                WHERE K.device_id IN (SELECT id FROM plant_devices)
                    OR K.virtual_button_id IN
                        (SELECT  id FROM plant_virtual_buttons)
                    OR K.device_button_id IN
                        (SELECT  id FROM plant_devices);
            ", token);

        }
        /// <summary>
        /// The same rule as GetKeys, except that the device set also includes devices_updates ids,
        /// which mirrors the keys_updates delete in DropPlant.
        /// </summary>
        private Task<System.Collections.Generic.IEnumerable<KeyUpdate>> GetKeysUpdates(CancellationToken token)
        {
            return dbAccessor.Context.ExecuteQueryAsync<KeyUpdate>(@"
                WITH plant_devices AS (
                    SELECT D.id
                    FROM devices D INNER JOIN configuration C ON D.plant_id = C.current_plant_id

                    UNION

                    SELECT D.id
                    FROM devices_updates D INNER JOIN configuration C ON D.plant_id = C.current_plant_id
                ), plant_virtual_buttons AS (
                    SELECT VB.id
                    FROM virtual_buttons VB INNER JOIN configuration C ON VB.plant_id = C.current_plant_id
                )
                SELECT K.*
                FROM keys_updates K
                WHERE K.device_id IN (SELECT * FROM plant_devices)
                    OR K.virtual_button_id IN
                        (SELECT * from plant_virtual_buttons)
                    OR K.device_button_id IN
                        (SELECT * from plant_devices);
            ", token);
        }

        /// <summary>
        /// These single-row methods each run one insert or update in their own locked transaction;
        /// any failure rolls back and is rethrown.
        /// </summary>
        public Task AddRoom(Room room, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.InsertAsync(room, cancellationToken);
                return 0;
            }, nameof(AddRoom), cancellationToken);

        }

        public Task UpdateRoom(Room room, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.UpdateAsync(room, cancellationToken);
                return 0;
            }, nameof(UpdateRoom), cancellationToken);
        }

        public Task UpdateRemote(Remote remote, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.UpdateAsync(remote, cancellationToken);
                return 0;
            }, nameof(UpdateRemote), cancellationToken);
        }

        public Task UpdateRemoteUpdate(RemoteUpdate remote, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.UpdateAsync(remote, cancellationToken);
                return 0;
            }, nameof(UpdateRemoteUpdate), cancellationToken);
        }

        public Task UpdatePlant(Plant plant, CancellationToken cancellationToken)
        {
            return WithTransactionAsync(async () =>
            {
                await dbAccessor.Context.UpdateAsync(plant, cancellationToken);
                return 0;
            }, nameof(UpdatePlant), cancellationToken);
        }

        /// <summary>
        /// Stores key.Counter as a new keys_counters row without checking for an existing row and
        /// without changing the value.
        /// </summary>
        public async Task SetKeyCounter(IKey key, CancellationToken cancellationToken)
        {
            await WithTransactionAsync(async () =>
            {
                var keyCounter = new KeyCounter
                {
                    KeyId = key.Handle,
                    Counter = key.Counter
                };
                await dbAccessor.Context.InsertAsync(keyCounter, cancellationToken);
                return 0;
            }, nameof(SetKeyCounter), cancellationToken);
        }

        /// <summary>
        /// Writes key.Counter as given, with none of the increment rules of the other overload. If
        /// UpdateAsync reports zero rows changed, the counter row is inserted instead.
        /// </summary>
        public async Task UpdateKeyCounter(IKey key, CancellationToken cancellationToken)
        {
            await WithTransactionAsync(async () =>
            {
                var keyCounter = new KeyCounter
                {
                    KeyId = key.Handle,
                    Counter = key.Counter
                };
                if (await dbAccessor.Context.UpdateAsync(keyCounter, cancellationToken) == 0)
                {
                    await dbAccessor.Context.InsertAsync(keyCounter, cancellationToken);
                }
                return 0;
            }, nameof(UpdateKeyCounter), cancellationToken);
        }
    }
}
