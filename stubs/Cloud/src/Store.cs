// A stand-in for the cloud service's storage: plants and all they hold, kept in memory, and the open notification channels.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Channels;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using PelraRio.Grpc.Common.Model.V1;

namespace Cloud
{
    public class Failure : Exception
    {
        public Failure(FailReason reason) => Reason = reason;

        public FailReason Reason { get; }
    }

    public class Store
    {
        // The flags of PlantStatusResponse.StatusType.
        public const int GatewayConnections = 1, PlantUpdate = 2, YeslyUpdate = 4, BlissNetworkUpdate = 8;

        public class Plant
        {
            public PlantDetails Details;

            // What the app still has to write to its devices over Bluetooth (GetPlant's PlantUpdate); ApplyDeviceConfiguration commits it.
            public PlantDetails Update = new PlantDetails { HomeSettings = new HomeSettings() };
            public string OwnerId;
            public List<Share> Shares = new();
            public Dictionary<string, YeslyDeviceUpdate> States = new();
            public List<(string DeviceId, DateTime Time, long Event)> History = new();

            // The clients (phones) on the plant; a client's serial, its place here from 1, is the index of the slave key it signs with.
            public List<string> Clients = new();

            public int SerialOf(string clientId)
            {
                if (!Clients.Contains(clientId ?? ""))
                {
                    Clients.Add(clientId ?? "");
                }

                return Clients.IndexOf(clientId ?? "") + 1;
            }

            public PlantVersions Versions => new() { PlantVersion = Details.Version, HomeSettingsVersion = Details.HomeSettingsVersion, PlantUpdateVersion = Update.Version };
        }

        public class Listener
        {
            public User User;
            public string ClientId;
            public string PlantId;
            public Channel<PlantStatusResponse> Out = Channel.CreateUnbounded<PlantStatusResponse>();
        }

        // The base address of the HTTP/1.1 endpoints (firmware downloads).
        public string Authority;

        public readonly Dictionary<string, Plant> Plants = new();
        public readonly List<Listener> Listeners = new();

        // Every unary request that came in, in order.
        public readonly List<IMessage> Received = new();
        public readonly Dictionary<string, int> LatestFirmware = new();

        public static string NewId() => Guid.NewGuid().ToString();

        public static Timestamp Now => Timestamp.FromDateTime(DateTime.UtcNow);

        public static string Role(Plant p, User u) =>
            p.OwnerId == u.Id ? "OWNER" : p.Shares.FirstOrDefault(s => s.RecipientEmail == u.Email)?.Role.ToString().ToUpperInvariant();

        public IEnumerable<Plant> PlantsOf(User u) => Plants.Values.Where(p => Role(p, u) != null);

        public Plant Find(string plantId, User u) =>
            Plants.TryGetValue(plantId ?? "", out var p) && Role(p, u) != null ? p : throw new Failure(FailReason.EntityNotFound);

        /// <summary>
        /// The plant a selector names: by id, or by name among the user's plants, a new one if none has it.
        /// </summary>
        public Plant Find(PlantSelector selector, User u)
        {
            if (selector?.PlantIdentifierCase == PlantSelector.PlantIdentifierOneofCase.PlantId)
            {
                return Find(selector.PlantId, u);
            }

            if (string.IsNullOrWhiteSpace(selector?.PlantName))
            {
                throw new Failure(FailReason.MalformedRequest);
            }

            var plant = PlantsOf(u).FirstOrDefault(p => p.Details.Name == selector.PlantName);
            if (plant == null)
            {
                plant = new Plant
                {
                    OwnerId = u.Id,
                    Details = new PlantDetails { PlantId = NewId(), Name = selector.PlantName, Version = 1, HomeSettingsVersion = 1, HomeSettings = new HomeSettings(), LastSave = Now },
                };
                Plants[plant.Details.PlantId] = plant;
            }

            return plant;
        }

        public static YeslyDevice DeviceOf(Plant p, string id) => p.Details.YeslyDevices.FirstOrDefault(d => d.Id == id) ?? throw new Failure(FailReason.EntityNotFound);

        public static BlissDevice BlissOf(Plant p, string id) => p.Details.BlissDevices.FirstOrDefault(d => d.Id == id) ?? throw new Failure(FailReason.EntityNotFound);

        public static Gateway GatewayOf(Plant p, string id) => p.Details.Gateways.FirstOrDefault(d => d.Id == id) ?? throw new Failure(FailReason.EntityNotFound);

        public static VirtualButton VirtualButtonOf(Plant p, string id) => p.Details.VirtualButtons.FirstOrDefault(d => d.Id == id) ?? throw new Failure(FailReason.EntityNotFound);

