using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using App.Tests;
using Cloud;
using Devices;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Control.Tests
{
    // A signed-in user's plant with a thermostat behind a connected gateway, a scenario, and the actuators of
    // control-devices.json added and associated through the page, so each holds keys the app has in its store.
    public sealed class ControlPlant
    {
        public const string Switch = "C0:DE:00:13:21:11", TwoChannel = "C0:DE:00:13:22:11", Sequence = "C0:DE:00:13:72:11", Shutter = "C0:DE:00:13:52:11", Dimmer = "C0:DE:00:15:21:11";

        public AppHarness H { get; } = AppHarness.Shared;

        public string PlantId { get; }

        public string GatewayId { get; }

        public string OfflineGatewayId { get; }

        public string BlissId { get; }

        public string ScenarioId { get; }

        public Dictionary<string, string> DeviceIds { get; } = new Dictionary<string, string>();

        public ControlPlant()
        {
            StandInDevices.Load(Path.Combine(AppContext.BaseDirectory, "control-devices.json"));
            H.SignIn();
            lock (H.Store)
            {
                var plant = H.Store.Find(new PlantSelector { PlantName = "Control" }, H.User);
                PlantId = plant.Details.PlantId;
                var gateway = new Gateway { Id = Store.NewId(), Name = "Hall", IsConnected = true };
                var offline = new Gateway { Id = Store.NewId(), Name = "Attic", IsConnected = false };
                (GatewayId, OfflineGatewayId) = (gateway.Id, offline.Id);
                plant.Details.Gateways.Add(gateway);
                plant.Details.Gateways.Add(offline);
                var bliss = new BlissDevice { Id = Store.NewId(), Tag = "BLISS2", GatewayId = GatewayId, SerialNumber = "B2-0001", Name = "Living" };
                BlissId = bliss.Id;
                plant.Details.BlissDevices.Add(bliss);
                var scenario = new VirtualButton { Id = Store.NewId(), PlantId = PlantId, Name = "Night" };
                ScenarioId = scenario.Id;
                plant.Details.VirtualButtons.Add(scenario);
            }

            H.Post("plant-handler", "set-current-plant", new { currentPlant = PlantId });
            LoadPlant();

            // Switch: RI on channel 1, behind the offline gateway; two-channel: RI and RM; sequence: S02; the shutter and the dimmer need none.
            foreach (var (address, tag, gateway, configuration) in new[]
            {
                (Switch, "1321", OfflineGatewayId, "{\"Ch1Function\":1}"), (TwoChannel, "1322", "", "{\"Ch1Function\":1,\"Ch2Function\":12}"),
                (Sequence, "1372", "", "{\"Ch1Function\":15}"), (Shutter, "13S2", "", ""), (Dimmer, "1521", "", ""),
            })
            {
                var added = Payload(H.Ask("yesly-device-configuration-handler", "add-device",
                    new { plant = new { plantId = PlantId }, device = new { tag, gatewayId = gateway, configuration } }));
                DeviceIds[address] = added.GetProperty("deviceId").GetString();
            }

            LoadPlant();
            H.Post("bluetooth-handler", "resume");
            foreach (var (address, deviceId) in DeviceIds)
            {
                var id = H.Post("yesly-device-configuration-handler", "associate-device", new { deviceId });
                StandInDevices.Press(address, 1, 3000);
                while (Payload(H.Reply(id)).GetProperty("currentStep").GetInt32() != 2)
                {
                }
            }

            LoadPlant();
        }

        // The page's payload, whether sent as JSON or as JSON text.
        public static JsonElement Payload(JsonElement message)
        {
            var payload = message.GetProperty("payload");
            return payload.ValueKind == JsonValueKind.String && payload.GetString().StartsWith("{") ? JsonDocument.Parse(payload.GetString()).RootElement : payload;
        }

        // Loads the plant from the cloud: the reply with the cloud's plant comes after the store has it.
        public void LoadPlant()
        {
            var id = H.Post("plant-handler", "get-plant");
            while (!Payload(H.Reply(id)).GetProperty("plant").TryGetProperty("plantId", out _))
            {
            }
        }

        // What the cloud received since the mark, of one type.
        public T[] Received<T>(int mark)
        {
            lock (H.Store)
            {
                return H.Store.Received.Skip(mark).OfType<T>().ToArray();
            }
        }

        public int Mark()
        {
            lock (H.Store)
            {
                return H.Store.Received.Count;
            }
        }
    }

    [CollectionDefinition("control")]
    public class ControlCollection : ICollectionFixture<ControlPlant>
    {
    }
}
