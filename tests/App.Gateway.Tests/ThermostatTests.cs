using System.Linq;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.WebApp;
using Xunit;
using static SyteRel.WebApp.Bliss1ConfigurationHandler;

namespace App.Gateway.Tests
{
    [Collection("gateway")]
    public class ThermostatTests
    {
        private const string B1 = "bliss1-configuration-handler", B2 = "bliss2-configuration-handler";
        private readonly GatewayPlant plant;

        public ThermostatTests(GatewayPlant plant) => this.plant = plant;

        /// <summary>
        /// Adds a Bliss1 in a room and returns its new device id.
        /// </summary>
        private string AddBliss1() =>
            plant.Ask(B1, "add-bliss1", new { plant = new { plantId = plant.PlantId }, room = new { name = "Living" } }).GetProperty("deviceId").GetString();

        /// <summary>
        /// Adds a Bliss2 in a room behind the associated gateway and returns its new device id.
        /// </summary>
        private string AddBliss2() =>
            plant.Ask(B2, "add-bliss2", new { plant = new { plantId = plant.PlantId }, gatewayId = plant.GatewayId, room = new { name = "Bedroom" } }).GetProperty("deviceId").GetString();

        /// <summary>
        /// Null when no stored thermostat or actuator has the id, which the delete tests check;
        /// SingleOrDefault also throws if two share it.
        /// </summary>
        private BlissDevice Bliss(string id) => plant.Plant.Details.BlissDevices.SingleOrDefault(b => b.Id == id);

        [Fact]
        public void AddBliss1AddsAThermostatWaitingForItsConnection()
        {
            var bliss = Bliss(AddBliss1());

            // A new Bliss1 has tag BLISS1 and waits for its connection.
            Assert.Equal(("BLISS1", true), (bliss.Tag, bliss.IsPendingConnection));
        }

        [Fact]
        public void SearchSerialNumberReadsItFromTheThermostatsPage()
        {
            Assert.Equal(plant.Bliss1.SerialNumber, plant.Ask(B1, "search-serial-number", new { }).GetProperty("serialNumber").GetString());
        }

        [Fact]
        public void AssociateBliss1GivesTheThermostatTheNetworkAndBrokerThenWaitsForItsConnection()
        {
            var deviceId = AddBliss1();

            // The password holds an ampersand and a space, and the page must still get it whole.
            var response = plant.Ask(B1, "associate-bliss1", new { deviceId, serialNumber = plant.Bliss1.SerialNumber, ssid = "Home", password = "p&w d" });

            Assert.True(response.GetProperty("isSuccess").GetBoolean());
            Assert.Equal(deviceId, response.GetProperty("deviceId").GetString());
            var options = GatewayPlant.Options<Bliss1ConfigurationOptions>();
            // The page got the network plus the MQTT host and port from the app's options; the
            // port is compared as text.
            Assert.Equal(("Home", "p&w d", options.MqttHost, options.MqttPort.ToString()), (plant.Bliss1.Ssid, plant.Bliss1.Password, plant.Bliss1.Host, plant.Bliss1.Port));
            // After association the stored thermostat has the page's serial number and is no
            // longer pending.
            Assert.Equal((plant.Bliss1.SerialNumber, false), (Bliss(deviceId).SerialNumber, Bliss(deviceId).IsPendingConnection));
        }

        [Fact]
        public void AssociateBliss1FailsForAnUnknownThermostatOrAnUnreachablePage()
        {
            var unknown = plant.Ask(B1, "associate-bliss1", new { deviceId = "unknown", serialNumber = "1", ssid = "Home", password = "" });
            // An unknown device id fails with AssociationFailed.
            Assert.Equal((false, (int)AssociateBliss1FailReason.AssociationFailed), (unknown.GetProperty("isSuccess").GetBoolean(), unknown.GetProperty("failReason").GetInt32()));

            var options = GatewayPlant.Options<Bliss1ConfigurationOptions>();
            var address = options.Address;
            // The options object is the one the app reads, so pointing it elsewhere makes the page
            // unreachable for the app. The finally block restores it, since the same object serves
            // every later test.
            options.Address = "http://127.0.0.1:9";
            try
            {
                // A freshly added device is used, so the failure can only come from the page and
                // reports BlissNotReachable.
                var unreachable = plant.Ask(B1, "associate-bliss1", new { deviceId = AddBliss1(), serialNumber = "1", ssid = "Home", password = "" });
                Assert.Equal((int)AssociateBliss1FailReason.BlissNotReachable, unreachable.GetProperty("failReason").GetInt32());
            }
            finally
            {
                options.Address = address;
            }
        }

        [Fact]
        public void DeleteBliss1RemovesIt()
        {
            var deviceId = AddBliss1();

            plant.Ask(B1, "delete-bliss1", new { plantId = plant.PlantId, deviceId });

            Assert.Null(Bliss(deviceId));
        }

        [Fact]
        public void SetPinSetsTheThermostatsPin()
        {
            var deviceId = AddBliss1();

            // The PIN is stored on the thermostat in the plant.
            plant.Ask(B1, "set-pin", new { plantId = plant.PlantId, deviceId, deviceTag = "BLISS1", pin = "2468" });

            Assert.Equal("2468", Bliss(deviceId).Pin);
        }

