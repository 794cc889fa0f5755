// Stand-in for the Gluon ORM core (a library of the maker that no registry serves): schema reading on top of a context.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Gluon.Model;

namespace Gluon.Schema
{
    public class DataException : System.Data.DataException
    {
        public DataException(string message) : base(message)
        {
        }
    }

    public class SchemaName
    {
        public SchemaName(string name) => Name = name;

        public string Name { get; }
    }

    public class SchemaDatabaseInfo
    {
        public SchemaDatabaseInfo(string name, string owner, string collation, string version)
        {
            Name = name;
            Version = version;
        }

        public string Name { get; }
        public string Version { get; }
    }

    public class SchemaFunction
    {
    }

    // A primary key (no referenced table) or a foreign key.
    public class SchemaConstraint
    {
        public SchemaConstraint(string name, string[] columns, string referencedTable, string[] referencedColumns)
        {
            Name = name;
            Columns = columns;
            ReferencedTable = referencedTable;
            ReferencedColumns = referencedColumns;
        }

        public string Name { get; }
        public string[] Columns { get; }
        public string ReferencedTable { get; }
        public string[] ReferencedColumns { get; }
    }

    public class SchemaColumn
    {
        public SchemaColumn(string name, bool isNullable, bool hasDefault, string defaultValue, string typeName, int size, int? precision, int? length, int ordinal)
        {
            Name = name;
            IsNullable = isNullable;
            HasDefault = hasDefault;
            DefaultValue = defaultValue;
            TypeName = typeName;
            Size = size;
            Precision = precision;
            Length = length;
            Ordinal = ordinal;
        }

        public string Name { get; }
        public bool IsNullable { get; }
        public bool HasDefault { get; }
        public string DefaultValue { get; }
        public string TypeName { get; }
        public int Size { get; }
        public int? Precision { get; }
        public int? Length { get; }
        public int Ordinal { get; }
    }

    public class SchemaTable
    {
        public SchemaTable(SchemaName name, IList<SchemaColumn> columns, IList<SchemaConstraint> constraints, string description, bool isSystem)
        {
            Name = name;
            Columns = columns;
            Constraints = constraints;
            IsSystem = isSystem;
        }

        public SchemaName Name { get; }
        public IList<SchemaColumn> Columns { get; }
        public IList<SchemaConstraint> Constraints { get; }
        public bool IsSystem { get; }
    }

    public static class SchemaSupport
    {
        private static readonly Regex SqlType = new Regex(@"^\s*([A-Za-z_][\w ]*?)?\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?\s*$");

        // NAME, NAME(a) or NAME(a,b): numeric types read (precision[, scale as length]), others (length).
        public static bool TryParseSQLType(DatabaseBackend backend, string sqlType, ref int size, out string typeName, out int? precision, out int? length)
        {
            var match = SqlType.Match(sqlType ?? "");
            typeName = match.Groups[1].Value;
            precision = null;
            length = null;
            if (!match.Success)
                return false;
            int? first = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : null;
            int? second = match.Groups[3].Success ? int.Parse(match.Groups[3].Value) : null;
            if (backend.IsNumericType(typeName))
            {
                precision = first;
                length = second;
                return true;
            }
            length = first;
            return second == null;
        }
    }

    public abstract class SchemaAnalyzer
    {
        protected SchemaAnalyzer(DatabaseContext context) => Context = context;

        internal DatabaseContext Context { get; }

        protected internal abstract Task<SchemaDatabaseInfo> GetDefaultDatabaseAsync(DatabaseContext context, CancellationToken cancellationToken);
        protected internal abstract Task<IList<SchemaDatabaseInfo>> GetDatabasesAsync(DatabaseContext context, CancellationToken cancellationToken);
        protected internal abstract Task<IList<SchemaFunction>> GetFunctionsAsync(DatabaseContext context, SchemaDatabaseInfo database, bool includeSystemObjects, CancellationToken cancellationToken);
        protected internal abstract Task<IList<SchemaTable>> GetTablesAsync(DatabaseContext context, SchemaDatabaseInfo database, bool includeSystemObjects, CancellationToken cancellationToken);
    }

    public abstract class SchemaManager
    {
        protected SchemaManager(DatabaseContext context) => Context = context;

        public DatabaseContext Context { get; }

        protected abstract SchemaAnalyzer CreateSchemaAnalyzer();

        public Task<SchemaDatabaseInfo> GetDefaultDatabaseAsync(CancellationToken cancellationToken = default)
        {
            var analyzer = CreateSchemaAnalyzer();
            return analyzer.GetDefaultDatabaseAsync(analyzer.Context, cancellationToken);
        }

        public async Task<IList<SchemaTable>> GetTablesAsync(bool includeSystemObjects = false, CancellationToken cancellationToken = default)
        {
            var analyzer = CreateSchemaAnalyzer();
            return await analyzer.GetTablesAsync(analyzer.Context, await analyzer.GetDefaultDatabaseAsync(analyzer.Context, cancellationToken), includeSystemObjects, cancellationToken);
        }
    }
}
