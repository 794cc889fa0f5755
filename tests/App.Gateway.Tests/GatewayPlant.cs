using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using App.Tests;
using Cloud;
using Devices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.WebApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Gateway.Tests
{
    // A signed-in user's current plant, the stand-in devices of devices.json on the radio, and the Bliss1 page on a free port
    // where the app's Bliss1 settings point; the gateway is added and associated through the page once, when a test first asks.
    public sealed class GatewayPlant : IDisposable
    {
        public const string GatewayAddress = "C0:DE:00:0A:00:01", ActuatorAddress = "C0:DE:00:13:21:01";

        private readonly Lazy<string> gatewayId;

        public AppHarness H { get; } = AppHarness.Shared;

        public string PlantId { get; }

        public StandInBliss1 Bliss1 { get; } = StandInBliss1.Start(0, "40123");

        public StandInGateway Gateway => (StandInGateway)StandInDevices.Get(GatewayAddress);

        // The statuses the page got while the gateway was associated.
        public List<JsonElement> AssociateStatuses { get; } = new List<JsonElement>();

        public string GatewayId => gatewayId.Value;

        public GatewayPlant()
        {
            StandInDevices.Load(Path.Combine(AppContext.BaseDirectory, "devices.json"));
            Options<Bliss1ConfigurationOptions>().Address = Bliss1.Address;
            H.SignIn();
            lock (H.Store)
            {
                PlantId = H.Store.Find(new PlantSelector { PlantName = "Gateway" }, H.User).Details.PlantId;
            }

            H.Post("plant-handler", "set-current-plant", new { currentPlant = PlantId });
            LoadPlant();
            gatewayId = new Lazy<string>(AssociateGateway);
        }

        public static T Options<T>() where T : class =>
            ((Velravo.WebApp.MainApplication)Application.Context).ServiceProvider.GetRequiredService<IOptions<T>>().Value;

        public Store.Plant Plant
        {
            get
            {
                lock (H.Store)
                {
                    return H.Store.Plants[PlantId];
                }
            }
        }

        // The page's payload, whether sent as JSON or as JSON text.
        public static JsonElement Payload(JsonElement message)
        {
            var payload = message.GetProperty("payload");
            return payload.ValueKind == JsonValueKind.String && payload.GetString().StartsWith("{") ? JsonDocument.Parse(payload.GetString()).RootElement : payload;
        }

        public JsonElement Ask(string handlerId, string action, object payload) => Payload(H.Ask(handlerId, action, payload));

        // Loads the plant from the cloud: the reply with the cloud's plant comes after the store has it.
        public void LoadPlant()
        {
            var id = H.Post("plant-handler", "get-plant");
            while (!Payload(H.Reply(id)).GetProperty("plant").TryGetProperty("plantId", out _))
            {
            }
        }

        public T[] Received<T>()
        {
            lock (H.Store)
            {
                return H.Store.Received.OfType<T>().ToArray();
            }
        }

        private string AssociateGateway()
        {
            var id = Ask("gateway-configuration-handler", "add-gateway", new { plant = new { plantId = PlantId }, tag = "GATEWAY" }).GetProperty("gatewayId").GetString();
            var associate = H.Post("gateway-configuration-handler", "associate-gateway", new { gatewayId = id, gatewayAddress = GatewayAddress, wifiSsid = "Home", wifiPassword = "home-secret" });
            do
            {
                AssociateStatuses.Add(Payload(H.Reply(associate)));
            }
            while (AssociateStatuses[^1].GetProperty("step").GetInt32() < (int)AssociateGatewaySteps.Completed);

            LoadPlant();
            return id;
        }

        public void Dispose() => Bliss1.Dispose();
    }

    [CollectionDefinition("gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayPlant>
    {
    }
}
