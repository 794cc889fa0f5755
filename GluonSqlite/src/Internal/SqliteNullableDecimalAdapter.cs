/*
 * Nullable counterpart of the decimal adapter: null columns read as null and null values are
 * written as DBNull. Otherwise reading reuses SqliteDecimalAdapter.ReadValue, and writing stores
 * the value's invariant text.
 */
using System;
using System.Data;
using System.Globalization;
using Gluon.Model;

namespace Gluon.Sqlite.Internal
{
    public sealed class SqliteNullableDecimalAdapter : IPropertyAdapter<decimal?>, IPropertyAdapter
    {
        public Type PropertyType => typeof(decimal?);

        public decimal? ReadFromBackend(IDataReader record, int index)
        {
            if (record.IsDBNull(index))
                return null;
            else
                return SqliteDecimalAdapter.ReadValue(record, index);
        }

        public void WriteToParameter(object value, IDataParameter parameter)
        {
            parameter.DbType = DbType.String;
            parameter.Value = value == null ? DBNull.Value : Convert.ToString(value, CultureInfo.InvariantCulture);
        }        
    }
}
