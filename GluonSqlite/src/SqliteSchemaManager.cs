/*
 * Schema manager for SQLite whose only specific step is creating a SqliteSchemaAnalyzer over the
 * SQLite schema context given to its constructor.
 */
using Gluon.Schema;
using Gluon.Sqlite.Internal;

namespace Gluon.Sqlite
{
    public class SqliteSchemaManager : SchemaManager
    {
        public SqliteSchemaManager(SqliteSchemaInfoDatabaseContext context) : base(context)
        {
        }

        protected override SchemaAnalyzer CreateSchemaAnalyzer()
        {
            return new SqliteSchemaAnalyzer((SqliteSchemaInfoDatabaseContext)Context);
        }

        
    }
}
