/*
 * Builds the adapter list used for SQLite. It takes the library's default adapters, removes those
 * for IP addresses, string, int and long arrays, TimeSpan and decimal (plus their nullable forms),
 * and appends the SQLite-specific replacements. The list is computed once in a static field and
 * shared by UseSqlite and CreateDefaultPropertyAdapterRepository.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using Gluon.Model;
using Gluon.Sqlite.Internal;

namespace Gluon.Sqlite
{
    public class SqlitePropertyAdapterRepository : PropertyAdapterRepository
    {
        /// <summary>
        /// The private constructor means instances only come from the factory method, always with
        /// the SQLite list.
        /// </summary>
        private SqlitePropertyAdapterRepository(System.Collections.Generic.IEnumerable<IPropertyAdapter> propertyAdapters) : base(propertyAdapters) { }

        public static IPropertyAdapterRepository CreateDefaultPropertyAdapterRepository()
        {
            return new SqlitePropertyAdapterRepository(DefaultPropertyAdaptersList);
        }

        /// <summary>
        /// Filtering before appending leaves exactly one adapter for each replaced property type.
        /// </summary>
        public static readonly IPropertyAdapter[] DefaultPropertyAdaptersList = PropertyAdapterRepository.DefaultPropertyAdaptersList
            .Where(x => (x.PropertyType != typeof(IPAddress)) && (x.PropertyType != typeof(string[])) && (x.PropertyType != typeof(int[])) && (x.PropertyType != typeof(long[])) && (x.PropertyType != typeof(TimeSpan)) && (x.PropertyType != typeof(TimeSpan?)) && (x.PropertyType != typeof(decimal)) && (x.PropertyType != typeof(decimal?)))
            .Concat([
                new SqliteArrayAdapter<string>(),
                new SqliteArrayAdapter<int>(),
                new SqliteArrayAdapter<long>(),
                new SqliteDecimalAdapter(),
                new SqliteIPAddressAdapter(),
                new SqliteTimeSpanAdapter(),
                new SqliteNullableDecimalAdapter(),
                new SqliteNullableTimeSpanAdapter()
            ]).ToArray();
    }
}
