/*
 * Supplies the SQLite-specific pieces of SQL generation and type mapping: creating connections,
 * quoting identifiers, naming parameters, locating the last inserted row, and turning declared
 * column type names into CLR types. Quoting and parameter names feed generated statements, while
 * TryGetType and IsNumericType interpret column type text read from an existing database.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using Gluon.Model;
using Microsoft.Data.Sqlite;

namespace Gluon.Sqlite
{
    public class SqliteDatabaseBackend : DatabaseBackend
    {       
        public SqliteDatabaseBackend()
        {
        }

        public override DbConnection CreateConnection(string connectionString)
        {
            if (connectionString == null) throw new ArgumentNullException(nameof(connectionString));
            return new SqliteConnection(connectionString);
        }

        public override bool IsPrimitiveType(Type type)
        {
            // IPAddress is stored as text through SqliteIPAddressAdapter.
            return base.IsPrimitiveType(type) || (type == typeof(IPAddress)) || (type == typeof(PhysicalAddress));
        }

        public override DatabaseBackendFeatures Features => DatabaseBackendFeatures.MultipleThreads;

        private string QuoteQualifiedName(string name)
        {
            // Only the first dot splits the name: "main.users" becomes "main"."users", and a name
            // without a dot is simply wrapped in double quotes.
            var index = name.IndexOf('.');
            if (index == -1)
            {
                return "\"" + name + "\"";
            }
            // Everything after the first dot stays in the second part, so "a.b.c" becomes
            // "a"."b.c".
            return new StringBuilder().Append('"').Append(name, 0, index).Append("\".\"").Append(name, index + 1, name.Length - index - 1).Append('"').ToString();
        }

        public override string QuoteTableName(string tableName)
        {
            return QuoteQualifiedName(tableName);
        }

        public override string QuoteColumnName(string columnName)
        {
            return QuoteQualifiedName(columnName);
        }

        public override string GetParameterName(int index, string baseName)
        {
            // Uses the colon prefix: index 3 with a null baseName gives ":p3", and with baseName
            // "id" gives ":id3".
            return ":" + (baseName ?? "p") + index;
        }

        public override string GetLastRowIdClause(string tableName, string columnName)
        {
            // Both arguments are ignored; the condition matches the row whose rowid equals the
            // last rowid inserted on this connection, so it only finds the new row when it runs on
            // the same connection after the insert.
            return "last_insert_rowid() = _ROWID_";
        }

        public override bool TryGetType(string dbType, bool isnullable, out TypeInfo type)
        {
            // Matching is by prefix and ignores case, so "integer(10)" maps to int, and
            // "BIGINTEGER" does not match the INTEGER branch because it does not start with it.
            // Unrecognised names such as TEXT fall back to string, so the method always returns
            // true. JSON and BLOB map to reference types whatever isnullable says.
            if (dbType.StartsWith("INTEGER", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(int?).GetTypeInfo() : typeof(int).GetTypeInfo();
            else if (dbType.StartsWith("FLOAT", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(float?).GetTypeInfo() : typeof(float).GetTypeInfo();
            else if (dbType.StartsWith("DOUBLE", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(double?).GetTypeInfo() : typeof(double).GetTypeInfo();
            else if (dbType.StartsWith("BIGINTEGER", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(long?).GetTypeInfo() : typeof(long).GetTypeInfo();
            else if (dbType.StartsWith("BOOLEAN", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(bool?).GetTypeInfo() : typeof(bool).GetTypeInfo();
            else if (dbType.StartsWith("NUMERIC", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(decimal?).GetTypeInfo() : typeof(decimal).GetTypeInfo();
            else if (dbType.StartsWith("DATETIME", StringComparison.OrdinalIgnoreCase))
                type = isnullable ? typeof(DateTime?).GetTypeInfo() : typeof(DateTime).GetTypeInfo();
            else if (dbType.StartsWith("JSON", StringComparison.OrdinalIgnoreCase))
                type = typeof(JsonString).GetTypeInfo();
            else if (dbType.StartsWith("BLOB", StringComparison.OrdinalIgnoreCase))
                type = typeof(byte[]).GetTypeInfo();
            else
                type = typeof(string).GetTypeInfo();
            return true;
        }

        public override bool IsNumericType(string dbType)
        {
            // Like TryGetType, this prefix check ignores case, so lower-case "integer"
            // returns true; BOOLEAN and DATETIME are not counted as numeric.
            if (dbType.StartsWith("INTEGER", StringComparison.OrdinalIgnoreCase) ||
                dbType.StartsWith("FLOAT", StringComparison.OrdinalIgnoreCase) ||
                dbType.StartsWith("DOUBLE", StringComparison.OrdinalIgnoreCase) ||
                dbType.StartsWith("NUMERIC", StringComparison.OrdinalIgnoreCase) ||
                dbType.StartsWith("BIGINTEGER", StringComparison.OrdinalIgnoreCase))
                return true;
            return false;
        }
    }
}
