/*
 * Extension methods that switch a DatabaseContextFactory to SQLite. UseSqlite installs the SQLite
 * backend, registers the SQLite property adapters and optionally sets the connection string, while
 * UseSqliteSynchronizedConnectionManager makes every context share one locked connection. Both
 * return the same builder, so calls can be chained.
 */
using System;
using Gluon.Model;
using Gluon.Sqlite.Internal;
using Microsoft.Data.Sqlite;

namespace Gluon.Sqlite
{
    public static class DatabaseContextFactoryExtensions
    {
        public static DatabaseContextFactory<TContext> UseSqlite<TContext>(this DatabaseContextFactory<TContext> builder, string connectionString = null)
            where TContext : DatabaseContext
        {
            if (builder == null) throw new ArgumentNullException(nameof(builder));

            builder.SetDatabaseBackend(new SqliteDatabaseBackend());
            // The SQLite list supplies its own adapters for arrays, decimals, IP addresses and
            // time spans alongside the library defaults.
            foreach (var adapter in SqlitePropertyAdapterRepository.DefaultPropertyAdaptersList)
                builder.BuildOptions.PropertyAdapterRepository.AddPropertyAdapter(adapter);

            if (connectionString != null)
                builder.SetConnectionString(connectionString);

            return builder;
        }

        public static DatabaseContextFactory<TContext> UseSqliteSynchronizedConnectionManager<TContext>(this DatabaseContextFactory<TContext> builder, string connectionString, Action<IConnectionManager> registerAction = null)
            where TContext : DatabaseContext
        {
            if (builder == null) throw new ArgumentNullException(nameof(builder));
            if (connectionString == null) throw new ArgumentNullException(nameof(connectionString));

            var connectionManager = new SqliteSynchronizedConnectionManager(connectionString);
            // Lets the caller keep or register the manager before it is installed on the builder.
            if (registerAction != null)
                registerAction(connectionManager);
            
            builder.SetConnectionManager(connectionManager);

            return builder;
        }
    }
}