        /// <summary>
        /// Bumps the plant's versions and tells the other clients on the plant to reload it.
        /// </summary>
        public void Changed(Plant p, ClientInfo from)
        {
            p.Details.Version++;
            p.Details.HomeSettingsVersion++;
            p.Update.Version++;
            p.Details.LastSave = Now;
            Push(p, new PlantStatusResponse { StatusType = PlantUpdate, Plant = p.Versions }, from?.ClientId);
        }

        public void Push(Plant p, PlantStatusResponse message, string exceptClientId = null)
        {
            message.PlantId = p.Details.PlantId;
            if (message.ResponseType == NotificationResponseType.ChannelOpened)
            {
                message.ResponseType = NotificationResponseType.PlantStateChanged;
            }

            foreach (var listener in Listeners.Where(l => l.PlantId == message.PlantId && (exceptClientId == null || l.ClientId != exceptClientId)))
            {
                listener.Out.Writer.TryWrite(message.Clone());
            }
        }

        public static string Room(Plant p, string roomId, string name)
        {
            var rooms = p.Details.HomeSettings.Rooms;
            var room = string.IsNullOrEmpty(roomId) ? rooms.FirstOrDefault(r => r.Name == name) : rooms.FirstOrDefault(r => r.Id == roomId) ?? throw new Failure(FailReason.EntityNotFound);
            if (room == null)
            {
                room = new PlantRoom { Id = NewId(), PlantId = p.Details.PlantId, Name = name ?? "" };
                rooms.Add(room);
            }

            return room.Id;
        }

        /// <summary>
        /// Puts the remotes of a new device (or thermostat, or virtual button) into their rooms.
        /// </summary>
        public static void AddRooms(Plant p, IEnumerable<RoomAdd> rooms, string deviceId = "", string blissId = "")
        {
            foreach (var room in rooms.Where(r => r != null))
            {
                var roomId = Room(p, room.RoomId, room.Name);
                foreach (var remote in room.Remotes)
                {
                    AddRemote(p, remote, roomId, deviceId, blissId);
                }
            }
        }

        public static string AddRemote(Plant p, PlantRemote remote, string roomId, string deviceId = "", string blissId = "", string virtualButtonId = "")
        {
            remote = remote.Clone();
            remote.Id = string.IsNullOrEmpty(remote.Id) ? NewId() : remote.Id;
            if (remote.DeviceId == "" && remote.BlissDeviceId == "" && remote.VirtualButtonId == "")
            {
                (remote.DeviceId, remote.BlissDeviceId, remote.VirtualButtonId) = (deviceId, blissId, virtualButtonId);
            }

            var settings = p.Details.HomeSettings;
            settings.Remotes.RemoveWhere(r => r.Id == remote.Id);
            settings.Remotes.Add(remote);
            if (roomId != null)
            {
                settings.RoomRemotes.RemoveWhere(r => r.RemoteId == remote.Id);
                settings.RoomRemotes.Add(new PlantRoomRemote { RemoteId = remote.Id, RoomId = roomId });
            }

            return remote.Id;
        }

        /// <summary>
        /// Removes a device, button, thermostat, gateway or virtual button with what hangs on it; its keys on other devices wait in the update until applied.
        /// </summary>
        public static void Remove(Plant p, string id)
        {
            var d = p.Details;
            d.YeslyDevices.RemoveWhere(x => x.Id == id);
            d.BlissDevices.RemoveWhere(x => x.Id == id);
            d.Gateways.RemoveWhere(x => x.Id == id);
            d.VirtualButtons.RemoveWhere(x => x.Id == id);
            d.Scenarios.RemoveWhere(x => x.DeviceId == id);
            d.Keys.RemoveWhere(x => x.DeviceId == id);
            p.Update.YeslyDevices.RemoveWhere(x => x.Id == id);
            p.Update.Scenarios.RemoveWhere(x => x.DeviceId == id);
            p.Update.KeysToDelete.RemoveWhere(x => x.DeviceId == id);
            p.Update.Keys.RemoveWhere(x => x.DeviceId == id);
            Unlink(p, k => k.DeviceButtonId == id || k.VirtualButtonId == id);
            foreach (var device in d.YeslyDevices.Where(x => x.GatewayId == id))
            {
                device.GatewayId = "";
            }

            var remotes = d.HomeSettings.Remotes.Where(r => r.DeviceId == id || r.BlissDeviceId == id || r.VirtualButtonId == id).Select(r => r.Id).ToList();
            d.HomeSettings.Remotes.RemoveWhere(r => remotes.Contains(r.Id));
            d.HomeSettings.RoomRemotes.RemoveWhere(r => remotes.Contains(r.RemoteId));
            p.States.Remove(id);
        }

