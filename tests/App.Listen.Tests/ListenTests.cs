using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Android.Bluetooth;
using App.Tests;
using Devices;
using PelraRio.Grpc.Common.Model.V1;
using Xunit;
using Xunit.Sdk;

namespace App.Listen.Tests
{
    // The signed-in user's current plant holds the stand-in devices (devices.json) under their addresses, as association leaves
    // them in the cloud; the page then loads it (set-current-plant, get-plant).
    public sealed class ListenPlant
    {
        public ListenPlant()
        {
            var devices = StandInDevices.Load(Path.Combine(AppContext.BaseDirectory, "devices.json"));
            App.SignIn();
            string plantId;
            // The app shares the store, so the plant is changed under its lock.
            lock (App.Store)
            {
                var plant = App.Store.Find(new PlantSelector { PlantName = "Listen" }, App.User);
                plantId = plant.Details.PlantId;
                // Devices tagged GATEWAY become gateways; all others become Yesly devices named
                // after their tag. Each gets a new GUID, kept under its address in Ids.
                foreach (var device in devices)
                {
                    var id = Guid.NewGuid().ToString();
                    Ids[device.Address] = id;
                    if (device.Tag == "GATEWAY")
                        plant.Details.Gateways.Add(new Gateway { Id = id, Address = device.Address, FirmwareVersion = device.FirmwareVersion, Name = "Gateway", Secret = Convert.ToBase64String(new byte[16]) });
                    else
                        plant.Details.YeslyDevices.Add(new YeslyDevice { Id = id, Tag = device.Tag, Address = device.Address, FirmwareVersion = device.FirmwareVersion, PlantId = plantId, Name = device.Tag, Configuration = "" });
                }
            }

            // The first devices tagged 1321 and 1YP2 serve as the actuator and the button; First
            // throws if devices.json has no such device.
            Actuator = devices.First(d => d.Tag == "1321").Address;
            Button = devices.First(d => d.Tag == "1YP2").Address;
            App.Post("plant-handler", "set-current-plant", new { currentPlant = plantId });
            // get-plant must answer with a Data message before any test runs.
            Assert.Equal("Data", App.Ask("plant-handler", "get-plant").GetProperty("action").GetString());
            PlantId = plantId;
        }

        public AppHarness App => AppHarness.Shared;

        public string PlantId { get; }

        public Dictionary<string, string> Ids { get; } = new Dictionary<string, string>();

        public string Actuator { get; }

        public string Button { get; }
    }

    public class ListenTests : IClassFixture<ListenPlant>
    {
        private readonly ListenPlant plant;

        public ListenTests(ListenPlant plant) => this.plant = plant;

        private AppHarness App => plant.App;

        /// <summary>
        /// Matches a plant notification whose first device carries this address's id;
        /// TryGetProperty skips notifications that have no Devices.
        /// </summary>
        private Func<JsonElement, bool> NotificationOf(string address) => m =>
            m.GetProperty("handlerAction").GetString() == "plant-notification" && m.GetProperty("payload").TryGetProperty("Devices", out var devices)
            && devices[0].GetProperty("Id").GetString() == plant.Ids[address];

        /// <summary>
        /// Next throws Xunit's TrueException when no match comes in time, which Comes returns as
        /// false.
        /// </summary>
        private bool Comes(Func<JsonElement, bool> match, int timeoutMs)
        {
            try
            {
                App.Next(match, timeoutMs);
                return true;
            }
            catch (TrueException)
            {
                return false;
            }
        }

        [Fact]
        public void ResumedQueuePushesTheDevicesStateWakesThemAndStopsWhenPaused()
        {
            // After resume the actuator's state reaches the page with this plant's id, tag 1321
            // and status Off.
            App.Post("bluetooth-handler", "resume");
            var notification = App.Next(NotificationOf(plant.Actuator), 5000).GetProperty("payload");
            Assert.Equal(plant.PlantId, notification.GetProperty("PlantId").GetString());
            var device = notification.GetProperty("Devices")[0];
            Assert.Equal("1321", device.GetProperty("Tag").GetString());
            Assert.Equal((int)DeviceStatus.Off, device.GetProperty("Status1").GetInt32());
            // Pressing button 1 on the button device must bring a notification for the button.
            StandInDevices.Press(plant.Button, 1, 500);
            App.Next(NotificationOf(plant.Button), 5000);

            // Signing in goes through the browser: the main activity stops and starts again, and the queue's timer first ticks
            // 5 s after the start. The devices have no connected gateway, so it sends the awake advert to all of them.
            App.Ask("authentication-handler", "login", new { method = "oauth2-talvetor" });
            var end = DateTime.UtcNow.AddSeconds(10);
            // Polls every 100 ms, for up to 10 s, for a 9-byte advert whose first four bytes are
            // 0xFF.
            while (!StandInRadio.SentAdverts.Any(a => a.Data.Length == 9 && a.Data.Take(4).All(b => b == 0xFF)))
            {
                Assert.True(DateTime.UtcNow < end, "No awake advert");
                Thread.Sleep(100);
            }

            // The actuator's advert, unchanged all along, reached the page once.
            Assert.False(Comes(NotificationOf(plant.Actuator), 0));

            // After pause, wait 1 s and drain the button notifications already queued, so only
            // what follows the next press counts.
            App.Post("bluetooth-handler", "pause");
            Thread.Sleep(1000);
            while (Comes(NotificationOf(plant.Button), 0))
            {
            }
            StandInDevices.Press(plant.Button, 2, 500);
            // Pressing button 2 while paused must bring no notification within 1.5 s.
            Assert.False(Comes(NotificationOf(plant.Button), 1500));
        }

        [Fact]
        public void ButtonPressesReachTheSubscriptionOfThatButton()
        {
            // Subscribing to an unknown id still returns a message id, used at the end to show it
            // gets nothing.
            var unknown = App.Post("button-command-receiver", "button-press-subscribe", new { buttonId = "no-such-button" });
            var subscription = App.Post("button-command-receiver", "button-press-subscribe", new { buttonId = plant.Ids[plant.Button] });
            // Gives both subscriptions 300 ms before the first press.
            Thread.Sleep(300);
            // A match is a Result message on the subscription's id whose payload is an array
            // holding only the pressed button index.
            Func<JsonElement, bool> Pressed(int index) => m => m.GetProperty("id").GetGuid() == subscription
                && m.GetProperty("action").GetString() == "Result" && m.GetProperty("payload").EnumerateArray().Select(i => i.GetInt32()).SequenceEqual(new[] { index });

            StandInDevices.Press(plant.Button, 2, 500);
            App.Next(Pressed(2), 5000);
            StandInDevices.Press(plant.Button, 1, 500);
            App.Next(Pressed(1), 5000);
            // The unknown button's subscription got no message.
            Assert.False(Comes(m => m.GetProperty("id").GetGuid() == unknown, 0));
        }

        [Theory]
        [InlineData("bluetooth-handler")]
        [InlineData("button-command-receiver")]
        public void AnUnknownActionAnswersError(string handlerId)
        {
            // An unknown action is answered with an Error message.
            Assert.Equal("Error", App.Ask(handlerId, "no-such-action").GetProperty("action").GetString());
        }
    }
}
