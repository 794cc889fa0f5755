/*
 * Gives SQLite test classes a temporary file path, a connection string for it, and a factory that
 * binds the test model to that file.
 */
using System;
using System.IO;
using Gluon;
using Gluon.Sqlite;

namespace GluonSqlite.Tests
{
    // Each test class instance gets its own database file, removed afterwards.
    public abstract class TempDatabase : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "gluonsqlite-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>
        /// Pooling is off, so no pooled connection keeps the file open when Dispose deletes it.
        /// </summary>
        protected string ConnectionString => "Data Source=" + path + ";Pooling=False";

        protected DatabaseContextFactory<DatabaseContext> NewFactory() =>
            new DatabaseContextFactory<DatabaseContext>(new TestModel().ConfigureEntities()).UseSqlite(ConnectionString);

        public void Dispose() => File.Delete(path);
    }
}
