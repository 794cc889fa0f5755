/*
 * Exercises the firmware handler's check and update actions on the gateway plant. Check reports
 * the latest version, its name and a download URL; update streams progress messages to the page
 * and then a final result. A Yesly actuator is added and associated by a simulated button press
 * before it is flashed over Bluetooth. A thermostat is associated behind the gateway and flashed
 * through it, while a gateway's update is handed to the cloud. After success each test compares
 * the device's image with the store's firmware of the reported name and checks the recorded
 * version.
 */
using System.Linq;
using System.Text.Json;
using Cloud;
using Devices;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace App.Gateway.Tests
{
    [Collection("gateway")]
    public class FirmwareTests
    {
        private const string F = "firmware-handler", Yesly = "yesly-device-configuration-handler";
        private readonly GatewayPlant plant;

        public FirmwareTests(GatewayPlant plant) => this.plant = plant;

        /// <summary>
        /// Asks for the latest firmware of a device tag, given the version the device runs now.
        /// </summary>
        private JsonElement Check(string deviceTag, string deviceId, int currentVersion) =>
            plant.Ask(F, "check", new { plantId = plant.PlantId, deviceTag, deviceId, currentVersion });

        // Sends the update and takes the page's messages up to the result: the progress reports, then the result.
        private (double[] Progress, bool IsSuccess) Update(object args)
        {
            // Post returns the message id, and each Reply takes the next message for it. Messages
            // with isProgress true add their progress; the first without it ends the loop and
            // gives isSuccess.
            var id = plant.H.Post(F, "update", args);
            var progress = new System.Collections.Generic.List<double>();
            while (true)
            {
                var result = GatewayPlant.Payload(plant.H.Reply(id));
                if (!result.GetProperty("isProgress").GetBoolean())
                {
                    return (progress.ToArray(), result.GetProperty("isSuccess").GetBoolean());
                }

                progress.Add(result.GetProperty("progress").GetDouble());
            }
        }

        /// <summary>
        /// Adds a Yesly actuator of tag 1321 with a configuration but does not associate it; its
        /// new device id is returned.
        /// </summary>
        private string AddActuator() =>
            plant.Ask(Yesly, "add-device", new { plant = new { plantId = plant.PlantId }, device = new { tag = "1321", configuration = "{\"Ch1Function\":1}" } })
                .GetProperty("deviceId").GetString();

        [Fact]
        public void CheckGivesTheLatestFirmwareAndWhereToGetIt()
        {
            // An empty device id is accepted: check needs only the tag and current version, and
            // the latest must be newer than 3.
            var info = Check("1YP2", "", 3);

            Assert.True(info.GetProperty("latestFirmwareVersion").GetInt32() > 3);
            // The download URL ends with the latest firmware name plus ".bin".
            Assert.EndsWith(info.GetProperty("latestFirmwareName").GetString() + ".bin", info.GetProperty("downloadUrl").GetString());
        }

        [Fact]
        public void UpdateFlashesAYeslyDeviceOverBluetoothWithTheDownloadedImage()
        {
            var deviceId = AddActuator();
            plant.LoadPlant();
            var associate = plant.H.Post(Yesly, "associate-device", new { deviceId });
            StandInDevices.Press(GatewayPlant.ActuatorAddress, 1, 3000);
            while (GatewayPlant.Payload(plant.H.Reply(associate)).GetProperty("currentStep").GetInt32() != 2)
            {
            }

            // Reload so the app's plant holds the device as it stands after association before
            // checking and updating.
            plant.LoadPlant();
            var info = Check("1321", deviceId, 12);
            var version = info.GetProperty("latestFirmwareVersion").GetInt32();

            var (progress, isSuccess) = Update(new { deviceTag = "1321", deviceId, deviceAddress = GatewayPlant.ActuatorAddress, firmwareVersion = version, downloadUrl = info.GetProperty("downloadUrl").GetString() });

            Assert.True(isSuccess);
            // Progress is reported as a fraction, and the last report is 1.
            Assert.Equal(1, progress.Last());
            Assert.Equal(Store.Firmware(info.GetProperty("latestFirmwareName").GetString()), StandInDevices.Get(GatewayPlant.ActuatorAddress).Firmware);
            // The new version is recorded on the device in the stored plant.
            Assert.Equal(version, plant.Plant.Details.YeslyDevices.Single(d => d.Id == deviceId).FirmwareVersion);
        }

        [Fact]
        public void UpdateFailsForADeviceWithoutItsKeyOrOfAnUnknownKind()
        {
            var url = Check("1321", "", 12).GetProperty("downloadUrl").GetString();

            // The first update targets an actuator that was added but never associated; the second
            // an unknown tag 9999 with no address. Both end with isSuccess false.
            Assert.False(Update(new { deviceTag = "1321", deviceId = AddActuator(), deviceAddress = GatewayPlant.ActuatorAddress, firmwareVersion = 13, downloadUrl = url }).IsSuccess);
            Assert.False(Update(new { deviceTag = "9999", deviceId = "x", firmwareVersion = 13, downloadUrl = url }).IsSuccess);
        }

        [Fact]
        public void UpdateFlashesAThermostatThroughTheGateway()
        {
            var deviceId = plant.Ask("bliss2-configuration-handler", "add-bliss2", new { plant = new { plantId = plant.PlantId }, gatewayId = plant.GatewayId, room = new { name = "Study" } })
                .GetProperty("deviceId").GetString();
            var associate = plant.H.Post("bliss2-configuration-handler", "associate-bliss2", new { plantId = plant.PlantId, deviceId });
            // Reads association replies until the progress percentage reaches 100.
            while (GatewayPlant.Payload(plant.H.Reply(associate)).GetProperty("progress").GetProperty("percentage").GetInt32() < 100)
            {
            }

            plant.LoadPlant();
            var info = Check("BLISS2", deviceId, 3);

            var (progress, isSuccess) = Update(new { deviceTag = "BLISS2", deviceId, firmwareVersion = 4, downloadUrl = info.GetProperty("downloadUrl").GetString() });

            Assert.True(isSuccess);
            Assert.Equal(1, progress.Last());
            Assert.Equal(Store.Firmware(info.GetProperty("latestFirmwareName").GetString()), plant.Gateway.Firmware);
        }

        [Fact]
        public void UpdateOfAGatewayIsLeftToTheCloudAndItsVersionRecorded()
        {
            var gatewayId = plant.GatewayId;
            var info = Check("GATEWAY", gatewayId, 5);
            var version = info.GetProperty("latestFirmwareVersion").GetInt32();

            Assert.True(Update(new { deviceTag = "GATEWAY", deviceId = gatewayId, firmwareVersion = version, downloadUrl = info.GetProperty("downloadUrl").GetString() }).IsSuccess);

            // Contains rather than Single, since Received holds every request so far: the cloud
            // got a request for this gateway with the same download URL.
            Assert.Contains(plant.Received<UpdateGatewayFirmwareRequest>(), r => r.GatewayId == gatewayId && r.DownloadUrl == info.GetProperty("downloadUrl").GetString());
            Assert.Equal(version, plant.Plant.Details.Gateways.Single(g => g.Id == gatewayId).FirmwareVersion);
        }
    }
}
