using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using Android.Bluetooth;
using Devices;
using GarlaVia;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace App.Control.Tests
{
    // The Yesly commands to actuators whose gateway is not connected: signed adverts on the radio, applied by the actuator.
    [Collection("control")]
    public class YeslyCommandTests
    {
        private readonly ControlPlant plant;

        public YeslyCommandTests(ControlPlant plant) => this.plant = plant;

        // The command's signed frames since the mark: [0] 0x40 | type code [1] key index [2..5] counter [6] command [7] channel [8] value.
        private static byte[][] Frames(int mark, string tag) =>
            StandInRadio.SentAdverts.Skip(mark).Select(a => a.Data)
                .Where(d => d.Length == BleDeviceWithPercentageEncoder.CommandLength && d[0] == (0x40 | BleDeviceSupport.GetTypeCode(tag))).ToArray();

        /// <summary>
        /// Reads bytes 2 to 5 as a big-endian signed integer; for example, 00 00 01 02 gives 258.
        /// </summary>
        private static int Counter(byte[] frame) => BinaryPrimitives.ReadInt32BigEndian(frame.AsSpan(2, 4));

        // Arguments: the JSON members after the plant and device ids; frames: "command,channel,value" each; toggled: the status bits the actuator flips; value: its channel 1 value after.
        [Theory]
        [InlineData("switch-on", ControlPlant.TwoChannel, ",\"channel\":1", "1,1,1 1,1,0", 1, null)]
        [InlineData("switch-off", ControlPlant.TwoChannel, ",\"channel\":1", "1,1,1 1,1,0", 1, null)]
        [InlineData("start-action", ControlPlant.TwoChannel, ",\"channel\":2", "1,2,1", 2, null)]
        [InlineData("stop-action", ControlPlant.TwoChannel, ",\"channel\":2", "1,2,0", 0, null)]
        [InlineData("sequence-set", ControlPlant.Sequence, "", "1,1,1 1,1,0", 1, null)]
        [InlineData("sequence-reset", ControlPlant.Sequence, "", "1,2,1 1,2,0", 2, null)]
        [InlineData("set-brightness", ControlPlant.Dimmer, ",\"brightness\":40", "2,1,40", null, 40)]
        [InlineData("set-open-percent", ControlPlant.Shutter, ",\"openPercent\":30", "2,1,30", null, 30)]
        [InlineData("start-open", ControlPlant.Shutter, "", "1,1,1", 1, null)]
        [InlineData("stop-open", ControlPlant.Shutter, "", "1,1,0", 0, null)]
        [InlineData("start-close", ControlPlant.Shutter, "", "1,2,1", 2, null)]
        [InlineData("stop-close", ControlPlant.Shutter, "", "1,2,0", 0, null)]
        [InlineData("open-full", ControlPlant.Shutter, "", "1,1,1 1,1,0", 1, null)]
        [InlineData("stop-open-full", ControlPlant.Shutter, "", "1,1,1 1,1,0", 1, null)]
        [InlineData("close-full", ControlPlant.Shutter, "", "1,2,1 1,2,0", 2, null)]
        [InlineData("stop-close-full", ControlPlant.Shutter, "", "1,2,1 1,2,0", 2, null)]
        public void CommandIsSentAsSignedAdvertsThatTheActuatorApplies(string action, string address, string arguments, string frames, int? toggled, int? value)
        {
            var actuator = (StandInYesly)StandInDevices.Get(address);
            // Baselines: the advert count becomes the index Frames skips to, the status is XORed
            // with the expected bits later, and the cloud mark bounds Received.
            var (mark, status, cloud) = (StandInRadio.SentAdverts.Length, actuator.Status, plant.Mark());
            // Highest counter of all frames ever sent for this actuator's type, or 0 if there are
            // none, so the first new frame must exceed even frames from earlier cases.
            var earlier = Frames(0, actuator.Tag).Select(Counter).DefaultIfEmpty(0).Max();

            // The payload is raw JSON text so each case can append its own members; for example,
            // switch-on gives {"plantId":"…","deviceId":"…","channel":1}.
            var reply = plant.H.Ask("command-handler", action, $"{{\"plantId\":\"{plant.PlantId}\",\"deviceId\":\"{plant.DeviceIds[address]}\"{arguments}}}");

            Assert.Equal("ProcessCommand", reply.GetProperty("action").GetString());
            Assert.Equal(0, ControlPlant.Payload(reply).GetProperty("requestResult").GetInt32());
            var sent = Frames(mark, actuator.Tag);
            // Bytes 6, 7 and 8 of each new frame, joined by spaces; for example, two frames 1,1,1
            // and 1,1,0 give "1,1,1 1,1,0".
            Assert.Equal(frames, string.Join(" ", sent.Select(f => $"{f[6]},{f[7]},{f[8]}")));
            Assert.All(sent, f => Assert.True(f[1] != 0 && actuator.SlaveKeys.ContainsKey(f[1]), "signed with a slave key"));
            // Pairs each counter with the one before it, the first with earlier; for example,
            // earlier 10 and counters 11 and 12 give (11,10) and (12,11), both rising.
            Assert.True(sent.Select(Counter).Zip(sent.Select(Counter).Prepend(earlier)).All(p => p.First > p.Second), "each frame's counter above the last");
            if (toggled != null)
            {
                // The status XOR the toggled bits; for example, status 0 and toggled 2 require 2
                // now, and toggled 0 requires the status unchanged.
                Assert.Equal(status ^ toggled, actuator.Status);
            }

            if (value != null)
            {
                Assert.Equal(value, actuator.Value);
            }

            // Received of the shared interface catches any kind of Yesly command request since the
            // mark, so the cloud got none.
            Assert.Empty(plant.Received<IYeslyCommandRequest>(cloud));
        }
    }
}
