using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gluon.Sqlite;
using Gluon.Sqlite.Internal;
using Microsoft.Data.Sqlite;
using Xunit;

namespace GluonSqlite.Tests
{
    public class SqliteStoreTests : TempDatabase
    {
        private const string CreatePlants = "CREATE TABLE plants (id TEXT PRIMARY KEY, name TEXT, room_count INTEGER, lat DOUBLE, is_active BOOLEAN)";

        [Fact]
        public async Task EntityWrittenWithParametersIsReadBackAndListedBySchemaAnalyzer()
        {
            using (var context = NewFactory().CreateContext())
            {
                await context.ExecuteNonQueryAsync(CreatePlants, CancellationToken.None);
                await context.InsertAsync(new Plant { Id = "p1", Name = "Home", RoomCount = 3, Lat = 45.5, IsActive = true }, CancellationToken.None);
                // A value with a quote and a repeated, out-of-order placeholder stays a bound value.
                await context.ExecuteNonQueryAsync("UPDATE plants SET name = {1} || {1}, room_count = NULL WHERE id = {0}", CancellationToken.None, "p1", "O'Hara;");

                var plant = (await context.ExecuteQueryAsync<Plant>("SELECT * FROM plants WHERE id = {0}", CancellationToken.None, "p1")).Single();

                Assert.Equal("O'Hara;O'Hara;", plant.Name);
                Assert.Null(plant.RoomCount);
                Assert.Equal(45.5, plant.Lat);
                Assert.True(plant.IsActive);
                Assert.Equal("O'Hara;O'Hara;", await context.ExecuteScalarAsync<string>("SELECT name FROM plants WHERE id = {0}", CancellationToken.None, "p1"));
            }

            var tables = await new SqliteSchemaManager(new SqliteSchemaInfoDatabaseContext(ConnectionString)).GetTablesAsync();

            Assert.Equal(["id", "name", "room_count", "lat", "is_active"], tables.Single(t => t.Name.Name == "plants").Columns.Select(c => c.Name));
        }

        [Fact]
        public async Task FailedStatementInsideTransactionRollsBack()
        {
            using var context = NewFactory().CreateContext();
            await context.ExecuteNonQueryAsync(CreatePlants, CancellationToken.None);

            await context.BeginTransactionAsync();
            await context.InsertAsync(new Plant { Id = "p1" }, CancellationToken.None);
            await Assert.ThrowsAsync<SqliteException>(() => context.InsertAsync(new Plant { Id = "p1" }, CancellationToken.None));
            context.Rollback();

            Assert.Empty(await context.ExecuteQueryAsync<Plant>("SELECT * FROM plants", CancellationToken.None));
        }
    }
}
