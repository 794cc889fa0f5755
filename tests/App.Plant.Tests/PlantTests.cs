/*
 * Runs the plant, plant-customization and share handlers through the shared AppHarness by posting
 * page messages and reading the replies it collects, while changing the plant data held in
 * app.Store directly. Each test builds its own plant with NewPlant, and most make it current with
 * SetCurrent before asking for it with GetPlant. GetPlant separates the reply built from the app's
 * own saved plant from the reply carrying the cloud's answer. The serving side also reads and
 * changes the same Store, so every test-side change to it is made under lock(app.Store). Parallel
 * test execution is turned off for the whole assembly because all tests share the one harness and
 * its store.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using App.Tests;
using Cloud;
using PelraRio.Grpc.Common.Model.V1;
using SyteRel.Model;
using SyteRel.WebApp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Plant.Tests
{
    // Plant data (plant-handler), plant editing (plant-customization-handler) and sharing (share-handler), through the app
    // as the example starts it, signed in at the cloud stand-in; each test makes its own plant there.
    public class PlantTests
    {
        /// <summary>
        /// A single harness is shared by every test, so its store keeps the plants of earlier
        /// tests; this is why each test makes its own plant.
        /// </summary>
        private readonly AppHarness app = AppHarness.Shared;

        /// <summary>
        /// xUnit creates a new instance for every test, so this sign-in runs before each one.
        /// </summary>
        public PlantTests() => app.SignIn();

        // A plant of the signed-in user in the cloud: one device, its remote "Light" in the room "Kitchen".
        private Store.Plant NewPlant()
        {
            // The serving side reads and changes the same Store, so building the plant happens
            // under its lock.
            lock (app.Store)
            {
                // The name gets the first six hex digits of a new Guid (for example "Plant
                // 3f9a1c"), so plants made by different tests never share a name.
                var plant = app.Store.Find(new PlantSelector { PlantName = "Plant " + Guid.NewGuid().ToString("N").Substring(0, 6) }, app.User);
                // The device takes the plant's PlantId and Store.Now as its save time; its Tag is
                // also sent in the device updates the tests push.
                var device = new YeslyDevice { Id = Store.NewId(), Tag = "1YA1", PlantId = plant.Details.PlantId, LastSave = Store.Now };
                plant.Details.YeslyDevices.Add(device);
                // The rooms are given device.Id, so the remote "Light" belongs to this device.
                // Later tests take it as Settings(plant).Remotes[0], and its link to "Kitchen" as
                // RoomRemotes[0].
                Store.AddRooms(plant, new[] { new RoomAdd { Name = "Kitchen", Remotes = { new PlantRemote { Name1 = "Light" } } } }, device.Id);
                return plant;
            }
        }

        /// <summary>
        /// Polls every 20 ms and fails the test with an assertion once 10 seconds have passed. The
        /// condition is checked before the first sleep, so one that already holds returns at once.
        /// </summary>
        private static void Until(Func<bool> condition)
        {
            var end = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "Condition not met in time");
                Thread.Sleep(20);
            }
        }

        private void SetCurrent(Store.Plant plant)
        {
            // Posted without waiting for the reply; the handler connects to the plant on its own.
            app.Post(PlantHandler.Id, "set-current-plant", new { currentPlant = plant.Details.PlantId });
            // Only once the store holds a listener for this plant will pushes made with Store.Push
            // reach the app, so callers can push right after this returns.
            Until(() => { lock (app.Store) return app.Store.Listeners.Any(l => l.PlantId == plant.Details.PlantId); });
        }

        /// <summary>
        /// Only replies built from the cloud's answer carry failReason in their payload; the tests
        /// use this to tell them apart from replies built from the app's saved plant.
        /// </summary>
        private static bool FromCloud(JsonElement reply) =>
            reply.GetProperty("payload").TryGetProperty("failReason", out _);

        /// <summary>
        /// A null id matches any message with this handlerAction, which is how pushed messages and
        /// get-plant calls made by the app itself are caught. With an id, only replies to that
        /// posted request match.
        /// </summary>
        private static bool Of(JsonElement message, string action, Guid? id = null) => message.GetProperty("handlerAction").GetString() == action
            && (id == null || message.GetProperty("id").GetGuid() == id);

        // get-plant of the plant made current: its reply from the store (if any, sent before) and the one from the cloud.
        private (JsonElement Stored, JsonElement Cloud) GetPlant(Store.Plant plant)
        {
            SetCurrent(plant);
            var id = app.Post(PlantHandler.Id, PlantHandler.Actions.GetPlant);
            bool Stored(JsonElement m) => m.GetProperty("action").GetString() == "Data" && !FromCloud(m);
            // Waits for the reply carrying the cloud's answer first. The stored reply, when there
            // is one, comes before it, so it has already been collected by then.
            var cloud = app.Next(m => Of(m, PlantHandler.Actions.GetPlant, id) && !Stored(m));
            // On the first get-plant of a plant the app has nothing saved yet, so there may be no
            // stored reply.
            app.TryNext(m => Of(m, PlantHandler.Actions.GetPlant, id) && Stored(m), out var stored);
            // Without a stored reply, Stored is a default (Undefined) element, and reading
            // properties from it throws.
            return (stored.ValueKind == JsonValueKind.Undefined ? default : stored.GetProperty("payload"), cloud.GetProperty("payload"));
        }

        /// <summary>
        /// Waits for the next plant-notification whose payload names this plant; notifications for
        /// other plants are not matched.
        /// </summary>
        private JsonElement Notification(Store.Plant plant) =>
            app.Next(m => Of(m, PlantHandler.Actions.PlantNotification) && m.GetProperty("payload").GetProperty("plantId").GetString() == plant.Details.PlantId).GetProperty("payload");

        /// <summary>
        /// Ask waits for the handler's reply; only its payload is returned.
        /// </summary>
        private JsonElement Edit(string action, object payload) => app.Ask(PlantCustomizationHandler.Id, action, payload).GetProperty("payload");

        private static HomeSettings Settings(Store.Plant plant) => plant.Details.HomeSettings;

        [Fact]
        public void GetPlantsSavesTheCloudsPlantsAndAnswersFromTheStoreFirstNextTime()
        {
            var home = NewPlant();
            var office = NewPlant();
            // With waitForData the reply carries the list from the cloud, so both plants just made
            // must be in it.
            var names = app.Ask(PlantHandler.Id, "get-plants", new { waitForData = true }).GetProperty("payload").EnumerateArray().Select(p => p.GetProperty("name").GetString()).ToList();
            Assert.Contains(home.Details.Name, names);
            Assert.Contains(office.Details.Name, names);

            var old = office.Details.Name;
            // The rename is made only in the cloud's data, after the app has saved the list.
            lock (app.Store)
            {
                office.Details.Name = "Renamed " + old;
            }

            // The one request is answered twice under the same id. The first call to Reply must
            // show the old name from the list the app saved. The second must show the new name
            // from the cloud.
            var id = app.Post(PlantHandler.Id, "get-plants");
            bool Lists(JsonElement reply, string name) => reply.GetProperty("payload").EnumerateArray().Any(p => p.GetProperty("name").GetString() == name);
            Assert.True(Lists(app.Reply(id), old));
            Assert.True(Lists(app.Reply(id), office.Details.Name));
        }

        [Fact]
        public void SetCurrentPlantConnectsToThePlantThatGetPlantThenAnswers()
        {
            var first = NewPlant();
            var second = NewPlant();
            // Switching the current plant from first to second makes each get-plant answer with
            // the plant made current just before it.
            Assert.Equal(first.Details.Name, GetPlant(first).Cloud.GetProperty("plant").GetProperty("name").GetString());
            Assert.Equal(second.Details.Name, GetPlant(second).Cloud.GetProperty("plant").GetProperty("name").GetString());
        }

        [Fact]
        public void GetPlantAnswersTheStoredPlantThenTheCloudsDetails()
        {
            var plant = NewPlant();
            // This first get saves the plant in the app, so the next get-plant has a stored reply.
            GetPlant(plant);
            var old = plant.Details.Name;
            lock (app.Store)
            {
                plant.Details.Name = "Renamed " + old;
                // The version is raised along with the name. Compare
                // AnUnchangedVersionLeavesTheStoredPlantAsItWas, which renames without raising it.
                plant.Details.Version++;
            }

            var (stored, cloud) = GetPlant(plant);
            // The stored reply still has the name saved by the first get. It also holds its
            // remotes under "locations".
            Assert.Equal(old, stored.GetProperty("plant").GetProperty("name").GetString());
            Assert.Equal("Light", stored.GetProperty("plant").GetProperty("locations").GetProperty("remotes")[0].GetProperty("name1").GetString());
            Assert.Equal(plant.Details.Name, cloud.GetProperty("plant").GetProperty("name").GetString());
            // A requestResult of 0 is the cloud's success value.
            Assert.Equal(0, cloud.GetProperty("requestResult").GetInt32());
        }

        [Fact]
        public void AStateChangeOfTheCurrentPlantIsPushedToThePage()
        {
            var plant = NewPlant();
            GetPlant(plant);
            var deviceId = plant.Details.YeslyDevices[0].Id;
            lock (app.Store)
            {
                // Plant carries the plant's current versions; the update names the plant's own
                // device, so the app passes it on to the page.
                app.Store.Push(plant, new PlantStatusResponse
                {
                    StatusType = Store.YeslyUpdate, Plant = plant.Versions,
                    YeslyDeviceUpdates = { new YeslyDeviceUpdate { DeviceId = deviceId, DeviceTag = "1YA1", Ch1Status = DeviceStatus.On } },
                });
            }

            var update = Notification(plant);
            Assert.Equal(deviceId, update.GetProperty("yeslyDeviceUpdates")[0].GetProperty("deviceId").GetString());
            // Statuses travel as their integer value in the JSON.
            Assert.Equal((int)DeviceStatus.On, update.GetProperty("yeslyDeviceUpdates")[0].GetProperty("ch1Status").GetInt32());
        }

        [Fact]
        public void AForceReloadLoadsThePlantAgain()
        {
            var plant = NewPlant();
            GetPlant(plant);
            lock (app.Store)
            {
                plant.Details.Name = "Reloaded " + plant.Details.Name;
                // The rename happens before the ForceReload push, so the app's own reload must
                // return the new name.
                app.Store.Push(plant, new PlantStatusResponse { ResponseType = NotificationResponseType.ForceReload });
            }

            // No id is given, since this get-plant is started by the app and not by the test.
            app.Next(m => Of(m, PlantHandler.Actions.GetPlant) && FromCloud(m) && m.GetProperty("payload").GetProperty("plant").GetProperty("name").GetString() == plant.Details.Name);
        }

        [Fact]
        public void ANewerPlantVersionPushedReloadsThePlant()
        {
            var plant = NewPlant();
            GetPlant(plant);
            lock (app.Store)
            {
                plant.Details.Name = "Changed " + plant.Details.Name;
                // The change is reported as coming from another client. The app receives a
                // notification of type PlantUpdate and then loads the plant again.
                app.Store.Changed(plant, new ClientInfo { ClientId = "another phone" });
            }

            Assert.Equal(Store.PlantUpdate, Notification(plant).GetProperty("statusType").GetInt32());
            app.Next(m => Of(m, PlantHandler.Actions.GetPlant) && FromCloud(m) && m.GetProperty("payload").GetProperty("plant").GetProperty("name").GetString() == plant.Details.Name);
        }

        [Fact]
        public void AnUnchangedVersionLeavesTheStoredPlantAsItWas()
        {
            var plant = NewPlant();
            GetPlant(plant);
            var old = plant.Details.Name;
            lock (app.Store)
            {
                // Only the name changes here; the version stays the same.
                plant.Details.Name = "Unversioned " + old;
            }

            // The cloud's answer shows the new name.
            Assert.Equal(plant.Details.Name, GetPlant(plant).Cloud.GetProperty("plant").GetProperty("name").GetString());
            // This third get still gets the old name from the stored reply, because the app did
            // not replace its saved plant when the version was unchanged.
            Assert.Equal(old, GetPlant(plant).Stored.GetProperty("plant").GetProperty("name").GetString());
        }

        [Fact]
        public void NotificationsOfAnotherPlantOrOfUnknownDevicesAreNotPushed()
        {
            var other = NewPlant();
            var plant = NewPlant();
            GetPlant(other);
            GetPlant(plant);
            lock (app.Store)
            {
                var update = new YeslyDeviceUpdate { DeviceId = other.Details.YeslyDevices[0].Id, DeviceTag = "1YA1", Ch1Status = DeviceStatus.On };
                // The listeners are pointed at the other plant while its update is pushed. Because
                // the current plant is no longer the other one, the page must not get a
                // notification for it (checked at the end).
                app.Store.Listeners.ForEach(l => l.PlantId = other.Details.PlantId);
                app.Store.Push(other, new PlantStatusResponse { StatusType = Store.YeslyUpdate, Plant = other.Versions, YeslyDeviceUpdates = { update } });
                app.Store.Listeners.ForEach(l => l.PlantId = plant.Details.PlantId);
                // The other plant's device update is pushed for this plant. The device is not one
                // of this plant's devices, so it must not reach the page either.
                app.Store.Push(plant, new PlantStatusResponse { StatusType = Store.YeslyUpdate, Plant = plant.Versions, YeslyDeviceUpdates = { update } });
                // This push is the marker. If the first notification for this plant is
                // GatewayConnections, the device update pushed before it was dropped.
                app.Store.Push(plant, new PlantStatusResponse { StatusType = Store.GatewayConnections, Plant = plant.Versions });
            }

            Assert.Equal(Store.GatewayConnections, Notification(plant).GetProperty("statusType").GetInt32());
            // TryNext must find no notification naming the other plant.
            Assert.False(app.TryNext(m => Of(m, PlantHandler.Actions.PlantNotification) && m.GetProperty("payload").GetProperty("plantId").GetString() == other.Details.PlantId, out _));
        }

        [Fact]
        public void UpdateRoomIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            GetPlant(plant);
            var roomId = Settings(plant).Rooms[0].Id;
            // The reply to update-room carries the room as the app saved it.
            var reply = Edit("update-room", new { plantId = plant.Details.PlantId, room = new { id = roomId, name = "Dining", icon = "table" } });
            Assert.Equal("Dining", reply.GetProperty("room").GetProperty("name").GetString());
            var (stored, cloud) = GetPlant(plant);
            // The stored reply shows rooms under "locations", while the cloud reply shows them
            // under "homeSettings".
            Assert.Equal("Dining", stored.GetProperty("plant").GetProperty("locations").GetProperty("rooms")[0].GetProperty("name").GetString());
            Assert.Equal("table", cloud.GetProperty("plant").GetProperty("homeSettings").GetProperty("rooms")[0].GetProperty("icon").GetString());
        }

        [Fact]
        public void UpdateRemoteIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            // Remotes[0] is the "Light" remote added by NewPlant; its DeviceId is sent back with
            // the edit.
            var remote = Settings(plant).Remotes[0];
            Edit("update-remote", new { plantId = plant.Details.PlantId, remote = new { id = remote.Id, deviceId = remote.DeviceId, name1 = "Ceiling", icon1 = "bulb" } });
            var remotes = GetPlant(plant).Cloud.GetProperty("plant").GetProperty("homeSettings").GetProperty("remotes");
            // Single checks that the remote was changed in place and not added as a second one.
            Assert.Equal("Ceiling", remotes.EnumerateArray().Single().GetProperty("name1").GetString());
        }

        [Fact]
        public void RemoveRemoteFromRoomIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            var link = Settings(plant).RoomRemotes[0];
            // This is the one link between "Light" and "Kitchen", so after removing it the list of
            // links is empty.
            Edit("remove-remote-from-room", new { plantId = plant.Details.PlantId, remoteId = link.RemoteId, roomId = link.RoomId });
            Assert.Empty(GetPlant(plant).Cloud.GetProperty("plant").GetProperty("homeSettings").GetProperty("roomRemotes").EnumerateArray());
        }

        [Fact]
        public void MoveRemoteIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            var remoteId = Settings(plant).Remotes[0].Id;
            // The room is given only by name, so a new room "Hall" is made. Its id comes back in
            // the reply as roomId.
            var roomId = Edit("move-remote", new { plantId = plant.Details.PlantId, remoteId, room = new { name = "Hall" } }).GetProperty("roomId").GetString();
            var settings = GetPlant(plant).Cloud.GetProperty("plant").GetProperty("homeSettings");
            Assert.Equal("Hall", settings.GetProperty("rooms").EnumerateArray().Single(r => r.GetProperty("id").GetString() == roomId).GetProperty("name").GetString());
            // The remote's only link now points at the new room.
            Assert.Equal(roomId, settings.GetProperty("roomRemotes").EnumerateArray().Single().GetProperty("roomId").GetString());
        }

        [Fact]
        public void RenamePlantIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            Edit("rename-plant", new { plantId = plant.Details.PlantId, plantName = "Cottage" });
            Assert.Equal("Cottage", GetPlant(plant).Cloud.GetProperty("plant").GetProperty("name").GetString());
        }

        [Fact]
        public void DeletePlantIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            // The plant is saved in the app before it is deleted.
            GetPlant(plant);
            Edit("delete-plant", new { plantId = plant.Details.PlantId });
            var cloud = GetPlant(plant).Cloud;
            // After the delete, get-plant answers with an Error result and EntityNotFound as the
            // reason.
            Assert.Equal((int)RequestResult.Error, cloud.GetProperty("requestResult").GetInt32());
            Assert.Equal((int)FailReason.EntityNotFound, cloud.GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void SetPlantTimezoneIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            Edit("set-plant-timezone", new { plantId = plant.Details.PlantId, timezone = "Europe/Rome" });
            Assert.Equal("Europe/Rome", GetPlant(plant).Cloud.GetProperty("plant").GetProperty("timezone").GetString());
        }

        [Fact]
        public void SetPlantAddressIsSeenByTheNextGetPlantWithThePhonesTimezone()
        {
            var plant = NewPlant();
            // The payload asks for Asia/Tokyo as the timezone.
            Edit("set-plant-address", new { plantId = plant.Details.PlantId, address1 = "Via Roma 1", zip = "20100", city = "Milano", country = "IT", lat = 45.46, lng = 9.19, timezone = "Asia/Tokyo" });
            var details = GetPlant(plant).Cloud.GetProperty("plant");
            Assert.Equal("Milano", details.GetProperty("city").GetString());
            Assert.Equal(45.46, details.GetProperty("lat").GetDouble());
            // The saved timezone is the phone's local one (TimeZoneInfo.Local.Id), not the one in
            // the payload.
            Assert.Equal(TimeZoneInfo.Local.Id, details.GetProperty("timezone").GetString());
        }

        [Fact]
        public void SetPlantAutoawayIsSeenByTheNextGetPlant()
        {
            var plant = NewPlant();
            GetPlant(plant);
            Edit("set-plant-autoaway", new { plantId = plant.Details.PlantId, autoawayEnabled = true, autoawayRange = 500 });
            // The second get returns the cloud's new setting and saves it in the app.
            var (_, cloud) = GetPlant(plant);
            Assert.True(cloud.GetProperty("plant").GetProperty("autoawayEnabled").GetBoolean());
            // The third get's stored reply is the plant saved by the second get. It reads the flag
            // and range as "autowayEnabled" and "autowayRange".
            var (stored, _) = GetPlant(plant);
            Assert.True(stored.GetProperty("plant").GetProperty("autowayEnabled").GetBoolean());
            Assert.Equal(500, stored.GetProperty("plant").GetProperty("autowayRange").GetInt32());
        }

        /// <summary>
        /// Returns the whole reply message, so callers can also check its action.
        /// </summary>
        private JsonElement Share(Store.Plant plant, string email) =>
            app.Ask(ShareHandler.Id, "share", new { plantId = plant.Details.PlantId, recipientFullName = "Ann", recipientEmail = email, role = "USER_ROLE_USER" });

        private JsonElement Shares(Store.Plant plant) =>
            app.Ask(ShareHandler.Id, "get-plant-shares", new { plantId = plant.Details.PlantId }).GetProperty("payload").GetProperty("shares");

        [Fact]
        public void ShareAnswersThePageWithTheCloudsReply()
        {
            var plant = NewPlant();
            var reply = Share(plant, "ann@example.org");
            // share answers through InvokeCallback with the cloud's requestResult.
            Assert.Equal("InvokeCallback", reply.GetProperty("action").GetString());
            Assert.Equal((int)RequestResult.Ok, reply.GetProperty("payload").GetProperty("requestResult").GetInt32());
            lock (app.Store)
            {
                // The share must also be in the cloud's data, with the role sent mapped to
                // UserRole.User.
                Assert.Equal(UserRole.User, plant.Shares.Single(s => s.RecipientEmail == "ann@example.org").Role);
            }
        }

        [Fact]
        public void GetPlantSharesListsThePlantsShares()
        {
            var plant = NewPlant();
            Share(plant, "ann@example.org");
            Share(plant, "bob@example.org");
            // Shares are listed in the order they were made.
            Assert.Equal(new[] { "ann@example.org", "bob@example.org" }, Shares(plant).EnumerateArray().Select(s => s.GetProperty("recipientEmail").GetString()));
        }

        [Fact]
        public void RenewRenewsTheShareAndAnUnknownShareIsNotFound()
        {
            var plant = NewPlant();
            Share(plant, "ann@example.org");
            var share = Shares(plant)[0];
            // The pause gives the renewed share an updatedAt strictly later than the one read
            // before.
            Thread.Sleep(20);
            app.Ask(ShareHandler.Id, "renew", new { plantId = plant.Details.PlantId, shareId = share.GetProperty("id").GetString() });
            Assert.True(Shares(plant)[0].GetProperty("updatedAt").GetDateTime() > share.GetProperty("updatedAt").GetDateTime());

            // A shareId that does not exist is answered with EntityNotFound.
            var unknown = app.Ask(ShareHandler.Id, "renew", new { plantId = plant.Details.PlantId, shareId = "unknown" }).GetProperty("payload");
            Assert.Equal((int)FailReason.EntityNotFound, unknown.GetProperty("failReason").GetInt32());
        }

        [Fact]
        public void DeleteUserRemovesTheShare()
        {
            var plant = NewPlant();
            Share(plant, "ann@example.org");
            Share(plant, "bob@example.org");
            // Shares(plant)[0] is the first share made, so only the second recipient is left.
            app.Ask(ShareHandler.Id, "delete-user", new { plantId = plant.Details.PlantId, shareId = Shares(plant)[0].GetProperty("id").GetString() });
            Assert.Equal("bob@example.org", Shares(plant).EnumerateArray().Single().GetProperty("recipientEmail").GetString());
        }

        [Fact]
        public void SetCurrentPlantWithoutAPlantIsAnError()
        {
            // A null currentPlant makes the handler answer with the Error action.
            var reply = app.Ask(PlantHandler.Id, "set-current-plant", new { currentPlant = (string)null });
            Assert.Equal("Error", reply.GetProperty("action").GetString());
        }
    }
}
