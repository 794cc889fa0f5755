// Stand-in for the Gluon ORM core (a library of the maker that no registry serves): contexts running SQL with bound parameters.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Gluon.Model;

namespace Gluon
{
    public interface IConnectionManager
    {
        DbConnection GetConnection();
        Task<DbConnection> GetConnectionAsync(CancellationToken cancellationToken);
        void Release(DbConnection connection);
    }

    // A new open connection for each context, disposed when the context releases it.
    public class TransientConnectionManager : IConnectionManager
    {
        private readonly DatabaseBackend backend;
        private readonly string connectionString;

        public TransientConnectionManager(DatabaseBackend backend, string connectionString)
        {
            this.backend = backend;
            this.connectionString = connectionString;
        }

        public DbConnection GetConnection()
        {
            var connection = backend.CreateConnection(connectionString);
            connection.Open();
            return connection;
        }

        public async Task<DbConnection> GetConnectionAsync(CancellationToken cancellationToken)
        {
            var connection = backend.CreateConnection(connectionString);
            await connection.OpenAsync(cancellationToken);
            return connection;
        }

        public void Release(DbConnection connection) => connection.Dispose();
    }

    public class DatabaseContextFactory<TContext> where TContext : DatabaseContext
    {
        private readonly ModelBuilder modelBuilder;
        private DatabaseBackend backend;
        private string connectionString;
        private IConnectionManager connectionManager;
        private MetaModel model;

        public DatabaseContextFactory(ModelBuilder modelBuilder)
        {
            this.modelBuilder = modelBuilder ?? throw new ArgumentNullException(nameof(modelBuilder));
        }

        public ModelBuildOptions BuildOptions { get; } = new ModelBuildOptions { PropertyAdapterRepository = new PropertyAdapterRepository(PropertyAdapterRepository.DefaultPropertyAdaptersList) };

        public DatabaseContextFactory<TContext> SetDatabaseBackend(DatabaseBackend databaseBackend)
        {
            backend = databaseBackend;
            return this;
        }

        public DatabaseContextFactory<TContext> SetConnectionString(string value)
        {
            connectionString = value;
            return this;
        }

        public DatabaseContextFactory<TContext> SetConnectionManager(IConnectionManager value)
        {
            connectionManager = value;
            return this;
        }

        public TContext CreateContext()
        {
            model ??= modelBuilder.Build(BuildOptions);
            connectionManager ??= new TransientConnectionManager(backend, connectionString);
            return (TContext)Activator.CreateInstance(typeof(TContext), backend, connectionManager, model, BuildOptions.PropertyAdapterRepository);
        }
    }

    public class DatabaseContext : IDisposable
    {
        private static readonly Regex Placeholder = new Regex(@"\{(\d+)\}");

        private readonly IConnectionManager connectionManager;
        private readonly MetaModel model;
        private readonly IPropertyAdapterRepository propertyAdapterRepository;
        private DbConnection connection;
        private DbTransaction transaction;

        public DatabaseContext(DatabaseBackend backend, IConnectionManager connectionManager, MetaModel model, IPropertyAdapterRepository propertyAdapterRepository)
        {
            Backend = backend ?? throw new ArgumentNullException(nameof(backend));
            this.connectionManager = connectionManager ?? throw new ArgumentNullException(nameof(connectionManager));
            this.model = model ?? throw new ArgumentNullException(nameof(model));
            this.propertyAdapterRepository = propertyAdapterRepository;
        }

        public DatabaseBackend Backend { get; }

        // Taken from the manager on first use and held until Dispose.
        public DbConnection Connection => connection ??= connectionManager.GetConnection();

        public async Task BeginTransactionAsync(CancellationToken cancellationToken = default)
        {
            transaction = await (await GetConnectionAsync(cancellationToken)).BeginTransactionAsync(cancellationToken);
        }

        public void Commit()
        {
            (transaction ?? throw new InvalidOperationException("No transaction to commit")).Commit();
            EndTransaction();
        }

        // Does nothing when no transaction is open.
        public void Rollback()
        {
            try
            {
                transaction?.Rollback();
            }
            finally
            {
                EndTransaction();
            }
        }

        public Task<IEnumerable<T>> ExecuteQueryAsync<T>(string sql, params object[] args) => ExecuteQueryAsync<T>(sql, CancellationToken.None, args);

