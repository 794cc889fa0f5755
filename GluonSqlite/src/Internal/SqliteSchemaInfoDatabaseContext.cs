/*
 * Sets up a database context used to read schema metadata. It shares one static
 * SqliteDatabaseBackend, opens connections through TransientConnectionManager, and builds a model
 * in which every property of the sqlite_master and table_info row types is marked
 * BackendGeneratedOnly.
 */
using Gluon.Model;
using Gluon.Schema;

namespace Gluon.Sqlite.Internal
{
    public class SqliteSchemaInfoDatabaseContext : DatabaseContext
    {
        public static DatabaseBackend DatabaseBackend= new SqliteDatabaseBackend();

        /// <summary>
        /// Two separate default adapter repositories are created, one for building the model and
        /// one passed to the context.
        /// </summary>
        public SqliteSchemaInfoDatabaseContext(string connectionString) : base(DatabaseBackend, new TransientConnectionManager(DatabaseBackend, connectionString), (new SqliteSchemaInfoModel()).ConfigureEntities().Build(new ModelBuildOptions() { PropertyAdapterRepository = SqlitePropertyAdapterRepository.CreateDefaultPropertyAdapterRepository() }), SqlitePropertyAdapterRepository.CreateDefaultPropertyAdapterRepository())
        {
        }
    }

    public class SqliteSchemaInfoModel
        : ModelBuilder
    {
        public SqliteSchemaInfoModel ConfigureEntities()
        {
            ConfigureEntity<SqliteMasterPragma>(builder =>
            {
                builder.ConfigureProperties(p => p.BackendGeneratedOnly());                
            });

            ConfigureEntity<SqliteColumnPragma>(builder =>
            {
                builder.ConfigureProperties(p => p.BackendGeneratedOnly());
            });

            return this;
        }
    }
}
