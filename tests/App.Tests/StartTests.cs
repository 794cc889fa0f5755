/*
 * Builds its own Page over a new data directory, without the shared harness. It sends client-ready
 * and get-platform-info, then takes exactly two outgoing messages and indexes them by
 * handlerAction. It checks a safe-area ExecCommand with a numeric top and a Response that carries
 * the request's id and version 1.0. Finally it opens the database file the app created under that
 * directory read-only and expects 17 tables and one configuration row.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Example;
using Microsoft.Data.Sqlite;
using Xunit;

namespace App.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartedAppAnswersThePageFromItsCleanDatabase()
        {
            // A new directory each run, so the table and row counts below start from an empty data
            // directory.
            AndroidHost.DataDirectory = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid());
            // BlockingCollection lets the page's callback add from any thread while TryTake waits
            // with a timeout.
            var received = new BlockingCollection<string>();
            var page = new Page(received.Add);

            page.Post($"{{\"id\":\"{Guid.NewGuid()}\",\"handlerId\":\"webapp-platform-handler\",\"handlerAction\":\"client-ready\"}}");
            var infoId = Guid.NewGuid();
            page.Post($"{{\"id\":\"{infoId}\",\"handlerId\":\"platform-handler\",\"handlerAction\":\"get-platform-info\"}}");

            // Exactly two messages are taken, each within 20 seconds. ToDictionary throws if both
            // carry the same handlerAction, and any third message is left unread.
            var replies = Enumerable.Range(0, 2).Select(_ =>
            {
                Assert.True(received.TryTake(out var reply, 20000));
                return JsonDocument.Parse(reply).RootElement;
            }).ToDictionary(r => r.GetProperty("handlerAction").GetString());

            var safeArea = replies["safe-area"];
            Assert.Equal("ExecCommand", safeArea.GetProperty("action").GetString());
            Assert.Equal(JsonValueKind.Number, safeArea.GetProperty("payload").GetProperty("top").ValueKind);

            var info = replies["get-platform-info"];
            Assert.Equal(infoId, info.GetProperty("id").GetGuid());
            Assert.Equal("Response", info.GetProperty("action").GetString());
            Assert.Equal("1.0", info.GetProperty("payload").GetProperty("applicationVersion").GetString());

            // Mode=ReadOnly keeps the check from changing the app's database file.
            using var db = new SqliteConnection("Data Source=" + Path.Combine(AndroidHost.DataDirectory, "files", "syterel.db") + ";Mode=ReadOnly");
            db.Open();
            using var command = db.CreateCommand();
            // Two scalar subqueries, so one row answers both counts.
            command.CommandText = "SELECT (SELECT count(*) FROM sqlite_master WHERE type = 'table'), (SELECT count(*) FROM configuration)";
            using var reader = command.ExecuteReader();
            reader.Read();
            Assert.Equal(17, reader.GetInt32(0));
            Assert.Equal(1, reader.GetInt32(1));
        }
    }
}
