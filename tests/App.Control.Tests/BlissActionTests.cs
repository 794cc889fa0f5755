/*
 * Uses the shared ControlPlant fixture to send two thermostat commands that the app must turn
 * down. For each, it checks the reply and that the cloud got no request of that command's type
 * after the mark.
 */
using System;
using System.Linq;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace App.Control.Tests
{
    // The rules BlissActionManager puts before the cloud: a payload that is no request, and a thermostat whose gateway is offline.
    [Collection("control")]
    public class BlissActionTests
    {
        private readonly ControlPlant plant;

        public BlissActionTests(ControlPlant plant) => this.plant = plant;

        [Fact]
        public void PayloadThatIsNoRequestIsAnsweredWithoutTheCloud()
        {
            // The mark is the count of messages the cloud had received before this test. Received
            // skips that many, so messages from earlier tests in the shared collection are not
            // counted.
            var mark = plant.Mark();

            // The payload is the JSON literal null, so it carries no request object at all.
            var reply = plant.H.Ask("command-handler", "set-mode-auto", "null");

            Assert.Equal("ProcessCommand", reply.GetProperty("action").GetString());
            Assert.Equal("Message cannot be cast to SetModeAutoCommandRequest", reply.GetProperty("payload").GetString());
            Assert.Empty(plant.Received<SetModeAutoCommandRequest>(mark));
        }

        [Fact]
        public void ThermostatBehindAnOfflineGatewayIsNotCommanded()
        {
            var mark = plant.Mark();

            // The thermostat itself sits behind the connected gateway. The offline gateway, which
            // ControlPlant added with IsConnected false, is named only by this payload.
            var reply = plant.H.Ask("command-handler", "set-mode-off", new { plantId = plant.PlantId, deviceId = plant.BlissId, deviceTag = "BLISS2", gatewayId = plant.OfflineGatewayId });

            Assert.Equal("Error", reply.GetProperty("action").GetString());
            Assert.Empty(plant.Received<SetModeOffCommandRequest>(mark));
        }
    }
}