        /// <summary>
        /// Drops keys not yet written and marks the written ones to be cleared from their devices.
        /// </summary>
        public static void Unlink(Plant p, Func<Key, bool> match)
        {
            p.Update.Keys.RemoveWhere(match);
            foreach (var key in p.Details.Keys.Where(match).Where(k => !p.Update.KeysToDelete.Any(x => x.Id == k.Id)))
            {
                p.Update.KeysToDelete.Add(key.Clone());
            }
        }

        /// <summary>
        /// The keys a button (or a button's trigger of a virtual button) needs on its target devices, waiting until applied.
        /// </summary>
        public static void LinkButton(Plant p, string buttonId, IEnumerable<TargetDevice> devices, IEnumerable<TargetScenario> scenarios)
        {
            var master = p.Details.Keys.Concat(p.Update.Keys).FirstOrDefault(k => k.DeviceId == buttonId);
            var type = master != null ? GarlaVia.KeyType.TalvetorButton : GarlaVia.KeyType.Enocean;
            var secret = master?.Secret ?? ByteString.Empty;
            foreach (var t in devices)
            {
                p.Update.Keys.Add(new Key { Id = NewId(), Type = type, DeviceId = t.DeviceId, DeviceButtonId = buttonId, Index = t.Index, Button = t.Button, Channel = t.Channel, Secret = secret, LastSave = Now });
            }

            foreach (var t in scenarios)
            {
                foreach (var s in p.Details.Keys.Concat(p.Update.Keys).Where(k => k.Type == GarlaVia.KeyType.Scenario && k.VirtualButtonId == t.ScenarioId).ToList())
                {
                    p.Update.Keys.Add(new Key { Id = NewId(), Type = type, DeviceId = s.DeviceId, DeviceButtonId = buttonId, ScenarioId = s.ScenarioId, VirtualButtonId = t.ScenarioId, Button = t.TriggerButton, Secret = secret, LastSave = Now });
                }
            }
        }

        /// <summary>
        /// A virtual button's scenario on each target device, with its key, waiting until applied.
        /// </summary>
        public static void AddTargets(Plant p, VirtualButton button, IEnumerable<ScenarioTarget> targets)
        {
            foreach (var t in targets)
            {
                var scenario = new Scenario { Id = NewId(), DeviceId = t.TargetDeviceId, Type = GarlaVia.KeyType.Scenario, Name = t.Name, Configuration = t.Configuration, Index = t.Index, LastSave = Now };
                p.Update.Scenarios.Add(scenario);
                p.Update.Keys.Add(new Key { Id = NewId(), Type = GarlaVia.KeyType.Scenario, DeviceId = t.TargetDeviceId, Index = t.Index, ScenarioId = scenario.Id, VirtualButtonId = button.Id, Secret = button.Secret, LastSave = Now });
            }
        }

        public static void SetDeviceKeys(Plant p, string deviceId, IEnumerable<Key> keys)
        {
            var list = keys.Select(k => { var key = k.Clone(); key.DeviceId = deviceId; return key; }).ToList();
            if (list.Count > 0)
            {
                p.Details.Keys.RemoveWhere(k => k.DeviceId == deviceId && (k.Type == GarlaVia.KeyType.Master || k.Type == GarlaVia.KeyType.Slave));
                p.Details.Keys.AddRange(list);
            }
        }

        /// <summary>
        /// A thermostat history event, in the bit layout the app decodes.
        /// </summary>
        public static void Record(Plant p, BlissDevice bliss, int mode, Temperature setPoint)
        {
            var now = DateTime.UtcNow;
            long seconds = (long)now.TimeOfDay.TotalSeconds, point = (setPoint?.TemperatureValue ?? 0) & 0x1ff;
            var celsius = setPoint == null || setPoint.UnitOfMeasure == UnitOfMeasure.Celsius ? 1L : 0L;
            p.History.Add((bliss.Id, now, seconds << 47 | 200L << 31 | point << 22 | celsius << 19 | (long)(mode & 7) << 14));
        }

        /// <summary>
        /// The bytes of a stand-in firmware image, the same for the same name.
        /// </summary>
        public static byte[] Firmware(string name)
        {
            var block = SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(name));
            return Enumerable.Range(0, 128).SelectMany(_ => block).ToArray();
        }
    }

    public static class RepeatedFieldExtensions
    {
        public static void RemoveWhere<T>(this RepeatedField<T> list, Func<T, bool> match)
        {
            foreach (var item in list.Where(match).ToList())
            {
                list.Remove(item);
            }
        }
    }
}
