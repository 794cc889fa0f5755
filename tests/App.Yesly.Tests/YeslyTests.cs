/*
 * Drives yesly-device-configuration-handler actions through the shared AppHarness and checks the
 * results in replies, in the CloudServer Store's Plant.Details and Plant.Update, and in
 * StandInDevices. Each test instance gets a plant of its own, makes it the page's current plant
 * and calls Sync before the test body runs. The helpers add devices and buttons and run
 * associations by reading streamed step replies to one message id until a final or error step
 * arrives. Parallel runs are turned off for the assembly, because all tests share one app, one
 * store and the same device addresses.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using App.Tests;
using Cloud;
using Devices;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Yesly.Tests
{
    // The yesly-device-configuration-handler's jobs, through the started app, the cloud stand-in and the stand-in devices.
    public class YeslyTests
    {
        private const string H = "yesly-device-configuration-handler";
        /// <summary>
        /// StandInDevices is static, so whatever one test writes to these addresses is still there
        /// for the next test.
        /// </summary>
        private const string Actuator = "C0:DE:00:13:21:01", Actuator15 = "C0:DE:00:15:21:01", Button = "C0:DE:00:1F:02:01";
        /// <summary>
        /// Loads the devices and signs in once, before the first test instance uses the harness.
        /// </summary>
        private static readonly Lazy<AppHarness> app = new Lazy<AppHarness>(() =>
        {
            StandInDevices.Load(Path.Combine(AppContext.BaseDirectory, "devices.json"));
            AppHarness.Shared.SignIn();
            return AppHarness.Shared;
        });

        private readonly AppHarness h = app.Value;
        private readonly string plantId;

        public YeslyTests()
        {
            // The Store object is locked while the plant is looked up. The name is new for each
            // test, so tests don't share a plant.
            lock (h.Store)
                plantId = h.Store.Find(new PlantSelector { PlantName = "Yesly " + Guid.NewGuid() }, h.User).Details.PlantId;
            // Posted without waiting for its reply; Sync below waits on get-plant instead.
            h.Post("plant-handler", "set-current-plant", new { currentPlant = plantId });
            Sync();
        }

        /// <summary>
        /// Read from the Store on each access, so assertions see the latest state.
        /// </summary>
        private Store.Plant Plant => h.Store.Plants[plantId];

        private static JsonElement Data(JsonElement reply)
        {
            var payload = reply.GetProperty("payload");
            // Only a string payload that starts with "{" is parsed. A reply payload of
            // "{\"deviceId\":\"d1\"}" becomes an object with deviceId, while "success" is returned
            // as the string element.
            return payload.ValueKind == JsonValueKind.String && payload.GetString().StartsWith("{") ? JsonDocument.Parse(payload.GetString()).RootElement : payload;
        }

        /// <summary>
        /// Defaults to 30 seconds, longer than the harness's 20.
        /// </summary>
        private JsonElement Ask(string action, object payload, int timeoutMs = 30000) => Data(h.Reply(h.Post(H, action, payload), timeoutMs));

        // The page's get-plant, until the reply from the cloud (after the cached one) has been stored.
        private void Sync()
        {
            var id = h.Post("plant-handler", "get-plant");
            // Replies to one get-plant id are taken until one carries plant.plantId; earlier
            // replies without it are dropped. Each Reply waits up to 20 seconds, so the loop fails
            // the test rather than spinning forever when no reply comes.
            while (!Data(h.Reply(id)).GetProperty("plant").TryGetProperty("plantId", out _))
            {
            }
        }

        // Steps of an association until the last (or an error), pressing the device's button at the step that asks for it.
        private int[] Steps(Guid id, int last, int error, string press, int pressAt = -1)
        {
            // Without pressAt, the press fires on a background task 500 ms after the association
            // is posted, whatever step has been reached.
            if (pressAt < 0)
                Task.Delay(500).ContinueWith(_ => StandInDevices.Press(press, 1, 5000));
            var steps = new System.Collections.Generic.List<int>();
            // One reply per step, until the last or the error step is seen. With last 2 and error
            // 4, replies 0, 1, 2 stop the loop at 2.
            while (steps.Count == 0 || (steps[^1] != last && steps[^1] != error))
            {
                // Each step may take up to 40 seconds to come back.
                steps.Add(Data(h.Reply(id, 40000)).GetProperty("currentStep").GetInt32());
                // With pressAt set, the press happens right after that step's reply, so pressAt 1
                // presses after seeing step 1.
                if (steps[^1] == pressAt)
                    StandInDevices.Press(press, 1, 5000);
            }
            return steps.ToArray();
        }

        /// <summary>
        /// Returns the deviceId from the reply's data.
        /// </summary>
        private string AddDevice(string tag, string configuration) =>
            Ask("add-device", new { plant = new { plantId }, device = new { tag, configuration } }).GetProperty("deviceId").GetString();

        /// <summary>
        /// Syncs before the association so the page holds the new device, and again afterwards so
        /// the page data is refreshed. The association must run through steps 0, 1, 2 exactly.
        /// </summary>
        private string AddAndAssociate(string tag = "1321", string address = Actuator, string configuration = "{\"Ch1Function\":1,\"Ch2Function\":2}")
        {
            var deviceId = AddDevice(tag, configuration);
            Sync();
            Assert.Equal(new[] { 0, 1, 2 }, Steps(h.Post(H, "associate-device", new { deviceId }), 2, 4, address));
            Sync();
            return deviceId;
        }

        /// <summary>
        /// The request is itself a JSON string inside the payload. targetDevices is empty, or one
        /// entry for the target with index, button and channel 1.
        /// </summary>
        private string AddButton(string configuration = "{\"Ch1Function\":\"None\",\"Ch2Function\":\"None\"}", string target = null) =>
            Ask("add-talvetor-button", new
            {
                tag = "1YP2",
                request = JsonSerializer.Serialize(new
                {
                    plant = new { plantId }, button = new { tag = "1YP2", name = "Hall", configuration },
                    targetDevices = target == null ? new object[0] : new object[] { new { deviceId = target, index = 1, button = 1, channel = 1 } },
                }),
            }).GetProperty("buttonId").GetString();

        private string AddAndAssociateButton()
        {
            var buttonId = AddButton();
            Sync();
            // The button is pressed after step 1. With the None/None default configuration the
            // steps skip 4 and end at 5; step 7 would be the error step.
            Assert.Equal(new[] { 0, 1, 2, 3, 5 }, Steps(h.Post(H, "associate-button", new { deviceId = buttonId, tag = "1YP2", address = Button }), 5, 7, Button, 1));
            Sync();
            return buttonId;
        }

        [Theory]
        [InlineData("{\"Ch1Function\":\"Scenario\",\"Ch2Function\":\"None\"}")]
        [InlineData("{\"Ch1Function\":\"None\",\"Ch2Function\":\"Scenario\"}")]
        public void AssociateButtonUpdatesAnOldFirmwareOfAScenarioButton(string configuration)
        {
            // Unlike AddAndAssociateButton, one channel here is Scenario. The association then
            // passes step 4 before ending at 5, and afterwards both the device and the store hold
            // firmware 4.
            var buttonId = AddButton(configuration);
            Sync();

            var steps = Steps(h.Post(H, "associate-button", new { deviceId = buttonId, tag = "1YP2", address = Button }), 5, 7, Button, 1);

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, steps.Take(5));
            Assert.Equal(5, steps[^1]);
            Assert.Equal(Store.Firmware("1YP2-4"), StandInDevices.Get(Button).Firmware);
            Assert.Equal(4, Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).FirmwareVersion);
        }

        private string AddEnocean() =>
            Ask("add-enocean-button", new { tag = "ENOCEAN", request = JsonSerializer.Serialize(new { plant = new { plantId }, button = new { type = "PTM215", name = "Desk" } }) })
                .GetProperty("buttonId").GetString();

        /// <summary>
        /// Single throws unless exactly one key matches. Index defaults to 0, which the master-key
        /// lookups use; slave keys are looked up by index.
        /// </summary>
        private byte[] CloudKey(string deviceId, string type, int index = 0) =>
            Plant.Details.Keys.Single(k => k.DeviceId == deviceId && k.Type == type && k.Index == index).Secret.ToByteArray();

        [Fact]
        public void ReadConfigurationReadsWhatAssociationWrote()
        {
            // Uses the 1521 actuator address and functions 5 and 6, so the values read back can't
            // come from the 1321 default configuration.
            AddAndAssociate("1521", Actuator15, "{\"Ch1Function\":5,\"Ch2Function\":6}");

            var configuration = Ask("read-configuration", new { deviceTag = "1521", deviceAddress = Actuator15 });

            Assert.Equal(5, configuration.GetProperty("ch1Function").GetInt32());
            Assert.Equal(6, configuration.GetProperty("ch2Function").GetInt32());
        }

        [Fact]
        public void AddDeviceAddsItPendingItsAssociationAndRefusesAnUnknownPlant()
        {
            var deviceId = AddDevice("1321", "{\"Ch1Function\":3,\"Ch2Function\":0}");

            // The tag shows in Details while the configuration sits in Update.
            Assert.Equal("1321", Plant.Details.YeslyDevices.Single(d => d.Id == deviceId).Tag);
            Assert.Equal("{\"Ch1Function\":3,\"Ch2Function\":0}", Plant.Update.YeslyDevices.Single(d => d.Id == deviceId).Configuration);
            var unknown = Ask("add-device", new { plant = new { plantId = "unknown" }, device = new { tag = "1321" } });
            // An unknown plant is reported through failReason rather than an error message.
            Assert.Equal((int)FailReason.EntityNotFound, unknown.GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void AssociateDeviceWritesTheKeysTheCloudAndTheStoreKeep()
        {
            var deviceId = AddAndAssociate();

            var device = (StandInYesly)StandInDevices.Get(Actuator);
            Assert.Equal(CloudKey(deviceId, "MASTER"), device.MasterKey);
            // Range(1, 10) checks slave keys 1 through 10, each against the cloud key of the same
            // index.
            Assert.All(Enumerable.Range(1, 10), i => Assert.Equal(CloudKey(deviceId, "SLAVE", i), device.SlaveKeys[i]));
            Assert.Equal(Actuator, Plant.Details.YeslyDevices.Single(d => d.Id == deviceId).Address);
            // Once associated, the device no longer appears in Update.
            Assert.DoesNotContain(Plant.Update.YeslyDevices, d => d.Id == deviceId);
        }

        [Fact]
        public void AssociateDeviceAnswersAnUnknownDeviceWithAnError()
        {
            var error = Ask("associate-device", new { deviceId = "unknown" });

            // An unknown device ends at step 4, the error step that Steps uses for devices, with
            // errorDetails 2.
            Assert.Equal(4, error.GetProperty("currentStep").GetInt32());
            Assert.Equal(2, error.GetProperty("errorDetails").GetInt32());
        }

        [Fact]
        public void ApplyDeviceConfigurationWritesThePendingConfigurationUnderTheStoredMasterKey()
        {
            var deviceId = AddAndAssociate();
            // The button targeting the device is added first, so after the apply its key shows up
            // in Details.Keys.
            var buttonId = AddButton(target: deviceId);
            Ask("update-device", new { plantId, deviceId, configuration = "{\"Ch1Function\":7,\"Ch2Function\":8}" });
            Sync();

            // h.Ask returns the raw reply, so the payload is read as the plain string "success".
            Assert.Equal("success", h.Ask(H, "apply-device-configuration", new { deviceId }).GetProperty("payload").GetString());

            var configuration = Ask("read-configuration", new { deviceTag = "1321", deviceAddress = Actuator });
            Assert.Equal(7, configuration.GetProperty("ch1Function").GetInt32());
            Assert.Equal("{\"Ch1Function\":7,\"Ch2Function\":8}", Plant.Details.YeslyDevices.Single(d => d.Id == deviceId).Configuration);
            Assert.Contains(Plant.Details.Keys, k => k.DeviceId == deviceId && k.DeviceButtonId == buttonId);
            Assert.Equal("device-not-found", h.Ask(H, "apply-device-configuration", new { deviceId = "unknown" }).GetProperty("payload").GetString());
        }

        [Fact]
        public void UpdateDeviceKeepsTheConfigurationPending()
        {
            // An empty configuration is enough for this test, since only the pending update is
            // checked.
            var deviceId = AddDevice("1521", "");

            // requestResult 0 marks success here and in the other request/response actions below.
            Assert.Equal(0, Ask("update-device", new { plantId, deviceId, configuration = "{\"Ch1Function\":2,\"Ch2Function\":2}" }).GetProperty("requestResult").GetInt32());

            Assert.Equal("{\"Ch1Function\":2,\"Ch2Function\":2}", Plant.Update.YeslyDevices.Single(d => d.Id == deviceId).Configuration);
            Assert.Equal((int)FailReason.EntityNotFound, Ask("update-device", new { plantId, deviceId = "unknown" }).GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void AssociateAgainReplacesTheKeysEverywhere()
        {
            var deviceId = AddAndAssociate();
            // The old master key is taken before re-association, so the comparison below proves it
            // was replaced.
            var old = CloudKey(deviceId, "MASTER");

            Assert.Equal(new[] { 0, 1, 2 }, Steps(h.Post(H, "associate-again", new { deviceId }), 2, 4, Actuator));
            Sync();

            var device = (StandInYesly)StandInDevices.Get(Actuator);
            // xUnit compares arrays by content, so this asserts the key bytes changed, not just
            // the array instance.
            Assert.NotEqual(old, device.MasterKey);
            Assert.Equal(CloudKey(deviceId, "MASTER"), device.MasterKey);
            // The apply still succeeds after re-association, with the replaced master key.
            Assert.Equal("success", h.Ask(H, "apply-device-configuration", new { deviceId }).GetProperty("payload").GetString());
        }

        [Fact]
        public void ResetDeviceClearsItsMasterKeyAndRemovesIt()
        {
            var deviceId = AddAndAssociate();

            Assert.Equal(0, Ask("reset-device", new { plantId, deviceId }).GetProperty("requestResult").GetInt32());

            Assert.Null(((StandInYesly)StandInDevices.Get(Actuator)).MasterKey);
            Assert.DoesNotContain(Plant.Details.YeslyDevices, d => d.Id == deviceId);
        }

        [Fact]
        public void DeleteDeviceRemovesItAndRefusesAnUnknownOne()
        {
            var deviceId = AddDevice("1521", "");

            Assert.Equal(0, Ask("delete-device", new { plantId, deviceId }).GetProperty("requestResult").GetInt32());

            Assert.DoesNotContain(Plant.Details.YeslyDevices, d => d.Id == deviceId);
            Assert.Equal((int)FailReason.EntityNotFound, Ask("delete-device", new { plantId, deviceId }).GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void AddTalvetorButtonGivesItANewMasterKeyAndLinksItsTargets()
        {
            var deviceId = AddDevice("1321", "");

            var buttonId = AddButton(target: deviceId);

            // The new button's master secret is 16 bytes long and waits in Update.
            Assert.Equal(16, Plant.Update.Keys.Single(k => k.DeviceId == buttonId && k.Type == "MASTER").Secret.Length);
            Assert.Contains(Plant.Update.Keys, k => k.DeviceId == deviceId && k.DeviceButtonId == buttonId);
        }

        [Fact]
        public void AddEnoceanButtonAddsItAndAnUnknownKindIsAnError()
        {
            var buttonId = AddEnocean();

            Assert.Equal("Desk", Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).Name);
            // An unknown tag gets an Error message back instead of a reply payload.
            Assert.Equal("Error", h.Ask(H, "add-enocean-button", new { tag = "OTHER", request = "{}" }).GetProperty("action").GetString());
        }

        [Fact]
        public void SearchButtonStreamsTheButtonsThatAnswer()
        {
            // Replies to this one id arrive as a stream; the first must come from the Button
            // address. The stop request afterwards keeps the search from running on into later
            // tests.
            var search = h.Post(H, "search-button", new { });

            Assert.Equal(Button, Data(h.Reply(search)).GetProperty("address").GetString());
            h.Post(H, "stop-search-button", new { });
        }

        [Fact]
        public void StopSearchButtonEndsTheSearch()
        {
            var search = h.Post(H, "search-button", new { });
            h.Reply(search);

            h.Post(H, "stop-search-button", new { });
            // After a second of settling, replies left over from before the stop are drained until
            // one 100 ms wait fails.
            System.Threading.Thread.Sleep(1000);
            while (true)
            {
                // A missed Reply fails through Assert.True, which throws an XunitException, so
                // catching it marks the end of the drain.
                try { h.Reply(search, 100); }
                catch (Xunit.Sdk.XunitException) { break; }
            }

            // A press after the stop must bring no new reply to the search id within 1.5 seconds.
            StandInDevices.Press(Button, 1, 1000);
            Assert.ThrowsAny<Xunit.Sdk.XunitException>(() => h.Reply(search, 1500));
        }

        [Fact]
        public void AssociateButtonWritesTheMasterKeyTheButtonWasAddedWith()
        {
            var buttonId = AddAndAssociateButton();

            Assert.Equal(CloudKey(buttonId, "MASTER"), ((StandInYesly)StandInDevices.Get(Button)).MasterKey);
            Assert.Equal(Button, Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).Address);
        }

        [Fact]
        public void ApplyButtonConfigurationWritesThePendingConfiguration()
        {
            var buttonId = AddAndAssociateButton();
            Ask("update-talvetor-button", new { plantId, buttonId, configuration = "{\"Ch1Function\":\"Scenario\",\"Ch2Function\":\"None\"}" });
            Sync();

            // Read with a 40-second wait instead of the 20-second default that h.Ask uses.
            Assert.Equal("success", h.Reply(h.Post(H, "apply-button-configuration", new { deviceId = buttonId }), 40000).GetProperty("payload").GetString());

            Assert.Equal("{\"Ch1Function\":\"Scenario\",\"Ch2Function\":\"None\"}", Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).Configuration);
            Assert.Equal("device-not-found", h.Ask(H, "apply-button-configuration", new { deviceId = "unknown" }).GetProperty("payload").GetString());
        }

        [Fact]
        public void UpdateTalvetorButtonRenamesIt()
        {
            var buttonId = AddButton();

            Assert.Equal(0, Ask("update-talvetor-button", new { plantId, buttonId, name = "Door" }).GetProperty("requestResult").GetInt32());

            Assert.Equal("Door", Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).Name);
        }

        [Fact]
        public void DeleteTalvetorButtonRemovesItAndItsKeys()
        {
            var buttonId = AddButton();

            Assert.Equal(0, Ask("delete-talvetor-button", new { plantId, buttonId }).GetProperty("requestResult").GetInt32());

            Assert.DoesNotContain(Plant.Details.YeslyDevices, d => d.Id == buttonId);
            Assert.DoesNotContain(Plant.Update.Keys, k => k.DeviceId == buttonId);
        }

        [Fact]
        public void ResetTalvetorButtonClearsItsMasterKeyAndRemovesIt()
        {
            var buttonId = AddAndAssociateButton();

            Assert.Equal(0, Ask("reset-talvetor-button", new { plantId, buttonId }).GetProperty("requestResult").GetInt32());

            Assert.Null(((StandInYesly)StandInDevices.Get(Button)).MasterKey);
            Assert.DoesNotContain(Plant.Details.YeslyDevices, d => d.Id == buttonId);
        }

        [Fact]
        public void ApplyEnoceanConfigurationKeepsTheButtonsCode()
        {
            var buttonId = AddEnocean();

            // The QR code text ends up as the button's stored Address.
            Assert.Equal(0, Ask("apply-enocean-configuration", new { plantId, buttonId, qrCode = "30S0123456789AB" }).GetProperty("requestResult").GetInt32());

            Assert.Equal("30S0123456789AB", Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).Address);
        }

        [Fact]
        public void UpdateEnoceanButtonRenamesIt()
        {
            var buttonId = AddEnocean();

            Ask("update-enocean-button", new { plantId, buttonId, name = "Window" });

            Assert.Equal("Window", Plant.Details.YeslyDevices.Single(d => d.Id == buttonId).Name);
        }

        [Fact]
        public void DeleteEnoceanButtonRemovesIt()
        {
            var buttonId = AddEnocean();

            Ask("delete-enocean-button", new { plantId, buttonId });

            Assert.DoesNotContain(Plant.Details.YeslyDevices, d => d.Id == buttonId);
        }

        [Fact]
        public void VirtualButtonsAreAddedWithANewSecretRenamedAndDeleted()
        {
            var deviceId = AddDevice("1321", "");

            Assert.Equal(0, Ask("add-virtual-button", new { plantId, name = "Night", icon = "moon", targets = new[] { new { targetDeviceId = deviceId, index = 1 } } }).GetProperty("requestResult").GetInt32());
            var button = Plant.Details.VirtualButtons.Single();
            Assert.Equal(16, button.Secret.Length);
            // The target's key must reference the virtual button and carry the same secret.
            Assert.Contains(Plant.Update.Keys, k => k.DeviceId == deviceId && k.VirtualButtonId == button.Id && k.Secret == button.Secret);

            Ask("update-virtual-button", new { plantId, scenarioId = button.Id, name = "Late" });
            Assert.Equal("Late", Plant.Details.VirtualButtons.Single().Name);

            Ask("delete-virtual-button", new { plantId, scenarioId = button.Id });
            Assert.Empty(Plant.Details.VirtualButtons);
        }

        [Fact]
        public void ClearClientsAnswersForTheUsersPlantOnly()
        {
            // The user's own plant succeeds, while an unknown plant id gets EntityNotFound.
            Assert.Equal(0, Ask("clear-clients", new { plantId }).GetProperty("requestResult").GetInt32());
            Assert.Equal((int)FailReason.EntityNotFound, Ask("clear-clients", new { plantId = "unknown" }).GetProperty("failReason").GetInt32());
        }
    }
}
