/*
 * Reads a table's primary key (columns in key order) and its foreign keys (one per referenced
 * table entry) through the table-valued pragma functions, so the table name is a bound parameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gluon.Schema;

namespace Gluon.Sqlite
{
    public partial class SqliteSchemaAnalyzer
    {
        private async Task<IList<SchemaConstraint>> GetConstraints(DatabaseContext context, SchemaName table, CancellationToken cancellationToken)
        {
            var name = table.Name.ToString();
            var constraints = new List<SchemaConstraint>();
            var key = (await context.ExecuteQueryAsync<SqliteColumnPragma>("SELECT * FROM pragma_table_info({0}) WHERE pk > 0 ORDER BY pk", cancellationToken, name))
                .Select(c => c.name).ToArray();
            if (key.Length > 0)
                constraints.Add(new SchemaConstraint("PK_" + name, key, null, null));

            var foreignKeys = await context.ExecuteQueryAsync<SqliteForeignKeyPragma>("SELECT * FROM pragma_foreign_key_list({0}) ORDER BY id, seq", cancellationToken, name);
            foreach (var foreignKey in foreignKeys.GroupBy(f => f.id))
                constraints.Add(new SchemaConstraint("FK_" + name + "_" + foreignKey.Key, foreignKey.Select(f => f.from).ToArray(),
                    foreignKey.First().table, foreignKey.Select(f => f.to).ToArray()));
            return constraints;
        }
    }

    internal class SqliteForeignKeyPragma
    {
        //id seq table from to on_update on_delete match
        public int id { get; set; }
        public string table { get; set; }
        public string from { get; set; }
        public string to { get; set; }
    }
}
