/*
 * Sends each command in the theory from the page to the app through the shared ControlPlant
 * harness. It then checks the reply and the one request of the expected protobuf type that the
 * cloud received after the mark. The reply must carry the expected action and a requestResult of
 * 0. The received request, with client_info cleared, must equal the page's JSON parsed as that
 * same type. So the app must forward every field the page sent and set no other.
 */
using System;
using System.Linq;
using Google.Protobuf;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace App.Control.Tests
{
    // The commands the app hands to the cloud: thermostat modes and schedule (BlissActionManager), reboot, scenario, and the
    // thermostat settings; the cloud gets what the page sent, and the page its answer.
    [Collection("control")]
    public class CloudCommandTests
    {
        private readonly ControlPlant plant;

        public CloudCommandTests(ControlPlant plant) => this.plant = plant;

        /// <summary>
        /// The columns are the handler, the action, the request type the cloud must get, a JSON
        /// fragment, and the reply action. The fragment is appended to the base thermostat payload:
        /// an empty string adds nothing, and null picks one of the other payload shapes below.
        /// </summary>
        [Theory]
        [InlineData("command-handler", "set-mode-off", typeof(SetModeOffCommandRequest), "", "ProcessCommand")]
        [InlineData("command-handler", "set-mode-auto", typeof(SetModeAutoCommandRequest), "", "ProcessCommand")]
        [InlineData("command-handler", "set-mode-manual", typeof(SetModeManualCommandRequest), ",\"setPoint\":{\"temperatureValue\":215,\"unitOfMeasure\":0}", "ProcessCommand")]
        [InlineData("command-handler", "set-schedule", typeof(SetScheduleCommandRequest), ",\"days\":[{\"day\":1,\"setPoints\":[{\"hour\":6,\"minute\":30,\"setPoint\":{\"temperatureValue\":210}}]},{\"day\":2}]", "ProcessCommand")]
        [InlineData("command-handler", "reboot-gateway", typeof(RebootGatewayCommandRequest), null, "InvokeCallback")]
        [InlineData("command-handler", "execute-scenario", typeof(ActivateScenarioCommandRequest), null, "ProcessCommand")]
        [InlineData("bliss-commands-handler", "set-season", typeof(SetSeasonCommandRequest), ",\"season\":\"SEASON_SUMMER\"", "InvokeCallback")]
        [InlineData("bliss-commands-handler", "set-future-program", typeof(SetFutureProgramCommandRequest), ",\"enabled\":true,\"setPoint\":{\"temperatureValue\":180},\"from\":\"2026-12-24T08:00:00Z\",\"to\":\"2026-12-27T20:00:00Z\"", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "set-thermal-inertia", typeof(SetThermalInertiaCommandRequest), ",\"inertia\":3", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "set-thermal-difference", typeof(SetTemperatureDifferentialCommandRequest), ",\"temperatureDifferential\":5", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "identify", typeof(IdentifyDeviceCommandRequest), "", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "set-display-brightness", typeof(SetDisplayBrightnessCommandRequest), ",\"auto\":false,\"manualLevel\":4", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "calibrate", typeof(CalibrateDeviceCommandRequest), "", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "set-temperature-offset", typeof(SetTemperatureOffsetCommandRequest), ",\"temperatureOffset\":-7", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "set-power-supply", typeof(SetPowerSupplyModeCommandRequest), ",\"powerSupplyMode\":\"POWER_SUPPLY_CABLE\"", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "set-mode-locked", typeof(SetModeLockedCommandRequest), ",\"lockEnable\":true,\"minTemperature\":160,\"maxTemperature\":240", "InvokeCallback")]
        [InlineData("bliss2-commands-handler", "update-actuator-parameters", typeof(UpdateBliss2ActuatorHumidityParamsRequest), null, "InvokeCallback")]
        public void CloudGetsThePagesCommand(string handlerId, string action, Type type, string thermostat, string replyAction)
        {
            // The doubled braces are literal braces in the interpolated strings. For
            // set-thermal-inertia, the fragment ,"inertia":3 lands before the closing brace,
            // giving plantId, deviceId, deviceTag, gatewayId and inertia. Among the null rows,
            // reboot-gateway and execute-scenario get their own shapes, and the last branch is
            // reached only by update-actuator-parameters, with humidity thresholds of 30 and 70.
            var payload = thermostat != null
                ? $"{{\"plantId\":\"{plant.PlantId}\",\"deviceId\":\"{plant.BlissId}\",\"deviceTag\":\"BLISS2\",\"gatewayId\":\"{plant.GatewayId}\"{thermostat}}}"
                : action == "reboot-gateway" ? $"{{\"plantId\":\"{plant.PlantId}\",\"gatewayId\":\"{plant.GatewayId}\"}}"
                : action == "execute-scenario" ? $"{{\"plantId\":\"{plant.PlantId}\",\"scenarioId\":\"{plant.ScenarioId}\"}}"
                : $"{{\"plantId\":\"{plant.PlantId}\",\"deviceId\":\"{plant.BlissId}\",\"humidityInferiorThreshold\":30,\"humiditySuperiorThreshold\":70}}";
            var mark = plant.Mark();

            var reply = plant.H.Ask(handlerId, action, payload);

            Assert.Equal(replyAction, reply.GetProperty("action").GetString());
            // ControlPlant.Payload reads the payload whether the app sent it as a JSON object or
            // as JSON text.
            Assert.Equal(0, ControlPlant.Payload(reply).GetProperty("requestResult").GetInt32());
            // The predicate compares exact runtime types, so other messages since the mark may be
            // present. But exactly one of this type must be, or the assertion fails.
            var sent = Assert.Single(plant.Received<IMessage>(mark), m => m.GetType() == type);
            // Parsing the serialized bytes gives a new message instance. Clearing a field below
            // therefore leaves the message kept in the store's Received list unchanged.
            var received = sent.Descriptor.Parser.ParseFrom(sent.ToByteString());
            // The page's payload has no client_info, so the field is emptied before comparing.
            // FindFieldByName gives null for a type without that field, which would make this line
            // throw. Each request type in the theory must therefore declare client_info.
            received.Descriptor.FindFieldByName("client_info").Accessor.Clear(received);
            // JsonParser.Default rejects JSON keys that are not fields of the type. So every key
            // in the payload, deviceTag and gatewayId included, must be a field of the request
            // type. Enum values such as SEASON_SUMMER are read by name, and the from and to times
            // as timestamps. Protobuf equality then compares field by field.
            Assert.Equal(JsonParser.Default.Parse(payload, received.Descriptor), received);
        }
    }
}
