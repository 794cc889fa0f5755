/*
 * Tests the protobuf model helpers. A share request is parsed from JSON, its derived access data
 * is checked, and formatting it again must give the identical string. An add-device request must
 * fail validation until a plant selector is set.
 */
using System;
using GarlaVia;
using Google.Protobuf;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace PelraRio.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ShareRequestOfThePageRoundTripsThroughJson()
        {
            // The spacing and field order match what JsonFormatter.Default writes, because the
            // last assertion compares the whole string; any change in layout here breaks the round
            // trip.
            var json = "{ \"plantId\": \"p1\", \"recipientEmail\": \"a@b.c\", \"deviceIds\": [ \"d1\", \"d2\" ], \"scenarioIds\": [ \"s1\" ], \"blissIds\": [ \"b1\" ] }";
            var request = SharePlantRequest.Parser.ParseJson(json);

            // Each id list is checked against its access-data counterpart: deviceIds against
            // Devices, scenarioIds against VirtualButtons and blissIds against BlissDevices.
            var access = request.GetPlantAccessData();
            Assert.Equal(new[] { "d1", "d2" }, access.Devices);
            Assert.Equal(new[] { "s1" }, access.VirtualButtons);
            Assert.Equal(new[] { "b1" }, access.BlissDevices);
            Assert.Equal(json, JsonFormatter.Default.Format(request));
        }

        [Fact]
        public void AddDeviceRequestWithoutPlantSelectorIsRejected()
        {
            // Client info, device and one room with a remote are filled in, but Plant is left
            // unset.
            var request = new AddDeviceRequest
            {
                ClientInfo = new ClientInfo { ClientId = Guid.NewGuid().ToString() },
                Device = new YeslyDeviceAdd(),
                Rooms = { new RoomAdd { Name = "Kitchen", Remotes = { new PlantRemote { Id = Guid.NewGuid().ToString() } } } },
            };
            Assert.False(request.IsValid());

            request.Plant = new PlantSelector { PlantName = "Home" };
            Assert.True(request.IsValid());
            // When the selector gives a plant name, GetPlantIdentifier returns that name.
            Assert.Equal("Home", request.GetPlantIdentifier());
        }
    }
}