        [Fact]
        public void SetUpdateStepSendsTheStepForTheThermostat()
        {
            var deviceId = AddBliss1();

            // The step succeeds and reaches the cloud as a SetUpdateStepCommandRequest. Contains
            // is used because Received holds every request so far.
            var response = plant.Ask(B1, "set-update-step", new { plantId = plant.PlantId, deviceId, deviceTag = "BLISS1", updateStep = 5 });

            Assert.Equal((int)RequestResult.Success, response.GetProperty("requestResult").GetInt32());
            Assert.Contains(plant.Received<SetUpdateStepCommandRequest>(), r => r.DeviceId == deviceId && r.UpdateStep == 5);
            // An unknown device id gives EntityNotFound.
            var unknown = plant.Ask(B1, "set-update-step", new { plantId = plant.PlantId, deviceId = "unknown", deviceTag = "BLISS1", updateStep = 5 });
            Assert.Equal((int)FailReason.EntityNotFound, unknown.GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void AddBliss2AddsAThermostatBehindTheGateway()
        {
            var bliss = Bliss(AddBliss2());

            // A Bliss2 records tag BLISS2 and the gateway it sits behind.
            Assert.Equal(("BLISS2", plant.GatewayId), (bliss.Tag, bliss.GatewayId));
        }

        [Fact]
        public void AssociateBliss2StreamsItsProgressToThePage()
        {
            var deviceId = AddBliss2();

            var id = plant.H.Post(B2, "associate-bliss2", new { plantId = plant.PlantId, deviceId });
            // Takes the first three replies to the posted association, each carrying a progress
            // object.
            var percentages = Enumerable.Range(0, 3).Select(_ => GatewayPlant.Payload(plant.H.Reply(id)).GetProperty("progress")).ToArray();

            // Progress is 30, 60 and 100 percent in that order.
            Assert.Equal(new[] { 30, 60, 100 }, percentages.Select(p => p.GetProperty("percentage").GetInt32()));
            // The last progress carries an address, which becomes the thermostat's stored serial
            // number.
            Assert.Equal(percentages[2].GetProperty("address").GetString(), Bliss(deviceId).SerialNumber);
            // An unknown device id gives EntityNotFound.
            var unknown = plant.Ask(B2, "associate-bliss2", new { plantId = plant.PlantId, deviceId = "unknown" });
            Assert.Equal((int)FailReason.EntityNotFound, unknown.GetProperty("failReason").GetInt32());
        }

        /// <summary>
        /// Adds an actuator to a Bliss2 with a QR code and returns its id.
        /// </summary>
        private string AddActuator(string blissId) =>
            plant.Ask(B2, "add-bliss2-actuator", new { plant = new { plantId = plant.PlantId }, gatewayId = plant.GatewayId, blissId, name = "Radiator", qrCode = "C0:DE:00:13:21:09" })
                .GetProperty("deviceId").GetString();

        [Fact]
        public void AddBliss2ActuatorAddsItPending()
        {
            var actuator = Bliss(AddActuator(AddBliss2()));

            // The new actuator keeps its name and stays pending until it is associated.
            Assert.Equal(("Radiator", true), (actuator.Name, actuator.IsPendingConnection));
        }

        [Fact]
        public void AssociateBliss2ActuatorConnectsIt()
        {
            var deviceId = AddActuator(AddBliss2());

            // Associating with the QR code returns the device id, stores the code as the serial
            // number and clears pending.
            Assert.Equal(deviceId, plant.Ask(B2, "associate-bliss2-actuator", new { plantId = plant.PlantId, deviceId, qrCode = "C0:DE:00:13:21:09" }).GetProperty("deviceId").GetString());
            Assert.Equal(("C0:DE:00:13:21:09", false), (Bliss(deviceId).SerialNumber, Bliss(deviceId).IsPendingConnection));
        }

        [Fact]
        public void CheckActuatorQrCodeAcceptsOnlyACodeWithAnAddress()
        {
            bool Valid(string qrCode) => plant.Ask(B2, "check-actuator-qr-code", new { qrCode }).GetProperty("isValid").GetBoolean();

            // A code whose middle field has twelve hex digits is valid; with ten it is not.
            Assert.True(Valid("ACT;C0DE00132109;v2"));
            Assert.False(Valid("ACT;C0DE001321;v2"));
        }

        [Fact]
        public void DeleteActuatorRemovesIt()
        {
            var actuatorId = AddActuator(AddBliss2());

            // After deletion Bliss finds no device with the id.
            plant.Ask(B2, "delete-actuator", new { plantId = plant.PlantId, deviceId = actuatorId });

            Assert.Null(Bliss(actuatorId));
        }

        [Fact]
        public void DeleteBliss2RemovesIt()
        {
            var blissId = AddBliss2();

            // After deletion Bliss finds no device with the id.
            plant.Ask(B2, "delete-bliss2", new { plantId = plant.PlantId, deviceId = blissId });

            Assert.Null(Bliss(blissId));
        }
    }
}
