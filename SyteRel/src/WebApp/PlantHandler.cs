/*
 * Bridges client web messages under one handler id to plant data held in a local store, a cache
 * and a gRPC service. It answers three request actions: select the current plant, fetch the
 * current plant, and list the user's plants. It also pushes plant notifications. The first handled
 * message subscribes to the gRPC client's state and force-reload events, and disposal removes
 * those subscriptions. A get-plant request can get two replies with the same message id: an early
 * one built from stored data, then the server-backed one that LoadPlant sends after updating the
 * cache. Unauthenticated RPC failures become ForceAccountLogin messages rather than errors.
 */
namespace SyteRel.WebApp;

using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Grpc.Core;
using Mapster;
using GarlaVia;
using Velravo.WebApp.WebMessage;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.Model;
using Microsoft.Extensions.Logging;
using DeviceStatus = PelraRio.Grpc.Common.Model.V1.DeviceStatus;

/// <summary>
/// Routes incoming messages by HandlerAction and keeps the last get-plant message id, so that
/// replies produced later by events still reach that request.
/// </summary>
public sealed class PlantHandler : IWebMessageHandler, IAsyncDisposable
{
    /// <summary>
    /// Set as HandlerId on every outgoing message so the client can route replies and notifications
    /// back to this handler.
    /// </summary>
    public const string Id = "plant-handler";
    /// <summary>
    /// Handle accepts the first three values as request actions. PlantNotification is only ever
    /// sent outward, by HandleStateReceived.
    /// </summary>
    public static class Actions
    {
        public const string SetCurrentPlant = "set-current-plant";
        public const string GetPlant = "get-plant";
        public const string GetPlants = "get-plants";
        public const string PlantNotification = "plant-notification";
    }
    /// <summary>
    /// Payload of set-current-plant. It is read case-insensitively, so a camel-case "currentPlant"
    /// key also binds.
    /// </summary>
    public class SetCurrentPlantArguments
    {
        public string CurrentPlant { get; set; }
    }

    /// <summary>
    /// When true, get-plants skips the stored list and replies only after the server has answered.
    /// </summary>
    public class GetPlantsArgs
    {
        public bool WaitForData { get; set; }
    }


    private readonly WebMessageManager manager;
    private readonly PlantDataCache plantDataCache;
    private readonly IPlantStore plantStore;
    private readonly GrpcService grpcService;
    private readonly ILogger<PlantHandler> logger;
    /// <summary>
    /// Becomes true only once a non-null client has been obtained and subscribed. While it stays
    /// false, each Handle call tries again, and DisposeAsync skips unsubscribing.
    /// </summary>
    private bool stateHandlerInitialized;
    /// <summary>
    /// Id of the most recent get-plant message. LoadPlant tags every reply with it, including loads
    /// started by state or force-reload events. It is Guid.Empty until a get-plant arrives.
    /// </summary>
    private Guid getPlantMessageId;

