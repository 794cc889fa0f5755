using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gluon.Sqlite.Internal;
using Gluon.Model;
using Gluon.Schema;
using System.Text.RegularExpressions;

namespace Gluon.Sqlite
{
    public partial class SqliteSchemaAnalyzer : SchemaAnalyzer
    {
        public SqliteSchemaAnalyzer(SqliteSchemaInfoDatabaseContext context) : base(context)
        {
        }

        protected override async Task<SchemaDatabaseInfo> GetDefaultDatabaseAsync(DatabaseContext context, CancellationToken cancellationToken)
        {
            // Single cannot throw here because GetDatabasesAsync always returns exactly one entry.
            return (await GetDatabasesAsync(context, cancellationToken)).Single();
        }

        protected override async Task<IList<SchemaDatabaseInfo>> GetDatabasesAsync(DatabaseContext context, CancellationToken cancellationToken)
        {
            // The reported version is the SQLite library version answering on this connection.
            var serverVersion = await context.ExecuteScalarAsync<string>("SELECT sqlite_version()");
            return new[] { new SchemaDatabaseInfo("sqlite",null,null, serverVersion) };
        }

        protected override Task<IList<SchemaFunction>> GetFunctionsAsync(DatabaseContext context, SchemaDatabaseInfo database, bool includeSystemObjects, CancellationToken cancellationToken)
        {
            return Task.FromResult((IList<SchemaFunction>)new SchemaFunction[] {});
        }

        protected override async Task<IList<SchemaTable>> GetTablesAsync(DatabaseContext context, SchemaDatabaseInfo database, bool includeSystemObjects, CancellationToken cancellationToken)
        {
            const string commandText = "SELECT * FROM sqlite_master WHERE type = 'table' ORDER BY name";
            
            // sqlite_sequence is dropped; any other name starting with sqlite_ stays and is
            // flagged as a system table below.
            var tablesDefs = (await context.ExecuteQueryAsync<SqliteMasterPragma>(commandText, cancellationToken)).Where(x=>x.name != "sqlite_sequence").ToArray();
            
            var tables = new SchemaTable[tablesDefs.Length];
            for (var position = 0; position < tables.Length; position++)
            {
                // Checked once per table because each table needs several queries of its own.
                cancellationToken.ThrowIfCancellationRequested();
                var name = new SchemaName(tablesDefs[position].name);
                tables[position] = new SchemaTable(name, await GetColumns(context, name, cancellationToken), await GetConstraints(context, name, cancellationToken),
                                                   null, tablesDefs[position].name.StartsWith("sqlite_"));
            }
            return tables;
        }

        private async Task<SchemaColumn[]> GetColumns(DatabaseContext context, SchemaName table, CancellationToken cancellationToken)
        {
            const string sqlCommandText =
                "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = {0}";

            var autoincrementColumn = null as string;
            var sql = await context.ExecuteScalarAsync<string>(sqlCommandText, cancellationToken, table.Name.ToString());
            // Finds the column declared INTEGER PRIMARY KEY AUTOINCREMENT in the CREATE text,
            // allowing square brackets or double quotes around its name; for example, "id" INTEGER
            // PRIMARY KEY AUTOINCREMENT captures id. Only the first match is used.
            var match = Regex.Match(sql, @"[\[""]?([\w_][\w\d_]*)[\]""]?\s*INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            if (match.Success && match.Groups.Count == 2 && match.Groups[1].Value!=null)
                autoincrementColumn = match.Groups[1].Value;

            // Embedded double quotes are doubled so the name stays one quoted identifier; for
            // example, my"tbl becomes "my""tbl".
            var commandText = "PRAGMA table_info(\"" + table.Name.ToString().Replace("\"", "\"\"") + "\")";
            var columnsDef = (await context.ExecuteQueryAsync<SqliteColumnPragma>(commandText)).ToArray();

            var columns = new SchemaColumn[columnsDef.Length];
            for (int position = 0; position < columns.Length; position++)
            {
                string typeName;
                int? length, precision;
                int size = 0;
                // size starts at 0 and is passed by reference, so the parser may fill it in.
                if (!SchemaSupport.TryParseSQLType(context.Backend, columnsDef[position].type, ref size, out typeName, out precision, out length))
                    throw new DataException("Cannot parse column type definition: " + columnsDef[position].type);

                // If no positive size was parsed, the parsed length stands in, or 0 when there is
                // none.
                if (size <= 0)
                    size = length ?? 0;
                // A column counts as having a default when it is the autoincrement column or
                // declares a default value; nullability is the inverse of notnull, and cid
                // supplies the ordinal.
                columns[position] = new SchemaColumn(columnsDef[position].name, !columnsDef[position].notnull,
                    (columnsDef[position].name==autoincrementColumn) || (columnsDef[position].dflt_value != null), columnsDef[position].dflt_value,
                    typeName, size, precision, length, columnsDef[position].cid);
            }
            return columns;
        }
    }
}
