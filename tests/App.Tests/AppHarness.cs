/*
 * Starts one CloudServer and copies the app's Assets, Resources and AndroidManifest.xml into a new
 * temporary directory. It rewrites the two local addresses in the copied appsettings.json to the
 * server's authority and gRPC address, then builds a Page whose outgoing messages go into a locked
 * list. Tests send with Post or Ask and read back with Next, TryNext or Reply. These search the
 * list under its lock, remove the first match, and otherwise wait until Add pulses or the deadline
 * passes. The instance is built lazily once through Shared, so every test in the process shares
 * the server, the page and the sign-in flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Android.App;
using Cloud;
using Example;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace App.Tests
{
    // The app started as the example starts it (manifest, main activity, page), its settings pointed at a cloud stand-in
    // on free ports; one per test process, since the host is one. Page messages are matched to what comes back.
    public sealed class AppHarness
    {
        /// <summary>
        /// Lazy's default thread-safety mode runs the constructor at most once, even when several
        /// threads read Shared at the same moment.
        /// </summary>
        private static readonly Lazy<AppHarness> shared = new Lazy<AppHarness>(() => new AppHarness());
        /// <summary>
        /// Page messages not yet taken by a test, oldest first. The list is also the Monitor object
        /// that Add pulses and TryNext waits on.
        /// </summary>
        private readonly List<JsonElement> received = new List<JsonElement>();

        public static AppHarness Shared => shared.Value;

        public CloudServer Cloud { get; }

        public Page Page { get; }

        /// <summary>
        /// Resolved from the server's service provider on each access rather than cached.
        /// </summary>
        public Store Store => Cloud.App.Services.GetRequiredService<Store>();

        public User User => Cloud.App.Services.GetRequiredService<SignIn>().UserOf(null);

        private AppHarness()
        {
            // Blocks on the asynchronous start because a constructor cannot await.
            Cloud = CloudServer.Start().GetAwaiter().GetResult();
            var source = AndroidHost.AppDirectory;
            // A new Guid gives an empty directory, so File.Copy, which here does not overwrite,
            // never meets an existing target.
            var app = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid());
            foreach (var file in Directory.GetFiles(Path.Combine(source, "Assets"), "*", SearchOption.AllDirectories)
                .Concat(Directory.GetFiles(Path.Combine(source, "Resources"), "*", SearchOption.AllDirectories))
                .Append(Path.Combine(source, "AndroidManifest.xml")))
            {
                // Keeps each file's path relative to the source, so "Assets/x" lands at "Assets/x"
                // under the copy.
                var target = Path.Combine(app, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            var settings = Path.Combine(app, "Assets", "appsettings.json");
            // Plain text replacement: if the settings hold different addresses, nothing changes
            // and the app keeps its own.
            File.WriteAllText(settings, File.ReadAllText(settings)
                .Replace("http://127.0.0.1:5080", Cloud.Authority).Replace("http://127.0.0.1:5081", Cloud.GrpcAddress));
            // Switched to the patched copy before the MainActivity assembly is touched and the
            // Page is built.
            AndroidHost.AppDirectory = app;
            // Only loads the assembly that holds MainActivity; the value is discarded.
            _ = typeof(SyteRel.MainActivity).Assembly;
            Page = new Page(Add);
        }

        private void Add(string message)
        {
            lock (received)
            {
                // Clone detaches the element from the parsed document, so the stored value stays
                // usable after that document is gone. PulseAll then wakes every waiting TryNext to
                // rescan.
                received.Add(JsonDocument.Parse(message).RootElement.Clone());
                Monitor.PulseAll(received);
            }
        }

        // Posts one page message and answers its id.
        public Guid Post(string handlerId, string action, object payload = null)
        {
            // A string payload is sent as it is; anything else, or an empty object for null, is
            // serialized with web defaults (camelCase). So new { currentPlant = "p" } travels as
            // the string {"currentPlant":"p"}.
            var id = Guid.NewGuid();
            Page.Post(JsonSerializer.Serialize(new
            {
                id,
                handlerId,
                handlerAction = action,
                payload = payload as string ?? JsonSerializer.Serialize(payload ?? new { }, new JsonSerializerOptions(JsonSerializerDefaults.Web)),
            }));
            return id;
        }

        // Takes the first message that came back (or comes within the timeout) and matches.
        public JsonElement Next(Func<JsonElement, bool> match, int timeoutMs = 20000)
        {
            // Fails the test through the assertion instead of returning an empty element.
            Assert.True(TryNext(match, out var message, timeoutMs), "No matching message came back");
            return message;
        }

        public bool TryNext(Func<JsonElement, bool> match, out JsonElement message, int timeoutMs = 0)
        {
            // The deadline is fixed once, so wake-ups for messages that don't match never extend
            // the wait. With the default of 0, the list is scanned once and no wait happens.
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (received)
            {
                while (true)
                {
                    // Only the oldest match is removed; messages that don't match stay for later
                    // callers.
                    var index = received.FindIndex(m => match(m));
                    if (index >= 0)
                    {
                        message = received[index];
                        received.RemoveAt(index);
                        return true;
                    }

                    var left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        message = default;
                        return false;
                    }

                    // Wait releases the lock until a pulse or the remaining time runs out, then
                    // the loop rescans.
                    Monitor.Wait(received, left);
                }
            }
        }

        // Takes the next reply to a page message.
        public JsonElement Reply(Guid id, int timeoutMs = 20000) =>
            Next(m => m.TryGetProperty("id", out var i) && i.GetString() == id.ToString(), timeoutMs);

        // Posts a page message and takes its reply.
        public JsonElement Ask(string handlerId, string action, object payload = null) => Reply(Post(handlerId, action, payload));

        // Signs the stand-in's user in through the page, once.
        public void SignIn()
        {
            // Locking the Lazy shared by all callers makes concurrent SignIn calls run the login
            // once and read signedIn consistently.
            lock (shared)
            {
                if (!signedIn)
                {
                    // Fails unless the reply's payload reports isAuthenticated as true.
                    Assert.True(Ask("authentication-handler", "login", new { method = "oauth2-talvetor" }).GetProperty("payload").GetProperty("isAuthenticated").GetBoolean());
                    signedIn = true;
                }
            }
        }

        /// <summary>
        /// Only read and written under the lock in SignIn.
        /// </summary>
        private bool signedIn;
    }
}