    /// <summary>
    /// Every dependency is required. A null argument throws ArgumentNullException naming that
    /// parameter.
    /// </summary>
    public PlantHandler(
        WebMessageManager manager,
        IPlantStore plantStore,
        PlantDataCache plantDataCache,
        GrpcService grpcService,
        ILogger<PlantHandler> logger)
    {
        this.manager = manager ?? throw new ArgumentNullException(nameof(manager));
        this.plantDataCache = plantDataCache ?? throw new ArgumentNullException(nameof(plantDataCache));
        this.plantStore = plantStore ?? throw new ArgumentNullException(nameof(plantStore));
        this.grpcService = grpcService ?? throw new ArgumentNullException(nameof(grpcService));
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Event handler for server status pushes. Because it is async void, all failures are caught
    /// and logged here instead of reaching the caller.
    /// </summary>
    private async void HandleStateReceived(object e, StateReceivedEventArgs evt)
    {
        try
        {
            logger.LogTrace($"Reacting to received state. PlantId={{PlantId}}",
                evt.StatusResponse.PlantId);
            var currentPlant = plantDataCache.GetCurrentPlant();

            // Updates are ignored unless they match the selected plant. For example, with current
            // plant 7 an update for plant 9 is only logged. With no plant selected, every update
            // is dropped.
            if (currentPlant == null || evt.StatusResponse.PlantId != currentPlant.PlantId)
            {
                // notifications for another plant other than current one
                logger.LogWarning(
                    "Received plant update for plant {plantUpdate}, but selected one is {selectedPlant}",
                    evt.StatusResponse.PlantId, currentPlant?.PlantId);
                return;
            }

            var update = evt.StatusResponse;
            logger.LogInformation(
                "Reacting to plant update: {update}",
                update);
            // StatusType is a flag set, so one update can carry several kinds at once. Each branch
            // below therefore tests its own flag independently rather than as an else-if chain.
            var updateType = (NotificationStatusType) update.StatusType;
            var notifyClient = true;
            // Replaces the cached list of connected gateways with the one carried by the update.
            if (updateType.HasFlag(NotificationStatusType.GatewayConnections))
            {
                plantDataCache.SetCurrentGateways(update.ConnectedGateways);
            }

            // A full reload is triggered if any of the three versions is newer than the cached
            // one. For example, cached Version 4 and incoming PlantVersion 5 trigger LoadPlant,
            // while equal versions do not. A null cached PlantUpdateVersion counts as 0.
            if (updateType.HasFlag(NotificationStatusType.PlantUpdate))
            {
                // there is an update, from another user, check if version are ok and update accordingly
                if (update.Plant.PlantVersion > currentPlant.Version ||
                    update.Plant.HomeSettingsVersion > currentPlant.HomeSettingsVersion ||
                    update.Plant.PlantUpdateVersion > currentPlant.PlantUpdateVersion.GetValueOrDefault())
                {
                    // version number of the incoming plant update is greater than the last saved one, so this sample is fresher
                    await LoadPlant(currentPlant, CancellationToken.None);
                }
            }

            // The client is skipped when this flag is set and no updated device is both in the
            // cache and tagged other than "GATEWAY". An empty update list gives Any false, so
            // notifyClient becomes false. Only this branch can clear the flag.
            if (updateType.HasFlag(NotificationStatusType.YeslyUpdate) &&
                !update.YeslyDeviceUpdates.Any((device) => plantDataCache.GetDevice(device.DeviceId) != null && plantDataCache.GetDevice(device.DeviceId).Tag != "GATEWAY"))
            {
                // if no updated device is a known device other than a gateway, the client is not notified
                notifyClient = false;
            }

            // A bliss update is applied only when the cached device exists and has the same Tag
            // and SerialNumber. Every mismatch is logged as critical and that device is skipped,
            // while the rest of the loop continues.
            if (updateType.HasFlag(NotificationStatusType.BlissNetworkUpdate))
            {
                foreach (var device in update.BlissDeviceUpdates)
                {
                    var existing = plantDataCache.BlissDevice(device.Id);
                    if (existing == null)
                    {
                        logger.LogCritical(
                            "Received update for device {id}, but this cannot be found in store",
                            device.Id);
                        continue;
                    }

                    if (existing.Tag == device.Tag)
                    {
                        if (existing.SerialNumber == device.SerialNumber)
                        {
                            logger.LogTrace("Updating bliss {blissId} after update {update}",  existing.Id, device.ToString());
                            // The mapped notification replaces the cached object instead of being
                            // merged into it. PlantId is therefore set explicitly from the status
                            // response before the object is written back.
                            existing = device.Adapt<SyteRel.Model.BlissDevice>();
                            existing.PlantId = evt.StatusResponse.PlantId;
                            await plantDataCache.UpdateBliss(existing, CancellationToken.None);
                        }
                        else
                        {
                            logger.LogCritical(
                                "Expected device {id} to have serial {storedSerial}, but got notification with serial { notifiedSerial}",
                                device.Id, existing.SerialNumber, device.SerialNumber);
                        }
                    }
                    else
                    {
                        logger.LogCritical(
                            "Expected device {id} to be {storedTag}, but got notification with tag {notifiedTag}",
                            device.Id, existing.Tag, device.Tag);
                    }
                }
            }

            // Sends the whole status response as web-default JSON (camelCase). Gateway and bliss
            // changes above are still forwarded even when the plant reload was skipped.
            if (notifyClient)
            {
                await this.manager.SendMessage(new HostMessageData
                {
                    Action = HostMessageAction.Data,
                    HandlerAction = Actions.PlantNotification,
                    HandlerId = Id,
                    Payload = JsonSerializer.Serialize(evt.StatusResponse,
                        new JsonSerializerOptions(JsonSerializerDefaults.Web))
                }, CancellationToken.None);
            }
        }
        catch (Exception e2)
        {
            // This also catches failures from LoadPlant and the cache writes. Nothing is rethrown,
            // so the event source never sees them.
            logger.LogWarning(e2, "Unexpected exception while sending notification message {message}",
                evt.StatusResponse);
        }
    }

    /// <summary>
    /// Entry point for all client messages. It subscribes lazily, then dispatches on HandlerAction.
    /// </summary>
    public async Task Handle(WebMessageManager manager,
        WebMessageData message,
        CancellationToken cancellationToken)
    {
        logger.LogTrace($"Handling PlantStore message request: {{message}}", message);
        if (!this.stateHandlerInitialized)
        {
            // Fetching the client uses CancellationToken.None, so cancelling the current request
            // does not abort the subscription.
            var client = await grpcService.GetClient(CancellationToken.None);
            // If no client is returned, the flag stays false and the next message retries the
            // subscription.
            if (client is not null)
            {
                client.StateReceived += this.HandleStateReceived;
                client.ForceReloadPlant += this.HandleForceReloadPlant;
                this.stateHandlerInitialized = true;
            }
        }

        switch (message.HandlerAction)
        {
            case Actions.SetCurrentPlant:
                await HandleSetCurrentPlant(manager, message, cancellationToken);
                break;
            case Actions.GetPlant:
                await HandleGetPlant(manager, message, cancellationToken);
                break;
            case Actions.GetPlants:
                await HandleGetPlants(manager, message, cancellationToken);
                break;
            // Unknown actions throw to the caller instead of sending an error reply.
            default:
                throw new NotImplementedException("Action not supported: " + message.HandlerAction);
        }
    }

    /// <summary>
    /// Server-requested reload. Passing null as the cached plant makes LoadPlant's notify flag
    /// true. The reply goes out under the last get-plant message id.
    /// </summary>
    private async void HandleForceReloadPlant(object sender, ForceReloadEventArgs e)
    {
        try
        {
            await LoadPlant(null, CancellationToken.None);
        }
        catch (Exception e2)
        {
            logger.LogWarning(e2, "Unexpected exception while reloading plant");
        }
    }

    /// <summary>
    /// Unsubscribes only if Handle had subscribed. It detaches from whichever client GetClient
    /// returns at disposal time.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (this.stateHandlerInitialized)
        {
            var client = await grpcService.GetClient(CancellationToken.None);
            if (client is not null)
            {
                client.StateReceived -= this.HandleStateReceived;
                client.ForceReloadPlant -= this.HandleForceReloadPlant;
            }
        }
    }

