/*
 * Stores decimal values as text and reads them back from whatever storage type the column reports.
 * ReadValue picks a conversion by the reader's field type and is shared with the nullable adapter.
 * A null column reads as zero here.
 */
using System;
using System.Data;
using System.Globalization;
using Gluon.Model;

namespace Gluon.Sqlite.Internal
{
    public sealed class SqliteDecimalAdapter : IPropertyAdapter<decimal>, IPropertyAdapter
    {
        public Type PropertyType => typeof(decimal);

        public decimal ReadFromBackend(IDataReader record, int index)
        {
            if (record.IsDBNull(index))
                return decimal.Zero;
            else
                return ReadValue(record, index);
        }

        public void WriteToParameter(object value, IDataParameter parameter)
        {
            parameter.DbType = DbType.String;
            // Text is written with the invariant culture, so it reads back under any current culture.
            parameter.Value = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static decimal ReadValue(IDataReader record, int index)
        {
            // Switching on the field type lets integer, real and text storage all map; for
            // example, an Int64 field holding 42 returns 42m.
            var type = record.GetFieldType(index);
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Decimal:
                    return record.GetDecimal(index);
                case TypeCode.Byte:
                    return record.GetByte(index);
                case TypeCode.Int16:
                    return record.GetInt16(index);
                case TypeCode.Int32:
                    return record.GetInt32(index);
                case TypeCode.Int64:
                    return record.GetInt64(index);
                case TypeCode.Single:
                    // The explicit casts from float and double throw OverflowException for NaN,
                    // infinities or values beyond decimal's range.
                    return (decimal)record.GetFloat(index);
                case TypeCode.Double:
                    return (decimal)record.GetDouble(index);
                case TypeCode.String:
                    // Text written before with a decimal comma reads with the current culture, as it did.
                    var text = record.GetString(index);
                    return decimal.TryParse(text, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var parsed)
                        ? parsed
                        : Convert.ToDecimal(text);
                default:
                    throw new InvalidCastException($"can't convert column {index} to {nameof(Decimal)}: {type}");
            }
        }
    }
}
