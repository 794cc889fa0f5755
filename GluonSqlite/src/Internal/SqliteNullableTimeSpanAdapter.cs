/*
 * Maps nullable TimeSpan properties to SQLite, reading NULL columns as null, delegating other
 * columns to SqliteTimeSpanAdapter, and writing values as 64-bit tick counts.
 */
using System;
using System.Data;
using Gluon.Model;

namespace Gluon.Sqlite.Internal
{
    public sealed class SqliteNullableTimeSpanAdapter : IPropertyAdapter<TimeSpan?>
    {
        public Type PropertyType => typeof(TimeSpan?);
        public TimeSpan? ReadFromBackend(IDataReader record, int index)
        {
            if (record.IsDBNull(index))
            {
                return null;
            }
            else
            {
                return SqliteTimeSpanAdapter.ReadValue(record, index);
            }
        }

        public void WriteToParameter(object value, IDataParameter parameter)
        {
            parameter.DbType = DbType.Int64;
            // A null value is stored as DBNull.Value; otherwise ticks are stored, so 1.5 seconds
            // becomes 15,000,000.
            parameter.Value = value != null ? (object)((TimeSpan)value).Ticks : DBNull.Value;
        }
    }
}
