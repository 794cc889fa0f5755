/*
 * Stores TimeSpan values as a tick count in an integer column and reads them back from numeric
 * ticks or text. ReadValue switches on the stored value's runtime type, so a stored 600000000
 * gives one minute, while text goes through TimeSpan.Parse, so "00:01:00" also gives one minute. A
 * null column reads as TimeSpan.Zero.
 */
using System;
using System.Data;
using Gluon.Model;

namespace Gluon.Sqlite.Internal
{
    public sealed class SqliteTimeSpanAdapter : IPropertyAdapter<TimeSpan>, IPropertyAdapter
    {
        public Type PropertyType => typeof(TimeSpan);

        public TimeSpan ReadFromBackend(IDataReader record, int index)
        {
            if (record.IsDBNull(index))
                return default;
            else
                return ReadValue(record, index);
        }

        public void WriteToParameter(object value, IDataParameter parameter)
        {
            parameter.DbType = DbType.Int64;
            // Ticks are 100-nanosecond units, so one second is written as 10000000.
            parameter.Value = ((TimeSpan)value).Ticks;            
        }

        internal static TimeSpan ReadValue(IDataReader record, int index)
        {
            // The field type is only used in the error message.
            var type = record.GetFieldType(index);
            switch (record.GetValue(index))
            {
                case TimeSpan ts:
                    return ts;
                case byte b:
                    return new TimeSpan(b);
                case short s:
                    return new TimeSpan(s);
                case int i:
                    return new TimeSpan(i);
                case long l:
                    return new TimeSpan(l);
                case double d:
                    // The cast truncates fractional ticks toward zero.
                    return new TimeSpan((long)d);
                case float f:
                    return new TimeSpan((long)f);
                case decimal m:
                    return new TimeSpan((long)m);
                case string str:
                    return TimeSpan.Parse(str);
                default:
                    throw new InvalidCastException($"can't convert column {index} to {nameof(TimeSpan)}: {type}");
            }
        }
    }
}
