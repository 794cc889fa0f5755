/*
 * Keeps the app's local database file in the internal files directory and creates it by copying a
 * clean database bundled as an app asset. The path is resolved once in the constructor.
 * EnsureDatabaseExists copies the asset only when the file is absent, and ClearDatabase deletes
 * the file and then copies the asset again.
 */
using Velravo.WebApp;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Linq;
using Android.App;
using Microsoft.Extensions.Options;
using Android.Content.Res;

namespace SyteRel {
    public class AndroidPlatformStore : IPlatformStore {

        private readonly string DatabasePath;
        private readonly DatabaseContextAccessor databaseContextAccessor;
        private readonly AndroidActivityAccessor activityAccessor;
        private readonly DatabaseOptions options;
        private readonly ILogger<AndroidPlatformStore> logger;

        public AndroidPlatformStore(DatabaseContextAccessor databaseContextAccessor,AndroidActivityAccessor activityAccessor, IOptions<DatabaseOptions> options, ILogger<AndroidPlatformStore> logger) {
            this.databaseContextAccessor = databaseContextAccessor ?? throw new ArgumentNullException(nameof(databaseContextAccessor));
            this.activityAccessor = activityAccessor ?? throw new ArgumentNullException(nameof(activityAccessor));
            this.options = options.Value ?? throw new ArgumentNullException(nameof(options));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            DatabasePath = GetDatabasePath(this.options.ActualDatabasePath);
        }

        /// <summary>
        /// Joins the app's internal files directory with the relative name from the options, so a
        /// name such as "db.sqlite" ends up directly under that directory.
        /// </summary>
        public static string GetDatabasePath(string dbPath) {
            return Path.Combine(global::Android.App.Application.Context.FilesDir.AbsolutePath, dbPath);
        }

        public void ClearDatabase() {

            DeleteDatabase();
            BuildCleanDatabase();
        }

        public void DeleteDatabase() {
            logger.LogDebug("Clearing database file");
            // The connection is closed first so that no open connection is still using the file
            // when it is deleted.
            databaseContextAccessor.CloseConnection();
            if (File.Exists(DatabasePath)) {
                File.Delete(DatabasePath);
            }
        }

        public void EnsureDatabaseExists() {
            logger.LogTrace("Ensuring that database exists.");
            BuildCleanDatabase();
        }

        private void BuildCleanDatabase() {
            AssetManager am = activityAccessor.MainActivity.Assets;
            // Assets.List("") lists only top-level assets, so CleanDatabasePath must name a file
            // at the asset root. If that asset is missing, nothing is copied, and an existing
            // database file is never overwritten.
            if (am.List("").Contains(options.CleanDatabasePath) && !File.Exists(DatabasePath)) {
                using var asset = am.Open(options.CleanDatabasePath);
                using var destination = File.OpenWrite(DatabasePath);
                asset.CopyTo(destination);
            }

        }
}
}
