/*
 * Tests the SQLite backend against its own database file per test. It covers the synchronized
 * connection manager passing one connection between contexts, and schema reading through
 * SqliteSchemaManager, including its error on an unparsable column type. It also covers the
 * property adapters that store decimals, time spans, IP addresses and arrays, and bind them as
 * query parameters.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Gluon;
using Gluon.Schema;
using Gluon.Sqlite;
using Gluon.Sqlite.Internal;
using Xunit;

namespace GluonSqlite.Tests
{
    public class SqliteBackendTests : TempDatabase
    {
        [Fact]
        public async Task SynchronizedConnectionManagerSharesOneConnectionUntilReleased()
        {
            IConnectionManager registered = null;
            // The callback hands back the registered manager, so the test can check its type and
            // call Release on it directly.
            var factory = NewFactory().UseSqliteSynchronizedConnectionManager(ConnectionString, manager => registered = manager);
            var first = factory.CreateContext();
            var second = factory.CreateContext();
            var connection = first.Connection;

            // Asking for the second context's connection on another thread must block while the
            // first context holds it. Not completing within 300 ms is the evidence.
            var waiting = Task.Run(() => second.Connection);
            Assert.False(waiting.Wait(300));
            // Disposing the first context releases the connection, which must then reach the
            // second context as the very same object.
            first.Dispose();

            Assert.Same(connection, await waiting.WaitAsync(TimeSpan.FromSeconds(5)));
            Assert.IsType<SqliteSynchronizedConnectionManager>(registered);
            // A connection that the manager never handed out cannot be released.
            Assert.Throws<ArgumentException>(() => registered.Release(new Microsoft.Data.Sqlite.SqliteConnection(ConnectionString)));
            second.Dispose();
        }

        [Fact]
        public async Task SchemaManagerReadsDatabaseTablesAndColumns()
        {
            // The rooms table is created before the plants table it references, and its foreign
            // key is still expected to be reported.
            using (var context = NewFactory().CreateContext())
                await context.ExecuteNonQueryAsync(@"
                    CREATE TABLE rooms (id INTEGER PRIMARY KEY AUTOINCREMENT, name VARCHAR(40) NOT NULL DEFAULT 'none', price NUMERIC(10,2), plant_id TEXT REFERENCES plants(id));
                    CREATE TABLE plants (id TEXT PRIMARY KEY, lat DOUBLE);
                    INSERT INTO rooms (name) VALUES ('kitchen');", CancellationToken.None);
            // Schema reading uses its own context on the same file, not the factory's.
            var manager = new SqliteSchemaManager(new SqliteSchemaInfoDatabaseContext(ConnectionString));

            var database = await manager.GetDefaultDatabaseAsync();
            var tables = await manager.GetTablesAsync();

            Assert.Equal("sqlite", database.Name);
            Assert.Matches(@"^3\.\d+", database.Version);
            // Tables are expected in name order, not creation order.
            Assert.Equal(["plants", "rooms"], tables.Select(t => t.Name.Name));
            var columns = tables[1].Columns;
            Assert.Equal([0, 1, 2, 3], columns.Select(c => c.Ordinal));
            // The AUTOINCREMENT key counts as having a default.
            Assert.True(columns[0].HasDefault);
            Assert.Equal(("VARCHAR", 40, 40, false, "'none'"), (columns[1].TypeName, columns[1].Size, columns[1].Length, columns[1].IsNullable, columns[1].DefaultValue));
            // VARCHAR(40) reports 40 as both Size and Length. NUMERIC(10,2) reports precision 10
            // and puts the 2 in Length.
            Assert.Equal(("NUMERIC", 10, 2, true, false), (columns[2].TypeName, columns[2].Precision, columns[2].Length, columns[2].IsNullable, columns[2].HasDefault));
            // Constraint names are generated: PK_ plus the table name, and FK_ plus the table name
            // plus a zero-based index.
            Assert.Equal(["PK_rooms", "FK_rooms_0"], tables[1].Constraints.Select(c => c.Name));
            Assert.Equal(("plants", "plant_id"), (tables[1].Constraints[1].ReferencedTable, tables[1].Constraints[1].Columns.Single()));
        }

        [Fact]
        public async Task SchemaAnalyzerRejectsColumnTypeItCannotParse()
        {
            using (var context = NewFactory().CreateContext())
                await context.ExecuteNonQueryAsync("CREATE TABLE readings (value DECIMAL(1.5))", CancellationToken.None);

            // DECIMAL(1.5) has a non-integer type argument, and the error must quote the declared
            // type.
            var error = await Assert.ThrowsAsync<DataException>(() => new SqliteSchemaManager(new SqliteSchemaInfoDatabaseContext(ConnectionString)).GetTablesAsync());
            Assert.Contains("DECIMAL(1.5)", error.Message);
        }

        [Fact]
        public async Task PropertyAdaptersRoundTripValuesAndNulls()
        {
            var full = new AdapterValues
            {
                Id = 1, Amount = 12.34m, Discount = -0.5m, Duration = TimeSpan.FromMinutes(90), Timeout = TimeSpan.FromTicks(7),
                Address = IPAddress.Parse("fe80::1"), Tags = ["a", null, "c", "d,e"], Numbers = [1, -2, 3], Ids = [long.MaxValue, 0]
            };
            var empty = new AdapterValues { Id = 2 };
            using var context = NewFactory().CreateContext();
            await context.ExecuteNonQueryAsync(
                "CREATE TABLE adapter_values (id INTEGER PRIMARY KEY, amount TEXT, discount TEXT, duration INTEGER, timeout INTEGER, address TEXT, tags TEXT, numbers TEXT, ids TEXT)", CancellationToken.None);
            // Written under a culture with a decimal comma, read under another.
            CultureInfo.CurrentCulture = new CultureInfo("it-IT");
            await context.InsertAsync(full, CancellationToken.None);
            await context.InsertAsync(empty, CancellationToken.None);
            // Reset before reading, so values written under it-IT must read back under the
            // invariant culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            var read = (await context.ExecuteQueryAsync<AdapterValues>("SELECT * FROM adapter_values ORDER BY id", CancellationToken.None)).ToArray();

            Assert.Equal((full.Amount, full.Discount, full.Duration, full.Timeout, full.Address), (read[0].Amount, read[0].Discount, read[0].Duration, read[0].Timeout, read[0].Address));
            Assert.Equal(full.Tags, read[0].Tags);
            Assert.Equal(full.Numbers, read[0].Numbers);
            Assert.Equal(full.Ids, read[0].Ids);
            // Unset non-nullable values come back as their defaults, and unset nullable ones as
            // null.
            Assert.Equal((0m, TimeSpan.Zero), (read[1].Amount, read[1].Duration));
            Assert.All(new object[] { read[1].Discount, read[1].Timeout, read[1].Address, read[1].Tags, read[1].Numbers, read[1].Ids }, Assert.Null);
            // The parameters pass through the same adapters, so a TimeSpan and a string array
            // compare equal to their stored forms.
            Assert.Equal(1, await context.ExecuteScalarAsync<int>("SELECT count(*) FROM adapter_values WHERE duration = {0} AND tags = {1}", CancellationToken.None, full.Duration, full.Tags));
        }
    }
}
