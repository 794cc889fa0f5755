using System;
using System.Linq;
using Xunit;

namespace App.Control.Tests
{
    // get-history: the thermostat's events the cloud keeps for the days asked become one entry a day for the page.
    [Collection("control")]
    public class HistoryTests
    {
        private readonly ControlPlant plant;

        public HistoryTests(ControlPlant plant) => this.plant = plant;

        // An event as the cloud keeps it: seconds of the day, temperature, set point (tenths of a degree), Celsius, mode.
        private static long Event(DateTime time, int temperature, int setPoint, int mode) =>
            (long)time.TimeOfDay.TotalSeconds << 47 | (long)temperature << 31 | (long)setPoint << 22 | 1L << 19 | (long)mode << 14;

        [Fact]
        public void EventsOfTheRangeBecomeTheDailyHistory()
        {
            var day = new DateTime(2026, 11, 10, 0, 0, 0, DateTimeKind.Utc);
            lock (plant.H.Store)
            {
                var history = plant.H.Store.Plants[plant.PlantId].History;
                foreach (var (time, temperature, setPoint, mode) in new[]
                {
                    (day.AddHours(-0.5), 190, 200, 2), (day.AddHours(8), 195, 0, 1), (day.AddDays(2).AddHours(12), 205, 0, 0), (day.AddDays(3).AddHours(0.5), 200, 210, 2),
                    // The cloud is asked for a day more on each side; those days' events stay out.
                    (day.AddDays(-2).AddHours(12), 180, 0, 0), (day.AddDays(4).AddHours(12), 210, 0, 0),
                })
                {
                    history.Add((plant.BlissId, time, Event(time, temperature, setPoint, mode)));
                }
            }

            var reply = plant.H.Ask("bliss-history-handler", "get-history", new { plantId = plant.PlantId, deviceId = plant.BlissId, from = day.AddDays(-1), to = day.AddDays(3) });

            Assert.Equal("Response", reply.GetProperty("action").GetString());
            var days = reply.GetProperty("payload").EnumerateArray().ToArray();
            Assert.Equal(new[] { day, day.AddDays(1), day.AddDays(2) }, days.Select(d => d.GetProperty("day").GetDateTime().ToUniversalTime()));
            string Events(int i) => days[i].GetProperty("events").ValueKind != System.Text.Json.JsonValueKind.Array ? "" : string.Join(" ",
                days[i].GetProperty("events").EnumerateArray().Select(e => $"{e.GetProperty("seconds")}/{e.GetProperty("temperature")}/{e.GetProperty("setPoint")}/{e.GetProperty("mode")}"));
            // The day before's last event, late in the evening, opens the first day; the day after's first, early, closes the last.
            Assert.Equal("0/190/200/2 28800/195/0/1", Events(0));
            Assert.Equal("", Events(1));
            Assert.Equal("43200/205/0/0 86400/200/210/2", Events(2));
        }

        [Fact]
        public void HistoryOfAnUnknownThermostatIsAnError()
        {
            var reply = plant.H.Ask("bliss-history-handler", "get-history", new { plantId = plant.PlantId, deviceId = "no-such-thermostat", from = DateTime.UtcNow.AddDays(-2), to = DateTime.UtcNow });

            Assert.Equal("Error", reply.GetProperty("action").GetString());
            Assert.Equal("EntityNotFound", reply.GetProperty("payload").GetString());
        }
    }
}
