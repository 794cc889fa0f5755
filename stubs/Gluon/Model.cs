// Stand-in for the Gluon ORM core (a library of the maker that no registry serves): backend, adapters and model metadata.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Gluon.Model
{
    [Flags]
    public enum DatabaseBackendFeatures
    {
        None = 0,
        MultipleThreads = 1
    }

    public abstract class DatabaseBackend
    {
        public abstract DatabaseBackendFeatures Features { get; }
        public abstract DbConnection CreateConnection(string connectionString);
        public abstract string QuoteTableName(string tableName);
        public abstract string QuoteColumnName(string columnName);
        public abstract string GetParameterName(int index, string baseName);
        public abstract string GetLastRowIdClause(string tableName, string columnName);
        public abstract bool TryGetType(string dbType, bool isnullable, out TypeInfo type);
        public abstract bool IsNumericType(string dbType);

        // Types stored in one column without an adapter.
        public virtual bool IsPrimitiveType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(Guid) || type == typeof(TimeSpan) || type == typeof(byte[]);
        }
    }

    public sealed class JsonString
    {
    }

    public static class StringArray
    {
    }

    public interface IPropertyAdapter
    {
        Type PropertyType { get; }
        void WriteToParameter(object value, IDataParameter parameter);
        object ReadObject(IDataReader record, int index);
    }

    public interface IPropertyAdapter<T> : IPropertyAdapter
    {
        T ReadFromBackend(IDataReader record, int index);
        object IPropertyAdapter.ReadObject(IDataReader record, int index) => ReadFromBackend(record, index);
    }

    public interface IPropertyAdapterRepository
    {
        void AddPropertyAdapter(IPropertyAdapter propertyAdapter);
        IPropertyAdapter GetPropertyAdapter(Type propertyType);
    }

    public class PropertyAdapterRepository : IPropertyAdapterRepository
    {
        // The core needs no adapter for the plain column types; backends add theirs.
        public static readonly IPropertyAdapter[] DefaultPropertyAdaptersList = [];

        private readonly Dictionary<Type, IPropertyAdapter> adapters = new Dictionary<Type, IPropertyAdapter>();

        public PropertyAdapterRepository(IEnumerable<IPropertyAdapter> propertyAdapters)
        {
            foreach (var adapter in propertyAdapters)
                AddPropertyAdapter(adapter);
        }

        // A later adapter replaces an earlier one for the same type.
        public void AddPropertyAdapter(IPropertyAdapter propertyAdapter) => adapters[propertyAdapter.PropertyType] = propertyAdapter;

        public IPropertyAdapter GetPropertyAdapter(Type propertyType) => adapters.TryGetValue(propertyType, out var adapter) ? adapter : null;
    }

    public class ModelBuildOptions
    {
        public IPropertyAdapterRepository PropertyAdapterRepository { get; set; }
    }

    public class ModelBuilder
    {
        private readonly List<MetaEntity> entities = new List<MetaEntity>();

        protected void ConfigureEntity<T>(Action<MetaEntityBuilder<T>> configure)
        {
            var builder = new MetaEntityBuilder<T>();
            configure(builder);
            entities.Add(builder.Entity);
        }

        public MetaModel Build(ModelBuildOptions options) => new MetaModel(entities, options.PropertyAdapterRepository);
    }

    public class MetaEntityBuilder<T>
    {
        internal readonly MetaEntity Entity = new MetaEntity(typeof(T));

        public void BackendName(string name) => Entity.TableName = name;

        public void PrimaryKey<TKey>(Expression<Func<T, TKey>> key) => Entity.Key = Members(key.Body).Select(Entity.GetProperty).ToArray();

        public MetaPropertyBuilder Property<TProperty>(Expression<Func<T, TProperty>> property) => new MetaPropertyBuilder(Entity.GetProperty(Members(property.Body).Single()));

        public void ConfigureProperties(Action<MetaPropertyBuilder> configure)
        {
            foreach (var property in Entity.Properties)
                configure(new MetaPropertyBuilder(property));
        }

        // e => e.A, e => (object)e.A and e => new { e.A, e.B }
        private static IEnumerable<string> Members(Expression body) => body switch
        {
            UnaryExpression unary => Members(unary.Operand),
            MemberExpression member => [member.Member.Name],
            NewExpression composite => composite.Arguments.SelectMany(Members),
            _ => throw new ArgumentException("Not a property expression: " + body)
        };
    }

    public class MetaPropertyBuilder
    {
        private readonly MetaProperty property;

        internal MetaPropertyBuilder(MetaProperty property) => this.property = property;

        public MetaPropertyBuilder BackendName(string name)
        {
            property.ColumnName = name;
            return this;
        }

        public MetaPropertyBuilder Required(bool value = true)
        {
            property.Required = value;
            return this;
        }

        public MetaPropertyBuilder Ignore(bool value = true)
        {
            property.Ignored = value;
            return this;
        }

        public MetaPropertyBuilder BackendGeneratedOnly(bool value = true)
        {
            property.GeneratedOnly = value;
            return this;
        }
    }

    public class MetaModel
    {
        private readonly ConcurrentDictionary<Type, MetaEntity> entities = new ConcurrentDictionary<Type, MetaEntity>();
        private readonly IPropertyAdapterRepository propertyAdapterRepository;

        internal MetaModel(IEnumerable<MetaEntity> configured, IPropertyAdapterRepository propertyAdapterRepository)
        {
            this.propertyAdapterRepository = propertyAdapterRepository;
            foreach (var entity in configured)
                entities[entity.Type] = WithAdapters(entity);
        }

        // Types that were not configured map by convention: the type name is the table, each property a column.
        internal MetaEntity GetEntity(Type type) => entities.GetOrAdd(type, t => WithAdapters(new MetaEntity(t)));

        private MetaEntity WithAdapters(MetaEntity entity)
        {
            foreach (var property in entity.Properties)
                property.Adapter = propertyAdapterRepository?.GetPropertyAdapter(property.Info.PropertyType);
            return entity;
        }
    }

    internal class MetaEntity
    {
        public MetaEntity(Type type)
        {
            Type = type;
            TableName = type.Name;
            Properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .Select(p => new MetaProperty(p)).ToList();
        }

        public Type Type { get; }
        public string TableName { get; set; }
        public List<MetaProperty> Properties { get; }
        public MetaProperty[] Key { get; set; } = [];

        // Get-only properties join the list once they are configured.
        public MetaProperty GetProperty(string name)
        {
            var property = Properties.FirstOrDefault(p => p.Info.Name == name);
            if (property == null)
                Properties.Add(property = new MetaProperty(Type.GetProperty(name)));
            return property;
        }
    }

    internal class MetaProperty
    {
        public MetaProperty(PropertyInfo info)
        {
            Info = info;
            ColumnName = info.Name;
        }

        public PropertyInfo Info { get; }
        public string ColumnName { get; set; }
        public bool Required { get; set; }
        public bool Ignored { get; set; }
        public bool GeneratedOnly { get; set; }
        public IPropertyAdapter Adapter { get; set; }
    }
}
