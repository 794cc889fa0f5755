using System;
using System.Linq;
using System.Text.Json;
using Devices;
using Microsoft.Extensions.DependencyInjection;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.WebApp;
using Xunit;

namespace App.Gateway.Tests
{
    [Collection("gateway")]
    public class GatewayTests
    {
        /// <summary>
        /// Here H is the handler id; the harness is reached as plant.H.
        /// </summary>
        private const string H = "gateway-configuration-handler";
        private readonly GatewayPlant plant;

        public GatewayTests(GatewayPlant plant) => this.plant = plant;

        [Fact]
        public void AddGatewayAddsItToThePlant()
        {
            var added = plant.Ask(H, "add-gateway", new { plant = new { plantId = plant.PlantId }, tag = "GATEWAY" });

            // add-gateway succeeds, and the new id is already in the stored plant once the reply
            // has come.
            Assert.Equal((int)RequestResult.Success, added.GetProperty("requestResult").GetInt32());
            Assert.Contains(plant.Plant.Details.Gateways, g => g.Id == added.GetProperty("gatewayId").GetString());
        }

        [Fact]
        public void SearchGatewayReportsTheGatewayAndItsPressedButton()
        {
            var id = plant.H.Post(H, "search-gateway");
            // The first reply to search-gateway names the address of the gateway found.
            Assert.Equal(GatewayPlant.GatewayAddress, GatewayPlant.Payload(plant.H.Reply(id)).GetProperty("address").GetString());

            // Holding button 1 for 1000 ms must bring a later message on the same id with
            // isButtonClicked true; Next waits for one matching message.
            StandInDevices.Press(GatewayPlant.GatewayAddress, 1, 1000);
            plant.H.Next(m => m.GetProperty("id").GetString() == id.ToString() && GatewayPlant.Payload(m).GetProperty("isButtonClicked").GetBoolean());
        }

        [Fact]
        public void ScanGatewayWifiListsTheNetworksTheGatewaySees()
        {
            var networks = plant.Ask(H, "scan-gateway-wifi", new { gatewayAddress = GatewayPlant.GatewayAddress });

            Assert.Equal(new[] { "Home", "Office" }, networks.EnumerateArray().Select(n => n.GetString()));
            // The app's Bluetooth service is fetched to check that the scan's connection is
            // dropped afterwards. The loop polls every 50 ms and fails if the gateway is still
            // connected after 5 s.
            var bluetooth = ((Velravo.WebApp.MainApplication)Android.App.Application.Context).ServiceProvider
                .GetRequiredService<IBluetoothServiceAccessor>().GetBluetoothService().Result;
            var end = DateTime.UtcNow.AddSeconds(5);
            while (bluetooth.IsConnected(GatewayPlant.GatewayAddress, out _))
            {
                Assert.True(DateTime.UtcNow < end, "the gateway stays connected");
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void AssociateGatewayConfiguresAndRebootsItThenTellsTheCloud()
        {
            var gatewayId = plant.GatewayId;

            // The statuses recorded during the fixture's association: exactly these three steps,
            // in this order.
            Assert.Equal(new[] { AssociateGatewaySteps.SendingConfiguration, AssociateGatewaySteps.Rebooting, AssociateGatewaySteps.Completed },
                plant.AssociateStatuses.Select(s => (AssociateGatewaySteps)s.GetProperty("step").GetInt32()));
            // The gateway was rebooted and is stored as connected, with its address and its secret
            // bytes in Base64.
            Assert.True(plant.Gateway.Reboots > 0);
            var stored = plant.Plant.Details.Gateways.Single(g => g.Id == gatewayId);
            Assert.True(stored.IsConnected);
            Assert.Equal(GatewayPlant.GatewayAddress, stored.Address);
            Assert.Equal(Convert.ToBase64String(plant.Gateway.Secret), stored.Secret);
        }

        [Fact]
        public void AssociateGatewayReportsTheCloudsErrorForAnUnknownGateway()
        {
            // An unknown gateway id gives a single status with step Error and the fail reason's
            // name, not its number, as errorCode.
            var status = plant.Ask(H, "associate-gateway", new { gatewayId = "unknown", gatewayAddress = GatewayPlant.GatewayAddress, wifiSsid = "Home", wifiPassword = "x" });

            Assert.Equal((int)AssociateGatewaySteps.Error, status.GetProperty("step").GetInt32());
            Assert.Equal(nameof(FailReason.EntityNotFound), status.GetProperty("errorCode").GetString());
        }

        [Fact]
        public void SendWifiConfigurationWritesTheNetworkUnderTheGatewaysSecret()
        {
            var gatewayId = plant.GatewayId;

            Assert.True(plant.Ask(H, "send-wifi-configuration", new { gatewayId, wifiSsid = "Office", wifiPassword = "office-secret" }).GetBoolean());
            Assert.Equal(("Office", "office-secret"), (plant.Gateway.Ssid, plant.Gateway.Password));

            // An empty gateway id is refused with false.
            Assert.False(plant.Ask(H, "send-wifi-configuration", new { gatewayId = "", wifiSsid = "Office", wifiPassword = "x" }).GetBoolean());
        }

        [Fact]
        public void UpdateGatewayRenamesIt()
        {
            var gatewayId = plant.Ask(H, "add-gateway", new { plant = new { plantId = plant.PlantId }, tag = "GATEWAY" }).GetProperty("gatewayId").GetString();

            plant.Ask(H, "update-gateway", new { plantId = plant.PlantId, gatewayId, name = "Hall" });

            Assert.Equal("Hall", plant.Plant.Details.Gateways.Single(g => g.Id == gatewayId).Name);
        }

        [Fact]
        public void DeleteGatewayRemovesItOnceThenReportsItUnknown()
        {
            var gatewayId = plant.Ask(H, "add-gateway", new { plant = new { plantId = plant.PlantId }, tag = "GATEWAY" }).GetProperty("gatewayId").GetString();

            // The first delete succeeds and removes the gateway; a second delete of the same id
            // reports EntityNotFound.
            Assert.Equal((int)RequestResult.Success, plant.Ask(H, "delete-gateway", new { plantId = plant.PlantId, gatewayId }).GetProperty("requestResult").GetInt32());
            Assert.DoesNotContain(plant.Plant.Details.Gateways, g => g.Id == gatewayId);

            var again = plant.Ask(H, "delete-gateway", new { plantId = plant.PlantId, gatewayId });
            Assert.Equal((int)FailReason.EntityNotFound, again.GetProperty("failReason").GetInt32());
        }
    }
}