    /// <summary>
    /// Persists the selection and then connects. A missing payload property throws
    /// ArgumentNullException. No reply message is sent for this action.
    /// </summary>
    private async Task HandleSetCurrentPlant(WebMessageManager manager, WebMessageData message,
        CancellationToken cancellationToken)
    {
        var arg = JsonSerializer.Deserialize<SetCurrentPlantArguments>(message.Payload,
            new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });
        if (arg?.CurrentPlant == null)
        {
            throw new ArgumentNullException(nameof(SetCurrentPlantArguments.CurrentPlant));
        }

        await plantStore.SetCurrentPlant(arg.CurrentPlant, cancellationToken);
        await grpcService.ConnectToPlant(cancellationToken);
    }

    /// <summary>
    /// Replies from stored data when there is any, then always connects and calls LoadPlant.
    /// LoadPlant sends the authoritative reply under the same message id.
    /// </summary>
    private async Task HandleGetPlant(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
    {
        var storedPlant = await plantStore.GetCurrentPlantData(cancellationToken);
        logger.LogDebug("Retrieved initial data");
        // Recorded before any await on the server, so replies from LoadPlant, including ones
        // triggered later by events, use this request's id.
        getPlantMessageId = message.Id;

        // The early reply needs a stored plant and at least one item across these six collections.
        // For example, zero devices but two virtual buttons gives a sum of 2, so a reply is sent.
        // Rooms, scenarios and keys are not counted.
        if (storedPlant?.Plant != null && storedPlant.BlissDevices.Count() + storedPlant.BlissDevicesUpdates.Count() +
            storedPlant.Devices.Count() + storedPlant.DevicesUpdates.Count() +
            storedPlant.VirtualButtons.Count() + storedPlant.DeviceButtons.Count() > 0)
        {
            logger.LogInformation("Data found in cache, notifying client");
            await manager.SendMessage(new HostMessageData
            {
                Action = HostMessageAction.Data,
                HandlerId = Id,
                HandlerAction = message.HandlerAction,
                Id = getPlantMessageId,
                Payload = JsonSerializer.Serialize(
                    new
                    {
                        RequestResult = RequestResult.Ok,
                        Plant = new
                        {
                            Id = storedPlant.Plant.PlantId,
                            Name = storedPlant.Plant.Name,
                            LastUpdate = storedPlant.Plant.LastSave,
                            Serial = storedPlant.Plant.ClientSerial,
                            Version = storedPlant.Plant.Version,
                            UserRole = storedPlant.Plant.Role,
                            AccessPolicy = storedPlant.Plant.AccessPolicy,
                            AccessFrom = storedPlant.Plant.AccessFrom,
                            AccessTo = storedPlant.Plant.AccessTo,
                            HomeSettingsVersion = storedPlant.Plant.HomeSettingsVersion,
                            Address1 = storedPlant.Plant.Address1,
                            Address2 = storedPlant.Plant.Address2,
                            Zip = storedPlant.Plant.Zip,
                            City = storedPlant.Plant.City,
                            Country = storedPlant.Plant.Country,
                            Lat = storedPlant.Plant.Lat,
                            Lng = storedPlant.Plant.Lng,
                            Timezone = storedPlant.Plant.Timezone,
                            AutowayEnabled = storedPlant.Plant.AutowayEnabled,
                            AutowayRange = storedPlant.Plant.AutowayRange,
                            Locations = new
                            {
                                Rooms = storedPlant.Rooms,
                                Remotes = storedPlant.Remotes,
                                RoomRemotes = storedPlant.RoomRemotes
                            },
                            Gateways = storedPlant.Devices.Where((x) => x.Tag != "GATEWAY").Select((device) =>
                                new
                                {
                                    Id = device.Id,
                                    Address = device.Address,
                                    Configuration = device.Configuration,
                                    Data = device.Data,
                                    FirmwareVersion = device.FirmwareVersion,
                                    GatewayId = device.GatewayId,
                                    LastSave = device.LastSave,
                                    Tag = device.Tag,
                                    Name = device.Name,
                                    Status = DeviceStatus.DevicePending,
                                    MeshStatus = DeviceStatus.DevicePending
                                }),
                            BlissGateways = storedPlant.Devices.Where((x) => x.Tag == "GATEWAY").Select((x) =>
                            {
                                // The gateway name, secret and sub-GHz flag come from the JSON in
                                // Configuration, read with default options (case-sensitive names).
                                // FirmwareVersion comes from the device row, and Deleted is fixed
                                // to false.
                                var config =
                                    JsonSerializer.Deserialize<GatewayConfiguration>(x.Configuration, (JsonSerializerOptions)null);
                                // This shape must stay aligned with the pending-update projection
                                // below, which has the same fields minus FirmwareVersion.
                                return new
                                {
                                    Id = x.Id,
                                    Name = config.Name,
                                    FirmwareVersion = x.FirmwareVersion,
                                    Secret = config.Secret,
                                    SubGhz = config.IsSubghz,
                                    Address = x.Address,
                                    LastSave = x.LastSave,
                                    Deleted = false
                                };
                            }),
                            BlissDevices = storedPlant.BlissDevices,
                            VirtualButtons = storedPlant.VirtualButtons,
                            Scenarios = storedPlant.Scenarios,
                            Buttons = storedPlant.DeviceButtons,
                            Keys = storedPlant.Keys.Select((key) => new
                            {
                                Id = key.Id,
                                Button = key.Button,
                                Channel = key.Channel,
                                DeviceId = key.DeviceId,
                                DeviceButtonId = key.DeviceButtonId,
                                ScenarioId = key.ScenarioId,
                                VirtualButtonId = key.VirtualButtonId,
                                Type = key.Type,
                                LastSave = key.LastSave,
                                Index = key.Index,
                                Secret = key.Secret
                            })
                        },
                        PlantUpdate = new
                        {
                            Locations = new
                            {
                                Remotes = storedPlant.RemotesUpdates,
                                RoomRemotes = storedPlant.RoomRemotesUpdates
                            },
                            Gateways = storedPlant.DevicesUpdates.Where((x)=>x.Tag != "GATEWAY").Select((q) =>
                                new
                                {
                                    Id = q.Id,
                                    Configuration = q.Configuration,
                                    GatewayId = q.GatewayId,
                                    LastSave = q.LastSave,
                                    Tag = q.Tag,
                                    Name = q.Name,
                                    Address = q.Address
                                }),
                            BlissDevicesUpdates = storedPlant.BlissDevicesUpdates,
                            Scenarios = storedPlant.ScenariosUpdates,
                            Version = storedPlant.Plant.PlantUpdateVersion,
                            NewKeys = storedPlant.KeysUpdates.Where(x=>x.Action == "ADD").Select(AsKey),
                            RemoveKeys = storedPlant.KeysUpdates.Where(x=>x.Action == "REMOVE").Select(AsKey),
                            BlissGateways = storedPlant.DevicesUpdates.Where(x => x.Tag == "GATEWAY").Select(x =>
                            {
                                // Pending gateway updates are decoded the same way as committed
                                // gateways, but without a firmware version.
                                var config =
                                    JsonSerializer.Deserialize<GatewayConfiguration>(x.Configuration, (JsonSerializerOptions)null);
                                // Deleted is always false here, so removals are not expressed
                                // through this list.
                                return new
                                {
                                    Id = x.Id,
                                    Name = config.Name,
                                    Secret = config.Secret,
                                    SubGhz = config.IsSubghz,
                                    Address = x.Address,
                                    LastSave = x.LastSave,
                                    Deleted = false
                                };
                            })
                        }
                    }, new JsonSerializerOptions(JsonSerializerDefaults.Web))
            }, cancellationToken);
        }

        // Runs whether or not the early reply was sent. If nothing is stored, LoadPlant receives
        // null and treats the server data as new.
        await grpcService.ConnectToPlant(cancellationToken);
        await LoadPlant(storedPlant?.Plant, cancellationToken);
    }

    /// <summary>
    /// Lists the user's plants. With stored plants and WaitForData false, it replies at once and
    /// refreshes in the background. Otherwise it waits for the server.
    /// </summary>
    private async Task HandleGetPlants(WebMessageManager manager, WebMessageData message, CancellationToken cancellationToken)
    {
        var args = JsonSerializer.Deserialize<GetPlantsArgs>(message.Payload,
            new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true
            });
        var cached = await plantStore.GetPlants(cancellationToken);
        // In the fast path, the background refresh runs with CancellationToken.None and dontThrow
        // true. A successful refresh sends a second list under the same message id, replacing the
        // first on the client.
        if (cached.Count() > 0 && !args.WaitForData)
        {
            await manager.SendMessage(new HostMessageData
                {
                    Action = HostMessageAction.Data,
                    HandlerId = Id,
                    HandlerAction = message.HandlerAction,
                    Id = message.Id,
                    Payload = JsonSerializer.Serialize(cached.Select((x) => new
                    {
                        Name = x.Name,
                        PlantId = x.PlantId,
                        UserRole = x.Role.ToGrpcUserRole(),
                        Address1 = x.Address1,
                        Address2 = x.Address2,
                        Zip = x.Zip,
                        City = x.City,
                        Country = x.Country,
                        Lat = x.Lat,
                        Lng = x.Lng
                    }), new JsonSerializerOptions(JsonSerializerDefaults.Web))
                },
                cancellationToken);

            // Discard
            // No-wait
            Task.Run(() => LoadPlants(CancellationToken.None, true));
        }
        else
        {
            // Wait
            await LoadPlants(cancellationToken, false);
        }

        // Fetches plants, saves them and replies. A non-Ok result saves and sends nothing.
        // Unauthenticated always produces ForceAccountLogin, while other RPC errors are rethrown
        // unless dontThrow is set.
        async Task LoadPlants(CancellationToken ct, bool dontThrow = false)
        {
            try
            {
                var remote = await grpcService.GetPlants(ct);
                if (remote.RequestResult == RequestResult.Ok)
                {
                    // This is a deferred query. It is enumerated by SaveUserPlants and again for
                    // the payload, which reruns the mapping and builds new Plant objects each
                    // time.
                    var plants = remote.Plants.Select((plant) => new Plant
                    {
                        PlantId = plant.Id,
                        Name = plant.Name,
                        Role = plant.UserRole,
                        Address1 = plant.Address1,
                        Address2 = plant.Address2,
                        Zip = plant.Zip,
                        City = plant.City,
                        Country = plant.Country,
                        Lat = plant.Lat,
                        Lng = plant.Lng,
                    });
                    // Saving happens before the reply, so a later get-plants with WaitForData
                    // false serves this list.
                    await plantStore.SaveUserPlants(plants, ct);
                    // The payload has the same shape as the fast-path reply. Role is converted
                    // back with ToGrpcUserRole, just as for stored plants.
                    await manager.SendMessage(new HostMessageData
                        {
                            Action = HostMessageAction.Data,
                            HandlerId = Id,
                            HandlerAction = message.HandlerAction,
                            Id = message.Id,
                            Payload = JsonSerializer.Serialize(plants.Select((x) => new
                                {
                                    Name = x.Name,
                                    PlantId = x.PlantId,
                                    UserRole = x.Role.ToGrpcUserRole(),
                                    Address1 = x.Address1,
                                    Address2 = x.Address2,
                                    Zip = x.Zip,
                                    City = x.City,
                                    Country = x.Country,
                                    Lat = x.Lat,
                                    Lng = x.Lng
                                }),
                                new JsonSerializerOptions(JsonSerializerDefaults.Web))
                        },
                        ct);
                }
            }
            catch (RpcException e)
            {
                // Only an expired or missing login is reported to the client. Other status codes
                // follow the dontThrow rule.
                if (e.StatusCode == StatusCode.Unauthenticated)
                {
                    logger.LogWarning(e, "Unexpected exception while getting plants");
                    await manager.SendMessage(new HostMessageData
                        {
                            Action = HostMessageAction.ForceAccountLogin,
                            HandlerId = Id,
                            HandlerAction = message.HandlerAction,
                            Id = message.Id,
                        },
                        ct);
                }
                else if (!dontThrow)
                {
                    throw;
                }
            }
        }
    }

    /// <summary>
    /// Shared by get-plant, state updates and force reload. It fetches the current plant from the
    /// server, refreshes the cache on success and always replies under the stored get-plant message
    /// id.
    /// </summary>
    public async Task LoadPlant(Plant cachedPlant, CancellationToken cancellationToken)
    {
        GetPlantResponse response;
        try
        {
            response = await grpcService.GetPlant(cancellationToken);
        }
        catch (RpcException e)
        {
            // Unauthenticated sends ForceAccountLogin and returns without touching the cache.
            // Every other RPC status propagates to the caller.
            switch (e.StatusCode)
            {
                case StatusCode.Unauthenticated:
                    logger.LogWarning(e, "Unexpected exception while getting plant");
                    await manager.SendMessage(new HostMessageData
                        {
                            Action = HostMessageAction.ForceAccountLogin,
                            HandlerId = Id,
                            HandlerAction = "get-plant",
                            Id = getPlantMessageId,
                        },
                        cancellationToken);
                    break;
                default:
                    throw;
            }

            return;
        }

        // A null response still gets an Ok reply carrying an empty PlantDetails, so the client
        // request is answered. The cache is left unchanged.
        if (response is null)
        {
            await manager.SendMessage(new HostMessageData
            {
                Action = HostMessageAction.Data,
                HandlerId = Id,
                HandlerAction = "get-plant",
                Id = getPlantMessageId,
                Payload = JsonSerializer.Serialize(new GetPlantResponse
                {
                    RequestResult = RequestResult.Ok,
                    Plant = new PlantDetails()
                }, new JsonSerializerOptions(JsonSerializerDefaults.Web))
            }, cancellationToken);
            return;
        }

        logger.LogDebug("Received plant response {plantResponse}", response.ToString());

        // The cache is updated only on Ok. The notify flag is computed from version comparisons
        // and passed through to the cache.
        if (response.RequestResult == RequestResult.Ok)
        {
            // avoid useless update, since response.RequestResult == Ok only when sent by server
            // if plant update version is greater or device or plant version is different from selected => plant changed from other users
            bool notify = cachedPlant == null ||
                          response.Plant.Version > cachedPlant.Version.GetValueOrDefault() ||
                          response.Plant.HomeSettingsVersion > cachedPlant.HomeSettingsVersion.GetValueOrDefault() ||
                          (response.PlantUpdate?.Version ?? 0) > cachedPlant.PlantUpdateVersion.GetValueOrDefault();
            // save new plant state to cache
            var plant = response.Plant.ToPlantData(response.PlantUpdate);
            await plantDataCache.UpdatePlant(plant, notify, cancellationToken);
            logger.LogDebug("Saved actual data");
        }

        // Sent for Ok and non-Ok results alike. A non-Ok response is forwarded as received,
        // without any cache change.
        await manager.SendMessage(new HostMessageData
        {
            Action = HostMessageAction.Data,
            HandlerId = Id,
            HandlerAction = "get-plant",
            Id = getPlantMessageId,
            Payload = JsonSerializer.Serialize(response, new JsonSerializerOptions(JsonSerializerDefaults.Web))
        }, cancellationToken);
    }

    /// <summary>
    /// Projects a key update onto the same fields as the stored Keys list and drops Action. Callers
    /// split updates into NewKeys ("ADD") and RemoveKeys ("REMOVE"), and any other action appears
    /// in neither list.
    /// </summary>
    internal static object AsKey(KeyUpdate key)
    {
        return new
        {
            Id = key.Id,
            Button = key.Button,
            Channel = key.Channel,
            DeviceId = key.DeviceId,
            DeviceButtonId = key.DeviceButtonId,
            ScenarioId = key.ScenarioId,
            VirtualButtonId = key.VirtualButtonId,
            Type = key.Type,
            LastSave = key.LastSave,
            Index = key.Index,
            Secret = key.Secret
        };
    }
}
