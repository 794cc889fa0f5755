/*
 * Starts a CloudServer before each test and signs in through its OAuth2 authorization-code
 * endpoints to get an access token, which ClientNet then sends with each call. The test adds a
 * device, opens the notification channel, connects to the device's plant and switches a channel
 * on. It then expects the resulting status on the StateReceived event. DisposeAsync runs after
 * each test and disposes the client before the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Cloud;
using PelraRio.Grpc.Client;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;

namespace PelraRioGrpcClient.Tests
{
    // The gRPC client (ClientNet) against the cloud stand-in on loopback, signed in through its OAuth2 endpoints.
    public class ClientNetTests : IAsyncLifetime
    {
        private CloudServer server;
        private ClientNet client;
        private string token;

        public async Task InitializeAsync()
        {
            server = await CloudServer.Start();
            client = new ClientNet(server.GrpcAddress, Guid.NewGuid(), "SyteRel/Android", 1, "1.0", "Vendor/Model/14");
            // Redirects are not followed, so the authorize response stays a redirect whose
            // Location header carries the code.
            using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var redirect = await http.GetAsync($"{server.Authority}/connect/authorize?client_id=app&response_type=code&state=s1&scope=openid&redirect_uri=syterel%3A%2F%2Fcallback");
            // Takes the code parameter from the redirect query, for example "?code=abc&state=s1"
            // gives "abc", because Substring(5) drops "code=". The value is not URL-decoded.
            var code = redirect.Headers.Location.Query.TrimStart('?').Split('&').First(x => x.StartsWith("code=")).Substring(5);
            // The token request repeats the redirect_uri and client_id of the authorize request.
            var tokens = await http.PostAsync($"{server.Authority}/connect/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code", ["code"] = code, ["redirect_uri"] = "syterel://callback", ["client_id"] = "app",
            }));
            token = JsonDocument.Parse(await tokens.Content.ReadAsStringAsync()).RootElement.GetProperty("access_token").GetString();
        }

        public async Task DisposeAsync()
        {
            client.Dispose();
            await server.DisposeAsync();
        }

        [Fact]
        public async Task NotificationChannelOpensAndAcknowledgesPlantChange()
        {
            var added = await client.AddDevice(new AddDeviceRequest { Plant = new PlantSelector { PlantName = "Home" }, Device = new YeslyDeviceAdd { Tag = "1301" } }, token, CancellationToken.None);
            // TrySetResult keeps only the first status response, and later events do not throw.
            var state = new TaskCompletionSource<PlantStatusResponse>();
            client.StateReceived += (s, e) => state.TrySetResult(e.StatusResponse);

            Assert.True(await client.OpenNotificationChannel(token));
            Assert.True(await client.ConnectToPlant(new ConnectToPlantRequest { PlantId = added.PlantId }, token));
            // An unknown plant id yields false, and the next line checks that the client can still
            // connect afterwards.
            Assert.False(await client.ConnectToPlant(new ConnectToPlantRequest { PlantId = "unknown" }, token));

            Assert.True(await client.ConnectToPlant(new ConnectToPlantRequest { PlantId = added.PlantId }, token));
            await client.SwitchOn(new SwitchOnCommandRequest { PlantId = added.PlantId, DeviceId = added.DeviceId, Channel = 1 }, token, CancellationToken.None);
            // WaitAsync bounds the wait at 10 seconds, and Assert.Single requires exactly one
            // yesly device update in the first status received.
            var update = Assert.Single((await state.Task.WaitAsync(TimeSpan.FromSeconds(10))).YeslyDeviceUpdates);
            Assert.Equal(DeviceStatus.On, update.Ch1Status);
        }
    }
}
