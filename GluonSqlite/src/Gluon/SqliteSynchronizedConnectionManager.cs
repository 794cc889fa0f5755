/*
 * Hands every caller the same SQLite connection, opening it on first use, and lets only one caller
 * hold it at a time. GetConnection or GetConnectionAsync takes a one-slot semaphore and keeps it
 * until Release is called with that same connection, so each get must be paired with exactly one
 * Release. If opening fails, the slot is given back before the exception propagates, so a failed
 * open never leaves the lock held.
 */
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

namespace Gluon
{
    public class SqliteSynchronizedConnectionManager : IConnectionManager
    {
        private readonly SqliteConnection connection;
        /// <summary>
        /// One slot means at most one holder of the shared connection at any time.
        /// </summary>
        private readonly SemaphoreSlim connectionLock = new SemaphoreSlim(1, 1);

        public SqliteSynchronizedConnectionManager(string connectionString)
        {
            ConnectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));

            connection = new SqliteConnection(ConnectionString);
        }

        public string ConnectionString { get; }

        public DbConnection GetConnection()
        {
            connectionLock.Wait();

            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();
            }
            catch
            {
                connectionLock.Release();
                throw;
            }

            return connection;
        }

        public async Task<DbConnection> GetConnectionAsync(CancellationToken cancellationToken)
        {
            await connectionLock.WaitAsync(cancellationToken);

            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                    await connection.OpenAsync(cancellationToken);
            }
            catch
            {
                connectionLock.Release();
                throw;
            }

            return connection;
        }

        public void Release(DbConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException(nameof(connection));
            // A foreign connection throws without freeing the slot, so only the shared connection
            // can unlock it.
            if (connection != this.connection)
                throw new ArgumentException("Connection to be released does not match shared connection", nameof(connection));

            connectionLock.Release();
        }
    }
}