        public async Task<IEnumerable<T>> ExecuteQueryAsync<T>(string sql, CancellationToken cancellationToken, params object[] args)
        {
            var mapped = Columns(model.GetEntity(typeof(T))).Where(p => p.Info.GetSetMethod() != null).ToList();
            using var command = await SqlCommandAsync(sql, args, cancellationToken);
            using var reader = await command.ExecuteReaderAsync(cancellationToken);
            // Each property takes the first result column of its backend name; other columns are left out.
            var columns = new MetaProperty[reader.FieldCount];
            for (var i = 0; i < columns.Length; i++)
            {
                columns[i] = mapped.FirstOrDefault(p => string.Equals(p.ColumnName, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                mapped.Remove(columns[i]);
            }
            var result = new List<T>();
            while (await reader.ReadAsync(cancellationToken))
            {
                var item = Activator.CreateInstance(typeof(T));
                for (var i = 0; i < columns.Length; i++)
                {
                    if (columns[i] != null)
                        columns[i].Info.SetValue(item, columns[i].Adapter != null ? columns[i].Adapter.ReadObject(reader, i) : ConvertValue(reader.GetValue(i), columns[i].Info.PropertyType));
                }
                result.Add((T)item);
            }
            return result;
        }

        public Task<T> ExecuteScalarAsync<T>(string sql, params object[] args) => ExecuteScalarAsync<T>(sql, CancellationToken.None, args);

        public async Task<T> ExecuteScalarAsync<T>(string sql, CancellationToken cancellationToken, params object[] args)
        {
            using var command = await SqlCommandAsync(sql, args, cancellationToken);
            return (T)ConvertValue(await command.ExecuteScalarAsync(cancellationToken), typeof(T));
        }

        public async Task<int> ExecuteNonQueryAsync(string sql, CancellationToken cancellationToken, params object[] args)
        {
            using var command = await SqlCommandAsync(sql, args, cancellationToken);
            return await command.ExecuteNonQueryAsync(cancellationToken);
        }

        public Task<int> InsertAsync<T>(T entity, CancellationToken cancellationToken = default)
        {
            var meta = model.GetEntity(typeof(T));
            var columns = Columns(meta).Where(p => !p.GeneratedOnly).ToArray();
            var sql = "INSERT INTO " + Backend.QuoteTableName(meta.TableName) + " (" + string.Join(", ", columns.Select(p => Backend.QuoteColumnName(p.ColumnName)))
                + ") VALUES (" + string.Join(", ", columns.Select((p, i) => Backend.GetParameterName(i, null))) + ")";
            return WriteAsync(sql, columns, entity, cancellationToken);
        }

        // Updates the row with the entity's primary key; gives the number of rows changed.
        public Task<int> UpdateAsync<T>(T entity, CancellationToken cancellationToken = default)
        {
            var meta = model.GetEntity(typeof(T));
            var values = Columns(meta).Where(p => !p.GeneratedOnly && !meta.Key.Contains(p)).ToArray();
            var sql = "UPDATE " + Backend.QuoteTableName(meta.TableName) + " SET " + string.Join(", ", values.Select((p, i) => Backend.QuoteColumnName(p.ColumnName) + " = " + Backend.GetParameterName(i, null)))
                + " WHERE " + string.Join(" AND ", meta.Key.Select((p, i) => Backend.QuoteColumnName(p.ColumnName) + " = " + Backend.GetParameterName(values.Length + i, null)));
            return WriteAsync(sql, values.Concat(meta.Key).ToArray(), entity, cancellationToken);
        }

        public void Dispose()
        {
            transaction?.Dispose();
            transaction = null;
            if (connection != null)
                connectionManager.Release(connection);
            connection = null;
        }

        private IEnumerable<MetaProperty> Columns(MetaEntity entity) =>
            entity.Properties.Where(p => !p.Ignored && (p.Adapter != null || Backend.IsPrimitiveType(p.Info.PropertyType)));

        // {n} in the text becomes the name of parameter n, which is bound to args[n].
        private Task<DbCommand> SqlCommandAsync(string sql, object[] args, CancellationToken cancellationToken) =>
            CreateCommandAsync(Placeholder.Replace(sql, m => Backend.GetParameterName(int.Parse(m.Groups[1].Value), null)), args,
                args.Select(a => a == null ? null : propertyAdapterRepository?.GetPropertyAdapter(a.GetType())).ToArray(), cancellationToken);

        private async Task<int> WriteAsync(string sql, MetaProperty[] columns, object entity, CancellationToken cancellationToken)
        {
            var values = columns.Select(p => p.Info.GetValue(entity) ?? (p.Required ? throw new InvalidOperationException(p.ColumnName + " is required") : null)).ToArray();
            using var command = await CreateCommandAsync(sql, values, columns.Select(p => p.Adapter).ToArray(), cancellationToken);
            return await command.ExecuteNonQueryAsync(cancellationToken);
        }

        private async Task<DbCommand> CreateCommandAsync(string sql, object[] values, IPropertyAdapter[] adapters, CancellationToken cancellationToken)
        {
            var command = (await GetConnectionAsync(cancellationToken)).CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            for (var i = 0; i < values.Length; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = Backend.GetParameterName(i, null);
                if (adapters[i] != null)
                    adapters[i].WriteToParameter(values[i], parameter);
                else
                    parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private async Task<DbConnection> GetConnectionAsync(CancellationToken cancellationToken) =>
            connection ??= await connectionManager.GetConnectionAsync(cancellationToken);

        private void EndTransaction()
        {
            transaction?.Dispose();
            transaction = null;
        }

        private static object ConvertValue(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            return target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
