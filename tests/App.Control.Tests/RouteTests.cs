using System.Linq;
using Android.Bluetooth;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace App.Control.Tests
{
    // Which way a Yesly command goes: the cloud while the device's gateway is connected or when no advert can be built, else Bluetooth.
    [Collection("control")]
    public class RouteTests
    {
        private readonly ControlPlant plant;

        public RouteTests(ControlPlant plant) => this.plant = plant;

        /// <summary>
        /// Snapshot taken before a request: the number of 13-byte adverts the radio holds so far
        /// and the fixture's cloud mark. Both logs keep growing across tests, so results are read
        /// as differences from this snapshot, never as absolute counts.
        /// </summary>
        private (int Adverts, int Cloud) Mark() => (StandInRadio.SentAdverts.Count(a => a.Data.Length == 13), plant.Mark());

        /// <summary>
        /// New 13-byte adverts since the snapshot; for example, 5 before and 7 now gives 2.
        /// </summary>
        private int NewAdverts((int Adverts, int Cloud) mark) => StandInRadio.SentAdverts.Count(a => a.Data.Length == 13) - mark.Adverts;

        private void SetGatewayConnected(bool connected)
        {
            // The store is shared with the app, so the flag is changed under its lock; LoadPlant
            // then pulls the changed plant into the app so the next command is routed on it.
            lock (plant.H.Store)
            {
                plant.H.Store.Plants[plant.PlantId].Details.Gateways.Single(g => g.Id == plant.OfflineGatewayId).IsConnected = connected;
            }

            plant.LoadPlant();
        }

        [Fact]
        public void CommandGoesToTheCloudWhileTheGatewayIsConnectedElseOverBluetooth()
        {
            var deviceId = plant.DeviceIds[ControlPlant.Switch];
            var payload = new { plantId = plant.PlantId, deviceId };
            SetGatewayConnected(true);
            try
            {
                var mark = Mark();
                // With the gateway connected, the command succeeds and goes out only as exactly
                // one switch-on request to the cloud for this device, with no new advert.
                Assert.Equal(0, ControlPlant.Payload(plant.H.Ask("command-handler", "switch-on", payload)).GetProperty("requestResult").GetInt32());
                Assert.Equal(deviceId, Assert.Single(plant.Received<SwitchOnCommandRequest>(mark.Cloud)).DeviceId);
                Assert.Equal(0, NewAdverts(mark));
            }
            finally
            {
                // Runs even when an assertion above fails, so the disconnected part below and
                // later tests start from a disconnected gateway.
                SetGatewayConnected(false);
            }

            var offline = Mark();
            Assert.Equal(0, ControlPlant.Payload(plant.H.Ask("command-handler", "switch-on", payload)).GetProperty("requestResult").GetInt32());
            Assert.Empty(plant.Received<SwitchOnCommandRequest>(offline.Cloud));
            // Disconnected, the same command goes out only on the radio: two new frames and no
            // cloud request.
            Assert.Equal(2, NewAdverts(offline));
        }

        [Fact]
        public void CommandTheActuatorCannotTakeOverBluetoothGoesToTheCloud()
        {
            var mark = Mark();

            // set-open-percent sent to the switch device: the request still succeeds, and it
            // reaches the cloud with the 50 intact and no advert.
            var reply = plant.H.Ask("command-handler", "set-open-percent", new { plantId = plant.PlantId, deviceId = plant.DeviceIds[ControlPlant.Switch], openPercent = 50 });

            Assert.Equal(0, ControlPlant.Payload(reply).GetProperty("requestResult").GetInt32());
            Assert.Equal(50, Assert.Single(plant.Received<SetOpenPercentCommandRequest>(mark.Cloud)).OpenPercent);
            Assert.Equal(0, NewAdverts(mark));
        }

        [Fact]
        public void CommandToAnUnknownDeviceComesBackAsTheCloudsError()
        {
            var reply = ControlPlant.Payload(plant.H.Ask("command-handler", "switch-off", new { plantId = plant.PlantId, deviceId = "no-such-device", channel = 1 }));

            // For an unknown device id, the cloud's Error result and EntityNotFound reason come
            // back unchanged in the reply's payload.
            Assert.Equal((int)RequestResult.Error, reply.GetProperty("requestResult").GetInt32());
            Assert.Equal((int)FailReason.EntityNotFound, reply.GetProperty("failReason").GetInt32());
        }
    }
}
